<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.TaxFeeEdit" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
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
                <td><asp:Label ID="lblIsActive" runat="server" Text="|TaxFeeIsActive" /></td>
                <td><asp:CheckBox ID="cbIsActive" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblCode" runat="server" Text="|TaxFeeCode" /></td>
                <td><asp:TextBox ID="txtCode" runat="server" MaxLength="3" /><asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtCode" Display="Dynamic" Text="*" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblDesignation" runat="server" Text="|TaxFeeDesignation" /></td>
                <td><asp:TextBox ID="txtDesignation" runat="server" MaxLength="40" /><asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtDesignation" Display="Dynamic" Text="*" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblType" runat="server" Text="|TaxFeeType" /></td>
                <td><asp:DropDownList ID="ddlType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlType_SelectedIndexChanged" /></td>
            </tr>
        </table>
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <uc:wucTabView ID="wucTabView1" runat="server" />
                <asp:MultiView ID="MVTaxFee" runat="server" ActiveViewIndex="0">
                    <asp:View ID="View1" runat="server">
                        <table>
                            <tr id="TRTaxablePercentageOfPrice" runat="server">
                                <td><asp:Label ID="lblTaxablePercentageOfPrice" runat="server" Text="|TaxFeeTaxablePercentageOfPrice" /></td>
                                <td><asp:TextBox ID="txtTaxablePercentageOfPrice" runat="server" /><uc:wucNumericUpDown ID="wucNumericUpDown2" runat="server" ControlToUpdate="txtTaxablePercentageOfPrice" /><asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="txtTaxablePercentageOfPrice" Display="Dynamic" Text="*" /><asp:RegularExpressionValidator ID="revTaxablePercentageOfPrice" runat="server" ControlToValidate="txtTaxablePercentageOfPrice" Display="Dynamic" Text="*" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblApplyOrder" runat="server" Text="|TaxFeeApplyOrder" /></td>
                                <td><asp:TextBox ID="txtApplyOrder" runat="server" /><uc:wucNumericUpDown ID="wucNumericUpDown1" runat="server" ControlToUpdate="txtApplyOrder" /><asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtApplyOrder" Display="Dynamic" Text="*" /><asp:RangeValidator ID="RangeValidator1" runat="server" ControlToValidate="txtApplyOrder" Type="Integer" MinimumValue="0" MaximumValue="255" Display="Dynamic" Text="*" /></td>
                            </tr>
                            <tr id="TRIncludePreviousTaxesFees" runat="server">
                                <td><asp:Label ID="lblIncludePreviousTaxesFees" runat="server" Text="|TaxFeeIncludePreviousTaxesFees" /></td>
                                <td><asp:CheckBox ID="cbIncludePreviousTaxesFees" runat="server" /></td>
                            </tr>
                            <tr id="TRSAFTCode" runat="server">
                                <td><asp:Label ID="lblSAFTCode" runat="server" Text="|TaxFeeSAFTCode" /></td>
                                <td><asp:DropDownList ID="ddlSAFTCode" runat="server" /></td>
                            </tr>
                            <tr id="TRIsDemandedAndDeductibleOnPayment" runat="server">
                                <td><asp:Label ID="lblIsDemandedAndDeductibleOnPayment" runat="server" Text="|TaxFeeIsDemandedAndDeductibleOnPayment" /></td>
                                <td><asp:CheckBox ID="cbIsDemandedAndDeductibleOnPayment" runat="server" /></td>
                            </tr>
                            <tr id="TRCVCode" runat="server">
                                <td><asp:Label ID="lblCVCode" runat="server" Text="|TaxFeeCVCode" /></td>
                                <td><asp:DropDownList ID="ddlCVCode" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlCVCode_SelectedIndexChanged" /></td>
                            </tr>
                            <tr id="TRCVStampTaxCode" runat="server">
                                <td><asp:Label ID="lblCVStampTaxCode" runat="server" Text="|TaxFeeCVStampTaxCode" /></td>
                                <td><asp:DropDownList ID="ddlCVStampTaxCode" runat="server" /></td>
                            </tr>
                            <tr id="TREDICode" runat="server">
                                <td><asp:Label ID="lblEDICode" runat="server" Text="|TaxFeeEDICode" /></td>
                                <td><asp:DropDownList ID="ddlEDICode" runat="server" /><asp:Image ID="img5153" runat="server" /></td>
                            </tr>
                        </table>
                    </asp:View>
                    <asp:View ID="View2" runat="server">
                        <table>
                            <tr>
                                <td id="TDTaxRateDesignation" runat="server"><asp:Label ID="lblTaxRateDesignation" runat="server" Text="|TaxFeeDesignation" /></td>
                                <td id="TDTaxRateUnitDesignation" runat="server"><asp:Label ID="lblTaxRateUnitDesignation" runat="server" Text="|UnitDesignation" /></td>
                                <td id="TDTaxRateCalculationType" runat="server"><asp:Label ID="lblTaxRateCalculationType" runat="server" Text="|TaxFeeRateCalculationType" /></td>
                                <td id="TDTaxRateValue" runat="server"><asp:Label ID="lblTaxRateList" runat="server" /></td>
                                <td id="TDTaxRateBeginDate" runat="server"><asp:Label ID="lblBeginDate" runat="server" Text="|TaxFeeRateBeginDate" /></td>
                                <td id="TDTaxRateEndDate" runat="server"><asp:Label ID="lblEndDate" runat="server" Text="|TaxFeeRateEndDate" /></td>
                                <td id="TDSAFTDesignationHeader" runat="server"><asp:Label ID="lblSAFTDesignation" runat="server" Text="|TaxFeeRateSAFTDesignation" /></td>
                                <td id="TDSAFTLocationHeader" runat="server"><asp:Label ID="lblSAFTLocation" runat="server" Text="|TaxFeeRateSAFTLocation" /></td>
                                <td id="TDEDICodeType" runat="server"><asp:Label ID="lblEDICodeType" runat="server" Text="|TaxFeeRateEDICodeType" /><asp:Image ID="img5305" runat="server" /></td>
                                <td id="TDScrollbarSpace" runat="server"></td>
                            </tr>
                        </table>
                        <asp:Panel ID="panelTaxRateList" runat="server">
                            <table id="TABLETaxRateList" runat="server"></table>
                        </asp:Panel>
                    </asp:View>
                    <asp:View ID="View3" runat="server">
                        <table>
                            <tr>
                                <td><asp:Label ID="lblTaxFeeRaxOnFee" runat="server" Text="|TaxFeeTaxOnFee" /></td>
                                <td><asp:Label ID="lblTaxFeeTaxRateOnFee" runat="server" Text="|TaxFeeTaxOnFeePercentageOrAmount" /></td>
                            </tr>
                        </table>
                        <asp:Panel ID="panel1" runat="server">
                            <asp:UpdatePanel ID="UpdatePanel2" runat="server" UpdateMode="Conditional">
                                <ContentTemplate>
                                    <table id="TABLETaxOnFeeList" runat="server"></table>
                                </ContentTemplate>
                            </asp:UpdatePanel>
                        </asp:Panel>
                    </asp:View>
                    <asp:View ID="View4" runat="server">
                        <table>
                            <tr id="TRTextWhenRevertToEntities" runat="server">
                                <td><asp:Label ID="lblTextWhenRevertToEntities" runat="server" Text="|TaxFeeTaxExemptionReasonWhenRevertToEntities" /></td>
                                <td><asp:DropDownList ID="ddlTaxExemptionReasonWhenRevertToEntities" runat="server" /></td>
                            </tr>
                            <tr id="TRTextWhenDemandedAndDeductibleOnPayment" runat="server">
                                <td><asp:Label ID="lblTextWhenDemandedAndDeductibleOnPayment" runat="server" Text="|TaxFeeTextWhenDemandedAndDeductibleOnPayment" /></td>
                                <td><asp:TextBox ID="txtTextWhenDemandedAndDeductibleOnPayment" runat="server" MaxLength="255" /></td>
                            </tr>
                            <tr id="TRTextWhenCashAccountingScheme" runat="server">
                                <td><asp:Label ID="lblTextWhenCashAccountingScheme" runat="server" Text="|TaxFeeTextWhenCashAccountingScheme" /></td>
                                <td><asp:TextBox ID="txtTextWhenCashAccountingScheme" runat="server" MaxLength="255" /></td>
                            </tr>
                            <tr id="TRUniqueTextForDocumentFooter" runat="server">
                                <td><asp:Label ID="lblUniqueTextForDocumentFooter" runat="server" Text="|TaxFeeUniqueTextForDocumentFooter" /></td>
                                <td><asp:TextBox ID="txtUniqueTextForDocumentFooter" runat="server" MaxLength="255" /></td>
                            </tr>
                        </table>
                    </asp:View>
                </asp:MultiView>
            </ContentTemplate>
        </asp:UpdatePanel>
        <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
        <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" />
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
    </form>
</body>
</html>
