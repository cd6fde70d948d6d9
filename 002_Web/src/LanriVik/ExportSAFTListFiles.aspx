<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.LanriVik.ExportSAFTListFiles" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <div id="DIVSAFTExportFiles" runat="server"></div>
        <div class="cButtons">
            <uc:wucButton ID="wucButtonClose" Text="|ButtonClose" runat="server" />
        </div>
    </form>
</body>
</html>
