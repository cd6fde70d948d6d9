<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.LanriVik.ArticlesExport" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <div id="DIVPanelCenteredInWindowOpacy" style="display: none"></div>
        <div id="DIVPanelCenteredInWindow" style="display: none"><img id="AjaxProgress" runat="server" alt="" /></div>
        <table>
            <tr>
                <td><asp:Label ID="lblFormat" runat="server" Text="|UtilsExportFormat" /></td>
                <td><asp:Label ID="lblFormatInfo" runat="server" Text="|ReportDocumentFormatCSV" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblEncoding" runat="server" Text="|UtilsExportEncoding" /></td>
                <td><asp:DropDownList ID="ddlEncoding" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblCompress" runat="server" Text="|UtilsExportCompress" /></td>
                <td><asp:CheckBox ID="cbCompress" runat="server" /></td>
            </tr>
        </table>
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
        <div class="cButtons">
            <uc:wucButton ID="wucButtonConfirm" runat="server" />
            <uc:wucButton ID="wucButtonCancel" runat="server" />
        </div>
    </form>
</body>
</html>
