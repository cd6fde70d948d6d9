<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MCompanies.CompanyEdit" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucTabView.ascx" TagName="wucTabView" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:UpdateProgress ID="UpdateProgress1" runat="server">
            <ProgressTemplate><img id="AjaxProgress" runat="server" alt="" /></ProgressTemplate>
        </asp:UpdateProgress>
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
                <uc:wucTabView ID="wucTabView1" runat="server" />
                <asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
                    <asp:View ID="ViewGeneric" runat="server">
                        <table>
                            <tr>
                                <td><asp:Label ID="lblNumber" runat="server" Text="|CompanyNumber" /></td>
                                <td><asp:TextBox ID="txtNumber" runat="server" AutoPostBack="true" OnTextChanged="txtNumber_TextChanged" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblComercialDesignation" runat="server" Text="|CompanyComercialDesignation" /></td>
                                <td><asp:TextBox ID="txtComercialDesignation" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblIsActive" runat="server" Text="|CompanyIsActive" /></td>
                                <td><asp:CheckBox ID="cbIsActive" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblRegisterDesignation" runat="server" Text="|CompanyRegisterDesignation" /></td>
                                <td><asp:TextBox ID="txtRegisterDesignation" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblComercialRegistration" runat="server" Text="|CompanyComercialRegistration" /></td>
                                <td><asp:TextBox ID="txtComercialRegistration" runat="server" /><asp:RequiredFieldValidator ID="rfvComercialRegistration" runat="server" ControlToValidate="txtComercialRegistration" Text="*" Display="Dynamic" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblTaxPayerID" runat="server" Text="|CompanyTaxPayerID" /></td>
                                <td><asp:TextBox ID="txtTaxPayerID" runat="server" /><asp:CustomValidator ID="cvTaxPayerID" runat="server" ControlToValidate="txtTaxPayerID" Text="*" Display="Dynamic" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblYear" runat="server" Text="|CompanyYear" /></td>
                                <td><asp:TextBox ID="txtYear" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblAddress" runat="server" Text="|CompanyAddress" /></td>
                                <td><asp:TextBox ID="txtAddress" runat="server" /><asp:RequiredFieldValidator ID="rfvAddress" runat="server" ControlToValidate="txtAddress" Text="*" Display="Dynamic" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblLocation" runat="server" Text="|CompanyLocation" /></td>
                                <td><asp:TextBox ID="txtLocation" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblZipCode" runat="server" Text="|CompanyZipCode" /></td>
                                <td><asp:TextBox ID="txtZipCode" runat="server" /><asp:CustomValidator ID="cvZipCode" runat="server" ControlToValidate="txtZipCode" Text="*" Display="Dynamic" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblCountryCode" runat="server" Text="|CompanyCountry" /></td>
                                <td><asp:TextBox ID="txtCountryCode" runat="server" MaxLength="2" AutoPostBack="true" OnTextChanged="txtCountryCode_TextChanged" /><asp:CustomValidator ID="cvCountryCode" runat="server" ControlToValidate="txtCountryCode" Text="*" Display="Dynamic" /> <asp:Label ID="lblCountryDesignation" runat="server" /></td>
                            </tr>
                            <tr id="TRCVAddressCode" runat="server">
                                <td><asp:Label ID="lblCVAddressCode" runat="server" Text="|CompanyCVAddressCode" /></td>
                                <td><asp:TextBox ID="txtCVAddressCode" runat="server" /> <asp:HyperLink ID="hlCVAddressCode" runat="server" Target="_blank"><asp:Image ID="imgCVAddressCode" runat="server" /></asp:HyperLink></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblWorkingDateTimeZoneAddHour" runat="server" Text="|CompanyWorkingDateTimeZoneAddHour" /></td>
                                <td><asp:TextBox ID="txtWorkingDateTimeZoneAddHour" runat="server" /></td>
                            </tr>
                            <tr id="TRLicenseCompany" runat="server">
                                <td><asp:Label ID="lblLicenseCompany" runat="server" Text="|CompanyLicenseCompany" /></td>
                                <td><asp:DropDownList ID="ddlLicenseCompany" runat="server" /></td>
                            </tr>
                        </table>
                    </asp:View>
                    <asp:View ID="ViewContact" runat="server">
                        <table>
                            <tr>
                                <td><asp:Label ID="lblPhone" runat="server" Text="|CompanyPhone" /></td>
                                <td><asp:TextBox ID="txtPhone" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblMobilePhone" runat="server" Text="|CompanyMobilePhone" /></td>
                                <td><asp:TextBox ID="txtMobilePhone" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblFax" runat="server" Text="|CompanyFax" /></td>
                                <td><asp:TextBox ID="txtFax" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblEmail" runat="server" Text="|CompanyEmail" /></td>
                                <td><asp:TextBox ID="txtEmail" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblWebPage" runat="server" Text="|CompanyWebPage" /></td>
                                <td><asp:TextBox ID="txtWebPage" runat="server" /></td>
                            </tr>
                        </table>
                    </asp:View>
                    <asp:View ID="ViewSAFT" runat="server">
                        <table>
                            <tr>
                                <td><asp:Label ID="lblSAFTLocation" runat="server" Text="|CompanySAFTLocation" /></td>
                                <td><asp:DropDownList ID="ddlSAFTLocation" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblSAFTaxEntity" runat="server" Text="|CompanySAFTaxEntity" /></td>
                                <td><asp:TextBox ID="txtSAFTaxEntity" runat="server" /></td>
                            </tr>
                        </table>
                    </asp:View>
                    <asp:View ID="ViewDatabase" runat="server">
                        <table>
                            <tr id="TRDatabaseAssignType" runat="server">
                                <td><asp:Label ID="lblDatabaseAssignType" runat="server" Text="|CompanyDatabaseAssignType" /></td>
                                <td>
                                    <asp:DropDownList ID="ddlDatabaseAssignType" runat="server">
                                        <asp:ListItem Value="0" Text="|CompanyDatabaseAssignTypeCreateNew" />
                                        <asp:ListItem Value="1" Text="|CompanyDatabaseAssignTypeAssignExisting" />
                                    </asp:DropDownList>
                                </td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblUseDefaultServerConnection" runat="server" Text="|CompanyUseDefaultServerConnection" /></td>
                                <td><asp:CheckBox ID="cbUseDefaultServerConnection" runat="server" AutoPostBack="true" OnCheckedChanged="cbUseDefaultServerConnection_CheckedChanged" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblServerAddress" runat="server" Text="|CompanyServerAddress" /></td>
                                <td><asp:TextBox ID="txtServerAddress" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblServerAuthenticationType" runat="server" Text="|CompanyServerAuthenticationType" /></td>
                                <td>
                                    <asp:DropDownList ID="ddlServerAuthenticationType" runat="server">
                                        <asp:ListItem Value="0" Text="|ServerAuthenticationTypeWindows" />
                                        <asp:ListItem Value="1" Text="|ServerAuthenticationTypeSQLServer" />
                                    </asp:DropDownList>
                                </td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblServerUsername" runat="server" Text="|CompanyServerUsername" /></td>
                                <td><asp:TextBox ID="txtServerUsername" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblServerPassword" runat="server" Text="|CompanyServerPassword" /></td>
                                <td>
                                    <asp:TextBox ID="txtServerPassword" runat="server" TextMode="Password" />
                                    <table id="TABLERemovePassword" runat="server">
                                        <tr><td><asp:CheckBox ID="cbRemovePassword" runat="server" Text="|CompanyRemovePassword" /></td></tr>
                                    </table>
                                </td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblDatabaseName" runat="server" Text="|CompanyDatabaseName" /></td>
                                <td><asp:TextBox ID="txtDatabaseName" runat="server" /></td>
                            </tr>
                        </table>
                    </asp:View>
                    <asp:View ID="ViewBankDetails" runat="server">
                        <table>
                            <tr>
                                <td><asp:Label ID="lblIBAN" runat="server" Text="|CompanyBankDetailIBAN" /></td>
                                <td><asp:TextBox ID="txtIBAN" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblSWIFT" runat="server" Text="|CompanyBankDetailSWIFT" /></td>
                                <td><asp:TextBox ID="txtSWIFT" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblSEPAFileFormat" runat="server" Text="|CompanySEPAFileFormat" /></td>
                                <td><asp:DropDownList ID="ddlSEPAFileFormat" runat="server" /></td>
                            </tr>
                        </table>
                    </asp:View>
                </asp:MultiView>
                <uc:wucButton ID="wucButtonConfirm" runat="server" />
                <uc:wucButton ID="wucButtonCancel" runat="server" />
                <asp:LinkButton ID="lbConfirmAndChangeTaxPayerID" runat="server" OnClick="lbConfirmAndChangeTaxPayerID_Click" style="display:none" />
                <asp:LinkButton ID="lbConfirmButDontChangeTaxPayerID" runat="server" OnClick="lbConfirmButDontChangeTaxPayerID_Click" style="display:none" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
