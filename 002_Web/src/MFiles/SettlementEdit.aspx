<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.SettlementEdit" %>
<%@ Register Src="../WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="../WebUserControls/wucHelpList.ascx" TagName="wucHelpList" TagPrefix="uc" %>
<%@ Register Src="../WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
<%@ Register Src="../WebUserControls/wucNumericUpDown.ascx" TagName="wucNumericUpDown" TagPrefix="uc" %>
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
                <td><asp:Label ID="lblIsActive" runat="server" Text="|SettlementIsActive" /></td>
                <td><asp:CheckBox ID="cbIsActive" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblCode" runat="server" Text="|SettlementCode" /></td>
                <td>
                    <asp:TextBox ID="txtCode" runat="server" MaxLength="10" />
                    <asp:RequiredFieldValidator ID="rfvCode" runat="server" ControlToValidate="txtCode" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblDesignation" runat="server" Text="|SettlementDesignation" /></td>
                <td>
                    <asp:TextBox ID="txtDesignation" runat="server" MaxLength="30" />
                    <asp:RequiredFieldValidator ID="rfvDesignation" runat="server" ControlToValidate="txtDesignation" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblDocumentTypeCode" runat="server" Text="|SettlementDocumentType" /></td>
                <td>
                    <asp:TextBox ID="txtDocumentTypeCode" runat="server" />
                    <uc:wucHelpList ID="wucHLDocumentTypeCode" runat="server" HelpWindowID="fileDocumentsType" UpdateTextbox="txtDocumentTypeCode" UpdateField="Code" />
                    <asp:CustomValidator ID="cvDocumentTypeCode" runat="server" ControlToValidate="txtDocumentTypeCode" Display="Dynamic" Text="*" />
                    <asp:Label ID="lblDocumentTypeDesignation" runat="server" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblPeriodicity" runat="server" Text="|SettlementPeriodicity" /></td>
                <td><asp:DropDownList ID="ddlPeriodicity" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlPeriodicity_SelectedIndexChanged" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblDays" runat="server" Text="|SettlementDays" /></td>
                <td>
                    <asp:TextBox ID="txtDays" runat="server" />
                    <uc:wucNumericUpDown ID="wucNUDDays" runat="server" ControlToUpdate="txtDays" MinimumValue="1" />
                    <asp:RequiredFieldValidator ID="rfvDays" runat="server" ControlToValidate="txtDays" Display="Dynamic" Text="*" />
                    <asp:RangeValidator ID="rvDays" runat="server" ControlToValidate="txtDays" Type="Integer" MinimumValue="1" MaximumValue="2147483647" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr id="TRCloneEntities" runat="server">
                <td><asp:Label ID="lblCloneEntities" runat="server" Text="|SettlementCloneEntities" /></td>
                <td><asp:CheckBox ID="cbCloneEntities" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblUpdateDocumentDetailsRemarks" runat="server" Text="|SettlementUpdateDocumentDetailsRemarks" /></td>
                <td><asp:CheckBox ID="cbUpdateDocumentDetailsRemarks" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblUpdateDocumentHeaderPaymentCondition" runat="server" Text="|SettlementUpdateDocumentHeaderPaymentCondition" /></td>
                <td><asp:CheckBox ID="cbUpdateDocumentHeaderPaymentCondition" runat="server" /></td>
            </tr>
            <tr>
                <td colspan="2"><asp:Label ID="lblBaseDocument" runat="server" Text="|SettlementBaseDocument" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblBaseDocumentType" runat="server" Text="|SettlementBaseDocumentType" /></td>
                <td>
                    <asp:TextBox ID="txtBaseDocumentType" runat="server" AutoPostBack="true" OnTextChanged="txtBaseDocumentType_TextChanged" />
                    <uc:wucHelpList ID="wucHLBaseDocumentType" runat="server" HelpWindowID="fileDocumentsType" UpdateTextbox="txtBaseDocumentType" UpdateField="Code" />
                    <asp:CustomValidator ID="cvBaseDocumentType" runat="server" ControlToValidate="txtBaseDocumentType" Display="Dynamic" Text="*" />
                    <asp:Label ID="lblBaseDocumentDesignation" runat="server" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblBaseDocumentSerial" runat="server" Text="|SettlementBaseDocumentSerial" /></td>
                <td>
                    <asp:DropDownList ID="ddlBaseDocumentSerial" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlBaseDocumentSerial_SelectedIndexChanged" />
                    <asp:CustomValidator ID="cvBaseDocumentSerial" runat="server" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr id="TRBaseDocumentYear" runat="server">
                <td><asp:Label ID="lblBaseDocumentYear" runat="server" Text="|SettlementBaseDocumentYear" /></td>
                <td>
                    <asp:TextBox ID="txtBaseDocumentYear" runat="server" MaxLength="4" AutoPostBack="true" OnTextChanged="txtBaseDocumentYear_TextChanged" />
                    <asp:CustomValidator ID="cvBaseDocumentYear" runat="server" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblBaseDocumentNumber" runat="server" Text="|SettlementBaseDocumentNumber" /></td>
                <td>
                    <asp:TextBox ID="txtBaseDocumentNumber" runat="server" AutoPostBack="true" OnTextChanged="txtBaseDocumentNumber_TextChanged" />
                    <asp:CustomValidator ID="cvBaseDocumentNumber" runat="server" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr id="TRBaseDocumentEntityName" runat="server">
                <td><asp:Label ID="lblBaseDocumentEntityName" runat="server" Text="|SettlementBaseEntityName" /></td>
                <td><asp:Label ID="lblBaseDocumentEntityNameInfo" runat="server" /></td>
            </tr>
            <tr id="TRBaseDocumentDate" runat="server">
                <td><asp:Label ID="lblBaseDocumentDate" runat="server" Text="|SettlementBaseDocumentDate" /></td>
                <td><asp:Label ID="lblBaseDocumentDateInfo" runat="server" /></td>
            </tr>
            <tr id="TRBaseDocumentTotal" runat="server">
                <td><asp:Label ID="lblBaseDocumentTotal" runat="server" /></td>
                <td><asp:Label ID="lblBaseDocumentTotalInfo" runat="server" /></td>
            </tr>
        </table>
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
        <div class="cButtons">
            <uc:wucButton ID="wucButtonEntities" Text="|SettlementButtonEntities" runat="server" />
            <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
            <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" />
        </div>
    </form>
</body>
</html>
