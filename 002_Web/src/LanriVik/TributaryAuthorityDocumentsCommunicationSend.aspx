<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.LanriVik.TributaryAuthorityDocumentsCommunicationSend" %>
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
                <td><asp:Label ID="lblFromDate" runat="server" Text="|TributaryAuthorityDocumentsCommunicationSendFromDate" /></td>
                <td>
                    <asp:TextBox ID="txtFromDate" runat="server" MaxLength="10" />
                    <uc:wucCalendar ID="wucCalendarFromDate" runat="server" ControlToUpdate="txtFromDate" />
                    <asp:CompareValidator ID="cvFromDate" runat="server" ControlToValidate="txtFromDate" Operator="DataTypeCheck" Type="Date" Display="Dynamic" Text="*" />
                    <asp:RequiredFieldValidator ID="rvFromDate" runat="server" ControlToValidate="txtFromDate" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblToDate" runat="server" Text="|TributaryAuthorityDocumentsCommunicationSendToDate" /></td>
                <td>
                    <asp:TextBox ID="txtToDate" runat="server" MaxLength="10" />
                    <uc:wucCalendar ID="wucCalendarToDate" runat="server" ControlToUpdate="txtToDate" />
                    <asp:CompareValidator ID="cvToDate" runat="server" ControlToValidate="txtToDate" Operator="DataTypeCheck" Type="Date" Display="Dynamic" Text="*" />
                    <asp:RequiredFieldValidator ID="rvToDate" runat="server" ControlToValidate="txtToDate" Display="Dynamic" Text="*" />
                </td>
            </tr>
        </table>
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
        <div class="cButtons">
            <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
            <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" CausesValidation="false" />
        </div>
        <asp:LinkButton ID="lbConfirmSendDocuments" runat="server" OnClick="lbConfirmSendDocuments_Click" style="display:none" />
    </form>
</body>
</html>
