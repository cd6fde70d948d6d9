<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.SplashScreen" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="X-UA-Compatible" content="IE=edge" />
    <title></title>
</head>
<body class="cSplashScreen">
    <form id="form1" runat="server">
        <div class="cSplash">
            <img src="Images/SplashLogo.png" alt="" />
            <div id="panelRegistrationInfo" runat="server"></div>
            <div id="panelApplicationVersion" runat="server"></div>
            <div id="panelApplicationCopyright" runat="server"></div>
        </div>
    </form>
</body>
</html>
