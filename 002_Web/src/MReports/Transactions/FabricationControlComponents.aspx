<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MReports.Transactions.FabricationControlComponents" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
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
                            <td><asp:Label ID="lblFromArticleComponentCode" runat="server" Text="|ReportFromArticleComponent" /></td>
                            <td>
                                <asp:TextBox ID="txtArticleComponentFromCode" runat="server" />
                                <uc:wucHelpList ID="wucArticleComponentHelpListFromCode" runat="server" HelpWindowID="fileArticles" UpdateTextbox="txtArticleComponentFromCode" UpdateField="ArticleCode" />
                            </td>
                            <td><asp:Label ID="lblToArticleComponent" runat="server" Text="|ReportToArticleComponent" /></td>
                            <td>
                                <asp:TextBox ID="txtArticleComponentToCode" runat="server" />
                                <uc:wucHelpList ID="wucArticleComponentHelpListToCode" runat="server" HelpWindowID="fileArticles" UpdateTextbox="txtArticleComponentToCode" UpdateField="ArticleCode" />
                            </td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="lblFromFamilyComponentCode" runat="server" Text="|ReportFromFamily" /></td>
                            <td>
                                <asp:TextBox ID="txtFromFamilyComponentCode" runat="server" AutoPostBack="true" OnTextChanged="txtFromFamilyComponentCode_TextChanged" />
                                <uc:wucHelpList ID="wucHLFromFamilyComponentCode" runat="server" HelpWindowID="fileFamilies" UpdateTextbox="txtFromFamilyComponentCode" UpdateField="FamilyCode" FireOnChangeEvent="true" />
                                <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtFromFamilyComponentCode" ValidationExpression="\d*" Text="*" />
                            </td>
                            <td><asp:Label ID="lblToFamilyComponentCode" runat="server" Text="|ReportToFamily" /></td>
                            <td>
                                <asp:TextBox ID="txtToFamilyComponentCode" runat="server" AutoPostBack="true" OnTextChanged="txtToFamilyComponentCode_TextChanged" />
                                <uc:wucHelpList ID="wucHLToFamilyComponentCode" runat="server" HelpWindowID="fileFamilies" UpdateTextbox="txtToFamilyComponentCode" UpdateField="FamilyCode" FireOnChangeEvent="true" />
                                <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtToFamilyComponentCode" ValidationExpression="\d*" Text="*" />
                            </td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="lblFromSubFamilyComponentCode" runat="server" Text="|ReportFromSubFamily" /></td>
                            <td>
                                <asp:TextBox ID="txtFromSubFamilyComponentCode" runat="server" AutoPostBack="true" OnTextChanged="txtFromSubFamilyComponentCode_TextChanged" />
                                <uc:wucHelpList ID="wucHelpListFromSubFamilyComponentCode" runat="server" HelpWindowID="fileSubFamilies" UpdateTextbox="txtFromSubFamilyComponentCode" UpdateField="Code" FireOnChangeEvent="true" />
                                <asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="txtFromSubFamilyComponentCode" ValidationExpression="\d*" Text="*" />
                            </td>
                            <td><asp:Label ID="lblToSubFamilyComponentCode" runat="server" Text="|ReportToSubFamily" /></td>
                            <td>
                                <asp:TextBox ID="txtToSubFamilyComponentCode" runat="server" AutoPostBack="true" OnTextChanged="txtToSubFamilyComponentCode_TextChanged" />
                                <uc:wucHelpList ID="wucHelpListToSubFamilyComponentCode" runat="server" HelpWindowID="fileSubFamilies" UpdateTextbox="txtToSubFamilyComponentCode" UpdateField="Code" FireOnChangeEvent="true" />
                                <asp:RegularExpressionValidator ID="RegularExpressionValidator4" runat="server" ControlToValidate="txtToSubFamilyComponentCode" ValidationExpression="\d*" Text="*" />
                            </td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="lblFromSubSubFamilyComponentCode" runat="server" Text="|ReportFromSubSubFamily" /></td>
                            <td>
                                <asp:TextBox ID="txtFromSubSubFamilyComponentCode" runat="server" AutoPostBack="true" OnTextChanged="txtFromSubSubFamilyComponentCode_TextChanged" />
                                <uc:wucHelpList ID="wucHelpListFromSubSubFamilyComponentCode" runat="server" HelpWindowID="fileSubSubFamilies" UpdateTextbox="txtFromSubSubFamilyComponentCode" UpdateField="Code" FireOnChangeEvent="true" />
                                <asp:RegularExpressionValidator ID="RegularExpressionValidator5" runat="server" ControlToValidate="txtFromSubSubFamilyComponentCode" ValidationExpression="\d*" Text="*" />
                            </td>
                            <td><asp:Label ID="lblToSubSubFamilyComponentCode" runat="server" Text="|ReportToSubSubFamily" /></td>
                            <td>
                                <asp:TextBox ID="txtToSubSubFamilyComponentCode" runat="server" />
                                <uc:wucHelpList ID="wucHelpListToSubSubFamilyComponentCode" runat="server" HelpWindowID="fileSubSubFamilies" UpdateTextbox="txtToSubSubFamilyComponentCode" UpdateField="Code" />
                                <asp:RegularExpressionValidator ID="RegularExpressionValidator6" runat="server" ControlToValidate="txtToSubSubFamilyComponentCode" ValidationExpression="\d*" Text="*" />
                            </td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="lblFabricationStockControl" runat="server" Text="|ReportFabricationStockControl" /></td>
                            <td><asp:DropDownList ID="ddlFabricationStockControl" runat="server" /></td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="lblPricesToShow" runat="server" Text="|ReportPricesToShow" /></td>
                            <td>
                                <asp:DropDownList ID="ddlPricesToShow" runat="server" AutoPostBack="true">
                                    <asp:ListItem Value="0" Text="|ReportSalesPrice" />
                                    <asp:ListItem Value="1" Text="|PriceTypeOnCompositionAverageSalePrice" />
                                    <asp:ListItem Value="2" Text="|PriceTypeOnCompositionAverageCostPrice" />
                                    <asp:ListItem Value="3" Text="|PriceTypeOnCompositionNetCostPrice" />
                                    <asp:ListItem Value="4" Text="|PriceTypeOnCompositionGrossCostPrice" />
                                </asp:DropDownList>
                            </td>
                            <td><asp:Label ID="lblPriceType" runat="server" Text="|ReportPriceType" /></td>
                            <td>
                                <asp:DropDownList ID="ddlPriceType" runat="server">
                                    <asp:ListItem Value="0" Text="|PriceTypeSalesPrice1" />
                                    <asp:ListItem Value="1" Text="|PriceTypeSalesPrice2" />
                                    <asp:ListItem Value="2" Text="|PriceTypeSalesPrice3" />
                                    <asp:ListItem Value="3" Text="|PriceTypeSalesPrice4" />
                                    <asp:ListItem Value="4" Text="|PriceTypeSalesPrice5" />
                                </asp:DropDownList>
                            </td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="lblIncludeTaxes" runat="server" Text="|ReportIncludeTaxes" /></td>
                            <td><asp:CheckBox ID="cbIncludeTaxes" runat="server" /></td>
                            <td><asp:Label ID="lblGroupedByFamily" runat="server" Text="|ReportGroupedByFamily" /></td>
                            <td><asp:CheckBox ID="cbGroupedByFamily" runat="server" Checked="true" /></td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="lblOrderBy" runat="server" Text="|ReportOrderBy" /></td>
                            <td><asp:DropDownList ID="ddlOrder" runat="server" /></td>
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
