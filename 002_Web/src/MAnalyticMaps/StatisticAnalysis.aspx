<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MAnalyticMaps.StatisticAnalysis" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucHelpList.ascx" TagName="wucHelpList" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucCalendar.ascx" TagName="wucCalendar" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server">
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
                            <asp:CompareValidator ID="cvFromDate" runat="server" ControlToValidate="txtFromDate" Operator="DataTypeCheck" Type="Date" EnableClientScript="false" Display="Dynamic" Text="*" />
                            <asp:RequiredFieldValidator ID="rfvFromDate" runat="server" ControlToValidate="txtFromDate" EnableClientScript="false" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblToDate" runat="server" Text="|ReportToDate" /></td>
                        <td>
                            <asp:TextBox ID="txtToDate" runat="server" />
                            <uc:wucCalendar ID="wucCalendar2" runat="server" ControlToUpdate="txtToDate" />
                            <asp:CompareValidator ID="cvToDate" runat="server" ControlToValidate="txtToDate" Operator="DataTypeCheck" Type="Date" EnableClientScript="false" Display="Dynamic" Text="*" />
                            <asp:RequiredFieldValidator ID="rfvToDate" runat="server" ControlToValidate="txtToDate" EnableClientScript="false" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblFromCode" runat="server" Text="|StatisticAnalysisServiceZoneFromCode" /></td>
                        <td>
                            <asp:TextBox ID="txtFromServiceZoneCode" runat="server" />
                            <uc:wucHelpList ID="wucHLFromServiceZoneCode" runat="server" HelpWindowID="fileServiceZones" UpdateTextbox="txtFromServiceZoneCode" UpdateField="Code" />
                            <asp:RegularExpressionValidator ID="revFromServiceZoneCode" runat="server" ControlToValidate="txtFromServiceZoneCode" ValidationExpression="^\d*$" EnableClientScript="false" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblTo" runat="server" Text="|StatisticAnalysisServiceZoneToCode" /></td>
                        <td>
                            <asp:TextBox ID="txtToServiceZoneCode" runat="server" />
                            <uc:wucHelpList ID="wucHLToServiceZoneCode" runat="server" HelpWindowID="fileServiceZones" UpdateTextbox="txtToServiceZoneCode" UpdateField="Code" />
                            <asp:RegularExpressionValidator ID="revToServiceZoneCode" runat="server" ControlToValidate="txtToServiceZoneCode" ValidationExpression="^\d*$" EnableClientScript="false" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblTotalByMeals" runat="server" Text="|StatisticAnalysisTotalByMeals" /></td>
                        <td>
                            <asp:CheckBox ID="cbTotalByMeals" runat="server" AutoPostBack="true" OnCheckedChanged="cbTotalByMeals_CheckedChanged" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblShowByHours" runat="server" Text="|StatisticAnalysisShowByHours" /></td>
                        <td>
                            <asp:CheckBox ID="cbShowByHours" runat="server" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblIncludeTaxes" runat="server" Text="|StatisticAnalysisIncludeTaxes" /></td>
                        <td>
                            <asp:CheckBox ID="cbIncludeTaxes" runat="server" />
                        </td>
                    </tr>
                    <tr id="TRPMSInterface" runat="server">
                        <td><asp:Label ID="lblPMSInterface" runat="server" Text="|StatisticAnalysisPMSInterface" /></td>
                        <td>
                            <asp:DropDownList ID="ddlPMSInterface" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlPMSInterface_SelectedIndexChanged" />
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
                <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
                <div class="cButtons">
                    <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
                    <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" />
                </div>
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
