<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MReports.Files.SalesPersonComission" %>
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
                <asp:Panel ID="panelFormFields" runat="server">
                    <table>
                        <tr>
                            <td><asp:Label ID="lblFromDate" runat="server" Text="|ReportFromDate" /></td>
                            <td><asp:TextBox ID="txtFromDate" runat="server" /><uc:wucCalendar ID="wucCalendar1" runat="server" ControlToUpdate="txtFromDate" /><asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="txtFromDate" Operator="DataTypeCheck" Type="Date" Text="*" Display="Dynamic" /></td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="lblToDate" runat="server" Text="|ReportToDate" /></td>
                            <td><asp:TextBox ID="txtToDate" runat="server" /><uc:wucCalendar ID="wucCalendar2" runat="server" ControlToUpdate="txtToDate" /><asp:CompareValidator ID="CompareValidator2" runat="server" ControlToValidate="txtToDate" Operator="DataTypeCheck" Type="Date" Text="*" Display="Dynamic" /></td>
                        </tr>
                        <tr id="TRSalesPerson" runat="server">
                            <td><asp:Label ID="lblFromSalesPersonCode" runat="server" Text="|ReportFromSalesPersonCode" /></td>
                            <td><asp:TextBox ID="txtSalesPersonFromCode" runat="server" /><uc:wucHelpList ID="wucSalesPersonHelpListFromCode" runat="server" HelpWindowID="fileSalesPerson" UpdateTextbox="txtSalesPersonFromCode" UpdateField="SalesPersonCode" /></td>
                            <td><asp:Label ID="lblSalesPersonTo" runat="server" Text="|ReportToSalesPerson" /></td>
                            <td><asp:TextBox ID="txtSalesPersonToCode" runat="server" /><uc:wucHelpList ID="wucSalesPersonHelpListToCode" runat="server" HelpWindowID="fileSalesPerson" UpdateTextbox="txtSalesPersonToCode" UpdateField="SalesPersonCode" /></td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="lblDocumentTypes" runat="server" Text="|ReportDocumentTypes" /></td>
                            <td><select id="ddlDocumentType" runat="server" multiple="true"></select><asp:CustomValidator ID="cvDocumentTypes" runat="server" Text="*" Display="Dynamic" /></td>
                        </tr>
                        <tr id="TRCurrencyCode" runat="server">
                            <td><asp:Label ID="CurrenciesLabels" runat="server" Text="|ReportCurrencies" /></td>
                            <td><select id="ddlCurrencies" runat="server" multiple="true"></select><asp:CustomValidator ID="cvCurrencies" runat="server" Text="*" Display="Dynamic" /></td>
                        </tr>
                        <tr id="TRCurrencyToUse" runat="server">
                            <td><asp:Label ID="lblCurrencyToUse" runat="server" Text="|ReportCurrency" /></td>
                            <td><asp:DropDownList ID="ddlCurrencyToUse" runat="server" AutoPostBack="true"><asp:ListItem Value="0" Text="|ReportCurrencyLocal" /><asp:ListItem Value="1" Text="|IndicatorsByArticleCurrencyOther" /></asp:DropDownList></td>
                        </tr>
                        <tr id="TRCurrency" runat="server">
                            <td><asp:Label ID="lblCurrency" runat="server" Text="|ReportCurrency" /></td>
                            <td><asp:TextBox ID="txtCurrencyCode" runat="server" /><uc:wucHelpList ID="wucCurrencyHelpListCode" runat="server" HelpWindowID="fileCurrencies" UpdateTextbox="txtCurrencyCode" UpdateField="CurrencyCode" /></td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="lblCalculationType" runat="server" Text="|ReportCalculationType" /></td>
                            <td><asp:DropDownList ID="ddlCalculationType" runat="server" OnSelectedIndexChanged="ddlCalculationType_SelectedIndexChanged" AutoPostBack="true"></asp:DropDownList></td>
                        </tr>
                        <tr id="TRFamily" runat="server">
                            <td><asp:Label ID="lblFromFamilyCode" runat="server" Text="|ReportFromFamilyCode" /></td>
                            <td><asp:TextBox ID="txtFromFamilyCode" runat="server" OnTextChanged="txtFromFamilyCode_TextChanged" AutoPostBack="true" /><uc:wucHelpList ID="wucHLFromFamilyCode" runat="server" HelpWindowID="fileFamilies" UpdateTextbox="txtFromFamilyCode" UpdateField="FamilyCode" /><asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtFromFamilyCode" ValidationExpression="\d*" Text="*" Display="Dynamic" /></td>
                            <td><asp:Label ID="lblToFamilyCode" runat="server" Text="|ReportToFamilyCode" /></td>
                            <td><asp:TextBox ID="txtToFamilyCode" runat="server" OnTextChanged="txtToFamilyCode_TextChanged" AutoPostBack="true" /><uc:wucHelpList ID="wucHLToFamilyCode" runat="server" HelpWindowID="fileFamilies" UpdateTextbox="txtToFamilyCode" UpdateField="FamilyCode" /><asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtToFamilyCode" ValidationExpression="\d*" Text="*" Display="Dynamic" /></td>
                        </tr>
                        <tr id="TRSubFamily" runat="server">
                            <td><asp:Label ID="lblFromSubFamilyCode" runat="server" Text="|ReportFromSubFamilyCode" /></td>
                            <td><asp:TextBox ID="txtFromSubFamilyCode" runat="server" OnTextChanged="txtFromSubFamilyCode_TextChanged" AutoPostBack="true" /><uc:wucHelpList ID="wucHelpListFromSubFamilyCode" runat="server" HelpWindowID="fileSubFamilies" UpdateTextbox="txtFromSubFamilyCode" UpdateField="Code" /><asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="txtFromSubFamilyCode" ValidationExpression="\d*" Text="*" Display="Dynamic" /></td>
                            <td><asp:Label ID="lblToSubFamilyCode" runat="server" Text="|ReportToSubFamily" /></td>
                            <td><asp:TextBox ID="txtToSubFamilyCode" runat="server" OnTextChanged="txtToSubFamilyCode_TextChanged" AutoPostBack="true" /><uc:wucHelpList ID="wucHelpListToSubFamilyCode" runat="server" HelpWindowID="fileSubFamilies" UpdateTextbox="txtToSubFamilyCode" UpdateField="Code" /><asp:RegularExpressionValidator ID="RegularExpressionValidator4" runat="server" ControlToValidate="txtToSubFamilyCode" ValidationExpression="\d*" Text="*" Display="Dynamic" /></td>
                        </tr>
                        <tr id="TRSubSubFamily" runat="server">
                            <td><asp:Label ID="lblFromSubSubFamilyCode" runat="server" Text="|ReportFromSubSubFamilyCode" /></td>
                            <td><asp:TextBox ID="txtFromSubSubFamilyCode" runat="server" OnTextChanged="txtFromSubSubFamilyCode_TextChanged" AutoPostBack="true" /><uc:wucHelpList ID="wucHelpListFromSubSubFamilyCode" runat="server" HelpWindowID="fileSubSubFamilies" UpdateTextbox="txtFromSubSubFamilyCode" UpdateField="Code" /><asp:RegularExpressionValidator ID="RegularExpressionValidator5" runat="server" ControlToValidate="txtFromSubSubFamilyCode" ValidationExpression="\d*" Text="*" Display="Dynamic" /></td>
                            <td><asp:Label ID="lblToSubSubFamilyCode" runat="server" Text="|ReportToSubSubFamily" /></td>
                            <td><asp:TextBox ID="txtToSubSubFamilyCode" runat="server" /><uc:wucHelpList ID="wucHelpListToSubSubFamilyCode" runat="server" HelpWindowID="fileSubSubFamilies" UpdateTextbox="txtToSubSubFamilyCode" UpdateField="Code" /><asp:RegularExpressionValidator ID="RegularExpressionValidator6" runat="server" ControlToValidate="txtToSubSubFamilyCode" ValidationExpression="\d*" Text="*" Display="Dynamic" /></td>
                        </tr>
                        <tr id="TRArticle" runat="server">
                            <td><asp:Label ID="lblFromArticleCode" runat="server" Text="|ReportFromArticle" /></td>
                            <td><asp:TextBox ID="txtArticleFromCode" runat="server" /><uc:wucHelpList ID="wucArticleHelpListFromCode" runat="server" HelpWindowID="fileArticles" UpdateTextbox="txtArticleFromCode" UpdateField="ArticleCode" /></td>
                            <td><asp:Label ID="lblToArticle" runat="server" Text="|ReportToArticle" /></td>
                            <td><asp:TextBox ID="txtArticleToCode" runat="server" /><uc:wucHelpList ID="wucArticleHelpListToCode" runat="server" HelpWindowID="fileArticles" UpdateTextbox="txtArticleToCode" UpdateField="ArticleCode" /></td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="lblDocuments" runat="server" Text="|ReportDocuments" /></td>
                            <td><asp:DropDownList ID="ddlDocuments" runat="server"></asp:DropDownList></td>
                        </tr>
                        <tr id="TRCalculateBy" runat="server">
                            <td><asp:Label ID="lblCalculateBy" runat="server" Text="|ReportCalculateByDocument" /></td>
                            <td><asp:DropDownList ID="ddlCalculateBy" runat="server"></asp:DropDownList></td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="lblSendTo" runat="server" Text="|ReportSendTo" /></td>
                            <td><asp:DropDownList ID="ddlSendTo" runat="server" OnSelectedIndexChanged="ddlSendTo_SelectedIndexChanged" AutoPostBack="true"></asp:DropDownList></td>
                        </tr>
                        <tr id="exportRow" runat="server">
                            <td><asp:Label ID="lblDocType" runat="server" Text="|ReportDocumentFormat" /></td>
                            <td><asp:DropDownList ID="ddlDocType" runat="server"><asp:ListItem Value="0" Text="|ReportDocumentFormatPdf" /><asp:ListItem Value="1" Text="|ReportDocumentFormatXls" /><asp:ListItem Value="2" Text="|ReportDocumentFormatRtf" /><asp:ListItem Value="3" Text="|ReportDocumentFormatCSV" /></asp:DropDownList></td>
                        </tr>
                        <tr id="customReportRow" runat="server">
                            <td><asp:Label ID="lblCustomReport" runat="server" Text="|ReportTemplateType" /></td>
                            <td><asp:DropDownList ID="ddlCustomReport" runat="server"><asp:ListItem Value="0" Text="|ReportTemplateTypeInternal" /><asp:ListItem Value="1" Text="|ReportTemplateTypeCustom" /></asp:DropDownList></td>
                        </tr>
                    </table>
                </asp:Panel>
            </ContentTemplate>
        </asp:UpdatePanel>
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
