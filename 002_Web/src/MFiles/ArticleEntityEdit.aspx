<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.ArticleEntityEdit" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucCalendar.ascx" TagName="wucCalendar" TagPrefix="uc" %>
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
        <table>
            <tr>
                <td><asp:Label ID="lblEntityCode" runat="server" Text="|ArticleEntityCode" /></td>
                <td>
                    <asp:TextBox ID="txtEntityCode" runat="server" AutoPostBack="true" OnTextChanged="txtEntityCode_TextChanged" />
                    <uc:wucHelpList ID="wucHLEntityCode" runat="server" HelpWindowID="fileEntity" UpdateTextbox="txtEntityCode" UpdateField="Code" />
                    <asp:RequiredFieldValidator ID="rfvEntityCode" runat="server" ControlToValidate="txtEntityCode" Display="Dynamic" Text="*" />
                    <asp:Label ID="lblEntityName" runat="server" />
                </td>
            </tr>
            <tr id="TRIsPreferedEntity" runat="server">
                <td><asp:Label ID="lblIsPreferedEntity" runat="server" Text="|ArticleEntityIsPreferedEntity" /></td>
                <td><asp:CheckBox ID="cbIsPreferedEntity" runat="server" /></td>
            </tr>
            <tr id="EntityArticleCode" runat="server">
                <td><asp:Label ID="lblEntityArticleCode" runat="server" Text="|ArticleEntityArticleCode" /></td>
                <td><asp:TextBox ID="txtEntityArticleCode" runat="server" MaxLength="21" /></td>
            </tr>
            <tr id="TRCurrency" runat="server">
                <td><asp:Label ID="lblCurrency" runat="server" Text="|ArticleEntityCurrencyCode" /></td>
                <td><asp:DropDownList ID="ddlCurrency" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlCurrency_SelectedIndexChanged" /></td>
            </tr>
            <tr id="TRGroupPrice" runat="server">
                <td><asp:Label ID="lblGroupPrice" runat="server" Text="|ArticleEntityGroupPrice" /></td>
                <td><asp:DropDownList ID="ddlGroupPrice" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlGroupPrice_SelectedIndexChanged" /></td>
            </tr>
            <tr id="TRPurchaseUnit" runat="server">
                <td><asp:Label ID="lblPurchaseUnit" runat="server" Text="|ArticleEntityPurchaseUnit" /></td>
                <td><asp:DropDownList ID="ddlPurchaseUnit" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlPurchaseUnit_SelectedIndexChanged" /></td>
            </tr>
            <tr id="TRSellUnit" runat="server">
                <td><asp:Label ID="lblSellUnit" runat="server" Text="|ArticleEntitySellUnit" /></td>
                <td><asp:DropDownList ID="ddlSellUnit" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlSellUnit_SelectedIndexChanged" /></td>
            </tr>
        </table>
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <uc:wucTabView ID="wucTabView1" runat="server" />
                <asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
                    <asp:View ID="View1" runat="server">
                        <table>
                            <tr>
                                <td><asp:Label ID="lblGrossCostPrice" runat="server" Text="|ArticleEntityGrossCostPrice" /></td>
                                <td>
                                    <asp:TextBox ID="txtGrossCostPrice" runat="server" />
                                    <asp:RequiredFieldValidator ID="rfvGrossCostPrice" runat="server" ControlToValidate="txtGrossCostPrice" Display="Dynamic" Text="*" />
                                    <asp:RegularExpressionValidator ID="revGrossCostPrice" runat="server" ControlToValidate="txtGrossCostPrice" Display="Dynamic" Text="*" />
                                </td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblNetCostPrice" runat="server" Text="|ArticleEntityNetCostPrice" /></td>
                                <td>
                                    <asp:TextBox ID="txtNetCostPrice" runat="server" />
                                    <asp:RequiredFieldValidator ID="rfvNetCostPrice" runat="server" ControlToValidate="txtNetCostPrice" Display="Dynamic" Text="*" />
                                    <asp:RegularExpressionValidator ID="revNetCostPrice" runat="server" ControlToValidate="txtNetCostPrice" Display="Dynamic" Text="*" />
                                </td>
                            </tr>
                        </table>
                    </asp:View>
                    <asp:View ID="View2" runat="server">
                        <table>
                            <tr>
                                <td><asp:Label ID="lblCreditLimit" runat="server" Text="|ArticleEntityCreditLimit" /></td>
                                <td><asp:TextBox ID="txtCreditLimit" runat="server" ReadOnly="true" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblBalance" runat="server" Text="|ArticleEntityBalance" /></td>
                                <td><asp:TextBox ID="txtBalance" runat="server" ReadOnly="true" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblBalancePercentage" runat="server" Text="|ArticleEntityBalancePercentage" /></td>
                                <td><asp:TextBox ID="txtBalancePercentage" runat="server" ReadOnly="true" /></td>
                            </tr>
                        </table>
                    </asp:View>
                    <asp:View ID="View3" runat="server">
                        <table>
                            <tr>
                                <td><asp:Label ID="lblTradeAgreementStartDate" runat="server" Text="|ArticleEntityTradeAgreementStartDate" /></td>
                                <td>
                                    <asp:TextBox ID="txtTradeAgreementStartDate" runat="server" />
                                    <uc:wucCalendar ID="wucCalendarTradeAgreementStartDate" runat="server" ControlToUpdate="txtTradeAgreementStartDate" />
                                    <asp:CompareValidator ID="cvTradeAgreementStartDate" runat="server" ControlToValidate="txtTradeAgreementStartDate" Operator="DataTypeCheck" Type="Date" Display="Dynamic" Text="*" />
                                </td>
                                <td><asp:Label ID="lblTradeAgreementEndDate" runat="server" Text="|ArticleEntityTradeAgreementEndDate" /></td>
                                <td>
                                    <asp:TextBox ID="txtTradeAgreementEndDate" runat="server" />
                                    <uc:wucCalendar ID="wucCalendarTradeAgreementEndDate" runat="server" ControlToUpdate="txtTradeAgreementEndDate" />
                                    <asp:CompareValidator ID="cvTradeAgreementEndDate" runat="server" ControlToValidate="txtTradeAgreementEndDate" Operator="DataTypeCheck" Type="Date" Display="Dynamic" Text="*" />
                                </td>
                            </tr>
                            <tr id="TRGrossCostPrice" runat="server">
                                <td><asp:Label ID="lblTradeAgreementFromGrossCostPrice" runat="server" Text="|ArticleEntityTradeAgreementFromGrossCostPrice" /></td>
                                <td>
                                    <asp:TextBox ID="txtTradeAgreementFromGrossCostPrice" runat="server" />
                                    <asp:RangeValidator ID="rvTradeAgreementFromGrossCostPrice" runat="server" ControlToValidate="txtTradeAgreementFromGrossCostPrice" Type="Double" MinimumValue="0" MaximumValue="99999999999" Display="Dynamic" Text="*" />
                                </td>
                                <td><asp:Label ID="lblTradeAgreementToGrossCostPrice" runat="server" Text="|ArticleEntityTradeAgreementToGrossCostPrice" /></td>
                                <td>
                                    <asp:TextBox ID="txtTradeAgreementToGrossCostPrice" runat="server" />
                                    <asp:RangeValidator ID="rvTradeAgreementToGrossCostPrice" runat="server" ControlToValidate="txtTradeAgreementToGrossCostPrice" Type="Double" MinimumValue="0" MaximumValue="99999999999" Display="Dynamic" Text="*" />
                                </td>
                            </tr>
                            <tr id="TRSellPriceWithoutTaxesFees" runat="server">
                                <td><asp:Label ID="lblTradeAgreementFromSalesPriceWithoutTaxesFees" runat="server" Text="|ArticleEntityTradeAgreementFromSalesPriceWithoutTaxesFees" /></td>
                                <td>
                                    <asp:TextBox ID="txtTradeAgreementFromSalesPriceWithoutTaxesFees" runat="server" />
                                    <asp:RangeValidator ID="rvTradeAgreementFromSalesPriceWithoutTaxesFees" runat="server" ControlToValidate="txtTradeAgreementFromSalesPriceWithoutTaxesFees" Type="Double" MinimumValue="0" MaximumValue="99999999999" Display="Dynamic" Text="*" />
                                </td>
                                <td><asp:Label ID="lblTradeAgreementToSalesPriceWithoutTaxesFees" runat="server" Text="|ArticleEntityTradeAgreementToSalesPriceWithoutTaxesFees" /></td>
                                <td>
                                    <asp:TextBox ID="txtTradeAgreementToSalesPriceWithoutTaxesFees" runat="server" />
                                    <asp:RangeValidator ID="rvTradeAgreementToSalesPriceWithoutTaxesFees" runat="server" ControlToValidate="txtTradeAgreementToSalesPriceWithoutTaxesFees" Type="Double" MinimumValue="0" MaximumValue="99999999999" Display="Dynamic" Text="*" />
                                </td>
                            </tr>
                            <tr id="TRSellPriceWithTaxesFees" runat="server">
                                <td><asp:Label ID="lblTradeAgreementFromSalesPriceWithTaxesFees" runat="server" Text="|ArticleEntityTradeAgreementFromSalesPriceWithTaxesFees" /></td>
                                <td>
                                    <asp:TextBox ID="txtTradeAgreementFromSalesPriceWithTaxesFees" runat="server" />
                                    <asp:RangeValidator ID="rvTradeAgreementFromSalesPriceWithTaxesFees" runat="server" ControlToValidate="txtTradeAgreementFromSalesPriceWithTaxesFees" Type="Double" MinimumValue="0" MaximumValue="99999999999" Display="Dynamic" Text="*" />
                                </td>
                                <td><asp:Label ID="lblTradeAgreementToSalesPriceWithTaxesFees" runat="server" Text="|ArticleEntityTradeAgreementToSalesPriceWithTaxesFees" /></td>
                                <td>
                                    <asp:TextBox ID="txtTradeAgreementToSalesPriceWithTaxesFees" runat="server" />
                                    <asp:RangeValidator ID="rvTradeAgreementToSalesPriceWithTaxesFees" runat="server" ControlToValidate="txtTradeAgreementToSalesPriceWithTaxesFees" Type="Double" MinimumValue="0" MaximumValue="99999999999" Display="Dynamic" Text="*" />
                                </td>
                            </tr>
                        </table>
                        <asp:Label ID="lblTradeAgreementDiscounts" runat="server" Text="|ArticleEntityTradeAgreementQuantityDiscounts" />
                        <table>
                            <tr class="FileListHeader">
                                <td><asp:Label ID="lblLowerBound" runat="server" Text="|ArticleEntityTradeAgreementLowerBound" /></td>
                                <td><asp:Label ID="lblUpperBound" runat="server" Text="|ArticleEntityTradeAgreementUpperBound" /></td>
                                <td colspan="2"><asp:Label ID="lblDiscounts" runat="server" Text="|ArticleEntityTradeAgreementDiscounts" /></td>
                            </tr>
                            <tr>
                                <td>
                                    <asp:TextBox ID="txtTradeAgreement1LowerBound" runat="server" />
                                    <uc:wucNumericUpDown ID="wucNUDTradeAgreement1LowerBound" runat="server" ControlToUpdate="txtTradeAgreement1LowerBound" />
                                    <asp:RequiredFieldValidator ID="rfvTradeAgreement1LowerBound" runat="server" ControlToValidate="txtTradeAgreement1LowerBound" Display="Dynamic" Text="*" />
                                    <asp:RegularExpressionValidator ID="revTradeAgreement1LowerBound" runat="server" ControlToValidate="txtTradeAgreement1LowerBound" Display="Dynamic" Text="*" />
                                </td>
                                <td>
                                    <asp:TextBox ID="txtTradeAgreement1UpperBound" runat="server" />
                                    <uc:wucNumericUpDown ID="wucNUDTradeAgreement1UpperBound" runat="server" ControlToUpdate="txtTradeAgreement1UpperBound" />
                                    <asp:RequiredFieldValidator ID="rfvTradeAgreement1UpperBound" runat="server" ControlToValidate="txtTradeAgreement1UpperBound" Display="Dynamic" Text="*" />
                                    <asp:RegularExpressionValidator ID="revTradeAgreement1UpperBound" runat="server" ControlToValidate="txtTradeAgreement1UpperBound" Display="Dynamic" Text="*" />
                                </td>
                                <td>
                                    <asp:TextBox ID="txtTradeAgreement1Discount1" runat="server" />
                                    <uc:wucNumericUpDown ID="wucNUDTradeAgreement1Discount1" runat="server" ControlToUpdate="txtTradeAgreement1Discount1" />
                                    <asp:RequiredFieldValidator ID="rfvTradeAgreement1Discount1" runat="server" ControlToValidate="txtTradeAgreement1Discount1" Display="Dynamic" Text="*" />
                                    <asp:RegularExpressionValidator ID="revTradeAgreement1Discount1" runat="server" ControlToValidate="txtTradeAgreement1Discount1" Display="Dynamic" Text="*" />
                                </td>
                                <td>
                                    <asp:TextBox ID="txtTradeAgreement1Discount2" runat="server" />
                                    <uc:wucNumericUpDown ID="wucNUDTradeAgreement1Discount2" runat="server" ControlToUpdate="txtTradeAgreement1Discount2" />
                                    <asp:RequiredFieldValidator ID="rfvTradeAgreement1Discount2" runat="server" ControlToValidate="txtTradeAgreement1Discount2" Display="Dynamic" Text="*" />
                                    <asp:RegularExpressionValidator ID="revTradeAgreement1Discount2" runat="server" ControlToValidate="txtTradeAgreement1Discount2" Display="Dynamic" Text="*" />
                                </td>
                            </tr>
                            <tr>
                                <td>
                                    <asp:TextBox ID="txtTradeAgreement2LowerBound" runat="server" />
                                    <uc:wucNumericUpDown ID="wucNUDTradeAgreement2LowerBound" runat="server" ControlToUpdate="txtTradeAgreement2LowerBound" />
                                    <asp:RequiredFieldValidator ID="rfvTradeAgreement2LowerBound" runat="server" ControlToValidate="txtTradeAgreement2LowerBound" Display="Dynamic" Text="*" />
                                    <asp:RegularExpressionValidator ID="revTradeAgreement2LowerBound" runat="server" ControlToValidate="txtTradeAgreement2LowerBound" Display="Dynamic" Text="*" />
                                </td>
                                <td>
                                    <asp:TextBox ID="txtTradeAgreement2UpperBound" runat="server" />
                                    <uc:wucNumericUpDown ID="wucNUDTradeAgreement2UpperBound" runat="server" ControlToUpdate="txtTradeAgreement2UpperBound" />
                                    <asp:RequiredFieldValidator ID="rfvTradeAgreement2UpperBound" runat="server" ControlToValidate="txtTradeAgreement2UpperBound" Display="Dynamic" Text="*" />
                                    <asp:RegularExpressionValidator ID="revTradeAgreement2UpperBound" runat="server" ControlToValidate="txtTradeAgreement2UpperBound" Display="Dynamic" Text="*" />
                                </td>
                                <td>
                                    <asp:TextBox ID="txtTradeAgreement2Discount1" runat="server" />
                                    <uc:wucNumericUpDown ID="wucNUDTradeAgreement2Discount1" runat="server" ControlToUpdate="txtTradeAgreement2Discount1" />
                                    <asp:RequiredFieldValidator ID="rfvTradeAgreement2Discount1" runat="server" ControlToValidate="txtTradeAgreement2Discount1" Display="Dynamic" Text="*" />
                                    <asp:RegularExpressionValidator ID="revTradeAgreement2Discount1" runat="server" ControlToValidate="txtTradeAgreement2Discount1" Display="Dynamic" Text="*" />
                                </td>
                                <td>
                                    <asp:TextBox ID="txtTradeAgreement2Discount2" runat="server" />
                                    <uc:wucNumericUpDown ID="wucNUDTradeAgreement2Discount2" runat="server" ControlToUpdate="txtTradeAgreement2Discount2" />
                                    <asp:RequiredFieldValidator ID="rfvTradeAgreement2Discount2" runat="server" ControlToValidate="txtTradeAgreement2Discount2" Display="Dynamic" Text="*" />
                                    <asp:RegularExpressionValidator ID="revTradeAgreement2Discount2" runat="server" ControlToValidate="txtTradeAgreement2Discount2" Display="Dynamic" Text="*" />
                                </td>
                            </tr>
                            <tr>
                                <td>
                                    <asp:TextBox ID="txtTradeAgreement3LowerBound" runat="server" />
                                    <uc:wucNumericUpDown ID="wucNUDTradeAgreement3LowerBound" runat="server" ControlToUpdate="txtTradeAgreement3LowerBound" />
                                    <asp:RequiredFieldValidator ID="rfvTradeAgreement3LowerBound" runat="server" ControlToValidate="txtTradeAgreement3LowerBound" Display="Dynamic" Text="*" />
                                    <asp:RegularExpressionValidator ID="revTradeAgreement3LowerBound" runat="server" ControlToValidate="txtTradeAgreement3LowerBound" Display="Dynamic" Text="*" />
                                </td>
                                <td>
                                    <asp:TextBox ID="txtTradeAgreement3UpperBound" runat="server" />
                                    <uc:wucNumericUpDown ID="wucNUDTradeAgreement3UpperBound" runat="server" ControlToUpdate="txtTradeAgreement3UpperBound" />
                                    <asp:RequiredFieldValidator ID="rfvTradeAgreement3UpperBound" runat="server" ControlToValidate="txtTradeAgreement3UpperBound" Display="Dynamic" Text="*" />
                                    <asp:RegularExpressionValidator ID="revTradeAgreement3UpperBound" runat="server" ControlToValidate="txtTradeAgreement3UpperBound" Display="Dynamic" Text="*" />
                                </td>
                                <td>
                                    <asp:TextBox ID="txtTradeAgreement3Discount1" runat="server" />
                                    <uc:wucNumericUpDown ID="wucNUDTradeAgreement3Discount1" runat="server" ControlToUpdate="txtTradeAgreement3Discount1" />
                                    <asp:RequiredFieldValidator ID="rfvTradeAgreement3Discount1" runat="server" ControlToValidate="txtTradeAgreement3Discount1" Display="Dynamic" Text="*" />
                                    <asp:RegularExpressionValidator ID="revTradeAgreement3Discount1" runat="server" ControlToValidate="txtTradeAgreement3Discount1" Display="Dynamic" Text="*" />
                                </td>
                                <td>
                                    <asp:TextBox ID="txtTradeAgreement3Discount2" runat="server" />
                                    <uc:wucNumericUpDown ID="wucNUDTradeAgreement3Discount2" runat="server" ControlToUpdate="txtTradeAgreement3Discount2" />
                                    <asp:RequiredFieldValidator ID="rfvTradeAgreement3Discount2" runat="server" ControlToValidate="txtTradeAgreement3Discount2" Display="Dynamic" Text="*" />
                                    <asp:RegularExpressionValidator ID="revTradeAgreement3Discount2" runat="server" ControlToValidate="txtTradeAgreement3Discount2" Display="Dynamic" Text="*" />
                                </td>
                            </tr>
                            <tr>
                                <td>
                                    <asp:TextBox ID="txtTradeAgreement4LowerBound" runat="server" />
                                    <uc:wucNumericUpDown ID="wucNUDTradeAgreement4LowerBound" runat="server" ControlToUpdate="txtTradeAgreement4LowerBound" />
                                    <asp:RequiredFieldValidator ID="rfvTradeAgreement4LowerBound" runat="server" ControlToValidate="txtTradeAgreement4LowerBound" Display="Dynamic" Text="*" />
                                    <asp:RegularExpressionValidator ID="revTradeAgreement4LowerBound" runat="server" ControlToValidate="txtTradeAgreement4LowerBound" Display="Dynamic" Text="*" />
                                </td>
                                <td>
                                    <asp:TextBox ID="txtTradeAgreement4UpperBound" runat="server" />
                                    <uc:wucNumericUpDown ID="wucNUDTradeAgreement4UpperBound" runat="server" ControlToUpdate="txtTradeAgreement4UpperBound" />
                                    <asp:RequiredFieldValidator ID="rfvTradeAgreement4UpperBound" runat="server" ControlToValidate="txtTradeAgreement4UpperBound" Display="Dynamic" Text="*" />
                                    <asp:RegularExpressionValidator ID="revTradeAgreement4UpperBound" runat="server" ControlToValidate="txtTradeAgreement4UpperBound" Display="Dynamic" Text="*" />
                                </td>
                                <td>
                                    <asp:TextBox ID="txtTradeAgreement4Discount1" runat="server" />
                                    <uc:wucNumericUpDown ID="wucNUDTradeAgreement4Discount1" runat="server" ControlToUpdate="txtTradeAgreement4Discount1" />
                                    <asp:RequiredFieldValidator ID="rfvTradeAgreement4Discount1" runat="server" ControlToValidate="txtTradeAgreement4Discount1" Display="Dynamic" Text="*" />
                                    <asp:RegularExpressionValidator ID="revTradeAgreement4Discount1" runat="server" ControlToValidate="txtTradeAgreement4Discount1" Display="Dynamic" Text="*" />
                                </td>
                                <td>
                                    <asp:TextBox ID="txtTradeAgreement4Discount2" runat="server" />
                                    <uc:wucNumericUpDown ID="wucNUDTradeAgreement4Discount2" runat="server" ControlToUpdate="txtTradeAgreement4Discount2" />
                                    <asp:RequiredFieldValidator ID="rfvTradeAgreement4Discount2" runat="server" ControlToValidate="txtTradeAgreement4Discount2" Display="Dynamic" Text="*" />
                                    <asp:RegularExpressionValidator ID="revTradeAgreement4Discount2" runat="server" ControlToValidate="txtTradeAgreement4Discount2" Display="Dynamic" Text="*" />
                                </td>
                            </tr>
                            <tr>
                                <td>
                                    <asp:TextBox ID="txtTradeAgreement5LowerBound" runat="server" />
                                    <uc:wucNumericUpDown ID="wucNUDTradeAgreement5LowerBound" runat="server" ControlToUpdate="txtTradeAgreement5LowerBound" />
                                    <asp:RequiredFieldValidator ID="rfvTradeAgreement5LowerBound" runat="server" ControlToValidate="txtTradeAgreement5LowerBound" Display="Dynamic" Text="*" />
                                    <asp:RegularExpressionValidator ID="revTradeAgreement5LowerBound" runat="server" ControlToValidate="txtTradeAgreement5LowerBound" Display="Dynamic" Text="*" />
                                </td>
                                <td>
                                    <asp:TextBox ID="txtTradeAgreement5UpperBound" runat="server" />
                                    <uc:wucNumericUpDown ID="wucNUDTradeAgreement5UpperBound" runat="server" ControlToUpdate="txtTradeAgreement5UpperBound" />
                                    <asp:RequiredFieldValidator ID="rfvTradeAgreement5UpperBound" runat="server" ControlToValidate="txtTradeAgreement5UpperBound" Display="Dynamic" Text="*" />
                                    <asp:RegularExpressionValidator ID="revTradeAgreement5UpperBound" runat="server" ControlToValidate="txtTradeAgreement5UpperBound" Display="Dynamic" Text="*" />
                                </td>
                                <td>
                                    <asp:TextBox ID="txtTradeAgreement5Discount1" runat="server" />
                                    <uc:wucNumericUpDown ID="wucNUDTradeAgreement5Discount1" runat="server" ControlToUpdate="txtTradeAgreement5Discount1" />
                                    <asp:RequiredFieldValidator ID="rfvTradeAgreement5Discount1" runat="server" ControlToValidate="txtTradeAgreement5Discount1" Display="Dynamic" Text="*" />
                                    <asp:RegularExpressionValidator ID="revTradeAgreement5Discount1" runat="server" ControlToValidate="txtTradeAgreement5Discount1" Display="Dynamic" Text="*" />
                                </td>
                                <td>
                                    <asp:TextBox ID="txtTradeAgreement5Discount2" runat="server" />
                                    <uc:wucNumericUpDown ID="wucNUDTradeAgreement5Discount2" runat="server" ControlToUpdate="txtTradeAgreement5Discount2" />
                                    <asp:RequiredFieldValidator ID="rfvTradeAgreement5Discount2" runat="server" ControlToValidate="txtTradeAgreement5Discount2" Display="Dynamic" Text="*" />
                                    <asp:RegularExpressionValidator ID="revTradeAgreement5Discount2" runat="server" ControlToValidate="txtTradeAgreement5Discount2" Display="Dynamic" Text="*" />
                                </td>
                            </tr>
                        </table>
                    </asp:View>
                </asp:MultiView>
            </ContentTemplate>
        </asp:UpdatePanel>
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
        <div class="cButtons">
            <uc:wucButton ID="wucButtonConfirm" runat="server" Text="|ButtonConfirm" />
            <uc:wucButton ID="wucButtonCancel" runat="server" Text="|ButtonCancel" />
        </div>
    </form>
</body>
</html>
