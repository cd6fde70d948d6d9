<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.ArticleEdit" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucColorPicker.ascx" TagName="wucColorPicker" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucHelpList.ascx" TagName="wucHelpList" TagPrefix="uc" %>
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
        <div id="DIVAjaxPanel" runat="server" style="display:none"><img id="AjaxProgress" runat="server" alt="" /></div>
        <table>
            <tr>
                <td><asp:Label ID="lblIsActive" runat="server" Text="|ArticleIsActive" /></td>
                <td><asp:CheckBox ID="cbIsActive" runat="server" /></td>
            </tr>
        </table>
        <asp:Label ID="lblCode" runat="server" Text="|ArticleCode" />
        <asp:UpdatePanel ID="UpdatePanel2" runat="server">
            <ContentTemplate>
                <table>
                    <tr>
                        <td>
                            <asp:TextBox ID="txtCode" runat="server" AutoPostBack="true" OnTextChanged="txtCode_TextChanged" MaxLength="21" />
                            <asp:RequiredFieldValidator ID="rfvCode" runat="server" ControlToValidate="txtCode" Display="Dynamic" Text="*" />
                        </td>
                        <td><asp:Label ID="lblDesignation" runat="server" Text="|ArticleDesignation" /></td>
                        <td>
                            <asp:TextBox ID="txtDesignation" runat="server" MaxLength="50" />
                            <asp:RequiredFieldValidator ID="rfvDesignation" runat="server" ControlToValidate="txtDesignation" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblType" runat="server" Text="|ArticleType" /></td>
                        <td>
                            <asp:DropDownList ID="ddlType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlType_SelectedIndexChanged">
                                    <asp:ListItem Value="0" Text="|ArticleTypeRegular" />
                                    <asp:ListItem Value="1" Text="|ArticleTypeMagazine" />
                                    <asp:ListItem Value="2" Text="|ArticleTypeBook" />
                                    <asp:ListItem Value="3" Text="|ArticleTypeMatrix" />
                                    <asp:ListItem Value="4" Text="|ArticleTypeComposition" />
                                </asp:DropDownList>
                            <uc:wucButton ID="wucButtonTypeConfigure" runat="server" Text="|ArticleButtonTypeConfigure" />
                        </td>
                        <td><asp:Label ID="lblUnitType" runat="server" Text="|ArticleUnitType" /></td>
                        <td>
                            <asp:DropDownList ID="ddlUnitType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlUnitType_SelectedIndexChanged">
                                    <asp:ListItem Value="0" Text="|UnitTypeAmount" />
                                    <asp:ListItem Value="1" Text="|UnitTypeLength" />
                                    <asp:ListItem Value="2" Text="|UnitTypeSpace" />
                                    <asp:ListItem Value="3" Text="|UnitTypeVolume" />
                                    <asp:ListItem Value="4" Text="|UnitTypeWeight" />
                                    <asp:ListItem Value="5" Text="|UnitTypeTime" />
                                </asp:DropDownList>
                        </td>
                    </tr>
                </table>
                <uc:wucTabView ID="wucTabView1" runat="server" />
                <div id="DIVTabStripContent" runat="server">
                <asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
                    <asp:View ID="View1" runat="server">
                        <asp:UpdatePanel ID="UpdatePanel1" runat="server" UpdateMode="Conditional">
                            <ContentTemplate>
                    <table>
                        <tr>
                            <td><asp:Label ID="lblFamilyCode" runat="server" Text="|ArticleFamilyCode" /></td>
                            <td>
                                <asp:TextBox ID="txtFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtFamilyCode_TextChanged" />
                                <uc:wucHelpList ID="wucHLFamilyCode" runat="server" HelpWindowID="fileFamilies" UpdateTextbox="txtFamilyCode" UpdateField="FamilyCode" />
                                <asp:CustomValidator ID="rfvFamilyCode" runat="server" ControlToValidate="txtFamilyCode" Display="Dynamic" Text="*" />
                                <asp:Label ID="lblFamilyDesignation" runat="server" />
                                <asp:LinkButton ID="lbApplyFamilySettings" runat="server" OnClick="lbApplyFamilySettings_Click" style="display:none" />
                            </td>
                        </tr>
                        <tr id="TRSubFamily" runat="server">
                            <td><asp:Label ID="lblSubFamilyCode" runat="server" Text="|ArticleSubFamilyCode" /></td>
                            <td>
                                <asp:TextBox ID="txtSubFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtSubFamilyCode_TextChanged" />
                                <uc:wucHelpList ID="wucHLSubFamilyCode" runat="server" HelpWindowID="fileSubFamilies" UpdateTextbox="txtSubFamilyCode" UpdateField="Code" />
                                <asp:CustomValidator ID="cvSubFamilyCode" runat="server" ControlToValidate="txtSubFamilyCode" Display="Dynamic" Text="*" />
                                <asp:Label ID="lblSubFamilyDesignation" runat="server" />
                            </td>
                        </tr>
                        <tr id="TRSubSubFamily" runat="server">
                            <td><asp:Label ID="lblSubSubFamilyCode" runat="server" Text="|ArticleSubSubFamilyCode" /></td>
                            <td>
                                <asp:TextBox ID="txtSubSubFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtSubSubFamilyCode_TextChanged" />
                                <uc:wucHelpList ID="wucHLSubSubFamilyCode" runat="server" HelpWindowID="fileSubSubFamilies" UpdateTextbox="txtSubSubFamilyCode" UpdateField="Code" />
                                <asp:CustomValidator ID="cvSubSubFamilyCode" runat="server" ControlToValidate="txtSubSubFamilyCode" Display="Dynamic" Text="*" />
                                <asp:Label ID="lblSubSubFamilyDesignation" runat="server" />
                            </td>
                        </tr>
                        <tr id="TRSubSubSubFamily" runat="server">
                            <td><asp:Label ID="lblSubSubSubFamilyCode" runat="server" Text="|ArticleSubSubSubFamilyCode" /></td>
                            <td>
                                <asp:TextBox ID="txtSubSubSubFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtSubSubSubFamilyCode_TextChanged" />
                                <uc:wucHelpList ID="wucHLSubSubSubFamilyCode" runat="server" HelpWindowID="fileSubSubFamilies" UpdateTextbox="txtSubSubSubFamilyCode" UpdateField="Code" />
                                <asp:CustomValidator ID="cvSubSubSubFamilyCode" runat="server" ControlToValidate="txtSubSubSubFamilyCode" Display="Dynamic" Text="*" />
                                <asp:Label ID="lblSubSubSubFamilyDesignation" runat="server" />
                            </td>
                        </tr>
                        <tr id="TRCurrency" runat="server">
                            <td><asp:Label ID="lblCurrency" runat="server" Text="|ArticleCurrency" /></td>
                            <td>
                                <asp:DropDownList ID="ddlCurrency" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlCurrency_SelectedIndexChanged" />
                            </td>
                        </tr>
                        <tr id="TRGroupPrice" runat="server">
                            <td><asp:Label ID="lblGroupPrice" runat="server" Text="|ArticleGroupPrice" /></td>
                            <td>
                                <asp:DropDownList ID="ddlGroupPrice" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlGroupPrice_SelectedIndexChanged" />
                            </td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="lblPurchaseUnit" runat="server" Text="|ArticlePurchaseUnit" /></td>
                            <td>
                                <asp:DropDownList ID="ddlPurchaseUnit" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlPurchaseUnit_SelectedIndexChanged" />
                            </td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="lblGrossCostPrice" runat="server" Text="|ArticleGrossCostPrice" /></td>
                            <td>
                                <asp:TextBox ID="txtGrossCostPrice" runat="server" AutoPostBack="true" OnTextChanged="txtGrossCostPrice_TextChanged" />
                                <asp:RequiredFieldValidator ID="rfvGrossCostPrice" runat="server" ControlToValidate="txtGrossCostPrice" Display="Dynamic" Text="*" />
                                <asp:RegularExpressionValidator ID="revGrossCostPrice" runat="server" ControlToValidate="txtGrossCostPrice" Display="Dynamic" Text="*" />
                            </td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="lblNetCostPrice" runat="server" Text="|ArticleNetCostPrice" /></td>
                            <td>
                                <asp:TextBox ID="txtNetCostPrice" runat="server" AutoPostBack="true" OnTextChanged="txtNetCostPrice_TextChanged" />
                                <asp:RequiredFieldValidator ID="rfvNetCostPrice" runat="server" ControlToValidate="txtNetCostPrice" Display="Dynamic" Text="*" />
                                <asp:RegularExpressionValidator ID="revNetCostPrice" runat="server" ControlToValidate="txtNetCostPrice" Display="Dynamic" Text="*" />
                            </td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="lblSellUnit" runat="server" Text="|ArticleSellUnit" /></td>
                            <td>
                                <asp:DropDownList ID="ddlSellUnit" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlSellUnit_SelectedIndexChanged" />
                            </td>
                        </tr>
                        <tr>
                            <td colspan="2"><asp:Label ID="lblSalesPrices" runat="server" Text="|ArticleSalesPrices" /></td>
                        </tr>
                    </table>
                    <table>
                        <tr class="FileListHeader">
                            <td><asp:Label ID="lblPriceType" runat="server" Text="|ArticlePriceType" /></td>
                            <td><asp:Label ID="lblMaximumDiscountPercentage" runat="server" Text="|ArticleMaximumDiscountPercentage" /></td>
                            <td><asp:Label ID="lblProfitMarginPercentage" runat="server" Text="|ArticleProfitMarginPercentage" /></td>
                            <td><asp:Label ID="lblSalesPriceWithoutTaxesFees" runat="server" Text="|ArticleSalesPriceWithoutTaxesFees" /></td>
                            <td><asp:Label ID="lblSalesPriceWithTaxesFees" runat="server" Text="|ArticleSalesPriceWithTaxesFees" /></td>
                        </tr>
                    </table>
                    <asp:Panel ID="panelSalePrice" runat="server" ScrollBars="Auto">
                    <table>
                        <tr id="TRSalePrice1" runat="server">
                            <td><asp:Label ID="lblPriceType1" runat="server" Text="|ArticlePriceType1" /></td>
                            <td><asp:TextBox ID="txtMaximumDiscountPercentage1" runat="server" AutoPostBack="true" OnTextChanged="txtMaximumDiscountPercentage1_TextChanged" /><uc:wucNumericUpDown ID="wucNUDMaximumDiscountPercentage1" runat="server" ControlToUpdate="txtMaximumDiscountPercentage1" /><asp:RequiredFieldValidator ID="rfvMaximumDiscountPercentage1" runat="server" ControlToValidate="txtMaximumDiscountPercentage1" Display="Dynamic" Text="*" /></td>
                            <td><asp:TextBox ID="txtProfitMarginPercentage1" runat="server" AutoPostBack="true" OnTextChanged="txtProfitMarginPercentage1_TextChanged" /><uc:wucNumericUpDown ID="wucNUDProfitPercentage1" runat="server" ControlToUpdate="txtProfitMarginPercentage1" /><asp:Label ID="lblRealProfitMarginPercentage1" runat="server" /><asp:RequiredFieldValidator ID="rfvProfitPercentage1" runat="server" ControlToValidate="txtProfitMarginPercentage1" Display="Dynamic" Text="*" /></td>
                            <td><asp:TextBox ID="txtSalesPrice1WithoutTaxesFees" runat="server" AutoPostBack="true" OnTextChanged="txtSalesPrice1WithoutTaxesFees_TextChanged" /><asp:RequiredFieldValidator ID="rfvSalesPrice1WithoutTaxesFees" runat="server" ControlToValidate="txtSalesPrice1WithoutTaxesFees" Display="Dynamic" Text="*" /><asp:RegularExpressionValidator ID="revSalesPrice1WithoutTaxesFees" runat="server" ControlToValidate="txtSalesPrice1WithoutTaxesFees" Display="Dynamic" Text="*" /></td>
                            <td><asp:TextBox ID="txtSalesPrice1WithTaxesFees" runat="server" AutoPostBack="true" OnTextChanged="txtSalesPrice1WithTaxesFees_TextChanged" /><asp:RequiredFieldValidator ID="rfvSalesPrice1WithTaxesFees" runat="server" ControlToValidate="txtSalesPrice1WithTaxesFees" Display="Dynamic" Text="*" /><asp:RegularExpressionValidator ID="revSalesPrice1WithTaxesFees" runat="server" ControlToValidate="txtSalesPrice1WithTaxesFees" Display="Dynamic" Text="*" /></td>
                        </tr>
                        <tr id="TRSalePrice2" runat="server">
                            <td><asp:Label ID="lblPriceType2" runat="server" Text="|ArticlePriceType2" /></td>
                            <td><asp:TextBox ID="txtMaximumDiscountPercentage2" runat="server" AutoPostBack="true" OnTextChanged="txtMaximumDiscountPercentage2_TextChanged" /><uc:wucNumericUpDown ID="wucNUDMaximumDiscountPercentage2" runat="server" ControlToUpdate="txtMaximumDiscountPercentage2" /><asp:RequiredFieldValidator ID="rfvMaximumDiscountPercentage2" runat="server" ControlToValidate="txtMaximumDiscountPercentage2" Display="Dynamic" Text="*" /></td>
                            <td><asp:TextBox ID="txtProfitMarginPercentage2" runat="server" AutoPostBack="true" OnTextChanged="txtProfitMarginPercentage2_TextChanged" /><uc:wucNumericUpDown ID="wucNUDProfitPercentage2" runat="server" ControlToUpdate="txtProfitMarginPercentage2" /><asp:Label ID="lblRealProfitMarginPercentage2" runat="server" /><asp:RequiredFieldValidator ID="rfvProfitPercentage2" runat="server" ControlToValidate="txtProfitMarginPercentage2" Display="Dynamic" Text="*" /></td>
                            <td><asp:TextBox ID="txtSalesPrice2WithoutTaxesFees" runat="server" AutoPostBack="true" OnTextChanged="txtSalesPrice2WithoutTaxesFees_TextChanged" /><asp:RequiredFieldValidator ID="rfvSalesPrice2WithoutTaxesFees" runat="server" ControlToValidate="txtSalesPrice2WithoutTaxesFees" Display="Dynamic" Text="*" /><asp:RegularExpressionValidator ID="revSalesPrice2WithoutTaxesFees" runat="server" ControlToValidate="txtSalesPrice2WithoutTaxesFees" Display="Dynamic" Text="*" /></td>
                            <td><asp:TextBox ID="txtSalesPrice2WithTaxesFees" runat="server" AutoPostBack="true" OnTextChanged="txtSalesPrice2WithTaxesFees_TextChanged" /><asp:RequiredFieldValidator ID="rfvSalesPrice2WithTaxesFees" runat="server" ControlToValidate="txtSalesPrice2WithTaxesFees" Display="Dynamic" Text="*" /><asp:RegularExpressionValidator ID="revSalesPrice2WithTaxesFees" runat="server" ControlToValidate="txtSalesPrice2WithTaxesFees" Display="Dynamic" Text="*" /></td>
                        </tr>
                        <tr id="TRSalePrice3" runat="server">
                            <td><asp:Label ID="lblPriceType3" runat="server" Text="|ArticlePriceType3" /></td>
                            <td><asp:TextBox ID="txtMaximumDiscountPercentage3" runat="server" AutoPostBack="true" OnTextChanged="txtMaximumDiscountPercentage3_TextChanged" /><uc:wucNumericUpDown ID="wucNUDMaximumDiscountPercentage3" runat="server" ControlToUpdate="txtMaximumDiscountPercentage3" /><asp:RequiredFieldValidator ID="rfvMaximumDiscountPercentage3" runat="server" ControlToValidate="txtMaximumDiscountPercentage3" Display="Dynamic" Text="*" /></td>
                            <td><asp:TextBox ID="txtProfitMarginPercentage3" runat="server" AutoPostBack="true" OnTextChanged="txtProfitMarginPercentage3_TextChanged" /><uc:wucNumericUpDown ID="wucNUDProfitPercentage3" runat="server" ControlToUpdate="txtProfitMarginPercentage3" /><asp:Label ID="lblRealProfitMarginPercentage3" runat="server" /><asp:RequiredFieldValidator ID="rfvProfitPercentage3" runat="server" ControlToValidate="txtProfitMarginPercentage3" Display="Dynamic" Text="*" /></td>
                            <td><asp:TextBox ID="txtSalesPrice3WithoutTaxesFees" runat="server" AutoPostBack="true" OnTextChanged="txtSalesPrice3WithoutTaxesFees_TextChanged" /><asp:RequiredFieldValidator ID="rfvSalesPrice3WithoutTaxesFees" runat="server" ControlToValidate="txtSalesPrice3WithoutTaxesFees" Display="Dynamic" Text="*" /><asp:RegularExpressionValidator ID="revSalesPrice3WithoutTaxesFees" runat="server" ControlToValidate="txtSalesPrice3WithoutTaxesFees" Display="Dynamic" Text="*" /></td>
                            <td><asp:TextBox ID="txtSalesPrice3WithTaxesFees" runat="server" AutoPostBack="true" OnTextChanged="txtSalesPrice3WithTaxesFees_TextChanged" /><asp:RequiredFieldValidator ID="rfvSalesPrice3WithTaxesFees" runat="server" ControlToValidate="txtSalesPrice3WithTaxesFees" Display="Dynamic" Text="*" /><asp:RegularExpressionValidator ID="revSalesPrice3WithTaxesFees" runat="server" ControlToValidate="txtSalesPrice3WithTaxesFees" Display="Dynamic" Text="*" /></td>
                        </tr>
                        <tr id="TRSalePrice4" runat="server">
                            <td><asp:Label ID="lblPriceType4" runat="server" Text="|ArticlePriceType4" /></td>
                            <td><asp:TextBox ID="txtMaximumDiscountPercentage4" runat="server" AutoPostBack="true" OnTextChanged="txtMaximumDiscountPercentage4_TextChanged" /><uc:wucNumericUpDown ID="wucNUDMaximumDiscountPercentage4" runat="server" ControlToUpdate="txtMaximumDiscountPercentage4" /><asp:RequiredFieldValidator ID="rfvMaximumDiscountPercentage4" runat="server" ControlToValidate="txtMaximumDiscountPercentage4" Display="Dynamic" Text="*" /></td>
                            <td><asp:TextBox ID="txtProfitMarginPercentage4" runat="server" AutoPostBack="true" OnTextChanged="txtProfitMarginPercentage4_TextChanged" /><uc:wucNumericUpDown ID="wucNUDProfitPercentage4" runat="server" ControlToUpdate="txtProfitMarginPercentage4" /><asp:Label ID="lblRealProfitMarginPercentage4" runat="server" /><asp:RequiredFieldValidator ID="rfvProfitPercentage4" runat="server" ControlToValidate="txtProfitMarginPercentage4" Display="Dynamic" Text="*" /></td>
                            <td><asp:TextBox ID="txtSalesPrice4WithoutTaxesFees" runat="server" AutoPostBack="true" OnTextChanged="txtSalesPrice4WithoutTaxesFees_TextChanged" /><asp:RequiredFieldValidator ID="rfvSalesPrice4WithoutTaxesFees" runat="server" ControlToValidate="txtSalesPrice4WithoutTaxesFees" Display="Dynamic" Text="*" /><asp:RegularExpressionValidator ID="revSalesPrice4WithoutTaxesFees" runat="server" ControlToValidate="txtSalesPrice4WithoutTaxesFees" Display="Dynamic" Text="*" /></td>
                            <td><asp:TextBox ID="txtSalesPrice4WithTaxesFees" runat="server" AutoPostBack="true" OnTextChanged="txtSalesPrice4WithTaxesFees_TextChanged" /><asp:RequiredFieldValidator ID="rfvSalesPrice4WithTaxesFees" runat="server" ControlToValidate="txtSalesPrice4WithTaxesFees" Display="Dynamic" Text="*" /><asp:RegularExpressionValidator ID="revSalesPrice4WithTaxesFees" runat="server" ControlToValidate="txtSalesPrice4WithTaxesFees" Display="Dynamic" Text="*" /></td>
                        </tr>
                        <tr id="TRSalePrice5" runat="server">
                            <td><asp:Label ID="lblPriceType5" runat="server" Text="|ArticlePriceType5" /></td>
                            <td><asp:TextBox ID="txtMaximumDiscountPercentage5" runat="server" AutoPostBack="true" OnTextChanged="txtMaximumDiscountPercentage5_TextChanged" /><uc:wucNumericUpDown ID="wucNUDMaximumDiscountPercentage5" runat="server" ControlToUpdate="txtMaximumDiscountPercentage5" /><asp:RequiredFieldValidator ID="rfvMaximumDiscountPercentage5" runat="server" ControlToValidate="txtMaximumDiscountPercentage5" Display="Dynamic" Text="*" /></td>
                            <td><asp:TextBox ID="txtProfitMarginPercentage5" runat="server" AutoPostBack="true" OnTextChanged="txtProfitMarginPercentage5_TextChanged" /><uc:wucNumericUpDown ID="wucNUDProfitPercentage5" runat="server" ControlToUpdate="txtProfitMarginPercentage5" /><asp:Label ID="lblRealProfitMarginPercentage5" runat="server" /><asp:RequiredFieldValidator ID="rfvProfitPercentage5" runat="server" ControlToValidate="txtProfitMarginPercentage5" Display="Dynamic" Text="*" /></td>
                            <td><asp:TextBox ID="txtSalesPrice5WithoutTaxesFees" runat="server" AutoPostBack="true" OnTextChanged="txtSalesPrice5WithoutTaxesFees_TextChanged" /><asp:RequiredFieldValidator ID="rfvSalesPrice5WithoutTaxesFees" runat="server" ControlToValidate="txtSalesPrice5WithoutTaxesFees" Display="Dynamic" Text="*" /><asp:RegularExpressionValidator ID="revSalesPrice5WithoutTaxesFees" runat="server" ControlToValidate="txtSalesPrice5WithoutTaxesFees" Display="Dynamic" Text="*" /></td>
                            <td><asp:TextBox ID="txtSalesPrice5WithTaxesFees" runat="server" AutoPostBack="true" OnTextChanged="txtSalesPrice5WithTaxesFees_TextChanged" /><asp:RequiredFieldValidator ID="rfvSalesPrice5WithTaxesFees" runat="server" ControlToValidate="txtSalesPrice5WithTaxesFees" Display="Dynamic" Text="*" /><asp:RegularExpressionValidator ID="revSalesPrice5WithTaxesFees" runat="server" ControlToValidate="txtSalesPrice5WithTaxesFees" Display="Dynamic" Text="*" /></td>
                        </tr>
                        <tr id="TRSalePrice6" runat="server">
                            <td><asp:Label ID="lblPriceType6" runat="server" Text="|ArticlePriceType6" /></td>
                            <td><asp:TextBox ID="txtMaximumDiscountPercentage6" runat="server" AutoPostBack="true" OnTextChanged="txtMaximumDiscountPercentage6_TextChanged" /><uc:wucNumericUpDown ID="wucNUDMaximumDiscountPercentage6" runat="server" ControlToUpdate="txtMaximumDiscountPercentage6" /><asp:RequiredFieldValidator ID="rfvMaximumDiscountPercentage6" runat="server" ControlToValidate="txtMaximumDiscountPercentage6" Display="Dynamic" Text="*" /></td>
                            <td><asp:TextBox ID="txtProfitMarginPercentage6" runat="server" AutoPostBack="true" OnTextChanged="txtProfitMarginPercentage6_TextChanged" /><uc:wucNumericUpDown ID="wucNUDProfitPercentage6" runat="server" ControlToUpdate="txtProfitMarginPercentage6" /><asp:Label ID="lblRealProfitMarginPercentage6" runat="server" /><asp:RequiredFieldValidator ID="rfvProfitPercentage6" runat="server" ControlToValidate="txtProfitMarginPercentage6" Display="Dynamic" Text="*" /></td>
                            <td><asp:TextBox ID="txtSalesPrice6WithoutTaxesFees" runat="server" AutoPostBack="true" OnTextChanged="txtSalesPrice6WithoutTaxesFees_TextChanged" /><asp:RequiredFieldValidator ID="rfvSalesPrice6WithoutTaxesFees" runat="server" ControlToValidate="txtSalesPrice6WithoutTaxesFees" Display="Dynamic" Text="*" /><asp:RegularExpressionValidator ID="revSalesPrice6WithoutTaxesFees" runat="server" ControlToValidate="txtSalesPrice6WithoutTaxesFees" Display="Dynamic" Text="*" /></td>
                            <td><asp:TextBox ID="txtSalesPrice6WithTaxesFees" runat="server" AutoPostBack="true" OnTextChanged="txtSalesPrice6WithTaxesFees_TextChanged" /><asp:RequiredFieldValidator ID="rfvSalesPrice6WithTaxesFees" runat="server" ControlToValidate="txtSalesPrice6WithTaxesFees" Display="Dynamic" Text="*" /><asp:RegularExpressionValidator ID="revSalesPrice6WithTaxesFees" runat="server" ControlToValidate="txtSalesPrice6WithTaxesFees" Display="Dynamic" Text="*" /></td>
                        </tr>
                        <tr id="TRSalePrice7" runat="server">
                            <td><asp:Label ID="lblPriceType7" runat="server" Text="|ArticlePriceType7" /></td>
                            <td><asp:TextBox ID="txtMaximumDiscountPercentage7" runat="server" AutoPostBack="true" OnTextChanged="txtMaximumDiscountPercentage7_TextChanged" /><uc:wucNumericUpDown ID="wucNUDMaximumDiscountPercentage7" runat="server" ControlToUpdate="txtMaximumDiscountPercentage7" /><asp:RequiredFieldValidator ID="rfvMaximumDiscountPercentage7" runat="server" ControlToValidate="txtMaximumDiscountPercentage7" Display="Dynamic" Text="*" /></td>
                            <td><asp:TextBox ID="txtProfitMarginPercentage7" runat="server" AutoPostBack="true" OnTextChanged="txtProfitMarginPercentage7_TextChanged" /><uc:wucNumericUpDown ID="wucNUDProfitPercentage7" runat="server" ControlToUpdate="txtProfitMarginPercentage7" /><asp:Label ID="lblRealProfitMarginPercentage7" runat="server" /><asp:RequiredFieldValidator ID="rfvProfitPercentage7" runat="server" ControlToValidate="txtProfitMarginPercentage7" Display="Dynamic" Text="*" /></td>
                            <td><asp:TextBox ID="txtSalesPrice7WithoutTaxesFees" runat="server" AutoPostBack="true" OnTextChanged="txtSalesPrice7WithoutTaxesFees_TextChanged" /><asp:RequiredFieldValidator ID="rfvSalesPrice7WithoutTaxesFees" runat="server" ControlToValidate="txtSalesPrice7WithoutTaxesFees" Display="Dynamic" Text="*" /><asp:RegularExpressionValidator ID="revSalesPrice7WithoutTaxesFees" runat="server" ControlToValidate="txtSalesPrice7WithoutTaxesFees" Display="Dynamic" Text="*" /></td>
                            <td><asp:TextBox ID="txtSalesPrice7WithTaxesFees" runat="server" AutoPostBack="true" OnTextChanged="txtSalesPrice7WithTaxesFees_TextChanged" /><asp:RequiredFieldValidator ID="rfvSalesPrice7WithTaxesFees" runat="server" ControlToValidate="txtSalesPrice7WithTaxesFees" Display="Dynamic" Text="*" /><asp:RegularExpressionValidator ID="revSalesPrice7WithTaxesFees" runat="server" ControlToValidate="txtSalesPrice7WithTaxesFees" Display="Dynamic" Text="*" /></td>
                        </tr>
                        <tr id="TRSalePrice8" runat="server">
                            <td><asp:Label ID="lblPriceType8" runat="server" Text="|ArticlePriceType8" /></td>
                            <td><asp:TextBox ID="txtMaximumDiscountPercentage8" runat="server" AutoPostBack="true" OnTextChanged="txtMaximumDiscountPercentage8_TextChanged" /><uc:wucNumericUpDown ID="wucNUDMaximumDiscountPercentage8" runat="server" ControlToUpdate="txtMaximumDiscountPercentage8" /><asp:RequiredFieldValidator ID="rfvMaximumDiscountPercentage8" runat="server" ControlToValidate="txtMaximumDiscountPercentage8" Display="Dynamic" Text="*" /></td>
                            <td><asp:TextBox ID="txtProfitMarginPercentage8" runat="server" AutoPostBack="true" OnTextChanged="txtProfitMarginPercentage8_TextChanged" /><uc:wucNumericUpDown ID="wucNUDProfitPercentage8" runat="server" ControlToUpdate="txtProfitMarginPercentage8" /><asp:Label ID="lblRealProfitMarginPercentage8" runat="server" /><asp:RequiredFieldValidator ID="rfvProfitPercentage8" runat="server" ControlToValidate="txtProfitMarginPercentage8" Display="Dynamic" Text="*" /></td>
                            <td><asp:TextBox ID="txtSalesPrice8WithoutTaxesFees" runat="server" AutoPostBack="true" OnTextChanged="txtSalesPrice8WithoutTaxesFees_TextChanged" /><asp:RequiredFieldValidator ID="rfvSalesPrice8WithoutTaxesFees" runat="server" ControlToValidate="txtSalesPrice8WithoutTaxesFees" Display="Dynamic" Text="*" /><asp:RegularExpressionValidator ID="revSalesPrice8WithoutTaxesFees" runat="server" ControlToValidate="txtSalesPrice8WithoutTaxesFees" Display="Dynamic" Text="*" /></td>
                            <td><asp:TextBox ID="txtSalesPrice8WithTaxesFees" runat="server" AutoPostBack="true" OnTextChanged="txtSalesPrice8WithTaxesFees_TextChanged" /><asp:RequiredFieldValidator ID="rfvSalesPrice8WithTaxesFees" runat="server" ControlToValidate="txtSalesPrice8WithTaxesFees" Display="Dynamic" Text="*" /><asp:RegularExpressionValidator ID="revSalesPrice8WithTaxesFees" runat="server" ControlToValidate="txtSalesPrice8WithTaxesFees" Display="Dynamic" Text="*" /></td>
                        </tr>
                        <tr id="TRSalePrice9" runat="server">
                            <td><asp:Label ID="lblPriceType9" runat="server" Text="|ArticlePriceType9" /></td>
                            <td><asp:TextBox ID="txtMaximumDiscountPercentage9" runat="server" AutoPostBack="true" OnTextChanged="txtMaximumDiscountPercentage9_TextChanged" /><uc:wucNumericUpDown ID="wucNUDMaximumDiscountPercentage9" runat="server" ControlToUpdate="txtMaximumDiscountPercentage9" /><asp:RequiredFieldValidator ID="rfvMaximumDiscountPercentage9" runat="server" ControlToValidate="txtMaximumDiscountPercentage9" Display="Dynamic" Text="*" /></td>
                            <td><asp:TextBox ID="txtProfitMarginPercentage9" runat="server" AutoPostBack="true" OnTextChanged="txtProfitMarginPercentage9_TextChanged" /><uc:wucNumericUpDown ID="wucNUDProfitPercentage9" runat="server" ControlToUpdate="txtProfitMarginPercentage9" /><asp:Label ID="lblRealProfitMarginPercentage9" runat="server" /><asp:RequiredFieldValidator ID="rfvProfitPercentage9" runat="server" ControlToValidate="txtProfitMarginPercentage9" Display="Dynamic" Text="*" /></td>
                            <td><asp:TextBox ID="txtSalesPrice9WithoutTaxesFees" runat="server" AutoPostBack="true" OnTextChanged="txtSalesPrice9WithoutTaxesFees_TextChanged" /><asp:RequiredFieldValidator ID="rfvSalesPrice9WithoutTaxesFees" runat="server" ControlToValidate="txtSalesPrice9WithoutTaxesFees" Display="Dynamic" Text="*" /><asp:RegularExpressionValidator ID="revSalesPrice9WithoutTaxesFees" runat="server" ControlToValidate="txtSalesPrice9WithoutTaxesFees" Display="Dynamic" Text="*" /></td>
                            <td><asp:TextBox ID="txtSalesPrice9WithTaxesFees" runat="server" AutoPostBack="true" OnTextChanged="txtSalesPrice9WithTaxesFees_TextChanged" /><asp:RequiredFieldValidator ID="rfvSalesPrice9WithTaxesFees" runat="server" ControlToValidate="txtSalesPrice9WithTaxesFees" Display="Dynamic" Text="*" /><asp:RegularExpressionValidator ID="revSalesPrice9WithTaxesFees" runat="server" ControlToValidate="txtSalesPrice9WithTaxesFees" Display="Dynamic" Text="*" /></td>
                        </tr>
                        <tr id="TRSalePriceExtra" runat="server">
                            <td><asp:Label ID="lblPriceTypeExtra" runat="server" Text="|ArticlePriceTypeExtra" /></td>
                            <td><asp:TextBox ID="txtMaximumDiscountPercentageExtra" runat="server" AutoPostBack="true" OnTextChanged="txtMaximumDiscountPercentageExtra_TextChanged" /><uc:wucNumericUpDown ID="wucNUDMaximumDiscountPercentageExtra" runat="server" ControlToUpdate="txtMaximumDiscountPercentageExtra" /><asp:RequiredFieldValidator ID="rfvMaximumDiscountPercentageExtra" runat="server" ControlToValidate="txtMaximumDiscountPercentageExtra" Display="Dynamic" Text="*" /></td>
                            <td><asp:TextBox ID="txtProfitMarginPercentageExtra" runat="server" AutoPostBack="true" OnTextChanged="txtProfitMarginPercentageExtra_TextChanged" /><uc:wucNumericUpDown ID="wucNUDProfitPercentageExtra" runat="server" ControlToUpdate="txtProfitMarginPercentageExtra" /><asp:Label ID="lblRealProfitMarginPercentageExtra" runat="server" /><asp:RequiredFieldValidator ID="rfvProfitMarginPercentageExtra" runat="server" ControlToValidate="txtProfitMarginPercentageExtra" Display="Dynamic" Text="*" /></td>
                            <td><asp:TextBox ID="txtSalesPriceExtraWithoutTaxesFees" runat="server" AutoPostBack="true" OnTextChanged="txtSalesPriceExtraWithoutTaxesFees_TextChanged" /><asp:RequiredFieldValidator ID="rfvSalesPriceExtraWithoutTaxesFees" runat="server" ControlToValidate="txtSalesPriceExtraWithoutTaxesFees" Display="Dynamic" Text="*" /><asp:RegularExpressionValidator ID="revSalesPriceExtraWithoutTaxesFees" runat="server" ControlToValidate="txtSalesPriceExtraWithoutTaxesFees" Display="Dynamic" Text="*" /></td>
                            <td><asp:TextBox ID="txtSalesPriceExtraWithTaxesFees" runat="server" AutoPostBack="true" OnTextChanged="txtSalesPriceExtraWithTaxesFees_TextChanged" /><asp:RequiredFieldValidator ID="rfvSalesPriceExtraWithTaxesFees" runat="server" ControlToValidate="txtSalesPriceExtraWithTaxesFees" Display="Dynamic" Text="*" /><asp:RegularExpressionValidator ID="revSalesPriceExtraWithTaxesFees" runat="server" ControlToValidate="txtSalesPriceExtraWithTaxesFees" Display="Dynamic" Text="*" /></td>
                        </tr>
                        <tr id="TRSalePriceHold" runat="server">
                            <td><asp:Label ID="lblPriceTypeHold" runat="server" Text="|ArticlePriceTypeHold" /></td>
                            <td><asp:TextBox ID="txtMaximumDiscountPercentageHold" runat="server" AutoPostBack="true" OnTextChanged="txtMaximumDiscountPercentageHold_TextChanged" /><uc:wucNumericUpDown ID="wucNUDMaximumDiscountPercentageHold" runat="server" ControlToUpdate="txtMaximumDiscountPercentageHold" /><asp:RequiredFieldValidator ID="rfvMaximumDiscountPercentageHold" runat="server" ControlToValidate="txtMaximumDiscountPercentageHold" Display="Dynamic" Text="*" /></td>
                            <td><asp:TextBox ID="txtProfitMarginPercentageHold" runat="server" AutoPostBack="true" OnTextChanged="txtProfitMarginPercentageHold_TextChanged" /><uc:wucNumericUpDown ID="wucNUDProfitMarginPercentageHold" runat="server" ControlToUpdate="txtProfitMarginPercentageHold" /><asp:Label ID="lblRealProfitMarginPercentageHold" runat="server" /><asp:RequiredFieldValidator ID="rfvProfitMarginPercentageHold" runat="server" ControlToValidate="txtProfitMarginPercentageHold" Display="Dynamic" Text="*" /></td>
                            <td><asp:TextBox ID="txtSalesPriceHoldWithoutTaxesFees" runat="server" AutoPostBack="true" OnTextChanged="txtSalesPriceHoldWithoutTaxesFees_TextChanged" /><asp:RequiredFieldValidator ID="rfvSalesPriceHoldWithoutTaxesFees" runat="server" ControlToValidate="txtSalesPriceHoldWithoutTaxesFees" Display="Dynamic" Text="*" /><asp:RegularExpressionValidator ID="revSalesPriceHoldWithoutTaxesFees" runat="server" ControlToValidate="txtSalesPriceHoldWithoutTaxesFees" Display="Dynamic" Text="*" /></td>
                            <td><asp:TextBox ID="txtSalesPriceHoldWithTaxesFees" runat="server" AutoPostBack="true" OnTextChanged="txtSalesPriceHoldWithTaxesFees_TextChanged" /><asp:RequiredFieldValidator ID="rfvSalesPriceHoldWithTaxesFees" runat="server" ControlToValidate="txtSalesPriceHoldWithTaxesFees" Display="Dynamic" Text="*" /><asp:RegularExpressionValidator ID="revSalesPriceHoldWithTaxesFees" runat="server" ControlToValidate="txtSalesPriceHoldWithTaxesFees" Display="Dynamic" Text="*" /></td>
                        </tr>
                    </table>
                    </asp:Panel>
                            </ContentTemplate>
                        </asp:UpdatePanel>
                    </asp:View>
                    <asp:View ID="View8" runat="server">
                        <asp:UpdatePanel ID="UpdatePanel10" runat="server" UpdateMode="Conditional">
                            <ContentTemplate>
                        <div id="DIVTaxesPanel" runat="server">
                            <asp:Label ID="lblPurchaseTaxesFee" runat="server" Text="|ArticlePurchaseTaxesFees" />
                            <table>
                                <tr class="FileListHeader">
                                    <td class="cArticleTaxFeeCell"><asp:Label ID="lblTax" runat="server" Text="|ArticleTaxFee" /></td>
                                    <td class="cArticleTaxFeeRateCell"><asp:Label ID="lblRate" runat="server" Text="|ArticleTaxFeeRate" /></td>
                                </tr>
                            </table>
                            <asp:Panel ID="panelPurchaseTaxList" runat="server" ScrollBars="Auto">
                                <table id="TABLEPurchaseTaxList" runat="server"></table>
                            </asp:Panel>
                            <asp:LinkButton ID="lbRefreshPurchaseTaxList" runat="server" OnCommand="lbRefreshPurchaseTaxList_Command" style="display:none" />
                            <asp:Label ID="lblSaleTaxesFee" runat="server" Text="|ArticleSaleTaxesFees" />
                            <table>
                                <tr class="FileListHeader">
                                    <td class="cArticleTaxFeeCell"><asp:Label ID="Label1" runat="server" Text="|ArticleSaleTaxesFee" /></td>
                                    <td class="cArticleTaxFeeRateCell"><asp:Label ID="Label2" runat="server" Text="|ArticleSaleTaxesFeeRate" /></td>
                                    <td id="TDSaleTaxFeeUseHeader" runat="server" class="cArticleTaxFeeUseCell"><asp:Label ID="Label4" runat="server" Text="|ArticleSaleTaxesFeeUse" /></td>
                                </tr>
                            </table>
                            <asp:Panel ID="panelSaleTaxList" runat="server" ScrollBars="Auto">
                                <table id="TABLESaleTaxList" runat="server"></table>
                            </asp:Panel>
                            <asp:LinkButton ID="lbRefreshSaleTaxList" runat="server" OnCommand="lbRefreshSaleTaxList_Command" style="display:none" />
                            <table>
                        <tr id="TRCanAffectRetemptionAtSource" runat="server">
                            <td><asp:Label ID="lblCanAffectRetemptionAtSource" runat="server" Text="|ArticleEditCanAffectRetemptionAtSource" /></td>
                            <td>
                                <asp:CheckBox ID="cbCanAffectRetemptionAtSource" runat="server" />
                                <asp:Label ID="lblCanAffectTaxReversion" runat="server" Text="|ArticleEditCanAffectTaxReversion" />
                                <asp:CheckBox ID="cbCanAffectTaxReversion" runat="server" />
                            </td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="lblTaxExemptionReason" runat="server" Text="|ArticleEditTaxExemptionReason" /></td>
                            <td>
                                <asp:DropDownList ID="ddlTaxExemptionReason" runat="server" />
                            </td>
                        </tr>
                            </table>
                            <uc:wucButton ID="wucButtonTaxesInformative" runat="server" Text="|ArticleTaxesButtonInformative" />
                        </div>
                            </ContentTemplate>
                        </asp:UpdatePanel>
                    </asp:View>
                    <asp:View ID="View2" runat="server">
                        <div id="DIVStockPanel" runat="server">
                        <table>
                        <tr>
                            <td><asp:Label ID="lblShouldDoStockControl" runat="server" Text="|ArticleShouldDoStockControl" /></td>
                            <td>
                                <asp:DropDownList ID="ddlShouldDoStockControl" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlShouldDoStockControl_SelectedIndexChanged" />
                            </td>
                        </tr>
                        <tr id="TRTransactionatelWithNegativeStock" runat="server">
                            <td><asp:Label ID="lblTransactionatelWithNegativeStock" runat="server" Text="|ArticleTransactionatelWithNegativeStock" /></td>
                            <td>
                                <asp:CheckBox ID="cbTransactionatelWithNegativeStock" runat="server" />
                            </td>
                        </tr>
                        <tr id="TRStockUnit" runat="server">
                            <td><asp:Label ID="lblStockUnit" runat="server" Text="|ArticleStockUnit" /></td>
                            <td>
                                <asp:DropDownList ID="ddlStockUnit" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlStockUnit_SelectedIndexChanged" />
                            </td>
                        </tr>
                        <tr id="TRStockViewUnit" runat="server">
                            <td><asp:Label ID="lblStockViewUnit" runat="server" Text="|ArticleStockViewUnit" /></td>
                            <td>
                                <asp:DropDownList ID="ddlStockViewUnit" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlStockViewUnit_SelectedIndexChanged" />
                            </td>
                        </tr>
                        <tr id="TRStockViewWarehouse" runat="server">
                            <td><asp:Label ID="lblStockViewWarehouse" runat="server" Text="|ArticleStockViewWarehouse" /></td>
                            <td>
                                <asp:DropDownList ID="ddlStockViewWarehouse" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlStockViewWarehouse_SelectedIndexChanged" />
                            </td>
                        </tr>
                        <tr id="TRStockViewDimensions" runat="server">
                            <td colspan="2"><asp:Label ID="lblStockViewDimensions" runat="server" Text="|ArticleStockViewDimensions" /></td>
                        </tr>
                        </table>
                        <table>
                            <tr id="TRStockDimensions" runat="server"><td></td></tr>
                            <tr id="TRStockAttributes" runat="server"><td></td></tr>
                        </table>
                        <table>
                        <tr id="TRStockViewAttributes" runat="server">
                            <td colspan="2"><asp:Label ID="lblStockViewAttributes" runat="server" Text="|ArticleStockViewAttributes" /></td>
                        </tr>
                        <tr id="TRStockLocation" runat="server">
                            <td><asp:Label ID="lblStockLocation" runat="server" Text="|ArticleStockLocation" /></td>
                            <td>
                                <asp:TextBox ID="txtStockLocation" runat="server" MaxLength="100" />
                            </td>
                        </tr>
                        <tr id="TRStockMinimum" runat="server">
                            <td><asp:Label ID="lblStockMinimum" runat="server" Text="|ArticleStockMinimum" /></td>
                            <td>
                                <asp:TextBox ID="txtStockMinimum" runat="server" />
                                <asp:RequiredFieldValidator ID="rfvStockMinimum" runat="server" ControlToValidate="txtStockMinimum" Display="Dynamic" Text="*" />
                                <asp:RegularExpressionValidator ID="revStockMinimum" runat="server" ControlToValidate="txtStockMinimum" Display="Dynamic" Text="*" />
                            </td>
                        </tr>
                        <tr id="TRStockMaximum" runat="server">
                            <td><asp:Label ID="lblStockMaximum" runat="server" Text="|ArticleStockMaximum" /></td>
                            <td>
                                <asp:TextBox ID="txtStockMaximum" runat="server" />
                                <asp:RequiredFieldValidator ID="rfvStockMaximum" runat="server" ControlToValidate="txtStockMaximum" Display="Dynamic" Text="*" />
                                <asp:RegularExpressionValidator ID="revStockMaximum" runat="server" ControlToValidate="txtStockMaximum" Display="Dynamic" Text="*" />
                            </td>
                        </tr>
                        <tr id="TRStockReposition" runat="server">
                            <td><asp:Label ID="lblStockReposition" runat="server" Text="|ArticleStockReposition" /></td>
                            <td>
                                <asp:TextBox ID="txtStockReposition" runat="server" />
                                <asp:RequiredFieldValidator ID="rfvStockReposition" runat="server" ControlToValidate="txtStockReposition" Display="Dynamic" Text="*" />
                                <asp:RegularExpressionValidator ID="revStockReposition" runat="server" ControlToValidate="txtStockReposition" Display="Dynamic" Text="*" />
                            </td>
                        </tr>
                        <tr id="TRStockOrderedToSuppliers" runat="server">
                            <td><asp:Label ID="lblStockOrderedToSuppliers" runat="server" Text="|ArticleStockOrderedToSuppliers" /></td>
                            <td>
                                <asp:TextBox ID="txtStockOrderedToSuppliers" runat="server" ReadOnly="true" />
                            </td>
                        </tr>
                        <tr id="TRStockOrderedFromCustomers" runat="server">
                            <td><asp:Label ID="lblStockOrderedFromCustomers" runat="server" Text="|ArticleStockOrderedFromCustomers" /></td>
                            <td>
                                <asp:TextBox ID="txtStockOrderedFromCustomers" runat="server" ReadOnly="true" />
                            </td>
                        </tr>
                        <tr id="TRStockViewBatch" runat="server">
                            <td><asp:Label ID="lblStockViewBatch" runat="server" Text="|ArticleStockViewBatch" /></td>
                            <td>
                                <asp:DropDownList ID="ddlStockViewBatch" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlStockViewBatch_SelectedIndexChanged" />
                            </td>
                        </tr>
                        <tr id="TRStockViewIssueNumber" runat="server">
                            <td><asp:Label ID="lblStockViewIssueNumber" runat="server" Text="|ArticleStockViewIssueNumber" /></td>
                            <td>
                                <asp:DropDownList ID="ddlStockViewIssueNumber" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlStockViewIssueNumber_SelectedIndexChanged" />
                            </td>
                        </tr>
                        <tr id="TRStockViewSerialNumber" runat="server">
                            <td><asp:Label ID="lblStockViewSerialNumber" runat="server" Text="|ArticleStockViewSerialNumber" /></td>
                            <td>
                                <asp:DropDownList ID="ddlStockViewSerialNumber" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlStockViewSerialNumber_SelectedIndexChanged" />
                            </td>
                        </tr>
                        <tr id="TRStockCurrent" runat="server">
                            <td><asp:Label ID="lblStockCurrent" runat="server" Text="|ArticleStockCurrent" /></td>
                            <td>
                                <asp:TextBox ID="txtStockCurrent" runat="server" ReadOnly="true" />
                            </td>
                        </tr>
                        </table>
                        <uc:wucButton ID="wucButtonScaleInfo" runat="server" Text="|ArticleStockButtonScaleInfo" />
                        <uc:wucButton ID="wucButtonShowDetailedStock" runat="server" Text="|ArticleStockButtonShowDetailed" />
                        <uc:wucButton ID="wucButtonAnalyticsInformation" runat="server" Text="|ArticleStockButtonAnalyticsInformation" />
                        </div>
                    </asp:View>
                    <asp:View ID="View3" runat="server">
                        <div id="DIVPOS" runat="server">
                        <asp:UpdatePanel ID="UpdatePanel8" runat="server" UpdateMode="Conditional">
                            <ContentTemplate>
                        <uc:wucTabView ID="wucTabViewPOS" runat="server" />
                        <asp:MultiView ID="MVPOS" runat="server" ActiveViewIndex="0">
                            <asp:View ID="View" runat="server">
                        <table>
                        <tr>
                            <td><asp:Label ID="lblShortDesignation" runat="server" Text="|ArticleEditShortDesignation" /></td>
                            <td>
                                <asp:TextBox ID="txtShortDesignation" runat="server" MaxLength="20" />
                            </td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="lblAskPrice" runat="server" Text="|ArticleEditPOSAskArticlePrice" /></td>
                            <td>
                                <asp:CheckBox ID="chkPOSAskArticlePrice" runat="server" />
                            </td>
                        </tr>
                        <tr id="TRPOSReadLabelHasCheckDigit" runat="server">
                            <td><asp:Label ID="lblPOSReadLabelHasCheckDigit" runat="server" Text="|ArticleEditPOSReadLabelHasCheckDigit" /></td>
                            <td>
                                <asp:CheckBox ID="chkPOSReadLabelHasCheckDigit" runat="server" />
                            </td>
                        </tr>
                        <tr id="TRPOSReadQuantityFromScaleHideIfMatrix" runat="server">
                            <td><asp:Label ID="lblPOSReadQuantityFromScale" runat="server" Text="|ArticleEditPOSReadQuantityFromScale" /></td>
                            <td>
                                <asp:CheckBox ID="chkPOSReadQuantityFromScale" runat="server" />
                            </td>
                        </tr>
                        <tr id="TRPOSReadLabelWithPriceQuantityHideIfMatrix" runat="server">
                            <td><asp:Label ID="lblPOSReadLabelWithPriceQuantity" runat="server" Text="|ArticleEditPOSReadLabelWithPriceQuantity" /></td>
                            <td>
                                <asp:DropDownList ID="ddlPOSReadLabelWithPriceQuantity" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlPOSReadLabelWithPriceQuantity_SelectedIndexChanged">
                                    <asp:ListItem Value="0" Text="|ArticlePOSLabelWithPriceQuantityOnlyID" />
                                    <asp:ListItem Value="1" Text="|ArticlePOSLabelWithPriceQuantityIDQuantity" />
                                    <asp:ListItem Value="2" Text="|ArticlePOSLabelWithPriceQuantityIDPrice" />
                                    <asp:ListItem Value="3" Text="|ArticlePOSLabelWithPriceQuantityIDPriceRecalculatingQuantity" />
                                </asp:DropDownList>
                            </td>
                        </tr>
                        <tr id="TRPOSRealLabelIntegerPartDigitsHideIfMatrix" runat="server">
                            <td><asp:Label ID="lblPOSRealLabelIntegerPartDigits" runat="server" Text="|ArticleEditPOSRealLabelIntegerPartDigits" /></td>
                            <td>
                                <asp:TextBox ID="txtPOSRealLabelIntegerPartDigits" runat="server" />
                                <uc:wucNumericUpDown ID="WucNumericUpDown1" runat="server" ControlToUpdate="txtPOSRealLabelIntegerPartDigits" />
                                <asp:RangeValidator ID="RangeValidator1" runat="server" ControlToValidate="txtPOSRealLabelIntegerPartDigits" Type="Integer" MinimumValue="0" MaximumValue="255" Display="Dynamic" Text="*" />
                                <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtPOSRealLabelIntegerPartDigits" Display="Dynamic" Text="*" />
                            </td>
                        </tr>
                        <tr id="TRPOSReadLabelDecimalPartDigitsHideIfMatrix" runat="server">
                            <td><asp:Label ID="lblPOSReadLabelDecimalPartDigits" runat="server" Text="|ArticleEditOSReadLabelDecimalPartDigits" /></td>
                            <td>
                                <asp:TextBox ID="txtPOSReadLabelDecimalPartDigits" runat="server" />
                                <uc:wucNumericUpDown ID="WucNumericUpDown2" runat="server" ControlToUpdate="txtPOSReadLabelDecimalPartDigits" />
                                <asp:RangeValidator ID="RangeValidator2" runat="server" ControlToValidate="txtPOSReadLabelDecimalPartDigits" Type="Integer" MinimumValue="0" MaximumValue="255" Display="Dynamic" Text="*" />
                                <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="txtPOSReadLabelDecimalPartDigits" Display="Dynamic" Text="*" />
                            </td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="lblPOSButtonColors" runat="server" Text="|ArticlePOSButtonColors" /></td>
                            <td>
                                <asp:TextBox ID="txtPOSButtonTextColor" runat="server" AutoPostBack="true" OnTextChanged="txtPOSButtonTextColor_TextChanged" MaxLength="6" />
                                <uc:wucColorPicker ID="wucCPPOSButtonTextColor" runat="server" ControlToUpdate="txtPOSButtonTextColor" />
                                <asp:Label ID="lblColorSeparator" runat="server" Text="/" />
                                <asp:TextBox ID="txtPOSButtonBackgroundColor" runat="server" AutoPostBack="true" OnTextChanged="txtPOSButtonBackgroundColor_TextChanged" MaxLength="6" />
                                <uc:wucColorPicker ID="wucCPPOSButtonBackgroundColor" runat="server" ControlToUpdate="txtPOSButtonBackgroundColor" />
                            </td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="lblPOSButtonExample" runat="server" Text="|ArticlePOSButtonExample" /></td>
                            <td>
                                <asp:Label ID="lblPOSButtonExampleText" runat="server" Text="|ArticlePOSButtonExampleText" />
                            </td>
                        </tr>
                        <tr id="TRPOSShowStock" runat="server">
                            <td><asp:Label ID="lblPOSShowStock" runat="server" Text="|ArticleEditPOSShowStock" /></td>
                            <td>
                                <asp:DropDownList ID="ddlPOSShowStock" runat="server">
                                    <asp:ListItem Value="0" Text="|ArticlePOSShowStockNo" />
                                    <asp:ListItem Value="1" Text="|ArticlePOSShowStockFromCurrentWarehouse" />
                                    <asp:ListItem Value="2" Text="|ArticlePOSShowStockFromCurrentWarehouseAndGlobal" />
                                </asp:DropDownList>
                            </td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="lblExcludeFromTipCalculation" runat="server" Text="|ArticleExcludeFromTipCalculation" /></td>
                            <td>
                                <asp:CheckBox ID="cbExcludeFromTipCalculation" runat="server" />
                            </td>
                        </tr>
                        </table>
                            </asp:View>
                            <asp:View ID="View11" runat="server">
                        <table>
                        <tr>
                            <td><asp:Label ID="lblMinimumOfDescriptives" runat="server" Text="|ArticleEditMinimumOfDescriptives" /></td>
                            <td>
                                <asp:TextBox ID="txtMinimumOfDescriptives" runat="server" />
                                <uc:wucNumericUpDown ID="wucNUDMinimumOfDescriptives" runat="server" ControlToUpdate="txtMinimumOfDescriptives" />
                                <asp:RangeValidator ID="rvMinimumOfDescriptives" runat="server" ControlToValidate="txtMinimumOfDescriptives" Type="Integer" MinimumValue="0" MaximumValue="255" Display="Dynamic" Text="*" />
                                <asp:RequiredFieldValidator ID="rfvMinimumOfDescriptives" runat="server" ControlToValidate="txtMinimumOfDescriptives" Display="Dynamic" Text="*" />
                            </td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="lblMaximumOfDescriptives" runat="server" Text="|ArticleEditMaximumOfDescriptives" /></td>
                            <td>
                                <asp:TextBox ID="txtMaximumOfDescriptives" runat="server" />
                                <uc:wucNumericUpDown ID="wucNUDMaximumOfDescriptives" runat="server" ControlToUpdate="txtMaximumOfDescriptives" />
                                <asp:RangeValidator ID="rvMaximumOfDescriptives" runat="server" ControlToValidate="txtMaximumOfDescriptives" Type="Integer" MinimumValue="0" MaximumValue="255" Display="Dynamic" Text="*" />
                                <asp:RequiredFieldValidator ID="rfvMaximumOfDescriptives" runat="server" ControlToValidate="txtMaximumOfDescriptives" Display="Dynamic" Text="*" />
                            </td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="lblMinimumOfExtras" runat="server" Text="|ArticleEditMinimumOfExtras" /></td>
                            <td>
                                <asp:TextBox ID="txtMinimumOfExtras" runat="server" />
                                <uc:wucNumericUpDown ID="wucNUDMinimumOfExtras" runat="server" ControlToUpdate="txtMinimumOfExtras" />
                                <asp:RangeValidator ID="rvMinimumOfExtras" runat="server" ControlToValidate="txtMinimumOfExtras" Type="Integer" MinimumValue="0" MaximumValue="255" Display="Dynamic" Text="*" />
                                <asp:RequiredFieldValidator ID="rfvMinimumOfExtras" runat="server" ControlToValidate="txtMinimumOfExtras" Display="Dynamic" Text="*" />
                            </td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="lblMaximumOfExtras" runat="server" Text="|ArticleEditMaximumOfExtras" /></td>
                            <td>
                                <asp:TextBox ID="txtMaximumOfExtras" runat="server" />
                                <uc:wucNumericUpDown ID="wucNUDMaximumOfExtras" runat="server" ControlToUpdate="txtMaximumOfExtras" />
                                <asp:RangeValidator ID="rvMaximumOfExtras" runat="server" ControlToValidate="txtMaximumOfExtras" Type="Integer" MinimumValue="0" MaximumValue="255" Display="Dynamic" Text="*" />
                                <asp:RequiredFieldValidator ID="rfvMaximumOfExtras" runat="server" ControlToValidate="txtMaximumOfExtras" Display="Dynamic" Text="*" />
                            </td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="lblMinimumOfHolds" runat="server" Text="|ArticleEditMinimumOfHolds" /></td>
                            <td>
                                <asp:TextBox ID="txtMinimumOfHolds" runat="server" />
                                <uc:wucNumericUpDown ID="wucNUDMinimumOfHolds" runat="server" ControlToUpdate="txtMinimumOfHolds" />
                                <asp:RangeValidator ID="rvMinimumOfHolds" runat="server" ControlToValidate="txtMinimumOfHolds" Type="Integer" MinimumValue="0" MaximumValue="255" Display="Dynamic" Text="*" />
                                <asp:RequiredFieldValidator ID="rfvMinimumOfHolds" runat="server" ControlToValidate="txtMinimumOfHolds" Display="Dynamic" Text="*" />
                            </td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="lblMaximumOfHolds" runat="server" Text="|ArticleEditMaximumOfHolds" /></td>
                            <td>
                                <asp:TextBox ID="txtMaximumOfHolds" runat="server" />
                                <uc:wucNumericUpDown ID="wucNUDMaximumOfHolds" runat="server" ControlToUpdate="txtMaximumOfHolds" />
                                <asp:RangeValidator ID="rvMaximumOfHolds" runat="server" ControlToValidate="txtMaximumOfHolds" Type="Integer" MinimumValue="0" MaximumValue="255" Display="Dynamic" Text="*" />
                                <asp:RequiredFieldValidator ID="rfvMaximumOfHolds" runat="server" ControlToValidate="txtMaximumOfHolds" Display="Dynamic" Text="*" />
                            </td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="lblAskForDescriptives" runat="server" Text="|ArticleEditAskForDescriptives" /></td>
                            <td>
                                <asp:CheckBox ID="cbAskForDescriptives" runat="server" />
                            </td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="lblAskForExtras" runat="server" Text="|ArticleEditAskForExtras" /></td>
                            <td>
                                <asp:CheckBox ID="cbAskForExtras" runat="server" />
                            </td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="lblAskForHolds" runat="server" Text="|ArticleEditAskForHolds" /></td>
                            <td>
                                <asp:CheckBox ID="cbAskForHolds" runat="server" />
                            </td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="lblUseUnitaryQuantitiesOfExtrasAndHolds" runat="server" Text="|ArticleEditUseUnitaryQuantitiesOfExtrasAndHolds" /></td>
                            <td>
                                <asp:CheckBox ID="cbUseUseUnitaryQuantitiesOfExtrasAndHolds" runat="server" />
                            </td>
                        </tr>
                        </table>
                        <uc:wucButton ID="wucButtonDescriptives" runat="server" Text="|ArticleButtonDescriptives" />
                        <uc:wucButton ID="wucButtonExtrasAndHolds" runat="server" Text="|ArticleButtonExtrasAndHolds" />
                            </asp:View>
                        </asp:MultiView>
                        <uc:wucButton ID="wucButtonIdioms" runat="server" Text="|ArticleButtonIdioms" />
                        <uc:wucButton ID="wucButtonQuestions" runat="server" Text="|ArticleButtonQuestions" />
                            </ContentTemplate>
                        </asp:UpdatePanel>
                        </div>
                    </asp:View>
                    <asp:View ID="View4" runat="server">
                        <table>
                        <tr>
                            <td><asp:Label ID="lblUseExternalRemarks" runat="server" Text="|ArticleUseExternalRemarks" /></td>
                            <td>
                                <asp:CheckBox ID="cbUseExternalRemarks" runat="server" />
                                <asp:Label ID="lblRetailAskForRemarks" runat="server" Text="|ArticleRetailAskForRemarks" />
                                <asp:CheckBox ID="cbRetailAskForRemarks" runat="server" />
                            </td>
                        </tr>
                        </table>
                        <asp:UpdatePanel ID="UpdatePanel5" runat="server" UpdateMode="Conditional">
                            <ContentTemplate>
                        <div id="DIVEditingRemarks" runat="server">
                            <asp:Label ID="lblInternalRemarks" runat="server" Text="|ArticleInternalRemarks" />
                            <asp:TextBox ID="txtInternalRemarks" runat="server" TextMode="MultiLine" />
                            <asp:Label ID="lblExternalRemarks" runat="server" Text="|ArticleExternalRemarks" />
                            <asp:TextBox ID="txtExternalRemarks" runat="server" TextMode="MultiLine" />
                        </div>
                        <div id="DIVViewingRemarksHistory" runat="server">
                            <asp:Label ID="lblInternalRemarksHistory" runat="server" Text="|ArticleInternalRemarks" />
                            <asp:Panel ID="panelInternalRemarksHistory" runat="server" ScrollBars="Auto" />
                            <asp:Label ID="lblExternalRemarksHistory" runat="server" Text="|ArticleExternalRemarks" />
                            <asp:Panel ID="panelExternalRemarksHistory" runat="server" ScrollBars="Auto" />
                        </div>
                        <div>
                            <asp:ImageButton ID="btnFirst" runat="server" CommandArgument="First" OnClick="btnRemarksHistory_Click" />
                            <asp:ImageButton ID="btnPrev" runat="server" CommandArgument="Prev" OnClick="btnRemarksHistory_Click" />
                            <asp:ImageButton ID="btnNext" runat="server" CommandArgument="Next" OnClick="btnRemarksHistory_Click" />
                            <asp:ImageButton ID="btnLast" runat="server" CommandArgument="Last" OnClick="btnRemarksHistory_Click" />
                            <asp:Label ID="lblRemarksChangeInfo" runat="server" />
                        </div>
                            </ContentTemplate>
                        </asp:UpdatePanel>
                    </asp:View>
                    <asp:View ID="View5" runat="server">
                        <asp:UpdatePanel ID="UpdatePanel9" runat="server" UpdateMode="Conditional">
                            <ContentTemplate>
                        <table>
                        <tr>
                            <td><asp:Label ID="lblTypeOfSerialNumber" runat="server" Text="|ArticleTypeOfSerialNumber" /></td>
                            <td>
                                <asp:DropDownList ID="ddlTypeOfSerialNumber" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlTypeOfSerialNumber_SelectedIndexChanged">
                                    <asp:ListItem Value="0" Text="|TypeOfControlOfSerialNumberNone" />
                                    <asp:ListItem Value="2" Text="|TypeOfControlOfSerialNumberFullRegisterInternal" />
                                    <asp:ListItem Value="3" Text="|TypeOfControlOfSerialNumberFullRegisterExternal" />
                                </asp:DropDownList>
                            </td>
                        </tr>
                        <tr id="TRSerialNumberDigits" runat="server">
                            <td><asp:Label ID="lblSerialNumberDigits" runat="server" Text="|ArticleSerialNumberDigits" /></td>
                            <td>
                                <asp:TextBox ID="txtSerialNumberDigits" runat="server" />
                                <uc:wucNumericUpDown ID="wucNUDSerialNumberDigits" runat="server" ControlToUpdate="txtSerialNumberDigits" />
                                <asp:RangeValidator ID="rvSerialNumberDigits" runat="server" ControlToValidate="txtSerialNumberDigits" Type="Integer" MinimumValue="0" MaximumValue="255" Display="Dynamic" Text="*" />
                                <asp:RequiredFieldValidator ID="rfvSerialNumberDigits" runat="server" ControlToValidate="txtSerialNumberDigits" Display="Dynamic" Text="*" />
                                <asp:Label ID="lblSerialNumberDigitsValidator" runat="server" Text="*" />
                            </td>
                        </tr>
                        <tr id="TRSerialNumberPrefix" runat="server">
                            <td><asp:Label ID="lblSerialNumberPrefix" runat="server" Text="|ArticleSerialNumberPrefix" /></td>
                            <td>
                                <asp:TextBox ID="txtSerialNumberPrefix" runat="server" MaxLength="15" />
                            </td>
                        </tr>
                        <tr id="TRSerialNumberCounter" runat="server">
                            <td><asp:Label ID="lblSerialNumberCounter" runat="server" Text="|ArticleSerialNumberCounter" /></td>
                            <td>
                                <asp:TextBox ID="txtSerialNumberCounter" runat="server" />
                                <uc:wucNumericUpDown ID="wucNUDSerialNumberCounter" runat="server" ControlToUpdate="txtSerialNumberCounter" />
                                <asp:CompareValidator ID="cvSerialNumberCounter" runat="server" ControlToValidate="txtSerialNumberCounter" Operator="GreaterThanEqual" ValueToCompare="0" Type="Integer" Display="Dynamic" Text="*" />
                                <asp:RequiredFieldValidator ID="rfvSerialNumberCounter" runat="server" ControlToValidate="txtSerialNumberCounter" Display="Dynamic" Text="*" />
                            </td>
                        </tr>
                        </table>
                            </ContentTemplate>
                        </asp:UpdatePanel>
                    </asp:View>
                    <asp:View ID="View9" runat="server">
                        <asp:Label ID="lblIngredients" runat="server" Text="|ArticleIngredients" />
                        <asp:TextBox ID="txtIngredients" runat="server" TextMode="MultiLine" />
                    </asp:View>
                    <asp:View ID="View6" runat="server">
                        <div id="DIVMisc" runat="server">
                        <table>
                        <tr id="TRIsReturnType" runat="server">
                            <td><asp:Label ID="lblIsReturnType" runat="server" Text="|ArticleEditIsReturnType" /></td>
                            <td>
                                <asp:CheckBox ID="cbIsReturnType" runat="server" />
                            </td>
                        </tr>
                        <tr id="TRSAFTType" runat="server">
                            <td><asp:Label ID="lblSAFTType" runat="server" Text="|ArticleEditSAFTType" /></td>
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
                        <tr id="TRCategory" runat="server">
                            <td><asp:Label ID="lblCategory" runat="server" Text="|ArticleCategory" /></td>
                            <td>
                                <asp:DropDownList ID="ddlCategory" runat="server">
                                    <asp:ListItem Value="0" Text="|ArticleCategoryDesignation0" />
                                    <asp:ListItem Value="1" Text="|ArticleCategoryDesignation1" />
                                    <asp:ListItem Value="2" Text="|ArticleCategoryDesignation2" />
                                    <asp:ListItem Value="3" Text="|ArticleCategoryDesignation3" />
                                    <asp:ListItem Value="4" Text="|ArticleCategoryDesignation4" />
                                </asp:DropDownList>
                            </td>
                        </tr>
                        <tr id="TRDiscountLevel" runat="server">
                            <td><asp:Label ID="lblArticleDiscountLevel" runat="server" Text="|ArticleEditDiscountLevel" /></td>
                            <td>
                                <asp:TextBox ID="txtArticleDiscountLevel" runat="server" />
                                <uc:wucNumericUpDown ID="wucNUDArticleDiscountLevel" runat="server" ControlToUpdate="txtArticleDiscountLevel" />
                                <asp:RangeValidator ID="rvArticleDiscountLevel" runat="server" ControlToValidate="txtArticleDiscountLevel" Type="Integer" MinimumValue="0" MaximumValue="255" Display="Dynamic" Text="*" />
                                <asp:RequiredFieldValidator ID="rfvArticleDiscountLevel" runat="server" ControlToValidate="txtArticleDiscountLevel" Display="Dynamic" Text="*" />
                            </td>
                        </tr>
                        <tr id="TRReturnArticle" runat="server">
                            <td><asp:Label ID="lblReturnArticle" runat="server" Text="|ArticleEditReturnArticle" /></td>
                            <td>
                                <asp:TextBox ID="txtReturnArticleCode" runat="server" MaxLength="21" />
                                <uc:wucHelpList ID="WucHLLReturnArticleCode" runat="server" HelpWindowID="fileArticles" UpdateTextbox="txtReturnArticleCode" UpdateField="ArticleCode" />
                                <asp:CustomValidator ID="cvReturnArticleCode" runat="server" ControlToValidate="txtReturnArticleCode" Display="Dynamic" Text="*" />
                                <asp:Label ID="lblReturnArticleDesignation" runat="server" />
                            </td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="lblOtherArticleCodes" runat="server" Text="|ArticleEditOtherArticleCodes" /></td>
                            <td>
                                <asp:Panel ID="panelArticleBarCodes" runat="server" ScrollBars="Auto">
                                    <table id="TABLEArticleEditArticleBarCodes" runat="server"></table>
                                </asp:Panel>
                            </td>
                        </tr>
                        <tr id="TRLabelsArticleBarCode" runat="server">
                            <td><asp:Label ID="lblLabelsArticleBarCode" runat="server" Text="|ArticleEditLabelsArticleBarCode" /></td>
                            <td>
                                <asp:DropDownList ID="ddlLabelsArticleBarCode" runat="server" />
                            </td>
                        </tr>
                        <tr id="TRLabelsArticlePrintBasePrice" runat="server">
                            <td><asp:Label ID="lblLabelsArticlePrintBasePrice" runat="server" Text="|ArticleEditLabelsArticlePrintBasePrice" /></td>
                            <td>
                                <asp:CheckBox ID="cbLabelsArticlePrintBasePrice" runat="server" />
                            </td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="lblPicture" runat="server" Text="|ArticleEditPicture" /></td>
                            <td>
                                <asp:FileUpload ID="fuPicture" runat="server" />
                            </td>
                        </tr>
                        <tr id="TRPictureRemove" runat="server">
                            <td><asp:Label ID="lblRemovePicture" runat="server" Text="|ArticleEditPictureRemove" /></td>
                            <td>
                                <asp:CheckBox ID="cbRemovePicture" runat="server" />
                            </td>
                        </tr>
                        <tr id="TRPicturePreview" runat="server">
                            <td><asp:Label ID="lblPicturePreview" runat="server" Text="|ArticleEditPicturePreview" /></td>
                            <td>
                                <asp:ImageButton ID="ibImagePreview" runat="server" />
                            </td>
                        </tr>
                        </table>
                        </div>
                    </asp:View>
                    <asp:View ID="View7" runat="server">
                        <div id="DIVBookstore" runat="server">
                        <table>
                        <tr>
                            <td><asp:Label ID="lblIssueNumberOfDigits" runat="server" Text="|ArticleIssueNumberOfDigits" /></td>
                            <td>
                                <asp:TextBox ID="txtIssueNumberOfDigits" runat="server" />
                                <uc:wucNumericUpDown ID="WucNUDIssueNumberOfDigits" runat="server" ControlToUpdate="txtIssueNumberOfDigits" />
                                <asp:RangeValidator ID="rvIssueNumberOfDigits" runat="server" ControlToValidate="txtIssueNumberOfDigits" Type="Integer" MinimumValue="0" MaximumValue="255" Display="Dynamic" Text="*" />
                                <asp:RequiredFieldValidator ID="rfvIssueNumberOfDigits" runat="server" ControlToValidate="txtIssueNumberOfDigits" Display="Dynamic" Text="*" />
                            </td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="lblPeridiocity" runat="server" Text="|ArticlePeridiocity" /></td>
                            <td>
                                <asp:DropDownList ID="ddlPeridiocity" runat="server" />
                            </td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="lblTheme" runat="server" Text="|ArticleTheme" /></td>
                            <td>
                                <asp:DropDownList ID="ddlTheme" runat="server" />
                            </td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="lblPublisher" runat="server" Text="|ArticlePublisher" /></td>
                            <td>
                                <asp:DropDownList ID="ddlPublisher" runat="server" />
                            </td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="lblCollection" runat="server" Text="|ArticleCollection" /></td>
                            <td>
                                <asp:TextBox ID="txtCollection" runat="server" MaxLength="35" />
                            </td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="lblAuthor" runat="server" Text="|ArticleAuthor" /></td>
                            <td>
                                <asp:TextBox ID="txtAuthor" runat="server" MaxLength="35" />
                            </td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="lblISBN" runat="server" Text="|ArticleISBN" /></td>
                            <td>
                                <asp:TextBox ID="txtISBN" runat="server" MaxLength="30" />
                            </td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="lblEditionYear" runat="server" Text="|ArticleEditionYear" /></td>
                            <td>
                                <asp:TextBox ID="txtEditionYear" runat="server" MaxLength="4" />
                            </td>
                        </tr>
                        </table>
                        <uc:wucButton ID="wucButtonEducationSchool" runat="server" Text="|ArticleBookstoreButtonEducationSchool" />
                        </div>
                    </asp:View>
                </asp:MultiView>
                </div>
            </ContentTemplate>
        </asp:UpdatePanel>
        <div class="cButtons">
            <asp:UpdatePanel ID="UpdatePanel3" runat="server">
                <ContentTemplate>
                    <uc:wucButton ID="wucButtonValues" runat="server" Text="|ArticleButtonValues" />
                    <uc:wucButton ID="wucButtonSuppliers" runat="server" Text="|ArticleButtonSuppliers" />
                    <uc:wucButton ID="wucButtonCustomers" runat="server" Text="|ArticleButtonCustomers" />
                    <uc:wucButton ID="wucButtonBatches" runat="server" Text="|ArticleButtonBatches" />
                    <uc:wucButton ID="wucButtonPricesGroup" runat="server" Text="|ArticleButtonPricesGroup" />
                    <uc:wucButton ID="wucButtonComissions" runat="server" Text="|ArticleButtonComissions" />
                    <uc:wucButton ID="wucButtonAllergenics" runat="server" Text="|ArticleButtonAllergenics" />
                    <uc:wucButton ID="wucButtonHistory" runat="server" Text="|ArticleButtonHistory" />
                </ContentTemplate>
            </asp:UpdatePanel>
            <uc:wucButton ID="wucButtonConfirm" runat="server" Text="|ButtonConfirm" />
            <uc:wucButton ID="wucButtonCancel" runat="server" Text="|ButtonCancel" />
        </div>
        <asp:LinkButton ID="LinkButtonAskForMatrix" runat="server" OnClick="LinkButtonAskForMatrix_Click" style="display:none" />
        <asp:LinkButton ID="lnkUpdateCompositionPrice" runat="server" OnClick="lnkUpdateCompositionPrice_Click" style="display:none" />
        <asp:LinkButton ID="lbConfirmWithoutDefiningTaxes" runat="server" OnClick="lbConfirmWithoutDefiningTaxes_Click" style="display:none" />
        <asp:HiddenField ID="hfPostContent" runat="server" />
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
    </form>
</body>
</html>
