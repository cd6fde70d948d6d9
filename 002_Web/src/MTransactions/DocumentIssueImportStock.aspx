<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MTransactions.DocumentIssueImportStock" %>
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
                        <td><asp:Label ID="lblImportType" runat="server" Text="|DocumentIssueImportStockImportType" /></td>
                        <td><asp:DropDownList ID="ddlImportType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlImportType_SelectedIndexChanged" /></td>
                    </tr>
                    <tr id="TRWarehouseCode" runat="server">
                        <td><asp:Label ID="lblWarehouseCode" runat="server" Text="|DocumentIssueImportStockWarehouseCode" /></td>
                        <td><asp:TextBox ID="txtWarehouseCode" runat="server" /> <uc:wucHelpList ID="WucHLWarehouseCode" runat="server" HelpWindowID="fileWarehouses" UpdateTextbox="txtWarehouseCode" UpdateField="WarehouseCode" /> <asp:RangeValidator ID="rvWarehouseCode" runat="server" ControlToValidate="txtWarehouseCode" Type="Integer" MinimumValue="0" MaximumValue="32767" Display="Dynamic" Text="*" /> <asp:RequiredFieldValidator ID="rfvWarehouseCode" runat="server" ControlToValidate="txtWarehouseCode" Display="Dynamic" Text="*" /></td>
                    </tr>
                    <tr id="TRWarehouseCodeInterval" runat="server">
                        <td><asp:Label ID="lblFromWarehouseCode" runat="server" Text="|DocumentIssueImportStockFromWarehouseCode" /></td>
                        <td><asp:TextBox ID="txtFromWarehouseCode" runat="server" /> <uc:wucHelpList ID="wucWarehouseHelpListFromCode" runat="server" HelpWindowID="fileWarehouses" UpdateTextbox="txtFromWarehouseCode" UpdateField="WarehouseCode" /> <asp:RangeValidator ID="rvFromWarehouseCode" runat="server" ControlToValidate="txtFromWarehouseCode" Type="Integer" MinimumValue="0" MaximumValue="32767" Display="Dynamic" Text="*" /></td>
                        <td><asp:Label ID="lblTo" runat="server" Text="|DocumentIssueImportStockToWarehouseCode" /></td>
                        <td><asp:TextBox ID="txtToWarehouseCode" runat="server" /> <uc:wucHelpList ID="wucWarehouseHelpListToCode" runat="server" HelpWindowID="fileWarehouses" UpdateTextbox="txtToWarehouseCode" UpdateField="WarehouseCode" /> <asp:RangeValidator ID="rvToWarehouseCode" runat="server" ControlToValidate="txtToWarehouseCode" Type="Integer" MinimumValue="0" MaximumValue="32767" Display="Dynamic" Text="*" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblFromArticleCode" runat="server" Text="|DocumentIssueImportStockFromArticleCode" /></td>
                        <td><asp:TextBox ID="txtFromArticleCode" runat="server" /> <uc:wucHelpList ID="wucHLFromArticleCode" runat="server" HelpWindowID="fileArticles" UpdateTextbox="txtFromArticleCode" UpdateField="ArticleCode" /></td>
                        <td><asp:Label ID="lblToArticleCode" runat="server" Text="|DocumentIssueImportStockToArticleCode" /></td>
                        <td><asp:TextBox ID="txtToArticleCode" runat="server" /> <uc:wucHelpList ID="wucHLToArticleCode" runat="server" HelpWindowID="fileArticles" UpdateTextbox="txtToArticleCode" UpdateField="ArticleCode" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblFromFamilyCode" runat="server" Text="|DocumentIssueImportStockFromFamilyCode" /></td>
                        <td><asp:TextBox ID="txtFromFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtFromFamilyCode_TextChanged" /> <uc:wucHelpList ID="wucHelpListFromFamilyCode" runat="server" HelpWindowID="fileFamilies" UpdateTextbox="txtFromFamilyCode" UpdateField="FamilyCode" /></td>
                        <td><asp:Label ID="lblToFamilyCode" runat="server" Text="|DocumentIssueImportStockToFamilyCode" /></td>
                        <td><asp:TextBox ID="txtToFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtToFamilyCode_TextChanged" /> <uc:wucHelpList ID="wucHelpListToFamilyCode" runat="server" HelpWindowID="fileFamilies" UpdateTextbox="txtToFamilyCode" UpdateField="FamilyCode" /></td>
                    </tr>
                    <tr id="TRSubFamily" runat="server">
                        <td><asp:Label ID="lblFromSubFamilyCode" runat="server" Text="|DocumentIssueImportStockFromSubFamilyCode" /></td>
                        <td><asp:TextBox ID="txtFromSubFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtFromSubFamilyCode_TextChanged" /> <uc:wucHelpList ID="wucHelpListFromSubFamilyCode" runat="server" HelpWindowID="fileSubFamilies" UpdateTextbox="txtFromSubFamilyCode" UpdateField="Code" /></td>
                        <td><asp:Label ID="lblToSubFamilyCode" runat="server" Text="|DocumentIssueImportStockToSubFamilyCode" /></td>
                        <td><asp:TextBox ID="txtToSubFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtToSubFamilyCode_TextChanged" /> <uc:wucHelpList ID="wucHelpListToSubFamilyCode" runat="server" HelpWindowID="fileSubFamilies" UpdateTextbox="txtToSubFamilyCode" UpdateField="Code" /></td>
                    </tr>
                    <tr id="TRSubSubFamily" runat="server">
                        <td><asp:Label ID="lblFromSubSubFamilyCode" runat="server" Text="|DocumentIssueImportStockFromSubSubFamilyCode" /></td>
                        <td><asp:TextBox ID="txtFromSubSubFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtFromSubSubFamilyCode_TextChanged" /> <uc:wucHelpList ID="wucHelpListFromSubSubFamilyCode" runat="server" HelpWindowID="fileSubSubFamilies" UpdateTextbox="txtFromSubSubFamilyCode" UpdateField="Code" /></td>
                        <td><asp:Label ID="lblToSubSubFamilyCode" runat="server" Text="|DocumentIssueImportStockToSubSubFamilyCode" /></td>
                        <td><asp:TextBox ID="txtToSubSubFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtToSubSubFamilyCode_TextChanged" /> <uc:wucHelpList ID="wucHelpListToSubSubFamilyCode" runat="server" HelpWindowID="fileSubSubFamilies" UpdateTextbox="txtToSubSubFamilyCode" UpdateField="Code" /></td>
                    </tr>
                    <tr id="TRSubSubSubFamily" runat="server">
                        <td><asp:Label ID="lblFromSubSubSubFamilyCode" runat="server" Text="|DocumentIssueImportStockFromSubSubSubFamilyCode" /></td>
                        <td><asp:TextBox ID="txtFromSubSubSubFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtFromSubSubSubFamilyCode_TextChanged" /> <uc:wucHelpList ID="wucHelpListFromSubSubSubFamilyCode" runat="server" HelpWindowID="fileSubSubFamilies" UpdateTextbox="txtFromSubSubSubFamilyCode" UpdateField="Code" /></td>
                        <td><asp:Label ID="lblToSubSubSubFamilyCode" runat="server" Text="|DocumentIssueImportStockToSubSubSubFamilyCode" /></td>
                        <td><asp:TextBox ID="txtToSubSubSubFamilyCode" runat="server" /> <uc:wucHelpList ID="wucHelpListToSubSubSubFamilyCode" runat="server" HelpWindowID="fileSubSubFamilies" UpdateTextbox="txtToSubSubSubFamilyCode" UpdateField="Code" /></td>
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
