<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.FatalError" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="X-UA-Compatible" content="IE=edge" />
    <title></title>
</head>
<body class="cFatalError">
    <form id="form1" runat="server">
        <div class="cFatalErrorMessage"><asp:Label ID="lblMessage" runat="server" /></div>
        <div><asp:Label ID="lblErrorField" runat="server" /></div>
        <div class="cFatalErrorDetails"><asp:Label ID="lblDetails" runat="server" /></div>
        <div><asp:HyperLink ID="hlTryAgain" runat="server" /></div>
    </form>
</body>
</html>
