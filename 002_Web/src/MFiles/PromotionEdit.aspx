<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.PromotionEdit" %>
<%@ Register Src="../WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="../WebUserControls/wucCalendar.ascx" TagName="wucCalendar" TagPrefix="uc" %>
<%@ Register Src="../WebUserControls/wucHelpList.ascx" TagName="wucHelpList" TagPrefix="uc" %>
<%@ Register Src="../WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
<%@ Register Src="../WebUserControls/wucNumericUpDown.ascx" TagName="wucNumericUpDown" TagPrefix="uc" %>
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
                <td><asp:Label ID="lblIsActive" runat="server" Text="|PromotionIsActive" /></td>
                <td><asp:CheckBox ID="cbIsActive" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblDesignation" runat="server" Text="|PromotionDesignation" /></td>
                <td>
                    <asp:TextBox ID="txtDesignation" runat="server" MaxLength="20" />
                    <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtDesignation" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblType" runat="server" Text="|PromotionType" /></td>
                <td><asp:DropDownList ID="ddlType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlType_SelectedIndexChanged" /></td>
            </tr>
            <tr id="TRPriceType" runat="server">
                <td><asp:Label ID="lblPriceType" runat="server" Text="|PromotionPriceType" /></td>
                <td><asp:DropDownList ID="ddlPriceType" runat="server" /></td>
            </tr>
            <tr id="TRDiscountPercentage" runat="server">
                <td><asp:Label ID="lblDiscountPercentage" runat="server" Text="|PromotionDiscountPercentage" /></td>
                <td>
                    <asp:TextBox ID="txtDiscountPercentage" runat="server" />
                    <uc:wucNumericUpDown ID="wucNUDDiscountPercentage" runat="server" ControlToUpdate="txtDiscountPercentage" MinimumValue="0" MaximumValue="100" />
                    <asp:RequiredFieldValidator ID="rfvDiscountPercentage" runat="server" ControlToValidate="txtDiscountPercentage" Display="Dynamic" Text="*" />
                    <asp:RegularExpressionValidator ID="revDiscountPercentage" runat="server" ControlToValidate="txtDiscountPercentage" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr id="TRDiscountFixedAmount" runat="server">
                <td><asp:Label ID="lblDiscountFixedAmount" runat="server" Text="|PromotionDiscountFixedAmount" /></td>
                <td>
                    <asp:TextBox ID="txtDiscountFixedAmount" runat="server" />
                    <asp:RequiredFieldValidator ID="rfvDiscountFixedAmount" runat="server" ControlToValidate="txtDiscountFixedAmount" Display="Dynamic" Text="*" />
                    <asp:RegularExpressionValidator ID="revDiscountFixedAmount" runat="server" ControlToValidate="txtDiscountFixedAmount" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr id="TRTakeX" runat="server">
                <td><asp:Label ID="lblTakeX" runat="server" Text="|PromotionTakeX" /></td>
                <td>
                    <asp:TextBox ID="txtTakeX" runat="server" />
                    <uc:wucNumericUpDown ID="WucNumericUpDown1" runat="server" ControlToUpdate="txtTakeX" MinimumValue="0" MaximumValue="255" />
                    <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtTakeX" Display="Dynamic" Text="*" />
                    <asp:CompareValidator ID="CompareValidator3" runat="server" ControlToValidate="txtTakeX" Operator="DataTypeCheck" Type="Integer" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr id="TRPayY" runat="server">
                <td><asp:Label ID="lblPayY" runat="server" Text="|PromotionPayY" /></td>
                <td>
                    <asp:TextBox ID="txtPayY" runat="server" />
                    <uc:wucNumericUpDown ID="WucNumericUpDown2" runat="server" ControlToUpdate="txtPayY" MinimumValue="0" MaximumValue="255" />
                    <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtPayY" Display="Dynamic" Text="*" />
                    <asp:CompareValidator ID="CompareValidator4" runat="server" ControlToValidate="txtPayY" Operator="DataTypeCheck" Type="Integer" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr id="TRPrice" runat="server">
                <td><asp:Label ID="lblPrice" runat="server" Text="|PromotionPrice" /></td>
                <td>
                    <asp:TextBox ID="txtPrice" runat="server" />
                    <asp:RequiredFieldValidator ID="rfvPrice" runat="server" ControlToValidate="txtPrice" Display="Dynamic" Text="*" />
                    <asp:RegularExpressionValidator ID="revPrice" runat="server" ControlToValidate="txtPrice" Display="Dynamic" Text="*" />
                    <asp:DropDownList ID="ddlPriceIncludeTax" runat="server">
                        <asp:ListItem Value="1" Text="|PromotionPriceIncludedTaxes" />
                        <asp:ListItem Value="0" Text="|PromotionPriceExcludedTaxes" />
                    </asp:DropDownList>
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblDateBegin" runat="server" Text="|PromotionDateBegin" /></td>
                <td>
                    <asp:TextBox ID="txtDateBegin" runat="server" />
                    <uc:wucCalendar ID="wucCalendar1" runat="server" ControlToUpdate="txtDateBegin" />
                    <asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="txtDateBegin" Operator="DataTypeCheck" Type="Date" Display="Dynamic" Text="*" />
                    <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="txtDateBegin" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblDateEnd" runat="server" Text="|PromotionDateEnd" /></td>
                <td>
                    <asp:TextBox ID="txtDateEnd" runat="server" />
                    <uc:wucCalendar ID="wucCalendar2" runat="server" ControlToUpdate="txtDateEnd" />
                    <asp:CompareValidator ID="CompareValidator2" runat="server" ControlToValidate="txtDateEnd" Operator="DataTypeCheck" Type="Date" Display="Dynamic" Text="*" />
                    <asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="txtDateEnd" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblDayOfMonthBegin" runat="server" Text="|PromotionDayOfMonthBegin" /></td>
                <td><asp:DropDownList ID="ddlDayOfMonthBegin" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblDayOfMonthEnd" runat="server" Text="|PromotionDayOfMonthEnd" /></td>
                <td><asp:DropDownList ID="ddlDayOfMonthEnd" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblHourBegin" runat="server" Text="|PromotionHourBegin" /></td>
                <td>
                    <asp:TextBox ID="txtHourBegin" runat="server" MaxLength="5" />
                    <asp:RegularExpressionValidator ID="revHourBegin" runat="server" ControlToValidate="txtHourBegin" ValidationExpression="^([01][0-9]|2[0-3]):[0-5][0-9]$" Display="Dynamic" Text="*" />
                    <asp:Label ID="lblHourBeginInfo" runat="server" Text="hh:mm" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblHourEnd" runat="server" Text="|PromotionHourEnd" /></td>
                <td>
                    <asp:TextBox ID="txtHourEnd" runat="server" MaxLength="5" />
                    <asp:RegularExpressionValidator ID="revHourEnd" runat="server" ControlToValidate="txtHourEnd" ValidationExpression="^([01][0-9]|2[0-3]):[0-5][0-9]$" Display="Dynamic" Text="*" />
                    <asp:Label ID="lblHourEndInfo" runat="server" Text="hh:mm" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblPromotionWeekDays" runat="server" Text="|PromotionWeekDays" /></td>
                <td><asp:CheckBox ID="cbWeekDayMonday" runat="server" Text="|PromotionWeekDayMonday" /> <asp:CheckBox ID="cbWeekDayTuesday" runat="server" Text="|PromotionWeekDayTuesday" /> <asp:CheckBox ID="cbWeekDayWednesday" runat="server" Text="|PromotionWeekDayWednesday" /> <asp:CheckBox ID="cbWeekDayThursday" runat="server" Text="|PromotionWeekDayThursday" /> <asp:CheckBox ID="cbWeekDayFriday" runat="server" Text="|PromotionWeekDayFriday" /> <asp:CheckBox ID="cbWeekDaySaturday" runat="server" Text="|PromotionWeekDaySaturday" /> <asp:CheckBox ID="cbWeekDaySunday" runat="server" Text="|PromotionWeekDaySunday" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblServiceZoneFromCode" runat="server" Text="|PromotionServiceZoneFromCode" /></td>
                <td>
                    <asp:TextBox ID="txtServiceZoneFromCode" runat="server" />
                    <uc:wucHelpList ID="wucHLServiceZoneFromCode" runat="server" HelpWindowID="fileServiceZones" UpdateTextbox="txtServiceZoneFromCode" UpdateField="Code" />
                    <asp:RangeValidator ID="rvServiceZoneFromCode" runat="server" ControlToValidate="txtServiceZoneFromCode" Type="Integer" MinimumValue="0" MaximumValue="2147483647" Display="Dynamic" Text="*" />
                    <asp:Label ID="lblTo" runat="server" Text="|PromotionServiceZoneToCode" />
                    <asp:TextBox ID="txtServiceZoneToCode" runat="server" />
                    <uc:wucHelpList ID="wucHLServiceZoneToCode" runat="server" HelpWindowID="fileServiceZones" UpdateTextbox="txtServiceZoneToCode" UpdateField="Code" />
                    <asp:RangeValidator ID="rvServiceZoneToCode" runat="server" ControlToValidate="txtServiceZoneToCode" Type="Integer" MinimumValue="0" MaximumValue="2147483647" Display="Dynamic" Text="*" />
                </td>
            </tr>
        </table>
        <asp:UpdatePanel ID="UpdatePanel3" runat="server">
            <ContentTemplate>
                <div class="cButtons">
                    <uc:wucButton ID="wucButtonArticles" Text="|PromotionButtonArticles" runat="server" />
                    <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
                    <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" />
                </div>
                <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
