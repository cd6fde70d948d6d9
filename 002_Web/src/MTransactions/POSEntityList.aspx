<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MTransactions.POSEntityList" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta http-equiv="X-UA-Compatible" content="IE=edge" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager2" runat="server" />
        <asp:UpdatePanel ID="panelEntitiesFilter" runat="server">
            <ContentTemplate>
                <div>
                    <asp:Label ID="lblEntityNameFilter" runat="server" Text="|POSEntityNameFilter" />
                    <asp:TextBox ID="txtEntitiesNameFilter" runat="server" />
                    <asp:LinkButton ID="lnkModalEntitiesFilter" runat="server" OnClick="lnkModalEntitiesFilter_Click"><asp:Label ID="Label2" runat="server" Text="|POSFilter" /></asp:LinkButton>
                </div>
                <asp:PlaceHolder ID="phModalEntitiesList" runat="server" />
                <div>
                    <asp:LinkButton ID="lnkModalEntitiesFirst" runat="server" OnClick="lnkModalEntitiesFirst_Click" Text="|&lt;" />
                    <asp:LinkButton ID="lnkModalEntitiesPrev" runat="server" OnClick="lnkModalEntitiesPrev_Click" Text="&lt;" />
                    <asp:LinkButton ID="lnkModalEntitiesNext" runat="server" OnClick="lnkModalEntitiesNext_Click" Text="&gt;" />
                    <asp:LinkButton ID="lnkModalEntitiesLast" runat="server" OnClick="lnkModalEntitiesLast_Click" Text="&gt;|" />
                </div>
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdatePanel ID="panelEntitiesListPages" runat="server" UpdateMode="Conditional">
            <ContentTemplate>
                <asp:PlaceHolder ID="phModalEntitiesListPages" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
