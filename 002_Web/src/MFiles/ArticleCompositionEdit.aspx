<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.ArticleCompositionEdit" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucHelpList.ascx" TagName="wucHelpList" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:UpdatePanel ID="UpdatePanel2" runat="server">
            <ContentTemplate>
                <table>
                    <tr>
                        <td><asp:Label ID="lblArticleCode" runat="server" Text="|ArticleCompositionEditArticleCode" /></td>
                        <td>
                            <asp:TextBox ID="txtArticleCode" runat="server" AutoPostBack="true" OnTextChanged="txtArticleCode_TextChanged" />
                            <uc:wucHelpList ID="wucHLArticleCode" runat="server" HelpWindowID="fileArticles" UpdateTextbox="txtArticleCode" UpdateField="ArticleCode" />
                            <asp:RequiredFieldValidator ID="rfvArticleCode" runat="server" ControlToValidate="txtArticleCode" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td></td>
                        <td><asp:Label ID="lblArticleDesignation" runat="server" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblUnit" runat="server" Text="|ArticleCompositionEditUnit" /></td>
                        <td><asp:DropDownList ID="ddlUnit" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlUnit_SelectedIndexChanged" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblUnitaryValue" runat="server" Text="|ArticleCompositionEditUnitValue" /></td>
                        <td><asp:TextBox ID="txtUnitaryValue" runat="server" ReadOnly="true" /></td>
                    </tr>
                    <tr id="TRQuantity" runat="server">
                        <td><asp:Label ID="lblQuantity" runat="server" Text="|ArticleCompositionEditQuantity" /></td>
                        <td>
                            <asp:TextBox ID="txtQuantity" runat="server" AutoPostBack="true" OnTextChanged="txtQuantity_TextChanged" />
                            <asp:RequiredFieldValidator ID="rfvQuantity" runat="server" ControlToValidate="txtQuantity" Display="Dynamic" Text="*" />
                            <asp:RegularExpressionValidator ID="revQuantity" runat="server" ControlToValidate="txtQuantity" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr id="TRQuantityXYZ" runat="server">
                        <td><asp:Label ID="lblQuantityXYZ" runat="server" Text="|ArticleCompositionEditQuantityXYZ" /></td>
                        <td>
                            <asp:TextBox ID="txtQuantityX" runat="server" AutoPostBack="true" OnTextChanged="txtQuantityXYZ_TextChanged" />
                            <asp:RequiredFieldValidator ID="rfvQuantityX" runat="server" ControlToValidate="txtQuantityX" Display="Dynamic" Text="*" />
                            <asp:RegularExpressionValidator ID="revQuantityX" runat="server" ControlToValidate="txtQuantityX" Display="Dynamic" Text="*" />
                            <asp:TextBox ID="txtQuantityY" runat="server" AutoPostBack="true" OnTextChanged="txtQuantityXYZ_TextChanged" />
                            <asp:RequiredFieldValidator ID="rfvQuantityY" runat="server" ControlToValidate="txtQuantityY" Display="Dynamic" Text="*" />
                            <asp:RegularExpressionValidator ID="revQuantityY" runat="server" ControlToValidate="txtQuantityY" Display="Dynamic" Text="*" />
                            <asp:TextBox ID="txtQuantityZ" runat="server" AutoPostBack="true" OnTextChanged="txtQuantityXYZ_TextChanged" />
                            <asp:RequiredFieldValidator ID="rfvQuantityZ" runat="server" ControlToValidate="txtQuantityZ" Display="Dynamic" Text="*" />
                            <asp:RegularExpressionValidator ID="revQuantityZ" runat="server" ControlToValidate="txtQuantityZ" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblTotalValue" runat="server" Text="|ArticleCompositionEditTotalValue" /></td>
                        <td><asp:TextBox ID="txtTotalValue" runat="server" ReadOnly="true" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblWarehouseCode" runat="server" Text="|ArticleCompositionEditWarehouseCode" /></td>
                        <td>
                            <asp:TextBox ID="txtWarehouseCode" runat="server" />
                            <uc:wucHelpList ID="WucHLWarehouseCode" runat="server" HelpWindowID="fileWarehouses" UpdateTextbox="txtWarehouseCode" UpdateField="WarehouseCode" />
                            <asp:CustomValidator ID="cvWarehouseCode" runat="server" ControlToValidate="txtWarehouseCode" Display="Dynamic" Text="*" />
                            <asp:Label ID="lblWarehouseDesignation" runat="server" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblPrint" runat="server" Text="|ArticleCompositionEditPrint" /></td>
                        <td><asp:CheckBox ID="cbPrint" runat="server" /></td>
                    </tr>
                </table>
            </ContentTemplate>
        </asp:UpdatePanel>
        <div class="cButtons">
            <uc:wucButton ID="wucButtonConfirm" runat="server" Text="|ButtonConfirm" />
            <uc:wucButton ID="wucButtonCancel" runat="server" Text="|ButtonCancel" />
        </div>
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
    </form>
</body>
</html>
