<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MReports.Transactions.FabricationControlProducts" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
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
                            <td><asp:Label ID="lblFromFamilyCode" runat="server" Text="|ReportFromFamily" /></td>
                            <td>
                                <asp:TextBox ID="txtFromFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtFromFamilyCode_TextChanged" />
                                <uc:wucHelpList ID="wucHLFromFamilyCode" runat="server" HelpWindowID="fileFamilies" UpdateTextbox="txtFromFamilyCode" UpdateField="FamilyCode" FireOnChangeEvent="true" />
                                <asp:RegularExpressionValidator ID="RegularExpressionValidator7" runat="server" ControlToValidate="txtFromFamilyCode" ValidationExpression="\d*" Text="*" />
                            </td>
                            <td><asp:Label ID="lblToFamilyCode" runat="server" Text="|ReportToFamily" /></td>
                            <td>
                                <asp:TextBox ID="txtToFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtToFamilyCode_TextChanged" />
                                <uc:wucHelpList ID="wucHLToFamilyCode" runat="server" HelpWindowID="fileFamilies" UpdateTextbox="txtToFamilyCode" UpdateField="FamilyCode" FireOnChangeEvent="true" />
                                <asp:RegularExpressionValidator ID="RegularExpressionValidator8" runat="server" ControlToValidate="txtToFamilyCode" ValidationExpression="\d*" Text="*" />
                            </td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="lblFromSubFamilyCode" runat="server" Text="|ReportFromSubFamily" /></td>
                            <td>
                                <asp:TextBox ID="txtFromSubFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtFromSubFamilyCode_TextChanged" />
                                <uc:wucHelpList ID="wucHelpListFromSubFamilyCode" runat="server" HelpWindowID="fileSubFamilies" UpdateTextbox="txtFromSubFamilyCode" UpdateField="Code" FireOnChangeEvent="true" />
                                <asp:RegularExpressionValidator ID="RegularExpressionValidator9" runat="server" ControlToValidate="txtFromSubFamilyCode" ValidationExpression="\d*" Text="*" />
                            </td>
                            <td><asp:Label ID="lblToSubFamilyCode" runat="server" Text="|ReportToSubFamily" /></td>
                            <td>
                                <asp:TextBox ID="txtToSubFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtToSubFamilyCode_TextChanged" />
                                <uc:wucHelpList ID="wucHelpListToSubFamilyCode" runat="server" HelpWindowID="fileSubFamilies" UpdateTextbox="txtToSubFamilyCode" UpdateField="Code" FireOnChangeEvent="true" />
                                <asp:RegularExpressionValidator ID="RegularExpressionValidator10" runat="server" ControlToValidate="txtToSubFamilyCode" ValidationExpression="\d*" Text="*" />
                            </td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="lblFromSubSubFamilyCode" runat="server" Text="|ReportFromSubSubFamily" /></td>
                            <td>
                                <asp:TextBox ID="txtFromSubSubFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtFromSubSubFamilyCode_TextChanged" />
                                <uc:wucHelpList ID="wucHelpListFromSubSubFamilyCode" runat="server" HelpWindowID="fileSubSubFamilies" UpdateTextbox="txtFromSubSubFamilyCode" UpdateField="Code" FireOnChangeEvent="true" />
                                <asp:RegularExpressionValidator ID="RegularExpressionValidator11" runat="server" ControlToValidate="txtFromSubSubFamilyCode" ValidationExpression="\d*" Text="*" />
                            </td>
                            <td><asp:Label ID="lblToSubSubFamilyCode" runat="server" Text="|ReportToSubSubFamily" /></td>
                            <td>
                                <asp:TextBox ID="txtToSubSubFamilyCode" runat="server" />
                                <uc:wucHelpList ID="wucHelpListToSubSubFamilyCode" runat="server" HelpWindowID="fileSubSubFamilies" UpdateTextbox="txtToSubSubFamilyCode" UpdateField="Code" />
                                <asp:RegularExpressionValidator ID="RegularExpressionValidator12" runat="server" ControlToValidate="txtToSubSubFamilyCode" ValidationExpression="\d*" Text="*" />
                            </td>
                        </tr>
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
                            <td><asp:Label ID="lblShowSubComponents" runat="server" Text="|ReportShowSubComponents" /></td>
                            <td><asp:CheckBox ID="cbShowSubComponents" runat="server" /></td>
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
