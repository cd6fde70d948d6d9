<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MAnalyticMaps.SalesForecast" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta http-equiv="X-UA-Compatible" content="IE=edge" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
