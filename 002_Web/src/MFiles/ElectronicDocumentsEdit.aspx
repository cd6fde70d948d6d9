<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.ElectronicDocumentsEdit" %>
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
        <div id="DIVAjaxPanel" runat="server" class="cAjaxPanel" style="display:none"><img id="AjaxProgress" runat="server" alt="" /></div>
        <table>
            <tr>
                <td><asp:Label ID="lblType" runat="server" Text="|ElectronicDocumentsProvider" /></td>
                <td><asp:DropDownList ID="ddlType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlType_SelectedIndexChanged" /></td>
            </tr>
            <tr id="TRStorePDF" runat="server">
                <td><asp:Label ID="lblStorePDF" runat="server" Text="|ElectronicDocumentsStorePDF" /></td>
                <td><asp:DropDownList ID="ddlStorePDF" runat="server" /></td>
            </tr>
        </table>
        <uc:wucTabView ID="wucTabView1" runat="server" />
        <asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
            <asp:View ID="View1" runat="server">
                <table>
                    <tr>
                        <td><asp:Label ID="lblCommercialRecordWebCode" runat="server" Text="|ElectronicDocumentsCommercialRecordWebCode" /></td>
                        <td><asp:TextBox ID="txtCommercialRecordWebCode" runat="server" MaxLength="50" /><asp:CustomValidator ID="cvCommercialRecordWebCode" runat="server" Text="*" Display="Dynamic" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblCapitalValue" runat="server" Text="|ElectronicDocumentsCapitalValue" /></td>
                        <td><asp:TextBox ID="txtCapitalValue" runat="server" /><asp:RegularExpressionValidator ID="revCapitalValue" runat="server" ControlToValidate="txtCapitalValue" Text="*" Display="Dynamic" /><asp:CustomValidator ID="cvCapitalValue" runat="server" Text="*" Display="Dynamic" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblUserEmail" runat="server" Text="|ElectronicDocumentsUserEmail" /></td>
                        <td><asp:TextBox ID="txtUserEmail" runat="server" /><asp:RegularExpressionValidator ID="revUserEmail" runat="server" ControlToValidate="txtUserEmail" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" Text="*" Display="Dynamic" /><asp:CustomValidator ID="cvUserEmail" runat="server" Text="*" Display="Dynamic" /></td>
                    </tr>
                </table>
                <uc:wucButton ID="wucButtonReload" Text="|ElectronicDocumentsReload" runat="server" />
            </asp:View>
            <asp:View ID="View2" runat="server">
                <table>
                    <tr>
                        <td><asp:Label ID="lblSAFEAccountEmail" runat="server" Text="|ElectronicDocumentsSAFEAccountEmail" /></td>
                        <td><asp:TextBox ID="txtSAFEAccountEmail" runat="server" /><asp:RegularExpressionValidator ID="revSAFEAccountEmail" runat="server" ControlToValidate="txtSAFEAccountEmail" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" Text="*" Display="Dynamic" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblSAFEAccountStatus" runat="server" Text="|ElectronicDocumentsSAFEAccountStatus" /></td>
                        <td><asp:Label ID="lblSAFEAccountStatusInfo" runat="server" /></td>
                    </tr>
                    <tr id="TRSAFEAccountCreationDate" runat="server">
                        <td><asp:Label ID="lblSAFEAccountCreationDate" runat="server" Text="|ElectronicDocumentsSAFEAccountCreationDate" /></td>
                        <td><asp:Label ID="lblSAFEAccountCreationDateInfo" runat="server" /></td>
                    </tr>
                    <tr id="TRSAFEAccountExpirationDate" runat="server">
                        <td><asp:Label ID="lblSAFEAccountExpirationDate" runat="server" Text="|ElectronicDocumentsSAFEAccountExpirationDate" /></td>
                        <td><asp:Label ID="lblSAFEAccountExpirationDateInfo" runat="server" /></td>
                    </tr>
                    <tr id="TRSAFEAccountSignatureLimit" runat="server">
                        <td><asp:Label ID="lblSAFEAccountSignatureLimit" runat="server" Text="|ElectronicDocumentsSAFEAccountSignatureLimit" /></td>
                        <td><asp:Label ID="lblSAFEAccountSignatureLimitInfo" runat="server" /></td>
                    </tr>
                    <tr id="TRSAFEAccountUsedSignatures" runat="server">
                        <td><asp:Label ID="lblSAFEAccountUsedSignatures" runat="server" Text="|ElectronicDocumentsSAFEAccountUsedSignatures" /></td>
                        <td><asp:Label ID="lblSAFEAccountUsedSignaturesInfo" runat="server" /></td>
                    </tr>
                </table>
                <uc:wucButton ID="wucButtonSAFEAccountCreate" Text="|ElectronicDocumentsSAFEAccountCreate" runat="server" />
                <uc:wucButton ID="wucButtonSAFEAccountCancel" Text="|ElectronicDocumentsSAFEAccountCancel" runat="server" />
                <uc:wucButton ID="wucButtonSAFEAccountReplace" Text="|ElectronicDocumentsSAFEAccountReplace" runat="server" />
                <uc:wucButton ID="wucButtonSAFEAccountCancelProcessing" Text="|ElectronicDocumentsSAFEAccountCancelProcessing" runat="server" />
                <uc:wucButton ID="wucButtonSAFEGetCredentials" Text="|ElectronicDocumentsGetCredentials" runat="server" />
            </asp:View>
            <asp:View ID="View3" runat="server">
                <table>
                    <tr>
                        <td><asp:Label ID="lblSAFEAccountLogo" runat="server" Text="|ElectronicDocumentsSAFEAccountLogo" /></td>
                        <td><asp:FileUpload ID="fuSAFEAccountLogo" runat="server" /></td>
                    </tr>
                    <tr id="TRSAFEAccountLogoPreview" runat="server">
                        <td><asp:Label ID="lblSAFEAccountLogoPreview" runat="server" Text="|ElectronicDocumentsSAFEAccountLogoPreview" /></td>
                        <td><asp:ImageButton ID="ibSAFEAccountLogoPreview" runat="server" /></td>
                    </tr>
                </table>
            </asp:View>
            <asp:View ID="View4" runat="server">
                <uc:wucTabView ID="wucTabView2" runat="server" />
                <asp:MultiView ID="MultiView2" runat="server" ActiveViewIndex="0">
                    <asp:View ID="View5" runat="server">
                        <table>
                            <tr>
                                <td><asp:Label ID="lblWarnWhenReachingMaximumNumberOfRetries" runat="server" Text="|ElectronicDocumentsWarnWhenReachingMaximumNumberOfRetries" /></td>
                                <td><asp:CheckBox ID="cbWarnWhenReachingMaximumNumberOfRetries" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblCommunicationWarningEmail" runat="server" Text="|ElectronicDocumentsCommunicationWarningEmail" /></td>
                                <td><asp:TextBox ID="txtCommunicationWarningEmail" runat="server" /><asp:RegularExpressionValidator ID="revCommunicationWarningEmail" runat="server" ControlToValidate="txtCommunicationWarningEmail" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" Text="*" Display="Dynamic" /></td>
                            </tr>
                        </table>
                    </asp:View>
                    <asp:View ID="View6" runat="server">
                        <table>
                            <tr>
                                <td><asp:Label ID="lblSAFEAccountWarnWhenExpiring" runat="server" Text="|ElectronicDocumentsSAFEAccountWarnWhenExpiring" /></td>
                                <td><asp:CheckBox ID="cbSAFEAccountWarnWhenExpiring" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblSAFEAccountWarningDaysToExpire" runat="server" Text="|ElectronicDocumentsSAFEAccountWarningDaysToExpire" /></td>
                                <td><asp:TextBox ID="txtSAFEAccountWarningDaysToExpire" runat="server" /><asp:RangeValidator ID="rvSAFEAccountWarningDaysToExpire" runat="server" ControlToValidate="txtSAFEAccountWarningDaysToExpire" Type="Integer" MinimumValue="0" MaximumValue="9999" Text="*" Display="Dynamic" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblSAFEAccountWarningSignaturesToLimit" runat="server" Text="|ElectronicDocumentsSAFEAccountWarningSignaturesToLimit" /></td>
                                <td><asp:TextBox ID="txtSAFEAccountWarningSignaturesToLimit" runat="server" /><asp:RangeValidator ID="rvSAFEAccountWarningSignaturesToLimit" runat="server" ControlToValidate="txtSAFEAccountWarningSignaturesToLimit" Type="Integer" MinimumValue="0" MaximumValue="999999" Text="*" Display="Dynamic" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblSAFEAccountWarnEmail" runat="server" Text="|ElectronicDocumentsSAFEAccountWarnEmail" /></td>
                                <td><asp:TextBox ID="txtSAFEAccountWarnEmail" runat="server" /><asp:RegularExpressionValidator ID="revSAFEAccountWarnEmail" runat="server" ControlToValidate="txtSAFEAccountWarnEmail" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" Text="*" Display="Dynamic" /></td>
                            </tr>
                        </table>
                    </asp:View>
                    <asp:View ID="View7" runat="server">
                        <table>
                            <tr>
                                <td><asp:Label ID="lblBalanceInformationIsActive" runat="server" Text="|ElectronicDocumentsBalanceInformationIsActive" /></td>
                                <td><asp:CheckBox ID="cbBalanceInformationIsActive" runat="server" AutoPostBack="true" OnCheckedChanged="cbBalanceInformationIsActive_CheckedChanged" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblBalanceInformationType" runat="server" Text="|ElectronicDocumentsBalanceInformationType" /></td>
                                <td><asp:DropDownList ID="ddlBalanceInformationType" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblBalanceInformationEmail" runat="server" Text="|ElectronicDocumentsBalanceInformationEmail" /></td>
                                <td><asp:TextBox ID="txtBalanceInformationEmail" runat="server" /><asp:RegularExpressionValidator ID="revBalanceInformationEmail" runat="server" ControlToValidate="txtBalanceInformationEmail" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" Text="*" Display="Dynamic" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblBalanceWarningIsActive" runat="server" Text="|ElectronicDocumentsBalanceWarningIsActive" /></td>
                                <td><asp:CheckBox ID="cbBalanceWarningIsActive" runat="server" AutoPostBack="true" OnCheckedChanged="cbBalanceWarningIsActive_CheckedChanged" /></td>
                            </tr>
                            <tr id="TRBalanceWarningMinimumEDI" runat="server">
                                <td><asp:Label ID="lblBalanceWarningMinimumEDI" runat="server" Text="|ElectronicDocumentsBalanceWarningMinimumEDI" /></td>
                                <td><asp:TextBox ID="txtBalanceWarningMinimumEDI" runat="server" /><asp:RangeValidator ID="rvBalanceWarningMinimumEDI" runat="server" ControlToValidate="txtBalanceWarningMinimumEDI" Type="Integer" MinimumValue="0" MaximumValue="999999" Text="*" Display="Dynamic" /></td>
                            </tr>
                            <tr id="TRBalanceWarningMinimumPDF" runat="server">
                                <td><asp:Label ID="lblBalanceWarningMinimumPDF" runat="server" Text="|ElectronicDocumentsBalanceWarningMinimumPDF" /></td>
                                <td><asp:TextBox ID="txtBalanceWarningMinimumPDF" runat="server" /><asp:RangeValidator ID="rvBalanceWarningMinimumPDF" runat="server" ControlToValidate="txtBalanceWarningMinimumPDF" Type="Integer" MinimumValue="0" MaximumValue="999999" Text="*" Display="Dynamic" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblBalanceWarningEmail" runat="server" Text="|ElectronicDocumentsBalanceWarningEmail" /></td>
                                <td><asp:TextBox ID="txtBalanceWarningEmail" runat="server" /><asp:RegularExpressionValidator ID="revBalanceWarningEmail" runat="server" ControlToValidate="txtBalanceWarningEmail" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" Text="*" Display="Dynamic" /></td>
                            </tr>
                        </table>
                    </asp:View>
                </asp:MultiView>
            </asp:View>
        </asp:MultiView>
        <div class="cButtons">
            <uc:wucButton ID="wucButtonSAFEMiddlewareTest" Text="|ElectronicDocumentsSAFEMiddlewareTest" runat="server" />
            <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
            <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" />
        </div>
        <asp:LinkButton ID="lbConfirmReload" runat="server" OnCommand="lbConfirmReload_Command" style="display:none" />
        <asp:LinkButton ID="lbConfirmSAFEAccountCancel" runat="server" OnCommand="lbConfirmSAFEAccountCancel_Command" style="display:none" />
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
    </form>
</body>
</html>
