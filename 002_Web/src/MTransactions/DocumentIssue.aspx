<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MTransactions.DocumentIssue" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucCalendar.ascx" TagName="wucCalendar" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucHelpList.ascx" TagName="wucHelpList" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucNumericUpDown.ascx" TagName="wucNumericUpDown" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title></title>
    <style id="MenuExtraStyle" runat="server" type="text/css"></style>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:UpdateProgress ID="UpdateProgress1" runat="server">
            <ProgressTemplate><table id="TABLEProgressImage" runat="server"><tr><td><img id="AjaxProgress" runat="server" alt="" /></td></tr></table></ProgressTemplate>
        </asp:UpdateProgress>
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <dx:ASPxMenu ID="ASPxMenu1" runat="server" />
                <table>
                    <tr>
                        <td>
                            <table>
                                <tr id="TREntity" runat="server">
                                    <td><asp:Label ID="lblEntityCode" runat="server" Text="|DocumentIssueEntityCode" /></td>
                                    <td>
                                        <asp:TextBox ID="txtEntityCode" runat="server" AutoPostBack="true" OnTextChanged="txtEntityCode_TextChanged" />
                                        <uc:wucHelpList ID="wucHLEntityCode" runat="server" HelpWindowID="fileEntity" UpdateTextbox="txtEntityCode" UpdateField="Code" FireOnChangeEvent="true" />
                                        <asp:RequiredFieldValidator ID="rfvEntity" runat="server" ControlToValidate="txtEntityCode" Display="Dynamic" Text="*" />
                                        <asp:RangeValidator ID="rvEntity" runat="server" ControlToValidate="txtEntityCode" Type="Integer" MinimumValue="0" MaximumValue="2147483647" Display="Dynamic" Text="*" />
                                        <asp:Label ID="lblEntityName" runat="server" />
                                        <asp:Image ID="imgEntityIcon" runat="server" />
                                    </td>
                                </tr>
                                <tr id="TRCurrency" runat="server">
                                    <td><asp:Label ID="lblCurrency" runat="server" Text="|DocumentIssueCurrency" /></td>
                                    <td><asp:DropDownList ID="ddlCurrency" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlCurrency_SelectedIndexChanged" /></td>
                                </tr>
                                <tr>
                                    <td><asp:Label ID="lblDocumentDate" runat="server" Text="|DocumentIssueDocumentDate" /></td>
                                    <td>
                                        <asp:TextBox ID="txtDocumentDate" runat="server" AutoPostBack="true" OnTextChanged="txtDocumentDate_TextChanged" />
                                        <uc:wucCalendar ID="wucCalendarDocumentDate" runat="server" ControlToUpdate="txtDocumentDate" />
                                        <asp:CompareValidator ID="cvDocumentDate" runat="server" ControlToValidate="txtDocumentDate" Operator="DataTypeCheck" Type="Date" Display="Dynamic" Text="*" />
                                        <asp:RequiredFieldValidator ID="rfvDocumentDate" runat="server" ControlToValidate="txtDocumentDate" Display="Dynamic" Text="*" />
                                    </td>
                                </tr>
                                <tr>
                                    <td><asp:Label ID="lblDocumentTypeCode" runat="server" Text="|DocumentIssueDocumentTypeCode" /></td>
                                    <td>
                                        <asp:DropDownList ID="ddlDocumentType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddllDocumentType_SelectedIndexChanged" />
                                        <asp:Label ID="cvDocumentType" runat="server" Text="*" Visible="false" />
                                    </td>
                                </tr>
                                <tr id="TRSourceWarehouse" runat="server">
                                    <td><asp:Label ID="lblSourceWarehouse" runat="server" Text="|PrintSourceWarehouse" /></td>
                                    <td><asp:DropDownList ID="ddlSourceWarehouse" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlSourceWarehouse_SelectedIndexChanged" /></td>
                                </tr>
                                <tr>
                                    <td><asp:Label ID="lblDocumentNumber" runat="server" Text="|DocumentIssueDocumentNumber" /></td>
                                    <td>
                                        <asp:TextBox ID="txtDocumentNumber" runat="server" AutoPostBack="true" OnTextChanged="txtDocumentNumber_TextChanged" />
                                        <asp:Label ID="lblNextDocumentNumber" runat="server" />
                                        <asp:Image ID="imgElectronicDocument" runat="server" Visible="false" />
                                        <asp:Image ID="imgElectronicDocumentWarningEmailNotConfigured" runat="server" Visible="false" />
                                        <asp:RequiredFieldValidator ID="rfvDocumentNumber" runat="server" ControlToValidate="txtDocumentNumber" Display="Dynamic" Text="*" />
                                        <asp:ImageButton ID="ibPreviousDocument" runat="server" CausesValidation="false" OnClick="ibPreviousDocument_Click" />
                                        <asp:ImageButton ID="ibNextDocument" runat="server" CausesValidation="false" OnClick="ibNextDocument_Click" />
                                    </td>
                                </tr>
                            </table>
                        </td>
                        <td id="TDHeaderMiddleContent" runat="server">
                            <table>
                                <tr id="TRSalesPerson" runat="server">
                                    <td><asp:Label ID="lblSalesPerson" runat="server" Text="|PrintSalesPerson" /></td>
                                    <td><asp:DropDownList ID="ddlSalesPerson" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlSalesPerson_SelectedIndexChanged" /></td>
                                </tr>
                                <tr id="TRPaymentCondition" runat="server">
                                    <td><asp:Label ID="lblPaymentCondition" runat="server" Text="|DocumentIssuePaymentCondition" /></td>
                                    <td><asp:DropDownList ID="ddlPaymentCondition" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlPaymentCondition_SelectedIndexChanged" /></td>
                                </tr>
                                <tr id="TRTargetWarehouse" runat="server">
                                    <td><asp:Label ID="lblTargetWarehouse" runat="server" Text="|PrintTargetWarehouse" /></td>
                                    <td><asp:DropDownList ID="ddlTargetWarehouse" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlTargetWarehouse_SelectedIndexChanged" /></td>
                                </tr>
                                <tr id="TRDeliveryDate" runat="server">
                                    <td><asp:Label ID="lblDeliveryDate" runat="server" Text="|DocumentIssueDeliveryDate" /></td>
                                    <td>
                                        <asp:TextBox ID="txtDeliveryDate" runat="server" AutoPostBack="true" OnTextChanged="txtDeliveryDate_TextChanged" />
                                        <uc:wucCalendar ID="wucCalendarDeliveryDate" runat="server" ControlToUpdate="txtDeliveryDate" />
                                        <asp:CompareValidator ID="cvDeliveryDate" runat="server" ControlToValidate="txtDeliveryDate" Operator="DataTypeCheck" Type="Date" Display="Dynamic" Text="*" />
                                    </td>
                                </tr>
                                <tr id="TRPriceType" runat="server">
                                    <td><asp:Label ID="lblPriceType" runat="server" Text="|DocumentIssuePriceType" /></td>
                                    <td><asp:DropDownList ID="ddlPriceType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlPriceType_SelectedIndexChanged" /></td>
                                </tr>
                                <tr id="TRDocumentDiscountPercentage" runat="server">
                                    <td><asp:Label ID="lblDocumentDiscountPercentage" runat="server" Text="|DocumentIssueDocumentDiscountPercentage" /></td>
                                    <td>
                                        <asp:TextBox ID="txtDocumentDiscountPercentage" runat="server" AutoPostBack="true" OnTextChanged="txtDocumentDiscountPercentage_TextChanged" />
                                        <asp:Label ID="lblDocumentDiscountPercentageSymbol" runat="server" Text="|DocumentIssueDocumentDiscountPercentageSymbol" />
                                        <uc:wucNumericUpDown ID="wucNUDDocumentDiscountPercentage" runat="server" ControlToUpdate="txtDocumentDiscountPercentage" />
                                        <asp:RequiredFieldValidator ID="rfvDocumentDiscountPercentage" runat="server" ControlToValidate="txtDocumentDiscountPercentage" Display="Dynamic" Text="*" />
                                        <asp:RegularExpressionValidator ID="revDocumentDiscountPercentage" runat="server" ControlToValidate="txtDocumentDiscountPercentage" Display="Dynamic" Text="*" />
                                    </td>
                                </tr>
                                <tr id="TRRetemptionAtSourcePercentage" runat="server">
                                    <td><asp:Label ID="lblRetemptionAtSourcePercentage" runat="server" /></td>
                                    <td>
                                        <asp:TextBox ID="txtRetemptionAtSourcePercentage" runat="server" AutoPostBack="true" OnTextChanged="txtRetemptionAtSourcePercentage_TextChanged" />
                                        <asp:Label ID="lblRetemptionAtSourcePercentageSymbol" runat="server" Text="|DocumentIssueRetemptionAtSourcePercentageSymbol" />
                                        <uc:wucNumericUpDown ID="wucNUDRetemptionAtSourcePercentage" runat="server" ControlToUpdate="txtRetemptionAtSourcePercentage" />
                                        <asp:RequiredFieldValidator ID="rfvRetemptionAtSourcePercentage" runat="server" ControlToValidate="txtRetemptionAtSourcePercentage" Display="Dynamic" Text="*" />
                                        <asp:RegularExpressionValidator ID="revRetemptionAtSourcePercentage" runat="server" ControlToValidate="txtRetemptionAtSourcePercentage" Display="Dynamic" Text="*" />
                                        <asp:ImageButton ID="ibRetemptionAtSourcePercentageType" runat="server" CausesValidation="false" OnClick="ibRetemptionAtSourcePercentageType_Click" />
                                    </td>
                                </tr>
                                <tr id="TRAuthorizationStatus" runat="server">
                                    <td><asp:Label ID="lblAuthorizationStatus" runat="server" Text="|DocumentIssueAuthorizationStatus" /></td>
                                    <td>
                                        <asp:DropDownList ID="ddlAuthorizationStatus" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlAuthorizationStatus_SelectedIndexChanged">
                                            <asp:ListItem Value="0" Text="|DocumentAuthorizationStatusStandby" />
                                            <asp:ListItem Value="1" Text="|DocumentAuthorizationStatusNotAuthorized" />
                                            <asp:ListItem Value="2" Text="|DocumentAuthorizationStatusAuthorized" />
                                        </asp:DropDownList>
                                        <asp:ImageButton ID="ibAuthorizationDescription" runat="server" CausesValidation="false" OnClick="ibAuthorizationDescription_Click" />
                                    </td>
                                </tr>
                                <tr id="TRFieldToAddPercentage" runat="server">
                                    <td><asp:Label ID="lblFieldToAddPercentage" runat="server" Text="|DocumentIssueFieldToAddPercentage" /></td>
                                    <td><asp:DropDownList ID="ddlFieldToAddPercentage" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlFieldToAddPercentage_SelectedIndexChanged" /></td>
                                </tr>
                                <tr id="TRPercentageToAdd" runat="server">
                                    <td><asp:Label ID="lblPercentageToAdd" runat="server" Text="|DocumentIssuePercentageToAdd" /></td>
                                    <td>
                                        <asp:TextBox ID="txtPercentageToAdd" runat="server" AutoPostBack="true" OnTextChanged="txtPercentageToAdd_TextChanged" />
                                        <asp:Label ID="Label2" runat="server" Text="|DocumentIssueDocumentDiscountPercentageSymbol" />
                                        <uc:wucNumericUpDown ID="wucNUDPercentageToAdd" runat="server" ControlToUpdate="txtPercentageToAdd" />
                                        <asp:RequiredFieldValidator ID="rfvPercentageToAdd" runat="server" ControlToValidate="txtPercentageToAdd" Display="Dynamic" Text="*" />
                                        <asp:RegularExpressionValidator ID="revPercentageToAdd" runat="server" ControlToValidate="txtPercentageToAdd" Display="Dynamic" Text="*" />
                                    </td>
                                </tr>
                            </table>
                        </td>
                        <td id="TDHeaderTotalsContent" runat="server">
                            <table>
                                <tr><td colspan="2"><asp:Label ID="lblDocumentTotals" runat="server" Text="|DocumentIssueDocumentTotals" /></td></tr>
                                <tr>
                                    <td><asp:Label ID="lblDocumentTotalWithoutTaxes" runat="server" Text="|DocumentIssueDocumentTotalWithoutTaxes" /></td>
                                    <td><asp:Label ID="lblDocumentTotalWithoutTaxesValue" runat="server" /></td>
                                </tr>
                                <tr id="TRDocumentTotalWithoutTaxesAfterAddingPercentage" runat="server">
                                    <td><asp:Label ID="lblDocumentTotalWithoutTaxesAfterAddingPercentage" runat="server" Text="|DocumentIssueDocumentTotalWithoutTaxesAfterAddingPercentage" /></td>
                                    <td><asp:Label ID="lblDocumentTotalWithoutTaxesAfterAddingPercentageValue" runat="server" /></td>
                                </tr>
                                <tr id="TRDocumentTotalTaxes" runat="server">
                                    <td><asp:Label ID="lblDocumentTotalTaxes" runat="server" Text="|DocumentIssueDocumentTotalTaxes" /></td>
                                    <td><asp:Label ID="lblDocumentTotalTaxesValue" runat="server" /></td>
                                </tr>
                                <tr id="TRDocumentTotal" runat="server">
                                    <td><asp:Label ID="lblDocumentTotal" runat="server" Text="|DocumentIssueDocumentTotal" /></td>
                                    <td><asp:Label ID="lblDocumentTotalValue" runat="server" /></td>
                                </tr>
                            </table>
                        </td>
                    </tr>
                </table>
                <asp:Panel ID="panelDocumentDetails" runat="server">
                    <table id="TABLEDocumentDetails" runat="server"></table>
                </asp:Panel>
                <asp:Panel ID="panelDocumentIsDeleted" runat="server" Visible="false">
                    <asp:Label ID="lblDocumentIsDeleted" runat="server" Text="|DocumentIssueDocumentIsDeletedInformation" />
                </asp:Panel>
                <div id="DIVArticleExtraInformationOnClosedDocuments" runat="server">
                    <table>
                        <tr>
                            <td id="TDArticleExtraInformationArticleStockOnClosedDocuments" runat="server">
                                <asp:Label ID="lblExtraArticleStock" runat="server" Text="|DocumentIssueArticleStock" />
                                <asp:Label ID="lblExtraArticleStockValue" runat="server" />
                            </td>
                        </tr>
                    </table>
                </div>
                <div>
                    <asp:ImageButton ID="btnFirst" runat="server" CausesValidation="false" CommandName="DocumentDetailsFirstPage" OnCommand="Paging_OnCommand" />
                    <asp:ImageButton ID="btnPrev" runat="server" CausesValidation="false" CommandName="DocumentDetailsPreviousPage" OnCommand="Paging_OnCommand" />
                    <asp:Image ID="imgActual" runat="server" />
                    <asp:Label ID="lblPageCount" runat="server" />
                    <asp:ImageButton ID="btnNext" runat="server" CausesValidation="false" CommandName="DocumentDetailsNextPage" OnCommand="Paging_OnCommand" />
                    <asp:ImageButton ID="btnLast" runat="server" CausesValidation="false" CommandName="DocumentDetailsLastPage" OnCommand="Paging_OnCommand" />
                </div>
                <asp:Panel ID="panelEditTransaction" runat="server">
                    <table>
                        <tr>
                            <td id="TDEditingDetailsHeaderArticleCode" runat="server"><asp:Label ID="lblDetailsArticleCode" runat="server" Text="|DocumentIssueDetailsArticleCode" /></td>
                            <td id="TDEditingDetailsHeaderDesignation" runat="server"><asp:Label ID="lblDetailsDesignation" runat="server" Text="|DocumentIssueDetailsArticleDesignation" /></td>
                            <td id="TDEditingDetailsHeaderEntityCode" runat="server"><asp:Label ID="Label1" runat="server" Text="|DocumentIssueDetailsEntityCode" /></td>
                            <td id="TDEditingDetailsHeaderEntityName" runat="server"><asp:Label ID="Label3" runat="server" Text="|DocumentIssueDetailsEntityName" /></td>
                            <td id="TDEditingDetailsHeaderUnit" runat="server"><asp:Label ID="lblDetailsUnit" runat="server" Text="|DocumentIssueDetailsUnit" /></td>
                            <td id="TDEditingDetailsHeaderTaxes" runat="server"><asp:Label ID="lblDetailsTaxes" runat="server" Text="|DocumentIssueDetailsTaxes" /></td>
                            <td id="TDEditingDetailsHeaderUnitaryPrice" runat="server"><asp:Label ID="lblDetailsUnitaryPrice" runat="server" Text="|DocumentIssueDetailsUnitaryPrice" /></td>
                            <td id="TDEditingDetailsHeaderQuantity" runat="server"><asp:Label ID="lblDetailsQuantity" runat="server" Text="|DocumentIssueDetailsQuantity" /></td>
                            <td id="TDEditingDetailsHeaderDiscount1" runat="server"><asp:Label ID="lblDetailsDiscount1" runat="server" Text="|DocumentIssueDetailsDiscount1" /></td>
                            <td id="TDEditingDetailsHeaderDiscount2" runat="server"><asp:Label ID="lblDetailsDiscount2" runat="server" Text="|DocumentIssueDetailsDiscount2" /></td>
                            <td id="TDEditingDetailsHeaderTotal" runat="server"><asp:Label ID="lblDetailsTotal" runat="server" Text="|DocumentIssueDetailsTotal" /></td>
                        </tr>
                        <tr>
                            <td id="TDEditingDetailsArticleCode" runat="server">
                                <asp:TextBox ID="txtArticleCode" runat="server" AutoPostBack="true" OnTextChanged="txtArticleCode_TextChanged" />
                                <uc:wucHelpList ID="wucHLArticleCode" runat="server" HelpWindowID="fileArticles" UpdateTextbox="txtArticleCode" UpdateField="ArticleCode" FireOnChangeEvent="true" />
                                <asp:CustomValidator ID="cvArticleCode" runat="server" ControlToValidate="txtArticleCode" Display="Dynamic" Text="*" />
                                <asp:ImageButton ID="ibArticleTypeProperty" runat="server" CausesValidation="false" OnCommand="ibArticleTypeProperty_Command" Visible="false" />
                                <asp:ImageButton ID="ibArticlePromotionProperty" runat="server" CausesValidation="false" OnCommand="ibArticlePromotionProperty_Command" Visible="false" />
                            </td>
                            <td id="TDEditingDetailsDesignation" runat="server"><asp:TextBox ID="txtDesignation" runat="server" AutoPostBack="true" OnTextChanged="txtDesignation_TextChanged" /></td>
                            <td id="TDEditingDetailsEntityCode" runat="server">
                                <asp:TextBox ID="txtEditingDetailsEntityCode" runat="server" AutoPostBack="true" OnTextChanged="txtEditingDetailsEntityCode_TextChanged" />
                                <asp:ImageButton ID="ibEditingDetailsEntityCode" runat="server" CausesValidation="false" OnClick="ibEditingDetailsEntityCode_Click" />
                                <asp:Label ID="lblEditingDetailsEntityCodeValidator" runat="server" Text="*" Visible="false" />
                            </td>
                            <td id="TDEditingDetailsEntityName" runat="server"><asp:TextBox ID="txtEditingDetailsEntityName" runat="server" /></td>
                            <td id="TDEditingDetailsUnit" runat="server"><asp:DropDownList ID="ddlUnit" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlUnit_SelectedIndexChanged" /></td>
                            <td id="TDEditingDetailsTaxes" runat="server">
                                <asp:DropDownList ID="ddlTaxFee" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlTaxFee_SelectedIndexChanged" />
                                <asp:DropDownList ID="ddlTaxFeeRates" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlTaxFeeRates_SelectedIndexChanged" />
                                <img id="imageEditOtherTaxes" runat="server" alt="" />
                            </td>
                            <td id="TDEditingDetailsUnitaryPrice" runat="server">
                                <asp:TextBox ID="txtUnitaryPrice" runat="server" AutoPostBack="true" OnTextChanged="txtUnitaryPrice_TextChanged" />
                                <asp:CustomValidator ID="cvUnitaryPrice" runat="server" ControlToValidate="txtUnitaryPrice" Display="Dynamic" Text="*" />
                            </td>
                            <td id="TDEditingDetailsQuantity" runat="server">
                                <asp:TextBox ID="txtQuantity" runat="server" AutoPostBack="true" OnTextChanged="txtQuantity_TextChanged" />
                                <asp:CustomValidator ID="cvQuantity" runat="server" ControlToValidate="txtQuantity" Display="Dynamic" Text="*" />
                                <asp:TextBox ID="txtQuantityX" runat="server" AutoPostBack="true" OnTextChanged="txtQuantityX_TextChanged" />
                                <asp:CustomValidator ID="cvQuantityX" runat="server" ControlToValidate="txtQuantityX" Display="Dynamic" Text="*" />
                                <asp:TextBox ID="txtQuantityY" runat="server" AutoPostBack="true" OnTextChanged="txtQuantityY_TextChanged" />
                                <asp:CustomValidator ID="cvQuantityY" runat="server" ControlToValidate="txtQuantityY" Display="Dynamic" Text="*" />
                                <asp:TextBox ID="txtQuantityZ" runat="server" AutoPostBack="true" OnTextChanged="txtQuantityZ_TextChanged" />
                                <asp:CustomValidator ID="cvQuantityZ" runat="server" ControlToValidate="txtQuantityZ" Display="Dynamic" Text="*" />
                            </td>
                            <td id="TDEditingDetailsDiscount1" runat="server">
                                <asp:TextBox ID="txtDiscount1" runat="server" AutoPostBack="true" OnTextChanged="txtDiscount1_TextChanged" />
                                <asp:RegularExpressionValidator ID="revDiscount1" runat="server" ControlToValidate="txtDiscount1" Display="Dynamic" Text="*" />
                            </td>
                            <td id="TDEditingDetailsDiscount2" runat="server">
                                <asp:TextBox ID="txtDiscount2" runat="server" AutoPostBack="true" OnTextChanged="txtDiscount2_TextChanged" />
                                <asp:RegularExpressionValidator ID="revDiscount2" runat="server" ControlToValidate="txtDiscount2" Display="Dynamic" Text="*" />
                            </td>
                            <td id="TDEditingDetailsTotal" runat="server">
                                <asp:TextBox ID="txtTotal" runat="server" AutoPostBack="true" OnTextChanged="txtTotal_TextChanged" />
                                <asp:CustomValidator ID="cvTotal" runat="server" ControlToValidate="txtTotal" Display="Dynamic" Text="*" />
                            </td>
                        </tr>
                    </table>
                </asp:Panel>
                <table id="TABLEArticleExtraInformation" runat="server">
                    <tr>
                        <td id="TDArticleExtraInformationArticleMatrix" runat="server">
                            <asp:Label ID="lblArticleMatrixAttributes" runat="server" Text="|DocumentIssueArticleMatrixAttributes" />
                            <asp:Label ID="lblArticleMatrixAttributesValue" runat="server" />
                        </td>
                        <td id="TDArticleExtraInformationArticleStock" runat="server">
                            <asp:Label ID="lblArticleStock" runat="server" Text="|DocumentIssueArticleStock" />
                            <asp:Label ID="lblArticleStockValue" runat="server" />
                        </td>
                        <td>
                            <asp:Label ID="lblArticleMaximumDiscountPercentage" runat="server" Text="|DocumentIssueArticleMaximumDiscountPercentage" />
                            <asp:Label ID="lblArticleMaximumDiscountPercentageValue" runat="server" />
                        </td>
                    </tr>
                </table>
                <div class="cButtons">
                    <uc:wucButton ID="wucButtonInsertDocumentDetail" Text="|Insert" runat="server" />
                    <uc:wucButton ID="wucButtonConfirmDocumentDetail" Text="|ButtonConfirm" runat="server" />
                    <uc:wucButton ID="wucButtonCancelDocumentDetail" Text="|ButtonCancel" runat="server" />
                    <uc:wucButton ID="wucButtonDocumentInfo" Text="|DocumentIssueButtonInfo" runat="server" />
                    <uc:wucButton ID="wucButtonUpdateCurrentAvailableStock" Text="|DocumentIssueButtonUpdateCurrentAvailableStock" runat="server" />
                    <uc:wucButton ID="wucButtonSwapPresentedValues" Text="|DocumentIssueButtonSwapPresentedValuesToOriginal" runat="server" />
                    <uc:wucButton ID="wucButtonDigitalArchive" Text="|DocumentIssueButtonDigitalArchive" runat="server" />
                    <uc:wucButton ID="wucButtonCloseWithoutPrinting" Text="|DocumentIssueButtonCloseWithoutPrinting" runat="server" />
                    <uc:wucButton ID="wucButtonClose" Text="|DocumentIssueButtonClose" runat="server" />
                    <uc:wucButton ID="wucButtonPrintDocument" Text="|DocumentIssueButtonPrint" runat="server" />
                    <uc:wucButton ID="wucButtonExit" Text="|Exit" runat="server" />
                </div>
                <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
                <asp:LinkButton ID="lbConfirmDeleteRow" runat="server" CausesValidation="false" OnCommand="lbConfirmDeleteRow_Command" style="display:none" />
                <asp:LinkButton ID="lbExitDocumentWithoutClosing" runat="server" CausesValidation="false" OnCommand="lbExitDocumentWithoutClosing_Command" style="display:none" />
                <asp:LinkButton ID="lbCloseDocumentAndExit" runat="server" CausesValidation="false" OnCommand="lbCloseDocumentAndExit_Command" style="display:none" />
                <asp:LinkButton ID="lbChangedTaxes" runat="server" CausesValidation="false" OnCommand="lbChangedTaxes_Command" style="display:none" />
                <asp:LinkButton ID="lbRefreshDocumentContent" runat="server" CausesValidation="false" OnCommand="lbRefreshDocumentContent_Command" style="display:none" />
                <asp:LinkButton ID="lbConfirmOnCloseWindow" runat="server" CausesValidation="false" OnCommand="lbConfirmOnCloseWindow_Command" style="display:none" />
                <asp:LinkButton ID="lbConfirmOnCloseConfirmValuesWindow" runat="server" CausesValidation="false" OnCommand="lbConfirmOnCloseConfirmValuesWindow_Command" style="display:none" />
                <asp:LinkButton ID="lbRefreshDetailsStock" runat="server" CausesValidation="false" OnCommand="lbRefreshDetailsStock_Command" style="display:none" />
                <asp:LinkButton ID="lbAddArticlesToReturn" runat="server" CausesValidation="false" OnCommand="lbAddArticlesToReturn_Command" style="display:none" />
                <asp:LinkButton ID="lbImportDocuments" runat="server" CausesValidation="false" style="display:none" />
                <asp:LinkButton ID="lbImportOrders" runat="server" CausesValidation="false" OnCommand="lbImportOrders_Command" style="display:none" />
                <asp:LinkButton ID="lbImportStock" runat="server" CausesValidation="false" OnCommand="lbImportStock_Command" style="display:none" />
                <asp:LinkButton ID="lbViewDocument" runat="server" CausesValidation="false" OnCommand="lbViewDocument_Command" style="display:none" />
                <asp:LinkButton ID="lbViewDocumentSaveCurrent" runat="server" CausesValidation="false" OnCommand="lbViewDocumentSaveCurrent_Command" style="display:none" />
                <asp:LinkButton ID="lbConfirmReopenCurrentDocument" runat="server" CausesValidation="false" OnCommand="lbConfirmReopenCurrentDocument_Command" style="display:none" />
                <asp:LinkButton ID="lbShowPendingOrders" runat="server" CausesValidation="false" OnCommand="lbShowPendingOrders_Command" style="display:none" />
                <asp:LinkButton ID="lbRefreshEditingDetail" runat="server" CausesValidation="false" OnCommand="lbRefreshEditingDetail_Command" style="display:none" />
                <asp:LinkButton ID="lbProcessPropertyIconClick" runat="server" CausesValidation="false" OnCommand="lbProcessPropertyIconClick_Command" style="display:none" />
                <asp:LinkButton ID="lbDocumentNumberChangedViewDocument" runat="server" CausesValidation="false" OnCommand="lbDocumentNumberChangedViewDocument_Command" style="display:none" />
                <asp:LinkButton ID="lbDocumentNumberChangedDontViewDocument" runat="server" CausesValidation="false" OnCommand="lbDocumentNumberChangedDontViewDocument_Command" style="display:none" />
                <asp:LinkButton ID="lbConfirmOrInsertDocumentDetailSkipCostPriceTest" runat="server" CausesValidation="false" OnCommand="lbConfirmOrInsertDocumentDetailSkipCostPriceTest_Command" style="display:none" />
                <asp:LinkButton ID="lbConfirmCloseCreditDocumentWithoutDetailRelation" runat="server" CausesValidation="false" OnCommand="lbConfirmCloseCreditDocumentWithoutDetailRelation_Command" style="display:none" />
                <asp:LinkButton ID="lbReloadDocument" runat="server" CausesValidation="false" OnCommand="lbReloadDocument_Command" style="display:none" />
                <asp:LinkButton ID="lbImportAutomatic" runat="server" CausesValidation="false" OnCommand="lbImportAutomatic_Command" style="display:none" />
                <asp:LinkButton ID="lbCustomEvent" runat="server" CausesValidation="false" OnCommand="lbCustomEvent_Command" style="display:none" />
                <asp:HiddenField ID="hfPostContent" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
