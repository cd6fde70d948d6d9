<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.UserGroupEdit" %>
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
                <td><asp:Label ID="lblIsActive" runat="server" Text="|UserGroupIsActive" /></td>
                <td><asp:CheckBox ID="cbIsActive" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblDesignation" runat="server" Text="|UserGroupDesignation" /></td>
                <td>
                    <asp:TextBox ID="txtDesignation" runat="server" MaxLength="40" />
                    <asp:RequiredFieldValidator ID="rfvDesignation" runat="server" ControlToValidate="txtDesignation" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblType" runat="server" Text="|UserGroupType" /></td>
                <td><asp:DropDownList ID="ddlType" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblMaximumLoginAttempts" runat="server" Text="|UserGroupMaximumLoginAttempts" /></td>
                <td>
                    <asp:TextBox ID="txtMaximumLoginAttempts" runat="server" MaxLength="3" />
                    <asp:RequiredFieldValidator ID="rfvMaximumLoginAttempts" runat="server" ControlToValidate="txtMaximumLoginAttempts" Display="Dynamic" Text="*" />
                    <asp:RangeValidator ID="rvMaximumLoginAttempts" runat="server" ControlToValidate="txtMaximumLoginAttempts" Type="Integer" MinimumValue="0" MaximumValue="255" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblMaximumConcurrentLogin" runat="server" Text="|UserGroupMaximumConcurrentLogin" /></td>
                <td>
                    <asp:TextBox ID="txtMaximumConcurrentLogin" runat="server" MaxLength="3" />
                    <asp:RequiredFieldValidator ID="rfvMaximumConcurrentLogin" runat="server" ControlToValidate="txtMaximumConcurrentLogin" Display="Dynamic" Text="*" />
                    <asp:RangeValidator ID="rvMaximumConcurrentLogin" runat="server" ControlToValidate="txtMaximumConcurrentLogin" Type="Integer" MinimumValue="0" MaximumValue="255" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblMinutesToDeleteIdleUsers" runat="server" Text="|UserGroupMinutesToDeleteIdleUsers" /></td>
                <td>
                    <asp:TextBox ID="txtMinutesToDeleteIdleUsers" runat="server" />
                    <asp:RequiredFieldValidator ID="rfvMinutesToDeleteIdleUsers" runat="server" ControlToValidate="txtMinutesToDeleteIdleUsers" Display="Dynamic" Text="*" />
                    <asp:RangeValidator ID="rvMinutesToDeleteIdleUsers" runat="server" ControlToValidate="txtMinutesToDeleteIdleUsers" Type="Integer" MinimumValue="0" MaximumValue="2147483647" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblPasswordExpirationDays" runat="server" Text="|UserGroupPasswordExpirationDays" /></td>
                <td>
                    <asp:TextBox ID="txtPasswordExpirationDays" runat="server" />
                    <asp:RangeValidator ID="rvPasswordExpirationDays" runat="server" ControlToValidate="txtPasswordExpirationDays" Type="Integer" MinimumValue="0" MaximumValue="2147483647" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblEmail" runat="server" Text="|UserGroupEmail" /></td>
                <td><asp:TextBox ID="txtEmail" runat="server" MaxLength="200" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblGDPRCanAccessPersonalInformation" runat="server" Text="|UserGroupGDPRCanAccessPersonalInformation" /></td>
                <td><asp:CheckBox ID="cbGDPRCanAccessPersonalInformation" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblWSCanCreateDocuments" runat="server" Text="|UserGroupWSCanCreateDocuments" /></td>
                <td><asp:CheckBox ID="cbWSCanCreateDocuments" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblWSCanCreateEntities" runat="server" Text="|UserGroupWSCanCreateEntities" /></td>
                <td><asp:CheckBox ID="cbWSCanCreateEntities" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblWSCanCreateArticles" runat="server" Text="|UserGroupWSCanCreateArticles" /></td>
                <td><asp:CheckBox ID="cbWSCanCreateArticles" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblWeekDays" runat="server" Text="|UserGroupWeekDays" /></td>
                <td>
                    <asp:CheckBox ID="cbWeekDayMonday" runat="server" Text="|WeekDayMonday" />
                    <asp:CheckBox ID="cbWeekDayTuesday" runat="server" Text="|WeekDayTuesday" />
                    <asp:CheckBox ID="cbWeekDayWednesday" runat="server" Text="|WeekDayWednesday" />
                    <asp:CheckBox ID="cbWeekDayThursday" runat="server" Text="|WeekDayThursday" />
                    <asp:CheckBox ID="cbWeekDayFriday" runat="server" Text="|WeekDayFriday" />
                    <asp:CheckBox ID="cbWeekDaySaturday" runat="server" Text="|WeekDaySaturday" />
                    <asp:CheckBox ID="cbWeekDaySunday" runat="server" Text="|WeekDaySunday" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblHourBegin" runat="server" Text="|UserGroupHourBegin" /></td>
                <td>
                    <asp:TextBox ID="txtHourBegin" runat="server" MaxLength="5" />
                    <asp:RegularExpressionValidator ID="revHourBegin" runat="server" ControlToValidate="txtHourBegin" ValidationExpression="^([01][0-9]|2[0-3]):[0-5][0-9]$" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblHourEnd" runat="server" Text="|UserGroupHourEnd" /></td>
                <td>
                    <asp:TextBox ID="txtHourEnd" runat="server" MaxLength="5" />
                    <asp:RegularExpressionValidator ID="revHourEnd" runat="server" ControlToValidate="txtHourEnd" ValidationExpression="^([01][0-9]|2[0-3]):[0-5][0-9]$" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblDisconnectIfOutOfSchedule" runat="server" Text="|UserGroupDisconnectIfOutOfSchedule" /></td>
                <td><asp:CheckBox ID="cbDisconnectIfOutOfSchedule" runat="server" /></td>
            </tr>
        </table>
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
                <div class="cButtons">
                    <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
                    <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" />
                </div>
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
