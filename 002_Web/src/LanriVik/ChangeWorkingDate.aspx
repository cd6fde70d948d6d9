<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.LanriVik.ChangeWorkingDate" %>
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
        <div id="DIVAjaxPanel" runat="server" class="cAjaxPanel" style="display:none"><img id="AjaxProgress" runat="server" alt="" /></div>
        <table>
            <tr>
                <td><asp:Label ID="lblWorkingDate" runat="server" Text="|UtilsChangeWorkingDate" /></td>
                <td>
                    <asp:TextBox ID="txtWorkingDate" runat="server" MaxLength="10" />
                    <uc:wucCalendar ID="wucCalendarWorkingDate" runat="server" ControlToUpdate="txtWorkingDate" />
                    <asp:CompareValidator ID="cvWorkingDate" runat="server" ControlToValidate="txtWorkingDate" Operator="DataTypeCheck" Type="Date" Display="Dynamic" Text="*" />
                </td>
            </tr>
        </table>
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
        <div class="cButtons">
            <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
            <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" />
        </div>
        <asp:LinkButton ID="lbConfirmChangeWorkingDate" runat="server" OnClick="lbConfirmChangeWorkingDate_Click" style="display:none" />
    </form>
</body>
</html>
