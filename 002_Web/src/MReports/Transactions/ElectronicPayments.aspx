<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MReports.Transactions.ElectronicPayments" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucCalendar.ascx" TagName="wucCalendar" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta http-equiv="X-UA-Compatible" content="IE=edge" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:UpdateProgress ID="UpdateProgress1" runat="server">
            <ProgressTemplate><img id="AjaxProgress" runat="server" alt="" /></ProgressTemplate>
        </asp:UpdateProgress>
        <asp:Panel ID="panelFormFields" runat="server">
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <table>
                    <tr>
                        <td><asp:Label ID="lblFromDate" runat="server" Text="|ReportFromDate" /></td>
                        <td>
                            <asp:TextBox ID="txtFromDate" runat="server" />
                            <uc:wucCalendar ID="wucCalendar1" runat="server" ControlToUpdate="txtFromDate" />
                            <asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="txtFromDate" Operator="DataTypeCheck" Type="Date" EnableClientScript="false" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblToDate" runat="server" Text="|ReportToDate" /></td>
                        <td>
                            <asp:TextBox ID="txtToDate" runat="server" />
                            <uc:wucCalendar ID="wucCalendar2" runat="server" ControlToUpdate="txtToDate" />
                            <asp:CompareValidator ID="CompareValidator2" runat="server" ControlToValidate="txtToDate" Operator="DataTypeCheck" Type="Date" EnableClientScript="false" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblDocumentTypes" runat="server" Text="|ReportDocumentTypes" /></td>
                        <td>
                            <select id="ddlDocumentType" runat="server" multiple="true"></select>
                            <asp:CustomValidator ID="cvDocumentTypes" runat="server" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblType" runat="server" Text="|DocumentIssueInfoElectronicPaymentType" /></td>
                        <td>
                            <asp:DropDownList ID="ddlType" runat="server" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblResultStatus" runat="server" Text="|ElectronicPaymentResultStatus" /></td>
                        <td>
                            <asp:DropDownList ID="ddlResultStatus" runat="server" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblSendTo" runat="server" Text="|ReportSendTo" /></td>
                        <td>
                            <asp:DropDownList ID="ddlSendTo" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlSendTo_SelectedIndexChanged" />
                        </td>
                    </tr>
                    <tr id="exportRow" runat="server">
                        <td><asp:Label ID="lblDocType" runat="server" Text="|ReportDocumentFormat" /></td>
                        <td>
                            <asp:DropDownList ID="ddlDocType" runat="server">
                                <asp:ListItem Value="0" Text="|ReportDocumentFormatPdf" />
                                <asp:ListItem Value="1" Text="|ReportDocumentFormatXls" />
                                <asp:ListItem Value="2" Text="|ReportDocumentFormatRtf" />
                                <asp:ListItem Value="3" Text="|ReportDocumentFormatCSV" />
                            </asp:DropDownList>
                        </td>
                    </tr>
                    <tr id="customReportRow" runat="server">
                        <td><asp:Label ID="lblCustomReport" runat="server" Text="|ReportTemplateType" /></td>
                        <td>
                            <asp:DropDownList ID="ddlCustomReport" runat="server">
                                <asp:ListItem Value="0" Text="|ReportTemplateTypeInternal" />
                                <asp:ListItem Value="1" Text="|ReportTemplateTypeCustom" />
                            </asp:DropDownList>
                        </td>
                    </tr>
                </table>
            </ContentTemplate>
        </asp:UpdatePanel>
        </asp:Panel>
        <asp:UpdatePanel ID="UpdatePanel2" runat="server">
            <ContentTemplate>
                <uc:wucButton ID="wucButtonConfirm" runat="server" />
                <uc:wucButton ID="wucButtonCancel" runat="server" />
                <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
