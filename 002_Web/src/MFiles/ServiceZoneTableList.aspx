<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.ServiceZoneTableList" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <div id="DIVAjaxPanel" runat="server"><img id="AjaxProgress" runat="server" alt="" /></div>
        <table>
            <tr>
                <td><asp:Label ID="lblLowerBound" runat="server" Text="|ServiceZoneTableLowerBound" /></td>
                <td><asp:Label ID="lblUpperBound" runat="server" Text="|ServiceZoneTableUpperBound" /></td>
                <td><asp:Label ID="lblPriceType" runat="server" Text="|ServiceZoneTablePriceType" /></td>
                <td><asp:Label ID="lblTableType" runat="server" /></td>
                <td><asp:Label ID="lblAffectedByPromotions" runat="server" Text="|ServiceZoneTableAffectedByPromotions" /></td>
                <td><asp:Label ID="lblPrintOnPreparationCenter" runat="server" Text="|ServiceZoneTablePrintOnPreparationCenter" /></td>
                <td><asp:Label ID="lblUseTipSuggestion" runat="server" /></td>
                <td><asp:Label ID="lblTaxUse" runat="server" Text="|ServiceZoneTableTaxUse" /></td>
            </tr>
        </table>
        <asp:Panel ID="panelServiceZoneTableList" runat="server">
            <table id="TABLEServiceZoneTableList" runat="server"></table>
        </asp:Panel>
        <div id="DIVWarningGlobalConfiguration" runat="server">
            <asp:Image ID="imgWarning" runat="server" />
            <asp:Label ID="lblWarningGlobalConfiguration" runat="server" Text="|ServiceZoneTableListIsGlobal" />
        </div>
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
        <div class="cButtons">
            <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
            <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" />
            <uc:wucButton ID="wucButtonClose" Text="|ButtonClose" runat="server" />
        </div>
    </form>
</body>
</html>
