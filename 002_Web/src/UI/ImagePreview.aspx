<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.UI.ImagePreview" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:Image ID="imgPicturePreview" runat="server" />
        <uc:wucButton ID="wucButtonClose" runat="server" />
    </form>
</body>
</html>
