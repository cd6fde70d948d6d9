<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.AutomaticInventory" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title></title>
</head>
<body>
    <form id="form2" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <table>
            <tr>
                <td><asp:Label ID="lblIsActive" runat="server" Text="|AutomaticInventoryIsActive" /></td>
                <td><asp:CheckBox ID="cbIsActive" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblProcessType" runat="server" Text="|AutomaticInventoryType" /></td>
                <td><asp:DropDownList ID="ddlProcessType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlProcessType_SelectedIndexChanged" /></td>
            </tr>
            <tr id="TRProcessYearlyMonth" runat="server">
                <td><asp:Label ID="lblProcessYearlyMonth" runat="server" Text="|AutomaticInventoryTypeProcessYearlyMonth" /></td>
                <td>
                    <asp:DropDownList ID="ddlProcessYearlyMonth" runat="server">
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
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblProcessDayType" runat="server" Text="|AutomaticInventoryProcessDayType" /></td>
                <td><asp:DropDownList ID="ddlProcessDayType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlProcessDayType_SelectedIndexChanged" /></td>
            </tr>
            <tr id="TRProcessDayOfMonth" runat="server">
                <td><asp:Label ID="lblProcessDayOfMonth" runat="server" Text="|AutomaticInventoryProcessDayOfMonth" /></td>
                <td><asp:DropDownList ID="ddlProcessDayOfMonth" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblProcessTime" runat="server" Text="|AutomaticInventoryProcessTime" /></td>
                <td>
                    <asp:DropDownList ID="ddlProcessHour" runat="server" />
                    <asp:Label ID="lblHourSeparator" runat="server" Text=":" />
                    <asp:DropDownList ID="ddlProcessMinutes" runat="server" />
                </td>
            </tr>
            <tr id="TRCreateYearlyMonth" runat="server">
                <td><asp:Label ID="lblCreateYearlyMonth" runat="server" Text="|AutomaticInventoryTypeCreateYearlyMonth" /></td>
                <td>
                    <asp:DropDownList ID="ddlCreateYearlyMonth" runat="server">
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
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblCreateDayType" runat="server" Text="|AutomaticInventoryCreateDayType" /></td>
                <td><asp:DropDownList ID="ddlCreateDayType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlCreateDayType_SelectedIndexChanged" /></td>
            </tr>
            <tr id="TRCreateDayOfMonth" runat="server">
                <td><asp:Label ID="lblCreateDayOfMonth" runat="server" Text="|AutomaticInventoryCreateDayOfMonth" /></td>
                <td><asp:DropDownList ID="ddlCreateDayOfMonth" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblCreateTime" runat="server" Text="|AutomaticInventoryCreateTime" /></td>
                <td>
                    <asp:DropDownList ID="ddlCreateHour" runat="server" />
                    <asp:Label ID="Label1" runat="server" Text=":" />
                    <asp:DropDownList ID="ddlCreateMinutes" runat="server" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblUserAccount" runat="server" Text="|AutomaticInventoryUserAccount" /></td>
                <td>
                    <asp:TextBox ID="txtUserAccount" runat="server" />
                    <asp:RequiredFieldValidator ID="rfvUserAccount" runat="server" ControlToValidate="txtUserAccount" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblUserAccountPassword" runat="server" Text="|AutomaticInventoryUserAccountPassword" /></td>
                <td>
                    <asp:TextBox ID="txtUserAccountPassword" runat="server" TextMode="Password" />
                    <asp:CustomValidator ID="cvUserAccountPassword" runat="server" Display="Dynamic" Text="*" />
                </td>
            </tr>
        </table>
        <asp:UpdatePanel ID="UpdatePanel3" runat="server">
            <ContentTemplate>
                <div class="cButtons">
                    <uc:wucButton ID="wucButtonWarehouses" runat="server" Text="|AutomaticInventoryWarehouses" />
                    <uc:wucButton ID="wucButtonConfirm" runat="server" Text="|ButtonConfirm" />
                    <uc:wucButton ID="wucButtonCancel" runat="server" Text="|ButtonCancel" />
                </div>
                <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
