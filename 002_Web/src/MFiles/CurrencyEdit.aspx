<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.CurrencyEdit" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucTabView.ascx" TagName="wucTabView" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <div id="DIVAjaxPanel" runat="server"><img id="AjaxProgress" runat="server" alt="" /></div>
        <table>
            <tr>
                <td><asp:Label ID="lblActive" runat="server" Text="|CurrencyIsActive" /></td>
                <td><asp:CheckBox ID="cbIsActive" runat="server" /></td>
            </tr>
        </table>
        <asp:UpdatePanel ID="UpdatePanel3" runat="server">
            <ContentTemplate>
                <table>
                    <tr>
                        <td><asp:Label ID="lblCode" runat="server" Text="|CurrencyCode" /></td>
                        <td><asp:TextBox ID="txtCode" runat="server" MaxLength="3" /><asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtCode" Text="*" Display="Dynamic" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblDesignation" runat="server" Text="|CurrencyDesignation" /></td>
                        <td><asp:TextBox ID="txtDesignation" runat="server" MaxLength="25" /><asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtDesignation" Text="*" Display="Dynamic" /></td>
                    </tr>
                </table>
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <uc:wucTabView ID="wucTabView1" runat="server" />
                <asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
                    <asp:View ID="ViewExchange" runat="server">
                        <table>
                            <tr>
                                <td><asp:Label ID="lblLocalCurrencySalePrice" runat="server" Text="|CurrencyLocalCurrencySalePrice" /></td>
                                <td><asp:TextBox ID="txtLocalCurrencySalePrice" runat="server" AutoPostBack="true" OnTextChanged="txtLocalCurrencySalePrice_TextChanged" /><asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="txtLocalCurrencySalePrice" Text="*" Display="Dynamic" /><asp:RegularExpressionValidator ID="revLocalCurrencySalePrice" runat="server" ControlToValidate="txtLocalCurrencySalePrice" Text="*" Display="Dynamic" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblLocalCurrencyBuyPrice" runat="server" Text="|CurrencyLocalCurrencyBuyPrice" /></td>
                                <td><asp:TextBox ID="txtLocalCurrencyPurchasePrice" runat="server" AutoPostBack="true" OnTextChanged="txtLocalCurrencyPurchasePrice_TextChanged" /><asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtLocalCurrencyPurchasePrice" Text="*" Display="Dynamic" /><asp:RegularExpressionValidator ID="revLocalCurrencyPurchasePrice" runat="server" ControlToValidate="txtLocalCurrencyPurchasePrice" Text="*" Display="Dynamic" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblTriangulationCurrencySalePrice" runat="server" Text="|CurrencyTriangulationCurrencySalePrice" /></td>
                                <td><asp:TextBox ID="txtTriangulationCurrencySalePrice" runat="server" AutoPostBack="true" OnTextChanged="txtTriangulationCurrencySalePrice_TextChanged" /><asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="txtTriangulationCurrencySalePrice" Text="*" Display="Dynamic" /><asp:RegularExpressionValidator ID="revTriangulationCurrencySalePrice" runat="server" ControlToValidate="txtTriangulationCurrencySalePrice" Text="*" Display="Dynamic" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblTriangulationCurrencyBuyPrice" runat="server" Text="|CurrencyTriangulationCurrencyBuyPrice" /></td>
                                <td><asp:TextBox ID="txtTriangulationCurrencyPurchasePrice" runat="server" AutoPostBack="true" OnTextChanged="txtTriangulationCurrencyPurchasePrice_TextChanged" /><asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="txtTriangulationCurrencyPurchasePrice" Text="*" Display="Dynamic" /><asp:RegularExpressionValidator ID="revTriangulationCurrencyPurchasePrice" runat="server" ControlToValidate="txtTriangulationCurrencyPurchasePrice" Text="*" Display="Dynamic" /></td>
                            </tr>
                        </table>
                    </asp:View>
                    <asp:View ID="ViewUse" runat="server">
                        <table>
                            <tr>
                                <td><asp:Label ID="lblIntegerSingular" runat="server" Text="|CurrencyIntegerSingular" /></td>
                                <td><asp:TextBox ID="txtIntegerSingular" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblIntegerPlural" runat="server" Text="|CurrencyIntegerPlural" /></td>
                                <td><asp:TextBox ID="txtIntegerPlural" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblDecimalSingular" runat="server" Text="|CurrencyDecimalSingular" /></td>
                                <td><asp:TextBox ID="txtDecimalSingular" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblDecimalPlural" runat="server" Text="|CurrencyDecimalPlural" /></td>
                                <td><asp:TextBox ID="txtDecimalPlural" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblArticlePriceDecimalDigits" runat="server" Text="|CurrencyArticlePriceDecimalDigits" /></td>
                                <td><asp:DropDownList ID="ddlArticlePriceDecimalDigits" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblDocumentTotalsDecimalDigits" runat="server" Text="|CurrencyDocumentTotalsDecimalDigits" /></td>
                                <td><asp:DropDownList ID="ddlDocumentTotalsDecimalDigits" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlDocumentTotalsDecimalDigits_SelectedIndexChanged" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblArticleRounding" runat="server" Text="|CurrencyArticleRounding" /></td>
                                <td><asp:DropDownList ID="ddlArticleRounding" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblDocumentRounding" runat="server" Text="|CurrencyDocumentRounding" /></td>
                                <td><asp:DropDownList ID="ddlDocumentRounding" runat="server" /></td>
                            </tr>
                        </table>
                    </asp:View>
                    <asp:View ID="ViewNumberFormat" runat="server">
                        <table>
                            <tr>
                                <td><asp:Label ID="lblNumberFormatType" runat="server" Text="|CurrencyNumberFormatType" /></td>
                                <td><asp:DropDownList ID="ddlNumberFormatType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlNumberFormatType_SelectedIndexChanged" /></td>
                            </tr>
                            <tr id="TRNumberFormatDecimalSeparator" runat="server">
                                <td><asp:Label ID="lblNumberFormatDecimalSeparator" runat="server" Text="|CurrencyNumberFormatDecimalSeparator" /></td>
                                <td><asp:TextBox ID="txtNumberFormatDecimalSeparator" runat="server" MaxLength="1" /><asp:RequiredFieldValidator ID="rfvNumberFormatDecimalSeparator" runat="server" ControlToValidate="txtNumberFormatDecimalSeparator" Text="*" Display="Dynamic" /></td>
                            </tr>
                            <tr id="TRNumberFormatGroupSeparator" runat="server">
                                <td><asp:Label ID="lblNumberFormatGroupSeparator" runat="server" Text="|CurrencyNumberFormatGroupSeparator" /></td>
                                <td><asp:TextBox ID="txtNumberFormatGroupSeparator" runat="server" MaxLength="1" /><asp:CustomValidator ID="cvNumberFormatGroupSeparator" runat="server" ControlToValidate="txtNumberFormatGroupSeparator" Text="*" Display="Dynamic" /></td>
                            </tr>
                        </table>
                    </asp:View>
                </asp:MultiView>
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdatePanel ID="UpdatePanel2" runat="server">
            <ContentTemplate>
                <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
                <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
                <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
