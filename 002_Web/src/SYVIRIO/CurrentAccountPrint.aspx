<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.SYVIRIO.CurrentAccountPrint" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucCalendar.ascx" TagName="wucCalendar" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucFileList.ascx" TagName="wucFileList" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:UpdateProgress ID="UpdateProgress1" runat="server">
            <ProgressTemplate><img id="AjaxProgress" runat="server" alt="" /></ProgressTemplate>
        </asp:UpdateProgress>
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <table>
                    <tr>
                        <td><asp:Label ID="lblFromDateFilter" runat="server" Text="|DocumentSelectionSearchFromDate" /></td>
                        <td><asp:TextBox ID="txtFromDateFilter" runat="server" /><asp:RequiredFieldValidator ID="rfvFromDateFilter" runat="server" ControlToValidate="txtFromDateFilter" Text="*" Display="Dynamic" /> <uc:wucCalendar ID="wucCalendarFromDateFilter" runat="server" ControlToUpdate="txtFromDateFilter" /></td>
                        <td><asp:Label ID="lblToDateFilter" runat="server" Text="|DocumentSelectionSearchToDate" /></td>
                        <td><asp:TextBox ID="txtToDateFilter" runat="server" /><asp:RequiredFieldValidator ID="rfvToDateFilter" runat="server" ControlToValidate="txtToDateFilter" Text="*" Display="Dynamic" /> <uc:wucCalendar ID="wucCalendarToDateFilter" runat="server" ControlToUpdate="txtToDateFilter" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblTaxPayerIDFilter" runat="server" Text="|MWIDocumentIssueTaxPayerID" /></td>
                        <td><asp:TextBox ID="txtTaxPayerIDFilter" runat="server" /><asp:RequiredFieldValidator ID="rfvTaxPayerIDFilter" runat="server" ControlToValidate="txtTaxPayerIDFilter" Text="*" Display="Dynamic" /></td>
                        <td colspan="2"><uc:wucButton ID="wucSeeStatement" runat="server" /></td>
                    </tr>
                </table>
                <uc:wucFileList ID="wucFileList1" runat="server" />
                <table>
                    <tr>
                        <td><asp:Label ID="lblBalance" runat="server" Text="|MWICurrentAccountBalance" /></td>
                        <td><asp:TextBox ID="txtBalance" runat="server" ReadOnly="true" /></td>
                    </tr>
                </table>
                <uc:wucButton ID="wucPrintStatement" runat="server" />
                <uc:wucButton ID="wucExportToExcel" runat="server" />
                <uc:wucButton ID="wucButtonExit" runat="server" />
                <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
                <asp:LinkButton ID="lbRefresh" runat="server" OnClick="lbRefresh_Click" style="display:none" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
