<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.LanriVik.EntityCurrentAccountConversion" %>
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
                <td><asp:Image ID="imgMessageWarning" runat="server" /></td>
                <td><asp:Label ID="lblConversionInformation" runat="server" Text="|EntityCurrentAccountConversionInformation" /></td>
            </tr>
        </table>
        <div class="cButtons">
            <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
            <uc:wucButton ID="wucButtonSkip" Text="|EntityCurrentAccountConversionSkip" runat="server" />
        </div>
    </form>
</body>
</html>
