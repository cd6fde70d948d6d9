<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.PeripheralsPoleDisplayEdit" %>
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
                <td><asp:Label ID="lblIsActive" runat="server" Text="|PeripheralsPoleDisplaysIsActive" /></td>
                <td><asp:CheckBox ID="cbIsActive" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblDesignation" runat="server" Text="|PeripheralsPoleDisplaysDesignation" /></td>
                <td>
                    <asp:TextBox ID="txtDesignation" runat="server" MaxLength="50" />
                    <asp:RequiredFieldValidator ID="rfvDesignation" runat="server" ControlToValidate="txtDesignation" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblInitEscapeSequence" runat="server" Text="|PeripheralsPoleDisplaysInitEscapeSequence" /></td>
                <td><asp:TextBox ID="txtInitEscapeSequence" runat="server" MaxLength="300" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblBeginEscapeSequence" runat="server" Text="|PeripheralsPoleDisplaysBeginEscapeSequence" /></td>
                <td><asp:TextBox ID="txtBeginEscapeSequence" runat="server" MaxLength="300" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblEndEscapeSequence" runat="server" Text="|PeripheralsPoleDisplaysEndEscapeSequence" /></td>
                <td><asp:TextBox ID="txtEndEscapeSequence" runat="server" MaxLength="300" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblBeginClearRow1EscapeSequence" runat="server" Text="|PeripheralsPoleDisplaysBeginClearRow1EscapeSequence" /></td>
                <td><asp:TextBox ID="txtBeginClearRow1EscapeSequence" runat="server" MaxLength="300" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblEndClearRow1EscapeSequence" runat="server" Text="|PeripheralsPoleDisplaysEndClearRow1EscapeSequence" /></td>
                <td><asp:TextBox ID="txtEndClearRow1EscapeSequence" runat="server" MaxLength="300" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblBeginClearRow2EscapeSequence" runat="server" Text="|PeripheralsPoleDisplaysBeginClearRow2EscapeSequence" /></td>
                <td><asp:TextBox ID="txtBeginClearRow2EscapeSequence" runat="server" MaxLength="300" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblEndClearRow2EscapeSequence" runat="server" Text="|PeripheralsPoleDisplaysEndClearRow2EscapeSequence" /></td>
                <td><asp:TextBox ID="txtEndClearRow2EscapeSequence" runat="server" MaxLength="300" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblBeginWriteRow1EscapeSequence" runat="server" Text="|PeripheralsPoleDisplaysBeginWriteRow1EscapeSequence" /></td>
                <td><asp:TextBox ID="txtBeginWriteRow1EscapeSequence" runat="server" MaxLength="300" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblEndWriteRow1EscapeSequence" runat="server" Text="|PeripheralsPoleDisplaysEndWriteRow1EscapeSequence" /></td>
                <td><asp:TextBox ID="txtEndWriteRow1EscapeSequence" runat="server" MaxLength="300" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblBeginWriteRow2EscapeSequence" runat="server" Text="|PeripheralsPoleDisplaysBeginWriteRow2EscapeSequence" /></td>
                <td><asp:TextBox ID="txtBeginWriteRow2EscapeSequence" runat="server" MaxLength="300" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblEndWriteRow2EscapeSequence" runat="server" Text="|PeripheralsPoleDisplaysEndWriteRow2EscapeSequence" /></td>
                <td><asp:TextBox ID="txtEndWriteRow2EscapeSequence" runat="server" MaxLength="300" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblColumns" runat="server" Text="|PeripheralsPoleDisplaysColumns" /></td>
                <td>
                    <asp:TextBox ID="txtColumns" runat="server" />
                    <uc:wucNumericUpDown ID="wucColumns" runat="server" ControlToUpdate="txtColumns" MinimumValue="0" MaximumValue="255" />
                    <asp:RequiredFieldValidator ID="rfvColumns" runat="server" ControlToValidate="txtColumns" Display="Dynamic" Text="*" />
                    <asp:RangeValidator ID="rvColumns" runat="server" ControlToValidate="txtColumns" Type="Integer" MinimumValue="0" MaximumValue="255" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblCharacterMapping" runat="server" Text="|PeripheralsPoleDisplaysCharacterMapping" /></td>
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
