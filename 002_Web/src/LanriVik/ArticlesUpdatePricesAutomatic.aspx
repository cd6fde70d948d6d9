<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.LanriVik.ArticlesUpdatePricesAutomatic" %>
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
                        <td><asp:Label ID="lblFromArticleCode" runat="server" Text="|UtilsArticlesUpdatePricesAutomaticFromArticle" /></td>
                        <td>
                            <asp:TextBox ID="txtFromArticleCode" runat="server" />
                            <uc:wucHelpList ID="wucArticleHelpListFromCode" runat="server" HelpWindowID="fileArticles" UpdateTextbox="txtFromArticleCode" UpdateField="ArticleCode" />
                        </td>
                        <td><asp:Label ID="lblToArticle" runat="server" Text="|UtilsArticlesUpdatePricesAutomaticToArticle" /></td>
                        <td>
                            <asp:TextBox ID="txtToArticleCode" runat="server" />
                            <uc:wucHelpList ID="wucArticleHelpListToCode" runat="server" HelpWindowID="fileArticles" UpdateTextbox="txtToArticleCode" UpdateField="ArticleCode" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblFromFamilyCode" runat="server" Text="|UtilsArticlesUpdatePricesAutomaticFromFamily" /></td>
                        <td>
                            <asp:TextBox ID="txtFromFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtFromFamilyCode_TextChanged" />
                            <uc:wucHelpList ID="wucHLFromFamilyCode" runat="server" HelpWindowID="fileFamilies" UpdateTextbox="txtFromFamilyCode" UpdateField="FamilyCode" />
                            <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtFromFamilyCode" ValidationExpression="\d*" Display="Dynamic" Text="*" />
                        </td>
                        <td><asp:Label ID="lblToFamilyCode" runat="server" Text="|UtilsArticlesUpdatePricesAutomaticToFamily" /></td>
                        <td>
                            <asp:TextBox ID="txtToFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtToFamilyCode_TextChanged" />
                            <uc:wucHelpList ID="wucHLToFamilyCode" runat="server" HelpWindowID="fileFamilies" UpdateTextbox="txtToFamilyCode" UpdateField="FamilyCode" />
                            <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtToFamilyCode" ValidationExpression="\d*" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr id="TRSubFamily" runat="server">
                        <td><asp:Label ID="lblFromSubFamilyCode" runat="server" Text="|UtilsArticlesUpdatePricesAutomaticFromSubFamily" /></td>
                        <td>
                            <asp:TextBox ID="txtFromSubFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtFromSubFamilyCode_TextChanged" />
                            <uc:wucHelpList ID="wucHelpListFromSubFamilyCode" runat="server" HelpWindowID="fileSubFamilies" UpdateTextbox="txtFromSubFamilyCode" UpdateField="Code" />
                            <asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="txtFromSubFamilyCode" ValidationExpression="\d*" Display="Dynamic" Text="*" />
                        </td>
                        <td><asp:Label ID="lblToSubFamilyCode" runat="server" Text="|UtilsArticlesUpdatePricesAutomaticToSubFamily" /></td>
                        <td>
                            <asp:TextBox ID="txtToSubFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtToSubFamilyCode_TextChanged" />
                            <uc:wucHelpList ID="wucHelpListToSubFamilyCode" runat="server" HelpWindowID="fileSubFamilies" UpdateTextbox="txtToSubFamilyCode" UpdateField="Code" />
                            <asp:RegularExpressionValidator ID="RegularExpressionValidator4" runat="server" ControlToValidate="txtToSubFamilyCode" ValidationExpression="\d*" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr id="TRSubSubFamily" runat="server">
                        <td><asp:Label ID="lblFromSubSubFamilyCode" runat="server" Text="|UtilsArticlesUpdatePricesAutomaticFromSubSubFamily" /></td>
                        <td>
                            <asp:TextBox ID="txtFromSubSubFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtFromSubSubFamilyCode_TextChanged" />
                            <uc:wucHelpList ID="wucHelpListFromSubSubFamilyCode" runat="server" HelpWindowID="fileSubSubFamilies" UpdateTextbox="txtFromSubSubFamilyCode" UpdateField="Code" />
                            <asp:RegularExpressionValidator ID="RegularExpressionValidator5" runat="server" ControlToValidate="txtFromSubSubFamilyCode" ValidationExpression="\d*" Display="Dynamic" Text="*" />
                        </td>
                        <td><asp:Label ID="lblToSubSubFamilyCode" runat="server" Text="|UtilsArticlesUpdatePricesAutomaticToSubSubFamily" /></td>
                        <td>
                            <asp:TextBox ID="txtToSubSubFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtToSubSubFamilyCode_TextChanged" />
                            <uc:wucHelpList ID="wucHelpListToSubSubFamilyCode" runat="server" HelpWindowID="fileSubSubFamilies" UpdateTextbox="txtToSubSubFamilyCode" UpdateField="Code" />
                            <asp:RegularExpressionValidator ID="RegularExpressionValidator6" runat="server" ControlToValidate="txtToSubSubFamilyCode" ValidationExpression="\d*" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr id="TRSubSubSubFamily" runat="server">
                        <td><asp:Label ID="lblFromSubSubSubFamilyCode" runat="server" Text="|UtilsArticlesUpdatePricesAutomaticFromSubSubSubFamily" /></td>
                        <td>
                            <asp:TextBox ID="txtFromSubSubSubFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtFromSubSubSubFamilyCode_TextChanged" />
                            <uc:wucHelpList ID="wucHelpListFromSubSubSubFamilyCode" runat="server" HelpWindowID="fileSubSubFamilies" UpdateTextbox="txtFromSubSubSubFamilyCode" UpdateField="Code" />
                            <asp:RegularExpressionValidator ID="RegularExpressionValidator7" runat="server" ControlToValidate="txtFromSubSubSubFamilyCode" ValidationExpression="\d*" Display="Dynamic" Text="*" />
                        </td>
                        <td><asp:Label ID="lblToSubSubSubFamilyCode" runat="server" Text="|UtilsArticlesUpdatePricesAutomaticToSubSubSubFamily" /></td>
                        <td>
                            <asp:TextBox ID="txtToSubSubSubFamilyCode" runat="server" />
                            <uc:wucHelpList ID="wucHelpListToSubSubSubFamilyCode" runat="server" HelpWindowID="fileSubSubFamilies" UpdateTextbox="txtToSubSubSubFamilyCode" UpdateField="Code" />
                            <asp:RegularExpressionValidator ID="RegularExpressionValidator8" runat="server" ControlToValidate="txtToSubSubSubFamilyCode" ValidationExpression="\d*" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                </table>
                <table>
                    <tr id="TRCurrency" runat="server">
                        <td><asp:Label ID="lblCurrency" runat="server" Text="|UtilsArticlesUpdatePricesAutomaticCurrency" /></td>
                        <td><asp:DropDownList ID="ddlCurrency" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlCurrency_SelectedIndexChanged" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblUpdateType" runat="server" Text="|UtilsArticlesUpdatePricesAutomaticUpdateType" /></td>
                        <td><asp:DropDownList ID="ddlUpdateType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlUpdateType_SelectedIndexChanged" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblPrices" runat="server" Text="|UtilsArticlesUpdatePricesAutomaticPrices" /></td>
                        <td><asp:DropDownList ID="ddlPrices" runat="server" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblRecalculateProfit" runat="server" Text="|UtilsArticlesUpdatePricesAutomaticRecalculateProfit" /></td>
                        <td><asp:CheckBox ID="cbRecalculateProfit" runat="server" /></td>
                    </tr>
                </table>
                <table>
                    <tr id="TRPrice1" runat="server">
                        <td><asp:Label ID="lblPrice1" runat="server" Text="|UtilsArticlesUpdatePricesPrice1" /></td>
                        <td><asp:DropDownList ID="ddlPrice1UpdateType" runat="server" /></td>
                        <td>
                            <asp:TextBox ID="txtPrice1UpdateValue" runat="server" />
                            <asp:Label ID="lblPrice1ValueSymbol" runat="server" Text="|UtilsArticlesUpdatePricesAutomaticPercentageSymbol" />
                            <uc:wucNumericUpDown ID="wucNUDPrice1UpdateValue" runat="server" ControlToUpdate="txtPrice1UpdateValue" />
                            <asp:RequiredFieldValidator ID="rfvPrice1UpdateValue" runat="server" ControlToValidate="txtPrice1UpdateValue" Display="Dynamic" Text="*" />
                            <asp:RegularExpressionValidator ID="revPrice1UpdateValue" runat="server" ControlToValidate="txtPrice1UpdateValue" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr id="TRPrice2" runat="server">
                        <td><asp:Label ID="lblPrice2" runat="server" Text="|UtilsArticlesUpdatePricesPrice2" /></td>
                        <td><asp:DropDownList ID="ddlPrice2UpdateType" runat="server" /></td>
                        <td>
                            <asp:TextBox ID="txtPrice2UpdateValue" runat="server" />
                            <asp:Label ID="lblPrice2ValueSymbol" runat="server" Text="|UtilsArticlesUpdatePricesAutomaticPercentageSymbol" />
                            <uc:wucNumericUpDown ID="wucNUDPrice2UpdateValue" runat="server" ControlToUpdate="txtPrice2UpdateValue" />
                            <asp:RequiredFieldValidator ID="rfvPrice2UpdateValue" runat="server" ControlToValidate="txtPrice2UpdateValue" Display="Dynamic" Text="*" />
                            <asp:RegularExpressionValidator ID="revPrice2UpdateValue" runat="server" ControlToValidate="txtPrice2UpdateValue" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr id="TRPrice3" runat="server">
                        <td><asp:Label ID="lblPrice3" runat="server" Text="|UtilsArticlesUpdatePricesPrice3" /></td>
                        <td><asp:DropDownList ID="ddlPrice3UpdateType" runat="server" /></td>
                        <td>
                            <asp:TextBox ID="txtPrice3UpdateValue" runat="server" />
                            <asp:Label ID="lblPrice3ValueSymbol" runat="server" Text="|UtilsArticlesUpdatePricesAutomaticPercentageSymbol" />
                            <uc:wucNumericUpDown ID="wucNUDPrice3UpdateValue" runat="server" ControlToUpdate="txtPrice3UpdateValue" />
                            <asp:RequiredFieldValidator ID="rfvPrice3UpdateValue" runat="server" ControlToValidate="txtPrice3UpdateValue" Display="Dynamic" Text="*" />
                            <asp:RegularExpressionValidator ID="revPrice3UpdateValue" runat="server" ControlToValidate="txtPrice3UpdateValue" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr id="TRPrice4" runat="server">
                        <td><asp:Label ID="lblPrice4" runat="server" Text="|UtilsArticlesUpdatePricesPrice4" /></td>
                        <td><asp:DropDownList ID="ddlPrice4UpdateType" runat="server" /></td>
                        <td>
                            <asp:TextBox ID="txtPrice4UpdateValue" runat="server" />
                            <asp:Label ID="lblPrice4ValueSymbol" runat="server" Text="|UtilsArticlesUpdatePricesAutomaticPercentageSymbol" />
                            <uc:wucNumericUpDown ID="wucNUDPrice4UpdateValue" runat="server" ControlToUpdate="txtPrice4UpdateValue" />
                            <asp:RequiredFieldValidator ID="rfvPrice4UpdateValue" runat="server" ControlToValidate="txtPrice4UpdateValue" Display="Dynamic" Text="*" />
                            <asp:RegularExpressionValidator ID="revPrice4UpdateValue" runat="server" ControlToValidate="txtPrice4UpdateValue" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr id="TRPrice5" runat="server">
                        <td><asp:Label ID="lblPrice5" runat="server" Text="|UtilsArticlesUpdatePricesPrice5" /></td>
                        <td><asp:DropDownList ID="ddlPrice5UpdateType" runat="server" /></td>
                        <td>
                            <asp:TextBox ID="txtPrice5UpdateValue" runat="server" />
                            <asp:Label ID="lblPrice5ValueSymbol" runat="server" Text="|UtilsArticlesUpdatePricesAutomaticPercentageSymbol" />
                            <uc:wucNumericUpDown ID="wucNUDPrice5UpdateValue" runat="server" ControlToUpdate="txtPrice5UpdateValue" />
                            <asp:RequiredFieldValidator ID="rfvPrice5UpdateValue" runat="server" ControlToValidate="txtPrice5UpdateValue" Display="Dynamic" Text="*" />
                            <asp:RegularExpressionValidator ID="revPrice5UpdateValue" runat="server" ControlToValidate="txtPrice5UpdateValue" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr id="TRPrice6" runat="server">
                        <td><asp:Label ID="lblPrice6" runat="server" Text="|UtilsArticlesUpdatePricesPrice6" /></td>
                        <td><asp:DropDownList ID="ddlPrice6UpdateType" runat="server" /></td>
                        <td>
                            <asp:TextBox ID="txtPrice6UpdateValue" runat="server" />
                            <asp:Label ID="lblPrice6ValueSymbol" runat="server" Text="|UtilsArticlesUpdatePricesAutomaticPercentageSymbol" />
                            <uc:wucNumericUpDown ID="wucNUDPrice6UpdateValue" runat="server" ControlToUpdate="txtPrice6UpdateValue" />
                            <asp:RequiredFieldValidator ID="rfvPrice6UpdateValue" runat="server" ControlToValidate="txtPrice6UpdateValue" Display="Dynamic" Text="*" />
                            <asp:RegularExpressionValidator ID="revPrice6UpdateValue" runat="server" ControlToValidate="txtPrice6UpdateValue" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr id="TRPrice7" runat="server">
                        <td><asp:Label ID="lblPrice7" runat="server" Text="|UtilsArticlesUpdatePricesPrice7" /></td>
                        <td><asp:DropDownList ID="ddlPrice7UpdateType" runat="server" /></td>
                        <td>
                            <asp:TextBox ID="txtPrice7UpdateValue" runat="server" />
                            <asp:Label ID="lblPrice7ValueSymbol" runat="server" Text="|UtilsArticlesUpdatePricesAutomaticPercentageSymbol" />
                            <uc:wucNumericUpDown ID="wucNUDPrice7UpdateValue" runat="server" ControlToUpdate="txtPrice7UpdateValue" />
                            <asp:RequiredFieldValidator ID="rfvPrice7UpdateValue" runat="server" ControlToValidate="txtPrice7UpdateValue" Display="Dynamic" Text="*" />
                            <asp:RegularExpressionValidator ID="revPrice7UpdateValue" runat="server" ControlToValidate="txtPrice7UpdateValue" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr id="TRPrice8" runat="server">
                        <td><asp:Label ID="lblPrice8" runat="server" Text="|UtilsArticlesUpdatePricesPrice8" /></td>
                        <td><asp:DropDownList ID="ddlPrice8UpdateType" runat="server" /></td>
                        <td>
                            <asp:TextBox ID="txtPrice8UpdateValue" runat="server" />
                            <asp:Label ID="lblPrice8ValueSymbol" runat="server" Text="|UtilsArticlesUpdatePricesAutomaticPercentageSymbol" />
                            <uc:wucNumericUpDown ID="wucNUDPrice8UpdateValue" runat="server" ControlToUpdate="txtPrice8UpdateValue" />
                            <asp:RequiredFieldValidator ID="rfvPrice8UpdateValue" runat="server" ControlToValidate="txtPrice8UpdateValue" Display="Dynamic" Text="*" />
                            <asp:RegularExpressionValidator ID="revPrice8UpdateValue" runat="server" ControlToValidate="txtPrice8UpdateValue" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr id="TRPrice9" runat="server">
                        <td><asp:Label ID="lblPrice9" runat="server" Text="|UtilsArticlesUpdatePricesPrice9" /></td>
                        <td><asp:DropDownList ID="ddlPrice9UpdateType" runat="server" /></td>
                        <td>
                            <asp:TextBox ID="txtPrice9UpdateValue" runat="server" />
                            <asp:Label ID="lblPrice9ValueSymbol" runat="server" Text="|UtilsArticlesUpdatePricesAutomaticPercentageSymbol" />
                            <uc:wucNumericUpDown ID="wucNUDPrice9UpdateValue" runat="server" ControlToUpdate="txtPrice9UpdateValue" />
                            <asp:RequiredFieldValidator ID="rfvPrice9UpdateValue" runat="server" ControlToValidate="txtPrice9UpdateValue" Display="Dynamic" Text="*" />
                            <asp:RegularExpressionValidator ID="revPrice9UpdateValue" runat="server" ControlToValidate="txtPrice9UpdateValue" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr id="TRPriceExtra" runat="server">
                        <td><asp:Label ID="lblPriceExtra" runat="server" Text="|UtilsArticlesUpdatePricesPriceExtra" /></td>
                        <td><asp:DropDownList ID="ddlPriceExtraUpdateType" runat="server" /></td>
                        <td>
                            <asp:TextBox ID="txtPriceExtraUpdateValue" runat="server" />
                            <asp:Label ID="lblPriceExtraValueSymbol" runat="server" Text="|UtilsArticlesUpdatePricesAutomaticPercentageSymbol" />
                            <uc:wucNumericUpDown ID="wucNUDPriceExtraUpdateValue" runat="server" ControlToUpdate="txtPriceExtraUpdateValue" />
                            <asp:RequiredFieldValidator ID="rfvPriceExtraUpdateValue" runat="server" ControlToValidate="txtPriceExtraUpdateValue" Display="Dynamic" Text="*" />
                            <asp:RegularExpressionValidator ID="revPriceExtraUpdateValue" runat="server" ControlToValidate="txtPriceExtraUpdateValue" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr id="TRPriceHold" runat="server">
                        <td><asp:Label ID="lblPriceHold" runat="server" Text="|UtilsArticlesUpdatePricesPriceHold" /></td>
                        <td><asp:DropDownList ID="ddlPriceHoldUpdateType" runat="server" /></td>
                        <td>
                            <asp:TextBox ID="txtPriceHoldUpdateValue" runat="server" />
                            <asp:Label ID="lblPriceHoldValueSymbol" runat="server" Text="|UtilsArticlesUpdatePricesAutomaticPercentageSymbol" />
                            <uc:wucNumericUpDown ID="wucNUDPriceHoldUpdateValue" runat="server" ControlToUpdate="txtPriceHoldUpdateValue" />
                            <asp:RequiredFieldValidator ID="rfvPriceHoldUpdateValue" runat="server" ControlToValidate="txtPriceHoldUpdateValue" Display="Dynamic" Text="*" />
                            <asp:RegularExpressionValidator ID="revPriceHoldUpdateValue" runat="server" ControlToValidate="txtPriceHoldUpdateValue" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                </table>
                <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
                <div class="cButtons">
                    <uc:wucButton ID="wucButtonConfirm" runat="server" />
                    <uc:wucButton ID="wucButtonCancel" runat="server" />
                </div>
                <asp:LinkButton ID="lbConfirmUpdatePrices" runat="server" OnClick="lbConfirmUpdatePrices_Click" style="display:none" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
