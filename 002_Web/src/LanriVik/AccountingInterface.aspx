<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.LanriVik.AccountingInterface" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucCalendar.ascx" TagName="wucCalendar" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucHelpList.ascx" TagName="wucHelpList" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title></title>
</head>
<body>
    <form id="form2" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:UpdateProgress ID="UpdateProgress1" runat="server">
            <ProgressTemplate><img id="AjaxProgress" runat="server" alt="" /></ProgressTemplate>
        </asp:UpdateProgress>
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <table>
                    <tr>
                        <td><asp:Label ID="lblFromDate" runat="server" Text="|UtilsAccountingInterfaceExportFromDate" /></td>
                        <td>
                            <asp:TextBox ID="txtFromDate" runat="server" MaxLength="10" />
                            <uc:wucCalendar ID="wucCalendarFromDate" runat="server" ControlToUpdate="txtFromDate" />
                            <asp:CompareValidator ID="cvFromDate" runat="server" ControlToValidate="txtFromDate" Operator="DataTypeCheck" Type="Date" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblToDate" runat="server" Text="|UtilsAccountingInterfaceExportToDate" /></td>
                        <td>
                            <asp:TextBox ID="txtToDate" runat="server" MaxLength="10" />
                            <uc:wucCalendar ID="wucCalendarToDate" runat="server" ControlToUpdate="txtToDate" />
                            <asp:CompareValidator ID="cvToDate" runat="server" ControlToValidate="txtToDate" Operator="DataTypeCheck" Type="Date" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblFromDocumentTypeCode" runat="server" Text="|UtilsAccountingInterfaceExportFromDocumentTypeCode" /></td>
                        <td>
                            <asp:TextBox ID="txtDocumentTypeFromCode" runat="server" />
                            <uc:wucHelpList ID="wucDocumentTypeHelpListFromCode" runat="server" HelpWindowID="fileDocumentsType" UpdateTextbox="txtDocumentTypeFromCode" UpdateField="Code" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblToDocumentTypeCode" runat="server" Text="|UtilsAccountingInterfaceExportToDocumentTypeCode" /></td>
                        <td>
                            <asp:TextBox ID="txtDocumentTypeToCode" runat="server" />
                            <uc:wucHelpList ID="wucDocumentTypeHelpListToCode" runat="server" HelpWindowID="fileDocumentsType" UpdateTextbox="txtDocumentTypeToCode" UpdateField="Code" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblExportContent" runat="server" Text="|UtilsAccountingInterfaceExportContent" /></td>
                        <td><asp:DropDownList ID="ddlExportContent" runat="server" /></td>
                    </tr>
                </table>
                <div class="cButtons">
                    <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
                    <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" />
                </div>
                <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
                <asp:LinkButton ID="lbConfirmExportAccounting" runat="server" OnClick="lbConfirmExportAccounting_Click" style="display:none" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
