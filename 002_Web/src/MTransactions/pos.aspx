<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MTransactions.POS" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta http-equiv="X-UA-Compatible" content="IE=edge" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="Scriptmanager1" runat="server" />
        <asp:UpdatePanel ID="PanelTitleBarInfo" runat="server" UpdateMode="Conditional">
            <ContentTemplate>
                <div id="PanelTitleSystemDate" runat="server"></div>
                <div id="PanelTitleTerminalInfo" runat="server"></div>
                <div id="PanelTitleUserInfo" runat="server"></div>
                <asp:TextBox ID="txtUID" runat="server" style="display: none" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdatePanel ID="PanelSystemButtonsSubBars" runat="server" UpdateMode="Conditional">
            <ContentTemplate>
                <div id="divTotalsByDayReport" runat="server"><asp:Label ID="lblTotalsByDayReport" runat="server" Text="|POSTotalsByDayReport" /></div>
                <div id="divArticlesReport" runat="server"><asp:Label ID="lblArticlesReport" runat="server" Text="|POSArticleReport" /></div>
                <div id="divFamiliesReport" runat="server"><asp:Label ID="lblFamiliesReport" runat="server" Text="|POSFamilyReport" /></div>
                <div id="divUsersReport" runat="server"><asp:Label ID="lblUsersReport" runat="server" Text="|POSButtonUserTotals" /></div>
                <div id="divTerminalCashFlowReport" runat="server"><asp:Label ID="lblTerminalCashFlowReport" runat="server" Text="|POSTerminalCashFlowReport" /></div>
                <div id="divPOSButtonPaymentTypesReport" runat="server"><asp:Label ID="lblPOSButtonPaymentTypesReport" runat="server" Text="|POSButtonPaymentTypesReport" /></div>
                <div id="divPOSButtonHoursTotalsReport" runat="server"><asp:Label ID="lblPOSButtonHoursTotalsReport" runat="server" Text="|POSButtonHoursTotalsReport" /></div>
            <asp:Label ID="lblTablesTitle" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdatePanel ID="PanelSystemButtonsBar" runat="server" UpdateMode="Conditional">
            <ContentTemplate>
                <div id="divPOSButtonPaymentWithPrint" runat="server"><asp:Label ID="lblPOSButtonPaymentWithPrint" runat="server" Text="|POSButtonPaymentWithPrint" /></div>
                <div id="divPOSButtonPaymentWithoutPrint" runat="server"><asp:Label ID="lblPOSButtonPaymentWithoutPrint" runat="server" Text="|POSButtonPaymentWithoutPrint" /></div>
                <div id="divPOSButtonReprintDocument" runat="server"><asp:Label ID="lblPOSButtonReprintDocument" runat="server" Text="|POSButtonReprintDocument" /></div>
                <div id="divPOSButtonPreviewDocument" runat="server"><asp:Label ID="lblPOSButtonPreviewDocument" runat="server" Text="|POSButtonPreviewDocument" /></div>
                <div id="divPOSButtonCreditDocument" runat="server"><asp:Label ID="lblPOSButtonCreditDocument" runat="server" Text="|POSButtonCreditDocument" /></div>
                <div id="divPOSSendToPMS" runat="server"><asp:Label ID="lblPOSSendToPMS" runat="server" /></div>
                <div id="divPOSButtonSendOrder" runat="server"><asp:Label ID="lblPOSButtonSendOrder" runat="server" Text="|POSButtonSendOrder" /></div>
                <div id="divPOSButtonCancelOrder" runat="server"><asp:Label ID="lblPOSButtonCancelOrder" runat="server" Text="|POSButtonCancelOrder" /></div>
                <div id="divPOSButtonTransferOrder" runat="server"><asp:Label ID="lblPOSButtonTransferOrder" runat="server" Text="|POSButtonTransferOrder" /></div>
                <div id="divPOSButtonBill" runat="server"><asp:Label ID="lblPOSButtonBill" runat="server" Text="|POSButtonBill" /></div>
                <div id="divPOSButtonDescriptives" runat="server"><asp:Label ID="lblPOSButtonDescriptives" runat="server" Text="|POSButtonDescriptives" /></div>
                <div id="divPOSButtonSeparator" runat="server"><asp:Label ID="Label1" runat="server" Text="|POSButtonSeparator" /></div>
                <div id="divPOSButtonFire" runat="server"><asp:Label ID="Label6" runat="server" Text="|POSButtonFire" /></div>
                <div id="divPOSButtonExtras" runat="server"><asp:Label ID="lblPOSButtonExtras" runat="server" Text="|POSButtonExtras" /></div>
                <div id="divPOSButtonHolds" runat="server"><asp:Label ID="lblPOSButtonHolds" runat="server" Text="|POSButtonHolds" /></div>
                <div id="divPOSButtonPax" runat="server"><asp:Label ID="lblPOSButtonPax" runat="server" Text="|POSButtonPax" /></div>
                <div id="divPOSButtonGuest" runat="server"><asp:Label ID="lblPOSButtonGuest" runat="server" Text="|POSGuest" /></div>
                <div id="divPOSDocumentsOnHold" runat="server"><asp:Label ID="lblPOSDocumentsOnHold" runat="server" Text="|POSDocumentsOnHold" /></div>
                <div id="divPOSImportDocuments" runat="server"><asp:Label ID="lblPOSImportDocuments" runat="server" Text="|POSImportDocuments" /></div>
                <div id="divPOSPutDocumentOnHold" runat="server"><asp:Label ID="lblPOSPutDocumentOnHold" runat="server" Text="|POSPutDocumentOnHold" /></div>
                <div id="divPOSCheckArticleListStock" runat="server"><asp:Label ID="lblPOSCheckArticleListStock" runat="server" /></div>
                <div id="divPOSOpenCashDrawer" runat="server"><asp:Label ID="lblPOSOpenCashDrawer" runat="server" /></div>
                <div id="divPOSChangeIdiom" runat="server"><asp:Label ID="lblPOSChangeIdiom" runat="server" Text="|POSChangeIdiom" /></div>
                <div id="divPOSCashDrawerMovement" runat="server"><asp:Label ID="lblPOSCashDrawerMovement" runat="server" Text="|POSCashDrawerMovement" /></div>
                <div id="divPOSClosedDocuments" runat="server"><asp:Label ID="lblPOSClosedDocuments" runat="server" Text="|POSClosedDocuments" /></div>
                <div id="divPOSCloseTheDay" runat="server"><asp:Label ID="lblPOSCloseTheDay" runat="server" Text="|POSCloseTheDay" /></div>
                <div id="divReports" runat="server"><asp:Label ID="lblReports" runat="server" /></div>
                <div id="divPOSButtonConfiguration" runat="server"><asp:Label ID="lblPOSButtonConfiguration" runat="server" Text="|POSButtonConfiguration" /></div>
                <div id="divLogin" runat="server"><asp:Label ID="lblLogin" runat="server" Text="|POSLogin" /></div>
                <div id="divLogout" runat="server"><asp:Label ID="lblLogout" runat="server" Text="|POSLogout" /></div>
                <div id="divChangeUser" runat="server"><asp:Label ID="lblChangeUser" runat="server" Text="|POSChangeUser" /></div>
                <div id="divTerminalExit" runat="server"><asp:Label ID="lblTerminalExit" runat="server" Text="|POSTerminalExit" /></div>
                <div id="divCancelDocument" runat="server"><asp:Label ID="lblCancelDocument" runat="server" Text="|POSCancelDocument" /></div>
                <div id="divPOSButtonEditSystemButtons" runat="server"><asp:Label ID="lblPOSButtonEditSystemButtons" runat="server" /></div>
                <div id="divPOSButtonEditMode" runat="server"><asp:Label ID="lblPOSButtonEditMode" runat="server" Text="|POSButtonEditMode" /></div>
                <div id="divPOSButtonDelivery" runat="server"><asp:Label ID="lblPOSButtonDelivery" runat="server" Text="|POSButtonDelivery" /></div>
                <div id="divPOSButtonArticleSearch" runat="server"><asp:Label ID="lblPOSArticleSearch" runat="server" Text="|POSButtonArticleSearch" /></div>
                <div id="divPOSButtonReturnOfGoods" runat="server"><asp:Label ID="lblPOSButtonReturnOfGoods" runat="server" Text="|POSButtonReturnOfGoods" /></div>
                <div id="divPOSButtonPrinterRedirect" runat="server"><asp:Label ID="lblPOSButtonPrinterRedirect" runat="server" Text="|POSButtonPrinterRedirect" /></div>
            </ContentTemplate>
        </asp:UpdatePanel>
        <div id="PanelTable" runat="server">
            <div id="PanelTablesInside" runat="server">
                <asp:PlaceHolder ID="PlaceHolderEmptyTables" runat="server" />
                <asp:Label ID="lblCheckboxTablesAll" runat="server" /> <asp:Label ID="Label3" runat="server" /> <asp:Label ID="Label4" runat="server" /> <asp:Label ID="Label5" runat="server" /> <asp:Label ID="Label9" runat="server" />
            </div>
        </div>
        <div id="PanelDocument" runat="server">
            <asp:UpdatePanel ID="PanelDocumentInside" runat="server" UpdateMode="Conditional">
                <ContentTemplate>
                    <div id="PanelDocumentDocumentType" runat="server"></div>
                    <div id="PanelDocumentDocumentNumber" runat="server"></div>
                    <asp:TextBox ID="txtHaveDocumentsAfterDate" runat="server" style="display: none" />
                    <asp:CheckBox ID="chkPanelDocumentStockControlByBatch" runat="server" style="display: none" />
                    <asp:TextBox ID="txtSignDocuments" runat="server" style="display: none" />
                    <asp:TextBox ID="txtIdiomID" runat="server" style="display: none" />
                </ContentTemplate>
            </asp:UpdatePanel>
        </div>
        <div id="PanelEntity" runat="server">
            <asp:UpdatePanel ID="PanelEntityInside" runat="server" UpdateMode="Conditional">
                <ContentTemplate>
                    <div id="PanelEntityCustomerName" runat="server"></div>
                    <div id="PanelEntityNIF" runat="server"></div>
                </ContentTemplate>
            </asp:UpdatePanel>
        </div>
        <asp:UpdatePanel ID="PanelTotalInside" runat="server" UpdateMode="Conditional">
            <ContentTemplate>
                <div id="PanelTotalTotal" runat="server"></div>
                <div id="PanelTotalSelected" runat="server"></div>
                <div id="PanelTotalCurrency" runat="server"></div>
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdatePanel ID="PanelOrdersInside" runat="server" UpdateMode="Conditional">
            <ContentTemplate>
                <asp:PlaceHolder ID="PlaceHolder1" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdatePanel ID="PanelOrdersInside2" runat="server" UpdateMode="Conditional">
            <ContentTemplate>
                <div style="display: none">
                    <asp:TextBox ID="txtArticleValue" runat="server" />
                    <asp:TextBox ID="txtDocumentHeaderID" runat="server" />
                    <asp:TextBox ID="txtDocumentDetailsJson" runat="server" />
                    <asp:TextBox ID="txtScaleWeight" runat="server" />
                    <asp:TextBox ID="txtTableNumber" runat="server" />
                    <asp:TextBox ID="txtSplitNumber" runat="server" />
                    <asp:TextBox ID="txtFolioNumber" runat="server" />
                    <asp:TextBox ID="txtPMSID" runat="server" />
                    <asp:TextBox ID="txtPBAnswer" runat="server" />
                    <asp:TextBox ID="txtJSON" runat="server" />
                    <asp:LinkButton ID="lnkTryChangeUser" runat="server" />
                    <asp:LinkButton ID="lnkLogout" runat="server" />
                    <asp:LinkButton ID="lnkExitDocument" runat="server" OnClick="lnkExitDocument_Click" CausesValidation="false" />
                    <asp:LinkButton ID="lnkExitAndDeleteEmptyDocument" runat="server" OnClick="lnkExitAndDeleteEmptyDocument_Click" CausesValidation="false" />
                    <asp:LinkButton ID="lnkForceExitPOS" runat="server" OnClick="lnkForceExitPOS_Click" CausesValidation="false" />
                    <asp:LinkButton ID="lnkReadQuantityFromScale" runat="server" />
                    <asp:LinkButton ID="lnkPostBackWithValidation" runat="server" OnClick="lnkPostBackWithValidation_Click" />
                    <asp:LinkButton ID="lnkPostBackWithoutValidation" runat="server" OnClick="lnkPostBackWithoutValidation_Click" CausesValidation="false" />
                </div>
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdatePanel ID="UpdatepanelLCD" runat="server" UpdateMode="Conditional">
            <ContentTemplate>
                <asp:Label ID="lblPOSPanelLCDInside" runat="server" />
                <asp:TextBox ID="PanelLCDInside" runat="server" ReadOnly="true" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdatePanel ID="updatePanelMessage" runat="server" UpdateMode="Conditional">
            <ContentTemplate>
                <div style="display: none">
                    <asp:TextBox ID="txtMessage" runat="server" />
                    <asp:TextBox ID="txtMessageTitle" runat="server" />
                    <asp:TextBox ID="txtCriticalMessage" runat="server" />
                    <asp:TextBox ID="txtCriticalMessageTitle" runat="server" />
                </div>
            </ContentTemplate>
        </asp:UpdatePanel>
        <div id="PanelPaymentInside" runat="server">
            <asp:Label ID="lblPanelPaymentTotalText" runat="server" />
            <asp:UpdatePanel ID="UpdatepanelPanelPaymentTotalValue" runat="server" UpdateMode="Conditional">
                <ContentTemplate>
                    <asp:Label ID="lblPanelPaymentTotalValue" runat="server" />
                    <asp:LinkButton ID="lnkUpdatePanelPaymentTotalValue" runat="server" CausesValidation="false" />
                </ContentTemplate>
            </asp:UpdatePanel>
            <asp:Label ID="lblPanelPaymentToPayText" runat="server" />
            <asp:UpdatePanel ID="UpdatepanelPanelPaymentToPayValue" runat="server" UpdateMode="Conditional">
                <ContentTemplate>
                    <asp:Label ID="lblPanelPaymentToPayValue" runat="server" />
                    <asp:LinkButton ID="lnkPrintDocument" runat="server" OnClick="lnkPostBackWithoutValidation_Click" CausesValidation="false" />
                    <asp:LinkButton ID="lnkOpenDrawer" runat="server" OnClick="lnkOpenDrawer_Click" CausesValidation="false" />
                    <asp:LinkButton ID="lnkPaymentOperation" runat="server" OnClick="lnkPaymentOperation_Click" CausesValidation="false" />
                    <div style="display: none">
                        <asp:TextBox ID="txtPaymentOperationValues" runat="server" />
                        <asp:TextBox ID="txtShowPreview" runat="server" />
                        <asp:TextBox ID="txtShowPreviewTitle" runat="server" />
                        <asp:TextBox ID="txtGiftTicket" runat="server" />
                        <asp:TextBox ID="txtGiftTicketShowPreview" runat="server" />
                        <asp:TextBox ID="txtGiftTicketShowPreviewTitle" runat="server" />
                    </div>
                    <asp:PlaceHolder ID="phPaymentTypes" runat="server" />
                    <asp:PlaceHolder ID="phCurrencies" runat="server" />
                    <asp:CheckBox ID="chkGiftTicket" runat="server" />
                    <asp:Label ID="lblGiftTicket" runat="server" Text="|POSGiftTicket" />
                </ContentTemplate>
            </asp:UpdatePanel>
        </div>
        <asp:UpdatePanel ID="updateUser" runat="server" UpdateMode="Conditional">
            <ContentTemplate>
                <asp:TextBox ID="txtUserLogin" runat="server" />
                <asp:Label ID="lblUserPassword" runat="server" />
                <asp:TextBox ID="txtUserPassword" runat="server" TextMode="Password" />
                <asp:Label ID="lblNewPassword" runat="server" />
                <asp:TextBox ID="txtNewPassword" runat="server" TextMode="Password" />
                <asp:Label ID="lblConfirmNewPassword" runat="server" />
                <asp:TextBox ID="txtConfirmNewPassword" runat="server" TextMode="Password" />
                <asp:TextBox ID="txtUserID" runat="server" style="display: none" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdatePanel ID="Updatepanel1" runat="server" UpdateMode="Conditional">
            <ContentTemplate>
                <asp:Label ID="lblPMS" runat="server" />
                <asp:DropDownList ID="ddlPMS" runat="server" />
                <asp:DropDownList ID="ddlPMSShowList" runat="server" />
                <asp:DropDownList ID="ddlFolioSelectType" runat="server" />
                <asp:Label ID="lblFolio" runat="server" />
                <asp:TextBox ID="txtFolio" runat="server" />
                <asp:Label ID="lblRoom" runat="server" />
                <asp:TextBox ID="txtRoom" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdatePanel ID="panelLineDetails" runat="server" UpdateMode="Conditional">
            <ContentTemplate>
                <table>
                    <tr>
                        <td><asp:Label ID="lblEditDocumentDetailDesignation" runat="server" Text="|POSEditDocumentDetailDesignation" /></td>
                        <td>
                            <asp:TextBox ID="txtEditDocumentDetailDesignation" runat="server" />
                            <asp:RequiredFieldValidator ID="RequiredFieldValidator7" runat="server" ValidationGroup="DocumentDetail" ControlToValidate="txtEditDocumentDetailDesignation" Display="Dynamic" Text="*" />
                            <div id="lblMatrix" runat="server"></div>
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblEditDocumentDetailPromotion" runat="server" /></td>
                        <td><asp:TextBox ID="txtEditDocumentDetailPromotion" runat="server" ReadOnly="true" /></td>
                    </tr>
                    <tr id="EditDocumentDetailUnityTR" runat="server">
                        <td><asp:Label ID="lblEditDocumentDetailUnity" runat="server" Text="|POSEditDocumentDetailUnity" /></td>
                        <td><asp:DropDownList ID="ddlEditDocumentDetailUnity" runat="server" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblEditDocumentDetailQuantity" runat="server" Text="|POSEditDocumentDetailQuantity" /></td>
                        <td>
                            <asp:TextBox ID="txtEditDocumentDetailQuantity" runat="server" />
                            <asp:RegularExpressionValidator ID="revQuantity" runat="server" ValidationGroup="DocumentDetail" ControlToValidate="txtEditDocumentDetailQuantity" ValidationExpression="^-?\d+([.,]\d+)?$" Display="Dynamic" Text="*" />
                            <div id="EditDocumentDetailQuantityButtonMinus" runat="server"><asp:LinkButton ID="lnkEditDocumentDetailQuantityMinus" runat="server" Text="-" CausesValidation="false" /></div>
                            <div id="EditDocumentDetailQuantityButtonPlus" runat="server"><asp:LinkButton ID="lnkEditDocumentDetailQuantityPlus" runat="server" Text="+" CausesValidation="false" /></div>
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblEditDocumentDetailUnityPrice" runat="server" Text="|POSEditDocumentDetailUnityPrice" /></td>
                        <td>
                            <asp:TextBox ID="txtEditDocumentDetailUnityPrice" runat="server" />
                            <asp:RegularExpressionValidator ID="revUnitaryPrice" runat="server" ValidationGroup="DocumentDetail" ControlToValidate="txtEditDocumentDetailUnityPrice" ValidationExpression="^-?\d+([.,]\d+)?$" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblEditDocumentDetailDiscount1" runat="server" Text="|POSEditDocumentDetailDiscount1" /></td>
                        <td>
                            <asp:TextBox ID="txtEditDocumentDetailDiscount1" runat="server" />
                            <asp:RangeValidator ID="rvDiscount1" runat="server" ValidationGroup="DocumentDetail" ControlToValidate="txtEditDocumentDetailDiscount1" Type="Double" MinimumValue="0" MaximumValue="100" Display="Dynamic" Text="*" />
                            <asp:TextBox ID="txtEditDocumentDetailDiscount2" runat="server" />
                            <asp:RangeValidator ID="rvDiscount2" runat="server" ValidationGroup="DocumentDetail" ControlToValidate="txtEditDocumentDetailDiscount2" Type="Double" MinimumValue="0" MaximumValue="100" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblEditDocumentDetailTaxFee" runat="server" /></td>
                        <td>
                            <asp:DropDownList ID="ddlEditDocumentDetailTaxFee" runat="server" />
                            <asp:DropDownList ID="ddlEditDocumentDetailTaxFeeRate" runat="server" />
                            <div id="divEditDocumentDetailTaxExemptionIcon" runat="server"></div>
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblEditDocumentDetailTotal" runat="server" Text="|POSEditDocumentDetailTotal" /></td>
                        <td>
                            <asp:TextBox ID="txtEditDocumentDetailTotal" runat="server" />
                            <asp:RegularExpressionValidator ID="revTotal" runat="server" ValidationGroup="DocumentDetail" ControlToValidate="txtEditDocumentDetailTotal" ValidationExpression="^-?\d+([.,]\d+)?$" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr id="EditDocumentDetailRemarksTR" runat="server">
                        <td id="TDEditDocumentDetailRemarks" runat="server"><asp:Label ID="lblEditDocumentDetailRemarks" runat="server" Text="|POSEditDocumentDetailRemarks" /> <asp:TextBox ID="txtEditDocumentDetailRemarks" runat="server" TextMode="MultiLine" /></td>
                        <td id="TDEditDocumentDetailIngredients" runat="server"><asp:Label ID="lblEditDocumentDetailIngredients" runat="server" /> <asp:TextBox ID="txtEditDocumentDetailIngredients" runat="server" TextMode="MultiLine" /></td>
                    </tr>
                    <tr id="Tr1" runat="server">
                        <td id="TDEditDocumentDetailInternalNote" runat="server"><asp:Label ID="lblEditDocumentDetailInternalNotes" runat="server" /> <asp:TextBox ID="txtEditDocumentDetailInternalNotes" runat="server" TextMode="MultiLine" /></td>
                    </tr>
                </table>
                <asp:LinkButton ID="lnkStartDocumentDetailEdit" runat="server" CausesValidation="false" />
                <asp:LinkButton ID="lnkEndDocumentDetailEdit" runat="server" ValidationGroup="DocumentDetail" />
                <asp:LinkButton ID="lnkCancelDocumentDetailEdit" runat="server" CausesValidation="false" />
                <asp:LinkButton ID="lnkDeleteDocumentDetailEdit" runat="server" CausesValidation="false" />
                <asp:LinkButton ID="lnkDeleteSelectedDetails" runat="server" CausesValidation="false" />
                <div style="display: none">
                    <asp:TextBox ID="txtDocumenDetailsToSelect" runat="server" />
                    <asp:TextBox ID="txtDocumenDetailIDToEdit" runat="server" />
                    <asp:TextBox ID="txtDocumenDetailSortOrderToEdit" runat="server" />
                    <asp:TextBox ID="txtDocumenDetailSerialNumbers" runat="server" />
                    <asp:TextBox ID="txtDocumenDetailArticleBatchs" runat="server" />
                    <asp:TextBox ID="txtArticleCode" runat="server" />
                    <asp:TextBox ID="txtDocumenDetailArticleID" runat="server" />
                    <asp:TextBox ID="txtAskExemptionReason" runat="server" />
                </div>
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdatePanel ID="panelDocumentConfiguration" runat="server" UpdateMode="Conditional">
            <ContentTemplate>
                <asp:Label ID="lblDocumentConfigurationDocumentType" runat="server" Text="|POSDocumentConfigurationDocumentType" /> <asp:DropDownList ID="ddlDocumentConfigurationDocumentType" runat="server" />
                <asp:Label ID="lblDocumentWarehouse" runat="server" /> <asp:DropDownList ID="ddlDocumentWarehouse" runat="server" />
                <asp:Label ID="lblDocumentConfigurationDocumentTypeYear" runat="server" Text="|POSDocumentConfigurationDocumentTypeYear" /> <asp:TextBox ID="txtDocumentConfigurationDocumentTypeYear" runat="server" ReadOnly="true" />
                <asp:Label ID="lblDocumentConfigurationDocumentTypeNumber" runat="server" Text="|POSDocumentConfigurationDocumentTypeNumber" /> <asp:TextBox ID="txtDocumentConfigurationDocumentTypeNumber" runat="server" ReadOnly="true" />
                <asp:Image ID="imgElectronicDocument" runat="server" Visible="false" />
                <asp:Label ID="lblDocumentConfigurationDocumentTypePriceType" runat="server" Text="|POSDocumentConfigurationDocumentTypePriceType" /> <asp:DropDownList ID="ddlDocumentConfigurationDocumentTypePriceType" runat="server" />
                <asp:LinkButton ID="lnkDocumentConfigurationStart" runat="server" CausesValidation="false" />
                <asp:LinkButton ID="lnkDocumentConfigurationSave" runat="server" CausesValidation="false" />
                <asp:DropDownList ID="ddlDocumentConfigurationDocumentTypeNotAllowedPayments" runat="server" style="display: none" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdatePanel ID="panelDocumentsOnHold" runat="server" UpdateMode="Conditional">
            <ContentTemplate>
                <asp:CheckBox ID="chkModalDocumentsOnHoldCurrentTerminalOnly" runat="server" AutoPostBack="true" OnCheckedChanged="chkModalDocumentsOnHoldCurrentTerminalOnly_CheckedChanged" />
                <asp:Label ID="Label11" runat="server" />
                <asp:PlaceHolder ID="phModalDocumentsOnHoldTable" runat="server" />
                <asp:LinkButton ID="lnkModalDocumentsOnHoldFirst" runat="server" OnClick="lnkModalDocumentsOnHoldFirst_Click" CausesValidation="false" Text="|&lt;" />
                <asp:LinkButton ID="lnkModalDocumentsOnHoldPrev" runat="server" OnClick="lnkModalDocumentsOnHoldPrev_Click" CausesValidation="false" Text="&lt;" />
                <asp:LinkButton ID="lnkModalDocumentsOnHoldNext" runat="server" OnClick="lnkModalDocumentsOnHoldNext_Click" CausesValidation="false" Text="&gt;" />
                <asp:LinkButton ID="lnkModalDocumentsOnHoldLast" runat="server" OnClick="lnkModalDocumentsOnHoldLast_Click" CausesValidation="false" Text="&gt;|" />
                <asp:LinkButton ID="lnkStartDocumentOnHold" runat="server" OnClick="lnkStartDocumentOnHold_Click" CausesValidation="false" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdatePanel ID="panelDocumentsOnHoldPages" runat="server" UpdateMode="Conditional">
            <ContentTemplate>
                <asp:PlaceHolder ID="phModalDocumentsOnHoldPages" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdatePanel ID="UpdatePanel2" runat="server" UpdateMode="Conditional">
            <ContentTemplate>
                <asp:Label ID="lblPOSExemption" runat="server" Text="|POSExemption" /> <asp:DropDownList ID="ddlExemptionReasons" runat="server" />
                <asp:Label ID="lblCancelReasonQuestion" runat="server" />
                <asp:Label ID="lblCancelReason" runat="server" Text="|POSCancelReason" /> <asp:DropDownList ID="ddlCancelReasons" runat="server" />
                <asp:Label ID="lblSerialNumberPrefix" runat="server" /> <asp:TextBox ID="txtSerialNumberPrefix" runat="server" />
                <asp:Label ID="lblSerialNumberStart" runat="server" /> <asp:TextBox ID="txtSerialNumberStart" runat="server" />
                <asp:Label ID="lblPreviewSerialNumberStart" runat="server" /> <asp:TextBox ID="txtPreviewSerialNumberStartValue" runat="server" ReadOnly="true" />
                <asp:Label ID="lblPreviewSerialNumberEnd" runat="server" /> <asp:TextBox ID="txtPreviewSerialNumberEndValue" runat="server" ReadOnly="true" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <div id="PanelEditMode" runat="server"></div>
    </form>
</body>
</html>
