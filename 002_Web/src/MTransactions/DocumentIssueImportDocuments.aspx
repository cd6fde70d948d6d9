<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MTransactions.DocumentIssueImportDocuments" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucCalendar.ascx" TagName="wucCalendar" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucHelpList.ascx" TagName="wucHelpList" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server">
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
                        <td><asp:Label ID="lblImportType" runat="server" Text="|DocumentIssueImportDocumentsImportType" /></td>
                        <td><asp:DropDownList ID="ddlImportType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlImportType_SelectedIndexChanged"><asp:ListItem Value="0" Text="Individual" /><asp:ListItem Value="1" Text="Group" /><asp:ListItem Value="2" Text="Period" /></asp:DropDownList></td>
                    </tr>
                    <tr id="TRDocumentEntityCode" runat="server">
                        <td><asp:Label ID="lblDocumentEntityCode" runat="server" Text="|DocumentIssueImportDocumentEntityCode" /></td>
                        <td><asp:TextBox ID="txtDocumentEntityCode" runat="server" AutoPostBack="true" OnTextChanged="txtEntityCode_TextChanged" /> <uc:wucHelpList ID="wucHLDocumentEntityCode" runat="server" HelpWindowID="fileEntity" UpdateTextbox="txtDocumentEntityCode" UpdateField="Code" /> <asp:CustomValidator ID="cvDocumentEntityCode" runat="server" ControlToValidate="txtDocumentEntityCode" Display="Dynamic" Text="*" /></td>
                    </tr>
                    <tr id="TRDocumentEntityCodeInterval" runat="server">
                        <td><asp:Label ID="lblEntityFromCode" runat="server" Text="|DocumentIssueImportEntityFromCode" /></td>
                        <td><asp:TextBox ID="txtEntityFromCode" runat="server" AutoPostBack="true" OnTextChanged="txtEntityFromCode_TextChanged" /> <uc:wucHelpList ID="wucHLEntityFromCode" runat="server" HelpWindowID="fileEntity" UpdateTextbox="txtEntityFromCode" UpdateField="Code" /> <asp:CustomValidator ID="cvEntityFromCode" runat="server" ControlToValidate="txtEntityFromCode" Display="Dynamic" Text="*" /></td>
                        <td><asp:Label ID="lblEntityToCode" runat="server" Text="|DocumentIssueImportEntityToCode" /></td>
                        <td><asp:TextBox ID="txtEntityToCode" runat="server" AutoPostBack="true" OnTextChanged="txtEntityToCode_TextChanged" /> <uc:wucHelpList ID="wucHLEntityToCode" runat="server" HelpWindowID="fileEntity" UpdateTextbox="txtEntityToCode" UpdateField="Code" /> <asp:CustomValidator ID="cvEntityToCode" runat="server" ControlToValidate="txtEntityToCode" Display="Dynamic" Text="*" /></td>
                    </tr>
                    <tr id="TRDocumentDateInterval" runat="server">
                        <td><asp:Label ID="lblDocumentDateFrom" runat="server" Text="|DocumentIssueImportDocumentsDateFrom" /></td>
                        <td><asp:TextBox ID="txtDocumentDateFrom" runat="server" AutoPostBack="true" OnTextChanged="txtDocumentDateFrom_TextChanged" /> <uc:wucCalendar ID="wucCDocumentDateFrom" runat="server" ControlToUpdate="txtDocumentDateFrom" /> <asp:CustomValidator ID="cvDocumentDateFrom" runat="server" ControlToValidate="txtDocumentDateFrom" Display="Dynamic" Text="*" /></td>
                        <td><asp:Label ID="lblDocumentDateTo" runat="server" Text="|DocumentIssueImportDocumentsDateTo" /></td>
                        <td><asp:TextBox ID="txtDocumentDateTo" runat="server" AutoPostBack="true" OnTextChanged="txtDocumentDateTo_TextChanged" /> <uc:wucCalendar ID="wucCDocumentDateTo" runat="server" ControlToUpdate="txtDocumentDateTo" /> <asp:CustomValidator ID="cvDocumentDateTo" runat="server" ControlToValidate="txtDocumentDateTo" Display="Dynamic" Text="*" /></td>
                    </tr>
                    <tr id="TRDocumentType" runat="server">
                        <td><asp:Label ID="lblDocumentType" runat="server" Text="|DocumentIssueImportDocumentsDocumentType" /></td>
                        <td><asp:TextBox ID="txtDocumentType" runat="server" AutoPostBack="true" OnTextChanged="txtDocumentType_TextChanged" /> <uc:wucHelpList ID="WucHLDocumentType" runat="server" HelpWindowID="fileDocumentsType" UpdateTextbox="txtDocumentType" UpdateField="Code" /> <asp:CustomValidator ID="cvDocumentTypeCode" runat="server" ControlToValidate="txtDocumentType" Display="Dynamic" Text="*" /> <asp:Label ID="lblDocumentTypeDesignation" runat="server" /></td>
                    </tr>
                    <tr id="TRDocumentTypeInterval" runat="server">
                        <td><asp:Label ID="lblDocumentTypeFromCode" runat="server" Text="|DocumentIssueImportDocumentsDocumentTypeFromCode" /></td>
                        <td><asp:TextBox ID="txtDocumentTypeFromCode" runat="server" /> <uc:wucHelpList ID="wucHLDocumentTypeFromCode" runat="server" HelpWindowID="fileDocumentsType" UpdateTextbox="txtDocumentTypeFromCode" UpdateField="Code" /></td>
                        <td><asp:Label ID="lblDocumentTypeToCode" runat="server" Text="|DocumentIssueImportDocumentsDocumentTypeToCode" /></td>
                        <td><asp:TextBox ID="txtDocumentTypeToCode" runat="server" /> <uc:wucHelpList ID="wucHLDocumentTypeToCode" runat="server" HelpWindowID="fileDocumentsType" UpdateTextbox="txtDocumentTypeToCode" UpdateField="Code" /></td>
                    </tr>
                    <tr id="TRDocumentSerial" runat="server">
                        <td><asp:Label ID="lblDocumentSerial" runat="server" Text="|DocumentIssueImportDocumentsDocumentSerial" /></td>
                        <td><asp:DropDownList ID="ddlDocumentSerial" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlDocumentSerial_SelectedIndexChanged" /> <asp:CustomValidator ID="cvDocumentSerial" runat="server" ControlToValidate="ddlDocumentSerial" Display="Dynamic" Text="*" /></td>
                    </tr>
                    <tr id="TRWarehouse" runat="server">
                        <td><asp:Label ID="lblWarehouse" runat="server" Text="|DocumentIssueImportDocumentsWarehouseCode" /></td>
                        <td><asp:DropDownList ID="ddlWarehouse" runat="server" /> <asp:CustomValidator ID="cvWarehouse" runat="server" ControlToValidate="ddlWarehouse" Display="Dynamic" Text="*" /></td>
                    </tr>
                    <tr id="TRTerminalConfiguration" runat="server">
                        <td><asp:Label ID="lblTerminalConfiguration" runat="server" Text="|DocumentIssueImportDocumentsTerminalConfigurationCode" /></td>
                        <td><asp:DropDownList ID="ddlTerminalConfiguration" runat="server" /> <asp:CustomValidator ID="cvTerminalConfiguration" runat="server" ControlToValidate="ddlTerminalConfiguration" Display="Dynamic" Text="*" /></td>
                    </tr>
                    <tr id="TRDocumentYear" runat="server">
                        <td><asp:Label ID="lblDocumentYear" runat="server" Text="|DocumentIssueImportDocumentsDocumentYear" /></td>
                        <td><asp:TextBox ID="txtDocumentYear" runat="server" AutoPostBack="true" OnTextChanged="txtDocumentYear_TextChanged" /> <asp:RequiredFieldValidator ID="rfvDocumentYear" runat="server" ControlToValidate="txtDocumentYear" Display="Dynamic" Text="*" /> <asp:CustomValidator ID="cvDocumentYear" runat="server" ControlToValidate="txtDocumentYear" Display="Dynamic" Text="*" /></td>
                    </tr>
                    <tr id="TRDocumentNumber" runat="server">
                        <td><asp:Label ID="lblDocumentNumber" runat="server" Text="|DocumentIssueImportDocumentsDocumentNumber" /></td>
                        <td><asp:TextBox ID="txtDocumentNumber" runat="server" AutoPostBack="true" OnTextChanged="txtDocumentNumber_TextChanged" /> <asp:CustomValidator ID="cvDocumentNumber" runat="server" ControlToValidate="txtDocumentNumber" Display="Dynamic" Text="*" /></td>
                    </tr>
                    <tr id="TRDocumentNumberInterval" runat="server">
                        <td><asp:Label ID="lblDocumentNumberFrom" runat="server" Text="|DocumentIssueImportDocumentsDocumentNumberFrom" /></td>
                        <td><asp:TextBox ID="txtDocumentNumberFrom" runat="server" AutoPostBack="true" OnTextChanged="txtDocumentNumberFrom_TextChanged" /> <asp:CustomValidator ID="cvDocumentNumberFrom" runat="server" ControlToValidate="txtDocumentNumberFrom" Display="Dynamic" Text="*" /></td>
                        <td><asp:Label ID="lblDocumentNumberTo" runat="server" Text="|DocumentIssueImportDocumentsDocumentNumberTo" /></td>
                        <td><asp:TextBox ID="txtDocumentNumberTo" runat="server" AutoPostBack="true" OnTextChanged="txtDocumentNumberTo_TextChanged" /> <asp:CustomValidator ID="cvDocumentNumberTo" runat="server" ControlToValidate="txtDocumentNumberTo" Display="Dynamic" Text="*" /></td>
                    </tr>
                    <tr id="TRSAFTDocumentsToInclude" runat="server">
                        <td><asp:Label ID="lblSAFTDocumentsToInclude" runat="server" Text="|DocumentIssueImportDocumentsSAFTDocumentsToInclude" /></td>
                        <td><asp:DropDownList ID="ddlSAFTDocumentsToInclude" runat="server" /></td>
                    </tr>
                    <tr id="TRExcludeImported" runat="server">
                        <td><asp:Label ID="lblExcludeImported" runat="server" Text="|DocumentIssueImportDocumentsExcludeImported" /></td>
                        <td><asp:CheckBox ID="cbExcludeImported" runat="server" /></td>
                    </tr>
                    <tr id="TRExcludeDeleted" runat="server">
                        <td><asp:Label ID="lblExcludeDeleted" runat="server" Text="|DocumentIssueImportDocumentsExcludeDeleted" /></td>
                        <td><asp:CheckBox ID="cbExcludeDeleted" runat="server" /></td>
                    </tr>
                    <tr id="TRShowDocument" runat="server">
                        <td><asp:Label ID="lblShowDocument" runat="server" Text="|DocumentIssueImportDocumentsShowDocument" /></td>
                        <td><asp:CheckBox ID="cbShowDocument" runat="server" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblAffectStock" runat="server" Text="|DocumentIssueImportAffectStock" /></td>
                        <td><asp:CheckBox ID="cbAffectStock" runat="server" /></td>
                    </tr>
                    <tr id="TRKeepDetailsRelation" runat="server">
                        <td><asp:Label ID="lblKeepDetailsRelation" runat="server" Text="|DocumentIssueImportKeepDetailsRelation" /></td>
                        <td><asp:CheckBox ID="cbKeepDetailsRelation" runat="server" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblImportingPromotionsProcedure" runat="server" Text="|DocumentIssueImportingPromotionsProcedure" /></td>
                        <td><asp:DropDownList ID="ddlImportingPromotionsProcedure" runat="server"><asp:ListItem Value="0" Text="|ImportingPromotionsProcedureDontUsePromotions" /><asp:ListItem Value="1" Text="|ImportingPromotionsProcedureUseSourceDocumentPromotions" /><asp:ListItem Value="2" Text="|ImportingPromotionsProcedureUseCurrentPromotions" /></asp:DropDownList></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblImportingTaxFeesProcedure" runat="server" Text="|DocumentIssueImportingTaxFeesProcedure" /></td>
                        <td><asp:DropDownList ID="ddlImportingTaxFeesProcedure" runat="server"><asp:ListItem Value="0" Text="|ImportingTaxFeesProcedureUseCurrent" /><asp:ListItem Value="1" Text="|ImportingTaxFeesProcedureUseFromSourceDocument" /></asp:DropDownList></td>
                    </tr>
                    <tr id="TRGlobalOrderEntities" runat="server">
                        <td><asp:Label ID="lblGlobalOrderEntities" runat="server" Text="|DocumentIssueImportingGlobalOrderEntities" /></td>
                        <td><asp:DropDownList ID="ddlGlobalOrderEntitySelectionOrder1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlGlobalOrderEntitySelectionOrder1_SelectedIndexChanged" /> <asp:DropDownList ID="ddlGlobalOrderEntitySelectionOrder2" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlGlobalOrderEntitySelectionOrder2_SelectedIndexChanged" /> <asp:DropDownList ID="ddlGlobalOrderEntitySelectionOrder3" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlGlobalOrderEntitySelectionOrder3_SelectedIndexChanged" /> <asp:DropDownList ID="ddlGlobalOrderEntitySelectionOrder4" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlGlobalOrderEntitySelectionOrder4_SelectedIndexChanged" /></td>
                    </tr>
                </table>
                <div class="cButtons">
                    <uc:wucButton ID="wucButtonConfirm" runat="server" />
                    <uc:wucButton ID="wucButtonCancel" runat="server" CausesValidation="false" />
                </div>
                <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
