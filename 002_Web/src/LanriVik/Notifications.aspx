<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.LanriVik.Notifications" %>
<%@ Register Src="../WebUserControls/wucFileList.ascx" TagName="wucFileList" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <uc:wucFileList ID="wucFileList1" runat="server" />
                <asp:HiddenField ID="hfMarkAsRead" runat="server" />
                <asp:LinkButton ID="lbMarkAsRead" runat="server" OnClick="lbMarkAsRead_Click" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
