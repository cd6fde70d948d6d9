<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.LanriVik.ExportInventoryDelete" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucCalendar.ascx" TagName="wucCalendar" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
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
                <td><asp:Label ID="lblInventoryExportLogFromApplicationDate" runat="server" Text="|InventoryExportLogRemoveFromApplicationDate" /></td>
                <td>
                    <asp:TextBox ID="txtInventoryExportLogFromApplicationDate" runat="server" MaxLength="10" />
                    <uc:wucCalendar ID="wucCalendar1" runat="server" ControlToUpdate="txtInventoryExportLogFromApplicationDate" />
                    <asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="txtInventoryExportLogFromApplicationDate" Operator="DataTypeCheck" Type="Date" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblInventoryExportLogToApplicationDate" runat="server" Text="|InventoryExportLogRemoveToApplicationDate" /></td>
                <td>
                    <asp:TextBox ID="txtInventoryExportLogToApplicationDate" runat="server" MaxLength="10" />
                    <uc:wucCalendar ID="wucCalendar2" runat="server" ControlToUpdate="txtInventoryExportLogToApplicationDate" />
                    <asp:CompareValidator ID="CompareValidator2" runat="server" ControlToValidate="txtInventoryExportLogToApplicationDate" Operator="DataTypeCheck" Type="Date" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr id="TRExportFormat" runat="server">
                <td><asp:Label ID="lblInventoryExportLogExportFormat" runat="server" Text="|InventoryExportDeleteFormat" /></td>
                <td><asp:DropDownList ID="ddlInventoryExportLogExportFormat" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblInventoryExportLogExportResult" runat="server" Text="|InventoryExportLogRemoveExportResult" /></td>
                <td><asp:DropDownList ID="ddlInventoryExportLogExportResult" runat="server" /></td>
            </tr>
        </table>
        <div class="cButtons">
            <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
            <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" />
        </div>
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
    </form>
</body>
</html>
