<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.LanriVik.ArticlesRecalculateStock" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucCalendar.ascx" TagName="wucCalendar" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucHelpList.ascx" TagName="wucHelpList" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <table>
                    <tr>
                        <td><asp:Label ID="lblFromArticleCode" runat="server" Text="|UtilsArticlesRecalculateStockArticleFromCode" /></td>
                        <td>
                            <asp:TextBox ID="txtFromArticleCode" runat="server" />
                            <uc:wucHelpList ID="wucArticleHelpListFromCode" runat="server" HelpWindowID="fileArticles" UpdateTextbox="txtFromArticleCode" UpdateField="ArticleCode" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblToArticle" runat="server" Text="|UtilsArticlesRecalculateStockArticleToCode" /></td>
                        <td>
                            <asp:TextBox ID="txtToArticleCode" runat="server" />
                            <uc:wucHelpList ID="wucArticleHelpListToCode" runat="server" HelpWindowID="fileArticles" UpdateTextbox="txtToArticleCode" UpdateField="ArticleCode" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblFromFamilyCode" runat="server" Text="|UtilsArticlesRecalculateStockFamilyFromCode" /></td>
                        <td>
                            <asp:TextBox ID="txtFromFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtFromFamilyCode_TextChanged" />
                            <uc:wucHelpList ID="wucHLFromFamilyCode" runat="server" HelpWindowID="fileFamilies" UpdateTextbox="txtFromFamilyCode" UpdateField="FamilyCode" />
                            <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtFromFamilyCode" ValidationExpression="\d*" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblToFamilyCode" runat="server" Text="|UtilsArticlesRecalculateStockFamilyToCode" /></td>
                        <td>
                            <asp:TextBox ID="txtToFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtToFamilyCode_TextChanged" />
                            <uc:wucHelpList ID="wucHLToFamilyCode" runat="server" HelpWindowID="fileFamilies" UpdateTextbox="txtToFamilyCode" UpdateField="FamilyCode" />
                            <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtToFamilyCode" ValidationExpression="\d*" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr id="TRSubFamily" runat="server">
                        <td><asp:Label ID="lblFromSubFamilyCode" runat="server" Text="|UtilsArticlesRecalculateStockSubFamilyFromCode" /></td>
                        <td>
                            <asp:TextBox ID="txtFromSubFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtFromSubFamilyCode_TextChanged" />
                            <uc:wucHelpList ID="wucHelpListFromSubFamilyCode" runat="server" HelpWindowID="fileSubFamilies" UpdateTextbox="txtFromSubFamilyCode" UpdateField="Code" />
                            <asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="txtFromSubFamilyCode" ValidationExpression="\d*" Display="Dynamic" Text="*" />
                            <asp:Label ID="lblToSubFamilyCode" runat="server" Text="|UtilsArticlesRecalculateStockSubFamilyToCode" />
                            <asp:TextBox ID="txtToSubFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtToSubFamilyCode_TextChanged" />
                            <uc:wucHelpList ID="wucHelpListToSubFamilyCode" runat="server" HelpWindowID="fileSubFamilies" UpdateTextbox="txtToSubFamilyCode" UpdateField="Code" />
                            <asp:RegularExpressionValidator ID="RegularExpressionValidator4" runat="server" ControlToValidate="txtToSubFamilyCode" ValidationExpression="\d*" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr id="TRSubSubFamily" runat="server">
                        <td><asp:Label ID="lblFromSubSubFamilyCode" runat="server" Text="|UtilsArticlesRecalculateStockSubSubFamilyFromCode" /></td>
                        <td>
                            <asp:TextBox ID="txtFromSubSubFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtFromSubSubFamilyCode_TextChanged" />
                            <uc:wucHelpList ID="wucHelpListFromSubSubFamilyCode" runat="server" HelpWindowID="fileSubSubFamilies" UpdateTextbox="txtFromSubSubFamilyCode" UpdateField="Code" />
                            <asp:RegularExpressionValidator ID="RegularExpressionValidator5" runat="server" ControlToValidate="txtFromSubSubFamilyCode" ValidationExpression="\d*" Display="Dynamic" Text="*" />
                            <asp:Label ID="lblToSubSubFamilyCode" runat="server" Text="|UtilsArticlesRecalculateStockSubSubFamilyToCode" />
                            <asp:TextBox ID="txtToSubSubFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtToSubSubFamilyCode_TextChanged" />
                            <uc:wucHelpList ID="wucHelpListToSubSubFamilyCode" runat="server" HelpWindowID="fileSubSubFamilies" UpdateTextbox="txtToSubSubFamilyCode" UpdateField="Code" />
                            <asp:RegularExpressionValidator ID="RegularExpressionValidator6" runat="server" ControlToValidate="txtToSubSubFamilyCode" ValidationExpression="\d*" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr id="TRSubSubSubFamily" runat="server">
                        <td><asp:Label ID="lblFromSubSubSubFamilyCode" runat="server" Text="|UtilsArticlesRecalculateStockSubSubSubFamilyFromCode" /></td>
                        <td>
                            <asp:TextBox ID="txtFromSubSubSubFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtFromSubSubSubFamilyCode_TextChanged" />
                            <uc:wucHelpList ID="wucHelpListFromSubSubSubFamilyCode" runat="server" HelpWindowID="fileSubSubFamilies" UpdateTextbox="txtFromSubSubSubFamilyCode" UpdateField="Code" />
                            <asp:RegularExpressionValidator ID="RegularExpressionValidator7" runat="server" ControlToValidate="txtFromSubSubSubFamilyCode" ValidationExpression="\d*" Display="Dynamic" Text="*" />
                            <asp:Label ID="lblToSubSubSubFamilyCode" runat="server" Text="|UtilsArticlesRecalculateStockSubSubSubFamilyToCode" />
                            <asp:TextBox ID="txtToSubSubSubFamilyCode" runat="server" />
                            <uc:wucHelpList ID="wucHelpListToSubSubSubFamilyCode" runat="server" HelpWindowID="fileSubSubFamilies" UpdateTextbox="txtToSubSubSubFamilyCode" UpdateField="Code" />
                            <asp:RegularExpressionValidator ID="RegularExpressionValidator8" runat="server" ControlToValidate="txtToSubSubSubFamilyCode" ValidationExpression="\d*" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblFromCode" runat="server" Text="|UtilsArticlesRecalculateStockWarehouseFromCode" /></td>
                        <td>
                            <asp:TextBox ID="txtFromWarehouseCode" runat="server" MaxLength="4" />
                            <uc:wucHelpList ID="wucWarehouseHelpListFromCode" runat="server" HelpWindowID="fileWarehouses" UpdateTextbox="txtFromWarehouseCode" UpdateField="WarehouseCode" />
                            <asp:RangeValidator ID="rvWarehouseFromCode" runat="server" ControlToValidate="txtFromWarehouseCode" Type="Integer" MinimumValue="0" MaximumValue="9999" Display="Dynamic" Text="*" />
                            <asp:Label ID="lblTo" runat="server" Text="|UtilsArticlesRecalculateStockWarehouseToCode" />
                            <asp:TextBox ID="txtToWarehouseCode" runat="server" MaxLength="4" />
                            <uc:wucHelpList ID="wucWarehouseHelpListToCode" runat="server" HelpWindowID="fileWarehouses" UpdateTextbox="txtToWarehouseCode" UpdateField="WarehouseCode" />
                            <asp:RangeValidator ID="rvWarehouseToCode" runat="server" ControlToValidate="txtToWarehouseCode" Type="Integer" MinimumValue="0" MaximumValue="9999" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblInventoryDate" runat="server" Text="|UtilsArticlesRecalculateStockInventoryDate" /></td>
                        <td>
                            <asp:TextBox ID="txtInventoryDate" runat="server" MaxLength="10" />
                            <uc:wucCalendar ID="wucCalendarInventoryDate" runat="server" ControlToUpdate="txtInventoryDate" />
                            <asp:CompareValidator ID="cvInventoryDate" runat="server" ControlToValidate="txtInventoryDate" Operator="DataTypeCheck" Type="Date" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblUpdateInventoriesPreviousQuantity" runat="server" Text="|UtilsArticlesRecalculateStockUpdateInventoriesPreviousQuantity" /></td>
                        <td><asp:CheckBox ID="cbUpdateInventoriesPreviousQuantity" runat="server" /></td>
                    </tr>
                </table>
                <div class="cButtons">
                    <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
                    <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" />
                </div>
                <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
                <asp:LinkButton ID="lbConfirmRecalculateStock" runat="server" OnClick="lbConfirmRecalculateStock_Click" style="display:none" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
