<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.SAFEAccountCreation" %>
<%@ Register Src="../WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="../WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <div id="DIVAjaxPanel" runat="server" style="display: none"><img id="AjaxProgress" runat="server" alt="" /></div>
        <p><asp:Label ID="lblAttention" runat="server" Text="|MessageTitleAttention" /></p>
        <p><asp:Label ID="lblTermsAndConditions" runat="server" Text="|SAFEAccountTermsAndConditions" /></p>
        <p><asp:CheckBox ID="cbAccept" runat="server" Text="|SAFEAcceptAccountTermsAndConditions" /></p>
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
        <div class="cButtons">
            <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
            <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" />
        </div>
    </form>
</body>
</html>
