<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.UI.Toolbox" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta http-equiv="X-UA-Compatible" content="IE=edge" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <div>
            <asp:LinkButton ID="lbTop" runat="server" CommandArgument="Top" OnCommand="lbShortcutsType_Command" />
            <asp:LinkButton ID="lbHistory" runat="server" CommandArgument="History" OnCommand="lbShortcutsType_Command" />
            <asp:LinkButton ID="lbUserdefined" runat="server" CommandArgument="Userdefined" OnCommand="lbShortcutsType_Command" />
        </div>
        <asp:Label ID="lblShortcuts" runat="server" />
        <table>
            <asp:Repeater ID="rptShortcuts" runat="server" OnItemDataBound="rptShortcuts_ItemDataBound" OnItemCommand="rptShortcuts_ItemCommand">
                <ItemTemplate>
                    <tr><td><asp:HyperLink ID="hlShortcut" runat="server" /></td><td><asp:LinkButton ID="lbAddRemove" runat="server" /></td></tr>
                </ItemTemplate>
            </asp:Repeater>
        </table>
        <asp:HyperLink ID="hlCloseAllWindows" runat="server" />
    </form>
</body>
</html>
