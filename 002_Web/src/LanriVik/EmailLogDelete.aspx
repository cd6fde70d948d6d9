<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.LanriVik.EmailLogDelete" %>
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
                <td><asp:Label ID="lblEmailLogFromOSDate" runat="server" Text="|EmailLogRemoveFromOSDate" /></td>
                <td>
                    <asp:TextBox ID="txtEmailLogFromOSDate" runat="server" />
                    <uc:wucCalendar ID="wucCalendar1" runat="server" ControlToUpdate="txtEmailLogFromOSDate" />
                    <asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="txtEmailLogFromOSDate" Operator="DataTypeCheck" Type="Date" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblEmailLogToOSDate" runat="server" Text="|EmailLogRemoveToOSDate" /></td>
                <td>
                    <asp:TextBox ID="txtEmailLogToOSDate" runat="server" />
                    <uc:wucCalendar ID="wucCalendar2" runat="server" ControlToUpdate="txtEmailLogToOSDate" />
                    <asp:CompareValidator ID="CompareValidator2" runat="server" ControlToValidate="txtEmailLogToOSDate" Operator="DataTypeCheck" Type="Date" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblEmailLogSendResult" runat="server" Text="|EmailLogRemoveSendResult" /></td>
                <td><asp:DropDownList ID="ddlEmailLogSendResult" runat="server" /></td>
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
