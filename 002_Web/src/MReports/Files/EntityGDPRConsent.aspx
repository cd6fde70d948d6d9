<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MReports.Files.EntityGDPRConsent" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucCalendar.ascx" TagName="wucCalendar" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucHelpList.ascx" TagName="wucHelpList" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucNumericUpDown.ascx" TagName="wucNumericUpDown" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta http-equiv="X-UA-Compatible" content="IE=edge" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:UpdateProgress ID="UpdateProgress1" runat="server">
            <ProgressTemplate><img id="AjaxProgress" runat="server" alt="" /></ProgressTemplate>
        </asp:UpdateProgress>
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <asp:Panel ID="panelFormFields" runat="server">
                    <table>
                        <tr>
                            <td><asp:Label ID="lblFromEntityCode" runat="server" Text="|ReportFromEntity" /></td>
                            <td><asp:TextBox ID="txtEntityFromCode" runat="server" /><uc:wucHelpList ID="wucEntityHelpListFromCode" runat="server" HelpWindowID="fileEntity" UpdateTextbox="txtEntityFromCode" UpdateField="Code" /><asp:RangeValidator ID="rvEntityFromCode" runat="server" ControlToValidate="txtEntityFromCode" Type="Integer" MinimumValue="0" MaximumValue="2147483647" Text="*" Display="Dynamic" /></td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="lblToEntityCode" runat="server" Text="|ReportToEntity" /></td>
                            <td><asp:TextBox ID="txtEntityToCode" runat="server" /><uc:wucHelpList ID="wucEntityHelpListToCode" runat="server" HelpWindowID="fileEntity" UpdateTextbox="txtEntityToCode" UpdateField="Code" /><asp:RangeValidator ID="rvEntityToCode" runat="server" ControlToValidate="txtEntityToCode" Type="Integer" MinimumValue="0" MaximumValue="2147483647" Text="*" Display="Dynamic" /></td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="lblFromPaymentConditionCode" runat="server" Text="|ReportFromPaymentConditionCode" /></td>
                            <td><asp:TextBox ID="txtPaymentConditionFromCode" runat="server" /><uc:wucHelpList ID="wucPaymentConditionHelpListFromCode" runat="server" HelpWindowID="filePaymentConditions" UpdateTextbox="txtPaymentConditionFromCode" UpdateField="PaymentConditionCode" /></td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="lblToPaymentCondition" runat="server" Text="|ReportToPaymentCondition" /></td>
                            <td><asp:TextBox ID="txtPaymentConditionToCode" runat="server" /><uc:wucHelpList ID="wucPaymentConditionHelpListToCode" runat="server" HelpWindowID="filePaymentConditions" UpdateTextbox="txtPaymentConditionToCode" UpdateField="PaymentConditionCode" /></td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="lblFromAreaCode" runat="server" Text="|ReportFromAreaCode" /></td>
                            <td><asp:TextBox ID="txtAreaFromCode" runat="server" /><uc:wucHelpList ID="wucAreaHelpListFromCode" runat="server" HelpWindowID="fileAreas" UpdateTextbox="txtAreaFromCode" UpdateField="AreaCode" /></td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="lblAreaTo" runat="server" Text="|ReportToArea" /></td>
                            <td><asp:TextBox ID="txtAreaToCode" runat="server" /><uc:wucHelpList ID="wucAreaHelpListToCode" runat="server" HelpWindowID="fileAreas" UpdateTextbox="txtAreaToCode" UpdateField="AreaCode" /></td>
                        </tr>
                        <tr id="TRSalesPerson" runat="server">
                            <td><asp:Label ID="lblFromSalesPersonCode" runat="server" Text="|ReportFromSalesPersonCode" /></td>
                            <td><asp:TextBox ID="txtSalesPersonFromCode" runat="server" /><uc:wucHelpList ID="wucSalesPersonHelpListFromCode" runat="server" HelpWindowID="fileSalesPerson" UpdateTextbox="txtSalesPersonFromCode" UpdateField="SalesPersonCode" /></td>
                            <td><asp:Label ID="lblSalesPersonTo" runat="server" Text="|ReportToSalesPerson" /></td>
                            <td><asp:TextBox ID="txtSalesPersonToCode" runat="server" /><uc:wucHelpList ID="wucSalesPersonHelpListToCode" runat="server" HelpWindowID="fileSalesPerson" UpdateTextbox="txtSalesPersonToCode" UpdateField="SalesPersonCode" /></td>
                        </tr>
                        <tr id="TRDiscountLevel" runat="server">
                            <td><asp:Label ID="lblFromDiscountLevel" runat="server" Text="|ReportFromDiscountLevel" /></td>
                            <td><asp:TextBox ID="txtDiscountLevelFromCode" runat="server" /><uc:wucNumericUpDown ID="wucNUDFromDiscountLevel" runat="server" ControlToUpdate="txtDiscountLevelFromCode" /><asp:RangeValidator ID="rvFromDiscountLevel" runat="server" ControlToValidate="txtDiscountLevelFromCode" Type="Integer" MinimumValue="0" MaximumValue="2147483647" Text="*" Display="Dynamic" /></td>
                            <td><asp:Label ID="lblDiscountLevelTo" runat="server" Text="|ReportToDiscountLevel" /></td>
                            <td><asp:TextBox ID="txtDiscountLevelToCode" runat="server" /><uc:wucNumericUpDown ID="wucNUDToDiscountLevel" runat="server" ControlToUpdate="txtDiscountLevelToCode" /><asp:RangeValidator ID="rvToDiscountLevel" runat="server" ControlToValidate="txtDiscountLevelToCode" Type="Integer" MinimumValue="0" MaximumValue="2147483647" Text="*" Display="Dynamic" /></td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="lblEntityType" runat="server" Text="|ReportEntityType" /></td>
                            <td><asp:DropDownList ID="ddlEntityType" runat="server"></asp:DropDownList></td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="lblWithConsent" runat="server" Text="|ReportEntityGDPRConsentWithConsent" /></td>
                            <td><asp:DropDownList ID="ddlWithConsent" runat="server"><asp:ListItem Value="0" Text="|ReportYes" /><asp:ListItem Value="1" Text="|ReportNo" /><asp:ListItem Value="2" Text="|ReportBothShow" Selected="True" /></asp:DropDownList></td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="lblExpirationDate" runat="server" Text="|ReportEntityGDPRConsentExpirationDate" /></td>
                            <td><asp:TextBox ID="txtExpirationDate" runat="server" /><uc:wucCalendar ID="wucCalendarExpirationDate" runat="server" ControlToUpdate="txtExpirationDate" /><asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="txtExpirationDate" Operator="DataTypeCheck" Type="Date" Text="*" Display="Dynamic" /></td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="lblShowAdditionalContacts" runat="server" Text="|ReportShowAdditionalContacts" /></td>
                            <td><asp:CheckBox ID="cbShowAdditionalContacts" runat="server" /></td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="lblOrderBy" runat="server" Text="|ReportOrderBy" /></td>
                            <td><asp:DropDownList ID="ddlOrder" runat="server"><asp:ListItem Value="0" Text="|ReportOrderByCode" /><asp:ListItem Value="1" Text="|ReportOrderByName" /></asp:DropDownList></td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="lblShow" runat="server" Text="|ReportShow" /></td>
                            <td><asp:DropDownList ID="ddlShow" runat="server"><asp:ListItem Value="0" Text="|ReportActiveShow" /><asp:ListItem Value="1" Text="|ReportInactiveShow" /><asp:ListItem Value="2" Text="|ReportBothShow" Selected="True" /></asp:DropDownList></td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="lblSendTo" runat="server" Text="|ReportSendTo" /></td>
                            <td><asp:DropDownList ID="ddlSendTo" runat="server" OnSelectedIndexChanged="ddlSendTo_SelectedIndexChanged" AutoPostBack="true"></asp:DropDownList></td>
                        </tr>
                        <tr id="exportRow" runat="server">
                            <td><asp:Label ID="lblDocType" runat="server" Text="|ReportDocumentFormat" /></td>
                            <td><asp:DropDownList ID="ddlDocType" runat="server"><asp:ListItem Value="0" Text="|ReportDocumentFormatPdf" /><asp:ListItem Value="1" Text="|ReportDocumentFormatXls" /><asp:ListItem Value="2" Text="|ReportDocumentFormatRtf" /><asp:ListItem Value="3" Text="|ReportDocumentFormatCSV" /></asp:DropDownList></td>
                        </tr>
                        <tr id="customReportRow" runat="server">
                            <td><asp:Label ID="lblCustomReport" runat="server" Text="|ReportTemplateType" /></td>
                            <td><asp:DropDownList ID="ddlCustomReport" runat="server"><asp:ListItem Value="0" Text="|ReportTemplateTypeInternal" /><asp:ListItem Value="1" Text="|ReportTemplateTypeCustom" /></asp:DropDownList></td>
                        </tr>
                    </table>
                </asp:Panel>
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdatePanel ID="UpdatePanel2" runat="server">
            <ContentTemplate>
                <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
                <div class="cButtons">
                    <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
                    <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" />
                </div>
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
