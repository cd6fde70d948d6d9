<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MReports.Transactions.SalesArticleTotals" %>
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
                        <td><asp:TextBox ID="txtFromDate" runat="server" /> <uc:wucCalendar ID="wucCalendar1" runat="server" ControlToUpdate="txtFromDate" /> <asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="txtFromDate" Operator="DataTypeCheck" Type="Date" Text="*" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblToDate" runat="server" Text="|ReportToDate" /></td>
                        <td><asp:TextBox ID="txtToDate" runat="server" /> <uc:wucCalendar ID="wucCalendar2" runat="server" ControlToUpdate="txtToDate" /> <asp:CompareValidator ID="CompareValidator2" runat="server" ControlToValidate="txtToDate" Operator="DataTypeCheck" Type="Date" Text="*" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblFromFamilyCode" runat="server" Text="|ReportFromFamilyCode" /></td>
                        <td><asp:TextBox ID="txtFromFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtFromFamilyCode_TextChanged" /> <uc:wucHelpList ID="wucHLFromFamilyCode" runat="server" HelpWindowID="fileFamilies" UpdateTextbox="txtFromFamilyCode" UpdateField="FamilyCode" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtFromFamilyCode" ValidationExpression="\d*" Text="*" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblToFamilyCode" runat="server" Text="|ReportToFamilyCode" /></td>
                        <td><asp:TextBox ID="txtToFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtToFamilyCode_TextChanged" /> <uc:wucHelpList ID="wucHLToFamilyCode" runat="server" HelpWindowID="fileFamilies" UpdateTextbox="txtToFamilyCode" UpdateField="FamilyCode" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtToFamilyCode" ValidationExpression="\d*" Text="*" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblFromSubFamilyCode" runat="server" Text="|ReportFromSubFamilyCode" /></td>
                        <td><asp:TextBox ID="txtFromSubFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtFromSubFamilyCode_TextChanged" /> <uc:wucHelpList ID="wucHelpListFromSubFamilyCode" runat="server" HelpWindowID="fileSubFamilies" UpdateTextbox="txtFromSubFamilyCode" UpdateField="Code" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="txtFromSubFamilyCode" ValidationExpression="\d*" Text="*" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblToSubFamilyCode" runat="server" Text="|ReportToFamilyCode" /></td>
                        <td><asp:TextBox ID="txtToSubFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtToSubFamilyCode_TextChanged" /> <uc:wucHelpList ID="wucHelpListToSubFamilyCode" runat="server" HelpWindowID="fileSubFamilies" UpdateTextbox="txtToSubFamilyCode" UpdateField="Code" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator4" runat="server" ControlToValidate="txtToSubFamilyCode" ValidationExpression="\d*" Text="*" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblFromSubSubFamilyCode" runat="server" Text="|ReportFromSubSubFamilyCode" /></td>
                        <td><asp:TextBox ID="txtFromSubSubFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtFromSubSubFamilyCode_TextChanged" /> <uc:wucHelpList ID="wucHelpListFromSubSubFamilyCode" runat="server" HelpWindowID="fileSubSubFamilies" UpdateTextbox="txtFromSubSubFamilyCode" UpdateField="Code" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator5" runat="server" ControlToValidate="txtFromSubSubFamilyCode" ValidationExpression="\d*" Text="*" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblToSubSubFamilyCode" runat="server" Text="|ReportToFamilyCode" /></td>
                        <td><asp:TextBox ID="txtToSubSubFamilyCode" runat="server" /> <uc:wucHelpList ID="wucHelpListToSubSubFamilyCode" runat="server" HelpWindowID="fileSubSubFamilies" UpdateTextbox="txtToSubSubFamilyCode" UpdateField="Code" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator6" runat="server" ControlToValidate="txtToSubSubFamilyCode" ValidationExpression="\d*" Text="*" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblFromArticleCode" runat="server" Text="|ReportFromArticle" /></td>
                        <td><asp:TextBox ID="txtArticleFromCode" runat="server" /> <uc:wucHelpList ID="wucArticleHelpListFromCode" runat="server" HelpWindowID="fileArticles" UpdateTextbox="txtArticleFromCode" UpdateField="ArticleCode" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblToArticle" runat="server" Text="|ReportToArticle" /></td>
                        <td><asp:TextBox ID="txtArticleToCode" runat="server" /> <uc:wucHelpList ID="wucArticleHelpListToCode" runat="server" HelpWindowID="fileArticles" UpdateTextbox="txtArticleToCode" UpdateField="ArticleCode" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblWarehouseFromCode" runat="server" Text="|ReportFromWarehouseCode" /></td>
                        <td><asp:TextBox ID="txtWarehouseFromCode" runat="server" /> <uc:wucHelpList ID="wucWarehouseHelpListFromCode" runat="server" HelpWindowID="fileWarehouses" UpdateTextbox="txtWarehouseFromCode" UpdateField="WarehouseCode" /> <asp:RangeValidator ID="rvWarehouseFromCode" runat="server" ControlToValidate="txtWarehouseFromCode" Type="Integer" MinimumValue="0" MaximumValue="999999999" Text="*" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblTo" runat="server" Text="|ReportToWarehouse" /></td>
                        <td><asp:TextBox ID="txtWarehouseToCode" runat="server" /> <uc:wucHelpList ID="wucWarehouseHelpListToCode" runat="server" HelpWindowID="fileWarehouses" UpdateTextbox="txtWarehouseToCode" UpdateField="WarehouseCode" /> <asp:RangeValidator ID="rvWarehouseToCode" runat="server" ControlToValidate="txtWarehouseToCode" Type="Integer" MinimumValue="0" MaximumValue="999999999" Text="*" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblFromCustomerCode" runat="server" Text="|ReportFromCustomer" /></td>
                        <td><asp:TextBox ID="txtCustomerFromCode" runat="server" /> <uc:wucHelpList ID="wucCustomerHelpListFromCode" runat="server" HelpWindowID="fileEntity" UpdateTextbox="txtCustomerFromCode" UpdateField="Code" /> <asp:RangeValidator ID="rvCustomerFromCode" runat="server" ControlToValidate="txtCustomerFromCode" Type="Integer" MinimumValue="0" MaximumValue="999999999" Text="*" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblToCustomerCode" runat="server" Text="|ReportToCustomer" /></td>
                        <td><asp:TextBox ID="txtCustomerToCode" runat="server" /> <uc:wucHelpList ID="wucCustomerHelpListToCode" runat="server" HelpWindowID="fileEntity" UpdateTextbox="txtCustomerToCode" UpdateField="Code" /> <asp:RangeValidator ID="rvCustomerToCode" runat="server" ControlToValidate="txtCustomerToCode" Type="Integer" MinimumValue="0" MaximumValue="999999999" Text="*" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblDocumentTypes" runat="server" Text="|ReportDocumentTypes" /></td>
                        <td><select id="ddlDocumentType" runat="server" multiple="true"></select> <asp:CustomValidator ID="cvDocumentTypes" runat="server" Text="*" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblTerminalFromCode" runat="server" Text="|ReportFromTerminal" /></td>
                        <td><asp:TextBox ID="txtTerminalFromCode" runat="server" /> <uc:wucNumericUpDown ID="wucNUDTerminalFromCode" runat="server" ControlToUpdate="txtTerminalFromCode" MinimumValue="0" MaximumValue="9999" /> <asp:RangeValidator ID="rvTerminalFromCode" runat="server" ControlToValidate="txtTerminalFromCode" Type="Integer" MinimumValue="0" MaximumValue="9999" Text="*" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblTerminalToCode" runat="server" Text="|ReportToTerminal" /></td>
                        <td><asp:TextBox ID="txtTerminalToCode" runat="server" /> <uc:wucNumericUpDown ID="wucNUDTerminalToCode" runat="server" ControlToUpdate="txtTerminalToCode" MinimumValue="0" MaximumValue="9999" /> <asp:RangeValidator ID="rvTerminalToCode" runat="server" ControlToValidate="txtTerminalToCode" Type="Integer" MinimumValue="0" MaximumValue="9999" Text="*" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblUserFrom" runat="server" Text="|ReportFromUser" /></td>
                        <td><asp:TextBox ID="txtUserFrom" runat="server" /> <uc:wucHelpList ID="wucUserHelpListFrom" runat="server" HelpWindowID="fileConfigurationUserAccount" UpdateTextbox="txtUserFrom" UpdateField="UserLogin" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblUserTo" runat="server" Text="|ReportToUser" /></td>
                        <td><asp:TextBox ID="txtUserTo" runat="server" /> <uc:wucHelpList ID="wucUserHelpListTo" runat="server" HelpWindowID="fileConfigurationUserAccount" UpdateTextbox="txtUserTo" UpdateField="UserLogin" /></td>
                    </tr>
                    <tr id="TRSalesPerson" runat="server">
                        <td><asp:Label ID="lblFromSalesPersonCode" runat="server" Text="|ReportFromSalesPerson" /></td>
                        <td><asp:TextBox ID="txtSalesPersonFromCode" runat="server" /> <uc:wucHelpList ID="wucSalesPersonHelpListFromCode" runat="server" HelpWindowID="fileSalesPerson" UpdateTextbox="txtSalesPersonFromCode" UpdateField="SalesPersonCode" /></td>
                        <td><asp:Label ID="lblSalesPersonTo" runat="server" Text="|ReportToSalesPerson" /></td>
                        <td><asp:TextBox ID="txtSalesPersonToCode" runat="server" /> <uc:wucHelpList ID="wucSalesPersonHelpListToCode" runat="server" HelpWindowID="fileSalesPerson" UpdateTextbox="txtSalesPersonToCode" UpdateField="SalesPersonCode" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="shippingTypesLabel" runat="server" Text="|ReportShippingTypes" /></td>
                        <td><select id="ddlShippingTypes" runat="server" multiple="true"></select> <asp:CustomValidator ID="cvShippingTypes" runat="server" Text="*" /></td>
                    </tr>
                    <tr id="TRCurrencyCode" runat="server">
                        <td><asp:Label ID="CurrenciesLabels" runat="server" Text="|ReportCurrencies" /></td>
                        <td><select id="ddlCurrencies" runat="server" multiple="true"></select> <asp:CustomValidator ID="cvCurrencies" runat="server" Text="*" /></td>
                    </tr>
                    <tr id="TRCurrencyToUse" runat="server">
                        <td><asp:Label ID="lblCurrencyToUse" runat="server" Text="|ReportCurrency" /></td>
                        <td><asp:DropDownList ID="ddlCurrencyToUse" runat="server" AutoPostBack="true"><asp:ListItem Value="0" Text="|ReportCurrencyLocal" /><asp:ListItem Value="1" Text="|ReportCurrency" /></asp:DropDownList></td>
                    </tr>
                    <tr id="TRCurrency" runat="server">
                        <td><asp:Label ID="lblCurrency" runat="server" Text="|ReportCurrency" /></td>
                        <td><asp:TextBox ID="txtCurrencyCode" runat="server" /> <uc:wucHelpList ID="wucCurrencyHelpListCode" runat="server" HelpWindowID="fileCurrencies" UpdateTextbox="txtCurrencyCode" UpdateField="CurrencyCode" /></td>
                    </tr>
                    <tr id="TRArticlesShow" runat="server">
                        <td><asp:Label ID="lblArticlesShow" runat="server" Text="|ReportArticlesShowOnly" /></td>
                        <td><asp:DropDownList ID="ddlArticlesShow" runat="server"><asp:ListItem Value="0" Text="|ReportShowArticles" /><asp:ListItem Value="1" Text="|ReportShowComposition" /></asp:DropDownList></td>
                    </tr>
                    <tr id="TRArticleMenu" runat="server">
                        <td><asp:Label ID="lblArticlesOfTypeMenu" runat="server" Text="|ReportArticlesOfTypeMenu" /></td>
                        <td><asp:DropDownList ID="ddlArticlesOfTypeMenu" runat="server"></asp:DropDownList></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblGroupedByFamily" runat="server" Text="|ReportGroupedByFamily" /></td>
                        <td><asp:CheckBox ID="cbGroupedByFamily" runat="server" Checked="true" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblGroupedByUnit" runat="server" Text="|ReportGroupedByUnit" /></td>
                        <td><asp:CheckBox ID="cbGroupedByUnit" runat="server" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblIncludeTaxes" runat="server" Text="|ReportIncludeTaxes" /></td>
                        <td><asp:CheckBox ID="cbIncludeTaxes" runat="server" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblOrderBy" runat="server" Text="|ReportOrderBy" /></td>
                        <td><asp:DropDownList ID="ddlOrder" runat="server"></asp:DropDownList></td>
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
