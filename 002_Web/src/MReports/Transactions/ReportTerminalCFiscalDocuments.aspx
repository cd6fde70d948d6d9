<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MReports.Transactions.PurchasesDocumentRelation" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucCalendar.ascx" TagName="wucCalendar" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucHelpList.ascx" TagName="wucHelpList" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucNumericUpDown.ascx" TagName="wucNumericUpDown" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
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
        <asp:Panel ID="panelFormFields" runat="server">
            <asp:UpdatePanel ID="UpdatePanel1" runat="server">
                <ContentTemplate>
                    <table>
                        <tr>
                            <td><asp:Label ID="lblFromDate" runat="server" Text="|ReportFromDate" /></td>
                            <td>
                                <asp:TextBox ID="txtFromDate" runat="server" />
                                <uc:wucCalendar ID="wucCalendar1" runat="server" ControlToUpdate="txtFromDate" />
                                <asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="txtFromDate" Operator="DataTypeCheck" Type="Date" Text="*" />
                            </td>
                            <td><asp:Label ID="lblPromotionToDate" runat="server" Text="|ReportToDate" /></td>
                            <td>
                                <asp:TextBox ID="txtToDate" runat="server" />
                                <uc:wucCalendar ID="wucCalendar2" runat="server" ControlToUpdate="txtToDate" />
                                <asp:CompareValidator ID="CompareValidator2" runat="server" ControlToValidate="txtToDate" Operator="DataTypeCheck" Type="Date" Text="*" />
                            </td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="lblWarehouseFromCode" runat="server" Text="|ReportFromWarehouseCode" /></td>
                            <td>
                                <asp:TextBox ID="txtWarehouseFromCode" runat="server" />
                                <uc:wucHelpList ID="wucWarehouseHelpListFromCode" runat="server" HelpWindowID="fileWarehouses" UpdateTextbox="txtWarehouseFromCode" UpdateField="WarehouseCode" />
                                <asp:RangeValidator ID="rvWarehouseFromCode" runat="server" ControlToValidate="txtWarehouseFromCode" Type="Integer" MinimumValue="0" MaximumValue="9999" Text="*" />
                            </td>
                            <td><asp:Label ID="lblTo" runat="server" Text="|ReportToWarehouse" /></td>
                            <td>
                                <asp:TextBox ID="txtWarehouseToCode" runat="server" />
                                <uc:wucHelpList ID="wucWarehouseHelpListToCode" runat="server" HelpWindowID="fileWarehouses" UpdateTextbox="txtWarehouseToCode" UpdateField="WarehouseCode" />
                                <asp:RangeValidator ID="rvWarehouseToCode" runat="server" ControlToValidate="txtWarehouseToCode" Type="Integer" MinimumValue="0" MaximumValue="9999" Text="*" />
                            </td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="lblFromSupplierCode" runat="server" Text="|ReportFromSupplier" /></td>
                            <td>
                                <asp:TextBox ID="txtSupplierFromCode" runat="server" />
                                <uc:wucHelpList ID="wucSupplierHelpListFromCode" runat="server" HelpWindowID="fileEntity" UpdateTextbox="txtSupplierFromCode" UpdateField="Code" />
                                <asp:RangeValidator ID="rvSupplierFromCode" runat="server" ControlToValidate="txtSupplierFromCode" Type="Integer" MinimumValue="0" MaximumValue="9999999" Text="*" />
                            </td>
                            <td><asp:Label ID="lblToSupplierCode" runat="server" Text="|ReportToSupplier" /></td>
                            <td>
                                <asp:TextBox ID="txtSupplierToCode" runat="server" />
                                <uc:wucHelpList ID="wucSupplierHelpListToCode" runat="server" HelpWindowID="fileEntity" UpdateTextbox="txtSupplierToCode" UpdateField="Code" />
                                <asp:RangeValidator ID="rvSupplierToCode" runat="server" ControlToValidate="txtSupplierToCode" Type="Integer" MinimumValue="0" MaximumValue="9999999" Text="*" />
                            </td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="lblDocumentTypes" runat="server" Text="|ReportDocumentTypes" /></td>
                            <td colspan="3">
                                <select id="ddlDocumentType" runat="server" multiple="true"></select>
                                <asp:CustomValidator ID="cvDocumentTypes" runat="server" Text="*" />
                            </td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="lblTerminalFromCode" runat="server" Text="|ReportFromTerminal" /></td>
                            <td>
                                <asp:TextBox ID="txtTerminalFromCode" runat="server" />
                                <uc:wucNumericUpDown ID="wucNUDTerminalFromCode" runat="server" ControlToUpdate="txtTerminalFromCode" MinimumValue="0" MaximumValue="9999" />
                                <asp:RangeValidator ID="rvTerminalFromCode" runat="server" ControlToValidate="txtTerminalFromCode" Type="Integer" MinimumValue="0" MaximumValue="9999" Text="*" />
                            </td>
                            <td><asp:Label ID="lblTerminalToCode" runat="server" Text="|ReportToTerminal" /></td>
                            <td>
                                <asp:TextBox ID="txtTerminalToCode" runat="server" />
                                <uc:wucNumericUpDown ID="wucNUDTerminalToCode" runat="server" ControlToUpdate="txtTerminalToCode" MinimumValue="0" MaximumValue="9999" />
                                <asp:RangeValidator ID="rvTerminalToCode" runat="server" ControlToValidate="txtTerminalToCode" Type="Integer" MinimumValue="0" MaximumValue="9999" Text="*" />
                            </td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="lblUserFrom" runat="server" Text="|ReportUserFrom" /></td>
                            <td>
                                <asp:TextBox ID="txtUserFrom" runat="server" />
                                <uc:wucHelpList ID="wucUserHelpListFrom" runat="server" HelpWindowID="fileConfigurationUserAccount" UpdateTextbox="txtUserFrom" UpdateField="UserLogin" />
                            </td>
                            <td><asp:Label ID="lblUserTo" runat="server" Text="|ReportToUser" /></td>
                            <td>
                                <asp:TextBox ID="txtUserTo" runat="server" />
                                <uc:wucHelpList ID="wucUserHelpListTo" runat="server" HelpWindowID="fileConfigurationUserAccount" UpdateTextbox="txtUserTo" UpdateField="UserLogin" />
                            </td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="paymentConditionsLabel" runat="server" Text="|ReportPaymentConditions" /></td>
                            <td>
                                <select id="ddlPaymentConditions" runat="server" multiple="true"></select>
                                <asp:CustomValidator ID="cvPaymentConditions" runat="server" Text="*" />
                            </td>
                            <td><asp:Label ID="shippingTypesLabel" runat="server" Text="|ReportShippingTypes" /></td>
                            <td>
                                <select id="ddlShippingTypes" runat="server" multiple="true"></select>
                                <asp:CustomValidator ID="cvShippingTypes" runat="server" Text="*" />
                            </td>
                        </tr>
                        <tr id="TRCurrencyCode" runat="server">
                            <td><asp:Label ID="CurrenciesLabels" runat="server" Text="|ReportCurrencies" /></td>
                            <td>
                                <select id="ddlCurrencies" runat="server" multiple="true"></select>
                                <asp:CustomValidator ID="cvCurrencies" runat="server" Text="*" />
                            </td>
                        </tr>
                        <tr id="TRCurrencyToUse" runat="server">
                            <td><asp:Label ID="lblCurrencyToUse" runat="server" Text="|ReportCurrency" /></td>
                            <td>
                                <asp:DropDownList ID="ddlCurrencyToUse" runat="server" AutoPostBack="true">
                                    <asp:ListItem Value="0" Text="|ReportCurrencyLocal" />
                                    <asp:ListItem Value="1" Text="|InventoryReconciliationCurrencyOther" />
                                </asp:DropDownList>
                            </td>
                        </tr>
                        <tr id="TRCurrency" runat="server">
                            <td><asp:Label ID="lblCurrency" runat="server" Text="|ReportCurrency" /></td>
                            <td>
                                <asp:TextBox ID="txtCurrencyCode" runat="server" />
                                <uc:wucHelpList ID="wucCurrencyHelpListCode" runat="server" HelpWindowID="fileCurrencies" UpdateTextbox="txtCurrencyCode" UpdateField="CurrencyCode" />
                            </td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="lblSendTo" runat="server" Text="|ReportSendTo" /></td>
                            <td><asp:DropDownList ID="ddlSendTo" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlSendTo_SelectedIndexChanged" /></td>
                        </tr>
                        <tr id="exportRow" runat="server">
                            <td><asp:Label ID="lblDocType" runat="server" Text="|ReportDocumentFormat" /></td>
                            <td>
                                <asp:DropDownList ID="ddlDocType" runat="server">
                                    <asp:ListItem Value="0" Text="|ReportDocumentFormatPdf" />
                                    <asp:ListItem Value="1" Text="|ReportDocumentFormatXls" />
                                    <asp:ListItem Value="2" Text="|ReportDocumentFormatRtf" />
                                    <asp:ListItem Value="3" Text="|ReportDocumentFormatCSV" />
                                </asp:DropDownList>
                            </td>
                        </tr>
                        <tr id="customReportRow" runat="server">
                            <td><asp:Label ID="lblCustomReport" runat="server" Text="|ReportTemplateType" /></td>
                            <td>
                                <asp:DropDownList ID="ddlCustomReport" runat="server">
                                    <asp:ListItem Value="0" Text="|ReportTemplateTypeInternal" />
                                    <asp:ListItem Value="1" Text="|ReportTemplateTypeCustom" />
                                </asp:DropDownList>
                            </td>
                        </tr>
                    </table>
                </ContentTemplate>
            </asp:UpdatePanel>
        </asp:Panel>
        <asp:UpdatePanel ID="UpdatePanel2" runat="server">
            <ContentTemplate>
                <div class="cButtons">
                    <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
                    <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" />
                </div>
                <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
