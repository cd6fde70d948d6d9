<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.ReportTemplateEdit" %>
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
        <table>
            <tr>
                <td><asp:Label ID="lblIsActive" runat="server" Text="|ReportTemplateIsActive" /></td>
                <td><asp:CheckBox ID="cbIsActive" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblType" runat="server" Text="|ReportTemplateType" /></td>
                <td><asp:Label ID="lblTypeInfo" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblDesignation" runat="server" Text="|ReportTemplateDesignation" /></td>
                <td><asp:TextBox ID="txtDesignation" runat="server" MaxLength="50" /><asp:RequiredFieldValidator ID="rfvDesignation" runat="server" ControlToValidate="txtDesignation" Text="*" Display="Dynamic" /></td>
            </tr>
            <tr id="TRNewReport" runat="server">
                <td><asp:Label ID="lblNewReport" runat="server" Text="|ReportTemplateNewReport" /></td>
                <td><asp:FileUpload ID="fuNewReport" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblFilename" runat="server" Text="|ReportTemplateFilename" /></td>
                <td><asp:TextBox ID="txtFilename" runat="server" /><asp:RequiredFieldValidator ID="rfvFilename" runat="server" ControlToValidate="txtFilename" Text="*" Display="Dynamic" /></td>
            </tr>
        </table>
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <uc:wucTabView ID="wucTabView1" runat="server" />
                <asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
                    <asp:View ID="View1" runat="server">
                        <table>
                            <tr>
                                <td><asp:Label ID="lblUsableOnCustomerDocuments" runat="server" Text="|ReportTemplateUsableOnCustomerDocuments" /></td>
                                <td><asp:CheckBox ID="cbUsableOnCustomerDocuments" runat="server" /></td>
                            </tr>
                            <tr id="TRUsableOnSupplierDocuments" runat="server">
                                <td><asp:Label ID="lblUsableOnSupplierDocuments" runat="server" Text="|ReportTemplateUsableOnSupplierDocuments" /></td>
                                <td><asp:CheckBox ID="cbUsableOnSupplierDocuments" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblUsableOnRetailDocuments" runat="server" Text="|ReportTemplateUsableOnRetailDocuments" /></td>
                                <td><asp:CheckBox ID="cbUsableOnRetailDocuments" runat="server" /></td>
                            </tr>
                            <tr id="TRUsableOnPOSDocuments" runat="server">
                                <td><asp:Label ID="lblUsableOnPOSDocuments" runat="server" Text="|ReportTemplateUsableOnPOSDocuments" /></td>
                                <td><asp:CheckBox ID="cbUsableOnPOSDocuments" runat="server" /></td>
                            </tr>
                            <tr id="TRUsableOnFabricationDocuments" runat="server">
                                <td><asp:Label ID="lblUsableOnFabricationDocuments" runat="server" Text="|ReportTemplateUsableOnFabricationDocuments" /></td>
                                <td><asp:CheckBox ID="cbUsableOnFabricationDocuments" runat="server" /></td>
                            </tr>
                            <tr id="TRUsableOnOrderDocuments" runat="server">
                                <td><asp:Label ID="lblUsableOnOrderDocuments" runat="server" Text="|ReportTemplateUsableOnOrderDocuments" /></td>
                                <td><asp:CheckBox ID="cbUsableOnOrderDocuments" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblUsableOnRetailReceiptDocuments" runat="server" Text="|ReportTemplateUsableOnRetailReceiptDocuments" /></td>
                                <td><asp:CheckBox ID="cbUsableOnRetailReceiptDocuments" runat="server" /></td>
                            </tr>
                            <tr id="TRUsableOnPOSReceiptDocuments" runat="server">
                                <td><asp:Label ID="lblUsableOnPOSReceiptDocuments" runat="server" Text="|ReportTemplateUsableOnPOSReceiptDocuments" /></td>
                                <td><asp:CheckBox ID="cbUsableOnPOSReceiptDocuments" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblUsableOnBudgetingDocuments" runat="server" Text="|ReportTemplateUsableOnBudgetingDocuments" /></td>
                                <td><asp:CheckBox ID="cbUsableOnBudgetingDocuments" runat="server" /></td>
                            </tr>
                            <tr id="TRUsableOnMWIOriginalDocuments" runat="server">
                                <td><asp:Label ID="lblUsableOnMWIOriginalDocuments" runat="server" Text="|ReportTemplateUsableOnMWIOriginalDocuments" /></td>
                                <td><asp:CheckBox ID="cbUsableOnMWIOriginalDocuments" runat="server" /></td>
                            </tr>
                        </table>
                    </asp:View>
                    <asp:View ID="View2" runat="server">
                        <table>
                            <tr id="TRPrintDocumentDetailBatches" runat="server">
                                <td><asp:Label ID="lblPrintDocumentDetailBatches" runat="server" Text="|ReportTemplatePrintDocumentDetailBatches" /></td>
                                <td><asp:CheckBox ID="cbPrintDocumentDetailBatches" runat="server" /></td>
                            </tr>
                            <tr id="TRPrintDocumentDetailSerialNumbers" runat="server">
                                <td><asp:Label ID="lblPrintDocumentDetailSerialNumbers" runat="server" Text="|ReportTemplatePrintDocumentDetailSerialNumbers" /></td>
                                <td><asp:CheckBox ID="cbPrintDocumentDetailSerialNumbers" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblPrintDocumentDetailRemarks" runat="server" Text="|ReportTemplatePrintDocumentDetailRemarks" /></td>
                                <td><asp:CheckBox ID="cbPrintDocumentDetailRemarks" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblPrintBackgroundColor" runat="server" Text="|ReportTemplatePrintBackgroundColor" /></td>
                                <td><asp:CheckBox ID="cbPrintBackgroundColor" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblPrintTransportInformation" runat="server" Text="|ReportTemplatePrintTransportInformation" /></td>
                                <td><asp:CheckBox ID="cbPrintTransportInformation" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblRelatedDocumentsShowDocumentTypeDesignation" runat="server" Text="|ReportTemplateRelatedDocumentsShowDocumentTypeDesignation" /></td>
                                <td><asp:CheckBox ID="cbRelatedDocumentsShowDocumentTypeDesignation" runat="server" /></td>
                            </tr>
                            <tr id="TRPrintDocumentDetailFamilies" runat="server">
                                <td><asp:Label ID="lblPrintDocumentDetailFamilies" runat="server" Text="|ReportTemplatePrintDocumentDetailFamilies" /></td>
                                <td><asp:CheckBox ID="cbPrintDocumentDetailFamilies" runat="server" /></td>
                            </tr>
                            <tr id="TRPrintComponents" runat="server">
                                <td><asp:Label ID="lblPrintComponents" runat="server" Text="|ReportTemplatePrintComponents" /></td>
                                <td><asp:DropDownList ID="ddlPrintComponents" runat="server" /></td>
                            </tr>
                            <tr id="TRPrintComponentPrice" runat="server">
                                <td><asp:Label ID="lblPrintComponentPrice" runat="server" Text="|ReportTemplatePrintComponentPrice" /></td>
                                <td><asp:CheckBox ID="cbPrintComponentPrice" runat="server" /></td>
                            </tr>
                        </table>
                    </asp:View>
                </asp:MultiView>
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
