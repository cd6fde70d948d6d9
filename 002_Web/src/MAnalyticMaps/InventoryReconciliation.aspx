<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MAnalyticMaps.InventoryReconciliation" %>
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
                        <td><asp:Label ID="lblWarehouseFromCode" runat="server" Text="|InventoryReconciliationFromWarehouse" /></td>
                        <td>
                            <asp:DropDownList ID="ddlWarehouse" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlWarehouse_SelectedIndexChanged" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblFromInventory" runat="server" Text="|InventoryReconciliationInitialInventory" /></td>
                        <td>
                            <asp:DropDownList ID="ddlInitialInventory" runat="server" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblToInventory" runat="server" Text="|InventoryReconciliationFinalInventory" /></td>
                        <td>
                            <asp:DropDownList ID="ddlFinalInventory" runat="server" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblFromFamilyCode" runat="server" Text="|InventoryReconciliationFromFamily" /></td>
                        <td>
                            <asp:TextBox ID="txtFromFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtFromFamilyCode_TextChanged" />
                            <uc:wucHelpList ID="wucHLFromFamilyCode" runat="server" HelpWindowID="fileFamilies" UpdateTextbox="txtFromFamilyCode" UpdateField="FamilyCode" />
                            <asp:RegularExpressionValidator ID="revFromFamilyCode" runat="server" ControlToValidate="txtFromFamilyCode" ValidationExpression="^\d*$" EnableClientScript="false" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblToFamilyCode" runat="server" Text="|InventoryReconciliationToFamily" /></td>
                        <td>
                            <asp:TextBox ID="txtToFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtToFamilyCode_TextChanged" />
                            <uc:wucHelpList ID="wucHLToFamilyCode" runat="server" HelpWindowID="fileFamilies" UpdateTextbox="txtToFamilyCode" UpdateField="FamilyCode" />
                            <asp:RegularExpressionValidator ID="revToFamilyCode" runat="server" ControlToValidate="txtToFamilyCode" ValidationExpression="^\d*$" EnableClientScript="false" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr id="TRSubFamily" runat="server">
                        <td><asp:Label ID="lblFromSubFamilyCode" runat="server" Text="|InventoryReconciliationFromSubFamily" /></td>
                        <td>
                            <asp:TextBox ID="txtFromSubFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtFromSubFamilyCode_TextChanged" />
                            <uc:wucHelpList ID="wucHelpListFromSubFamilyCode" runat="server" HelpWindowID="fileSubFamilies" UpdateTextbox="txtFromSubFamilyCode" UpdateField="Code" />
                            <asp:RegularExpressionValidator ID="revFromSubFamilyCode" runat="server" ControlToValidate="txtFromSubFamilyCode" ValidationExpression="^\d*$" EnableClientScript="false" Display="Dynamic" Text="*" />
                        </td>
                        <td><asp:Label ID="lblToSubFamilyCode" runat="server" Text="|InventoryReconciliationToSubFamily" /></td>
                        <td>
                            <asp:TextBox ID="txtToSubFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtToSubFamilyCode_TextChanged" />
                            <uc:wucHelpList ID="wucHelpListToSubFamilyCode" runat="server" HelpWindowID="fileSubFamilies" UpdateTextbox="txtToSubFamilyCode" UpdateField="Code" />
                            <asp:RegularExpressionValidator ID="revToSubFamilyCode" runat="server" ControlToValidate="txtToSubFamilyCode" ValidationExpression="^\d*$" EnableClientScript="false" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr id="TRSubSubFamily" runat="server">
                        <td><asp:Label ID="lblFromSubSubFamilyCode" runat="server" Text="|InventoryReconciliationFromSubSubFamily" /></td>
                        <td>
                            <asp:TextBox ID="txtFromSubSubFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtFromSubSubFamilyCode_TextChanged" />
                            <uc:wucHelpList ID="wucHelpListFromSubSubFamilyCode" runat="server" HelpWindowID="fileSubSubFamilies" UpdateTextbox="txtFromSubSubFamilyCode" UpdateField="Code" />
                            <asp:RegularExpressionValidator ID="revFromSubSubFamilyCode" runat="server" ControlToValidate="txtFromSubSubFamilyCode" ValidationExpression="^\d*$" EnableClientScript="false" Display="Dynamic" Text="*" />
                        </td>
                        <td><asp:Label ID="lblToSubSubFamilyCode" runat="server" Text="|InventoryReconciliationToSubSubFamily" /></td>
                        <td>
                            <asp:TextBox ID="txtToSubSubFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtToSubSubFamilyCode_TextChanged" />
                            <uc:wucHelpList ID="wucHelpListToSubSubFamilyCode" runat="server" HelpWindowID="fileSubSubFamilies" UpdateTextbox="txtToSubSubFamilyCode" UpdateField="Code" />
                            <asp:RegularExpressionValidator ID="revToSubSubFamilyCode" runat="server" ControlToValidate="txtToSubSubFamilyCode" ValidationExpression="^\d*$" EnableClientScript="false" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr id="TRSubSubSubFamily" runat="server">
                        <td><asp:Label ID="lblFromSubSubSubFamilyCode" runat="server" Text="|InventoryReconciliationFromSubSubSubFamily" /></td>
                        <td>
                            <asp:TextBox ID="txtFromSubSubSubFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtFromSubSubSubFamilyCode_TextChanged" />
                            <uc:wucHelpList ID="wucHelpListFromSubSubSubFamilyCode" runat="server" HelpWindowID="fileSubSubFamilies" UpdateTextbox="txtFromSubSubSubFamilyCode" UpdateField="Code" />
                            <asp:RegularExpressionValidator ID="revFromSubSubSubFamilyCode" runat="server" ControlToValidate="txtFromSubSubSubFamilyCode" ValidationExpression="^\d*$" EnableClientScript="false" Display="Dynamic" Text="*" />
                        </td>
                        <td><asp:Label ID="lblToSubSubSubFamilyCode" runat="server" Text="|InventoryReconciliationToSubSubSubFamily" /></td>
                        <td>
                            <asp:TextBox ID="txtToSubSubSubFamilyCode" runat="server" />
                            <uc:wucHelpList ID="wucHelpListToSubSubSubFamilyCode" runat="server" HelpWindowID="fileSubSubFamilies" UpdateTextbox="txtToSubSubSubFamilyCode" UpdateField="Code" />
                            <asp:RegularExpressionValidator ID="revToSubSubSubFamilyCode" runat="server" ControlToValidate="txtToSubSubSubFamilyCode" ValidationExpression="^\d*$" EnableClientScript="false" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblFromArticleCode" runat="server" Text="|InventoryReconciliationFromArticle" /></td>
                        <td>
                            <asp:TextBox ID="txtArticleFromCode" runat="server" />
                            <uc:wucHelpList ID="wucArticleHelpListFromCode" runat="server" HelpWindowID="fileArticles" UpdateTextbox="txtArticleFromCode" UpdateField="ArticleCode" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblToArticle" runat="server" Text="|InventoryReconciliationToArticle" /></td>
                        <td>
                            <asp:TextBox ID="txtArticleToCode" runat="server" />
                            <uc:wucHelpList ID="wucArticleHelpListToCode" runat="server" HelpWindowID="fileArticles" UpdateTextbox="txtArticleToCode" UpdateField="ArticleCode" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblFromSupplierCode" runat="server" Text="|InventoryReconciliationFromSupplier" /></td>
                        <td>
                            <asp:TextBox ID="txtSupplierFromCode" runat="server" />
                            <uc:wucHelpList ID="wucSupplierHelpListFromCode" runat="server" HelpWindowID="fileEntity" UpdateTextbox="txtSupplierFromCode" UpdateField="Code" />
                            <asp:RangeValidator ID="rvSupplierFromCode" runat="server" ControlToValidate="txtSupplierFromCode" Type="Integer" MinimumValue="0" MaximumValue="9999999" EnableClientScript="false" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblToSupplierCode" runat="server" Text="|InventoryReconciliationToSupplier" /></td>
                        <td>
                            <asp:TextBox ID="txtSupplierToCode" runat="server" />
                            <uc:wucHelpList ID="wucSupplierHelpListToCode" runat="server" HelpWindowID="fileEntity" UpdateTextbox="txtSupplierToCode" UpdateField="Code" />
                            <asp:RangeValidator ID="rvSupplierToCode" runat="server" ControlToValidate="txtSupplierToCode" Type="Integer" MinimumValue="0" MaximumValue="9999999" EnableClientScript="false" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr id="TRCurrencyToUse" runat="server">
                        <td><asp:Label ID="lblCurrencyToUse" runat="server" Text="|InventoryReconciliationCurrencyValues" /></td>
                        <td>
                            <asp:DropDownList ID="ddlCurrencyToUse" runat="server" AutoPostBack="true" />
                        </td>
                    </tr>
                    <tr id="TRCurrency" runat="server">
                        <td><asp:Label ID="lblCurrency" runat="server" Text="|InventoryReconciliationCurrencyCode" /></td>
                        <td>
                            <asp:TextBox ID="txtCurrencyCode" runat="server" />
                            <uc:wucHelpList ID="wucCurrencyHelpListCode" runat="server" HelpWindowID="fileCurrencies" UpdateTextbox="txtCurrencyCode" UpdateField="CurrencyCode" />
                        </td>
                    </tr>
                    <tr id="TRArticlesShow" runat="server">
                        <td><asp:Label ID="lblArticlesShow" runat="server" Text="|InventoryReconciliationArticlesShowOnly" /></td>
                        <td>
                            <asp:DropDownList ID="ddlArticlesShow" runat="server" />
                        </td>
                    </tr>
                    <tr id="TRArticleMenu" runat="server">
                        <td><asp:Label ID="lblArticlesOfTypeMenu" runat="server" Text="|ReportArticlesOfTypeMenu" /></td>
                        <td>
                            <asp:DropDownList ID="ddlArticlesOfTypeMenu" runat="server" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblGroupedByFamily" runat="server" Text="|InventoryReconciliationGroupedByFamily" /></td>
                        <td>
                            <asp:CheckBox ID="cbGroupedByFamily" runat="server" Checked="true" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblShowOnlyArticlesWithValues" runat="server" Text="|InventoryReconciliationShowOnlyArticlesWithValues" /></td>
                        <td>
                            <asp:CheckBox ID="cbShowOnlyArticlesWithValues" runat="server" Checked="true" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblShowValorization" runat="server" Text="|InventoryReconciliationShowValorization" /></td>
                        <td>
                            <asp:DropDownList ID="ddlShowValorization" runat="server" AutoPostBack="true" />
                        </td>
                    </tr>
                    <tr id="TRUseCurrentPrices" runat="server">
                        <td><asp:Label ID="lblUseCurrentPrices" runat="server" Text="|InventoryReconciliationUseCurrentPrices" /></td>
                        <td>
                            <asp:CheckBox ID="cbUseCurrentPrices" runat="server" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblOrderBy" runat="server" Text="|InventoryReconciliationOrderBy" /></td>
                        <td>
                            <asp:DropDownList ID="ddlOrder" runat="server" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblShow" runat="server" Text="|InventoryReconciliationShow" /></td>
                        <td>
                            <asp:DropDownList ID="ddlShow" runat="server" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblSendTo" runat="server" Text="|InventoryReconciliationSendTo" /></td>
                        <td>
                            <asp:DropDownList ID="ddlSendTo" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlSendTo_SelectedIndexChanged" />
                        </td>
                    </tr>
                    <tr id="exportRow" runat="server">
                        <td><asp:Label ID="lblDocType" runat="server" Text="|InventoryReconciliationDocumentFormat" /></td>
                        <td>
                            <asp:DropDownList ID="ddlDocType" runat="server" />
                        </td>
                    </tr>
                    <tr id="customReportRow" runat="server">
                        <td><asp:Label ID="lblCustomReport" runat="server" Text="|InventoryReconciliationCustomReport" /></td>
                        <td>
                            <asp:DropDownList ID="ddlCustomReport" runat="server">
                                <asp:ListItem Value="0" Text="|InventoryReconciliationReportApplication" />
                                <asp:ListItem Value="1" Text="|InventoryReconciliationReportCustom" />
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
