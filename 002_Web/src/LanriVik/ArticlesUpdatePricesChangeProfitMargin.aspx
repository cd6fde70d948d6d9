<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.LanriVik.ArticlesUpdatePricesChangeProfitMargin" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucHelpList.ascx" TagName="wucHelpList" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucNumericUpDown.ascx" TagName="wucNumericUpDown" TagPrefix="uc" %>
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
                        <td><asp:Label ID="lblFromArticleCode" runat="server" Text="|UtilsArticlesUpdatePricesChangeProfitMarginFromArticle" /></td>
                        <td>
                            <asp:TextBox ID="txtFromArticleCode" runat="server" />
                            <uc:wucHelpList ID="wucArticleHelpListFromCode" runat="server" HelpWindowID="fileArticles" UpdateTextbox="txtFromArticleCode" UpdateField="ArticleCode" />
                        </td>
                        <td><asp:Label ID="lblToArticle" runat="server" Text="|UtilsArticlesUpdatePricesChangeProfitMarginToArticle" /></td>
                        <td>
                            <asp:TextBox ID="txtToArticleCode" runat="server" />
                            <uc:wucHelpList ID="wucArticleHelpListToCode" runat="server" HelpWindowID="fileArticles" UpdateTextbox="txtToArticleCode" UpdateField="ArticleCode" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblFromFamilyCode" runat="server" Text="|UtilsArticlesUpdatePricesChangeProfitMarginFromFamily" /></td>
                        <td>
                            <asp:TextBox ID="txtFromFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtFromFamilyCode_TextChanged" />
                            <uc:wucHelpList ID="wucHLFromFamilyCode" runat="server" HelpWindowID="fileFamilies" UpdateTextbox="txtFromFamilyCode" UpdateField="FamilyCode" />
                            <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtFromFamilyCode" ValidationExpression="\d*" Display="Dynamic" Text="*" />
                        </td>
                        <td><asp:Label ID="lblToFamilyCode" runat="server" Text="|UtilsArticlesUpdatePricesChangeProfitMarginToFamily" /></td>
                        <td>
                            <asp:TextBox ID="txtToFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtToFamilyCode_TextChanged" />
                            <uc:wucHelpList ID="wucHLToFamilyCode" runat="server" HelpWindowID="fileFamilies" UpdateTextbox="txtToFamilyCode" UpdateField="FamilyCode" />
                            <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtToFamilyCode" ValidationExpression="\d*" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr id="TRSubFamily" runat="server">
                        <td><asp:Label ID="lblFromSubFamilyCode" runat="server" Text="|UtilsArticlesUpdatePricesChangeProfitMarginFromSubFamily" /></td>
                        <td>
                            <asp:TextBox ID="txtFromSubFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtFromSubFamilyCode_TextChanged" />
                            <uc:wucHelpList ID="wucHelpListFromSubFamilyCode" runat="server" HelpWindowID="fileSubFamilies" UpdateTextbox="txtFromSubFamilyCode" UpdateField="Code" />
                            <asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="txtFromSubFamilyCode" ValidationExpression="\d*" Display="Dynamic" Text="*" />
                        </td>
                        <td><asp:Label ID="lblToSubFamilyCode" runat="server" Text="|UtilsArticlesUpdatePricesChangeProfitMarginToSubFamily" /></td>
                        <td>
                            <asp:TextBox ID="txtToSubFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtToSubFamilyCode_TextChanged" />
                            <uc:wucHelpList ID="wucHelpListToSubFamilyCode" runat="server" HelpWindowID="fileSubFamilies" UpdateTextbox="txtToSubFamilyCode" UpdateField="Code" />
                            <asp:RegularExpressionValidator ID="RegularExpressionValidator4" runat="server" ControlToValidate="txtToSubFamilyCode" ValidationExpression="\d*" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr id="TRSubSubFamily" runat="server">
                        <td><asp:Label ID="lblFromSubSubFamilyCode" runat="server" Text="|UtilsArticlesUpdatePricesChangeProfitMarginFromSubSubFamily" /></td>
                        <td>
                            <asp:TextBox ID="txtFromSubSubFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtFromSubSubFamilyCode_TextChanged" />
                            <uc:wucHelpList ID="wucHelpListFromSubSubFamilyCode" runat="server" HelpWindowID="fileSubSubFamilies" UpdateTextbox="txtFromSubSubFamilyCode" UpdateField="Code" />
                            <asp:RegularExpressionValidator ID="RegularExpressionValidator5" runat="server" ControlToValidate="txtFromSubSubFamilyCode" ValidationExpression="\d*" Display="Dynamic" Text="*" />
                        </td>
                        <td><asp:Label ID="lblToSubSubFamilyCode" runat="server" Text="|UtilsArticlesUpdatePricesChangeProfitMarginToSubSubFamily" /></td>
                        <td>
                            <asp:TextBox ID="txtToSubSubFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtToSubSubFamilyCode_TextChanged" />
                            <uc:wucHelpList ID="wucHelpListToSubSubFamilyCode" runat="server" HelpWindowID="fileSubSubFamilies" UpdateTextbox="txtToSubSubFamilyCode" UpdateField="Code" />
                            <asp:RegularExpressionValidator ID="RegularExpressionValidator6" runat="server" ControlToValidate="txtToSubSubFamilyCode" ValidationExpression="\d*" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr id="TRSubSubSubFamily" runat="server">
                        <td><asp:Label ID="lblFromSubSubSubFamilyCode" runat="server" Text="|UtilsArticlesUpdatePricesChangeProfitMarginFromSubSubSubFamily" /></td>
                        <td>
                            <asp:TextBox ID="txtFromSubSubSubFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtFromSubSubSubFamilyCode_TextChanged" />
                            <uc:wucHelpList ID="wucHelpListFromSubSubSubFamilyCode" runat="server" HelpWindowID="fileSubSubFamilies" UpdateTextbox="txtFromSubSubSubFamilyCode" UpdateField="Code" />
                            <asp:RegularExpressionValidator ID="RegularExpressionValidator7" runat="server" ControlToValidate="txtFromSubSubSubFamilyCode" ValidationExpression="\d*" Display="Dynamic" Text="*" />
                        </td>
                        <td><asp:Label ID="lblToSubSubSubFamilyCode" runat="server" Text="|UtilsArticlesUpdatePricesChangeProfitMarginToSubSubSubFamily" /></td>
                        <td>
                            <asp:TextBox ID="txtToSubSubSubFamilyCode" runat="server" />
                            <uc:wucHelpList ID="wucHelpListToSubSubSubFamilyCode" runat="server" HelpWindowID="fileSubSubFamilies" UpdateTextbox="txtToSubSubSubFamilyCode" UpdateField="Code" />
                            <asp:RegularExpressionValidator ID="RegularExpressionValidator8" runat="server" ControlToValidate="txtToSubSubSubFamilyCode" ValidationExpression="\d*" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                </table>
                <table>
                    <tr id="TRProfitMarginPercentage1" runat="server">
                        <td><asp:Label ID="lblProfitMarginPercentage1" runat="server" Text="|UtilsArticlesUpdatePricesChangeProfitMarginProfitMarginPercentage1" /></td>
                        <td><asp:CheckBox ID="cbProfitMarginPercentage1" runat="server" /></td>
                        <td>
                            <asp:TextBox ID="txtProfitMarginPercentage1" runat="server" MaxLength="6" />
                            <asp:Label ID="lblProfitMarginPercentage1ValueSymbol" runat="server" Text="|UtilsArticlesUpdatePricesChangeProfitMarginPercentageSymbol" />
                            <uc:wucNumericUpDown ID="wucNUDProfitMarginPercentage1" runat="server" ControlToUpdate="txtProfitMarginPercentage1" />
                            <asp:RequiredFieldValidator ID="rfvProfitMarginPercentage1" runat="server" ControlToValidate="txtProfitMarginPercentage1" Display="Dynamic" Text="*" />
                            <asp:RegularExpressionValidator ID="revProfitMarginPercentage1" runat="server" ControlToValidate="txtProfitMarginPercentage1" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr id="TRProfitMarginPercentage2" runat="server">
                        <td><asp:Label ID="lblProfitMarginPercentage2" runat="server" Text="|UtilsArticlesUpdatePricesChangeProfitMarginProfitMarginPercentage2" /></td>
                        <td><asp:CheckBox ID="cbProfitMarginPercentage2" runat="server" /></td>
                        <td>
                            <asp:TextBox ID="txtProfitMarginPercentage2" runat="server" MaxLength="6" />
                            <asp:Label ID="lblProfitMarginPercentage2ValueSymbol" runat="server" Text="|UtilsArticlesUpdatePricesChangeProfitMarginPercentageSymbol" />
                            <uc:wucNumericUpDown ID="wucNUDProfitMarginPercentage2" runat="server" ControlToUpdate="txtProfitMarginPercentage2" />
                            <asp:RequiredFieldValidator ID="rfvProfitMarginPercentage2" runat="server" ControlToValidate="txtProfitMarginPercentage2" Display="Dynamic" Text="*" />
                            <asp:RegularExpressionValidator ID="revProfitMarginPercentage2" runat="server" ControlToValidate="txtProfitMarginPercentage2" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr id="TRProfitMarginPercentage3" runat="server">
                        <td><asp:Label ID="lblProfitMarginPercentage3" runat="server" Text="|UtilsArticlesUpdatePricesChangeProfitMarginProfitMarginPercentage3" /></td>
                        <td><asp:CheckBox ID="cbProfitMarginPercentage3" runat="server" /></td>
                        <td>
                            <asp:TextBox ID="txtProfitMarginPercentage3" runat="server" MaxLength="6" />
                            <asp:Label ID="lblProfitMarginPercentage3ValueSymbol" runat="server" Text="|UtilsArticlesUpdatePricesChangeProfitMarginPercentageSymbol" />
                            <uc:wucNumericUpDown ID="wucNUDProfitMarginPercentage3" runat="server" ControlToUpdate="txtProfitMarginPercentage3" />
                            <asp:RequiredFieldValidator ID="rfvProfitMarginPercentage3" runat="server" ControlToValidate="txtProfitMarginPercentage3" Display="Dynamic" Text="*" />
                            <asp:RegularExpressionValidator ID="revProfitMarginPercentage3" runat="server" ControlToValidate="txtProfitMarginPercentage3" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr id="TRProfitMarginPercentage4" runat="server">
                        <td><asp:Label ID="lblProfitMarginPercentage4" runat="server" Text="|UtilsArticlesUpdatePricesChangeProfitMarginProfitMarginPercentage4" /></td>
                        <td><asp:CheckBox ID="cbProfitMarginPercentage4" runat="server" /></td>
                        <td>
                            <asp:TextBox ID="txtProfitMarginPercentage4" runat="server" MaxLength="6" />
                            <asp:Label ID="lblProfitMarginPercentage4ValueSymbol" runat="server" Text="|UtilsArticlesUpdatePricesChangeProfitMarginPercentageSymbol" />
                            <uc:wucNumericUpDown ID="wucNUDProfitMarginPercentage4" runat="server" ControlToUpdate="txtProfitMarginPercentage4" />
                            <asp:RequiredFieldValidator ID="rfvProfitMarginPercentage4" runat="server" ControlToValidate="txtProfitMarginPercentage4" Display="Dynamic" Text="*" />
                            <asp:RegularExpressionValidator ID="revProfitMarginPercentage4" runat="server" ControlToValidate="txtProfitMarginPercentage4" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr id="TRProfitMarginPercentage5" runat="server">
                        <td><asp:Label ID="lblProfitMarginPercentage5" runat="server" Text="|UtilsArticlesUpdatePricesChangeProfitMarginProfitMarginPercentage5" /></td>
                        <td><asp:CheckBox ID="cbProfitMarginPercentage5" runat="server" /></td>
                        <td>
                            <asp:TextBox ID="txtProfitMarginPercentage5" runat="server" MaxLength="6" />
                            <asp:Label ID="lblProfitMarginPercentage5ValueSymbol" runat="server" Text="|UtilsArticlesUpdatePricesChangeProfitMarginPercentageSymbol" />
                            <uc:wucNumericUpDown ID="wucNUDProfitMarginPercentage5" runat="server" ControlToUpdate="txtProfitMarginPercentage5" />
                            <asp:RequiredFieldValidator ID="rfvProfitMarginPercentage5" runat="server" ControlToValidate="txtProfitMarginPercentage5" Display="Dynamic" Text="*" />
                            <asp:RegularExpressionValidator ID="revProfitMarginPercentage5" runat="server" ControlToValidate="txtProfitMarginPercentage5" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr id="TRProfitMarginPercentage6" runat="server">
                        <td><asp:Label ID="lblProfitMarginPercentage6" runat="server" Text="|UtilsArticlesUpdatePricesChangeProfitMarginProfitMarginPercentage6" /></td>
                        <td><asp:CheckBox ID="cbProfitMarginPercentage6" runat="server" /></td>
                        <td>
                            <asp:TextBox ID="txtProfitMarginPercentage6" runat="server" MaxLength="6" />
                            <asp:Label ID="lblProfitMarginPercentage6ValueSymbol" runat="server" Text="|UtilsArticlesUpdatePricesChangeProfitMarginPercentageSymbol" />
                            <uc:wucNumericUpDown ID="wucNUDProfitMarginPercentage6" runat="server" ControlToUpdate="txtProfitMarginPercentage6" />
                            <asp:RequiredFieldValidator ID="rfvProfitMarginPercentage6" runat="server" ControlToValidate="txtProfitMarginPercentage6" Display="Dynamic" Text="*" />
                            <asp:RegularExpressionValidator ID="revProfitMarginPercentage6" runat="server" ControlToValidate="txtProfitMarginPercentage6" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr id="TRProfitMarginPercentage7" runat="server">
                        <td><asp:Label ID="lblProfitMarginPercentage7" runat="server" Text="|UtilsArticlesUpdatePricesChangeProfitMarginProfitMarginPercentage7" /></td>
                        <td><asp:CheckBox ID="cbProfitMarginPercentage7" runat="server" /></td>
                        <td>
                            <asp:TextBox ID="txtProfitMarginPercentage7" runat="server" MaxLength="6" />
                            <asp:Label ID="lblProfitMarginPercentage7ValueSymbol" runat="server" Text="|UtilsArticlesUpdatePricesChangeProfitMarginPercentageSymbol" />
                            <uc:wucNumericUpDown ID="wucNUDProfitMarginPercentage7" runat="server" ControlToUpdate="txtProfitMarginPercentage7" />
                            <asp:RequiredFieldValidator ID="rfvProfitMarginPercentage7" runat="server" ControlToValidate="txtProfitMarginPercentage7" Display="Dynamic" Text="*" />
                            <asp:RegularExpressionValidator ID="revProfitMarginPercentage7" runat="server" ControlToValidate="txtProfitMarginPercentage7" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr id="TRProfitMarginPercentage8" runat="server">
                        <td><asp:Label ID="lblProfitMarginPercentage8" runat="server" Text="|UtilsArticlesUpdatePricesChangeProfitMarginProfitMarginPercentage8" /></td>
                        <td><asp:CheckBox ID="cbProfitMarginPercentage8" runat="server" /></td>
                        <td>
                            <asp:TextBox ID="txtProfitMarginPercentage8" runat="server" MaxLength="6" />
                            <asp:Label ID="lblProfitMarginPercentage8ValueSymbol" runat="server" Text="|UtilsArticlesUpdatePricesChangeProfitMarginPercentageSymbol" />
                            <uc:wucNumericUpDown ID="wucNUDProfitMarginPercentage8" runat="server" ControlToUpdate="txtProfitMarginPercentage8" />
                            <asp:RequiredFieldValidator ID="rfvProfitMarginPercentage8" runat="server" ControlToValidate="txtProfitMarginPercentage8" Display="Dynamic" Text="*" />
                            <asp:RegularExpressionValidator ID="revProfitMarginPercentage8" runat="server" ControlToValidate="txtProfitMarginPercentage8" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr id="TRProfitMarginPercentage9" runat="server">
                        <td><asp:Label ID="lblProfitMarginPercentage9" runat="server" Text="|UtilsArticlesUpdatePricesChangeProfitMarginProfitMarginPercentage9" /></td>
                        <td><asp:CheckBox ID="cbProfitMarginPercentage9" runat="server" /></td>
                        <td>
                            <asp:TextBox ID="txtProfitMarginPercentage9" runat="server" MaxLength="6" />
                            <asp:Label ID="lblProfitMarginPercentage9ValueSymbol" runat="server" Text="|UtilsArticlesUpdatePricesChangeProfitMarginPercentageSymbol" />
                            <uc:wucNumericUpDown ID="wucNUDProfitMarginPercentage9" runat="server" ControlToUpdate="txtProfitMarginPercentage9" />
                            <asp:RequiredFieldValidator ID="rfvProfitMarginPercentage9" runat="server" ControlToValidate="txtProfitMarginPercentage9" Display="Dynamic" Text="*" />
                            <asp:RegularExpressionValidator ID="revProfitMarginPercentage9" runat="server" ControlToValidate="txtProfitMarginPercentage9" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr id="TRProfitMarginPercentageExtra" runat="server">
                        <td><asp:Label ID="lblProfitMarginPercentageExtra" runat="server" Text="|UtilsArticlesUpdatePricesChangeProfitMarginProfitMarginPercentageExtra" /></td>
                        <td><asp:CheckBox ID="cbProfitMarginPercentageExtra" runat="server" /></td>
                        <td>
                            <asp:TextBox ID="txtProfitMarginPercentageExtra" runat="server" MaxLength="6" />
                            <asp:Label ID="lblProfitMarginPercentageExtraValueSymbol" runat="server" Text="|UtilsArticlesUpdatePricesChangeProfitMarginPercentageSymbol" />
                            <uc:wucNumericUpDown ID="wucNUDProfitMarginPercentageExtra" runat="server" ControlToUpdate="txtProfitMarginPercentageExtra" />
                            <asp:RequiredFieldValidator ID="rfvProfitMarginPercentageExtra" runat="server" ControlToValidate="txtProfitMarginPercentageExtra" Display="Dynamic" Text="*" />
                            <asp:RegularExpressionValidator ID="revProfitMarginPercentageExtra" runat="server" ControlToValidate="txtProfitMarginPercentageExtra" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr id="TRProfitMarginPercentageHold" runat="server">
                        <td><asp:Label ID="lblProfitMarginPercentageHold" runat="server" Text="|UtilsArticlesUpdatePricesChangeProfitMarginProfitMarginPercentageHold" /></td>
                        <td><asp:CheckBox ID="cbProfitMarginPercentageHold" runat="server" /></td>
                        <td>
                            <asp:TextBox ID="txtProfitMarginPercentageHold" runat="server" MaxLength="6" />
                            <asp:Label ID="lblProfitMarginPercentageHoldValueSymbol" runat="server" Text="|UtilsArticlesUpdatePricesChangeProfitMarginPercentageSymbol" />
                            <uc:wucNumericUpDown ID="wucNUDProfitMarginPercentageHold" runat="server" ControlToUpdate="txtProfitMarginPercentageHold" />
                            <asp:RequiredFieldValidator ID="rfvProfitMarginPercentageHold" runat="server" ControlToValidate="txtProfitMarginPercentageHold" Display="Dynamic" Text="*" />
                            <asp:RegularExpressionValidator ID="revProfitMarginPercentageHold" runat="server" ControlToValidate="txtProfitMarginPercentageHold" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                </table>
                <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
                <div class="cButtons">
                    <uc:wucButton ID="wucButtonConfirm" runat="server" />
                    <uc:wucButton ID="wucButtonCancel" runat="server" />
                </div>
                <asp:LinkButton ID="lbConfirmUpdateProfitMargin" runat="server" OnClick="lbConfirmUpdateProfitMargin_Click" style="display:none" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
