<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.CategoryEdit" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucColorPicker.ascx" TagName="wucColorPicker" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <table>
                    <tr>
                        <td><asp:Label ID="lblCode" runat="server" Text="|CategoryCode" /></td>
                        <td>
                            <asp:TextBox ID="txtCode" runat="server" />
                            <asp:RequiredFieldValidator ID="rfvCode" runat="server" ControlToValidate="txtCode" Display="Dynamic" Text="*" />
                            <asp:RangeValidator ID="rvCode" runat="server" ControlToValidate="txtCode" Type="Integer" MinimumValue="1" MaximumValue="2147483647" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblDesignation" runat="server" Text="|CategoryDesignation" /></td>
                        <td>
                            <asp:TextBox ID="txtDesignation" runat="server" MaxLength="50" />
                            <asp:RequiredFieldValidator ID="rfvDesignation" runat="server" ControlToValidate="txtDesignation" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblIsActive" runat="server" Text="|CategoryIsActive" /></td>
                        <td><asp:CheckBox ID="cbIsActive" runat="server" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblButtonColors" runat="server" Text="|CategoryButtonColors" /></td>
                        <td><asp:TextBox ID="txtButtonTextColor" runat="server" MaxLength="6" AutoPostBack="true" OnTextChanged="txtButtonTextColor_TextChanged" /><uc:wucColorPicker ID="wucCPButtonTextColor" runat="server" ControlToUpdate="txtButtonTextColor" TitleResourceID="CategoryButtonColors" FireOnChangeEvent="true" /><asp:TextBox ID="txtButtonBackgroundColor" runat="server" MaxLength="6" AutoPostBack="true" OnTextChanged="txtButtonBackgroundColor_TextChanged" /><uc:wucColorPicker ID="wucCPButtonBackgroundColor" runat="server" ControlToUpdate="txtButtonBackgroundColor" TitleResourceID="CategoryButtonColors" FireOnChangeEvent="true" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblButtonExample" runat="server" Text="|CategoryButtonExample" /></td>
                        <td><asp:Label ID="lblButtonExampleText" runat="server" Text="|CategoryButtonExampleText" /></td>
                    </tr>
                </table>
                <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
                <div class="cButtons">
                    <uc:wucButton ID="wucButtonSubCategories" runat="server" Text="|CategoryButtonSubCategories" />
                    <uc:wucButton ID="wucButtonArticles" runat="server" Text="|CategoryButtonArticles" />
                    <uc:wucButton ID="wucButtonConfirm" runat="server" Text="|ButtonConfirm" />
                    <uc:wucButton ID="wucButtonCancel" runat="server" Text="|ButtonCancel" />
                </div>
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
