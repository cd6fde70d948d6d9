<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MTransactions.POSCVIssueReason" %>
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
                        <td><asp:Label ID="lblCapeVerdeReason" runat="server" Text="|DocumentIssueCloseIssueReasonCode" /></td>
                        <td><asp:DropDownList ID="ddlCapeVerdeReason" runat="server" AutoPostBack="true" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblCustomReason" runat="server" Text="|CVIssueReasonCode0" /></td>
                        <td><asp:TextBox ID="txtCustomReason" runat="server" /></td>
                    </tr>
                </table>
                <div style="display: none">
                    <asp:TextBox ID="txtID" runat="server" />
                    <asp:TextBox ID="txtUserDefined" runat="server" />
                </div>
                <asp:LinkButton ID="lnkCommand" runat="server" OnClick="lnkCommand_Click" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
