<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MTransactions.POSReturnOfGoods" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta http-equiv="X-UA-Compatible" content="IE=edge" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:UpdatePanel ID="panelReturnOfGoodsPanel" runat="server">
            <ContentTemplate>
                <div>
                    <asp:Label ID="lblReturnOfGoodsArticleCode" runat="server" Text="|POSModalReturnOfGoodsArticleCode" />
                    <asp:TextBox ID="txtArticleCodeFilter" runat="server" />
                    <asp:LinkButton ID="lnkSelectArticle" runat="server" OnClick="lnkSelectArticle_Click" />
                </div>
                <asp:PlaceHolder ID="phModalReturnOfGoodsTable" runat="server" />
                <div>
                    <asp:LinkButton ID="lnkModalReturnOfGoodsFirst" runat="server" OnClick="lnkModalReturnOfGoodsFirst_Click" Text="|&lt;" />
                    <asp:LinkButton ID="lnkModalReturnOfGoodsPrev" runat="server" OnClick="lnkModalReturnOfGoodsPrev_Click" Text="&lt;" />
                    <asp:PlaceHolder ID="phModalReturnOfGoodsPages" runat="server" />
                    <asp:LinkButton ID="lnkModalReturnOfGoodsNext" runat="server" OnClick="lnkModalReturnOfGoodsNext_Click" Text="&gt;" />
                    <asp:LinkButton ID="lnkModalReturnOfGoodsLast" runat="server" OnClick="lnkModalReturnOfGoodsLast_Click" Text="&gt;|" />
                </div>
                <div>
                    <span id="ButtonKeyboard" runat="server"></span>
                    <span id="ButtonCancel" runat="server"></span>
                    <asp:LinkButton ID="lnkModalReturnOfGoodsReturn" runat="server" OnClick="lnkModalReturnOfGoodsReturn_Click"><span id="ButtonOK" runat="server"></span></asp:LinkButton>
                </div>
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
