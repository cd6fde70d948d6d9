<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.LanriVik.EndOfMonth" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <table>
            <tr>
                <td><asp:Image ID="imgMessage" runat="server" /></td>
                <td><asp:Label ID="lblInformation" runat="server" /><br /><asp:Label ID="lblConfirm" runat="server" /></td>
            </tr>
        </table>
        <div class="cButtons">
            <uc:wucButton ID="wucButtonYes" Text="|ButtonYes" runat="server" />
            <uc:wucButton ID="wucButtonNo" Text="|ButtonNo" runat="server" />
            <uc:wucButton ID="wucButtonOk" Text="|ButtonOk" runat="server" />
        </div>
    </form>
</body>
</html>
