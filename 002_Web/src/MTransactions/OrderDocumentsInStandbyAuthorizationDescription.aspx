<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MTransactions.OrderDocumentsInStandbyAuthorizationDescription" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <table>
            <tr id="TREdit" runat="server">
                <td><asp:TextBox ID="txtAuthorizationDescription" runat="server" TextMode="MultiLine" /></td>
            </tr>
            <tr id="TRView" runat="server">
                <td><asp:Panel ID="panelAuthorizationDescription" runat="server" /></td>
            </tr>
        </table>
        <asp:Label ID="lblChangeInfo" runat="server" />
        <div class="cButtons">
            <uc:wucButton ID="wucButtonConfirm" runat="server" />
            <uc:wucButton ID="wucButtonCancel" runat="server" />
            <uc:wucButton ID="wucButtonClose" runat="server" />
        </div>
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
    </form>
</body>
</html>
