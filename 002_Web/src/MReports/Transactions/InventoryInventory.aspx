<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MReports.Transactions.InventoryInventory" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucCalendar.ascx" TagName="wucCalendar" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucHelpList.ascx" TagName="wucHelpList" TagPrefix="uc" %>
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
                            <td><asp:Label ID="lblInventoryFromDate" runat="server" Text="|ReportInventoryFromDate" /></td>
                            <td>
                                <asp:TextBox ID="txtInventoryFromDate" runat="server" />
                                <uc:wucCalendar ID="wucCalendar1" runat="server" ControlToUpdate="txtInventoryFromDate" />
                                <asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="txtInventoryFromDate" Operator="DataTypeCheck" Type="Date" Text="*" />
                            </td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="lblFromWarehouseCode" runat="server" Text="|ReportFromWarehouseCode" /></td>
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
                            <td><asp:Label ID="lblFromArticleCode" runat="server" Text="|ReportFromArticle" /></td>
                            <td>
                                <asp:TextBox ID="txtArticleFromCode" runat="server" />
                                <uc:wucHelpList ID="wucArticleHelpListFromCode" runat="server" HelpWindowID="fileArticles" UpdateTextbox="txtArticleFromCode" UpdateField="ArticleCode" />
                            </td>
                            <td><asp:Label ID="lblToArticle" runat="server" Text="|ReportToArticle" /></td>
                            <td>
                                <asp:TextBox ID="txtArticleToCode" runat="server" />
                                <uc:wucHelpList ID="wucArticleHelpListToCode" runat="server" HelpWindowID="fileArticles" UpdateTextbox="txtArticleToCode" UpdateField="ArticleCode" />
                            </td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="lblCurrencyToUse" runat="server" Text="|ReportCurrency" /></td>
                            <td>
                                <asp:DropDownList ID="ddlCurrencyToUse" runat="server" AutoPostBack="true">
                                    <asp:ListItem Value="0" Text="|ReportCurrencyLocal" />
                                    <asp:ListItem Value="1" Text="|InventoryReconciliationCurrencyOther" />
                                </asp:DropDownList>
                            </td>
                            <td><asp:Label ID="lblCurrency" runat="server" Text="|ReportCurrency" /></td>
                            <td>
                                <asp:TextBox ID="txtCurrencyCode" runat="server" />
                                <uc:wucHelpList ID="wucCurrencyHelpListCode" runat="server" HelpWindowID="fileCurrencies" UpdateTextbox="txtCurrencyCode" UpdateField="CurrencyCode" />
                            </td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="lblValorization" runat="server" Text="|ReportInventoryValorization" /></td>
                            <td>
                                <asp:DropDownList ID="ddlValorization" runat="server" AutoPostBack="true">
                                    <asp:ListItem Value="0" Text="|ReportInventoryValorizationValueNetCostPrice" />
                                    <asp:ListItem Value="1" Text="|ReportInventoryValorizationValueAverageCostPrice" />
                                    <asp:ListItem Value="2" Text="|ReportInventoryValorizationValueGrossCostPrice" />
                                </asp:DropDownList>
                            </td>
                            <td><asp:Label ID="lblValorizationNetCostPrice" runat="server" Text="|ReportInventoryValorizationNetCostPrice" /></td>
                            <td><asp:CheckBox ID="cbValorizationNetCostPrice" runat="server" /></td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="lblValorizationInventoryDate" runat="server" Text="|ReportInventoryValorizationInventoryDate" /></td>
                            <td><asp:CheckBox ID="cbValorizationInventoryDate" runat="server" /></td>
                            <td><asp:Label ID="lblShowZeroStock" runat="server" Text="|ReportShowZeroBalance" /></td>
                            <td><asp:CheckBox ID="cbShowZeroStock" runat="server" Checked="true" /></td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="lblGroupedByFamily" runat="server" Text="|ReportGroupedByFamily" /></td>
                            <td><asp:CheckBox ID="cbGroupedByFamily" runat="server" /></td>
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
