<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.LanriVik.DocumentsRemove" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucHelpList.ascx" TagName="wucHelpList" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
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
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <table>
                    <tr>
                        <td><asp:Label ID="lblEntityCode" runat="server" Text="|UtilsDocumentsRemoveEntityCode" /></td>
                        <td>
                            <asp:TextBox ID="txtEntityCode" runat="server" AutoPostBack="true" OnTextChanged="txtEntityCode_TextChanged" />
                            <uc:wucHelpList ID="wucHLEntityCode" runat="server" HelpWindowID="fileEntity" UpdateTextbox="txtEntityCode" UpdateField="Code" FireOnChangeEvent="true" />
                            <asp:CustomValidator ID="cvEntityCode" runat="server" Display="Dynamic" Text="*" />
                            <asp:Label ID="lblEntityName" runat="server" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblDocumentType" runat="server" Text="|UtilsDocumentsRemoveDocumentType" /></td>
                        <td>
                            <asp:TextBox ID="txtDocumentTypeCode" runat="server" AutoPostBack="true" OnTextChanged="txtDocumentTypeCode_TextChanged" />
                            <uc:wucHelpList ID="wucHLDocumentType" runat="server" HelpWindowID="fileDocumentsType" UpdateTextbox="txtDocumentTypeCode" UpdateField="Code" FireOnChangeEvent="true" />
                            <asp:CustomValidator ID="cvDocumentType" runat="server" Display="Dynamic" Text="*" />
                            <asp:Label ID="lblDocumentTypeDesignation" runat="server" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblDocumentSerial" runat="server" Text="|UtilsDocumentsRemoveDocumentSerial" /></td>
                        <td><asp:DropDownList ID="ddlDocumentSerial" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlDocumentSerial_SelectedIndexChanged" /><asp:CustomValidator ID="cvDocumentSerial" runat="server" Display="Dynamic" Text="*" /></td>
                    </tr>
                    <tr id="TRYear" runat="server">
                        <td><asp:Label ID="lblDocumentYear" runat="server" Text="|UtilsDocumentsRemoveDocumentYear" /></td>
                        <td><asp:TextBox ID="txtDocumentYear" runat="server" /><asp:CustomValidator ID="cvDocumentYear" runat="server" Display="Dynamic" Text="*" /></td>
                    </tr>
                    <tr id="TRWarehouse" runat="server">
                        <td><asp:Label ID="lblWarehouse" runat="server" Text="|UtilsDocumentsRemoveWarehouseCode" /></td>
                        <td><asp:DropDownList ID="ddlWarehouse" runat="server" /><asp:CustomValidator ID="cvWarehouse" runat="server" Display="Dynamic" Text="*" /></td>
                    </tr>
                    <tr id="TRTerminalConfiguration" runat="server">
                        <td><asp:Label ID="lblTerminalConfiguration" runat="server" Text="|UtilsDocumentsRemoveTerminalConfigurationCode" /></td>
                        <td><asp:DropDownList ID="ddlTerminalConfiguration" runat="server" /><asp:CustomValidator ID="cvTerminalConfiguration" runat="server" Display="Dynamic" Text="*" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblDocumentFromNumber" runat="server" /></td>
                        <td><asp:TextBox ID="txtDocumentFromNumber" runat="server" /><asp:CustomValidator ID="cvDocumentFromNumber" runat="server" Display="Dynamic" Text="*" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblDocumentToNumber" runat="server" /></td>
                        <td><asp:TextBox ID="txtDocumentToNumber" runat="server" /><asp:CustomValidator ID="cvDocumentToNumber" runat="server" Display="Dynamic" Text="*" /></td>
                    </tr>
                    <tr id="TRCancelReason" runat="server">
                        <td><asp:Label ID="lblCancelReason" runat="server" Text="|UtilsDocumentsRemoveCancelReason" /></td>
                        <td><asp:DropDownList ID="ddlCancelReason" runat="server" /><asp:Label ID="lblRequiredCancelReason" runat="server" Text="*" Visible="false" /></td>
                    </tr>
                </table>
                <div class="cButtons">
                    <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
                    <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" CausesValidation="false" />
                </div>
                <asp:LinkButton ID="lbCheckInventoriesAfterDocuments" runat="server" OnClick="lbCheckInventoriesAfterDocuments_Click" style="display:none" />
                <asp:LinkButton ID="lbConfirmDocumentRemoveAndUpdateInventories" runat="server" OnClick="lbConfirmDocumentRemoveAndUpdateInventories_Click" style="display:none" />
                <asp:LinkButton ID="lbConfirmDocumentRemoveDontUpdateInventories" runat="server" OnClick="lbConfirmDocumentRemoveDontUpdateInventories_Click" style="display:none" />
                <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
