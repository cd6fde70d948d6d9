<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.MenuEdit" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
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
            <tr>
                <td><asp:Label ID="lblIsActive" runat="server" Text="|MenuIsActive" /></td>
                <td><asp:CheckBox ID="cbIsActive" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblDesignation" runat="server" Text="|MenuDesignation" /></td>
                <td><asp:TextBox ID="txtDesignation" runat="server" MaxLength="50" /><asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtDesignation" Text="*" Display="Dynamic" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblType" runat="server" Text="|MenuType" /></td>
                <td><asp:DropDownList ID="ddlType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlType_SelectedIndexChanged" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblReportName" runat="server" Text="|MenuTemplateList" /></td>
                <td><asp:DropDownList ID="ddlReportName" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblPriceType" runat="server" Text="|MenuPriceType" /></td>
                <td><asp:DropDownList ID="ddlPriceType" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblText1" runat="server" Text="|MenuText1" /></td>
                <td><asp:TextBox ID="txtText1" runat="server" MaxLength="255" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblText2" runat="server" Text="|MenuText2" /></td>
                <td><asp:TextBox ID="txtText2" runat="server" MaxLength="255" /></td>
            </tr>
        </table>
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
        <div class="cButtons">
            <uc:wucButton ID="wucButtonIdioms" Text="|MenuButtonIdioms" runat="server" />
            <uc:wucButton ID="wucButtonArticleGroups" Text="|MenuButtonArticleGroups" runat="server" />
            <uc:wucButton ID="wucButtonArticles" Text="|MenuButtonArticles" runat="server" />
            <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
            <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" />
        </div>
    </form>
</body>
</html>
