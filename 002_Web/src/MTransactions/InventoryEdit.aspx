<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MTransactions.InventoryEdit" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucHelpList.ascx" TagName="wucHelpList" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucNumericUpDown.ascx" TagName="wucNumericUpDown" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
    <style id="MenuExtraStyle" runat="server" type="text/css"></style>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:UpdateProgress ID="UpdateProgress1" runat="server">
            <ProgressTemplate>
                <table id="TABLEProgressImage" runat="server"><tr><td><img id="AjaxProgress" runat="server" alt="" /></td></tr></table>
            </ProgressTemplate>
        </asp:UpdateProgress>
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <dx:ASPxMenu ID="ASPxMenu1" runat="server" />
                <asp:Panel ID="panelInventoryDetails" runat="server">
                    <table id="TABLEInventoryDetails" runat="server"></table>
                </asp:Panel>
                <div>
                    <asp:ImageButton ID="btnFirst" runat="server" CommandName="InventoryDetailsFirstPage" OnCommand="Paging_OnCommand" CausesValidation="false" />
                    <asp:ImageButton ID="btnPrev" runat="server" CommandName="InventoryDetailsPreviousPage" OnCommand="Paging_OnCommand" CausesValidation="false" />
                    <asp:Image ID="imgActual" runat="server" />
                    <asp:Label ID="lblPageCount" runat="server" />
                    <asp:ImageButton ID="btnNext" runat="server" CommandName="InventoryDetailsNextPage" OnCommand="Paging_OnCommand" CausesValidation="false" />
                    <asp:ImageButton ID="btnLast" runat="server" CommandName="InventoryDetailsLastPage" OnCommand="Paging_OnCommand" CausesValidation="false" />
                </div>
                <asp:Panel ID="panelEditTransaction" runat="server">
                    <table>
                        <tr>
                            <td><asp:Label ID="lblDetailsArticleCode" runat="server" Text="|InventoryDetailsArticleCode" /></td>
                            <td><asp:Label ID="lblDetailsDesignation" runat="server" Text="|InventoryDetailsArticleDesignation" /></td>
                            <td><asp:Label ID="lblDetailsUnit" runat="server" Text="|InventoryDetailsUnit" /></td>
                            <td><asp:Label ID="lblDetailsPreviousQuantity" runat="server" Text="|InventoryDetailsPreviousQuantity" /></td>
                            <td><asp:Label ID="lblDetailsNewQuantity" runat="server" Text="|InventoryDetailsNewQuantity" /> <asp:Image ID="imgScale" runat="server" /></td>
                            <td><asp:Label ID="lblDetailsDifference" runat="server" Text="|InventoryDetailsDifference" /></td>
                            <td><asp:Label ID="lblAverageCostPrice" runat="server" Text="|InventoryDetailsAverageCostPriceAbbreviation" /></td>
                        </tr>
                        <tr>
                            <td>
                                <asp:TextBox ID="txtArticleCode" runat="server" AutoPostBack="true" OnTextChanged="txtArticleCode_TextChanged" />
                                <uc:wucHelpList ID="wucHLArticleCode" runat="server" HelpWindowID="fileArticles" UpdateTextbox="txtArticleCode" UpdateField="ArticleCode" />
                                <asp:CustomValidator ID="cvArticleCode" runat="server" ControlToValidate="txtArticleCode" Display="Dynamic" Text="*" />
                                <asp:ImageButton ID="ibArticleTypeProperty" runat="server" OnCommand="ibArticleTypeProperty_Command" CausesValidation="false" />
                                <asp:ImageButton ID="ibArticleBatch" runat="server" OnCommand="ibArticleBatch_Command" CausesValidation="false" />
                                <asp:ImageButton ID="ibArticleSerialNumber" runat="server" OnCommand="ibArticleSerialNumber_Command" CausesValidation="false" />
                                <asp:Label ID="lblArticleTypeValidator" runat="server" CssClass="cValidators" Text="*" />
                            </td>
                            <td><asp:TextBox ID="txtDesignation" runat="server" /></td>
                            <td><asp:DropDownList ID="ddlUnit" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlUnit_SelectedIndexChanged" /></td>
                            <td><asp:TextBox ID="txtPreviousQuantity" runat="server" Enabled="false" /></td>
                            <td>
                                <asp:TextBox ID="txtNewQuantity" runat="server" AutoPostBack="true" OnTextChanged="txtNewQuantity_TextChanged" />
                                <uc:wucNumericUpDown ID="wucNUDNewQuantity" runat="server" ControlToUpdate="txtNewQuantity" />
                                <asp:RegularExpressionValidator ID="revNewQuantity" runat="server" ControlToValidate="txtNewQuantity" Display="Dynamic" Text="*" />
                            </td>
                            <td><asp:TextBox ID="txtDifference" runat="server" Enabled="false" /></td>
                            <td>
                                <asp:TextBox ID="txtAverageCostPrice" runat="server" AutoPostBack="true" OnTextChanged="txtAverageCostPrice_TextChanged" />
                                <asp:CustomValidator ID="cvAverageCostPrice" runat="server" ControlToValidate="txtAverageCostPrice" Display="Dynamic" Text="*" />
                            </td>
                        </tr>
                    </table>
                </asp:Panel>
                <div class="cButtons">
                    <uc:wucButton ID="wucButtonInsertInventoryDetail" runat="server" />
                    <uc:wucButton ID="wucButtonConfirmInventoryDetail" runat="server" />
                    <uc:wucButton ID="wucButtonCancelInventoryDetail" runat="server" CausesValidation="false" />
                    <uc:wucButton ID="wucButtonExit" runat="server" CausesValidation="false" />
                </div>
                <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
                <asp:LinkButton ID="lbConfirmDeleteRow" runat="server" OnCommand="lbConfirmDeleteRow_Command" style="display:none" />
                <asp:LinkButton ID="lbResetStock" runat="server" OnCommand="lbResetStock_Command" style="display:none" />
                <asp:LinkButton ID="lbRefreshEditingDetail" runat="server" OnCommand="lbRefreshEditingDetail_Command" style="display:none" />
                <asp:LinkButton ID="lbRefreshInventoryContent" runat="server" OnCommand="lbRefreshInventoryContent_Command" style="display:none" />
                <asp:LinkButton ID="lblInsertArticles" runat="server" OnCommand="lblInsertArticles_Command" style="display:none" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
