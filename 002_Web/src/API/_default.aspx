<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.API._default" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>API</title></head>
<body>
    <form id="form1" runat="server"></form>
    <div id="apiDocs"></div>
    <div id="apiChanges"></div>
    <script type="text/javascript">var Docs = { <%= APIObject %> }; var DocsChanges = { <%= APIChanges %> };</script>
</body>
</html>
