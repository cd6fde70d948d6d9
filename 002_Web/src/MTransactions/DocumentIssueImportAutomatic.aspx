<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MTransactions.DocumentIssueImportAutomatic" %>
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
        <asp:UpdateProgress ID="UpdateProgress1" runat="server">
            <ProgressTemplate><img id="AjaxProgress" runat="server" alt="" /></ProgressTemplate>
        </asp:UpdateProgress>
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <table>
                    <tr>
                        <td><asp:Label ID="lblFromArticleCode" runat="server" Text="|DocumentIssueImportAutomaticFromArticleCode" /></td>
                        <td><asp:TextBox ID="txtFromArticleCode" runat="server" /> <uc:wucHelpList ID="wucHLFromArticleCode" runat="server" HelpWindowID="fileArticles" UpdateTextbox="txtFromArticleCode" UpdateField="ArticleCode" /></td>
                        <td><asp:Label ID="lblToArticleCode" runat="server" Text="|DocumentIssueImportAutomaticToArticleCode" /></td>
                        <td><asp:TextBox ID="txtToArticleCode" runat="server" /> <uc:wucHelpList ID="wucHLToArticleCode" runat="server" HelpWindowID="fileArticles" UpdateTextbox="txtToArticleCode" UpdateField="ArticleCode" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblFromFamilyCode" runat="server" Text="|DocumentIssueImportAutomaticFromFamilyCode" /></td>
                        <td><asp:TextBox ID="txtFromFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtFromFamilyCode_TextChanged" /> <uc:wucHelpList ID="wucHelpListFromFamilyCode" runat="server" HelpWindowID="fileFamilies" UpdateTextbox="txtFromFamilyCode" UpdateField="FamilyCode" /> <asp:RangeValidator ID="rvFromFamilyCode" runat="server" ControlToValidate="txtFromFamilyCode" Type="Integer" MinimumValue="0" MaximumValue="2147483647" Display="Dynamic" Text="*" /></td>
                        <td><asp:Label ID="lblToFamilyCode" runat="server" Text="|DocumentIssueImportAutomaticToFamilyCode" /></td>
                        <td><asp:TextBox ID="txtToFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtToFamilyCode_TextChanged" /> <uc:wucHelpList ID="wucHelpListToFamilyCode" runat="server" HelpWindowID="fileFamilies" UpdateTextbox="txtToFamilyCode" UpdateField="FamilyCode" /> <asp:RangeValidator ID="rvToFamilyCode" runat="server" ControlToValidate="txtToFamilyCode" Type="Integer" MinimumValue="0" MaximumValue="2147483647" Display="Dynamic" Text="*" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblFromSubFamilyCode" runat="server" Text="|DocumentIssueImportAutomaticFromSubFamilyCode" /></td>
                        <td><asp:TextBox ID="txtFromSubFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtFromSubFamilyCode_TextChanged" /> <uc:wucHelpList ID="wucHelpListFromSubFamilyCode" runat="server" HelpWindowID="fileSubFamilies" UpdateTextbox="txtFromSubFamilyCode" UpdateField="Code" /> <asp:RangeValidator ID="rvFromSubFamilyCode" runat="server" ControlToValidate="txtFromSubFamilyCode" Type="Integer" MinimumValue="0" MaximumValue="2147483647" Display="Dynamic" Text="*" /></td>
                        <td><asp:Label ID="lblToSubFamilyCode" runat="server" Text="|DocumentIssueImportAutomaticToSubFamilyCode" /></td>
                        <td><asp:TextBox ID="txtToSubFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtToSubFamilyCode_TextChanged" /> <uc:wucHelpList ID="wucHelpListToSubFamilyCode" runat="server" HelpWindowID="fileSubFamilies" UpdateTextbox="txtToSubFamilyCode" UpdateField="Code" /> <asp:RangeValidator ID="rvToSubFamilyCode" runat="server" ControlToValidate="txtToSubFamilyCode" Type="Integer" MinimumValue="0" MaximumValue="2147483647" Display="Dynamic" Text="*" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblFromSubSubFamilyCode" runat="server" Text="|DocumentIssueImportAutomaticFromSubSubFamilyCode" /></td>
                        <td><asp:TextBox ID="txtFromSubSubFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtFromSubSubFamilyCode_TextChanged" /> <uc:wucHelpList ID="wucHelpListFromSubSubFamilyCode" runat="server" HelpWindowID="fileSubSubFamilies" UpdateTextbox="txtFromSubSubFamilyCode" UpdateField="Code" /> <asp:RangeValidator ID="rvFromSubSubFamilyCode" runat="server" ControlToValidate="txtFromSubSubFamilyCode" Type="Integer" MinimumValue="0" MaximumValue="2147483647" Display="Dynamic" Text="*" /></td>
                        <td><asp:Label ID="lblToSubSubFamilyCode" runat="server" Text="|DocumentIssueImportAutomaticToSubSubFamilyCode" /></td>
                        <td><asp:TextBox ID="txtToSubSubFamilyCode" runat="server" /> <uc:wucHelpList ID="wucHelpListToSubSubFamilyCode" runat="server" HelpWindowID="fileSubSubFamilies" UpdateTextbox="txtToSubSubFamilyCode" UpdateField="Code" /> <asp:RangeValidator ID="rvToSubSubFamilyCode" runat="server" ControlToValidate="txtToSubSubFamilyCode" Type="Integer" MinimumValue="0" MaximumValue="2147483647" Display="Dynamic" Text="*" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblEntitySelection" runat="server" Text="|DocumentIssueImportAutomaticEntitySelection" /></td>
                        <td><asp:DropDownList ID="ddlEntitySelectionOrder1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlEntitySelectionOrder1_SelectedIndexChanged" /> <asp:DropDownList ID="ddlEntitySelectionOrder2" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlEntitySelectionOrder2_SelectedIndexChanged" /> <asp:DropDownList ID="ddlEntitySelectionOrder3" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlEntitySelectionOrder3_SelectedIndexChanged" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblAccountCurrentOrders" runat="server" Text="|DocumentIssueImportAutomaticAccountCurrentOrders" /></td>
                        <td><asp:DropDownList ID="ddlAccountCurrentOrders" runat="server" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblPriceToUse" runat="server" Text="|DocumentIssueImportAutomaticPriceToUse" /></td>
                        <td><asp:DropDownList ID="ddlPriceToUse" runat="server" /></td>
                    </tr>
                </table>
                <div class="cButtons">
                    <uc:wucButton ID="wucButtonConfirm" runat="server" />
                    <uc:wucButton ID="wucButtonCancel" runat="server" CausesValidation="false" />
                </div>
                <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
