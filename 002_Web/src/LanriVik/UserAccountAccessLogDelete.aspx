<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.LanriVik.UserAccountAccessLogDelete" %>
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
                <td><asp:Label ID="lblAccessLogFromDate" runat="server" Text="|UserAccountAccessLogRemoveFromDate" /></td>
                <td>
                    <asp:TextBox ID="txtAccessLogFromDate" runat="server" />
                    <uc:wucCalendar ID="wucCalendarAccessLogFromDate" runat="server" ControlToUpdate="txtAccessLogFromDate" />
                    <asp:CompareValidator ID="cvAccessLogFromDate" runat="server" ControlToValidate="txtAccessLogFromDate" Operator="DataTypeCheck" Type="Date" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblAccessLogToDate" runat="server" Text="|UserAccountAccessLogRemoveToDate" /></td>
                <td>
                    <asp:TextBox ID="txtAccessLogToDate" runat="server" />
                    <uc:wucCalendar ID="wucCalendarAccessLogToDate" runat="server" ControlToUpdate="txtAccessLogToDate" />
                    <asp:CompareValidator ID="cvAccessLogToDate" runat="server" ControlToValidate="txtAccessLogToDate" Operator="DataTypeCheck" Type="Date" Display="Dynamic" Text="*" />
                </td>
            </tr>
        </table>
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
        <div class="cButtons">
            <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
            <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" CausesValidation="false" />
        </div>
    </form>
</body>
</html>
