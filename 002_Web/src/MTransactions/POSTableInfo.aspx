<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MTransactions.POSTableInfo" %>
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
                <table>
                    <tr>
                        <td><asp:Label ID="lblTableNumber" runat="server" Text="|POSTableInfoTableNumber" /></td>
                        <td><asp:TextBox ID="txtTableNumber" runat="server" ReadOnly="true" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblPax" runat="server" Text="|POSTableInfoPax" /></td>
                        <td><asp:TextBox ID="txtPax" runat="server" ReadOnly="true" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblState" runat="server" /></td>
                        <td><asp:DropDownList ID="ddlState" runat="server" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblOpenTime" runat="server" Text="|POSTableInfoOpenTime" /></td>
                        <td><asp:TextBox ID="txtOpenTime" runat="server" ReadOnly="true" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblOpenUser" runat="server" Text="|POSTableInfoUser" /></td>
                        <td><asp:TextBox ID="txtOpenUser" runat="server" ReadOnly="true" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblOpenedTime" runat="server" /></td>
                        <td><asp:TextBox ID="txtOpenedTime" runat="server" ReadOnly="true" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblLastMovmentTime" runat="server" Text="|POSTableInfoLastMovmentTime" /></td>
                        <td><asp:TextBox ID="txtLastMovmentTime" runat="server" ReadOnly="true" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblLastUser" runat="server" Text="|POSTableInfoUser" /></td>
                        <td><asp:TextBox ID="txtLastUser" runat="server" ReadOnly="true" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblTimeSinceLastMovement" runat="server" Text="|POSTableInfoTimeSince" /></td>
                        <td><asp:TextBox ID="txtTimeSinceLastMovement" runat="server" ReadOnly="true" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblTableAlias" runat="server" Text="|POSTableAlias" /></td>
                        <td><asp:TextBox ID="txtTableAlias" runat="server" /></td>
                    </tr>
                </table>
                <div>
                    <span id="ButtonKeyboard" runat="server"></span>
                    <span id="ButtonCancel" runat="server"></span>
                    <asp:LinkButton ID="lnkUpdateState" runat="server" OnClick="lnkUpdateState_Click"><span id="ButtonOK" runat="server"></span></asp:LinkButton>
                </div>
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
