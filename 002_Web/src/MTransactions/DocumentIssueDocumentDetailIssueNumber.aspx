<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MTransactions.DocumentIssueDocumentDetailIssueNumber" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucCalendar.ascx" TagName="wucCalendar" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucNumericUpDown.ascx" TagName="wucNumericUpDown" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
          <asp:Label ID="lblIssueNumber" runat="server" Text="|DocumentIssueDocumentDetailIssueNumberIssueNumber" />
          <asp:TextBox ID="txtIssueNumber" runat="server" OnTextChanged="txtIssueNumber_TextChanged" AutoPostBack="true" />
          <asp:RequiredFieldValidator ID="rfvIssueNumber" runat="server" ControlToValidate="txtIssueNumber" Display="Dynamic" Text="*" />
          <asp:RegularExpressionValidator ID="revIssueNumber" runat="server" ControlToValidate="txtIssueNumber" Display="Dynamic" Text="*" />
          <table>
            <tr id="TRReturnWeekYear" runat="server"><td>
              <asp:Label ID="lblReturnWeekYear" runat="server" Text="|DocumentIssueDocumentDetailIssueNumberReturnWeekYear" />
              <asp:TextBox ID="txtReturnWeek" runat="server" />
              <uc:wucNumericUpDown ID="wucNUDReturnWeek" runat="server" ControlToUpdate="txtReturnWeek" />
              <asp:RequiredFieldValidator ID="rfvReturnWeek" runat="server" ControlToValidate="txtReturnWeek" Display="Dynamic" Text="*" />
              <asp:RangeValidator ID="rvReturnWeek" runat="server" ControlToValidate="txtReturnWeek" Type="Integer" MinimumValue="0" MaximumValue="2147483647" Display="Dynamic" Text="*" />
              <asp:TextBox ID="txtReturnYear" runat="server" />
              <uc:wucNumericUpDown ID="wucNUDReturnYear" runat="server" ControlToUpdate="txtReturnYear" />
              <uc:wucCalendar ID="wucCalendarReturnWeekYear" runat="server" ControlToUpdate="txtReturnYear" />
              <asp:RequiredFieldValidator ID="rfvReturnYear" runat="server" ControlToValidate="txtReturnYear" Display="Dynamic" Text="*" />
              <asp:RangeValidator ID="rvReturnYear" runat="server" ControlToValidate="txtReturnYear" Type="Integer" MinimumValue="0" MaximumValue="2147483647" Display="Dynamic" Text="*" />
            </td></tr>
          </table>
          <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
          <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" />
          <uc:wucButton ID="wucButtonClose" Text="|ButtonClose" runat="server" />
          <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
        </ContentTemplate></asp:UpdatePanel>
    </form>
</body>
</html>
