<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MTransactions.EntitiesCurrentAccountPrint" %>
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
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <table>
                    <tr>
                        <td><asp:Label ID="lblFromDate" runat="server" Text="|ReportFromDate" /></td>
                        <td><asp:TextBox ID="txtFromDate" runat="server" /> <uc:wucCalendar ID="wucCalendar1" runat="server" ControlToUpdate="txtFromDate" /> <asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="txtFromDate" Operator="DataTypeCheck" Type="Date" Text="*" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblToDate" runat="server" Text="|ReportToDate" /></td>
                        <td><asp:TextBox ID="txtToDate" runat="server" /> <uc:wucCalendar ID="wucCalendar2" runat="server" ControlToUpdate="txtToDate" /> <asp:CompareValidator ID="CompareValidator2" runat="server" ControlToValidate="txtToDate" Operator="DataTypeCheck" Type="Date" Text="*" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblFromEntityCode" runat="server" Text="|ReportFromEntity" /></td>
                        <td>
                            <asp:TextBox ID="txtEntityFromCode" runat="server" />
                            <uc:wucHelpList ID="wucEntityHelpListFromCode" runat="server" HelpWindowID="fileEntity" UpdateTextbox="txtEntityFromCode" UpdateField="Code" />
                            <asp:RangeValidator ID="rvEntityFromCode" runat="server" ControlToValidate="txtEntityFromCode" Type="Integer" MinimumValue="0" MaximumValue="999999999" EnableClientScript="false" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblToEntityCode" runat="server" Text="|ReportToEntity" /></td>
                        <td>
                            <asp:TextBox ID="txtEntityToCode" runat="server" />
                            <uc:wucHelpList ID="wucEntityHelpListToCode" runat="server" HelpWindowID="fileEntity" UpdateTextbox="txtEntityToCode" UpdateField="Code" />
                            <asp:RangeValidator ID="rvEntityToCode" runat="server" ControlToValidate="txtEntityToCode" Type="Integer" MinimumValue="0" MaximumValue="999999999" EnableClientScript="false" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblEntityType" runat="server" Text="|ReportEntityType" /></td>
                        <td><asp:DropDownList ID="ddlEntityType" runat="server" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblDocumentShow" runat="server" Text="|ReportDocumentShow" /></td>
                        <td>
                            <asp:DropDownList ID="ddlDocumentShow" runat="server">
                                <asp:ListItem Value="0" Text="|EntityCurrentAccountEditDocumentsPayedStatusAll" />
                                <asp:ListItem Value="1" Text="|EntityCurrentAccountEditDocumentsPayedStatusNotPayed" />
                                <asp:ListItem Value="2" Text="|EntityCurrentAccountEditDocumentsPayedStatusPayed" />
                            </asp:DropDownList>
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblOnlyActive" runat="server" Text="|ReportOnlyActiveEntities" /></td>
                        <td><asp:CheckBox ID="cbOnlyActive" runat="server" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblSendTo" runat="server" Text="|ReportSendTo" /></td>
                        <td><asp:DropDownList ID="ddlSendTo" runat="server" AutoPostBack="true" /></td>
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
