<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MAnalyticMaps.IndicatorsByArticle" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucHelpList.ascx" TagName="wucHelpList" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucCalendar.ascx" TagName="wucCalendar" TagPrefix="uc" %>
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
                        <td><asp:Label ID="lblFromDate" runat="server" Text="|IndicatorsByArticleFromDate" /></td>
                        <td>
                            <asp:TextBox ID="txtFromDate" runat="server" />
                            <uc:wucCalendar ID="wucCalendar1" runat="server" ControlToUpdate="txtFromDate" />
                            <asp:CompareValidator ID="cvFromDate" runat="server" ControlToValidate="txtFromDate" Operator="DataTypeCheck" Type="Date" EnableClientScript="false" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblToDate" runat="server" Text="|IndicatorsByArticleToDate" /></td>
                        <td>
                            <asp:TextBox ID="txtToDate" runat="server" />
                            <uc:wucCalendar ID="wucCalendar2" runat="server" ControlToUpdate="txtToDate" />
                            <asp:CompareValidator ID="cvToDate" runat="server" ControlToValidate="txtToDate" Operator="DataTypeCheck" Type="Date" EnableClientScript="false" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblFromFamilyCode" runat="server" Text="|IndicatorsByArticleFromFamily" /></td>
                        <td>
                            <asp:TextBox ID="txtFromFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtFromFamilyCode_TextChanged" />
                            <uc:wucHelpList ID="wucHLFromFamilyCode" runat="server" HelpWindowID="fileFamilies" UpdateTextbox="txtFromFamilyCode" UpdateField="FamilyCode" />
                            <asp:RegularExpressionValidator ID="revFromFamilyCode" runat="server" ControlToValidate="txtFromFamilyCode" ValidationExpression="^\d*$" EnableClientScript="false" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblToFamilyCode" runat="server" Text="|IndicatorsByArticleToFamily" /></td>
                        <td>
                            <asp:TextBox ID="txtToFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtToFamilyCode_TextChanged" />
                            <uc:wucHelpList ID="wucHLToFamilyCode" runat="server" HelpWindowID="fileFamilies" UpdateTextbox="txtToFamilyCode" UpdateField="FamilyCode" />
                            <asp:RegularExpressionValidator ID="revToFamilyCode" runat="server" ControlToValidate="txtToFamilyCode" ValidationExpression="^\d*$" EnableClientScript="false" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr id="TRSubFamily" runat="server">
                        <td><asp:Label ID="lblFromSubFamilyCode" runat="server" Text="|IndicatorsByArticleFromSubFamily" /></td>
                        <td>
                            <asp:TextBox ID="txtFromSubFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtFromSubFamilyCode_TextChanged" />
                            <uc:wucHelpList ID="wucHelpListFromSubFamilyCode" runat="server" HelpWindowID="fileSubFamilies" UpdateTextbox="txtFromSubFamilyCode" UpdateField="Code" />
                            <asp:RegularExpressionValidator ID="revFromSubFamilyCode" runat="server" ControlToValidate="txtFromSubFamilyCode" ValidationExpression="^\d*$" EnableClientScript="false" Display="Dynamic" Text="*" />
                        </td>
                        <td><asp:Label ID="lblToSubFamilyCode" runat="server" Text="|IndicatorsByArticleToSubFamily" /></td>
                        <td>
                            <asp:TextBox ID="txtToSubFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtToSubFamilyCode_TextChanged" />
                            <uc:wucHelpList ID="wucHelpListToSubFamilyCode" runat="server" HelpWindowID="fileSubFamilies" UpdateTextbox="txtToSubFamilyCode" UpdateField="Code" />
                            <asp:RegularExpressionValidator ID="revToSubFamilyCode" runat="server" ControlToValidate="txtToSubFamilyCode" ValidationExpression="^\d*$" EnableClientScript="false" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr id="TRSubSubFamily" runat="server">
                        <td><asp:Label ID="lblFromSubSubFamilyCode" runat="server" Text="|IndicatorsByArticleFromSubSubFamily" /></td>
                        <td>
                            <asp:TextBox ID="txtFromSubSubFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtFromSubSubFamilyCode_TextChanged" />
                            <uc:wucHelpList ID="wucHelpListFromSubSubFamilyCode" runat="server" HelpWindowID="fileSubSubFamilies" UpdateTextbox="txtFromSubSubFamilyCode" UpdateField="Code" />
                            <asp:RegularExpressionValidator ID="revFromSubSubFamilyCode" runat="server" ControlToValidate="txtFromSubSubFamilyCode" ValidationExpression="^\d*$" EnableClientScript="false" Display="Dynamic" Text="*" />
                        </td>
                        <td><asp:Label ID="lblToSubSubFamilyCode" runat="server" Text="|IndicatorsByArticleToSubSubFamily" /></td>
                        <td>
                            <asp:TextBox ID="txtToSubSubFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtToSubSubFamilyCode_TextChanged" />
                            <uc:wucHelpList ID="wucHelpListToSubSubFamilyCode" runat="server" HelpWindowID="fileSubSubFamilies" UpdateTextbox="txtToSubSubFamilyCode" UpdateField="Code" />
                            <asp:RegularExpressionValidator ID="revToSubSubFamilyCode" runat="server" ControlToValidate="txtToSubSubFamilyCode" ValidationExpression="^\d*$" EnableClientScript="false" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr id="TRSubSubSubFamily" runat="server">
                        <td><asp:Label ID="lblFromSubSubSubFamilyCode" runat="server" Text="|IndicatorsByArticleFromSubSubSubFamily" /></td>
                        <td>
                            <asp:TextBox ID="txtFromSubSubSubFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtFromSubSubSubFamilyCode_TextChanged" />
                            <uc:wucHelpList ID="wucHelpListFromSubSubSubFamilyCode" runat="server" HelpWindowID="fileSubSubFamilies" UpdateTextbox="txtFromSubSubSubFamilyCode" UpdateField="Code" />
                            <asp:RegularExpressionValidator ID="revFromSubSubSubFamilyCode" runat="server" ControlToValidate="txtFromSubSubSubFamilyCode" ValidationExpression="^\d*$" EnableClientScript="false" Display="Dynamic" Text="*" />
                        </td>
                        <td><asp:Label ID="lblToSubSubSubFamilyCode" runat="server" Text="|IndicatorsByArticleToSubSubSubFamily" /></td>
                        <td>
                            <asp:TextBox ID="txtToSubSubSubFamilyCode" runat="server" />
                            <uc:wucHelpList ID="wucHelpListToSubSubSubFamilyCode" runat="server" HelpWindowID="fileSubSubFamilies" UpdateTextbox="txtToSubSubSubFamilyCode" UpdateField="Code" />
                            <asp:RegularExpressionValidator ID="revToSubSubSubFamilyCode" runat="server" ControlToValidate="txtToSubSubSubFamilyCode" ValidationExpression="^\d*$" EnableClientScript="false" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblFromArticleCode" runat="server" Text="|IndicatorsByArticleFromArticle" /></td>
                        <td>
                            <asp:TextBox ID="txtArticleFromCode" runat="server" />
                            <uc:wucHelpList ID="wucArticleHelpListFromCode" runat="server" HelpWindowID="fileArticles" UpdateTextbox="txtArticleFromCode" UpdateField="ArticleCode" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblToArticle" runat="server" Text="|IndicatorsByArticleToArticle" /></td>
                        <td>
                            <asp:TextBox ID="txtArticleToCode" runat="server" />
                            <uc:wucHelpList ID="wucArticleHelpListToCode" runat="server" HelpWindowID="fileArticles" UpdateTextbox="txtArticleToCode" UpdateField="ArticleCode" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblWarehouseFromCode" runat="server" Text="|IndicatorsByArticleFromWarehouse" /></td>
                        <td>
                            <asp:TextBox ID="txtWarehouseFromCode" runat="server" />
                            <uc:wucHelpList ID="wucWarehouseHelpListFromCode" runat="server" HelpWindowID="fileWarehouses" UpdateTextbox="txtWarehouseFromCode" UpdateField="WarehouseCode" />
                            <asp:RangeValidator ID="rvWarehouseFromCode" runat="server" ControlToValidate="txtWarehouseFromCode" Type="Integer" MinimumValue="0" MaximumValue="9999" EnableClientScript="false" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblTo" runat="server" Text="|IndicatorsByArticleToWarehouse" /></td>
                        <td>
                            <asp:TextBox ID="txtWarehouseToCode" runat="server" />
                            <uc:wucHelpList ID="wucWarehouseHelpListToCode" runat="server" HelpWindowID="fileWarehouses" UpdateTextbox="txtWarehouseToCode" UpdateField="WarehouseCode" />
                            <asp:RangeValidator ID="rvWarehouseToCode" runat="server" ControlToValidate="txtWarehouseToCode" Type="Integer" MinimumValue="0" MaximumValue="9999" EnableClientScript="false" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblFromSupplierCode" runat="server" Text="|IndicatorsByArticleFromSupplier" /></td>
                        <td>
                            <asp:TextBox ID="txtSupplierFromCode" runat="server" />
                            <uc:wucHelpList ID="wucSupplierHelpListFromCode" runat="server" HelpWindowID="fileEntity" UpdateTextbox="txtSupplierFromCode" UpdateField="Code" />
                            <asp:RangeValidator ID="rvSupplierFromCode" runat="server" ControlToValidate="txtSupplierFromCode" Type="Integer" MinimumValue="0" MaximumValue="9999999" EnableClientScript="false" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblToSupplierCode" runat="server" Text="|IndicatorsByArticleToSupplier" /></td>
                        <td>
                            <asp:TextBox ID="txtSupplierToCode" runat="server" />
                            <uc:wucHelpList ID="wucSupplierHelpListToCode" runat="server" HelpWindowID="fileEntity" UpdateTextbox="txtSupplierToCode" UpdateField="Code" />
                            <asp:RangeValidator ID="rvSupplierToCode" runat="server" ControlToValidate="txtSupplierToCode" Type="Integer" MinimumValue="0" MaximumValue="9999999" EnableClientScript="false" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr id="TRCurrencyToUse" runat="server">
                        <td><asp:Label ID="lblCurrencyToUse" runat="server" Text="|IndicatorsByArticleCurrencyValues" /></td>
                        <td>
                            <asp:DropDownList ID="ddlCurrencyToUse" runat="server" AutoPostBack="true" />
                        </td>
                    </tr>
                    <tr id="TRCurrency" runat="server">
                        <td><asp:Label ID="lblCurrency" runat="server" Text="|IndicatorsByArticleCurrencyCode" /></td>
                        <td>
                            <asp:TextBox ID="txtCurrencyCode" runat="server" />
                            <uc:wucHelpList ID="wucCurrencyHelpListCode" runat="server" HelpWindowID="fileCurrencies" UpdateTextbox="txtCurrencyCode" UpdateField="CurrencyCode" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblGroupedByFamily" runat="server" Text="|IndicatorsByArticleGroupedByFamily" /></td>
                        <td>
                            <asp:CheckBox ID="cbGroupedByFamily" runat="server" Checked="true" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblIncludeArticlesThatNotDoStockControl" runat="server" Text="|IndicatorsByArticleIncludeArticlesThatNotDoStockControl" /></td>
                        <td>
                            <asp:CheckBox ID="cbIncludeArticlesThatNotDoStockControl" runat="server" Checked="true" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblOrderBy" runat="server" Text="|IndicatorsByArticleOrderBy" /></td>
                        <td>
                            <asp:DropDownList ID="ddlOrder" runat="server" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblShow" runat="server" Text="|IndicatorsByArticleShow" /></td>
                        <td>
                            <asp:DropDownList ID="ddlShow" runat="server" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblSendTo" runat="server" Text="|IndicatorsByArticleSendTo" /></td>
                        <td>
                            <asp:DropDownList ID="ddlSendTo" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlSendTo_SelectedIndexChanged" />
                        </td>
                    </tr>
                    <tr id="exportRow" runat="server">
                        <td><asp:Label ID="lblDocType" runat="server" Text="|IndicatorsByArticleDocumentFormat" /></td>
                        <td>
                            <asp:DropDownList ID="ddlDocType" runat="server" />
                        </td>
                    </tr>
                    <tr id="customReportRow" runat="server">
                        <td><asp:Label ID="lblCustomReport" runat="server" Text="|IndicatorsByArticleCustomReport" /></td>
                        <td>
                            <asp:DropDownList ID="ddlCustomReport" runat="server">
                                <asp:ListItem Value="0" Text="|IndicatorsByArticleReportApplication" />
                                <asp:ListItem Value="1" Text="|IndicatorsByArticleReportCustom" />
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
