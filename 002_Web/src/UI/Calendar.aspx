<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.UI.Calendar" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:DropDownList ID="ddlMonth" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlMonth_SelectedIndexChanged">
            <asp:ListItem Value="1" Text="|MonthJanuary" />
            <asp:ListItem Value="2" Text="|MonthFebruary" />
            <asp:ListItem Value="3" Text="|MonthMarch" />
            <asp:ListItem Value="4" Text="|MonthApril" />
            <asp:ListItem Value="5" Text="|MonthMay" />
            <asp:ListItem Value="6" Text="|MonthJune" />
            <asp:ListItem Value="7" Text="|MonthJuly" />
            <asp:ListItem Value="8" Text="|MonthAugust" />
            <asp:ListItem Value="9" Text="|MonthSeptember" />
            <asp:ListItem Value="10" Text="|MonthOctober" />
            <asp:ListItem Value="11" Text="|MonthNovember" />
            <asp:ListItem Value="12" Text="|MonthDecember" />
        </asp:DropDownList>
        <asp:DropDownList ID="ddlYear" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlYear_SelectedIndexChanged" />
        <uc:wucButton ID="wucButtonPreviousMonth" runat="server" />
        <table id="TABLECalendar" runat="server" class="cCalendar">
            <tr>
                <th><asp:Label ID="lblDoW1" runat="server" Text="|CalendarMondaySmall" /></th>
                <th><asp:Label ID="lblDoW2" runat="server" Text="|CalendarTuesdaySmall" /></th>
                <th><asp:Label ID="lblDoW3" runat="server" Text="|CalendarWednesdaySmall" /></th>
                <th><asp:Label ID="lblDoW4" runat="server" Text="|CalendarThursdaySmall" /></th>
                <th><asp:Label ID="lblDoW5" runat="server" Text="|CalendarFridaySmall" /></th>
                <th><asp:Label ID="lblDoW6" runat="server" Text="|CalendarSaturdaySmall" /></th>
                <th><asp:Label ID="lblDoW7" runat="server" Text="|CalendarSundaySmall" /></th>
            </tr>
        </table>
        <uc:wucButton ID="wucButtonNextMonth" runat="server" />
        <uc:wucButton ID="wucButtonClose" runat="server" />
        <asp:TextBox ID="txtSelectedDate" runat="server" style="display:none" />
        <asp:LinkButton ID="lbSelectDate" runat="server" OnClick="lbSelectDate_Click" style="display:none" />
    </form>
</body>
</html>
