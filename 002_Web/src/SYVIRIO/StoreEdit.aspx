<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.SYVIRIO.StoreEdit" %>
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
        <table>
            <tr>
                <td><asp:Label ID="lblIsActive" runat="server" Text="|StoreIsActive" /></td>
                <td><asp:CheckBox ID="cbIsActive" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblCode" runat="server" Text="|StoreCode" /></td>
                <td><asp:TextBox ID="txtCode" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblDesignation" runat="server" Text="|StoreDesignation" /></td>
                <td><asp:TextBox ID="txtDesignation" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblInvoiceDocumentTypeCode" runat="server" Text="|StoreInvoiceDocumentTypeCode" /></td>
                <td><asp:DropDownList ID="ddlInvoiceDocumentType" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblCreditNoteDocumentTypeCode" runat="server" Text="|StoreCreditNoteDocumentTypeCode" /></td>
                <td><asp:DropDownList ID="ddlCreditNoteDocumentType" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblTransportDocumentTypeCode" runat="server" Text="|StoreTransportDocumentTypeCode" /></td>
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
            <tr>
                <td><asp:Label ID="lblFamilyCode" runat="server" Text="|StoreFamilyCode" /></td>
                <td><asp:TextBox ID="txtFamilyCode" runat="server" AutoPostBack="true" OnTextChanged="txtFamilyCode_TextChanged" /><uc:wucHelpList ID="wucHLFamilyCode" runat="server" HelpWindowID="fileFamilies" UpdateTextbox="txtFamilyCode" UpdateField="FamilyCode" FireOnChangeEvent="true" /><asp:CustomValidator ID="rfvFamilyCode" runat="server" ControlToValidate="txtFamilyCode" Text="*" Display="Dynamic" /> <asp:Label ID="lblFamilyDesignation" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblServiceZoneCode" runat="server" Text="|StoreServiceZoneCode" /></td>
                <td><asp:TextBox ID="txtServiceZoneCode" runat="server" AutoPostBack="true" OnTextChanged="txtServiceZoneCode_TextChanged" /><uc:wucHelpList ID="wucHLServiceZoneCode" runat="server" HelpWindowID="fileServiceZones" UpdateTextbox="txtServiceZoneCode" UpdateField="Code" FireOnChangeEvent="true" /><asp:CustomValidator ID="rfvServiceZoneCode" runat="server" ControlToValidate="txtServiceZoneCode" Text="*" Display="Dynamic" /> <asp:Label ID="lblServiceZoneDesignation" runat="server" /></td>
            </tr>
        </table>
        <asp:UpdatePanel ID="UpdatePanel3" runat="server">
            <ContentTemplate>
                <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
                <uc:wucButton ID="wucButtonTerminals" runat="server" />
                <uc:wucButton ID="wucButtonConfirm" runat="server" />
                <uc:wucButton ID="wucButtonCancel" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
