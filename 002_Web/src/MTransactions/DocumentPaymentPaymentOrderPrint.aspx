<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MTransactions.DocumentPaymentPaymentOrderPrint" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucCalendar.ascx" TagName="wucCalendar" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <table>
            <tr>
                <td><asp:Label ID="lblPrint" runat="server" Text="|DocumentPaymentPaymentOrderPrintOptions" /></td>
                <td><asp:DropDownList ID="ddlPrintOptions" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblPrintReportName" runat="server" Text="|DocumentPaymentPaymentOrderPrintReportName" /></td>
                <td><asp:DropDownList ID="ddlPrintReportName" runat="server" /></td>
            </tr>
            <tr id="TRExpectedPaymentDate" runat="server">
                <td><asp:Label ID="lblExpectedPaymentDate" runat="server" Text="|DocumentPaymentPaymentOrderExpectedPaymentDate" /></td>
                <td>
                    <asp:TextBox ID="txtExpectedPaymentDate" runat="server" />
                    <uc:wucCalendar ID="wucCalendarExpectedPaymentDate" runat="server" ControlToUpdate="txtExpectedPaymentDate" />
                    <asp:CompareValidator ID="cvExpectedPaymentDate" runat="server" ControlToValidate="txtExpectedPaymentDate" Operator="DataTypeCheck" Type="Date" Display="Dynamic" Text="*" />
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
