<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MAnalyticMaps.MenuEngineeringClassification" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <table>
            <tr>
                <td rowspan="2"><asp:Label ID="lblPopularity" runat="server" /></td>
                <td>
                    <asp:Label ID="lblPlowhorses" runat="server" Text="|MenuEngineeringClassificationPlowHorses" />
                    <asp:Panel ID="PANELPlowHorses" runat="server" />
                </td>
                <td>
                    <asp:Label ID="lblStars" runat="server" Text="|MenuEngineeringClassificationStars" />
                    <asp:Panel ID="PANELStars" runat="server" />
                </td>
            </tr>
            <tr>
                <td>
                    <asp:Label ID="lblDogs" runat="server" Text="|MenuEngineeringClassificationDogs" />
                    <asp:Panel ID="PANELDogs" runat="server" />
                </td>
                <td>
                    <asp:Label ID="lblPuzzles" runat="server" Text="|MenuEngineeringClassificationPuzzles" />
                    <asp:Panel ID="PANELPuzzles" runat="server" />
                </td>
            </tr>
            <tr>
                <td></td>
                <td colspan="2"><asp:Label ID="lblProfitable" runat="server" Text="|MenuEngineeringClassificationProfitable" /></td>
            </tr>
        </table>
        <div class="cButtons">
            <uc:wucButton ID="wucButtonClose" runat="server" Text="|ButtonClose" />
        </div>
    </form>
</body>
</html>
