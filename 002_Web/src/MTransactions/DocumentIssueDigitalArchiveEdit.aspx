<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MTransactions.DocumentIssueDigitalArchiveEdit" %>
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
        <div id="DIVAjaxPanel" runat="server" style="display:none"><img id="AjaxProgress" runat="server" alt="" /></div>
        <asp:Label ID="lblDesignation" runat="server" Text="|DigitalArchiveDesignation" />
        <asp:TextBox ID="txtDesignation" runat="server" />
        <asp:RequiredFieldValidator ID="rfvDesignation" runat="server" ControlToValidate="txtDesignation" Display="Dynamic" Text="*" />
        <table>
          <tr id="TRNewFile" runat="server"><td>
            <asp:Label ID="lblNewFile" runat="server" Text="|DigitalArchiveNewFilename" />
            <asp:FileUpload ID="fuNewFile" runat="server" />
          </td></tr>
          <tr id="TRCurrentFilename" runat="server"><td>
            <asp:Label ID="lblFilename" runat="server" Text="|DigitalArchiveFilename" />
            <a id="FilenameAnchor" runat="server" target="_blank"><img id="hlFilenameImage" runat="server" alt="" /></a>
            <asp:HyperLink ID="hlFilename" runat="server" />
          </td></tr>
          <tr id="TRFileLastWriteTime" runat="server"><td>
            <asp:Label ID="lblFileLastWriteTime" runat="server" Text="|DigitalArchiveFileLastWriteTime" />
            <asp:Label ID="lblFileLastWriteTimeInfo" runat="server" />
          </td></tr>
          <tr id="TRFileExtension" runat="server"><td>
            <asp:Label ID="lblFileExtension" runat="server" Text="|DigitalArchiveFileExtension" />
            <asp:Label ID="lblFileExtensionInfo" runat="server" />
          </td></tr>
          <tr id="TRFileSize" runat="server"><td>
            <asp:Label ID="lblFileSize" runat="server" Text="|DigitalArchiveFileSize" />
            <asp:Label ID="lblFileSizeInfo" runat="server" />
          </td></tr>
        </table>
        <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
        <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" />
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
    </form>
</body>
</html>
