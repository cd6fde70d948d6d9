<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.LanriVik.DocumentChangeNumbering" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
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
                <td><asp:Label ID="lblDocumentTypeCode" runat="server" Text="|DocumentChangeNumberingDocumentTypeCode" /></td>
                <td><asp:DropDownList ID="ddlDocumentType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlDocumentType_SelectedIndexChanged" /><asp:CustomValidator ID="cvDocumentType" runat="server" Display="Dynamic" Text="*" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblDocumentSerial" runat="server" Text="|DocumentChangeNumberingDocumentSerial" /></td>
                <td><asp:DropDownList ID="ddlDocumentSerial" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlDocumentSerial_SelectedIndexChanged" /><asp:CustomValidator ID="cvDocumentSerial" runat="server" Display="Dynamic" Text="*" /></td>
            </tr>
            <tr id="TRYear" runat="server" visible="false">
                <td><asp:Label ID="lblYear" runat="server" Text="|DocumentChangeNumberingYear" /></td>
                <td><asp:DropDownList ID="ddlYear" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlYear_SelectedIndexChanged" /><asp:CustomValidator ID="cvYear" runat="server" Display="Dynamic" Text="*" /></td>
            </tr>
            <tr id="TRWarehouse" runat="server" visible="false">
                <td><asp:Label ID="lblWarehouse" runat="server" Text="|DocumentChangeNumberingWarehouseCode" /></td>
                <td><asp:DropDownList ID="ddlWarehouse" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlWarehouse_SelectedIndexChanged" /><asp:CustomValidator ID="cvWarehouse" runat="server" Display="Dynamic" Text="*" /></td>
            </tr>
            <tr id="TRTerminalConfiguration" runat="server" visible="false">
                <td><asp:Label ID="lblTerminalConfiguration" runat="server" Text="|DocumentChangeNumberingTerminalConfigurationCode" /></td>
                <td><asp:DropDownList ID="ddlTerminalConfiguration" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlTerminalConfiguration_SelectedIndexChanged" /><asp:CustomValidator ID="cvTerminalConfiguration" runat="server" Display="Dynamic" Text="*" /></td>
            </tr>
            <tr id="TRLastDocumentNumber" runat="server" visible="false">
                <td><asp:Label ID="lblLastDocumentNumber" runat="server" Text="|DocumentChangeNumberingLastDocumentNumber" /></td>
                <td><asp:Label ID="lblLastDocumentNumberValue" runat="server" /></td>
            </tr>
            <tr id="TRNextDocumentNumber" runat="server" visible="false">
                <td><asp:Label ID="lblNextDocumentNumber" runat="server" Text="|DocumentChangeNumberingNextDocumentNumber" /></td>
                <td>
                    <asp:TextBox ID="txtNextDocumentNumber" runat="server" />
                    <asp:RequiredFieldValidator ID="rfvNextDocumentNumber" runat="server" ControlToValidate="txtNextDocumentNumber" Display="Dynamic" Text="*" />
                    <asp:CompareValidator ID="cvNextDocumentNumber" runat="server" ControlToValidate="txtNextDocumentNumber" Operator="GreaterThan" ValueToCompare="0" Type="Integer" Display="Dynamic" Text="*" />
                </td>
            </tr>
        </table>
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
        <div class="cButtons">
            <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
            <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" CausesValidation="false" />
        </div>
    </form>
</body>
</html>
