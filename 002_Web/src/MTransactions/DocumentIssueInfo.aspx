<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MTransactions.DocumentIssueInfo" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucCalendar.ascx" TagName="wucCalendar" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucHelpList.ascx" TagName="wucHelpList" TagPrefix="uc" %>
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
        <asp:UpdateProgress ID="UpdateProgress1" runat="server"><ProgressTemplate><img id="AjaxProgress" runat="server" alt="" /></ProgressTemplate></asp:UpdateProgress>
        <asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
          <uc:wucTabView ID="wucTabView1" runat="server" />
          <asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
            <asp:View ID="View1" runat="server">
              <table>
                <tr><td><asp:Label ID="lblDocumentDate" runat="server" Text="|DocumentIssueInfoDocumentDate" /> <asp:Label ID="lblDocumentDateValue" runat="server" /></td></tr>
              </table>
              <table>
                <tr id="TRTaxPointDate" runat="server"><td><asp:Label ID="lblTaxPointDate" runat="server" Text="|DocumentIssueInfoTaxPointDate" /> <asp:Label ID="lblTaxPointDateValue" runat="server" /></td></tr>
                <tr id="TRDueDate" runat="server"><td><asp:Label ID="lblDueDate" runat="server" Text="|DocumentIssueInfoDueDate" /> <asp:Label ID="lblDueDateValue" runat="server" /></td></tr>
                <tr id="TRExpectedPaymentDate" runat="server"><td><asp:Label ID="lblExpectedPaymentDate" runat="server" Text="|DocumentIssueInfoExpectedPaymentDate" /> <asp:TextBox ID="txtExpectedPaymentDate" runat="server" /> <uc:wucCalendar ID="wucCalendarExpectedPaymentDate" runat="server" ControlToUpdate="txtExpectedPaymentDate" /> <asp:CompareValidator ID="cvExpectedPaymentDate" runat="server" ControlToValidate="txtExpectedPaymentDate" Operator="DataTypeCheck" Type="Date" Display="Dynamic" Text="*" /></td></tr>
                <tr id="TRValueDate" runat="server"><td><asp:Label ID="lblValueDate" runat="server" Text="|DocumentPaymentValueDate" /> <asp:Label ID="lblValueDateValue" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lblChangeDate" runat="server" Text="|DocumentIssueInfoChangeDate" /> <asp:Label ID="lblChangeDateValue" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lblUserAccount" runat="server" Text="|DocumentIssueInfoUserAccount" /> <asp:Label ID="lblUserAccountValue" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lblTerminal" runat="server" Text="|DocumentIssueInfoTerminal" /> <asp:Label ID="lblTerminalValue" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lblShippingType" runat="server" Text="|DocumentIssueInfoShippingType" /> <asp:Label ID="lblShippingTypeValue" runat="server" /> <asp:DropDownList ID="ddlShippingType" runat="server" /></td></tr>
                <tr id="TRIsOrderLiquidated" runat="server"><td><asp:Label ID="lblIsOrderLiquidated" runat="server" Text="|DocumentIssueInfoIsOrderLiquidated" /> <asp:CheckBox ID="cbIsOrderLiquidated" runat="server" /></td></tr>
                <tr id="TRSettlement" runat="server"><td><asp:Label ID="lblSettlement" runat="server" Text="|DocumentIssueInfoSettlement" /> <asp:Label ID="lblSettlementValue" runat="server" /></td></tr>
                <tr id="TRManualDocumentIdentification" runat="server"><td><asp:Label ID="lblManualDocumentIdentification" runat="server" Text="|DocumentIssueInfoManualDocumentIdentification" /> <asp:Label ID="lblManualDocumentIdentificationInfo" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lblIsImportedInAnotherDocument" runat="server" Text="|DocumentIssueInfoIsImportedInAnotherDocument" /> <asp:CheckBox ID="cbIsImportedInAnotherDocument" runat="server" /></td></tr>
                <tr id="TRCancelReason" runat="server"><td><asp:Label ID="lblCancelReason" runat="server" Text="|DocumentIssueInfoCancelReason" /> <asp:Label ID="lblCancelReasonInfo" runat="server" /></td></tr>
                <tr id="TRState" runat="server"><td><asp:Label ID="lblState" runat="server" Text="|DocumentIssueInfoState" /> <asp:DropDownList ID="ddlState" runat="server" /> <asp:Label ID="lblStateInfo" runat="server" /></td></tr>
                <tr id="TRTaxAuthorityInformation" runat="server"><td><asp:Label ID="lblTaxAuthorityInformation" runat="server" Text="|DocumentIssueInfoTaxAuthorityInformation" /> <asp:Label ID="lblTaxAuthorityInformationValue" runat="server" /></td></tr>
              </table>
            </asp:View>
            <asp:View ID="View2" runat="server">
              <table>
                <tr><td><asp:Label ID="lblCurrency" runat="server" Text="|DocumentIssueInfoCurrency" /> <asp:Label ID="lblCurrencyValue" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lblTotalWithoutTaxesBeforeDiscounts" runat="server" Text="|DocumentIssueInfoTotalWithoutTaxesBeforeDiscounts" /> <asp:Label ID="lblTotalWithoutTaxesBeforeDiscountsValue" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lblTotalDiscountsWithoutTaxes" runat="server" Text="|PrintDocumentTotalDiscountsWithoutTaxes" /> <asp:Label ID="lblTotalDiscountsWithoutTaxesValue" runat="server" /></td></tr>
              </table>
              <table>
                <tr id="TRDocumentDiscountValue" runat="server"><td><asp:Label ID="lblTotalDocumentDiscountValueWithoutTaxes" runat="server" Text="|DocumentIssueInfoTotalDocumentDiscountValueWithoutTaxes" /> <asp:Label ID="lblTotalDocumentDiscountValueWithoutTaxesValue" runat="server" /></td></tr>
                <tr id="TRRetemptionAtSource" runat="server"><td><asp:Label ID="lblTotalRetemptionAtSourceWithoutTaxes" runat="server" /> <asp:Label ID="lblTotalRetemptionAtSourceWithoutTaxesValue" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lblTotalWithoutTaxesAfterDiscounts" runat="server" Text="|DocumentIssueInfoTotalWithoutTaxesAfterDiscounts" /> <asp:Label ID="lblTotalWithoutTaxesAfterDiscountsValue" runat="server" /></td></tr>
                <tr id="TRHandlingShipping" runat="server"><td><asp:Label ID="lblTotalHandlingShippingWithoutTaxes" runat="server" Text="|DocumentIssueInfoTotalHandlingShippingWithoutTaxes" /> <asp:Label ID="lblTotalHandlingShippingWithoutTaxesValue" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lblTotalTaxesApplied" runat="server" Text="|DocumentIssueInfoTotalTaxesApplied" /> <asp:Label ID="lblTotalTaxesAppliedValue" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lblTotalTaxesExempted" runat="server" Text="|DocumentIssueInfoTotalTaxesExempted" /> <asp:Label ID="lblTotalTaxesExemptedValue" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lblTotalTaxesReverted" runat="server" Text="|DocumentIssueInfoTotalTaxesReverted" /> <asp:Label ID="lblTotalTaxesRevertedValue" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lblTotal" runat="server" Text="|DocumentIssueInfoTotal" /> <asp:Label ID="lblTotalValue" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lblTotalLiquidated" runat="server" Text="|DocumentIssueInfoTotalLiquidated" /> <asp:Label ID="lblTotalLiquidatedValue" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lblTotalInLocalCurrency" runat="server" /> <asp:Label ID="lblTotalInLocalCurrencyValue" runat="server" /></td></tr>
                <tr id="TRPOSTip" runat="server"><td><asp:Label ID="lblPOSTip" runat="server" /> <asp:Label ID="lblPOSTipValue" runat="server" /></td></tr>
                <tr id="TRPaymentType1" runat="server"><td><asp:Label ID="lblPaymentType1" runat="server" /> <asp:Label ID="lblPaymentType1Value" runat="server" /></td></tr>
                <tr id="TRPaymentType2" runat="server"><td><asp:Label ID="lblPaymentType2" runat="server" /> <asp:Label ID="lblPaymentType2Value" runat="server" /></td></tr>
                <tr id="TRPaymentType3" runat="server"><td><asp:Label ID="lblPaymentType3" runat="server" /> <asp:Label ID="lblPaymentType3Value" runat="server" /></td></tr>
                <tr id="TRPaymentType4" runat="server"><td><asp:Label ID="lblPaymentType4" runat="server" /> <asp:Label ID="lblPaymentType4Value" runat="server" /></td></tr>
                <tr id="TRPaymentType5" runat="server"><td><asp:Label ID="lblPaymentType5" runat="server" /> <asp:Label ID="lblPaymentType5Value" runat="server" /></td></tr>
                <tr id="TRPaymentType6" runat="server"><td><asp:Label ID="lblPaymentType6" runat="server" /> <asp:Label ID="lblPaymentType6Value" runat="server" /></td></tr>
                <tr id="TRPaymentExchange" runat="server"><td><asp:Label ID="lblPaymentExchange" runat="server" Text="|DocumentIssueInfoPaymentExchange" /> <asp:Label ID="lblPaymentExchangeValue" runat="server" /></td></tr>
              </table>
            </asp:View>
            <asp:View ID="View3" runat="server">
              <asp:UpdatePanel ID="UpdatePanel2" runat="server" UpdateMode="Conditional"><ContentTemplate>
                <uc:wucTabView ID="wucTVTaxes" runat="server" />
                <asp:MultiView ID="MultiView2" runat="server" ActiveViewIndex="0">
                  <asp:View ID="View7" runat="server">
                    <table>
                      <tr><td><asp:Label ID="lblTaxesValuesType" runat="server" Text="|DocumentIssueInfoTaxesValuesType" /> <asp:DropDownList ID="ddlTaxesValuesType" runat="server" AutoPostBack="true"><asp:ListItem Value="0" Text="|DocumentIssueInfoTaxesValuesTypeApplied" /><asp:ListItem Value="1" Text="|DocumentIssueInfoTaxesValuesTypeExempted" /><asp:ListItem Value="2" Text="|DocumentIssueInfoTaxesValuesTypeReverted" /></asp:DropDownList></td></tr>
                      <tr><td><asp:Label ID="lblTaxesValuesTotal" runat="server" Text="|DocumentIssueInfoTaxesValuesTotal" /> <asp:Label ID="lblTaxesValuesTotalValue" runat="server" /></td></tr>
                      <tr><td><asp:Label ID="lblTaxesValuesDetails" runat="server" Text="|DocumentIssueInfoTaxesValuesDetails" /></td><td><asp:Label ID="Label6" runat="server" Text="|DocumentIssueInfoTaxesValuesDetailsTaxFeeDesignation" /></td><td><asp:Label ID="Label5" runat="server" Text="|DocumentIssueInfoTaxesValuesDetailsTotalWithoutTaxesAffected" /></td><td><asp:Label ID="Label8" runat="server" Text="|DocumentIssueInfoTaxesValuesDetailsTaxFeeTotal" /></td></tr>
                    </table>
                    <asp:Panel ID="panelTaxesValues" runat="server">
                      <table id="TABLETaxesValues" runat="server"></table>
                    </asp:Panel>
                  </asp:View>
                  <asp:View ID="View15" runat="server">
                    <table>
                      <tr><td><asp:Label ID="lblInformativeTaxFeeDesignationHeader" runat="server" Text="|DocumentIssueInfoTaxesValuesDetailsTaxFee" /></td><td><asp:Label ID="lblInformativeTaxFeeRateDesignationHeader" runat="server" Text="|DocumentIssueInfoTaxesValuesDetailsTaxFeeRate" /></td><td><asp:Label ID="lblInformativeTaxFeeRateUnitDesignationHeader" runat="server" /></td><td><asp:Label ID="lblInformativeTaxFeeRateValueHeader" runat="server" /></td><td><asp:Label ID="lblInformativeTaxFeeRateQuantityHeader" runat="server" /></td><td><asp:Label ID="lblInformativeTaxFeeRateTotalHeader" runat="server" /></td></tr>
                    </table>
                    <asp:Panel ID="panelInformativeTaxes" runat="server">
                      <table id="TABLEInformativeTaxes" runat="server"></table>
                    </asp:Panel>
                  </asp:View>
                  <asp:View ID="View8" runat="server">
                    <table>
                      <tr><td><asp:Label ID="lblTaxFeeExemption" runat="server" Text="|DocumentIssueInfoTaxFeeExemption" /></td><td><asp:Label ID="lblTax" runat="server" Text="|DocumentIssueInfoTax" /></td></tr>
                    </table>
                    <asp:Panel ID="panel1" runat="server">
                      <table id="TABLETaxFeeExemption" runat="server"></table>
                    </asp:Panel>
                    <table>
                      <tr><td><asp:Label ID="lblTaxFeeReversion" runat="server" Text="|DocumentIssueInfoTaxFeeReversion" /></td><td><asp:Label ID="Label7" runat="server" Text="|DocumentIssueInfoTax" /></td></tr>
                    </table>
                    <asp:Panel ID="panel2" runat="server">
                      <table id="TABLETaxReversion" runat="server"></table>
                    </asp:Panel>
                  </asp:View>
                  <asp:View ID="View9" runat="server">
                    <table>
                      <tr><td><asp:Label ID="lblRetemptionAtSourceTaxType" runat="server" Text="|DocumentIssueRetemptionAtSourceTaxType" /> <asp:Label ID="lblRetemptionAtSourceTaxTypeInfo" runat="server" /></td></tr>
                      <tr><td><asp:Label ID="lblRetemptionAtSourcePercentage" runat="server" Text="|DocumentIssueInfoRetemptionAtSourcePercentage" /> <asp:Label ID="lblRetemptionAtSourcePercentageInfo" runat="server" /></td></tr>
                      <tr><td><asp:Label ID="lblRetemptionAtSourceTaxDescription" runat="server" Text="|DocumentIssueRetemptionAtSourceTaxDescription" /> <asp:Label ID="lblRetemptionAtSourceTaxDescriptionInfo" runat="server" /></td></tr>
                    </table>
                  </asp:View>
                </asp:MultiView>
              </ContentTemplate></asp:UpdatePanel>
            </asp:View>
            <asp:View ID="View4" runat="server">
              <table>
                <tr><td><asp:Label ID="lblEntityNumber" runat="server" Text="|DocumentIssueInfoEntityNumber" /> <asp:Label ID="lblEntityNumberValue" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lblEntityTaxPayerID" runat="server" Text="|DocumentIssueInfoEntityTaxPayerID" /> <asp:TextBox ID="txtEntityTaxPayerID" runat="server" /> <asp:CustomValidator ID="cvTaxPayerID" runat="server" Display="Dynamic" Text="*" /> <asp:ImageButton ID="ibCheckTaxPayerID" runat="server" CausesValidation="false" OnClick="ibCheckTaxPayerID_Click" /></td></tr>
                <tr><td><asp:Label ID="lblEntityName" runat="server" Text="|DocumentIssueInfoEntityName" /> <asp:TextBox ID="txtEntityName" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lblEntityAddress" runat="server" Text="|DocumentIssueInfoEntityAddress" /> <asp:TextBox ID="txtEntityAddress" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lblEntityZipCode" runat="server" Text="|DocumentIssueInfoEntityZipCode" /> <asp:TextBox ID="txtEntityZipCode" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lblEntityLocation" runat="server" Text="|DocumentIssueInfoEntityLocation" /> <asp:TextBox ID="txtEntityLocation" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lblEntityCountry" runat="server" Text="|DocumentIssueInfoEntityCountry" /> <asp:TextBox ID="txtEntityCountryCode" runat="server" /> <uc:wucHelpList ID="wucHLEntityCountry" runat="server" HelpWindowID="fileCountries" UpdateTextbox="txtEntityCountryCode" UpdateField="Code" /> <asp:CustomValidator ID="cvEntityCountryCode" runat="server" ControlToValidate="txtEntityCountryCode" Display="Dynamic" Text="*" /> <asp:Label ID="lblEntityCountryDesignation" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lblEntityPhone" runat="server" Text="|DocumentIssueInfoEntityPhone" /> <asp:TextBox ID="txtEntityPhone" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lblEntityMobilePhone" runat="server" Text="|DocumentIssueInfoEntityMobilePhone" /> <asp:TextBox ID="txtEntityMobilePhone" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lblEntityAreaCode" runat="server" Text="|DocumentIssueInfoEntityAreaCode" /> <asp:TextBox ID="txtEntityAreaCode" runat="server" /> <uc:wucHelpList ID="wucHLEntityAreaCode" runat="server" HelpWindowID="fileEntity" UpdateTextbox="txtEntityAreaCode" UpdateField="Code" /> <asp:CustomValidator ID="cvEntityAreaCode" runat="server" ControlToValidate="txtEntityAreaCode" Display="Dynamic" Text="*" /> <asp:Label ID="lblEntityAreaDesignation" runat="server" /></td></tr>
              </table>
              <table>
                <tr id="TREntityElectronicDocumentStatus" runat="server"><td><asp:Label ID="lblEntityElectronicDocumentStatus" runat="server" /> <asp:Label ID="lblEntityElectronicDocumentStatusInfo" runat="server" /></td></tr>
              </table>
              <uc:wucButton ID="wucButtonEntityRefreshElectronicDocumentStatusInfo" Text="|DocumentIssueInfoEntityButtonRefreshEletronicDocumentStatusInfo" runat="server" />
              <uc:wucButton ID="wucButtonEntityViewFile" Text="|DocumentIssueInfoEntityButtonViewFile" runat="server" />
              <uc:wucButton ID="wucButtonEntityViewCurrentAccount" Text="|DocumentIssueInfoEntityButtonViewCurrentAccount" runat="server" />
              <uc:wucButton ID="wucButtonEntityViewSendDocumentByEmail" Text="|DocumentIssueInfoEntityButtonViewSendDocumentByEmail" runat="server" />
            </asp:View>
            <asp:View ID="View17" runat="server">
              <table id="TABLEElecronicPaymentReferences" runat="server">
                <tr><td><asp:Label ID="Label14" runat="server" Text="|DocumentIssueInfoElectronicPaymentType" /></td><td><asp:Label ID="Label15" runat="server" Text="|DocumentIssueInfoElectronicPaymentEntity" /></td><td><asp:Label ID="Label9" runat="server" Text="|DocumentIssueInfoElectronicPaymentReference" /></td><td><asp:Label ID="Label11" runat="server" Text="|DocumentIssueInfoElectronicPaymentValue" /></td><td><asp:Label ID="Label12" runat="server" Text="|DocumentIssueInfoElectronicPaymentExpiringDate" /></td><td><asp:Label ID="Label13" runat="server" Text="|DocumentIssueInfoElectronicPaymentStatus" /></td><td><asp:Label ID="Label10" runat="server" Text="|DocumentIssueInfoElectronicPaymentDateTime" /></td></tr>
              </table>
              <table id="TABLEElecronicPaymentMBWay" runat="server">
                <tr><td><asp:Label ID="Label16" runat="server" Text="|DocumentIssueInfoElectronicPaymentType" /></td><td><asp:Label ID="Label17" runat="server" Text="|DocumentIssueInfoElectronicPaymentMobilePhone" /></td><td><asp:Label ID="Label18" runat="server" Text="|DocumentIssueInfoElectronicPaymentValue" /></td><td><asp:Label ID="Label20" runat="server" Text="|DocumentIssueInfoElectronicPaymentStatus" /></td><td><asp:Label ID="Label22" runat="server" Text="|DocumentIssueInfoElectronicPaymentDateTime" /></td></tr>
              </table>
              <div id="DIVElecronicPaymentNoInfo" runat="server"><asp:Label ID="lblElecronicPaymentNoInfo" runat="server" Text="|DocumentIssueInfoElectronicPaymentNoInfo" /></div>
              <uc:wucButton ID="wucButtonElectronicPaymentNewReference" Text="|DocumentIssueInfoElectronicPaymentNewReference" runat="server" />
            </asp:View>
            <asp:View ID="View5" runat="server">
              <table>
                <tr><td><asp:Label ID="lblCount" runat="server" Text="|DocumentIssueDetailsNumber" /></td><td><asp:Label ID="lblSerialNumber" runat="server" Text="|DocumentIssueDocumentInfoRelatedDocumentsDocumentType" /></td><td><asp:Label ID="Label1" runat="server" Text="|DocumentIssueDocumentInfoRelatedDocumentsDocumentNumber" /></td><td><asp:Label ID="Label2" runat="server" Text="|DocumentIssueDocumentInfoRelatedDocumentsDocumentDate" /></td><td><asp:Label ID="Label3" runat="server" Text="|DocumentIssueDocumentInfoRelatedDocumentsTotal" /></td><td><asp:Label ID="Label4" runat="server" Text="|DocumentIssueDocumentInfoRelatedDocumentsTotalRelation" /></td></tr>
              </table>
              <asp:Panel ID="panelRelatedInternalDocuments" runat="server">
                <table id="TABLERelatedInternalDocuments" runat="server"></table>
              </asp:Panel>
              <asp:Panel ID="panelRelatedExternalDocuments" runat="server">
                <asp:Label ID="lblRelatedExternalDocuments" runat="server" Text="|DocumentIssueInfoRelatedExternalDocuments" />
                <table id="TABLERelatedExternalDocuments" runat="server"></table>
              </asp:Panel>
            </asp:View>
            <asp:View ID="View10" runat="server">
              <asp:UpdatePanel ID="UpdatePanel3" runat="server" UpdateMode="Conditional"><ContentTemplate>
                <uc:wucTabView ID="wucTVTransport" runat="server" />
                <asp:MultiView ID="MultiView3" runat="server" ActiveViewIndex="0">
                  <asp:View ID="View11" runat="server">
                    <table>
                      <tr><td><asp:Label ID="lblLoadDateTime" runat="server" Text="|PrintDocumentLoadDateTime" /> <asp:TextBox ID="txtLoadDate" runat="server" /> <asp:CompareValidator ID="cvLoadDateTime" runat="server" ControlToValidate="txtLoadDate" Operator="DataTypeCheck" Type="Date" Display="Dynamic" Text="*" /> <asp:TextBox ID="txtLoadTime" runat="server" /> <asp:RegularExpressionValidator ID="revLoadTime" runat="server" ControlToValidate="txtLoadTime" Display="Dynamic" Text="*" /> <uc:wucCalendar ID="wucCalendarLoadDateTime" runat="server" ControlToUpdate="txtLoadTime" /></td></tr>
                      <tr><td><asp:Label ID="lblLoadVehicleLicensePlate" runat="server" Text="|PrintDocumentLoadVehicleLicensePlate" /> <asp:DropDownList ID="ddlLoadVehicleLicensePlate" runat="server" OnSelectedIndexChanged="ddlLoadVehicleLicensePlate_SelectedIndexChanged" AutoPostBack="true" ><asp:ListItem Value="0" Text="|DocumentIssueCloseLoadVehicleLicensePlateOther" /></asp:DropDownList> <asp:TextBox ID="txtLoadVehicleLicensePlate" runat="server" /></td></tr>
                      <tr><td><asp:Label ID="lblLoadAddress" runat="server" Text="|DocumentIssueLoadAddress" /> <asp:TextBox ID="txtLoadAddress" runat="server" /></td></tr>
                      <tr><td><asp:Label ID="lblLoadZipCode" runat="server" Text="|DocumentIssueLoadZipCode" /> <asp:TextBox ID="txtLoadZipCode" runat="server" /> <asp:CustomValidator ID="cvLoadZipCode" runat="server" ControlToValidate="txtLoadZipCode" Display="Dynamic" Text="*" /></td></tr>
                      <tr><td><asp:Label ID="lblLoadLocation" runat="server" Text="|DocumentIssueLoadLocation" /> <asp:TextBox ID="txtLoadLocation" runat="server" /></td></tr>
                      <tr><td><asp:Label ID="lblLoadCountry" runat="server" Text="|DocumentIssueLoadCountry" /> <asp:TextBox ID="txtLoadCountryCode" runat="server" /> <uc:wucHelpList ID="wucHLLoadCountryCode" runat="server" HelpWindowID="fileCountries" UpdateTextbox="txtLoadCountryCode" UpdateField="Code" /> <asp:CustomValidator ID="cvLoadCountryCode" runat="server" ControlToValidate="txtLoadCountryCode" Display="Dynamic" Text="*" /> <asp:Label ID="lblLoadCountryDesignation" runat="server" /></td></tr>
                    </table>
                  </asp:View>
                  <asp:View ID="View12" runat="server">
                    <table>
                      <tr><td><asp:Label ID="lblUnloadDateTime" runat="server" Text="|DocumentIssueCloseUnloadDateTime" /> <asp:TextBox ID="txtUnloadDate" runat="server" /> <asp:CompareValidator ID="cvUnloadDate" runat="server" ControlToValidate="txtUnloadDate" Operator="DataTypeCheck" Type="Date" Display="Dynamic" Text="*" /> <asp:TextBox ID="txtUnloadTime" runat="server" /> <asp:RegularExpressionValidator ID="revUnloadTime" runat="server" ControlToValidate="txtUnloadTime" Display="Dynamic" Text="*" /> <uc:wucCalendar ID="wucCalendarUnloadDateTime" runat="server" ControlToUpdate="txtUnloadTime" /></td></tr>
                    </table>
                    <table>
                      <tr id="TRUnloadGetEntityAddress" runat="server"><td><asp:Label ID="lblUnloadEntityAddress" runat="server" Text="|DocumentIssueCloseUnloadGetEntityAddress" /> <asp:DropDownList ID="ddlUnloadEntityAddress" runat="server" OnSelectedIndexChanged="ddlUnloadEntityAddress_SelectedIndexChanged" AutoPostBack="true" ><asp:ListItem Value="-1" Text="" /><asp:ListItem Value="0" Text="|DocumentIssueCloseGetEntityAddressGeneralContact" /></asp:DropDownList></td></tr>
                      <tr><td><asp:Label ID="lblUnloadAddress" runat="server" Text="|ReportUnloadAddress" /> <asp:TextBox ID="txtUnloadAddress" runat="server" /></td></tr>
                      <tr><td><asp:Label ID="lblUnloadZipCode" runat="server" Text="|ReportUnloadZipCode" /> <asp:TextBox ID="txtUnloadZipCode" runat="server" /> <asp:CustomValidator ID="cvUnloadZipCode" runat="server" ControlToValidate="txtUnloadZipCode" Display="Dynamic" Text="*" /></td></tr>
                      <tr><td><asp:Label ID="lblUnloadLocation" runat="server" Text="|DocumentIssueCloseUnloadLocation" /> <asp:TextBox ID="txtUnloadLocation" runat="server" /></td></tr>
                      <tr><td><asp:Label ID="lblUnloadCountry" runat="server" Text="|DocumentIssueCloseUnloadCountry" /> <asp:TextBox ID="txtUnloadCountryCode" runat="server" /> <uc:wucHelpList ID="wucHLUnloadCountryCode" runat="server" HelpWindowID="fileCountries" UpdateTextbox="txtUnloadCountryCode" UpdateField="Code" /> <asp:CustomValidator ID="cvUnloadCountryCode" runat="server" ControlToValidate="txtUnloadCountryCode" Display="Dynamic" Text="*" /> <asp:Label ID="lblUnloadCountryDesignation" runat="server" /></td></tr>
                    </table>
                  </asp:View>
                  <asp:View ID="View13" runat="server">
                    <table>
                      <tr><td><asp:Label ID="lblTAInformationTADocCodeID" runat="server" Text="|DocumentIssueInfoTransportTAInformationTADocCodeID" /> <asp:TextBox ID="txtTAInformationTADocCodeID" runat="server" /> <asp:Label ID="lblTAInformationTADocCodeIDInfo" runat="server" /></td></tr>
                      <tr><td><asp:Label ID="lblTAInformationTADocCodeReturnCode" runat="server" Text="|DocumentIssueInfoTransportTAInformationTADocCodeReturnCode" /> <asp:Label ID="lblTAInformationTADocCodeReturnCodeInfo" runat="server" /></td></tr>
                      <tr><td><asp:Label ID="lblTAInformationTADocCodeLastTryDateTime" runat="server" Text="|DocumentIssueInfoTransportTAInformationTADocCodeLastTryDateTime" /> <asp:Label ID="lblTAInformationTADocCodeLastTryDateTimeInfo" runat="server" /></td></tr>
                      <tr><td><asp:Label ID="lblTAInformationTADocCodeNumberOfRetries" runat="server" Text="|DocumentIssueInfoTransportTAInformationTADocCodeNumberOfRetries" /> <asp:Label ID="lblTAInformationTADocCodeNumberOfRetriesInfo" runat="server" /></td></tr>
                    </table>
                    <uc:wucButton ID="wucButtonTAInformationCommunicateDocument" Text="|DocumentIssueInfoTransportTAInformationCommunicateDocument" runat="server" />
                  </asp:View>
                </asp:MultiView>
              </ContentTemplate></asp:UpdatePanel>
            </asp:View>
            <asp:View ID="View16" runat="server">
              <table>
                <tr id="TRCVIssueReason" runat="server"><td><asp:Label ID="lblCVIssueReason" runat="server" Text="|DocumentIssueInfoCVIssueReason" /> <asp:Label ID="lblCVIssueReasonInfo" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lblCVState" runat="server" Text="|DocumentIssueInfoCVState" /> <asp:Label ID="lblCVStateInfo" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lblCVCommunicationDate" runat="server" Text="|DocumentIssueInfoCVCommunicationDate" /> <asp:Label ID="lblCVCommunicationDateInfo" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lblCVNumberOfRetries" runat="server" Text="|DocumentIssueInfoCVNumberOfRetries" /> <asp:Label ID="lblCVNumberOfRetriesInfo" runat="server" /></td></tr>
                <tr id="TRResultStatus" runat="server"><td><asp:Label ID="lblCVResultStatus" runat="server" Text="|DocumentIssueInfoCVResultStatus" /> <asp:Label ID="lblCVResultStatusInfo" runat="server" /> <asp:LinkButton ID="lbCVResultStatusInfo" runat="server" CausesValidation="false" OnClick="lbCVResultStatusInfo_Click" /> <asp:HiddenField ID="hfCVResultStatusEventLogID" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lblCVLED" runat="server" Text="|DocumentIssueInfoCVLED" /> <asp:Label ID="lblCVLEDInfo" runat="server" /></td></tr>
                <tr id="TRCVIUD" runat="server"><td><asp:Label ID="lblCVIUD" runat="server" Text="|DocumentIssueInfoCVIUD" /> <asp:HyperLink ID="hlCVIUD" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lblCVIssueMode" runat="server" Text="|DocumentIssueInfoCVIssueMode" /> <asp:Label ID="lblCVIssueModeInfo" runat="server" /></td></tr>
                <tr id="TRCVReasonTypeInfo" runat="server"><td><asp:Label ID="lblCVReasonType" runat="server" Text="|DocumentIssueInfoCVReasonType" /> <asp:Label ID="lblCVReasonTypeInfo" runat="server" /></td></tr>
                <tr id="TRCVReasonTypeCode" runat="server"><td><asp:Label ID="lblReasonTypeCode" runat="server" Text="|CapeVerdeReasonTypeCode" /> <asp:DropDownList ID="ddlReasonTypeCode" runat="server" OnSelectedIndexChanged="ddlReasonTypeCode_SelectedIndexChanged" AutoPostBack="true" /></td></tr>
                <tr id="TRReasonTypeDescription" runat="server"><td><asp:Label ID="lblReasonTypeDescription" runat="server" Text="|CapeVerdeReasonTypeDescription" /> <asp:TextBox ID="txtReasonTypeDescription" runat="server" /> <asp:RequiredFieldValidator ID="rfvReasonTypeDescription" runat="server" ControlToValidate="txtReasonTypeDescription" Display="Dynamic" Text="*" /></td></tr>
              </table>
              <table id="TABLECVButtons" runat="server"><tr><td><uc:wucButton ID="wucButtonCVUpdate" Text="|DocumentIssueInfoCVInformationUpdate" runat="server" /></td></tr></table>
            </asp:View>
            <asp:View ID="View6" runat="server">
              <table>
                <tr id="TRRemarksEdit" runat="server"><td><asp:TextBox ID="txtRemarks" runat="server" TextMode="MultiLine" Rows="8" /></td></tr>
                <tr id="TRRemarksView" runat="server"><td><asp:Panel ID="panelRemarks" runat="server"></asp:Panel></td></tr>
              </table>
            </asp:View>
            <asp:View ID="View14" runat="server">
              <table id="TABLECustomContent" runat="server"></table>
            </asp:View>
          </asp:MultiView>
          <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
          <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" />
          <uc:wucButton ID="wucButtonClose" Text="|ButtonClose" runat="server" />
          <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
          <asp:LinkButton ID="lbConfirmToCommunicateDocument" runat="server" CausesValidation="false" style="display:none" OnClick="lbConfirmToCommunicateDocument_Click" />
          <asp:LinkButton ID="lbConfirmToUpdateTransportDocumentIdentification" runat="server" CausesValidation="false" style="display:none" OnClick="lbConfirmToUpdateTransportDocumentIdentification_Click" />
          <asp:LinkButton ID="lbRefreshTransportDocumentIdentification" runat="server" CausesValidation="false" style="display:none" OnClick="lbRefreshTransportDocumentIdentification_Click" />
          <asp:LinkButton ID="lbSendDocumentByEmail" runat="server" CausesValidation="false" style="display:none" OnClick="lbSendDocumentByEmail_Click" />
        </ContentTemplate></asp:UpdatePanel>
    </form>
</body>
</html>
