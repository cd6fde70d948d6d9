<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.LanriVik.AccountingInterfaceDelete" %>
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
                <td><asp:Label ID="lblFromApplicationDate" runat="server" Text="|AccountingInterfaceDeleteRemoveFromApplicationDate" /></td>
                <td>
                    <asp:TextBox ID="txtFromApplicationDate" runat="server" MaxLength="10" />
                    <uc:wucCalendar ID="wucCalendar1" runat="server" ControlToUpdate="txtFromApplicationDate" />
                    <asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="txtFromApplicationDate" Operator="DataTypeCheck" Type="Date" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblToApplicationDate" runat="server" Text="|AccountingInterfaceDeleteRemoveToApplicationDate" /></td>
                <td>
                    <asp:TextBox ID="txtToApplicationDate" runat="server" MaxLength="10" />
                    <uc:wucCalendar ID="wucCalendar2" runat="server" ControlToUpdate="txtToApplicationDate" />
                    <asp:CompareValidator ID="CompareValidator2" runat="server" ControlToValidate="txtToApplicationDate" Operator="DataTypeCheck" Type="Date" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblExportResult" runat="server" Text="|AccountingInterfaceDeleteRemoveExportResult" /></td>
                <td><asp:DropDownList ID="ddlExportResult" runat="server" /></td>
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
