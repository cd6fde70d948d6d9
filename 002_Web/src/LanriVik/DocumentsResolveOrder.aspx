<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.LanriVik.DocumentsResolveOrder" %>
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
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <table>
                    <tr>
                        <td><asp:Label ID="lblEntityCode" runat="server" Text="|UtilsDocumentsResolveOrderEntityCode" /></td>
                        <td>
                            <asp:TextBox ID="txtEntityCode" runat="server" MaxLength="9" AutoPostBack="true" OnTextChanged="txtEntityCode_TextChanged" />
                            <uc:wucHelpList ID="wucHLEntityCode" runat="server" HelpWindowID="fileEntity" UpdateTextbox="txtEntityCode" UpdateField="Code" />
                            <asp:CustomValidator ID="cvEntityCode" runat="server" ControlToValidate="txtEntityCode" Display="Dynamic" Text="*" />
                            <asp:Label ID="lblEntityName" runat="server" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblDocumentType" runat="server" Text="|UtilsDocumentsResolveOrderDocumentType" /></td>
                        <td>
                            <asp:TextBox ID="txtDocumentTypeCode" runat="server" AutoPostBack="true" OnTextChanged="txtDocumentTypeCode_TextChanged" />
                            <uc:wucHelpList ID="wucHLDocumentType" runat="server" HelpWindowID="fileDocumentsType" UpdateTextbox="txtDocumentTypeCode" UpdateField="Code" />
                            <asp:CustomValidator ID="cvDocumentType" runat="server" ControlToValidate="txtDocumentTypeCode" Display="Dynamic" Text="*" />
                            <asp:Label ID="lblDocumentTypeDesignation" runat="server" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblDocumentSerial" runat="server" Text="|UtilsDocumentsResolveOrderDocumentSerial" /></td>
                        <td>
                            <asp:DropDownList ID="ddlDocumentSerial" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlDocumentSerial_SelectedIndexChanged" />
                            <asp:CustomValidator ID="cvDocumentSerial" runat="server" ControlToValidate="ddlDocumentSerial" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr id="TRYear" runat="server">
                        <td><asp:Label ID="lblDocumentYear" runat="server" Text="|UtilsDocumentsResolveOrderDocumentYear" /></td>
                        <td>
                            <asp:TextBox ID="txtDocumentYear" runat="server" MaxLength="4" />
                            <asp:CustomValidator ID="cvDocumentYear" runat="server" ControlToValidate="txtDocumentYear" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr id="TRWarehouse" runat="server" visible="false">
                        <td><asp:Label ID="lblWarehouse" runat="server" Text="|UtilsDocumentsResolveOrderWarehouseCode" /></td>
                        <td>
                            <asp:DropDownList ID="ddlWarehouse" runat="server" />
                            <asp:CustomValidator ID="cvWarehouse" runat="server" ControlToValidate="ddlWarehouse" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr id="TRTerminalConfiguration" runat="server" visible="false">
                        <td><asp:Label ID="lblTerminalConfiguration" runat="server" Text="|UtilsDocumentsResolveOrderTerminalConfigurationCode" /></td>
                        <td>
                            <asp:DropDownList ID="ddlTerminalConfiguration" runat="server" />
                            <asp:CustomValidator ID="cvTerminalConfiguration" runat="server" ControlToValidate="ddlTerminalConfiguration" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblDocumentFromNumber" runat="server" /></td>
                        <td>
                            <asp:TextBox ID="txtDocumentFromNumber" runat="server" />
                            <asp:CustomValidator ID="cvDocumentFromNumber" runat="server" ControlToValidate="txtDocumentFromNumber" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblDocumentToNumber" runat="server" /></td>
                        <td>
                            <asp:TextBox ID="txtDocumentToNumber" runat="server" />
                            <asp:CustomValidator ID="cvDocumentToNumber" runat="server" ControlToValidate="txtDocumentToNumber" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                </table>
                <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
                <div class="cButtons">
                    <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
                    <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" />
                </div>
                <asp:LinkButton ID="lbConfirmDocumentResolveOrder" runat="server" OnClick="lbConfirmDocumentResolveOrder_Click" style="display:none" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
