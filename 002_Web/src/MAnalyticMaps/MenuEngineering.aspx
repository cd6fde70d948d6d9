<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MAnalyticMaps.MenuEngineering" %>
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
                        <td><asp:Label ID="lblFromDate" runat="server" Text="|MenuEngineeringFromDate" /></td>
                        <td>
                            <asp:DropDownList ID="ddlFromMonth" runat="server" />
                            <asp:DropDownList ID="ddlFromYear" runat="server" />
                        </td>
                        <td><asp:Label ID="lblServiceZoneFilter" runat="server" Text="|MenuEngineeringServiceZones" /></td>
                        <td><asp:DropDownList ID="ddlServiceZone" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlServiceZone_SelectedIndexChanged" /></td>
                        <td><asp:Label ID="lblArticleFilter" runat="server" Text="|MenuEngineeringArticles" /></td>
                        <td><asp:DropDownList ID="ddlArticle" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlArticle_SelectedIndexChanged" /></td>
                        <td><asp:Label ID="lblFoodCostMaximumPercentage" runat="server" Text="|MenuEngineeringFoodCostMaximumPercentage" /></td>
                        <td><asp:DropDownList ID="ddlFoodCostMaximumPercentage" runat="server" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblToDate" runat="server" Text="|MenuEngineeringToDate" /></td>
                        <td>
                            <asp:DropDownList ID="ddlToMonth" runat="server" />
                            <asp:DropDownList ID="ddlToYear" runat="server" />
                        </td>
                        <td><asp:Label ID="lblFamilyFilter" runat="server" Text="|MenuEngineeringFamilies" /></td>
                        <td><asp:DropDownList ID="ddlFamily" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlFamily_SelectedIndexChanged" /></td>
                        <td><asp:Label ID="lblAverageSalePrice" runat="server" Text="|MenuEngineeringAverageSalePrice" /></td>
                        <td><asp:DropDownList ID="ddlAverageSalePrice" runat="server" /></td>
                        <td><asp:Label ID="lblPopularityReferencePercentage" runat="server" Text="|MenuEngineeringPopularityReferencePercentage" /></td>
                        <td><asp:DropDownList ID="ddlPopularityReferencePercentage" runat="server" /></td>
                    </tr>
                </table>
                <div class="cButtons">
                    <uc:wucButton ID="wucButtonFilter" runat="server" Text="|FileListFilter" />
                </div>
                <table id="TABLEContent" runat="server"></table>
                <div id="DIVNoContent" runat="server">
                    <asp:Label ID="lblNoContent" runat="server" />
                </div>
                <div>
                    <asp:ImageButton ID="btnFirst" runat="server" CommandName="FirstPage" OnCommand="Grid_OnCommand" />
                    <asp:ImageButton ID="btnPrev" runat="server" CommandName="PreviousPage" OnCommand="Grid_OnCommand" />
                    <asp:Image ID="imgActual" runat="server" />
                    <asp:Label ID="lblPageCount" runat="server" />
                    <asp:ImageButton ID="btnNext" runat="server" CommandName="NextPage" OnCommand="Grid_OnCommand" />
                    <asp:ImageButton ID="btnLast" runat="server" CommandName="LastPage" OnCommand="Grid_OnCommand" />
                </div>
                <div class="cButtons">
                    <uc:wucButton ID="wucButtonClassification" runat="server" Text="|MenuEngineeringButtonClassification" />
                    <uc:wucButton ID="wucButtonOmnesLaws" runat="server" Text="|MenuEngineeringButtonOmnesLaws" />
                    <uc:wucButton ID="wucButtonChangeMode" runat="server" Text="|MenuEngineeringButtonChangeModeToEdit" />
                    <uc:wucButton ID="wucButtonPrint" runat="server" Text="|MenuEngineeringButtonPrint" />
                    <uc:wucButton ID="wucButtonClose" runat="server" Text="|ButtonClose" />
                </div>
                <asp:LinkButton ID="lbChangeOrder" runat="server" OnClick="lbChangeOrder_Click" style="display:none;" />
                <asp:HiddenField ID="hfContent" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
