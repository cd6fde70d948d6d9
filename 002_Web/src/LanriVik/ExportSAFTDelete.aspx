<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.LanriVik.ExportSAFTDelete" %>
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
                <td><asp:Label ID="lblSAFTExportLogFromApplicationDate" runat="server" Text="|SAFTExportLogRemoveFromApplicationDate" /></td>
                <td>
                    <asp:TextBox ID="txtSAFTExportLogFromApplicationDate" runat="server" />
                    <uc:wucCalendar ID="wucCalendar1" runat="server" ControlToUpdate="txtSAFTExportLogFromApplicationDate" />
                    <asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="txtSAFTExportLogFromApplicationDate" Operator="DataTypeCheck" Type="Date" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblSAFTExportLogToApplicationDate" runat="server" Text="|SAFTExportLogRemoveToApplicationDate" /></td>
                <td>
                    <asp:TextBox ID="txtSAFTExportLogToApplicationDate" runat="server" />
                    <uc:wucCalendar ID="wucCalendar2" runat="server" ControlToUpdate="txtSAFTExportLogToApplicationDate" />
                    <asp:CompareValidator ID="CompareValidator2" runat="server" ControlToValidate="txtSAFTExportLogToApplicationDate" Operator="DataTypeCheck" Type="Date" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblSAFTExportLogExportPeriod" runat="server" Text="|SAFTExportLogPeriod" /></td>
                <td><asp:DropDownList ID="ddlSAFTExportLogExportPeriod" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblSAFTExportLogExportResult" runat="server" Text="|SAFTExportLogRemoveExportResult" /></td>
                <td><asp:DropDownList ID="ddlSAFTExportLogExportResult" runat="server" /></td>
            </tr>
        </table>
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
        <div class="cButtons">
            <uc:wucButton ID="wucButtonConfirm" runat="server" />
            <uc:wucButton ID="wucButtonCancel" runat="server" />
        </div>
    </form>
</body>
</html>
