<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.ServiceZoneEdit" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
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
                <td><asp:Label ID="lblIsActive" runat="server" Text="|ServiceZoneIsActive" /></td>
                <td><asp:CheckBox ID="cbIsActive" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblCode" runat="server" Text="|ServiceZoneCode" /></td>
                <td><asp:TextBox ID="txtCode" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtCode" Text="*" Display="Dynamic" /><asp:RangeValidator ID="RangeValidator1" runat="server" ControlToValidate="txtCode" Type="Integer" MinimumValue="1" MaximumValue="2147483647" Text="*" Display="Dynamic" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblDesignation" runat="server" Text="|ServiceZoneDesignation" /></td>
                <td><asp:TextBox ID="txtDesignation" runat="server" MaxLength="50" /><asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtDesignation" Text="*" Display="Dynamic" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblWarehouseCode" runat="server" Text="|ServiceZoneWarehouseCode" /></td>
                <td><asp:TextBox ID="txtWarehouseCode" runat="server" /><uc:wucHelpList ID="wucHLWarehouseCode" runat="server" HelpWindowID="fileWarehouses" UpdateTextbox="txtWarehouseCode" UpdateField="WarehouseCode" /><asp:RequiredFieldValidator ID="rfvWarehouseCode" runat="server" ControlToValidate="txtWarehouseCode" Text="*" Display="Dynamic" /><asp:RangeValidator ID="RangeValidator2" runat="server" ControlToValidate="txtWarehouseCode" Type="Integer" MinimumValue="1" MaximumValue="2147483647" Text="*" Display="Dynamic" /><asp:Label ID="lblWarehouseDesignation" runat="server" /></td>
            </tr>
        </table>
        <uc:wucTabView ID="wucTVMain" runat="server" />
        <asp:MultiView ID="MVMain" runat="server" ActiveViewIndex="0">
            <asp:View ID="View1" runat="server">
                <uc:wucTabView ID="wucTVDocumentType" runat="server" />
                <asp:MultiView ID="MVDocumentType" runat="server" ActiveViewIndex="0">
                    <asp:View ID="View6" runat="server">
                        <table>
                            <tr>
                                <td><asp:Label ID="lblRetailSaleDocumentTypeCode" runat="server" Text="|ServiceZoneRetailSaleDocumentTypeCode" /></td>
                                <td><asp:DropDownList ID="ddlRetailSaleDocumentType" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblRetailReceiptDocumentTypeCode" runat="server" Text="|ServiceZoneRetailReceiptDocumentTypeCode" /></td>
                                <td><asp:DropDownList ID="ddlRetailReceiptDocumentType" runat="server" /></td>
                            </tr>
                            <tr id="TRRetailCashAccountingSchemeDefaultReceiptDocumentTypeCode" runat="server">
                                <td><asp:Label ID="lblRetailCashAccountingSchemeDefaultReceiptDocumentTypeCode" runat="server" Text="|ServiceZoneRetailCashAccountingSchemeDefaultReceiptDocumentTypeCode" /></td>
                                <td><asp:DropDownList ID="ddlRetailCashAccountingSchemeDefaultReceiptDocumentType" runat="server" /></td>
                            </tr>
                            <tr id="TRRetailElectronicDocumentType" runat="server">
                                <td><asp:Label ID="lblRetailElectronicDocumentType" runat="server" Text="|ServiceZoneRetailElectronicDocumentType" /></td>
                                <td><asp:DropDownList ID="ddlRetailElectronicDocumentType" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblRetailCompanyLogo" runat="server" Text="|ServiceZoneRetailCompanyLogo" /></td>
                                <td><asp:FileUpload ID="fuRetailCompanyLogo" runat="server" /></td>
                            </tr>
                            <tr id="TRRetailCompanyLogoRemove" runat="server">
                                <td><asp:Label ID="lblRetailCompanyLogoRemove" runat="server" Text="|ServiceZoneRetailCompanyLogoRemove" /></td>
                                <td><asp:CheckBox ID="cbRetailCompanyLogoRemove" runat="server" /></td>
                            </tr>
                            <tr id="TRRetailCompanyLogoPreview" runat="server">
                                <td><asp:Label ID="lblRetailCompanyLogoPreview" runat="server" Text="|ServiceZoneRetailCompanyLogoPreview" /></td>
                                <td><asp:ImageButton ID="ibRetailCompanyLogoPreview" runat="server" /></td>
                            </tr>
                        </table>
                    </asp:View>
                    <asp:View ID="View7" runat="server">
                        <uc:wucTabView ID="wucTVPOSDocuments" runat="server" />
                        <asp:MultiView ID="MVPOSDocuments" runat="server" ActiveViewIndex="0">
                            <asp:View ID="View16" runat="server">
                                <table>
                                    <tr>
                                        <td><asp:Label ID="lblPOSSaleDocumentTypeCode" runat="server" Text="|ServiceZonePOSSaleDocumentTypeCode" /></td>
                                        <td><asp:DropDownList ID="ddlPOSSaleDocumentType" runat="server" /></td>
                                    </tr>
                                    <tr>
                                        <td><asp:Label ID="lblPOSReceiptDocumentTypeCode" runat="server" Text="|ServiceZonePOSReceiptDocumentTypeCode" /></td>
                                        <td><asp:DropDownList ID="ddlPOSReceiptDocumentType" runat="server" /></td>
                                    </tr>
                                    <tr id="TRBillDocumentType" runat="server">
                                        <td><asp:Label ID="lblBillDocumentTypeCode" runat="server" Text="|ServiceZoneBillDocumentTypeCode" /></td>
                                        <td><asp:DropDownList ID="ddlBillDocumentType" runat="server" /></td>
                                    </tr>
                                    <tr id="TRInternalConsumptionDocumentType" runat="server">
                                        <td><asp:Label ID="lblInternalConsumptionDocumentTypeCode" runat="server" Text="|ServiceZoneInternalConsumptionDocumentTypeCode" /></td>
                                        <td><asp:DropDownList ID="ddlInternalConsumptionDocumentType" runat="server" /></td>
                                    </tr>
                                    <tr id="TRStockBreakDocumentType" runat="server">
                                        <td><asp:Label ID="lblStockBreakDocumentTypeCode" runat="server" Text="|ServiceZoneStockBreakDocumentTypeCode" /></td>
                                        <td><asp:DropDownList ID="ddlStockBreakDocumentType" runat="server" /></td>
                                    </tr>
                                    <tr id="TRCanceledDocumentType" runat="server">
                                        <td><asp:Label ID="lblCanceledDocumentTypeCode" runat="server" Text="|ServiceZoneCanceledDocumentTypeCode" /></td>
                                        <td><asp:DropDownList ID="ddlCanceledDocumentType" runat="server" /></td>
                                    </tr>
                                    <tr id="TRCreditDocumentType" runat="server">
                                        <td><asp:Label ID="lblCreditDocumentTypeCode" runat="server" Text="|ServiceZoneCreditDocumentTypeCode" /></td>
                                        <td><asp:DropDownList ID="ddlCreditDocumentType" runat="server" /></td>
                                    </tr>
                                    <tr id="TRPMSCreditDocumentType" runat="server">
                                        <td><asp:Label ID="lblPMSCreditDocumentTypeCode" runat="server" Text="|ServiceZonePMSCreditDocumentTypeCode" /></td>
                                        <td><asp:DropDownList ID="ddlPMSCreditDocumentType" runat="server" /></td>
                                    </tr>
                                    <tr id="TRPOSElectronicDocumentType" runat="server">
                                        <td><asp:Label ID="lblPOSElectronicDocumentType" runat="server" Text="|ServiceZonePOSElectronicDocumentType" /></td>
                                        <td><asp:DropDownList ID="ddlPOSElectronicDocumentType" runat="server" /></td>
                                    </tr>
                                    <tr id="TRPOSElectronicCreditDocumentType" runat="server">
                                        <td><asp:Label ID="lblPOSElectronicCreditDocumentType" runat="server" Text="|ServiceZonePOSElectronicCreditDocumentType" /></td>
                                        <td><asp:DropDownList ID="ddlPOSElectronicCreditDocumentType" runat="server" /></td>
                                    </tr>
                                </table>
                            </asp:View>
                            <asp:View ID="View17" runat="server">
                                <table>
                                    <tr id="TRGiftReport" runat="server">
                                        <td><asp:Label ID="lblGiftReport" runat="server" Text="|ServiceZoneGiftReportName" /></td>
                                        <td><asp:DropDownList ID="ddlGiftReport" runat="server" /></td>
                                    </tr>
                                    <tr>
                                        <td><asp:Label ID="lblPOSCompanyLogo" runat="server" Text="|ServiceZonePOSCompanyLogo" /></td>
                                        <td><asp:FileUpload ID="fuPOSCompanyLogo" runat="server" /></td>
                                    </tr>
                                    <tr id="TRPOSCompanyLogoRemove" runat="server">
                                        <td><asp:Label ID="lblPOSCompanyLogoRemove" runat="server" Text="|ServiceZonePOSCompanyLogoRemove" /></td>
                                        <td><asp:CheckBox ID="cbPOSCompanyLogoRemove" runat="server" /></td>
                                    </tr>
                                    <tr id="TRPOSCompanyLogoPreview" runat="server">
                                        <td><asp:Label ID="lblPOSCompanyLogoPreview" runat="server" Text="|ServiceZonePOSCompanyLogoPreview" /></td>
                                        <td><asp:ImageButton ID="ibPOSCompanyLogoImagePreview" runat="server" /></td>
                                    </tr>
                                </table>
                            </asp:View>
                        </asp:MultiView>
                    </asp:View>
                    <asp:View ID="View8" runat="server">
                        <table>
                            <tr>
                                <td><asp:Label ID="lblSupplierPurchaseDocumentTypeCode" runat="server" Text="|ServiceZoneSupplierPurchaseDocumentTypeCode" /></td>
                                <td><asp:DropDownList ID="ddlSupplierPurchaseDocumentType" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblSupplierReceiptDocumentTypeCode" runat="server" Text="|ServiceZoneSupplierReceiptDocumentTypeCode" /></td>
                                <td><asp:DropDownList ID="ddlSupplierReceiptDocumentType" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblSupplierPaymentOrderDocumentTypeCode" runat="server" Text="|ServiceZoneSupplierPaymentOrderDocumentTypeCode" /></td>
                                <td><asp:DropDownList ID="ddlSupplierPaymentOrderDocumentTypeCode" runat="server" /></td>
                            </tr>
                        </table>
                    </asp:View>
                    <asp:View ID="View9" runat="server">
                        <table>
                            <tr id="TRRetailOrderDocumentTypeCode" runat="server">
                                <td><asp:Label ID="lblRetailOrderDocumentTypeCode" runat="server" Text="|ServiceZoneRetailOrderDocumentTypeCode" /></td>
                                <td><asp:DropDownList ID="ddlRetailOrderDocumentType" runat="server" /></td>
                            </tr>
                            <tr id="TRSupplierOrderDocumentTypeCode" runat="server">
                                <td><asp:Label ID="lblSupplierOrderDocumentTypeCode" runat="server" Text="|ServiceZoneSupplierOrderDocumentTypeCode" /></td>
                                <td><asp:DropDownList ID="ddlSupplierOrderDocumentType" runat="server" /></td>
                            </tr>
                            <tr id="TRInternalRequisitionConvertionDocumentTypeCode" runat="server">
                                <td><asp:Label ID="lblInternalRequisitionConvertionDocumentTypeCode" runat="server" Text="|ServiceZoneInternalRequisitionConvertionDocumentTypeCode" /></td>
                                <td><asp:DropDownList ID="ddlInternalRequisitionConvertionDocumentTypeCode" runat="server" /></td>
                            </tr>
                        </table>
                    </asp:View>
                    <asp:View ID="View10" runat="server">
                        <table>
                            <tr>
                                <td><asp:Label ID="lblFabricationDocumentTypeCode" runat="server" Text="|ServiceZoneFabricationDocumentTypeCode" /></td>
                                <td><asp:DropDownList ID="ddlFabricationDocumentType" runat="server" /></td>
                            </tr>
                        </table>
                    </asp:View>
                    <asp:View ID="View14" runat="server">
                        <table>
                            <tr>
                                <td><asp:Label ID="lblBudgetingDocumentTypeCode" runat="server" Text="|ServiceZoneBudgetingDocumentTypeCode" /></td>
                                <td><asp:DropDownList ID="ddlBudgetingDocumentType" runat="server" /></td>
                            </tr>
                        </table>
                    </asp:View>
                </asp:MultiView>
            </asp:View>
            <asp:View ID="View2" runat="server">
                <table>
                    <tr id="TREACCode" runat="server">
                        <td><asp:Label ID="lblEACCode" runat="server" Text="|ServiceZoneEACCode" /></td>
                        <td><asp:TextBox ID="txtEACCode" runat="server" /><asp:RequiredFieldValidator ID="rfvEACCode" runat="server" ControlToValidate="txtEACCode" Text="*" Display="Dynamic" /><asp:RangeValidator ID="rvEACCode" runat="server" ControlToValidate="txtEACCode" Type="Integer" MinimumValue="0" MaximumValue="99999" Text="*" Display="Dynamic" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblDocumentsHeader" runat="server" Text="|ServiceZoneDocumentsHeader" /></td>
                        <td><asp:TextBox ID="txtDocumentsHeader" runat="server" TextMode="MultiLine" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblDocumentsFooter" runat="server" Text="|ServiceZoneDocumentsFooter" /></td>
                        <td><asp:TextBox ID="txtDocumentsFooter" runat="server" TextMode="MultiLine" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblReportsHeader" runat="server" Text="|ServiceZoneReportsHeader" /></td>
                        <td><asp:TextBox ID="txtReportsHeader" runat="server" TextMode="MultiLine" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblReportsFooter" runat="server" Text="|ServiceZoneReportsFooter" /></td>
                        <td><asp:TextBox ID="txtReportsFooter" runat="server" TextMode="MultiLine" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblLegalInformationOnCreditDocuments" runat="server" Text="|ServiceZoneLegalInformationOnCreditDocuments" /></td>
                        <td><asp:TextBox ID="txtLegalInformationOnCreditDocuments" runat="server" TextMode="MultiLine" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblLegalInformationOnStandardDocuments" runat="server" Text="|ServiceZoneLegalInformationOnStandardDocuments" /></td>
                        <td><asp:TextBox ID="txtLegalInformationOnStandardDocuments" runat="server" TextMode="MultiLine" /></td>
                    </tr>
                    <tr id="TRCVOfflineDocumentsFooter" runat="server">
                        <td><asp:Label ID="lblCVOfflineDocumentsFooter" runat="server" Text="|ServiceZoneCVOfflineDocumentsFooter" /></td>
                        <td><asp:TextBox ID="txtCVOfflineDocumentsFooter" runat="server" TextMode="MultiLine" /></td>
                    </tr>
                </table>
            </asp:View>
            <asp:View ID="View20" runat="server">
                <table>
                    <tr>
                        <td><asp:Label ID="lblCVAddressCode" runat="server" Text="|ServiceZoneCVAddressCode" /></td>
                        <td><asp:TextBox ID="txtCVAddressCode" runat="server" /><asp:RequiredFieldValidator ID="rfvCVAddressCode" runat="server" ControlToValidate="txtCVAddressCode" Text="*" Display="Dynamic" /><asp:RegularExpressionValidator ID="reCVAddressCode" runat="server" ControlToValidate="txtCVAddressCode" Text="*" Display="Dynamic" /><asp:HyperLink ID="hlCVAddressCode" runat="server" Target="_blank"><asp:Image ID="imgCVAddressCode" runat="server" /></asp:HyperLink></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblCVAddressDetail" runat="server" Text="|ServiceZoneCVAddressDetail" /></td>
                        <td><asp:TextBox ID="txtCVAddressDetail" runat="server" /><asp:RequiredFieldValidator ID="rfvCVAddressDetail" runat="server" ControlToValidate="txtCVAddressDetail" Text="*" Display="Dynamic" /><asp:CustomValidator ID="cvCVAddressDetail" runat="server" ControlToValidate="txtCVAddressDetail" Text="*" Display="Dynamic" /></td>
                    </tr>
                </table>
            </asp:View>
            <asp:View ID="View3" runat="server">
                <uc:wucTabView ID="wucTVWorkingMode" runat="server" />
                <asp:MultiView ID="MVWorkingMode" runat="server" ActiveViewIndex="0">
                    <asp:View ID="View18" runat="server">
                        <table>
                            <tr>
                                <td><asp:Label ID="lblRetailReturnToDefaultDocumentType" runat="server" Text="|ServiceZoneRetailReturnToDefaultDocumentType" /></td>
                                <td><asp:CheckBox ID="cbRetailReturnToDefaultDocumentType" runat="server" /></td>
                            </tr>
                            <tr id="TRSupplierReturnToDefaultDocumentType" runat="server">
                                <td><asp:Label ID="lblSupplierReturnToDefaultDocumentType" runat="server" Text="|ServiceZoneSupplierReturnToDefaultDocumentType" /></td>
                                <td><asp:CheckBox ID="cbSupplierReturnToDefaultDocumentType" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblForceEntityIntroductionOnDocuments" runat="server" Text="|ServiceZoneForceEntityIntroductionOnDocuments" /></td>
                                <td><asp:CheckBox ID="cbForceEntityIntroductionOnDocuments" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblPaymentConditionCode" runat="server" Text="|ServiceZonePaymentConditionCode" /></td>
                                <td><asp:DropDownList ID="ddlPaymentCondition" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblArticleListType" runat="server" Text="|ServiceZoneArticleListType" /></td>
                                <td><asp:DropDownList ID="ddlArticleListType" runat="server"><asp:ListItem Value="0" Text="|ServiceZoneArticleListTypeAllAvailableExceptSelected" /><asp:ListItem Value="1" Text="|ServiceZoneArticleListTypeAllBlockedExceptSelected" /></asp:DropDownList></td>
                            </tr>
                            <tr id="TREndOfDayType" runat="server">
                                <td><asp:Label ID="lblEndOfDayType" runat="server" Text="|ServiceZoneEndOfDayType" /></td>
                                <td><asp:DropDownList ID="ddlEndOfDayType" runat="server" /></td>
                            </tr>
                        </table>
                    </asp:View>
                    <asp:View ID="View19" runat="server">
                        <uc:wucTabView ID="wucTVWorkingModePOS" runat="server" />
                        <asp:MultiView ID="MVWorkingModePOS" runat="server" ActiveViewIndex="0">
                            <asp:View ID="View21" runat="server">
                                <table>
                                    <tr id="TRPOSReturnToDefaultDocumentType" runat="server">
                                        <td><asp:Label ID="lblPOSResturnToDefaultDocumentType" runat="server" Text="|ServiceZonePOSResturnToDefaultDocumentType" /></td>
                                        <td><asp:CheckBox ID="cbPOSResturnToDefaultDocumentType" runat="server" /></td>
                                    </tr>
                                    <tr id="TRPOSAllowArticlesWithoutCategory" runat="server">
                                        <td><asp:Label ID="lblPOSAllowArticlesWithoutCategory" runat="server" Text="|ServiceZonePOSAllowArticlesWithoutCategory" /></td>
                                        <td><asp:CheckBox ID="cbPOSAllowArticlesWithoutCategory" runat="server" /></td>
                                    </tr>
                                    <tr id="TRPOSUseCustomButtons" runat="server">
                                        <td><asp:Label ID="lblPOSUseCustomButtons" runat="server" Text="|ServiceZonePOSUseCustomButtons" /></td>
                                        <td><asp:CheckBox ID="cbPOSUseCustomButtons" runat="server" /></td>
                                    </tr>
                                    <tr id="TRServiceZoneIgnorePMSCreditLimit" runat="server">
                                        <td><asp:Label ID="lblIgnorePMSCreditLimit" runat="server" Text="|ServiceZoneIgnorePMSCreditLimit" /></td>
                                        <td><asp:CheckBox ID="cbIgnorePMSCreditLimit" runat="server" /></td>
                                    </tr>
                                    <tr id="TRGroupArticlesBeforePayment" runat="server">
                                        <td><asp:Label ID="lblGroupArticlesBeforePayment" runat="server" Text="|ServiceZoneGroupArticlesBeforePayment" /></td>
                                        <td><asp:CheckBox ID="cbGroupArticlesBeforePayment" runat="server" /></td>
                                    </tr>
                                    <tr id="TRShowIngredientsWindowAfterArticlesListClick" runat="server">
                                        <td><asp:Label ID="lblPOSShowIngredientsWindowAfterArticleClickInArticlesList" runat="server" Text="|POSShowIngredientsWindowAfterArticleClickInArticlesList" /></td>
                                        <td><asp:CheckBox ID="cbPOSShowIngredientsWindowAfterArticleClickInArticlesList" runat="server" /></td>
                                    </tr>
                                    <tr id="TRGPOSShowDetailsQuantity" runat="server">
                                        <td><asp:Label ID="lblPOSShowDetailsQuantity" runat="server" Text="|ServiceZoneWorkingModeShowDetailsQuantityTotal" /></td>
                                        <td><asp:CheckBox ID="cbPOSShowDetailsQuantityTotal" runat="server" /></td>
                                    </tr>
                                    <tr id="TRGPOSUseSubsy" runat="server">
                                        <td><asp:Label ID="lblPOSUseSubFamiliesOrSubCategories" runat="server" Text="|ServiceZoneWorkingModeUseSubFamiliesOrSubCategories" /></td>
                                        <td><asp:CheckBox ID="cbPOSUseSubFamiliesOrSubCategories" runat="server" /></td>
                                    </tr>
                                </table>
                            </asp:View>
                            <asp:View ID="View22" runat="server">
                                <table>
                                    <tr id="TRPOSFamiliesSortOrder" runat="server">
                                        <td><asp:Label ID="lblPOSFamiliesSortOrder" runat="server" Text="|ServiceZonePOSFamiliesSortOrder" /></td>
                                        <td><asp:DropDownList ID="ddlPOSFamiliesSortOrder" runat="server"><asp:ListItem Value="0" Text="|POSFamiliesSortOrderCode" /><asp:ListItem Value="1" Text="|POSFamiliesSortOrderDesignation" /></asp:DropDownList></td>
                                    </tr>
                                    <tr id="TRPOSArticlesSortOrder" runat="server">
                                        <td><asp:Label ID="lblPOSArticlesSortOrder" runat="server" Text="|ServiceZonePOSArticlesSortOrder" /></td>
                                        <td><asp:DropDownList ID="ddlPOSArticlesSortOrder" runat="server"><asp:ListItem Value="0" Text="|POSArticlesSortOrderCode" /><asp:ListItem Value="1" Text="|POSArticlesSortOrderDesignation" /></asp:DropDownList></td>
                                    </tr>
                                    <tr id="TRPOSArticleExtrasSortOrder" runat="server">
                                        <td><asp:Label ID="lblPOSArticleExtrasSortOrder" runat="server" Text="|ServiceZonePOSArticleExtrasSortOrder" /></td>
                                        <td><asp:DropDownList ID="ddlPOSArticleExtrasSortOrder" runat="server"><asp:ListItem Value="0" Text="|POSArticleExtrasSortOrderCode" /><asp:ListItem Value="1" Text="|POSArticleExtrasSortOrderDesignation" /></asp:DropDownList></td>
                                    </tr>
                                    <tr id="TRPOSArticleHoldsSortOrder" runat="server">
                                        <td><asp:Label ID="lblPOSArticleHoldsSortOrder" runat="server" Text="|ServiceZonePOSArticleHoldsSortOrder" /></td>
                                        <td><asp:DropDownList ID="ddlPOSArticleHoldsSortOrder" runat="server"><asp:ListItem Value="0" Text="|POSArticleHoldsSortOrderCode" /><asp:ListItem Value="1" Text="|POSArticleHoldsSortOrderDesignation" /></asp:DropDownList></td>
                                    </tr>
                                    <tr id="TRPOSArticleDescriptivesSortOrder" runat="server">
                                        <td><asp:Label ID="lblPOSArticleDescriptivesSortOrder" runat="server" Text="|ServiceZonePOSArticleDescriptivesSortOrder" /></td>
                                        <td><asp:DropDownList ID="ddlPOSArticleDescriptivesSortOrder" runat="server"><asp:ListItem Value="0" Text="|POSArticleDescriptivesSortOrderCode" /><asp:ListItem Value="1" Text="|POSArticleDescriptivesSortOrderDesignation" /></asp:DropDownList></td>
                                    </tr>
                                </table>
                            </asp:View>
                            <asp:View ID="View23" runat="server">
                                <table>
                                    <tr id="TRTipSuggestion" runat="server">
                                        <td><asp:Label ID="lblPOSTipSuggestion" runat="server" /></td>
                                        <td><asp:CheckBox ID="cbPOSTipSuggestion" runat="server" /></td>
                                    </tr>
                                    <tr id="TRTipSuggestionPercentage" runat="server">
                                        <td><asp:Label ID="lblPOSTipSuggestionPercentage" runat="server" /></td>
                                        <td><asp:TextBox ID="txtTipSuggestionPercentage" runat="server" /><uc:wucNumericUpDown ID="wucNUDTipSuggestionPercentage" runat="server" ControlToUpdate="txtTipSuggestionPercentage" /><asp:RequiredFieldValidator ID="rfvTipSuggestionPercentage" runat="server" ControlToValidate="txtTipSuggestionPercentage" Text="*" Display="Dynamic" /><asp:RegularExpressionValidator ID="revTipSuggestionPercentage" runat="server" ControlToValidate="txtTipSuggestionPercentage" Text="*" Display="Dynamic" /></td>
                                    </tr>
                                    <tr>
                                        <td><asp:Label ID="lblTipSuggestionMinimumTotalValueToApply" runat="server" /></td>
                                        <td><asp:TextBox ID="txtTipSuggestionMinimumTotalValueToApply" runat="server" /><asp:RequiredFieldValidator ID="rfvtxtTipSuggestionMinimumTotalValueToApply" runat="server" ControlToValidate="txtTipSuggestionMinimumTotalValueToApply" Text="*" Display="Dynamic" /><asp:RegularExpressionValidator ID="revtxtTipSuggestionMinimumTotalValueToApply" runat="server" ControlToValidate="txtTipSuggestionMinimumTotalValueToApply" Text="*" Display="Dynamic" /></td>
                                    </tr>
                                    <tr>
                                        <td><asp:Label ID="lblPOSTipText" runat="server" /></td>
                                        <td><asp:TextBox ID="txtPOSTipText" runat="server" /></td>
                                    </tr>
                                    <tr>
                                        <td><asp:Label ID="lblPOSTipSuggestionText" runat="server" /></td>
                                        <td><asp:TextBox ID="txtPOSTipSuggestionText" runat="server" /></td>
                                    </tr>
                                    <tr>
                                        <td><asp:Label ID="lblPOSTipTotalWithSugestionText" runat="server" /></td>
                                        <td><asp:TextBox ID="txtPOSTipTotalWithSugestionText" runat="server" /></td>
                                    </tr>
                                </table>
                            </asp:View>
                        </asp:MultiView>
                    </asp:View>
                </asp:MultiView>
            </asp:View>
            <asp:View ID="View4" runat="server">
                <table><tr><td><asp:Label ID="lblTax" runat="server" Text="|ServiceZoneTaxFee" /></td><td><asp:Label ID="lblRate" runat="server" Text="|ServiceZoneTaxFeeRate" /></td></tr></table>
                <asp:Panel ID="panel1" runat="server">
                    <asp:UpdatePanel ID="UpdatePanel2" runat="server">
                        <ContentTemplate>
                            <table id="TABLETaxOnServiceZoneList" runat="server"></table>
                        </ContentTemplate>
                    </asp:UpdatePanel>
                </asp:Panel>
            </asp:View>
            <asp:View ID="View5" runat="server">
                <table>
                    <tr>
                        <td><asp:Label ID="lblEndOfDayReportArticlePrinterCopies" runat="server" Text="|ServiceZoneEndOfDayReportArticlePrinterCopies" /></td>
                        <td><asp:TextBox ID="txtEndOfDayReportArticlePrinterCopies" runat="server" /><uc:wucNumericUpDown ID="wucNUDEndOfDayReportArticlePrinterCopies" runat="server" ControlToUpdate="txtEndOfDayReportArticlePrinterCopies" /><asp:RequiredFieldValidator ID="rfvEndOfDayReportArticlePrinterCopies" runat="server" ControlToValidate="txtEndOfDayReportArticlePrinterCopies" Text="*" Display="Dynamic" /><asp:RangeValidator ID="rvEndOfDayReportArticlePrinterCopies" runat="server" ControlToValidate="txtEndOfDayReportArticlePrinterCopies" Type="Integer" MinimumValue="0" MaximumValue="99" Text="*" Display="Dynamic" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblEndOfDayReportFamilyPrinterCopies" runat="server" Text="|ServiceZoneEndOfDayReportFamilyPrinterCopies" /></td>
                        <td><asp:TextBox ID="txtEndOfDayReportFamilyPrinterCopies" runat="server" /><uc:wucNumericUpDown ID="wucNUDEndOfDayReportFamilyPrinterCopies" runat="server" ControlToUpdate="txtEndOfDayReportFamilyPrinterCopies" /><asp:RequiredFieldValidator ID="rfvEndOfDayReportFamilyPrinterCopies" runat="server" ControlToValidate="txtEndOfDayReportFamilyPrinterCopies" Text="*" Display="Dynamic" /><asp:RangeValidator ID="rvEndOfDayReportFamilyPrinterCopies" runat="server" ControlToValidate="txtEndOfDayReportFamilyPrinterCopies" Type="Integer" MinimumValue="0" MaximumValue="99" Text="*" Display="Dynamic" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblEndOfDayReportTerminalCashFlowPrinterCopies" runat="server" Text="|ServiceZoneEndOfDayReportTerminalCashFlowPrinterCopies" /></td>
                        <td><asp:TextBox ID="txtEndOfDayReportTerminalCashFlowPrinterCopies" runat="server" /><uc:wucNumericUpDown ID="wucNUDEndOfDayReportTerminalCashFlowPrinterCopies" runat="server" ControlToUpdate="txtEndOfDayReportTerminalCashFlowPrinterCopies" /><asp:RequiredFieldValidator ID="rfvEndOfDayReportTerminalCashFlowPrinterCopies" runat="server" ControlToValidate="txtEndOfDayReportTerminalCashFlowPrinterCopies" Text="*" Display="Dynamic" /><asp:RangeValidator ID="rvEndOfDayReportTerminalCashFlowPrinterCopies" runat="server" ControlToValidate="txtEndOfDayReportTerminalCashFlowPrinterCopies" Type="Integer" MinimumValue="0" MaximumValue="99" Text="*" Display="Dynamic" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblEndOfDayReportTotalsByDayPrinterCopies" runat="server" Text="|ServiceZoneEndOfDayReportTotalsByDayPrinterCopies" /></td>
                        <td><asp:TextBox ID="txtEndOfDayReportTotalsByDayPrinterCopies" runat="server" /><uc:wucNumericUpDown ID="wucNUDEndOfDayReportTotalsByDayPrinterCopies" runat="server" ControlToUpdate="txtEndOfDayReportTotalsByDayPrinterCopies" /><asp:RequiredFieldValidator ID="rfvEndOfDayReportTotalsByDayPrinterCopies" runat="server" ControlToValidate="txtEndOfDayReportTotalsByDayPrinterCopies" Text="*" Display="Dynamic" /><asp:RangeValidator ID="rvEndOfDayReportTotalsByDayPrinterCopies" runat="server" ControlToValidate="txtEndOfDayReportTotalsByDayPrinterCopies" Type="Integer" MinimumValue="0" MaximumValue="99" Text="*" Display="Dynamic" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblEndOfDayReportTotalsByPaymentTypesPrinterCopies" runat="server" Text="|ServiceZoneEndOfDayReportTotalsByPaymentTypesPrinterCopies" /></td>
                        <td><asp:TextBox ID="txtEndOfDayReportTotalsByPaymentTypesPrinterCopies" runat="server" /><uc:wucNumericUpDown ID="wucNUDEndOfDayReportTotalsByPaymentTypesPrinterCopies" runat="server" ControlToUpdate="txtEndOfDayReportTotalsByPaymentTypesPrinterCopies" /><asp:RequiredFieldValidator ID="rfvEndOfDayReportTotalsByPaymentTypesPrinterCopies" runat="server" ControlToValidate="txtEndOfDayReportTotalsByPaymentTypesPrinterCopies" Text="*" Display="Dynamic" /><asp:RangeValidator ID="rvEndOfDayReportTotalsByPaymentTypesPrinterCopies" runat="server" ControlToValidate="txtEndOfDayReportTotalsByPaymentTypesPrinterCopies" Type="Integer" MinimumValue="0" MaximumValue="99" Text="*" Display="Dynamic" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblEndOfDayReportTotalsByHoursPrinterCopies" runat="server" Text="|ServiceZoneEndOfDayReportTotalsByHoursPrinterCopies" /></td>
                        <td><asp:TextBox ID="txtEndOfDayReportTotalsByHoursPrinterCopies" runat="server" /><uc:wucNumericUpDown ID="wucNUDEndOfDayReportTotalsByHoursPrinterCopies" runat="server" ControlToUpdate="txtEndOfDayReportTotalsByHoursPrinterCopies" /><asp:RequiredFieldValidator ID="rfvEndOfDayReportTotalsByHoursPrinterCopies" runat="server" ControlToValidate="txtEndOfDayReportTotalsByHoursPrinterCopies" Text="*" Display="Dynamic" /><asp:RangeValidator ID="rvEndOfDayReportTotalsByHoursPrinterCopies" runat="server" ControlToValidate="txtEndOfDayReportTotalsByHoursPrinterCopies" Type="Integer" MinimumValue="0" MaximumValue="99" Text="*" Display="Dynamic" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblEndOfDayReportTotalsBySalesPersonsPrinterCopies" runat="server" Text="|ServiceZoneEndOfDayReportTotalsByUsersPrinterCopies" /></td>
                        <td><asp:TextBox ID="txtEndOfDayReportTotalsBySalesPersonsPrinterCopies" runat="server" /><uc:wucNumericUpDown ID="wucNUDEndOfDayReportTotalsBySalesPersonsPrinterCopies" runat="server" ControlToUpdate="txtEndOfDayReportTotalsBySalesPersonsPrinterCopies" /><asp:RequiredFieldValidator ID="rfvEndOfDayReportTotalsBySalesPersonsPrinterCopies" runat="server" ControlToValidate="txtEndOfDayReportTotalsBySalesPersonsPrinterCopies" Text="*" Display="Dynamic" /><asp:RangeValidator ID="rvEndOfDayReportTotalsBySalesPersonsPrinterCopies" runat="server" ControlToValidate="txtEndOfDayReportTotalsBySalesPersonsPrinterCopies" Type="Integer" MinimumValue="0" MaximumValue="99" Text="*" Display="Dynamic" /></td>
                    </tr>
                </table>
            </asp:View>
            <asp:View ID="View11" runat="server">
                <table>
                    <tr>
                        <td><asp:Label ID="lblWorkWithTables" runat="server" Text="|ServiceZoneWorkWithTables" /></td>
                        <td><asp:CheckBox ID="cbWorkWithTables" runat="server" AutoPostBack="true" OnCheckedChanged="cbWorkWithTables_CheckedChanged" /></td>
                    </tr>
                    <tr id="TRPMSInterface" runat="server">
                        <td><asp:Label ID="lblPMSInterface" runat="server" Text="|ServiceZonePMSInterface" /></td>
                        <td><asp:DropDownList ID="ddlPMSInterface" runat="server" /></td>
                    </tr>
                </table>
                <table id="TABLEFB" runat="server">
                    <tr>
                        <td>
                            <uc:wucTabView ID="wucTVFoodAndBeverage" runat="server" />
                            <asp:MultiView ID="MVFoodAndBeverage" runat="server" ActiveViewIndex="0">
                                <asp:View ID="View12" runat="server">
                                    <table>
                                        <tr>
                                            <td><asp:Label ID="lblCanUseTableSplits" runat="server" Text="|ServiceZoneCanUseTableSplits" /></td>
                                            <td><asp:CheckBox ID="cbCanUseTableSplits" runat="server" /></td>
                                        </tr>
                                        <tr>
                                            <td><asp:Label ID="lblLockTablesToUsersThatOpened" runat="server" Text="|ServiceZoneLockTablesToUsersThatOpened" /></td>
                                            <td><asp:CheckBox ID="cbLockTablesToUsersThatOpened" runat="server" /></td>
                                        </tr>
                                        <tr>
                                            <td><asp:Label ID="lblAlwaysAskForGuestCard" runat="server" Text="|ServiceZoneAlwaysAskForGuestCard" /></td>
                                            <td><asp:CheckBox ID="cbAlwaysAskForGuestCard" runat="server" /></td>
                                        </tr>
                                        <tr>
                                            <td><asp:Label ID="lblRequestPax" runat="server" Text="|ServiceZoneRequestPax" /></td>
                                            <td><asp:DropDownList ID="ddlRequestPax" runat="server" /></td>
                                        </tr>
                                        <tr>
                                            <td><asp:Label ID="lblRequestBeeperNumber" runat="server" Text="|ServiceZoneRequestBeeperNumber" /></td>
                                            <td><asp:DropDownList ID="ddlRequestBeeperNumber" runat="server" /></td>
                                        </tr>
                                        <tr>
                                            <td><asp:Label ID="lblNumberOfSeats" runat="server" Text="|ServiceZoneNumberOfSeats" /></td>
                                            <td><asp:TextBox ID="txtNumberOfSeats" runat="server" /><uc:wucNumericUpDown ID="wucNUDNumberOfSeats" runat="server" ControlToUpdate="txtNumberOfSeats" /><asp:RequiredFieldValidator ID="rfvNumberOfSeats" runat="server" ControlToValidate="txtNumberOfSeats" Text="*" Display="Dynamic" /><asp:RangeValidator ID="rvNumberOfSeats" runat="server" ControlToValidate="txtNumberOfSeats" Type="Integer" MinimumValue="0" MaximumValue="9999" Text="*" Display="Dynamic" /></td>
                                        </tr>
                                        <tr>
                                            <td><asp:Label ID="lblAfterRequestPrinting" runat="server" Text="|ServiceZoneAfterRequestPrinting" /></td>
                                            <td><asp:DropDownList ID="ddlAfterRequestPrinting" runat="server" /></td>
                                        </tr>
                                        <tr>
                                            <td><asp:Label ID="lblEndOfDayWithOpenTables" runat="server" Text="|ServiceZoneEndOfDayWithOpenTables" /></td>
                                            <td><asp:CheckBox ID="cbEndOfDayWithOpenTables" runat="server" /></td>
                                        </tr>
                                    </table>
                                </asp:View>
                                <asp:View ID="View15" runat="server">
                                    <table>
                                        <tr>
                                            <td><asp:Label ID="lblShowLastEntityDeliveryOrder" runat="server" Text="|ServiceZoneTabFoodAndBeverageDeliveryShowLastEntityOrder" /></td>
                                            <td><asp:CheckBox ID="cbShowLastEntityDeliveryOrder" runat="server" /></td>
                                        </tr>
                                    </table>
                                </asp:View>
                                <asp:View ID="View13" runat="server">
                                    <table>
                                        <tr>
                                            <td><asp:Label ID="lblPrintRequestCancelTicket" runat="server" Text="|ServiceZonePrintRequestCancelTicket" /></td>
                                            <td><asp:CheckBox ID="cbPrintRequestCancelTicket" runat="server" /></td>
                                        </tr>
                                        <tr>
                                            <td><asp:Label ID="lblPrintRequestTransferTicket" runat="server" Text="|ServiceZonePrintRequestTransferTicket" /></td>
                                            <td><asp:CheckBox ID="cbPrintRequestTransferTicket" runat="server" /></td>
                                        </tr>
                                        <tr>
                                            <td><asp:Label ID="lblRequestPrintType" runat="server" Text="|ServiceZoneRequestPrintType" /></td>
                                            <td><asp:DropDownList ID="ddlRequestPrintType" runat="server" /></td>
                                        </tr>
                                        <tr>
                                            <td><asp:Label ID="lblBillAndDocumentsPrintType" runat="server" Text="|ServiceZoneBillAndDocumentsPrintType" /></td>
                                            <td><asp:DropDownList ID="ddlBillAndDocumentsPrintType" runat="server" /></td>
                                        </tr>
                                        <tr>
                                            <td><asp:Label ID="lblTransfersReportName" runat="server" Text="|ServiceZoneTransfersReportName" /></td>
                                            <td><asp:DropDownList ID="ddlTransfersReportName" runat="server" /></td>
                                        </tr>
                                    </table>
                                </asp:View>
                            </asp:MultiView>
                            <uc:wucButton ID="wucButtonTables" Text="|ServiceZoneButtonTables" runat="server" />
                            <uc:wucButton ID="wucButtonMealSchedule" Text="|ServiceZoneButtonMealSchedule" runat="server" />
                        </td>
                    </tr>
                </table>
            </asp:View>
        </asp:MultiView>
        <asp:UpdatePanel ID="UpdatePanel3" runat="server">
            <ContentTemplate>
                <uc:wucButton ID="wucButtonArticles" Text="|ServiceZoneButtonArticles" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
        <div class="cButtons">
            <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
            <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" />
        </div>
    </form>
</body>
</html>
