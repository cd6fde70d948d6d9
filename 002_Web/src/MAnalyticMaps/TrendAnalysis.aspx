<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MAnalyticMaps.TrendAnalysis" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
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
                <td><asp:Label ID="lblFromDateFilter" runat="server" Text="|TrendAnalysisFromDate" /></td>
                <td>
                    <asp:DropDownList ID="ddlFromMonthFilter" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlFilter_SelectedIndexChanged" />
                    <asp:DropDownList ID="ddlFromYearFilter" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlFilter_SelectedIndexChanged" />
                </td>
                <td><asp:Label ID="lblTypeFilter" runat="server" Text="|TrendAnalysisType" /></td>
                <td><asp:DropDownList ID="ddlTypeFilter" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlFilter_SelectedIndexChanged" /></td>
                <td><asp:Label ID="lblFamilyFilter" runat="server" Text="|TrendAnalysisFamilies" /></td>
                <td><asp:DropDownList ID="ddlFamilyFilter" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlAllOrSelectFilter_SelectedIndexChanged" /></td>
                <td><asp:Label ID="lblEntityFilter" runat="server" Text="|TrendAnalysisEntities" /></td>
                <td><asp:DropDownList ID="ddlEntityFilter" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlAllOrSelectFilter_SelectedIndexChanged" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblToDateFilter" runat="server" Text="|TrendAnalysisToDate" /></td>
                <td>
                    <asp:DropDownList ID="ddlToMonthFilter" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlFilter_SelectedIndexChanged" />
                    <asp:DropDownList ID="ddlToYearFilter" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlFilter_SelectedIndexChanged" />
                </td>
                <td><asp:Label ID="lblIndicatorFilter" runat="server" Text="|TrendAnalysisIndicator" /></td>
                <td><asp:DropDownList ID="ddlIndicatorFilter" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlFilter_SelectedIndexChanged" /></td>
                <td><asp:Label ID="lblArticleFilter" runat="server" Text="|TrendAnalysisArticles" /></td>
                <td><asp:DropDownList ID="ddlArticleFilter" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlAllOrSelectFilter_SelectedIndexChanged" /></td>
                <td colspan="2"><uc:wucButton ID="wucUpdateChart" runat="server" Text="|TrendAnalysisUpdateButton" /></td>
            </tr>
        </table>
        <div id="ULTrendAnalysisChart" runat="server"></div>
        <div id="DIVInitialMessage" runat="server">
            <asp:Label ID="lblInitialMessage" runat="server" />
        </div>
        <div class="cButtons">
            <uc:wucButton ID="wucButtonClose" runat="server" Text="|ButtonClose" />
        </div>
        <asp:Button ID="lbButtonForPostBack" runat="server" OnClick="ButtonForPostBack_Click" style="display:none;" />
    </form>
</body>
</html>
