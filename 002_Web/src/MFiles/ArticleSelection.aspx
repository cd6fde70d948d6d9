<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.ArticleSelection" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucHelpList.ascx" TagName="wucHelpList" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:UpdatePanel ID="UpdatePanel2" runat="server">
            <ContentTemplate>
                <table>
                    <tr>
                        <td><asp:Label ID="lblFromArticleCode" runat="server" Text="|ServiceZoneArticlesFilterFromArticleCode" /></td>
                        <td>
                            <asp:TextBox ID="txtFromArticleCode" runat="server" />
                            <uc:wucHelpList ID="wucHLFromArticleCode" runat="server" HelpWindowID="fileArticles" UpdateTextbox="txtFromArticleCode" UpdateField="ArticleCode" />
                        </td>
                        <td><asp:Label ID="lblToArticleCode" runat="server" Text="|ServiceZoneArticlesFilterToArticleCode" /></td>
                        <td>
                            <asp:TextBox ID="txtToArticleCode" runat="server" />
                            <uc:wucHelpList ID="wucHLToArticleCode" runat="server" HelpWindowID="fileArticles" UpdateTextbox="txtToArticleCode" UpdateField="ArticleCode" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblFromFamilyCode" runat="server" Text="|ServiceZoneArticlesFilterFromFamilyCode" /></td>
                        <td>
                            <asp:TextBox ID="txtFromFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtFromFamilyCode_TextChanged" />
                            <uc:wucHelpList ID="wucHelpListFromFamilyCode" runat="server" HelpWindowID="fileFamilies" UpdateTextbox="txtFromFamilyCode" UpdateField="FamilyCode" />
                            <asp:RegularExpressionValidator ID="revFromFamilyCode" runat="server" ControlToValidate="txtFromFamilyCode" ValidationExpression="\d*" Display="Dynamic" Text="*" />
                        </td>
                        <td><asp:Label ID="lblToFamilyCode" runat="server" Text="|ServiceZoneArticlesFilterToFamilyCode" /></td>
                        <td>
                            <asp:TextBox ID="txtToFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtToFamilyCode_TextChanged" />
                            <uc:wucHelpList ID="wucHelpListToFamilyCode" runat="server" HelpWindowID="fileFamilies" UpdateTextbox="txtToFamilyCode" UpdateField="FamilyCode" />
                            <asp:RegularExpressionValidator ID="revToFamilyCode" runat="server" ControlToValidate="txtToFamilyCode" ValidationExpression="\d*" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr id="TRSubFamily" runat="server">
                        <td><asp:Label ID="lblFromSubFamilyCode" runat="server" Text="|ServiceZoneArticlesFilterFromSubFamilyCode" /></td>
                        <td>
                            <asp:TextBox ID="txtFromSubFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtFromSubFamilyCode_TextChanged" />
                            <uc:wucHelpList ID="wucHelpListFromSubFamilyCode" runat="server" HelpWindowID="fileSubFamilies" UpdateTextbox="txtFromSubFamilyCode" UpdateField="Code" />
                            <asp:RegularExpressionValidator ID="revFromSubFamilyCode" runat="server" ControlToValidate="txtFromSubFamilyCode" ValidationExpression="\d*" Display="Dynamic" Text="*" />
                        </td>
                        <td><asp:Label ID="lblToSubFamilyCode" runat="server" Text="|ServiceZoneArticlesFilterToSubFamilyCode" /></td>
                        <td>
                            <asp:TextBox ID="txtToSubFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtToSubFamilyCode_TextChanged" />
                            <uc:wucHelpList ID="wucHelpListToSubFamilyCode" runat="server" HelpWindowID="fileSubFamilies" UpdateTextbox="txtToSubFamilyCode" UpdateField="Code" />
                            <asp:RegularExpressionValidator ID="revToSubFamilyCode" runat="server" ControlToValidate="txtToSubFamilyCode" ValidationExpression="\d*" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr id="TRSubSubFamily" runat="server">
                        <td><asp:Label ID="lblFromSubSubFamilyCode" runat="server" Text="|ServiceZoneArticlesFilterFromSubSubFamilyCode" /></td>
                        <td>
                            <asp:TextBox ID="txtFromSubSubFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtFromSubSubFamilyCode_TextChanged" />
                            <uc:wucHelpList ID="wucHelpListFromSubSubFamilyCode" runat="server" HelpWindowID="fileSubSubFamilies" UpdateTextbox="txtFromSubSubFamilyCode" UpdateField="Code" />
                            <asp:RegularExpressionValidator ID="revFromSubSubFamilyCode" runat="server" ControlToValidate="txtFromSubSubFamilyCode" ValidationExpression="\d*" Display="Dynamic" Text="*" />
                        </td>
                        <td><asp:Label ID="lblToSubSubFamilyCode" runat="server" Text="|ServiceZoneArticlesFilterToSubSubFamilyCode" /></td>
                        <td>
                            <asp:TextBox ID="txtToSubSubFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtToSubSubFamilyCode_TextChanged" />
                            <uc:wucHelpList ID="wucHelpListToSubSubFamilyCode" runat="server" HelpWindowID="fileSubSubFamilies" UpdateTextbox="txtToSubSubFamilyCode" UpdateField="Code" />
                            <asp:RegularExpressionValidator ID="revToSubSubFamilyCode" runat="server" ControlToValidate="txtToSubSubFamilyCode" ValidationExpression="\d*" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr id="TRSubSubSubFamily" runat="server">
                        <td><asp:Label ID="lblFromSubSubSubFamilyCode" runat="server" Text="|ServiceZoneArticlesFilterFromSubSubSubFamilyCode" /></td>
                        <td>
                            <asp:TextBox ID="txtFromSubSubSubFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtFromSubSubSubFamilyCode_TextChanged" />
                            <uc:wucHelpList ID="wucHelpListFromSubSubSubFamilyCode" runat="server" HelpWindowID="fileSubSubFamilies" UpdateTextbox="txtFromSubSubSubFamilyCode" UpdateField="Code" />
                            <asp:RegularExpressionValidator ID="revFromSubSubSubFamilyCode" runat="server" ControlToValidate="txtFromSubSubSubFamilyCode" ValidationExpression="\d*" Display="Dynamic" Text="*" />
                        </td>
                        <td><asp:Label ID="lblToSubSubSubFamilyCode" runat="server" Text="|ServiceZoneArticlesFilterToSubSubSubFamilyCode" /></td>
                        <td>
                            <asp:TextBox ID="txtToSubSubSubFamilyCode" runat="server" />
                            <uc:wucHelpList ID="wucHelpListToSubSubSubFamilyCode" runat="server" HelpWindowID="fileSubSubFamilies" UpdateTextbox="txtToSubSubSubFamilyCode" UpdateField="Code" />
                            <asp:RegularExpressionValidator ID="revToSubSubSubFamilyCode" runat="server" ControlToValidate="txtToSubSubSubFamilyCode" ValidationExpression="\d*" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblWithArticleDesignation" runat="server" Text="|ServiceZoneArticlesFilterWithArticleDesignation" /></td>
                        <td colspan="2"><asp:TextBox ID="txtWithArticleDesignation" runat="server" /></td>
                        <td><uc:wucButton ID="wucButtonFilter" runat="server" Text="|FileListFilter" /></td>
                    </tr>
                </table>
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <asp:GridView ID="gvServiceZoneArticles" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true" PagerSettings-Visible="false"
                    OnSorting="fileList_Sorting" OnRowDataBound="fileList_RowDataBound">
                    <Columns>
                        <asp:BoundField DataField="ID" />
                        <asp:TemplateField HeaderText="|MarkColumnLetter">
                            <ItemTemplate><asp:CheckBox ID="cbMarked" runat="server" AutoPostBack="true" OnCheckedChanged="cbMarked_CheckedChanged" Checked='<%# IsArticleSelected(Eval("ID")) %>' /></ItemTemplate>
                        </asp:TemplateField>
                        <asp:BoundField DataField="Code" SortExpression="Code" HeaderText="|ArticleCode" />
                        <asp:TemplateField SortExpression="Designation" HeaderText="|ArticleDesignation">
                            <ItemTemplate><asp:Label ID="lblDesignation" runat="server" Text='<%# Eval("Designation") %>' Width='<%# DesignationWidth %>' /></ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="|ArticleSelectionPrint">
                            <ItemTemplate><asp:CheckBox ID="cbPrint" runat="server" AutoPostBack="true" OnCheckedChanged="cbPrint_CheckedChanged" Checked='<%# IsPrintSelected(Eval("ID")) %>' /></ItemTemplate>
                        </asp:TemplateField>
                    </Columns>
                </asp:GridView>
                <div>
                    <asp:ImageButton ID="btnFirst" runat="server" CommandArgument="First" OnClick="btnPager_Click" />
                    <asp:ImageButton ID="btnPrev" runat="server" CommandArgument="Prev" OnClick="btnPager_Click" />
                    <asp:Image ID="imgActual" runat="server" />
                    <asp:Label ID="lblPageCount" runat="server" />
                    <asp:ImageButton ID="btnNext" runat="server" CommandArgument="Next" OnClick="btnPager_Click" />
                    <asp:ImageButton ID="btnLast" runat="server" CommandArgument="Last" OnClick="btnPager_Click" />
                </div>
                <div class="cButtons">
                    <uc:wucButton ID="wucButtonCheckAll" runat="server" Text="|CheckAll" />
                    <uc:wucButton ID="wucButtonUncheckAll" runat="server" Text="|UncheckAll" />
                    <uc:wucButton ID="wucButtonPrintAll" runat="server" Text="|ArticleSelectionButtonPrintAll" />
                    <uc:wucButton ID="wucButtonUnPrintAll" runat="server" Text="|ArticleSelectionButtonUnPrintAll" />
                    <uc:wucButton ID="wucButtonExit" runat="server" Text="|Exit" />
                </div>
                <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
                <input type="hidden" id="hiddenText" runat="server" />
                <asp:LinkButton ID="lbClick" runat="server" OnClick="lbClick_Click" style="display:none" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
