<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.LanriVik.ArticlesLabels" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucHelpList.ascx" TagName="wucHelpList" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucNumericUpDown.ascx" TagName="wucNumericUpDown" TagPrefix="uc" %>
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
        <asp:Panel ID="panelFormFields" runat="server">
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <table>
                    <tr>
                        <td><asp:Label ID="lblFromArticleCode" runat="server" Text="|ReportFromArticle" /></td>
                        <td>
                            <asp:TextBox ID="txtFromArticleCode" runat="server" />
                            <uc:wucHelpList ID="wucArticleHelpListFromCode" runat="server" HelpWindowID="fileArticles" UpdateTextbox="txtFromArticleCode" UpdateField="ArticleCode" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblToArticle" runat="server" Text="|ReportToArticle" /></td>
                        <td>
                            <asp:TextBox ID="txtToArticleCode" runat="server" />
                            <uc:wucHelpList ID="wucArticleHelpListToCode" runat="server" HelpWindowID="fileArticles" UpdateTextbox="txtToArticleCode" UpdateField="ArticleCode" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblFromFamilyCode" runat="server" Text="|ReportFromFamilyCode" /></td>
                        <td>
                            <asp:TextBox ID="txtFromFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtFromFamilyCode_TextChanged" />
                            <uc:wucHelpList ID="wucHLFromFamilyCode" runat="server" HelpWindowID="fileFamilies" UpdateTextbox="txtFromFamilyCode" UpdateField="FamilyCode" />
                            <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtFromFamilyCode" ValidationExpression="\d*" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblToFamilyCode" runat="server" Text="|ReportToFamilyCode" /></td>
                        <td>
                            <asp:TextBox ID="txtToFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtToFamilyCode_TextChanged" />
                            <uc:wucHelpList ID="wucHLToFamilyCode" runat="server" HelpWindowID="fileFamilies" UpdateTextbox="txtToFamilyCode" UpdateField="FamilyCode" />
                            <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtToFamilyCode" ValidationExpression="\d*" Text="*" />
                        </td>
                    </tr>
                    <tr id="TRSubFamily" runat="server">
                        <td><asp:Label ID="lblFromSubFamilyCode" runat="server" Text="|ReportFromSubFamilyCode" /></td>
                        <td>
                            <asp:TextBox ID="txtFromSubFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtFromSubFamilyCode_TextChanged" />
                            <uc:wucHelpList ID="wucHelpListFromSubFamilyCode" runat="server" HelpWindowID="fileSubFamilies" UpdateTextbox="txtFromSubFamilyCode" UpdateField="Code" />
                            <asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="txtFromSubFamilyCode" ValidationExpression="\d*" Text="*" />
                            <asp:Label ID="lblToSubFamilyCode" runat="server" Text="|ReportSubFamilyToCode" />
                            <asp:TextBox ID="txtToSubFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtToSubFamilyCode_TextChanged" />
                            <uc:wucHelpList ID="wucHelpListToSubFamilyCode" runat="server" HelpWindowID="fileSubFamilies" UpdateTextbox="txtToSubFamilyCode" UpdateField="Code" />
                            <asp:RegularExpressionValidator ID="RegularExpressionValidator4" runat="server" ControlToValidate="txtToSubFamilyCode" ValidationExpression="\d*" Text="*" />
                        </td>
                    </tr>
                    <tr id="TRSubSubFamily" runat="server">
                        <td><asp:Label ID="lblFromSubSubFamilyCode" runat="server" Text="|ReportFromSubSubFamilyCode" /></td>
                        <td>
                            <asp:TextBox ID="txtFromSubSubFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtFromSubSubFamilyCode_TextChanged" />
                            <uc:wucHelpList ID="wucHelpListFromSubSubFamilyCode" runat="server" HelpWindowID="fileSubSubFamilies" UpdateTextbox="txtFromSubSubFamilyCode" UpdateField="Code" />
                            <asp:RegularExpressionValidator ID="RegularExpressionValidator5" runat="server" ControlToValidate="txtFromSubSubFamilyCode" ValidationExpression="\d*" Text="*" />
                            <asp:Label ID="lblToSubSubFamilyCode" runat="server" Text="|ReportSubSubFamilyToCode" />
                            <asp:TextBox ID="txtToSubSubFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtToSubSubFamilyCode_TextChanged" />
                            <uc:wucHelpList ID="wucHelpListToSubSubFamilyCode" runat="server" HelpWindowID="fileSubSubFamilies" UpdateTextbox="txtToSubSubFamilyCode" UpdateField="Code" />
                            <asp:RegularExpressionValidator ID="RegularExpressionValidator6" runat="server" ControlToValidate="txtToSubSubFamilyCode" ValidationExpression="\d*" Text="*" />
                        </td>
                    </tr>
                    <tr id="TRSubSubSubFamily" runat="server">
                        <td><asp:Label ID="lblFromSubSubSubFamilyCode" runat="server" Text="|ReportFromSubSubSubFamily" /></td>
                        <td>
                            <asp:TextBox ID="txtFromSubSubSubFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtFromSubSubSubFamilyCode_TextChanged" />
                            <uc:wucHelpList ID="wucHelpListFromSubSubSubFamilyCode" runat="server" HelpWindowID="fileSubSubFamilies" UpdateTextbox="txtFromSubSubSubFamilyCode" UpdateField="Code" />
                            <asp:RegularExpressionValidator ID="RegularExpressionValidator7" runat="server" ControlToValidate="txtFromSubSubSubFamilyCode" ValidationExpression="\d*" Text="*" />
                            <asp:Label ID="lblToSubSubSubFamilyCode" runat="server" Text="|ReportToSubSubSubFamily" />
                            <asp:TextBox ID="txtToSubSubSubFamilyCode" runat="server" />
                            <uc:wucHelpList ID="wucHelpListToSubSubSubFamilyCode" runat="server" HelpWindowID="fileSubSubFamilies" UpdateTextbox="txtToSubSubSubFamilyCode" UpdateField="Code" />
                            <asp:RegularExpressionValidator ID="RegularExpressionValidator8" runat="server" ControlToValidate="txtToSubSubSubFamilyCode" ValidationExpression="\d*" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblLabelTemplate" runat="server" Text="|MenuFileLabelTemplate" /></td>
                        <td><asp:DropDownList ID="ddlLabelTemplate" runat="server" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblInitialRow" runat="server" /></td>
                        <td>
                            <asp:TextBox ID="txtInitialRow" runat="server" MaxLength="3" />
                            <uc:wucNumericUpDown ID="wucNumericUpDown1" runat="server" ControlToUpdate="txtInitialRow" MinimumValue="1" MaximumValue="999" />
                            <asp:RangeValidator ID="RangeValidator1" runat="server" ControlToValidate="txtInitialRow" Type="Integer" MinimumValue="1" MaximumValue="999" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblInitialColumn" runat="server" /></td>
                        <td>
                            <asp:TextBox ID="txtInitialColumn" runat="server" MaxLength="3" />
                            <uc:wucNumericUpDown ID="wucNumericUpDown2" runat="server" ControlToUpdate="txtInitialColumn" MinimumValue="1" MaximumValue="999" />
                            <asp:RangeValidator ID="RangeValidator2" runat="server" ControlToValidate="txtInitialColumn" Type="Integer" MinimumValue="1" MaximumValue="999" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblPriceType" runat="server" Text="|ReportPriceType" /></td>
                        <td><asp:DropDownList ID="ddlPriceType" runat="server" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblBarCodeType" runat="server" Text="|TerminalConfigurationPrinterLabelsBarCodeType" /></td>
                        <td><asp:DropDownList ID="ddlBarCodeType" runat="server" /></td>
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
                        <td><asp:DropDownList ID="ddlShow" runat="server" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblSendTo" runat="server" Text="|ReportSendTo" /></td>
                        <td><asp:DropDownList ID="ddlSendTo" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlSendTo_SelectedIndexChanged" /></td>
                    </tr>
                    <tr id="exportRow" runat="server">
                        <td><asp:Label ID="lblDocType" runat="server" Text="|ReportDocumentFormat" /></td>
                        <td>
                            <asp:DropDownList ID="ddlDocType" runat="server">
                                <asp:ListItem Value="0" Text="|ReportDocumentFormatPdf" />
                                <asp:ListItem Value="1" Text="|ReportDocumentFormatXls" />
                                <asp:ListItem Value="2" Text="|ReportDocumentFormatRtf" />
                            </asp:DropDownList>
                        </td>
                    </tr>
                </table>
            </ContentTemplate>
        </asp:UpdatePanel>
        </asp:Panel>
        <asp:UpdatePanel ID="UpdatePanel2" runat="server">
            <ContentTemplate>
                <div class="cButtons">
                    <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
                    <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" />
                </div>
                <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
