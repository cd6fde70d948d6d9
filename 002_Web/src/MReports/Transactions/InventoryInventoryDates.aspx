<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MReports.Transactions.InventoryInventoryDates" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucCalendar.ascx" TagName="wucCalendar" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucHelpList.ascx" TagName="wucHelpList" TagPrefix="uc" %>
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
                        <td><asp:Label ID="lblInventoryDatesFromDate" runat="server" Text="|ReportFromInventoryDatesDate" /></td>
                        <td>
                            <asp:TextBox ID="txtInventoryDatesFromDate" runat="server" />
                            <uc:wucCalendar ID="wucCalendar1" runat="server" ControlToUpdate="txtInventoryDatesFromDate" />
                            <asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="txtInventoryDatesFromDate" Operator="DataTypeCheck" Type="Date" EnableClientScript="false" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblInventoryDatesToDate" runat="server" Text="|ReportToInventoryDatesDate" /></td>
                        <td>
                            <asp:TextBox ID="txtInventoryDatesToDate" runat="server" />
                            <uc:wucCalendar ID="wucCalendar2" runat="server" ControlToUpdate="txtInventoryDatesToDate" />
                            <asp:CompareValidator ID="CompareValidator2" runat="server" ControlToValidate="txtInventoryDatesToDate" Operator="DataTypeCheck" Type="Date" EnableClientScript="false" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblFromWarehouseCode" runat="server" Text="|ReportFromWarehouseCode" /></td>
                        <td>
                            <asp:TextBox ID="txtWarehouseFromCode" runat="server" />
                            <uc:wucHelpList ID="wucWarehouseHelpListFromCode" runat="server" HelpWindowID="fileWarehouses" UpdateTextbox="txtWarehouseFromCode" UpdateField="WarehouseCode" />
                            <asp:RangeValidator ID="rvWarehouseFromCode" runat="server" ControlToValidate="txtWarehouseFromCode" Type="Integer" MinimumValue="0" MaximumValue="9999" EnableClientScript="false" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblTo" runat="server" Text="|ReportToWarehouse" /></td>
                        <td>
                            <asp:TextBox ID="txtWarehouseToCode" runat="server" />
                            <uc:wucHelpList ID="wucWarehouseHelpListToCode" runat="server" HelpWindowID="fileWarehouses" UpdateTextbox="txtWarehouseToCode" UpdateField="WarehouseCode" />
                            <asp:RangeValidator ID="rvWarehouseToCode" runat="server" ControlToValidate="txtWarehouseToCode" Type="Integer" MinimumValue="0" MaximumValue="9999" EnableClientScript="false" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblUserFrom" runat="server" Text="|ReportUserFrom" /></td>
                        <td>
                            <asp:TextBox ID="txtUserFrom" runat="server" />
                            <uc:wucHelpList ID="wucUserHelpListFrom" runat="server" HelpWindowID="fileConfigurationUserAccount" UpdateTextbox="txtUserFrom" UpdateField="UserLogin" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblUserTo" runat="server" Text="|ReportToUser" /></td>
                        <td>
                            <asp:TextBox ID="txtUserTo" runat="server" />
                            <uc:wucHelpList ID="wucUserHelpListTo" runat="server" HelpWindowID="fileConfigurationUserAccount" UpdateTextbox="txtUserTo" UpdateField="UserLogin" />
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
