<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.LanriVik.ApplicationLicense" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <table>
            <tr><td><asp:Label ID="lblApplicationVersion" runat="server" /></td><td><asp:Label ID="lblApplicationVersionInfo" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblCompanyNumber" runat="server" /></td><td><asp:Label ID="lblCompanyNumberInfo" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblComercialDesignation" runat="server" /></td><td><asp:Label ID="lblComercialDesignationInfo" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblTaxPayerID" runat="server" /></td><td><asp:Label ID="lblTaxPayerIDInfo" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblSerialNumber" runat="server" /></td><td><asp:Label ID="lblSerialNumberInfo" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblTerminalCount" runat="server" /></td><td><asp:Label ID="lblTerminalCountInfo" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblPMSInterfaceCount" runat="server" /></td><td><asp:Label ID="lblPMSInterfaceCountInfo" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblLicenseExpirationDate" runat="server" /></td><td><asp:Label ID="lblLicenseExpirationDateInfo" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblLicensePacks" runat="server" /></td><td><asp:Label ID="lblLicensePacksInfo" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblHardwareKey" runat="server" /></td><td><asp:Label ID="lblHardwareKeyInfo" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblSoftwareKey" runat="server" /></td><td><asp:Label ID="lblSoftwareKeyInfo" runat="server" /></td></tr>
        </table>
        <div class="cButtons">
            <uc:wucButton ID="wucButtonOk" runat="server" Text="|ButtonOk" />
        </div>
    </form>
</body>
</html>
