<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.ArticleScaleInfo" %>
<%@ Register Src="../WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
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
                <td><asp:Label runat="server" Text="|ArticleScaleInfoUnit" /></td>
                <td><asp:DropDownList ID="ddlScaleInfoUnit" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlScaleInfoUnit_SelectedIndexChanged" /></td>
            </tr>
        </table>
        <table id="TABLEScaleInfo" runat="server">
            <tr>
                <td><asp:Label runat="server" Text="|ArticleScaleInfoMilimeters" /></td>
                <td><asp:Label runat="server" Text="|ArticleScaleInfoQuantity" /></td>
            </tr>
        </table>
        <div class="cButtons">
            <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
            <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" />
        </div>
    </form>
</body>
</html>
