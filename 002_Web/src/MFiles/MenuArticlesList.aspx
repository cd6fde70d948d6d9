<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.MenuArticlesList" %>
<%@ Register Src="~/WebUserControls/wucFileList.ascx" TagName="wucFileList" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <table>
            <tr id="TRDayOfWeek" runat="server">
                <td><asp:Label ID="lblDayOfWeek" runat="server" Text="|MenuArticlesDayOfWeek" /></td>
                <td><asp:DropDownList ID="ddlDayOfWeek" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlDayOfWeek_SelectedIndexChanged" /></td>
            </tr>
            <tr id="TRGroup" runat="server">
                <td><asp:Label ID="lblGroup" runat="server" Text="|MenuArticlesGroup" /></td>
                <td><asp:DropDownList ID="ddlGroup" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlGroup_SelectedIndexChanged" /></td>
            </tr>
        </table>
        <uc:wucFileList ID="wucFileList1" runat="server" />
        <asp:LinkButton ID="lbChangeOrder" runat="server" OnClick="lbChangeOrder_Click" style="display:none" />
        <asp:HiddenField ID="hfContent" runat="server" />
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
    </form>
</body>
</html>
