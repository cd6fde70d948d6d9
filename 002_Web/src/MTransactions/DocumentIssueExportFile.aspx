<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MTransactions.DocumentIssueExportFile" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <table id="TableFormat" runat="server">
            <tr>
                <td><asp:Label ID="lblFormat" runat="server" Text="|DocumentIssueExportFileFormat" /></td>
                <td><asp:DropDownList ID="ddlFormat" runat="server" /></td>
            </tr>
        </table>
        <table id="TableExportedFile" runat="server">
            <tr>
                <td><asp:Label ID="lblExportedFile" runat="server" Text="|DocumentIssueExportExportedFile" /></td>
                <td><a id="linkExportedFile" runat="server"><asp:Image ID="imgExportedFilename" runat="server" /> <asp:Label ID="lblExportedFileName" runat="server" /></a></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblExportedFileFormat" runat="server" Text="|DocumentIssueExportFileFormat" /></td>
                <td><asp:Label ID="lblExportedFileFormatInfo" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblExportedFileSize" runat="server" Text="|DocumentIssueExportExportedFileSize" /></td>
                <td><asp:Label ID="lblExportedFileSizeInfo" runat="server" /></td>
            </tr>
        </table>
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
        <div class="cButtons">
            <uc:wucButton ID="wucButtonConfirm" runat="server" />
            <uc:wucButton ID="wucButtonClose" runat="server" />
        </div>
    </form>
</body>
</html>
