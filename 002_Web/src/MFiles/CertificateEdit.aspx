<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.CertificateEdit" %>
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
        <table id="TABLEIsActive" runat="server">
            <tr>
                <td><asp:Label ID="lblIsActive" runat="server" Text="|CertificateIsActive" /></td>
                <td><asp:CheckBox ID="cbIsActive" runat="server" /></td>
            </tr>
        </table>
        <table id="TABLEInsertCertificate" runat="server">
            <tr>
                <td><asp:Label ID="lblNewFilename" runat="server" Text="|CertificateNewFilename" /></td>
                <td><asp:FileUpload ID="fuCertificate" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblPassword" runat="server" Text="|CertificatePassword" /></td>
                <td><asp:TextBox ID="txtPassword" runat="server" TextMode="Password" /><asp:RequiredFieldValidator ID="rfvPassword" runat="server" ControlToValidate="txtPassword" Display="Dynamic" Text="*" /></td>
            </tr>
        </table>
        <table id="TABLEEditCertificate" runat="server">
            <tr>
                <td><asp:Label ID="lblDesignation" runat="server" Text="|CertificateDesignation" /></td>
                <td><asp:TextBox ID="txtDesignation" runat="server" MaxLength="50" /><asp:RequiredFieldValidator ID="rfvDesignation" runat="server" ControlToValidate="txtDesignation" Display="Dynamic" Text="*" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblFilename" runat="server" Text="|CertificateFilename" /></td>
                <td><asp:Label ID="lblFilenameInfo" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblSubjectCommonName" runat="server" Text="|CertificateSubjectCommonName" /></td>
                <td><asp:Label ID="lblSubjectCommonNameInfo" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblIssuerCommonName" runat="server" Text="|CertificateIssuerCommonName" /></td>
                <td><asp:Label ID="lblIssuerCommonNameInfo" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblValidFrom" runat="server" Text="|CertificateValidFrom" /></td>
                <td><asp:Label ID="lblValidFromInfo" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblValidTo" runat="server" Text="|CertificateValidTo" /></td>
                <td><asp:Label ID="lblValidToInfo" runat="server" /></td>
            </tr>
        </table>
        <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
        <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" />
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
    </form>
</body>
</html>
