<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.LabelTemplateEdit" %>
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
        <table>
            <tr>
                <td><asp:Label runat="server" Text="|LabelTemplateIsActive" /></td>
                <td><asp:CheckBox ID="cbIsActive" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label runat="server" Text="|LabelTemplateDesignation" /></td>
                <td><asp:TextBox ID="txtDesignation" runat="server" MaxLength="50" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblType" runat="server" Text="|LabelTemplateType" /></td>
                <td><asp:Label ID="lblTypeInfo" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblFilename" runat="server" Text="|LabelTemplateFilename" /></td>
                <td><asp:TextBox ID="txtFilename" runat="server" /><asp:RequiredFieldValidator ID="rfvFilename" runat="server" ControlToValidate="txtFilename" Text="*" Display="Dynamic" /></td>
            </tr>
            <tr id="TRNewReport" runat="server">
                <td><asp:Label ID="lblNewReport" runat="server" Text="|LabelTemplateNewReport" /></td>
                <td><asp:FileUpload ID="fuNewReport" runat="server" /></td>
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
