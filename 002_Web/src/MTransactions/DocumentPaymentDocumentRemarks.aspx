<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MTransactions.DocumentPaymentDocumentRemarks" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:Panel ID="panelRemarks" runat="server" />
        <div class="cButtons">
            <uc:wucButton ID="wucButtonClose" runat="server" />
        </div>
    </form>
</body>
</html>
