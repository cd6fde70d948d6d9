<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.IdiomEdit" %>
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
                <td><asp:Label ID="lblIsActive" runat="server" Text="|IdiomIsActive" /></td>
                <td><asp:CheckBox ID="cbIsActive" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblCode" runat="server" Text="|IdiomCode" /></td>
                <td><asp:TextBox ID="txtCode" runat="server" MaxLength="3" /><asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtCode" Text="*" Display="Dynamic" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblDesignation" runat="server" Text="|IdiomDesignation" /></td>
                <td><asp:TextBox ID="txtDesignation" runat="server" MaxLength="25" /><asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtDesignation" Text="*" Display="Dynamic" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblPicture" runat="server" Text="|IdiomPicture" /></td>
                <td><asp:FileUpload ID="fuPicture" runat="server" /></td>
            </tr>
            <tr id="TRPictureRemove" runat="server">
                <td><asp:Label ID="lblPictureRemove" runat="server" Text="|IdiomPictureRemove" /></td>
                <td><asp:CheckBox ID="cbPictureRemove" runat="server" /></td>
            </tr>
            <tr id="TRPicturePreview" runat="server">
                <td><asp:Label ID="lblPicturePreview" runat="server" Text="|IdiomPreviewPicture" /></td>
                <td><asp:ImageButton ID="ibImagePreview" runat="server" /></td>
            </tr>
            <tr id="TRWeekDayMonday" runat="server">
                <td><asp:Label ID="lblMonday" runat="server" Text="|WeekDayMonday" /></td>
                <td><asp:TextBox ID="txtWeekDayMonday" runat="server" MaxLength="20" /></td>
            </tr>
            <tr id="TRWeekDayTuesday" runat="server">
                <td><asp:Label ID="lblTuesday" runat="server" Text="|WeekDayTuesday" /></td>
                <td><asp:TextBox ID="txtWeekDayTuesday" runat="server" MaxLength="20" /></td>
            </tr>
            <tr id="TRWeekDayWednesday" runat="server">
                <td><asp:Label ID="lblWednesday" runat="server" Text="|WeekDayWednesday" /></td>
                <td><asp:TextBox ID="txtWeekDayWednesday" runat="server" MaxLength="20" /></td>
            </tr>
            <tr id="TRWeekDayThursday" runat="server">
                <td><asp:Label ID="lblThursday" runat="server" Text="|WeekDayThursday" /></td>
                <td><asp:TextBox ID="txtWeekDayThursday" runat="server" MaxLength="20" /></td>
            </tr>
            <tr id="TRWeekDayFriday" runat="server">
                <td><asp:Label ID="lblFriday" runat="server" Text="|WeekDayFriday" /></td>
                <td><asp:TextBox ID="txtWeekDayFriday" runat="server" MaxLength="20" /></td>
            </tr>
            <tr id="TRWeekDaySaturday" runat="server">
                <td><asp:Label ID="lblSaturday" runat="server" Text="|WeekDaySaturday" /></td>
                <td><asp:TextBox ID="txtWeekDaySaturday" runat="server" MaxLength="20" /></td>
            </tr>
            <tr id="TRWeekDaySunday" runat="server">
                <td><asp:Label ID="lblSunday" runat="server" Text="|WeekDaySunday" /></td>
                <td><asp:TextBox ID="txtWeekDaySunday" runat="server" MaxLength="20" /></td>
            </tr>
        </table>
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
        <div class="cButtons">
            <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
            <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" />
        </div>
    </form>
</body>
</html>
