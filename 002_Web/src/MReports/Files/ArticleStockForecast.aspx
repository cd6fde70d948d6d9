<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MReports.Files.ArticleStockForecast" %>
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
                        <td><asp:Label ID="lblFromFamilyCode" runat="server" Text="|ReportFromFamilyCode" /></td>
                        <td>
                            <asp:TextBox ID="txtFromFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtFromFamilyCode_TextChanged" />
                            <uc:wucHelpList ID="wucHLFromFamilyCode" runat="server" HelpWindowID="fileFamilies" UpdateTextbox="txtFromFamilyCode" UpdateField="FamilyCode" />
                            <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtFromFamilyCode" ValidationExpression="^\d*$" EnableClientScript="false" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblToFamilyCode" runat="server" Text="|ReportToFamilyCode" /></td>
                        <td>
                            <asp:TextBox ID="txtToFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtToFamilyCode_TextChanged" />
                            <uc:wucHelpList ID="wucHLToFamilyCode" runat="server" HelpWindowID="fileFamilies" UpdateTextbox="txtToFamilyCode" UpdateField="FamilyCode" />
                            <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtToFamilyCode" ValidationExpression="^\d*$" EnableClientScript="false" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblFromSubFamilyCode" runat="server" Text="|ReportFromSubFamilyCode" /></td>
                        <td>
                            <asp:TextBox ID="txtFromSubFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtFromSubFamilyCode_TextChanged" />
                            <uc:wucHelpList ID="wucHelpListFromSubFamilyCode" runat="server" HelpWindowID="fileSubFamilies" UpdateTextbox="txtFromSubFamilyCode" UpdateField="Code" />
                            <asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="txtFromSubFamilyCode" ValidationExpression="^\d*$" EnableClientScript="false" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblToSubFamilyCode" runat="server" Text="|ReportSubFamilyToCode" /></td>
                        <td>
                            <asp:TextBox ID="txtToSubFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtToSubFamilyCode_TextChanged" />
                            <uc:wucHelpList ID="wucHelpListToSubFamilyCode" runat="server" HelpWindowID="fileSubFamilies" UpdateTextbox="txtToSubFamilyCode" UpdateField="Code" />
                            <asp:RegularExpressionValidator ID="RegularExpressionValidator4" runat="server" ControlToValidate="txtToSubFamilyCode" ValidationExpression="^\d*$" EnableClientScript="false" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblFromSubSubFamilyCode" runat="server" Text="|ReportFromSubSubFamilyCode" /></td>
                        <td>
                            <asp:TextBox ID="txtFromSubSubFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtFromSubSubFamilyCode_TextChanged" />
                            <uc:wucHelpList ID="wucHelpListFromSubSubFamilyCode" runat="server" HelpWindowID="fileSubSubFamilies" UpdateTextbox="txtFromSubSubFamilyCode" UpdateField="Code" />
                            <asp:RegularExpressionValidator ID="RegularExpressionValidator5" runat="server" ControlToValidate="txtFromSubSubFamilyCode" ValidationExpression="^\d*$" EnableClientScript="false" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblToSubSubFamilyCode" runat="server" Text="|ReportSubSubFamilyToCode" /></td>
                        <td>
                            <asp:TextBox ID="txtToSubSubFamilyCode" runat="server" />
                            <uc:wucHelpList ID="wucHelpListToSubSubFamilyCode" runat="server" HelpWindowID="fileSubSubFamilies" UpdateTextbox="txtToSubSubFamilyCode" UpdateField="Code" />
                            <asp:RegularExpressionValidator ID="RegularExpressionValidator6" runat="server" ControlToValidate="txtToSubSubFamilyCode" ValidationExpression="^\d*$" EnableClientScript="false" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblFromArticleCode" runat="server" Text="|ReportFromArticle" /></td>
                        <td>
                            <asp:TextBox ID="txtArticleFromCode" runat="server" />
                            <uc:wucHelpList ID="wucArticleHelpListFromCode" runat="server" HelpWindowID="fileArticles" UpdateTextbox="txtArticleFromCode" UpdateField="ArticleCode" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblToArticle" runat="server" Text="|ReportToArticle" /></td>
                        <td>
                            <asp:TextBox ID="txtArticleToCode" runat="server" />
                            <uc:wucHelpList ID="wucArticleHelpListToCode" runat="server" HelpWindowID="fileArticles" UpdateTextbox="txtArticleToCode" UpdateField="ArticleCode" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblWarehouseFromCode" runat="server" Text="|ReportFromWarehouseCode" /></td>
                        <td>
                            <asp:TextBox ID="txtWarehouseFromCode" runat="server" />
                            <uc:wucHelpList ID="wucWarehouseHelpListFromCode" runat="server" HelpWindowID="fileWarehouses" UpdateTextbox="txtWarehouseFromCode" UpdateField="WarehouseCode" />
                            <asp:RangeValidator ID="rvWarehouseFromCode" runat="server" ControlToValidate="txtWarehouseFromCode" Type="Integer" MinimumValue="0" MaximumValue="9999" EnableClientScript="false" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblTo" runat="server" Text="|ReportToWarehouse" /></td>
                        <td>
                            <asp:TextBox ID="txtWarehouseToCode" runat="server" />
                            <uc:wucHelpList ID="wucWarehouseHelpListToCode" runat="server" HelpWindowID="fileWarehouses" UpdateTextbox="txtWarehouseToCode" UpdateField="WarehouseCode" />
                            <asp:RangeValidator ID="rvWarehouseToCode" runat="server" ControlToValidate="txtWarehouseToCode" Type="Integer" MinimumValue="0" MaximumValue="9999" EnableClientScript="false" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblFromSupplierCode" runat="server" Text="|ReportSupplierFromCode" /></td>
                        <td>
                            <asp:TextBox ID="txtSupplierFromCode" runat="server" />
                            <uc:wucHelpList ID="wucSupplierHelpListFromCode" runat="server" HelpWindowID="fileEntity" UpdateTextbox="txtSupplierFromCode" UpdateField="Code" />
                            <asp:RangeValidator ID="rvSupplierFromCode" runat="server" ControlToValidate="txtSupplierFromCode" Type="Integer" MinimumValue="0" MaximumValue="9999999" EnableClientScript="false" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblToSupplierCode" runat="server" Text="|ReportSupplierToCode" /></td>
                        <td>
                            <asp:TextBox ID="txtSupplierToCode" runat="server" />
                            <uc:wucHelpList ID="wucSupplierHelpListToCode" runat="server" HelpWindowID="fileEntity" UpdateTextbox="txtSupplierToCode" UpdateField="Code" />
                            <asp:RangeValidator ID="rvSupplierToCode" runat="server" ControlToValidate="txtSupplierToCode" Type="Integer" MinimumValue="0" MaximumValue="9999999" EnableClientScript="false" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblShowZeroStock" runat="server" /></td>
                        <td>
                            <asp:CheckBox ID="cbShowZeroStock" runat="server" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblOrderBy" runat="server" Text="|ReportOrderBy" /></td>
                        <td>
                            <asp:DropDownList ID="ddlOrder" runat="server">
                                <asp:ListItem Value="0" Text="|ReportOrderByCode" />
                                <asp:ListItem Value="1" Text="|ReportOrderByDesignation" />
                            </asp:DropDownList>
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblShow" runat="server" Text="|ReportShow" /></td>
                        <td>
                            <asp:DropDownList ID="ddlShow" runat="server">
                                <asp:ListItem Value="0" Text="|ReportActiveShow" />
                                <asp:ListItem Value="1" Text="|ReportInactiveShow" />
                                <asp:ListItem Value="2" Text="|ReportBothShow" Selected="True" />
                            </asp:DropDownList>
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblSendTo" runat="server" Text="|ReportSendTo" /></td>
                        <td>
                            <asp:DropDownList ID="ddlSendTo" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlSendTo_SelectedIndexChanged" />
                        </td>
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
