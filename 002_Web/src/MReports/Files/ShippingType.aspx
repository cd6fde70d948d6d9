<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MReports.Files.ShippingType" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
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
                        <td><asp:Label ID="lblFromCode" runat="server" Text="|ReportShippingTypeFromCode" /></td>
                        <td>
                            <asp:TextBox ID="txtShippingTypeFromCode" runat="server" />
                            <uc:wucHelpList ID="wucShippingTypeHelpListFromCode" runat="server" HelpWindowID="fileShippingTypes" UpdateTextbox="txtShippingTypeFromCode" UpdateField="ShippingTypeCode" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblTo" runat="server" Text="|ReportShippingTypeToCode" /></td>
                        <td>
                            <asp:TextBox ID="txtShippingTypeToCode" runat="server" />
                            <uc:wucHelpList ID="wucShippingTypeHelpListToCode" runat="server" HelpWindowID="fileShippingTypes" UpdateTextbox="txtShippingTypeToCode" UpdateField="ShippingTypeCode" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblOrderBy" runat="server" Text="|ReportOrderBy" /></td>
                        <td>
                            <asp:DropDownList ID="ddlOrder" runat="server">
                                <asp:ListItem Value="0" Text="|ReportOrderByCode" />
                                <asp:ListItem Value="1" Text="|ReportOrderByDesignation" />
                            </asp:DropDownList>
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblShow" runat="server" Text="|ReportShow" /></td>
                        <td>
                            <asp:DropDownList ID="ddlShow" runat="server">
                                <asp:ListItem Value="0" Text="|ReportActiveShow" />
                                <asp:ListItem Value="1" Text="|ReportInactiveShow" />
                                <asp:ListItem Value="2" Text="|ReportBothShow" Selected="True" />
                            </asp:DropDownList>
                        </td>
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
