<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MTransactions.POSCloseTheDay" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta http-equiv="X-UA-Compatible" content="IE=edge" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:UpdatePanel ID="panelForm" runat="server">
            <ContentTemplate>
                <asp:Label ID="lblInformation" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdatePanel ID="PanelProgress" runat="server">
            <ContentTemplate>
                <asp:LinkButton ID="lnkRefresh" runat="server" OnClick="lnkRefresh_Click" />
                <asp:TextBox ID="txtResult" runat="server" style="display: none" />
                <asp:TextBox ID="txtMessage" runat="server" ReadOnly="true" />
                <asp:LinkButton ID="lnkStartCloseTheDay" runat="server" OnClick="lnkStartCloseTheDay_Click"><asp:Label runat="server" Text="|POSMessageBoxOK" /></asp:LinkButton>
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
