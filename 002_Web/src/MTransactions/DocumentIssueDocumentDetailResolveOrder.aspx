<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MTransactions.DocumentIssueDocumentDetailResolveOrder" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <table>
          <tr id="TRQuantity" runat="server"><td>
            <asp:Label ID="lblQuantity" runat="server" Text="|DocumentIssueDocumentDetailResolveOrderQuantity" />
            <asp:TextBox ID="txtQuantity" runat="server" />
            <asp:CompareValidator ID="cvQuantity" runat="server" ControlToValidate="txtQuantity" Operator="DataTypeCheck" Type="Double" Display="Dynamic" Text="*" />
          </td></tr>
          <tr id="TRQuantityXYZ" runat="server"><td>
            <asp:Label ID="lblQuantityXYZ" runat="server" Text="|DocumentIssueDocumentDetailResolveOrderQuantityXYZ" />
            <asp:TextBox ID="txtQuantityX" runat="server" />
            <asp:CompareValidator ID="cvQuantityX" runat="server" ControlToValidate="txtQuantityX" Operator="DataTypeCheck" Type="Double" Display="Dynamic" Text="*" />
            <asp:TextBox ID="txtQuantityY" runat="server" />
            <asp:CompareValidator ID="cvQuantityY" runat="server" ControlToValidate="txtQuantityY" Operator="DataTypeCheck" Type="Double" Display="Dynamic" Text="*" />
            <asp:TextBox ID="txtQuantityZ" runat="server" />
            <asp:CompareValidator ID="cvQuantityZ" runat="server" ControlToValidate="txtQuantityZ" Operator="DataTypeCheck" Type="Double" Display="Dynamic" Text="*" />
          </td></tr>
        </table>
        <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
        <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" />
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
    </form>
</body>
</html>
