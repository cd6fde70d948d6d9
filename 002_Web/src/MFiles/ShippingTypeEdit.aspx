<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.ShippingTypeEdit" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucHelpList.ascx" TagName="wucHelpList" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <table>
            <tr>
                <td><asp:Label ID="lblIsActive" runat="server" Text="|ShippingTypeIsActive" /></td>
                <td><asp:CheckBox ID="cbIsActive" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblCode" runat="server" Text="|ShippingTypeCode" /></td>
                <td>
                    <asp:TextBox ID="txtCode" runat="server" MaxLength="3" />
                    <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtCode" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblDesignation" runat="server" Text="|ShippingTypeDesignation" /></td>
                <td>
                    <asp:TextBox ID="txtDesignation" runat="server" MaxLength="30" />
                    <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtDesignation" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr id="TRHandlingShipping" runat="server">
                <td><asp:Label ID="lblHandlingShipping" runat="server" Text="|ShippingTypeHandlingShipping" /></td>
                <td>
                    <asp:TextBox ID="txtHandlingShipping" runat="server" />
                    <asp:CompareValidator ID="cvHandlingShipping" runat="server" ControlToValidate="txtHandlingShipping" Operator="DataTypeCheck" Type="Double" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr id="TRCVTransportModeCode" runat="server">
                <td><asp:Label ID="lblCVTransportModeCode" runat="server" Text="|ShippingTypeCVTransportModeCode" /></td>
                <td><asp:DropDownList ID="ddlCVTransportModeCode" runat="server" /></td>
            </tr>
            <tr id="TRServiceProvider" runat="server">
                <td><asp:Label ID="lblServiceProvider" runat="server" Text="|ShippingTypeServiceProvider" /></td>
                <td><asp:DropDownList ID="ddlServiceProvider" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlServiceProvider_SelectedIndexChanged" /></td>
            </tr>
            <tr id="TRCompanyName" runat="server">
                <td><asp:Label ID="lblCompanyName" runat="server" Text="|ShippingTypeCompanyName" /></td>
                <td>
                    <asp:TextBox ID="txtCompanyName" runat="server" MaxLength="50" />
                    <asp:RequiredFieldValidator ID="rfvCompanyName" runat="server" ControlToValidate="txtCompanyName" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr id="TRTaxPayerID" runat="server">
                <td><asp:Label ID="lblTaxPayerID" runat="server" Text="|ShippingTypeTaxPayerID" /></td>
                <td>
                    <asp:TextBox ID="txtTaxPayerID" runat="server" MaxLength="20" />
                    <asp:RequiredFieldValidator ID="rfvTaxPayerID" runat="server" ControlToValidate="txtTaxPayerID" Display="Dynamic" Text="*" />
                    <asp:CustomValidator ID="cvTaxPayerID" runat="server" ControlToValidate="txtTaxPayerID" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr id="TRAddress" runat="server">
                <td><asp:Label ID="lblAddress" runat="server" Text="|ShippingTypeAddress" /></td>
                <td>
                    <asp:TextBox ID="txtAddress" runat="server" MaxLength="100" />
                    <asp:RequiredFieldValidator ID="rfvAddress" runat="server" ControlToValidate="txtAddress" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr id="TRZipCode" runat="server">
                <td><asp:Label ID="lblZipCode" runat="server" Text="|ShippingTypeZipCode" /></td>
                <td>
                    <asp:TextBox ID="txtZipCode" runat="server" MaxLength="80" />
                    <asp:CustomValidator ID="cvZipCode" runat="server" ControlToValidate="txtZipCode" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr id="TRCountry" runat="server">
                <td><asp:Label ID="lblCountry" runat="server" Text="|ShippingTypeCountry" /></td>
                <td>
                    <asp:TextBox ID="txtCountryCode" runat="server" />
                    <uc:wucHelpList ID="wucHLCountryCode" runat="server" HelpWindowID="fileCountries" UpdateTextbox="txtCountryCode" UpdateField="Code" />
                    <asp:CustomValidator ID="cvCountryCode" runat="server" ControlToValidate="txtCountryCode" Display="Dynamic" Text="*" />
                    <asp:Label ID="lblCountryDesignation" runat="server" />
                </td>
            </tr>
            <tr id="TRCVAddressCode" runat="server">
                <td><asp:Label ID="lblCVAddressCode" runat="server" Text="|ShippingTypeCVAddressCode" /></td>
                <td>
                    <asp:TextBox ID="txtCVAddressCode" runat="server" />
                    <asp:RegularExpressionValidator ID="reCVAddressCode" runat="server" ControlToValidate="txtCVAddressCode" Display="Dynamic" Text="*" />
                    <asp:HyperLink ID="hlCVAddressCode" runat="server" Target="_blank"><asp:Image ID="imgCVAddressCode" runat="server" /></asp:HyperLink>
                </td>
            </tr>
            <tr id="TRPhone" runat="server">
                <td><asp:Label ID="lblPhone" runat="server" Text="|ShippingTypePhone" /></td>
                <td><asp:TextBox ID="txtPhone" runat="server" /></td>
            </tr>
            <tr id="TRFax" runat="server">
                <td><asp:Label ID="lblFax" runat="server" Text="|ShippingTypeFax" /></td>
                <td><asp:TextBox ID="txtFax" runat="server" /></td>
            </tr>
            <tr id="TRMobilePhone" runat="server">
                <td><asp:Label ID="lblMobilePhone" runat="server" Text="|ShippingTypeMobilePhone" /></td>
                <td><asp:TextBox ID="txtMobilePhone" runat="server" /></td>
            </tr>
            <tr id="TREmail" runat="server">
                <td><asp:Label ID="lblEmail" runat="server" Text="|ShippingTypeEmail" /></td>
                <td>
                    <asp:TextBox ID="txtEmail" runat="server" />
                    <asp:RegularExpressionValidator ID="revEmail" runat="server" ControlToValidate="txtEmail" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr id="TRWebPage" runat="server">
                <td><asp:Label ID="lblWebPage" runat="server" Text="|ShippingTypeWebPage" /></td>
                <td>
                    <asp:TextBox ID="txtWebPage" runat="server" />
                    <asp:RegularExpressionValidator ID="revWebPage" runat="server" ControlToValidate="txtWebPage" Display="Dynamic" Text="*" />
                </td>
            </tr>
        </table>
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
                <div class="cButtons">
                    <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
                    <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" />
                </div>
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
