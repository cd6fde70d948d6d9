<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.EntityDigitalArchiveEdit" %>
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
        <div id="DIVAjaxPanel" runat="server" class="cAjaxPanel" style="display:none"><img id="AjaxProgress" runat="server" alt="" /></div>
        <table>
            <tr>
                <td><asp:Label runat="server" Text="|EntityDigitalArchiveIsActive" /></td>
                <td><asp:CheckBox ID="cbIsActive" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label runat="server" Text="|EntityDigitalArchiveType" /></td>
                <td><asp:DropDownList ID="ddlType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlType_SelectedIndexChanged" /></td>
            </tr>
            <tr>
                <td><asp:Label runat="server" Text="|EntityDigitalArchiveCategory" /></td>
                <td><asp:DropDownList ID="ddlCategory" runat="server" /><asp:ImageButton ID="ibAddCategory" runat="server" CausesValidation="false" OnClick="ibAddCategory_Click" /><asp:TextBox ID="txtCategoryToAdd" runat="server" AutoPostBack="true" OnTextChanged="txtCategoryToAdd_TextChanged" style="display:none" /></td>
            </tr>
            <tr>
                <td><asp:Label runat="server" Text="|EntityDigitalArchiveDesignation" /></td>
                <td><asp:TextBox ID="txtDesignation" runat="server" MaxLength="50" /><asp:RequiredFieldValidator ID="rfvDesignation" runat="server" ControlToValidate="txtDesignation" Text="*" Display="Dynamic" /></td>
            </tr>
            <tr id="TRNewFile" runat="server">
                <td><asp:Label ID="lblNewFile" runat="server" Text="|EntityDigitalArchiveNewFilename" /></td>
                <td><asp:FileUpload ID="fuNewFile" runat="server" /></td>
            </tr>
            <tr id="TRCurrentFilename" runat="server">
                <td><asp:Label runat="server" Text="|EntityDigitalArchiveFilename" /></td>
                <td><asp:HyperLink ID="hlFilename" runat="server" Target="_blank" /><a id="FilenameAnchor" runat="server" target="_blank"><img id="hlFilenameImage" runat="server" alt="" /></a></td>
            </tr>
            <tr id="TRFileLastWriteTime" runat="server">
                <td><asp:Label runat="server" Text="|EntityDigitalArchiveFileLastWriteTime" /></td>
                <td><asp:Label ID="lblFileLastWriteTimeInfo" runat="server" /></td>
            </tr>
            <tr id="TRFileExtension" runat="server">
                <td><asp:Label runat="server" Text="|EntityDigitalArchiveFileExtension" /></td>
                <td><asp:Label ID="lblFileExtensionInfo" runat="server" /></td>
            </tr>
            <tr id="TRFileSize" runat="server">
                <td><asp:Label runat="server" Text="|EntityDigitalArchiveFileSize" /></td>
                <td><asp:Label ID="lblFileSizeInfo" runat="server" /></td>
            </tr>
            <tr id="TRURL" runat="server">
                <td><asp:Label runat="server" Text="|EntityDigitalArchiveURL" /></td>
                <td><asp:TextBox ID="txtURL" runat="server" /></td>
            </tr>
            <tr id="TRRemarks" runat="server">
                <td><asp:Label runat="server" Text="|EntityDigitalArchiveRemarks" /></td>
                <td><asp:TextBox ID="txtRemarks" runat="server" TextMode="MultiLine" Rows="8" /></td>
            </tr>
        </table>
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
        <div class="cButtons">
            <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
            <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" />
        </div>
    </form>
</body>
</html>
