<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.LanriVik.DigitalArchiveDetailsDelete" %>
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
                <td><asp:Label ID="lblDigitalArchiveDeleteFromDate" runat="server" Text="|DigitalArchiveDeleteFromDate" /></td>
                <td>
                    <asp:TextBox ID="txtDigitalArchiveDeleteFromDate" runat="server" MaxLength="10" />
                    <uc:wucCalendar ID="wucCalendar1" runat="server" ControlToUpdate="txtDigitalArchiveDeleteFromDate" />
                    <asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="txtDigitalArchiveDeleteFromDate" Operator="DataTypeCheck" Type="Date" Display="Dynamic" Text="*" />
                    <asp:RequiredFieldValidator ID="rvFromDate" runat="server" ControlToValidate="txtDigitalArchiveDeleteFromDate" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblDigitalArchiveDeleteToDate" runat="server" Text="|DigitalArchiveDeleteToDate" /></td>
                <td>
                    <asp:TextBox ID="txtDigitalArchiveDeleteToDate" runat="server" MaxLength="10" />
                    <uc:wucCalendar ID="wucCalendar2" runat="server" ControlToUpdate="txtDigitalArchiveDeleteToDate" />
                    <asp:CompareValidator ID="CompareValidator2" runat="server" ControlToValidate="txtDigitalArchiveDeleteToDate" Operator="DataTypeCheck" Type="Date" Display="Dynamic" Text="*" />
                    <asp:RequiredFieldValidator ID="rvToDate" runat="server" ControlToValidate="txtDigitalArchiveDeleteToDate" Display="Dynamic" Text="*" />
                </td>
            </tr>
        </table>
        <div class="cButtons">
            <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
            <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" CausesValidation="false" />
        </div>
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
        <asp:LinkButton ID="lbConfirmDelete" runat="server" OnClick="lbConfirmDelete_Click" style="display:none" />
    </form>
</body>
</html>
