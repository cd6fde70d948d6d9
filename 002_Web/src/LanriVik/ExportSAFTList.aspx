<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.LanriVik.ExportSAFTList" %>
<%@ Register Src="../WebUserControls/wucFileList.ascx" TagName="wucFileList" TagPrefix="uc" %>
<%@ Register Src="../WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <script type="text/javascript">
            // A monthly export's row opens the list of its files (ExportSAFTListFiles) over the list.
            function ShowSAFTExport(id) { var f = document.getElementById('IFRAMESAFTExportFiles'); f.src = 'ExportSAFTListFiles.aspx?id=' + id; f.style.display = 'block'; }
            function HideSAFTExport() { var f = document.getElementById('IFRAMESAFTExportFiles'); f.style.display = 'none'; f.src = 'about:blank'; }
        </script>
        <uc:wucFileList ID="wucFileList1" runat="server" />
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
        <iframe id="IFRAMESAFTExportFiles" style="display: none; position: absolute; top: 40px; left: 40px; width: 300px; height: 200px; background: white" frameborder="1"></iframe>
    </form>
</body>
</html>
