<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.SYVIRIO.StoreTerminalEdit" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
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
        <table>
            <tr>
                <td><asp:Label ID="lblTerminalConfigurationCode" runat="server" Text="|StoreTerminalTerminalConfigurationCode" /></td>
                <td><asp:TextBox ID="txtTerminalConfigurationCode" runat="server" AutoPostBack="true" OnTextChanged="txtTerminalConfigurationCode_TextChanged" /><uc:wucHelpList ID="wucHLTerminalConfigurationCode" runat="server" HelpWindowID="fileTerminalConfiguration" UpdateTextbox="txtTerminalConfigurationCode" UpdateField="Code" FireOnChangeEvent="true" /><asp:CustomValidator ID="cvTerminalConfigurationCode" runat="server" ControlToValidate="txtTerminalConfigurationCode" Text="*" Display="Dynamic" /> <asp:Label ID="lblTerminalConfigurationDesignation" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblInvoiceDocumentType" runat="server" Text="|StoreTerminalInvoiceDocumentType" /></td>
                <td><asp:DropDownList ID="ddlInvoiceDocumentType" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblCreditNoteDocumentType" runat="server" Text="|StoreTerminalCreditNoteDocumentType" /></td>
                <td><asp:DropDownList ID="ddlCreditNoteDocumentType" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblTransportDocumentType" runat="server" Text="|StoreTerminalTransportDocumentType" /></td>
                <td><asp:DropDownList ID="ddlTransportDocumentType" runat="server" /></td>
            </tr>
            <tr id="TRInvoiceElectronicDocumentType" runat="server">
                <td><asp:Label ID="lblInvoiceElectronicDocumentType" runat="server" Text="|StoreInvoiceElectronicDocumentTypeCode" /></td>
                <td><asp:DropDownList ID="ddlInvoiceElectronicDocumentType" runat="server" /></td>
            </tr>
            <tr id="TRCreditNoteElectronicDocumentType" runat="server">
                <td><asp:Label ID="lblCreditNoteElectronicDocumentType" runat="server" Text="|StoreCreditNoteElectronicDocumentTypeCode" /></td>
                <td><asp:DropDownList ID="ddlCreditNoteElectronicDocumentType" runat="server" /></td>
            </tr>
        </table>
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
        <uc:wucButton ID="wucButtonConfirm" runat="server" />
        <uc:wucButton ID="wucButtonCancel" runat="server" />
    </form>
</body>
</html>
