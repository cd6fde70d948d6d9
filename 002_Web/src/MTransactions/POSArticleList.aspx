<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MTransactions.POSArticleList" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta http-equiv="X-UA-Compatible" content="IE=edge" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:UpdatePanel ID="panelList" runat="server">
            <ContentTemplate>
                <div>
                    <asp:DropDownList ID="ddlFilterBy" runat="server" />
                    <asp:TextBox ID="txtFilter" runat="server" />
                    <asp:LinkButton ID="lnkFilter" runat="server" OnClick="lnkFilter_Click" />
                </div>
                <asp:PlaceHolder ID="phList" runat="server" />
                <div>
                    <asp:LinkButton ID="lnkFirst" runat="server" OnClick="lnkFirst_Click" Text="|&lt;" />
                    <asp:LinkButton ID="lnkPrev" runat="server" OnClick="lnkPrev_Click" Text="&lt;" />
                    <asp:LinkButton ID="lnkNext" runat="server" OnClick="lnkNext_Click" Text="&gt;" />
                    <asp:LinkButton ID="lnkLast" runat="server" OnClick="lnkLast_Click" Text="&gt;|" />
                </div>
                <asp:LinkButton ID="lnkList" runat="server" />
                <asp:TextBox ID="txtDoWhat" runat="server" style="display: none" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdatePanel ID="panelPages" runat="server" UpdateMode="Conditional">
            <ContentTemplate>
                <asp:PlaceHolder ID="phPages" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
