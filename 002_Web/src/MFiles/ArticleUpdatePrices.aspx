<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.ArticleUpdatePrices" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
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
                        <td><asp:Image ID="imgMessageQuestion" runat="server" /></td>
                        <td><asp:Label ID="lblMessageQuestion" runat="server" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblSalePriceCalculationSource" runat="server" Text="|FamilyEditUpdateArticlesPriceSalePriceCalculationSource" /></td>
                        <td><asp:DropDownList ID="ddlSalePriceCalculationSource" runat="server" /></td>
                    </tr>
                </table>
                <div class="cButtons">
                    <uc:wucButton ID="wucButtonConfirm" runat="server" Text="|ButtonConfirm" />
                    <uc:wucButton ID="wucButtonCancel" runat="server" Text="|ButtonCancel" />
                </div>
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
