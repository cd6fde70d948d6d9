<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MTransactions.EntityCurrentAccountRelatedDocuments" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <table>
            <tr class="FileListHeaderRow">
                <td><asp:Label ID="lblDocNumber" runat="server" Text="|EntityCurrentAccountEditDocumentsNumber" /></td>
                <td><asp:Label ID="lblCurrency" runat="server" Text="|EntityCurrentAccountEditDocumentsCurrency" /></td>
                <td><asp:Label ID="lblTotal" runat="server" Text="|EntityCurrentAccountEditDocumentsTotal" /></td>
                <td><asp:Label ID="lblTotalReference" runat="server" Text="|EntityCurrentAccountEditDocumentsReferenceValue" /></td>
            </tr>
        </table>
        <asp:Panel ID="panel2" runat="server">
            <table id="TABLERelatedDocuments" runat="server"></table>
        </asp:Panel>
        <div class="cButtons">
            <uc:wucButton ID="wucButtonClose" runat="server" />
        </div>
    </form>
</body>
</html>
