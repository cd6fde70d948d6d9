<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MTransactions.POSLogin" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta http-equiv="X-UA-Compatible" content="IE=edge" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:UpdatePanel ID="panelLogin" runat="server">
            <ContentTemplate>
                <asp:Label ID="lblUserNamePassword" runat="server" Text="|POSLoginCodePassword" />
                <asp:TextBox ID="txtUsernamePassword" runat="server" TextMode="Password" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
