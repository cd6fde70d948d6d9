<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.AccountingInterfaceFamilyGroupEdit" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucHelpList.ascx" TagName="wucHelpList" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:UpdatePanel ID="UpdatePanel2" runat="server">
            <ContentTemplate>
                <table>
                    <tr>
                        <td><asp:Label ID="lblDesignation" runat="server" Text="|AccountingInterfaceFamilyGroupDesignation" /></td>
                        <td>
                            <asp:TextBox ID="txtDesignation" runat="server" MaxLength="30" />
                            <asp:RequiredFieldValidator ID="rfvDesignation" runat="server" ControlToValidate="txtDesignation" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblFromFamilyCode" runat="server" Text="|AccountingInterfaceFamilyGroupFromFamilyCode" /></td>
                        <td>
                            <asp:TextBox ID="txtFromFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtFromFamilyCode_TextChanged" />
                            <uc:wucHelpList ID="wucHLFromFamilyCode" runat="server" HelpWindowID="fileFamilies" UpdateTextbox="txtFromFamilyCode" UpdateField="FamilyCode" />
                            <asp:RequiredFieldValidator ID="rfvFromFamilyCode" runat="server" ControlToValidate="txtFromFamilyCode" Display="Dynamic" Text="*" />
                            <asp:RegularExpressionValidator ID="revFromFamilyCode" runat="server" ControlToValidate="txtFromFamilyCode" ValidationExpression="\d{1,9}" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblToFamilyCode" runat="server" Text="|AccountingInterfaceFamilyGroupToFamilyCode" /></td>
                        <td>
                            <asp:TextBox ID="txtToFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtToFamilyCode_TextChanged" />
                            <uc:wucHelpList ID="wucHLToFamilyCode" runat="server" HelpWindowID="fileFamilies" UpdateTextbox="txtToFamilyCode" UpdateField="FamilyCode" />
                            <asp:RequiredFieldValidator ID="rfvToFamilyCode" runat="server" ControlToValidate="txtToFamilyCode" Display="Dynamic" Text="*" />
                            <asp:RegularExpressionValidator ID="revToFamilyCode" runat="server" ControlToValidate="txtToFamilyCode" ValidationExpression="\d{1,9}" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblFromSubFamilyCode" runat="server" Text="|AccountingInterfaceFamilyGroupFromSubFamilyCode" /></td>
                        <td>
                            <asp:TextBox ID="txtFromSubFamilyCode" runat="server" />
                            <uc:wucHelpList ID="wucHLFromSubFamilyCode" runat="server" HelpWindowID="fileSubFamilies" UpdateTextbox="txtFromSubFamilyCode" UpdateField="Code" />
                            <asp:RegularExpressionValidator ID="revFromSubFamilyCode" runat="server" ControlToValidate="txtFromSubFamilyCode" ValidationExpression="\d{1,9}" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblToSubFamilyCode" runat="server" Text="|AccountingInterfaceFamilyGroupToSubFamilyCode" /></td>
                        <td>
                            <asp:TextBox ID="txtToSubFamilyCode" runat="server" />
                            <uc:wucHelpList ID="wucHLToSubFamilyCode" runat="server" HelpWindowID="fileSubFamilies" UpdateTextbox="txtToSubFamilyCode" UpdateField="Code" />
                            <asp:RegularExpressionValidator ID="revToSubFamilyCode" runat="server" ControlToValidate="txtToSubFamilyCode" ValidationExpression="\d{1,9}" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                </table>
            </ContentTemplate>
        </asp:UpdatePanel>
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
        <div class="cButtons">
            <uc:wucButton ID="wucButtonConfirm" runat="server" Text="|ButtonConfirm" />
            <uc:wucButton ID="wucButtonCancel" runat="server" Text="|ButtonCancel" />
        </div>
    </form>
</body>
</html>
