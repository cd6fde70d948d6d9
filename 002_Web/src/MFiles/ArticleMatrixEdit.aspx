<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.ArticleMatrixEdit" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucTabView.ascx" TagName="wucTabView" TagPrefix="uc" %>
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
                <uc:wucTabView ID="wucTabView1" runat="server" />
                <asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
                    <asp:View ID="View1" runat="server">
                        <table>
                            <tr>
                                <td><asp:Label ID="lblArticleMatrixDimensionNotSelected" runat="server" Text="|ArticleMatrixDimensionNotSelected" /></td>
                                <td></td>
                                <td><asp:Label ID="lblArticleMatrixDimensionSelected" runat="server" Text="|ArticleMatrixDimensionSelected" /></td>
                                <td></td>
                            </tr>
                            <tr>
                                <td><asp:ListBox ID="ListBoxArticleMatrixDimensionsNotSelected" runat="server" SelectionMode="Multiple" Rows="10" /></td>
                                <td>
                                    <uc:wucButton ID="wucButtonAddMatrixDimensions" runat="server" Text="»" />
                                    <uc:wucButton ID="wucButtonRemoveMatrixDimensions" runat="server" Text="«" />
                                </td>
                                <td><asp:ListBox ID="ListBoxArticleMatrixDimensionsSelected" runat="server" SelectionMode="Multiple" Rows="10" /></td>
                                <td>
                                    <uc:wucButton ID="wucButtonMatrixDimensionsUp" runat="server" Text="↑" />
                                    <uc:wucButton ID="wucButtonMatrixDimensionsDown" runat="server" Text="↓" />
                                </td>
                            </tr>
                        </table>
                    </asp:View>
                    <asp:View ID="View2" runat="server">
                        <table>
                            <tr>
                                <td><asp:Label ID="lblArticleMatrixAttributesSize" runat="server" Text="|ArticleMatrixAttributesSize" /></td>
                                <td colspan="2"><asp:DropDownList ID="ddlArticleMatrixAtributesSize" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlArticleMatrixAtributesSize_SelectedIndexChanged" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblArticleMatrixAttributesNotSelected" runat="server" Text="|ArticleMatrixAttributesNotSelected" /></td>
                                <td></td>
                                <td><asp:Label ID="lblArticleMatrixAttributesSelected" runat="server" Text="|ArticleMatrixAttributesSelected" /></td>
                            </tr>
                            <tr>
                                <td><asp:ListBox ID="ListBoxArticleMatrixAttributesNotSelected" runat="server" SelectionMode="Multiple" Rows="10" /></td>
                                <td>
                                    <uc:wucButton ID="wucButtonAddMatrixAttributes" runat="server" Text="»" />
                                    <uc:wucButton ID="wucButtonRemoveMatrixAttributes" runat="server" Text="«" />
                                </td>
                                <td><asp:ListBox ID="ListBoxArticleMatrixAttributesSelected" runat="server" SelectionMode="Multiple" Rows="10" /></td>
                            </tr>
                        </table>
                    </asp:View>
                </asp:MultiView>
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdatePanel ID="UpdatePanel4" runat="server">
            <ContentTemplate>
                <div class="cButtons">
                    <uc:wucButton ID="wucButtonConfirm" runat="server" Text="|ButtonConfirm" />
                    <uc:wucButton ID="wucButtonCancel" runat="server" Text="|Exit" />
                </div>
                <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
