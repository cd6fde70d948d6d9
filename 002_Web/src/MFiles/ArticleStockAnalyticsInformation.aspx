<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.ArticleStockAnalyticsInformation" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucNumericUpDown.ascx" TagName="wucNumericUpDown" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <table>
            <tr>
                <td><asp:Label ID="lblStockSupplyPeriod" runat="server" Text="|ArticleStockSupplyPeriod" /></td>
                <td>
                    <asp:TextBox ID="txtStockSupplyPeriod" runat="server" />
                    <uc:wucNumericUpDown ID="wucNUDStockSupplyPeriod" runat="server" ControlToUpdate="txtStockSupplyPeriod" />
                    <asp:RangeValidator ID="rvStockSupplyPeriod" runat="server" ControlToValidate="txtStockSupplyPeriod" Type="Integer" MinimumValue="0" MaximumValue="2147483647" Display="Dynamic" Text="*" />
                    <asp:RequiredFieldValidator ID="rfvStockSupplyPeriod" runat="server" ControlToValidate="txtStockSupplyPeriod" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblStockSafetyMargin" runat="server" Text="|ArticleStockSafetyMargin" /></td>
                <td>
                    <asp:TextBox ID="txtStockSafetyMargin" runat="server" />
                    <uc:wucNumericUpDown ID="wucNUDStockSafetyMargin" runat="server" ControlToUpdate="txtStockSafetyMargin" />
                    <asp:RequiredFieldValidator ID="rfvStockSafetyMargin" runat="server" ControlToValidate="txtStockSafetyMargin" Display="Dynamic" Text="*" />
                    <asp:RegularExpressionValidator ID="revStockSafetyMargin" runat="server" ControlToValidate="txtStockSafetyMargin" Display="Dynamic" Text="*" />
                </td>
            </tr>
        </table>
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
        <div class="cButtons">
            <uc:wucButton ID="wucButtonConfirm" runat="server" Text="|ButtonConfirm" />
            <uc:wucButton ID="wucButtonCancel" runat="server" Text="|ButtonCancel" />
        </div>
    </form>
</body>
</html>
