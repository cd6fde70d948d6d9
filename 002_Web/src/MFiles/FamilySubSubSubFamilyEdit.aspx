<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.FamilySubSubSubFamilyEdit" %>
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
                <td><asp:Label ID="lblCode" runat="server" Text="|SubSubSubFamilyCode" /></td>
                <td><asp:TextBox ID="txtCode" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtCode" Text="*" Display="Dynamic" /><asp:RangeValidator ID="RangeValidator1" runat="server" ControlToValidate="txtCode" Type="Integer" MinimumValue="1" MaximumValue="2147483647" Text="*" Display="Dynamic" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblDesignation" runat="server" Text="|SubSubSubFamilyDesignation" /></td>
                <td><asp:TextBox ID="txtDesignation" runat="server" MaxLength="50" /><asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtDesignation" Text="*" Display="Dynamic" /></td>
            </tr>
        </table>
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
        <div class="cButtons">
            <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
            <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" />
        </div>
    </form>
</body>
</html>
