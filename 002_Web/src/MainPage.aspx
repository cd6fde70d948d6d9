<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MainPage" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="X-UA-Compatible" content="IE=edge" />
    <title id="TITLE" runat="server">|ApplicationName</title>
    <style id="MenuExtraStyle" runat="server" type="text/css"></style>
</head>
<body id="DesktopBody" runat="server" class="cDesktop">
    <form id="form1" runat="server">
        <table id="maintable" runat="server" class="cMainMenu">
            <tr>
                <td class="cMainMenuContent"><dx:ASPxMenu ID="ASPxMenu1" runat="server" CssClass="cMainMenuItems" /></td>
                <td id="TDNotification" runat="server" class="cMainPageNotification" style="display:none">
                    <a id="anchorMainPageNotification" runat="server" href="#"><img id="imgMainPageNotification" runat="server" alt="" /></a>
                    <div id="divMainPageNotificationsCount" runat="server" class="cMainPageNotificationsCount"></div>
                </td>
            </tr>
        </table>
        <asp:Label ID="Label1" runat="server" />
        <div id="DIVDesktopSessionInformation" runat="server" class="cDesktopSessionInformation"></div>
        <asp:LinkButton ID="lbOptionExportSAFTOption" runat="server" OnCommand="lbOptionExportSAFTOption_Command" style="display:none" />
        <div id="Desktop" class="cDesktopArea"></div>
    </form>
</body>
</html>
