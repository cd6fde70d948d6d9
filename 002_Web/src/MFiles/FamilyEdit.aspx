<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.FamilyEdit" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucColorPicker.ascx" TagName="wucColorPicker" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucNumericUpDown.ascx" TagName="wucNumericUpDown" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucTabView.ascx" TagName="wucTabView" TagPrefix="uc" %>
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
                <td><asp:Label ID="lblIsActive" runat="server" Text="|FamilyIsActive" /></td>
                <td><asp:CheckBox ID="cbIsActive" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblCode" runat="server" Text="|FamilyCode" /></td>
                <td><asp:TextBox ID="txtCode" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtCode" Text="*" Display="Dynamic" /><asp:RangeValidator ID="RangeValidator1" runat="server" ControlToValidate="txtCode" Type="Integer" MinimumValue="1" MaximumValue="2147483647" Text="*" Display="Dynamic" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblDesignation" runat="server" Text="|FamilyDesignation" /></td>
                <td><asp:TextBox ID="txtDesignation" runat="server" MaxLength="50" /><asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtDesignation" Text="*" Display="Dynamic" /></td>
            </tr>
        </table>
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <uc:wucTabView ID="wucTabView1" runat="server" />
                <div id="DIVTabStripContent" runat="server">
                    <asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
                        <asp:View ID="View1" runat="server">
                            <table>
                                <tr>
                                    <td><asp:Label ID="lblSAFTType" runat="server" Text="|FamilySAFTType" /></td>
                                    <td>
                                        <asp:DropDownList ID="ddlSAFTType" runat="server">
                                            <asp:ListItem Value="0" Text="|SAFTTypeDesignation0" />
                                            <asp:ListItem Value="1" Text="|SAFTTypeDesignation1" />
                                            <asp:ListItem Value="2" Text="|SAFTTypeDesignation2" />
                                            <asp:ListItem Value="3" Text="|SAFTTypeDesignation3" />
                                            <asp:ListItem Value="4" Text="|SAFTTypeDesignation4" />
                                        </asp:DropDownList>
                                    </td>
                                </tr>
                            </table>
                            <table>
                                <tr>
                                    <td><asp:Label ID="lblPriceType" runat="server" Text="|FamilyPriceType" /></td>
                                    <td><asp:Label ID="lblMaximumDiscountPercentage" runat="server" Text="|FamilyMaximumDiscountPercentage" /></td>
                                    <td><asp:Label ID="lblProfitPercentage" runat="server" Text="|FamilyProfitPercentage" /></td>
                                </tr>
                            </table>
                            <asp:Panel ID="panelPriceList" runat="server">
                                <table>
                                    <tr id="TRPriceType1" runat="server">
                                        <td><asp:Label ID="lblPriceType1" runat="server" Text="|FamilyPriceType1" /></td>
                                        <td><asp:TextBox ID="txtMaximumDiscountPercentage1" runat="server" /><uc:wucNumericUpDown ID="wucNUDMaximumDiscountPercentage1" runat="server" ControlToUpdate="txtMaximumDiscountPercentage1" MaximumValue="100" /><asp:RequiredFieldValidator ID="rfvMaximumDiscountPercentage1" runat="server" ControlToValidate="txtMaximumDiscountPercentage1" Text="*" Display="Dynamic" /><asp:RegularExpressionValidator ID="revMaximumDiscountPercentage1" runat="server" ControlToValidate="txtMaximumDiscountPercentage1" Text="*" Display="Dynamic" /></td>
                                        <td><asp:TextBox ID="txtProfitPercentage1" runat="server" /><uc:wucNumericUpDown ID="wucNUDProfitPercentage1" runat="server" ControlToUpdate="txtProfitPercentage1" MaximumValue="100" /><asp:RequiredFieldValidator ID="rfvProfitPercentage1" runat="server" ControlToValidate="txtProfitPercentage1" Text="*" Display="Dynamic" /><asp:RegularExpressionValidator ID="revProfitPercentage1" runat="server" ControlToValidate="txtProfitPercentage1" Text="*" Display="Dynamic" /></td>
                                    </tr>
                                    <tr id="TRPriceType2" runat="server">
                                        <td><asp:Label ID="lblPriceType2" runat="server" Text="|FamilyPriceType2" /></td>
                                        <td><asp:TextBox ID="txtMaximumDiscountPercentage2" runat="server" /><uc:wucNumericUpDown ID="wucNUDMaximumDiscountPercentage2" runat="server" ControlToUpdate="txtMaximumDiscountPercentage2" MaximumValue="100" /><asp:RequiredFieldValidator ID="rfvMaximumDiscountPercentage2" runat="server" ControlToValidate="txtMaximumDiscountPercentage2" Text="*" Display="Dynamic" /><asp:RegularExpressionValidator ID="revMaximumDiscountPercentage2" runat="server" ControlToValidate="txtMaximumDiscountPercentage2" Text="*" Display="Dynamic" /></td>
                                        <td><asp:TextBox ID="txtProfitPercentage2" runat="server" /><uc:wucNumericUpDown ID="wucNUDProfitPercentage2" runat="server" ControlToUpdate="txtProfitPercentage2" MaximumValue="100" /><asp:RequiredFieldValidator ID="rfvProfitPercentage2" runat="server" ControlToValidate="txtProfitPercentage2" Text="*" Display="Dynamic" /><asp:RegularExpressionValidator ID="revProfitPercentage2" runat="server" ControlToValidate="txtProfitPercentage2" Text="*" Display="Dynamic" /></td>
                                    </tr>
                                    <tr id="TRPriceType3" runat="server">
                                        <td><asp:Label ID="lblPriceType3" runat="server" Text="|FamilyPriceType3" /></td>
                                        <td><asp:TextBox ID="txtMaximumDiscountPercentage3" runat="server" /><uc:wucNumericUpDown ID="wucNUDMaximumDiscountPercentage3" runat="server" ControlToUpdate="txtMaximumDiscountPercentage3" MaximumValue="100" /><asp:RequiredFieldValidator ID="rfvMaximumDiscountPercentage3" runat="server" ControlToValidate="txtMaximumDiscountPercentage3" Text="*" Display="Dynamic" /><asp:RegularExpressionValidator ID="revMaximumDiscountPercentage3" runat="server" ControlToValidate="txtMaximumDiscountPercentage3" Text="*" Display="Dynamic" /></td>
                                        <td><asp:TextBox ID="txtProfitPercentage3" runat="server" /><uc:wucNumericUpDown ID="wucNUDProfitPercentage3" runat="server" ControlToUpdate="txtProfitPercentage3" MaximumValue="100" /><asp:RequiredFieldValidator ID="rfvProfitPercentage3" runat="server" ControlToValidate="txtProfitPercentage3" Text="*" Display="Dynamic" /><asp:RegularExpressionValidator ID="revProfitPercentage3" runat="server" ControlToValidate="txtProfitPercentage3" Text="*" Display="Dynamic" /></td>
                                    </tr>
                                    <tr id="TRPriceType4" runat="server">
                                        <td><asp:Label ID="lblPriceType4" runat="server" Text="|FamilyPriceType4" /></td>
                                        <td><asp:TextBox ID="txtMaximumDiscountPercentage4" runat="server" /><uc:wucNumericUpDown ID="wucNUDMaximumDiscountPercentage4" runat="server" ControlToUpdate="txtMaximumDiscountPercentage4" MaximumValue="100" /><asp:RequiredFieldValidator ID="rfvMaximumDiscountPercentage4" runat="server" ControlToValidate="txtMaximumDiscountPercentage4" Text="*" Display="Dynamic" /><asp:RegularExpressionValidator ID="revMaximumDiscountPercentage4" runat="server" ControlToValidate="txtMaximumDiscountPercentage4" Text="*" Display="Dynamic" /></td>
                                        <td><asp:TextBox ID="txtProfitPercentage4" runat="server" /><uc:wucNumericUpDown ID="wucNUDProfitPercentage4" runat="server" ControlToUpdate="txtProfitPercentage4" MaximumValue="100" /><asp:RequiredFieldValidator ID="rfvProfitPercentage4" runat="server" ControlToValidate="txtProfitPercentage4" Text="*" Display="Dynamic" /><asp:RegularExpressionValidator ID="revProfitPercentage4" runat="server" ControlToValidate="txtProfitPercentage4" Text="*" Display="Dynamic" /></td>
                                    </tr>
                                    <tr id="TRPriceType5" runat="server">
                                        <td><asp:Label ID="lblPriceType5" runat="server" Text="|FamilyPriceType5" /></td>
                                        <td><asp:TextBox ID="txtMaximumDiscountPercentage5" runat="server" /><uc:wucNumericUpDown ID="wucNUDMaximumDiscountPercentage5" runat="server" ControlToUpdate="txtMaximumDiscountPercentage5" MaximumValue="100" /><asp:RequiredFieldValidator ID="rfvMaximumDiscountPercentage5" runat="server" ControlToValidate="txtMaximumDiscountPercentage5" Text="*" Display="Dynamic" /><asp:RegularExpressionValidator ID="revMaximumDiscountPercentage5" runat="server" ControlToValidate="txtMaximumDiscountPercentage5" Text="*" Display="Dynamic" /></td>
                                        <td><asp:TextBox ID="txtProfitPercentage5" runat="server" /><uc:wucNumericUpDown ID="wucNUDProfitPercentage5" runat="server" ControlToUpdate="txtProfitPercentage5" MaximumValue="100" /><asp:RequiredFieldValidator ID="rfvProfitPercentage5" runat="server" ControlToValidate="txtProfitPercentage5" Text="*" Display="Dynamic" /><asp:RegularExpressionValidator ID="revProfitPercentage5" runat="server" ControlToValidate="txtProfitPercentage5" Text="*" Display="Dynamic" /></td>
                                    </tr>
                                    <tr id="TRPriceType6" runat="server">
                                        <td><asp:Label ID="lblPriceType6" runat="server" Text="|FamilyPriceType6" /></td>
                                        <td><asp:TextBox ID="txtMaximumDiscountPercentage6" runat="server" /><uc:wucNumericUpDown ID="wucNUDMaximumDiscountPercentage6" runat="server" ControlToUpdate="txtMaximumDiscountPercentage6" MaximumValue="100" /><asp:RequiredFieldValidator ID="rfvMaximumDiscountPercentage6" runat="server" ControlToValidate="txtMaximumDiscountPercentage6" Text="*" Display="Dynamic" /><asp:RegularExpressionValidator ID="revMaximumDiscountPercentage6" runat="server" ControlToValidate="txtMaximumDiscountPercentage6" Text="*" Display="Dynamic" /></td>
                                        <td><asp:TextBox ID="txtProfitPercentage6" runat="server" /><uc:wucNumericUpDown ID="wucNUDProfitPercentage6" runat="server" ControlToUpdate="txtProfitPercentage6" MaximumValue="100" /><asp:RequiredFieldValidator ID="rfvProfitPercentage6" runat="server" ControlToValidate="txtProfitPercentage6" Text="*" Display="Dynamic" /><asp:RegularExpressionValidator ID="revProfitPercentage6" runat="server" ControlToValidate="txtProfitPercentage6" Text="*" Display="Dynamic" /></td>
                                    </tr>
                                    <tr id="TRPriceType7" runat="server">
                                        <td><asp:Label ID="lblPriceType7" runat="server" Text="|FamilyPriceType7" /></td>
                                        <td><asp:TextBox ID="txtMaximumDiscountPercentage7" runat="server" /><uc:wucNumericUpDown ID="wucNUDMaximumDiscountPercentage7" runat="server" ControlToUpdate="txtMaximumDiscountPercentage7" MaximumValue="100" /><asp:RequiredFieldValidator ID="rfvMaximumDiscountPercentage7" runat="server" ControlToValidate="txtMaximumDiscountPercentage7" Text="*" Display="Dynamic" /><asp:RegularExpressionValidator ID="revMaximumDiscountPercentage7" runat="server" ControlToValidate="txtMaximumDiscountPercentage7" Text="*" Display="Dynamic" /></td>
                                        <td><asp:TextBox ID="txtProfitPercentage7" runat="server" /><uc:wucNumericUpDown ID="wucNUDProfitPercentage7" runat="server" ControlToUpdate="txtProfitPercentage7" MaximumValue="100" /><asp:RequiredFieldValidator ID="rfvProfitPercentage7" runat="server" ControlToValidate="txtProfitPercentage7" Text="*" Display="Dynamic" /><asp:RegularExpressionValidator ID="revProfitPercentage7" runat="server" ControlToValidate="txtProfitPercentage7" Text="*" Display="Dynamic" /></td>
                                    </tr>
                                    <tr id="TRPriceType8" runat="server">
                                        <td><asp:Label ID="lblPriceType8" runat="server" Text="|FamilyPriceType8" /></td>
                                        <td><asp:TextBox ID="txtMaximumDiscountPercentage8" runat="server" /><uc:wucNumericUpDown ID="wucNUDMaximumDiscountPercentage8" runat="server" ControlToUpdate="txtMaximumDiscountPercentage8" MaximumValue="100" /><asp:RequiredFieldValidator ID="rfvMaximumDiscountPercentage8" runat="server" ControlToValidate="txtMaximumDiscountPercentage8" Text="*" Display="Dynamic" /><asp:RegularExpressionValidator ID="revMaximumDiscountPercentage8" runat="server" ControlToValidate="txtMaximumDiscountPercentage8" Text="*" Display="Dynamic" /></td>
                                        <td><asp:TextBox ID="txtProfitPercentage8" runat="server" /><uc:wucNumericUpDown ID="wucNUDProfitPercentage8" runat="server" ControlToUpdate="txtProfitPercentage8" MaximumValue="100" /><asp:RequiredFieldValidator ID="rfvProfitPercentage8" runat="server" ControlToValidate="txtProfitPercentage8" Text="*" Display="Dynamic" /><asp:RegularExpressionValidator ID="revProfitPercentage8" runat="server" ControlToValidate="txtProfitPercentage8" Text="*" Display="Dynamic" /></td>
                                    </tr>
                                    <tr id="TRPriceType9" runat="server">
                                        <td><asp:Label ID="lblPriceType9" runat="server" Text="|FamilyPriceType9" /></td>
                                        <td><asp:TextBox ID="txtMaximumDiscountPercentage9" runat="server" /><uc:wucNumericUpDown ID="wucNUDMaximumDiscountPercentage9" runat="server" ControlToUpdate="txtMaximumDiscountPercentage9" MaximumValue="100" /><asp:RequiredFieldValidator ID="rfvMaximumDiscountPercentage9" runat="server" ControlToValidate="txtMaximumDiscountPercentage9" Text="*" Display="Dynamic" /><asp:RegularExpressionValidator ID="revMaximumDiscountPercentage9" runat="server" ControlToValidate="txtMaximumDiscountPercentage9" Text="*" Display="Dynamic" /></td>
                                        <td><asp:TextBox ID="txtProfitPercentage9" runat="server" /><uc:wucNumericUpDown ID="wucNUDProfitPercentage9" runat="server" ControlToUpdate="txtProfitPercentage9" MaximumValue="100" /><asp:RequiredFieldValidator ID="rfvProfitPercentage9" runat="server" ControlToValidate="txtProfitPercentage9" Text="*" Display="Dynamic" /><asp:RegularExpressionValidator ID="revProfitPercentage9" runat="server" ControlToValidate="txtProfitPercentage9" Text="*" Display="Dynamic" /></td>
                                    </tr>
                                    <tr id="TRSalePriceExtra" runat="server">
                                        <td><asp:Label ID="lblPriceTypeExtra" runat="server" Text="|FamilyPriceTypeExtra" /></td>
                                        <td><asp:TextBox ID="txtMaximumDiscountPercentageExtra" runat="server" /><uc:wucNumericUpDown ID="wucNUDMaximumDiscountPercentageExtra" runat="server" ControlToUpdate="txtMaximumDiscountPercentageExtra" MaximumValue="100" /><asp:RequiredFieldValidator ID="rfvMaximumDiscountPercentageExtra" runat="server" ControlToValidate="txtMaximumDiscountPercentageExtra" Text="*" Display="Dynamic" /><asp:RegularExpressionValidator ID="revMaximumDiscountPercentageExtra" runat="server" ControlToValidate="txtMaximumDiscountPercentageExtra" Text="*" Display="Dynamic" /></td>
                                        <td><asp:TextBox ID="txtProfitPercentageExtra" runat="server" /><uc:wucNumericUpDown ID="wucNUDProfitPercentageExtra" runat="server" ControlToUpdate="txtProfitPercentageExtra" MaximumValue="100" /><asp:RequiredFieldValidator ID="rfvProfitPercentageExtra" runat="server" ControlToValidate="txtProfitPercentageExtra" Text="*" Display="Dynamic" /><asp:RegularExpressionValidator ID="revProfitPercentageExtra" runat="server" ControlToValidate="txtProfitPercentageExtra" Text="*" Display="Dynamic" /></td>
                                    </tr>
                                    <tr id="TRSalePriceHold" runat="server">
                                        <td><asp:Label ID="lblPriceTypeHold" runat="server" Text="|FamilyPriceTypeHold" /></td>
                                        <td><asp:TextBox ID="txtMaximumDiscountPercentageHold" runat="server" /><uc:wucNumericUpDown ID="wucNUDMaximumDiscountPercentageHold" runat="server" ControlToUpdate="txtMaximumDiscountPercentageHold" MaximumValue="100" /><asp:RequiredFieldValidator ID="rfvMaximumDiscountPercentageHold" runat="server" ControlToValidate="txtMaximumDiscountPercentageHold" Text="*" Display="Dynamic" /><asp:RegularExpressionValidator ID="revMaximumDiscountPercentageHold" runat="server" ControlToValidate="txtMaximumDiscountPercentageHold" Text="*" Display="Dynamic" /></td>
                                        <td><asp:TextBox ID="txtProfitPercentageHold" runat="server" /><uc:wucNumericUpDown ID="wucNUDProfitPercentageHold" runat="server" ControlToUpdate="txtProfitPercentageHold" MaximumValue="100" /><asp:RequiredFieldValidator ID="rfvProfitPercentageHold" runat="server" ControlToValidate="txtProfitPercentageHold" Text="*" Display="Dynamic" /><asp:RegularExpressionValidator ID="revProfitPercentageHold" runat="server" ControlToValidate="txtProfitPercentageHold" Text="*" Display="Dynamic" /></td>
                                    </tr>
                                </table>
                            </asp:Panel>
                        </asp:View>
                        <asp:View ID="View2" runat="server">
                            <table>
                                <tr>
                                    <td><asp:Label ID="lblTax" runat="server" Text="|FamilyTaxFee" /></td>
                                    <td><asp:Label ID="lblRate" runat="server" Text="|FamilyTaxFeeRate" /></td>
                                    <td><asp:Label ID="lblAppliesTo" runat="server" Text="|FamilyTaxFeeAppliesTo" /></td>
                                    <td id="TDTaxFeeUseHeader" runat="server"><asp:Label ID="Label4" runat="server" Text="|FamilyTaxFeeUse" /></td>
                                </tr>
                            </table>
                            <asp:Panel ID="panelTaxOnFamilyList" runat="server">
                                <asp:UpdatePanel ID="UpdatePanel2" runat="server" UpdateMode="Conditional">
                                    <ContentTemplate>
                                        <table id="TABLETaxOnFamilyList" runat="server"></table>
                                    </ContentTemplate>
                                </asp:UpdatePanel>
                            </asp:Panel>
                        </asp:View>
                        <asp:View ID="View3" runat="server">
                            <table>
                                <tr>
                                    <td><asp:Label ID="lblPOSButtonColors" runat="server" Text="|FamilyPOSButtonColors" /></td>
                                    <td><asp:TextBox ID="txtPOSButtonTextColor" runat="server" MaxLength="6" AutoPostBack="true" OnTextChanged="txtPOSButtonTextColor_TextChanged" /><uc:wucColorPicker ID="wucCPPOSButtonTextColor" runat="server" ControlToUpdate="txtPOSButtonTextColor" TitleResourceID="FamilyPOSButtonColors" FireOnChangeEvent="true" /><asp:Label ID="lblColorSeparator" runat="server" /><asp:TextBox ID="txtPOSButtonBackgroundColor" runat="server" MaxLength="6" AutoPostBack="true" OnTextChanged="txtPOSButtonBackgroundColor_TextChanged" /><uc:wucColorPicker ID="wucCPPOSButtonBackgroundColor" runat="server" ControlToUpdate="txtPOSButtonBackgroundColor" TitleResourceID="FamilyPOSButtonColors" FireOnChangeEvent="true" /></td>
                                </tr>
                                <tr>
                                    <td><asp:Label ID="lblPOSButtonExample" runat="server" Text="|FamilyPOSButtonExample" /></td>
                                    <td><asp:Label ID="lblPOSButtonExampleText" runat="server" Text="|FamilyPOSButtonExampleText" /></td>
                                </tr>
                            </table>
                        </asp:View>
                    </asp:MultiView>
                </div>
            </ContentTemplate>
        </asp:UpdatePanel>
        <table>
            <tr id="TRCreateCategory" runat="server">
                <td><asp:Label ID="lblCreateCategory" runat="server" Text="|FamilyCreateCategory" /></td>
                <td><asp:CheckBox ID="cbCreateCategory" runat="server" /></td>
            </tr>
        </table>
        <asp:UpdatePanel ID="UpdatePanel3" runat="server">
            <ContentTemplate>
                <uc:wucButton ID="wucButtonSubFamilies" Text="|FamilyButtonSubFamilies" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdatePanel ID="UpdatePanel4" runat="server">
            <ContentTemplate>
                <div class="cButtons">
                    <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
                    <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" />
                </div>
            </ContentTemplate>
        </asp:UpdatePanel>
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
        <asp:LinkButton ID="lbConfirmWithoutDefiningTaxes" runat="server" OnClick="lbConfirmWithoutDefiningTaxes_Click" style="display:none" />
    </form>
</body>
</html>
