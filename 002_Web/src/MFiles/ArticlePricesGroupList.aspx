<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.ArticlePricesGroupList" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server">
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
                        <td><asp:Label ID="lblDimensions" runat="server" Text="|ArticlePricesGroupListDimensions" /></td>
                        <td><asp:Label ID="lblDimension1" runat="server" Visible="false" /></td>
                        <td><asp:Label ID="lblDimension2" runat="server" Visible="false" /></td>
                        <td><asp:Label ID="lblDimension3" runat="server" Visible="false" /></td>
                        <td><asp:Label ID="lblDimension4" runat="server" Visible="false" /></td>
                        <td><asp:Label ID="lblDimension5" runat="server" Visible="false" /></td>
                        <td><asp:Label ID="lblDimension6" runat="server" Visible="false" /></td>
                        <td><asp:Label ID="lblDimension7" runat="server" Visible="false" /></td>
                        <td><asp:Label ID="lblDimension8" runat="server" Visible="false" /></td>
                        <td><asp:Label ID="lblDimension9" runat="server" Visible="false" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblAttributes" runat="server" Text="|ArticlePricesGroupListAttributes" /></td>
                        <td><asp:DropDownList ID="ddlAttributes1" runat="server" Visible="false" AutoPostBack="true" OnSelectedIndexChanged="ddlAttributes_SelectedIndexChanged" /></td>
                        <td><asp:DropDownList ID="ddlAttributes2" runat="server" Visible="false" AutoPostBack="true" OnSelectedIndexChanged="ddlAttributes_SelectedIndexChanged" /></td>
                        <td><asp:DropDownList ID="ddlAttributes3" runat="server" Visible="false" AutoPostBack="true" OnSelectedIndexChanged="ddlAttributes_SelectedIndexChanged" /></td>
                        <td><asp:DropDownList ID="ddlAttributes4" runat="server" Visible="false" AutoPostBack="true" OnSelectedIndexChanged="ddlAttributes_SelectedIndexChanged" /></td>
                        <td><asp:DropDownList ID="ddlAttributes5" runat="server" Visible="false" AutoPostBack="true" OnSelectedIndexChanged="ddlAttributes_SelectedIndexChanged" /></td>
                        <td><asp:DropDownList ID="ddlAttributes6" runat="server" Visible="false" AutoPostBack="true" OnSelectedIndexChanged="ddlAttributes_SelectedIndexChanged" /></td>
                        <td><asp:DropDownList ID="ddlAttributes7" runat="server" Visible="false" AutoPostBack="true" OnSelectedIndexChanged="ddlAttributes_SelectedIndexChanged" /></td>
                        <td><asp:DropDownList ID="ddlAttributes8" runat="server" Visible="false" AutoPostBack="true" OnSelectedIndexChanged="ddlAttributes_SelectedIndexChanged" /></td>
                        <td><asp:DropDownList ID="ddlAttributes9" runat="server" Visible="false" AutoPostBack="true" OnSelectedIndexChanged="ddlAttributes_SelectedIndexChanged" /></td>
                    </tr>
                </table>
                <asp:Panel ID="panelDetails" runat="server" ScrollBars="Auto">
                    <table id="TABLEArticlePricesGroupList" runat="server"></table>
                </asp:Panel>
                <div>
                    <asp:ImageButton ID="btnFirst" runat="server" CommandName="FirstPage" OnCommand="Paging_OnCommand" />
                    <asp:ImageButton ID="btnPrev" runat="server" CommandName="PreviousPage" OnCommand="Paging_OnCommand" />
                    <asp:Image ID="imgActual" runat="server" />
                    <asp:Label ID="lblPageCount" runat="server" />
                    <asp:ImageButton ID="btnNext" runat="server" CommandName="NextPage" OnCommand="Paging_OnCommand" />
                    <asp:ImageButton ID="btnLast" runat="server" CommandName="LastPage" OnCommand="Paging_OnCommand" />
                </div>
                <table>
                    <tr>
                        <td><asp:Label ID="lblSelectedCombinationPriceGroup" runat="server" Text="|ArticlePricesGroupListSelectedCombinationPriceGroup" /></td>
                        <td><asp:DropDownList ID="ddlSelectedCombinationPriceGroup" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlSelectedCombinationPriceGroup_SelectedIndexChanged" /></td>
                    </tr>
                </table>
            </ContentTemplate>
        </asp:UpdatePanel>
        <div class="cButtons">
            <uc:wucButton ID="wucButtonConfirm" runat="server" Text="|ButtonConfirm" />
            <uc:wucButton ID="wucButtonCancel" runat="server" Text="|ButtonCancel" />
        </div>
    </form>
</body>
</html>
