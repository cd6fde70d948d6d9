<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.LanriVik.DocumentsChangeOrderDeliveryDate" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucCalendar.ascx" TagName="wucCalendar" TagPrefix="uc" %>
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
                        <td><asp:Label ID="lblEntityCode" runat="server" Text="|UtilsDocumentsChangeOrderDeliveryDateEntityCode" /></td>
                        <td>
                            <asp:TextBox ID="txtEntityCode" runat="server" MaxLength="9" />
                            <uc:wucHelpList ID="wucHLEntityCode" runat="server" HelpWindowID="fileEntity" UpdateTextbox="txtEntityCode" UpdateField="Code" />
                            <asp:RangeValidator ID="rvEntity" runat="server" ControlToValidate="txtEntityCode" Type="Integer" MinimumValue="0" MaximumValue="999999999" Display="Dynamic" Text="*" />
                            <asp:Label ID="lblEntityName" runat="server" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblDocumentType" runat="server" Text="|UtilsDocumentsChangeOrderDeliveryDateDocumentType" /></td>
                        <td>
                            <asp:TextBox ID="txtDocumentTypeCode" runat="server" AutoPostBack="true" OnTextChanged="txtDocumentTypeCode_TextChanged" />
                            <uc:wucHelpList ID="wucHLDocumentType" runat="server" HelpWindowID="fileDocumentsType" UpdateTextbox="txtDocumentTypeCode" UpdateField="Code" />
                            <asp:CustomValidator ID="cvDocumentTypeCode" runat="server" ControlToValidate="txtDocumentTypeCode" Display="Dynamic" Text="*" />
                            <asp:Label ID="lblDocumentTypeDesignation" runat="server" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblDocumentSerial" runat="server" Text="|UtilsDocumentsChangeOrderDeliveryDateDocumentSerial" /></td>
                        <td>
                            <asp:DropDownList ID="ddlDocumentSerial" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlDocumentSerial_SelectedIndexChanged" />
                            <asp:CustomValidator ID="cvDocumentSerial" runat="server" ControlToValidate="ddlDocumentSerial" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr id="TRYear" runat="server">
                        <td><asp:Label ID="lblDocumentYear" runat="server" Text="|UtilsDocumentsChangeOrderDeliveryDateDocumentYear" /></td>
                        <td>
                            <asp:TextBox ID="txtDocumentYear" runat="server" MaxLength="4" AutoPostBack="true" OnTextChanged="txtDocumentYear_TextChanged" />
                            <asp:CustomValidator ID="cvDocumentYear" runat="server" ControlToValidate="txtDocumentYear" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblDocumentNumber" runat="server" Text="|UtilsDocumentsChangeOrderDeliveryDateDocumentNumber" /></td>
                        <td>
                            <asp:TextBox ID="txtDocumentNumber" runat="server" AutoPostBack="true" OnTextChanged="txtDocumentNumber_TextChanged" />
                            <asp:CustomValidator ID="cvDocumentNumber" runat="server" ControlToValidate="txtDocumentNumber" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr id="TRDocumentCurrency" runat="server" visible="false">
                        <td><asp:Label ID="lblDocumentCurrency" runat="server" Text="|UtilsDocumentsChangeOrderDeliveryDateDocumentCurrency" /></td>
                        <td><asp:Label ID="lblDocumentCurrencyInfo" runat="server" /></td>
                    </tr>
                    <tr id="TRDocumentTotal" runat="server" visible="false">
                        <td><asp:Label ID="lblDocumentTotal" runat="server" Text="|UtilsDocumentsChangeOrderDeliveryDateDocumentTotal" /></td>
                        <td><asp:TextBox ID="txtDocumentTotal" runat="server" ReadOnly="true" /></td>
                    </tr>
                    <tr id="TRDocumentDate" runat="server" visible="false">
                        <td><asp:Label ID="lblDocumentDate" runat="server" Text="|UtilsDocumentsChangeOrderDeliveryDateDocumentDate" /></td>
                        <td><asp:TextBox ID="txtDocumentDate" runat="server" ReadOnly="true" /></td>
                    </tr>
                    <tr id="TRDocumentDeliveryDate" runat="server" visible="false">
                        <td><asp:Label ID="lblDocumentDeliveryDate" runat="server" Text="|UtilsDocumentsChangeOrderDeliveryDateDocumentDeliveryDate" /></td>
                        <td><asp:TextBox ID="txtDocumentDeliveryDate" runat="server" ReadOnly="true" /></td>
                    </tr>
                    <tr id="TRNewDocumentDeliveryDate" runat="server" visible="false">
                        <td><asp:Label ID="lblNewDocumentDate" runat="server" Text="|UtilsDocumentsChangeOrderDeliveryDateNewDocumentDeliveryDate" /></td>
                        <td>
                            <asp:TextBox ID="txtNewDocumentDeliveryDate" runat="server" MaxLength="10" />
                            <uc:wucCalendar ID="wucCalendarNewDocumentDeliveryDate" runat="server" ControlToUpdate="txtNewDocumentDeliveryDate" />
                            <asp:CompareValidator ID="cvNewDocumentDeliveryDate" runat="server" ControlToValidate="txtNewDocumentDeliveryDate" Operator="DataTypeCheck" Type="Date" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                </table>
                <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
                <div class="cButtons">
                    <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
                    <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" CausesValidation="false" />
                </div>
                <asp:LinkButton ID="lbConfirmDocumentChangeOrderDeliveryDate" runat="server" OnClick="lbConfirmDocumentChangeOrderDeliveryDate_Click" style="display:none" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
