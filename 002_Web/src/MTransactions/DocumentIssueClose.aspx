<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MTransactions.DocumentIssueClose" %>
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
        <asp:UpdateProgress ID="UpdateProgress1" runat="server"><ProgressTemplate></ProgressTemplate></asp:UpdateProgress>
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <table>
                    <tr id="TRManualDocumentIdentification" runat="server">
                        <td><asp:Label ID="lblManualDocumentIdentification" runat="server" Text="|DocumentIssueCloseManualDocumentIdentification" /></td>
                        <td>
                            <asp:TextBox ID="txtManualDocumentIdentification" runat="server" />
                            <asp:RequiredFieldValidator ID="rvfManualDocumentIdentification" runat="server" ControlToValidate="txtManualDocumentIdentification" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr id="TRRecoveryDocumentIdentification" runat="server">
                        <td><asp:Label ID="lblRecoveryDocumentIdentification" runat="server" Text="|DocumentIssueCloseRecoveryDocumentIdentification" /></td>
                        <td>
                            <asp:TextBox ID="txtRecoveryDocumentIdentification" runat="server" />
                            <asp:RequiredFieldValidator ID="rvfRecoveryDocumentIdentification" runat="server" ControlToValidate="txtRecoveryDocumentIdentification" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblPrint" runat="server" Text="|DocumentIssueClosePrint" /></td>
                        <td><asp:DropDownList ID="ddlPrintOptions" runat="server" /></td>
                    </tr>
                    <tr id="TRPrintReportName" runat="server">
                        <td><asp:Label ID="lblPrintReportName" runat="server" Text="|DocumentIssueClosePrintReportName" /></td>
                        <td><asp:DropDownList ID="ddlPrintReportName" runat="server" /></td>
                    </tr>
                    <tr id="TRSendDocumentsByEmail" runat="server">
                        <td><asp:Label ID="lblSendDocumentsByEmail" runat="server" Text="|DocumentTypeSendDocumentsByEmail" /></td>
                        <td><asp:CheckBox ID="cbSendDocumentsByEmail" runat="server" /></td>
                    </tr>
                    <tr id="TRTaxPointDate" runat="server">
                        <td><asp:Label ID="lblTaxPointDate" runat="server" Text="|DocumentIssueTaxPointDate" /></td>
                        <td>
                            <asp:TextBox ID="txtTaxPointDate" runat="server" />
                            <uc:wucCalendar ID="wucCalendarTaxPointDate" runat="server" ControlToUpdate="txtTaxPointDate" />
                            <asp:CompareValidator ID="cvTaxPointDate" runat="server" ControlToValidate="txtTaxPointDate" Operator="DataTypeCheck" Type="Date" Display="Dynamic" Text="*" />
                            <asp:RequiredFieldValidator ID="rfvTaxPointDate" runat="server" ControlToValidate="txtTaxPointDate" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr id="TRDueDate" runat="server">
                        <td><asp:Label ID="lblDueDate" runat="server" Text="|DocumentIssueCloseDueDate" /></td>
                        <td>
                            <asp:TextBox ID="txtDueDate" runat="server" />
                            <uc:wucCalendar ID="wucCalendarDueDate" runat="server" ControlToUpdate="txtDueDate" />
                            <asp:CompareValidator ID="cvDueDate" runat="server" ControlToValidate="txtDueDate" Operator="DataTypeCheck" Type="Date" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr id="TRExpectedPaymentDate" runat="server">
                        <td><asp:Label ID="lblExpectedPaymentDate" runat="server" Text="|DocumentIssueCloseExpectedPaymentDate" /></td>
                        <td>
                            <asp:TextBox ID="txtExpectedPaymentDate" runat="server" />
                            <uc:wucCalendar ID="wucCalendarExpectedPaymentDate" runat="server" ControlToUpdate="txtExpectedPaymentDate" />
                            <asp:CompareValidator ID="cvExpectedPaymentDate" runat="server" ControlToValidate="txtExpectedPaymentDate" Operator="DataTypeCheck" Type="Date" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr id="TRDiscountValue" runat="server">
                        <td><asp:Label ID="lblCloseDiscountValue" runat="server" Text="|DocumentIssueCloseDiscountValue" /></td>
                        <td>
                            <asp:TextBox ID="txtDiscountValue" runat="server" AutoPostBack="true" OnTextChanged="txtDiscountValue_TextChanged" />
                            <asp:CustomValidator ID="cvDiscountValue" runat="server" ControlToValidate="txtDiscountValue" Display="Dynamic" Text="*" />
                            <div id="DIVDocumentTotal2" runat="server">
                                <asp:Label ID="Label3" runat="server" Text="|DocumentIssueCloseDocumentTotal" />
                                <asp:Label ID="lblDocumentTotal2" runat="server" />
                                <asp:Label ID="lblDocumentTotal2Info" runat="server" />
                                <asp:Label ID="Label6" runat="server" />
                            </div>
                        </td>
                    </tr>
                    <tr id="TRShippingType" runat="server">
                        <td><asp:Label ID="lblShippingType" runat="server" Text="|DocumentIssueCloseShippingType" /></td>
                        <td>
                            <asp:DropDownList ID="ddlShippingType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlShippingType_SelectedIndexChanged" />
                            <asp:CustomValidator ID="cvShippingType" runat="server" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr id="TRHandlingShipping" runat="server">
                        <td><asp:Label ID="lblHandlingShipping" runat="server" Text="|DocumentIssueCloseHandlingShipping" /></td>
                        <td>
                            <asp:TextBox ID="txtHandlingShipping" runat="server" AutoPostBack="true" OnTextChanged="txtHandlingShipping_TextChanged" />
                            <asp:CustomValidator ID="cvHandlingShipping" runat="server" ControlToValidate="txtHandlingShipping" Display="Dynamic" Text="*" />
                            <asp:Label ID="Label1" runat="server" Text="|DocumentIssueCloseDocumentTotal" />
                            <asp:Label ID="lblDocumentTotal1" runat="server" />
                            <asp:Label ID="lblDocumentTotal1Info" runat="server" />
                            <asp:Label ID="Label2" runat="server" />
                        </td>
                    </tr>
                    <tr id="TRIssueReasonCode" runat="server">
                        <td><asp:Label ID="lblIssueReason" runat="server" Text="|DocumentIssueCloseIssueReasonCode" /></td>
                        <td>
                            <asp:DropDownList ID="ddlIssueReasonCode" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlIssueReasonCode_SelectedIndexChanged" />
                            <asp:CustomValidator ID="cvIssueReasonCode" runat="server" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr id="TRIssueReasonDescription" runat="server">
                        <td><asp:Label ID="lblIssueReasonDescription" runat="server" Text="|DocumentIssueCloseIssueReasonDescription" /></td>
                        <td>
                            <asp:TextBox ID="txtIssueReasonDescription" runat="server" />
                            <asp:RequiredFieldValidator ID="rfvIssueReasonDescription" runat="server" ControlToValidate="txtIssueReasonDescription" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                </table>
                <table id="TABLEEntityAndLoadAndUnload" runat="server">
                    <tr>
                        <td>
                            <asp:UpdatePanel ID="UpdatePanel2" runat="server">
                                <ContentTemplate>
                                    <uc:wucTabView ID="wucTVLoadAndUnload" runat="server" />
                                    <asp:MultiView ID="MVLoadAndUnload" runat="server" ActiveViewIndex="0">
                                        <asp:View ID="View1" runat="server">
                                            <table>
                                                <tr>
                                                    <td colspan="2">
                                                        <div id="DIVUpdateEntity" runat="server">
                                                            <asp:Label ID="lblUpdateEntity" runat="server" Text="|DocumentIssueCloseUpdateEntity" />
                                                            <asp:CheckBox ID="cbUpdateEntity" runat="server" />
                                                        </div>
                                                    </td>
                                                </tr>
                                                <tr id="TRGetEntityAddress" runat="server">
                                                    <td><asp:Label ID="lblGetEntityAddress" runat="server" Text="|DocumentIssueCloseGetEntityAddress" /></td>
                                                    <td><asp:DropDownList ID="ddlEntityAddress" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlEntityAddress_SelectedIndexChanged"><asp:ListItem Value="0" Text="|DocumentIssueCloseGetEntityAddressGeneralContact" /></asp:DropDownList></td>
                                                </tr>
                                                <tr>
                                                    <td><asp:Label ID="lblEntityTaxPayerID" runat="server" Text="|DocumentIssueEntityTaxPayerID" /></td>
                                                    <td>
                                                        <asp:TextBox ID="txtEntityTaxPayerID" runat="server" AutoPostBack="true" OnTextChanged="txtEntityTaxPayerID_TextChanged" />
                                                        <asp:CustomValidator ID="cvTaxPayerID" runat="server" ControlToValidate="txtEntityTaxPayerID" Display="Dynamic" Text="*" />
                                                        <asp:ImageButton ID="ibCheckTaxPayerID" runat="server" CausesValidation="false" OnClick="ibCheckTaxPayerID_Click" />
                                                    </td>
                                                </tr>
                                                <tr id="TREntityCVReceiverTypeCode" runat="server">
                                                    <td><asp:Label ID="lblEntityCVReceiverTypeCode" runat="server" Text="|EntityCVReceiverTypeCode" /></td>
                                                    <td><asp:DropDownList ID="ddlEntityCVReceiverTypeCode" runat="server" /></td>
                                                </tr>
                                                <tr>
                                                    <td><asp:Label ID="lblEntityName" runat="server" Text="|DocumentIssueEntityInfoEntityName" /></td>
                                                    <td><asp:TextBox ID="txtEntityName" runat="server" /></td>
                                                </tr>
                                                <tr>
                                                    <td><asp:Label ID="lblEntityAddress" runat="server" Text="|DocumentIssueEntityInfoEntityAddress" /></td>
                                                    <td><asp:TextBox ID="txtEntityAddress" runat="server" /></td>
                                                </tr>
                                                <tr>
                                                    <td><asp:Label ID="lblEntityZipCode" runat="server" Text="|DocumentIssueEntityInfoEntityZipCode" /></td>
                                                    <td>
                                                        <asp:TextBox ID="txtEntityZipCode" runat="server" />
                                                        <asp:CustomValidator ID="cvEntityZipCode" runat="server" ControlToValidate="txtEntityZipCode" Display="Dynamic" Text="*" />
                                                        <asp:TextBox ID="txtEntityLocation" runat="server" />
                                                    </td>
                                                </tr>
                                                <tr>
                                                    <td><asp:Label ID="lblEntityCountry" runat="server" Text="|DocumentIssueEntityInfoEntityCountry" /></td>
                                                    <td>
                                                        <asp:TextBox ID="txtEntityCountryCode" runat="server" />
                                                        <uc:wucHelpList ID="wucHLEntityCountry" runat="server" HelpWindowID="fileCountries" UpdateTextbox="txtEntityCountryCode" UpdateField="Code" />
                                                        <asp:CustomValidator ID="cvEntityCountryCode" runat="server" ControlToValidate="txtEntityCountryCode" Display="Dynamic" Text="*" />
                                                        <asp:Label ID="lblEntityCountryDesignation" runat="server" />
                                                    </td>
                                                </tr>
                                                <tr id="TRCanCommunicateDocumentToTA" runat="server">
                                                    <td><asp:Label ID="lblCanCommunicateDocumentToTA" runat="server" Text="|DocumentIssueCloseCanCommunicateDocumentToTA" /></td>
                                                    <td><asp:CheckBox ID="cbCanCommunicateDocumentToTA" runat="server" /></td>
                                                </tr>
                                            </table>
                                        </asp:View>
                                        <asp:View ID="View5" runat="server">
                                            <table>
                                                <tr><td><asp:Label ID="lblEntityPhone" runat="server" Text="|EntityPhone" /></td><td><asp:TextBox ID="txtEntityPhone" runat="server" /></td></tr>
                                                <tr><td><asp:Label ID="lblEntityFax" runat="server" Text="|EntityFax" /></td><td><asp:TextBox ID="txtEntityFax" runat="server" /></td></tr>
                                                <tr><td><asp:Label ID="lblEntityMobilePhone" runat="server" Text="|EntityMobilePhone" /></td><td><asp:TextBox ID="txtEntityMobilePhone" runat="server" /></td></tr>
                                                <tr>
                                                    <td><asp:Label ID="lblEntityEmail" runat="server" Text="|EntityEmail" /></td>
                                                    <td>
                                                        <asp:TextBox ID="txtEntityEmail" runat="server" />
                                                        <asp:RegularExpressionValidator ID="revEmail" runat="server" ControlToValidate="txtEntityEmail" Display="Dynamic" Text="*" />
                                                    </td>
                                                </tr>
                                                <tr>
                                                    <td><asp:Label ID="lblEntityWebPage" runat="server" Text="|EntityWebPage" /></td>
                                                    <td>
                                                        <asp:TextBox ID="txtEntityWebPage" runat="server" />
                                                        <asp:RegularExpressionValidator ID="revWebPage" runat="server" ControlToValidate="txtEntityWebPage" Display="Dynamic" Text="*" />
                                                    </td>
                                                </tr>
                                            </table>
                                        </asp:View>
                                        <asp:View ID="View2" runat="server">
                                            <table>
                                                <tr>
                                                    <td><asp:Label ID="lblLoadDateTime" runat="server" Text="|DocumentIssueCloseLoadDateTime" /></td>
                                                    <td>
                                                        <asp:TextBox ID="txtLoadDate" runat="server" AutoPostBack="true" OnTextChanged="txtLoadDate_TextChanged" />
                                                        <asp:CompareValidator ID="cvLoadDateTime" runat="server" ControlToValidate="txtLoadDate" Operator="DataTypeCheck" Type="Date" Display="Dynamic" Text="*" />
                                                        <asp:TextBox ID="txtLoadTime" runat="server" />
                                                        <asp:RegularExpressionValidator ID="revLoadTime" runat="server" ControlToValidate="txtLoadTime" Display="Dynamic" Text="*" />
                                                        <uc:wucCalendar ID="wucCalendarLoadDateTime" runat="server" ControlToUpdate="txtLoadDate" />
                                                    </td>
                                                </tr>
                                                <tr>
                                                    <td><asp:Label ID="lblLoadVehicleLicensePlate" runat="server" Text="|DocumentIssueCloseLoadVehicleLicensePlate" /></td>
                                                    <td>
                                                        <asp:DropDownList ID="ddlLoadVehicleLicensePlate" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlLoadVehicleLicensePlate_SelectedIndexChanged">
                                                            <asp:ListItem Value="0" Text="|DocumentIssueCloseLoadVehicleLicensePlateOther" />
                                                        </asp:DropDownList>
                                                        <asp:TextBox ID="txtLoadVehicleLicensePlate" runat="server" />
                                                    </td>
                                                </tr>
                                                <tr>
                                                    <td><asp:Label ID="lblLoadAddress" runat="server" Text="|DocumentIssueCloseLoad" /></td>
                                                    <td>
                                                        <asp:TextBox ID="txtLoadAddress" runat="server" />
                                                        <asp:CustomValidator ID="cvLoadAddress" runat="server" ControlToValidate="txtLoadAddress" Display="Dynamic" Text="*" />
                                                    </td>
                                                </tr>
                                                <tr>
                                                    <td><asp:Label ID="lblLoadZipCode" runat="server" Text="|DocumentIssueEntityInfoEntityZipCode" /></td>
                                                    <td>
                                                        <asp:TextBox ID="txtLoadZipCode" runat="server" />
                                                        <asp:CustomValidator ID="cvLoadZipCode" runat="server" ControlToValidate="txtLoadZipCode" Display="Dynamic" Text="*" />
                                                    </td>
                                                </tr>
                                                <tr>
                                                    <td><asp:Label ID="lblLoadLocation" runat="server" Text="|DocumentIssueCloseLoadLocation" /></td>
                                                    <td><asp:TextBox ID="txtLoadLocation" runat="server" /></td>
                                                </tr>
                                                <tr>
                                                    <td><asp:Label ID="lblLoadCountry" runat="server" Text="|DocumentIssueEntityInfoEntityCountry" /></td>
                                                    <td>
                                                        <asp:TextBox ID="txtLoadCountryCode" runat="server" />
                                                        <uc:wucHelpList ID="wucHLLoadCountryCode" runat="server" HelpWindowID="fileCountries" UpdateTextbox="txtLoadCountryCode" UpdateField="Code" />
                                                        <asp:CustomValidator ID="cvLoadCountryCode" runat="server" ControlToValidate="txtLoadCountryCode" Display="Dynamic" Text="*" />
                                                        <asp:Label ID="lblLoadCountryDesignation" runat="server" />
                                                    </td>
                                                </tr>
                                            </table>
                                        </asp:View>
                                        <asp:View ID="View3" runat="server">
                                            <table>
                                                <tr>
                                                    <td><asp:Label ID="lblUnloadDateTime" runat="server" Text="|DocumentIssueCloseUnloadDateTime" /></td>
                                                    <td>
                                                        <asp:TextBox ID="txtUnloadDate" runat="server" />
                                                        <asp:CompareValidator ID="cvUnloadDate" runat="server" ControlToValidate="txtUnloadDate" Operator="DataTypeCheck" Type="Date" Display="Dynamic" Text="*" />
                                                        <asp:TextBox ID="txtUnloadTime" runat="server" />
                                                        <asp:RegularExpressionValidator ID="revUnloadTime" runat="server" ControlToValidate="txtUnloadTime" Display="Dynamic" Text="*" />
                                                        <uc:wucCalendar ID="wucCalendarUnloadDateTime" runat="server" ControlToUpdate="txtUnloadDate" />
                                                    </td>
                                                </tr>
                                                <tr id="TRUnloadGetEntityAddress" runat="server">
                                                    <td><asp:Label ID="lblUnloadEntityAddress" runat="server" Text="|DocumentIssueCloseUnloadGetEntityAddress" /></td>
                                                    <td><asp:DropDownList ID="ddlUnloadEntityAddress" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlUnloadEntityAddress_SelectedIndexChanged"><asp:ListItem Value="0" Text="|DocumentIssueCloseGetEntityAddressGeneralContact" /></asp:DropDownList></td>
                                                </tr>
                                                <tr>
                                                    <td><asp:Label ID="lblUnloadAddress" runat="server" Text="|DocumentIssueCloseUnloadAddress" /></td>
                                                    <td>
                                                        <asp:TextBox ID="txtUnloadAddress" runat="server" />
                                                        <asp:CustomValidator ID="cvUnloadAddress" runat="server" ControlToValidate="txtUnloadAddress" Display="Dynamic" Text="*" />
                                                    </td>
                                                </tr>
                                                <tr>
                                                    <td><asp:Label ID="lblUnloadZipCode" runat="server" Text="|DocumentIssueCloseUnloadZipCode" /></td>
                                                    <td>
                                                        <asp:TextBox ID="txtUnloadZipCode" runat="server" />
                                                        <asp:CustomValidator ID="cvUnloadZipCode" runat="server" ControlToValidate="txtUnloadZipCode" Display="Dynamic" Text="*" />
                                                    </td>
                                                </tr>
                                                <tr>
                                                    <td><asp:Label ID="lblUnloadLocation" runat="server" Text="|DocumentIssueCloseUnloadLocation" /></td>
                                                    <td><asp:TextBox ID="txtUnloadLocation" runat="server" /></td>
                                                </tr>
                                                <tr>
                                                    <td><asp:Label ID="lblUnloadCountry" runat="server" Text="|DocumentIssueCloseUnloadCountry" /></td>
                                                    <td>
                                                        <asp:TextBox ID="txtUnloadCountryCode" runat="server" />
                                                        <uc:wucHelpList ID="wucHLUnloadCountryCode" runat="server" HelpWindowID="fileCountries" UpdateTextbox="txtUnloadCountryCode" UpdateField="Code" />
                                                        <asp:CustomValidator ID="cvUnloadCountryCode" runat="server" ControlToValidate="txtUnloadCountryCode" Display="Dynamic" Text="*" />
                                                        <asp:Label ID="lblUnloadCountryDesignation" runat="server" />
                                                    </td>
                                                </tr>
                                            </table>
                                        </asp:View>
                                        <asp:View ID="View4" runat="server">
                                            <table id="TABLECustomContent" runat="server"></table>
                                        </asp:View>
                                    </asp:MultiView>
                                </ContentTemplate>
                            </asp:UpdatePanel>
                        </td>
                    </tr>
                </table>
                <div class="cButtons">
                    <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
                    <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" />
                </div>
                <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
                <asp:LinkButton ID="lbConfirmCloseAndUseAlternativeDocument" runat="server" CausesValidation="false" OnClick="lbConfirmCloseAndUseAlternativeDocument_Click" style="display:none" />
                <asp:LinkButton ID="lbConfirmCloseWithEntityExceedingCreditLimit" runat="server" CausesValidation="false" OnClick="lbConfirmCloseWithEntityExceedingCreditLimit_Click" style="display:none" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
