<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.PeripheralsScaleEdit" %>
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
                <td><asp:Label ID="lblIsActive" runat="server" Text="|PeripheralsScalesIsActive" /></td>
                <td><asp:CheckBox ID="cbIsActive" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblDesignation" runat="server" Text="|PeripheralsScalesDesignation" /></td>
                <td>
                    <asp:TextBox ID="txtDesignation" runat="server" MaxLength="50" />
                    <asp:RequiredFieldValidator ID="rfvDesignation" runat="server" ControlToValidate="txtDesignation" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblInitEscapeSequence" runat="server" Text="|PeripheralsScalesInitEscapeSequence" /></td>
                <td><asp:TextBox ID="txtInitEscapeSequence" runat="server" MaxLength="300" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblAskWeightEscapeSequence" runat="server" Text="|PeripheralsScalesAskWeightEscapeSequence" /></td>
                <td><asp:TextBox ID="txtAskWeightEscapeSequence" runat="server" MaxLength="300" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblWeightStartEscapeSequence" runat="server" Text="|PeripheralsScalesWeightStartEscapeSequence" /></td>
                <td><asp:TextBox ID="txtWeightStartEscapeSequence" runat="server" MaxLength="300" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblWaitForStartEscapeSequence" runat="server" Text="|PeripheralsScalesWaitForStartEscapeSequence" /></td>
                <td><asp:CheckBox ID="cbWaitForStartEscapeSequence" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblWeightEndEscapeSequence" runat="server" Text="|PeripheralsScalesWeightEndEscapeSequence" /></td>
                <td><asp:TextBox ID="txtWeightEndEscapeSequence" runat="server" MaxLength="300" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblWaitResponseTimeout" runat="server" Text="|PeripheralsScalesWaitResponseTimeout" /></td>
                <td>
                    <asp:TextBox ID="txtWaitResponseTimeout" runat="server" />
                    <uc:wucNumericUpDown ID="wucWaitResponseTimeout" runat="server" ControlToUpdate="txtWaitResponseTimeout" MinimumValue="0" MaximumValue="2147483647" />
                    <asp:RequiredFieldValidator ID="rfvWaitResponseTimeout" runat="server" ControlToValidate="txtWaitResponseTimeout" Display="Dynamic" Text="*" />
                    <asp:RangeValidator ID="rvWaitResponseTimeout" runat="server" ControlToValidate="txtWaitResponseTimeout" Type="Integer" MinimumValue="0" MaximumValue="2147483647" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblWeightStartPosition" runat="server" Text="|PeripheralsScalesWeightStartPosition" /></td>
                <td>
                    <asp:TextBox ID="txtWeightStartPosition" runat="server" />
                    <uc:wucNumericUpDown ID="wucWeightStartPosition" runat="server" ControlToUpdate="txtWeightStartPosition" MinimumValue="0" MaximumValue="255" />
                    <asp:RequiredFieldValidator ID="rfvWeightStartPosition" runat="server" ControlToValidate="txtWeightStartPosition" Display="Dynamic" Text="*" />
                    <asp:RangeValidator ID="rvWeightStartPosition" runat="server" ControlToValidate="txtWeightStartPosition" Type="Integer" MinimumValue="0" MaximumValue="255" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblWeightLength" runat="server" Text="|PeripheralsScalesWeightLength" /></td>
                <td>
                    <asp:TextBox ID="txtWeightLength" runat="server" />
                    <uc:wucNumericUpDown ID="wucWeightLength" runat="server" ControlToUpdate="txtWeightLength" MinimumValue="0" MaximumValue="255" />
                    <asp:RequiredFieldValidator ID="rfvWeightLength" runat="server" ControlToValidate="txtWeightLength" Display="Dynamic" Text="*" />
                    <asp:RangeValidator ID="rvWeightLength" runat="server" ControlToValidate="txtWeightLength" Type="Integer" MinimumValue="0" MaximumValue="255" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblWeightDecimalsCount" runat="server" Text="|PeripheralsScalesWeightDecimalsCount" /></td>
                <td>
                    <asp:TextBox ID="txtWeightDecimalsCount" runat="server" />
                    <uc:wucNumericUpDown ID="wucWeightDecimalsCount" runat="server" ControlToUpdate="txtWeightDecimalsCount" MinimumValue="0" MaximumValue="255" />
                    <asp:RequiredFieldValidator ID="rfvWeightDecimalsCount" runat="server" ControlToValidate="txtWeightDecimalsCount" Display="Dynamic" Text="*" />
                    <asp:RangeValidator ID="rvWeightDecimalsCount" runat="server" ControlToValidate="txtWeightDecimalsCount" Type="Integer" MinimumValue="0" MaximumValue="255" Display="Dynamic" Text="*" />
                </td>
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
