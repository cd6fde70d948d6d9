<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MReports.Files.DiscountPolicy" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucNumericUpDown.ascx" TagName="wucNumericUpDown" TagPrefix="uc" %>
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
                        <td><asp:Label ID="lblFromEntityCode" runat="server" Text="|ReportDiscountPolicyEntityFromLevel" /></td>
                        <td>
                            <asp:TextBox ID="txtEntityFromCode" runat="server" />
                            <uc:wucNumericUpDown ID="wucNUDEntityFromDiscountLevel" runat="server" ControlToUpdate="txtEntityFromCode" MinimumValue="0" />
                            <asp:RangeValidator ID="rvEntityFromDiscountLevel" runat="server" ControlToValidate="txtEntityFromCode" Type="Integer" MinimumValue="0" MaximumValue="255" EnableClientScript="false" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblTo" runat="server" Text="|ReportToEntityDiscountLevel" /></td>
                        <td>
                            <asp:TextBox ID="txtEntityToCode" runat="server" />
                            <uc:wucNumericUpDown ID="wucNUDEntityToDiscountLevel" runat="server" ControlToUpdate="txtEntityToCode" MinimumValue="0" />
                            <asp:RangeValidator ID="rvEntityToDiscountLevel" runat="server" ControlToValidate="txtEntityToCode" Type="Integer" MinimumValue="0" MaximumValue="255" EnableClientScript="false" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblFromArticleCode" runat="server" Text="|ReportDiscountPolicyArticleFromLevel" /></td>
                        <td>
                            <asp:TextBox ID="txtArticleFromCode" runat="server" />
                            <uc:wucNumericUpDown ID="wucNUDArticleFromDiscountLevel" runat="server" ControlToUpdate="txtArticleFromCode" MinimumValue="0" />
                            <asp:RangeValidator ID="rvArticleFromDiscountLevel" runat="server" ControlToValidate="txtArticleFromCode" Type="Integer" MinimumValue="0" MaximumValue="255" EnableClientScript="false" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="Label1" runat="server" Text="|ReportToArticleDiscountLevel" /></td>
                        <td>
                            <asp:TextBox ID="txtArticleToCode" runat="server" />
                            <uc:wucNumericUpDown ID="wucNUDArticleToDiscountLevel" runat="server" ControlToUpdate="txtArticleToCode" MinimumValue="0" />
                            <asp:RangeValidator ID="rvArticleToDiscountLevel" runat="server" ControlToValidate="txtArticleToCode" Type="Integer" MinimumValue="0" MaximumValue="255" EnableClientScript="false" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblDiscountType" runat="server" Text="|DiscountPolicyType" /></td>
                        <td>
                            <asp:DropDownList ID="ddlDiscountType" runat="server">
                                <asp:ListItem Value="3" Text="|ReportDiscountPolicyTypeAll" />
                                <asp:ListItem Value="0" Text="|DiscountPolicyTypeFixed" />
                                <asp:ListItem Value="1" Text="|DiscountPolicyTypeQuantityRappel" />
                                <asp:ListItem Value="2" Text="|DiscountPolicyTypeValueRappel" />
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
                        <td>
                            <asp:DropDownList ID="ddlSendTo" runat="server" AutoPostBack="true" />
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
                <uc:wucButton ID="wucButtonConfirm" runat="server" />
                <uc:wucButton ID="wucButtonCancel" runat="server" />
                <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
