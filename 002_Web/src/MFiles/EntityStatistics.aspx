<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.EntityStatistics" %>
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
                <td><asp:Label ID="lblFirstDocument" runat="server" Text="|EntityStatisticsFirstDocument" /></td>
                <td><asp:Label ID="lblFirstDocumentInfo" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblLastDocument" runat="server" Text="|EntityStatisticsLastDocument" /></td>
                <td><asp:Label ID="lblLastDocumentInfo" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblCurrency" runat="server" Text="|EntityStatisticsCurrency" /></td>
                <td><asp:DropDownList ID="ddlCurrency" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlCurrency_SelectedIndexChanged" /></td>
            </tr>
        </table>
        <table>
            <tr>
                <td></td>
                <td><asp:Label ID="lblTotalDocumentCount" runat="server" Text="|EntityStatisticsDocumentCount" /></td>
                <td><asp:Label ID="lblTotalDocumentAverage" runat="server" Text="|EntityStatisticsDocumentAverage" /></td>
                <td><asp:Label ID="lblTotalDocumentTotalYear" runat="server" Text="|EntityStatisticsDocumentTotalYearPeriod" /></td>
                <td><asp:Label ID="lblTotalDocumentAverageVariation" runat="server" Text="|EntityStatisticsDocumentAverageVariation" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblTotalInfo" runat="server" /></td>
                <td><asp:Label ID="lblTotalDocumentCountInfo" runat="server" /></td>
                <td><asp:Label ID="lblTotalDocumentAverageInfo" runat="server" /></td>
                <td><asp:Label ID="lblTotalDocumentTotalYearInfo" runat="server" /></td>
                <td><asp:Label ID="lblTotalDocumentAverageVariationInfo" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblCurrentYearInfo" runat="server" /></td>
                <td><asp:Label ID="lblCurrentYearDocumentCountInfo" runat="server" /></td>
                <td><asp:Label ID="lblCurrentYearDocumentAverageInfo" runat="server" /></td>
                <td><asp:Label ID="lblCurrentYearDocumentTotalYearInfo" runat="server" /></td>
                <td><asp:Label ID="lblCurrentYearDocumentAverageVariationInfo" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblPreviousYearInfo" runat="server" /></td>
                <td><asp:Label ID="lblPreviousYearDocumentCountInfo" runat="server" /></td>
                <td><asp:Label ID="lblPreviousYearDocumentAverageInfo" runat="server" /></td>
                <td><asp:Label ID="lblPreviousYearDocumentTotalYearInfo" runat="server" /></td>
                <td><asp:Label ID="lblPreviousYearDocumentAverageVariationInfo" runat="server" /></td>
            </tr>
        </table>
        <div class="cButtons">
            <uc:wucButton ID="wucButtonClose" Text="|ButtonClose" runat="server" />
        </div>
    </form>
</body>
</html>
