<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.LanriVik.EventLogDelete" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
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
                <td><asp:Label runat="server" Text="|EventLogRemoveFromOSDate" /></td>
                <td><asp:TextBox ID="txtEventLogFromOSDate" runat="server" /><asp:CompareValidator runat="server" ControlToValidate="txtEventLogFromOSDate" Operator="DataTypeCheck" Type="Date" Display="Dynamic" Text="*" /></td>
            </tr>
            <tr>
                <td><asp:Label runat="server" Text="|EventLogRemoveToOSDate" /></td>
                <td><asp:TextBox ID="txtEventLogToOSDate" runat="server" /><asp:CompareValidator runat="server" ControlToValidate="txtEventLogToOSDate" Operator="DataTypeCheck" Type="Date" Display="Dynamic" Text="*" /></td>
            </tr>
            <tr>
                <td><asp:Label runat="server" Text="|EventLogType" /></td>
                <td><asp:DropDownList ID="ddlEventLogType" runat="server" /></td>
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
