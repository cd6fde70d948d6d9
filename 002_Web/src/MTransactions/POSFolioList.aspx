<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MTransactions.POSFolioList" %>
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
                    <asp:Label ID="lblPMS" runat="server" Text="|PMSInterfaceDesignation" />
                    <asp:DropDownList ID="ddlPMS" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlPMS_SelectedIndexChanged" />
                </div>
                <asp:PlaceHolder ID="phListHeader" runat="server" />
                <asp:PlaceHolder ID="phList" runat="server" />
                <div style="display: none">
                    <asp:TextBox ID="txtDoWhat" runat="server" />
                    <asp:TextBox ID="txtMessage" runat="server" />
                    <asp:TextBox ID="txtMessageTitle" runat="server" />
                </div>
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
