<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MTransactions.DocumentIssueDocumentRemove" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:Image ID="imgMessageQuestion" runat="server" />
        <asp:Label ID="lblMessage" runat="server" />
        <table id="TABLECancelReason" runat="server">
          <tr>
            <td><asp:Label ID="lblCancelReason" runat="server" Text="|DocumentIssueDocumentRemoveCancelReason" /></td>
            <td>
              <asp:DropDownList ID="ddlCancelReason" runat="server" />
              <asp:Label ID="lblRequiredCancelReason" runat="server" Text="*" />
            </td>
          </tr>
        </table>
        <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
        <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" />
    </form>
</body>
</html>
