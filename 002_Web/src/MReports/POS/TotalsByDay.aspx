<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MReports.POS.TotalsByDay" %>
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
        <asp:Panel ID="panelFormFields" runat="server">
            <asp:UpdatePanel ID="UpdatePanel1" runat="server">
                <ContentTemplate>
                    <table>
                        <tr>
                            <td><asp:Label ID="lblDate" runat="server" Text="|POSReportDate" /></td>
                            <td><asp:TextBox ID="txtDate" runat="server" /></td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="lblFromHour" runat="server" Text="|POSReportFromHour" /></td>
                            <td>
                                <asp:TextBox ID="txtFromHour" runat="server" AutoPostBack="true" OnTextChanged="txtFromHour_TextChanged" />
                                <asp:RegularExpressionValidator ID="revFromHour" runat="server" ControlToValidate="txtFromHour" ValidationExpression="^([01]\d|2[0-3]):[0-5]\d$" EnableClientScript="false" Display="Dynamic" Text="*" />
                                <asp:TextBox ID="txtToHour" runat="server" AutoPostBack="true" OnTextChanged="txtToHour_TextChanged" />
                                <asp:RegularExpressionValidator ID="revToHour" runat="server" ControlToValidate="txtToHour" ValidationExpression="^([01]\d|2[0-3]):[0-5]\d$" EnableClientScript="false" Display="Dynamic" Text="*" />
                            </td>
                        </tr>
                        <tr id="TRReportType" runat="server">
                            <td><asp:Label ID="Label1" runat="server" Text="|POSReportType" /></td>
                            <td>
                                <asp:DropDownList ID="ddlReportType" runat="server">
                                    <asp:ListItem Value="0" Text="|POSReportTypeTerminal" />
                                    <asp:ListItem Value="1" Text="|POSReportTypeServiceZone" />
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
                        <tr>
                            <td><asp:Label ID="lblSendTo" runat="server" Text="|ReportSendTo" /></td>
                            <td><asp:DropDownList ID="ddlSendTo" runat="server" /></td>
                        </tr>
                    </table>
                    <div id="TROnlySAFTDocuments" runat="server">
                        <asp:Label ID="lblOnlySAFTDocuments" runat="server" Text="|ReportOnlySAFTDocuments" />
                        <asp:CheckBox ID="cbOnlySAFTDocuments" runat="server" />
                    </div>
                    <asp:TextBox ID="txtDatePickerFormat" runat="server" style="display:none;" />
                    <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
                    <asp:LinkButton ID="lnkPrint" runat="server" OnClick="lnkPrint_Click"><asp:Label runat="server" Text="|ButtonConfirm" /></asp:LinkButton>
                    <asp:HiddenField ID="hfPrintingFromClientResult" runat="server" />
                    <asp:LinkButton ID="lbErrorPrintingFromClient" runat="server" OnClick="lbErrorPrintingFromClient_Click" style="display:none;" />
                </ContentTemplate>
            </asp:UpdatePanel>
        </asp:Panel>
        <div>
            <span id="ButtonKeyboard" runat="server"></span>
            <span id="ButtonCancel" runat="server"></span>
            <span id="ButtonConfirm" runat="server"></span>
        </div>
    </form>
</body>
</html>
