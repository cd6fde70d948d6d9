<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.PeripheralsPrinterDriverEdit" %>
<%@ Register Src="../WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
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
                <td><asp:Label ID="lblIsActive" runat="server" Text="|PeripheralsPrinterDriversIsActive" /></td>
                <td><asp:CheckBox ID="cbIsActive" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblDesignation" runat="server" Text="|PeripheralsPrinterDriversDesignation" /></td>
                <td>
                    <asp:TextBox ID="txtDesignation" runat="server" MaxLength="50" />
                    <asp:RequiredFieldValidator ID="rfvDesignation" runat="server" ControlToValidate="txtDesignation" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblPOSPrintInRawMode" runat="server" Text="|PeripheralsPrinterDriversPrintInRawMode" /></td>
                <td><asp:CheckBox ID="cbPOSPrintInRawMode" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblBoldOn" runat="server" Text="|PeripheralsPrinterDriversBoldOn" /></td>
                <td><asp:TextBox ID="txtBoldOn" runat="server" MaxLength="300" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblBoldOff" runat="server" Text="|PeripheralsPrinterDriversBoldOff" /></td>
                <td><asp:TextBox ID="txtBoldOff" runat="server" MaxLength="300" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblDoubleHeightOn" runat="server" Text="|PeripheralsPrinterDriversDoubleHeightOn" /></td>
                <td><asp:TextBox ID="txtDoubleHeightOn" runat="server" MaxLength="300" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblDoubleHeightOff" runat="server" Text="|PeripheralsPrinterDriversDoubleHeightOff" /></td>
                <td><asp:TextBox ID="txtDoubleHeightOff" runat="server" MaxLength="300" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblDoubleWidthOn" runat="server" Text="|PeripheralsPrinterDriversDoubleWidthOn" /></td>
                <td><asp:TextBox ID="txtDoubleWidthOn" runat="server" MaxLength="300" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblDoubleWidthOff" runat="server" Text="|PeripheralsPrinterDriversDoubleWidthOff" /></td>
                <td><asp:TextBox ID="txtDoubleWidthOff" runat="server" MaxLength="300" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblItalicOn" runat="server" Text="|PeripheralsPrinterDriversItalicOn" /></td>
                <td><asp:TextBox ID="txtItalicOn" runat="server" MaxLength="300" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblItalicOff" runat="server" Text="|PeripheralsPrinterDriversItalicOff" /></td>
                <td><asp:TextBox ID="txtItalicOff" runat="server" MaxLength="300" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblUnderlineOn" runat="server" Text="|PeripheralsPrinterDriversUnderlineOn" /></td>
                <td><asp:TextBox ID="txtUnderlineOn" runat="server" MaxLength="300" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblUnderlineOff" runat="server" Text="|PeripheralsPrinterDriversUnderlineOff" /></td>
                <td><asp:TextBox ID="txtUnderlineOff" runat="server" MaxLength="300" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblCustomFormatOn" runat="server" Text="|PeripheralsPrinterDriversCustomFormatOn" /></td>
                <td><asp:TextBox ID="txtCustomFormatOn" runat="server" MaxLength="300" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblCustomFormatOff" runat="server" Text="|PeripheralsPrinterDriversCustomFormatOff" /></td>
                <td><asp:TextBox ID="txtCustomFormatOff" runat="server" MaxLength="300" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblPOSPrinterSkipLines" runat="server" Text="|PeripheralsPrinterDriversSkipLines" /></td>
                <td>
                    <asp:TextBox ID="txtPOSPrinterSkipLines" runat="server" />
                    <uc:wucNumericUpDown ID="wucNumericUpDown5" runat="server" ControlToUpdate="txtPOSPrinterSkipLines" MinimumValue="0" MaximumValue="255" />
                    <asp:RequiredFieldValidator ID="RequiredFieldValidator11" runat="server" ControlToValidate="txtPOSPrinterSkipLines" Display="Dynamic" Text="*" />
                    <asp:RangeValidator ID="RangeValidator6" runat="server" ControlToValidate="txtPOSPrinterSkipLines" Type="Integer" MinimumValue="0" MaximumValue="255" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblPaperCutSequence" runat="server" Text="|PeripheralsPrinterDriversPaperCutSequence" /></td>
                <td><asp:TextBox ID="txtPaperCutSequence" runat="server" MaxLength="300" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblPOSReportTemplateWidth" runat="server" Text="|PeripheralsPrinterDriversReportTemplateWidth" /></td>
                <td><asp:DropDownList ID="ddlPOSReportTemplateWidth" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblCharacterMapping" runat="server" Text="|PeripheralsPrinterDriversCharacterMapping" /></td>
                <td><asp:DropDownList ID="ddlCharacterMapping" runat="server" /></td>
            </tr>
        </table>
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
        <div class="cButtons">
            <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
            <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" />
        </div>
    </form>
</body>
</html>
