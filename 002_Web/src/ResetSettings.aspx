<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.ResetSettings" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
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
                <td><asp:Image ID="imgMessageWarning" runat="server" /></td>
                <td><asp:Label ID="lblInformation" runat="server" Text="|ResetSettingsInformation" /></td>
            </tr>
        </table>
        <table>
            <tr>
                <td><asp:Label ID="lblEmailConfigurations" runat="server" Text="|ResetSettingsEmailConfigurations" /></td>
                <td><asp:CheckBox ID="cbEmailConfigurations" runat="server" /></td>
            </tr>
            <tr id="TRTACommunication" runat="server">
                <td><asp:Label ID="lblTACommunication" runat="server" Text="|ResetSettingsTACommunication" /></td>
                <td><asp:CheckBox ID="cbTACommunication" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblServiceZoneIdentification" runat="server" Text="|ResetSettingsServiceZoneIdentification" /></td>
                <td><asp:CheckBox ID="cbServiceZoneIdentification" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblTerminalsPeripherals" runat="server" Text="|ResetSettingsTerminalsPeripherals" /></td>
                <td><asp:CheckBox ID="cbTerminalsPeripherals" runat="server" /></td>
            </tr>
            <tr id="TRPMSInterfaces" runat="server">
                <td><asp:Label ID="lblPMSInterfaces" runat="server" Text="|ResetSettingsPMSInterfaces" /></td>
                <td><asp:CheckBox ID="cbPMSInterfaces" runat="server" /></td>
            </tr>
            <tr id="TRAutomaticAccounting" runat="server">
                <td><asp:Label ID="lblAutomaticAccounting" runat="server" Text="|ResetSettingsAutomaticAccounting" /></td>
                <td><asp:CheckBox ID="cbAutomaticAccounting" runat="server" /></td>
            </tr>
            <tr id="TRAutomaticInventory" runat="server">
                <td><asp:Label ID="lblAutomaticInventory" runat="server" Text="|ResetSettingsAutomaticInventory" /></td>
                <td><asp:CheckBox ID="cbAutomaticInventory" runat="server" /></td>
            </tr>
            <tr id="TRElectronicDocuments" runat="server">
                <td><asp:Label ID="lblElectronicDocuments" runat="server" Text="|ResetSettingsElectronicDocuments" /></td>
                <td><asp:CheckBox ID="cbElectronicDocuments" runat="server" /></td>
            </tr>
            <tr id="TRCapeVerdeDNRE" runat="server">
                <td><asp:Label ID="lblCapeVerdeDNRE" runat="server" Text="|ResetSettingsCapeVerdeDNRE" /></td>
                <td><asp:CheckBox ID="cbCapeVerdeDNRE" runat="server" /></td>
            </tr>
        </table>
        <uc:wucButton ID="wucButtonConfirm" runat="server" />
    </form>
</body>
</html>
