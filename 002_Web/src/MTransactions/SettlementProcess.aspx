<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MTransactions.SettlementProcess" %>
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
                <td><asp:Label ID="lblProcessingDate" runat="server" Text="|SettlementProcessProcessingDate" /></td>
                <td>
                    <asp:TextBox ID="txtProcessingDate" runat="server" />
                    <uc:wucCalendar ID="wucCalendarProcessingDate" runat="server" ControlToUpdate="txtProcessingDate" />
                    <asp:CompareValidator ID="cvProcessingDate" runat="server" ControlToValidate="txtProcessingDate" Operator="DataTypeCheck" Type="Date" Display="Dynamic" Text="*" />
                    <asp:RequiredFieldValidator ID="rfvProcessingDate" runat="server" ControlToValidate="txtProcessingDate" Display="Dynamic" Text="*" />
                </td>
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
