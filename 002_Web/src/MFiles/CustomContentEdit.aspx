<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.CustomContentEdit" %>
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
                <td><asp:Label ID="lblIsActive" runat="server" Text="|CustomContentIsActive" /></td>
                <td><asp:CheckBox ID="cbIsActive" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblUsedIn" runat="server" Text="|CustomContentUsedIn" /></td>
                <td><asp:Label ID="lblUsedInInfo" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblCode" runat="server" Text="|CustomContentCode" /></td>
                <td>
                    <asp:TextBox ID="txtCode" runat="server" MaxLength="10" />
                    <asp:RequiredFieldValidator ID="rfvCode" runat="server" ControlToValidate="txtCode" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblDesignation" runat="server" Text="|CustomContentDesignation" /></td>
                <td>
                    <asp:TextBox ID="txtDesignation" runat="server" MaxLength="50" />
                    <asp:RequiredFieldValidator ID="rfvDesignation" runat="server" ControlToValidate="txtDesignation" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblValueType" runat="server" Text="|CustomContentValueType" /></td>
                <td><asp:DropDownList ID="ddlValueType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlValueType_SelectedIndexChanged" /></td>
            </tr>
            <tr id="TRRequired" runat="server">
                <td><asp:Label ID="lblRequired" runat="server" Text="|CustomContentRequired" /></td>
                <td><asp:CheckBox ID="cbRequired" runat="server" /></td>
            </tr>
            <tr id="TREDIType" runat="server">
                <td><asp:Label ID="lblEDIType" runat="server" Text="|CustomContentEDIType" /></td>
                <td><asp:DropDownList ID="ddlEDIType" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblSortOrder" runat="server" Text="|CustomContentSortOrder" /></td>
                <td><asp:DropDownList ID="ddlSortOrder" runat="server" /></td>
            </tr>
        </table>
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
                <div class="cButtons">
                    <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
                    <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" />
                </div>
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
