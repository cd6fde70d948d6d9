<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.DocumentTypeImportExport" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server" enctype="multipart/form-data">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <table id="TABLEExport" runat="server">
            <tr>
                <td><asp:Label ID="lblExportedFile" runat="server" Text="|DocumentTypeExportXMLExportedFile" /></td>
                <td><a id="linkExportedFile" runat="server"><asp:Image ID="imgExportedFilename" runat="server" /><asp:Label ID="lblExportedFileName" runat="server" /></a></td>
            </tr>
        </table>
        <table id="TABLEImport" runat="server">
            <tr>
                <td><asp:Label ID="lblImportFile" runat="server" Text="|DocumentTypeImportXMLImportFile" /></td>
                <td><asp:FileUpload ID="fuImportFile" runat="server" /><asp:CustomValidator ID="cvImportFile" runat="server" Display="Dynamic" Text="*" /></td>
            </tr>
        </table>
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
        <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
        <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" />
    </form>
</body>
</html>
