<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.PMSInterfaceEdit" %>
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
        <div id="DIVAjaxPanel" runat="server" style="display: none"><img id="AjaxProgress" runat="server" alt="" /></div>
        <table>
            <tr>
                <td><asp:Label ID="lblIsActive" runat="server" Text="|PMSInterfaceIsActive" /></td>
                <td><asp:CheckBox ID="cbIsActive" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblDesignation" runat="server" Text="|PMSInterfaceDesignation" /></td>
                <td>
                    <asp:TextBox ID="txtDesignation" runat="server" MaxLength="200" />
                    <asp:RequiredFieldValidator ID="rfvDesignation" runat="server" ControlToValidate="txtDesignation" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblType" runat="server" Text="|PMSInterfaceType" /></td>
                <td><asp:DropDownList ID="ddlType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlType_SelectedIndexChanged" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblWebserviceURL" runat="server" Text="|PMSInterfaceWebserviceURL" /></td>
                <td>
                    <asp:TextBox ID="txtWebserviceURL" runat="server" MaxLength="200" />
                    <asp:RequiredFieldValidator ID="rfvWebserviceURL" runat="server" ControlToValidate="txtWebserviceURL" Display="Dynamic" Text="*" />
                    <asp:ImageButton ID="ibCheckWebservice" runat="server" OnClick="ibCheckWebservice_Click" />
                </td>
            </tr>
        </table>
        <table id="TABLEInovguest" runat="server">
            <tr>
                <td><asp:Label ID="lblWebserviceLogin" runat="server" Text="|PMSInterfaceWebserviceLogin" /></td>
                <td>
                    <asp:TextBox ID="txtWebserviceLogin" runat="server" MaxLength="50" />
                    <asp:RequiredFieldValidator ID="rfvWebserviceLogin" runat="server" ControlToValidate="txtWebserviceLogin" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblWebservicePassword" runat="server" Text="|PMSInterfaceWebservicePassword" /></td>
                <td>
                    <asp:TextBox ID="txtWebservicePassword" runat="server" TextMode="Password" />
                    <asp:RequiredFieldValidator ID="rfvWebservicePassword" runat="server" ControlToValidate="txtWebservicePassword" Display="Dynamic" Text="*" />
                    <asp:CheckBox ID="cbRemovePassword" runat="server" />
                    <asp:Label ID="lblRemovePassword" runat="server" Text="|PMSInterfaceRemovePassword" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblUserLogin" runat="server" Text="|PMSInterfaceUserLogin" /></td>
                <td>
                    <asp:TextBox ID="txtUserLogin" runat="server" MaxLength="50" />
                    <asp:RequiredFieldValidator ID="rfvUserLogin" runat="server" ControlToValidate="txtUserLogin" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblTerminalNumber" runat="server" Text="|PMSInterfaceTerminalNumber" /></td>
                <td>
                    <asp:TextBox ID="txtTerminalNumber" runat="server" />
                    <uc:wucNumericUpDown ID="wucNUDTerminalNumber" runat="server" ControlToUpdate="txtTerminalNumber" MinimumValue="0" MaximumValue="255" />
                    <asp:RangeValidator ID="rvTerminalNumber" runat="server" ControlToValidate="txtTerminalNumber" Type="Integer" MinimumValue="0" MaximumValue="255" Display="Dynamic" Text="*" />
                    <asp:RequiredFieldValidator ID="rfvTerminalNumber" runat="server" ControlToValidate="txtTerminalNumber" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblRegisterWalkByTransactions" runat="server" Text="|PMSInterfaceRegisterWalkByTransactions" /></td>
                <td><asp:CheckBox ID="cbRegisterWalkByTransactions" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblRegisterConsumptionClassification" runat="server" Text="|PMSInterfaceRegisterConsumptionClassification" /></td>
                <td><asp:CheckBox ID="cbRegisterConsumptionClassification" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblShowGuestList" runat="server" Text="|PMSInterfaceShowGuestList" /></td>
                <td><asp:CheckBox ID="cbShowGuestList" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblRevenuesSubDepartmentCode" runat="server" Text="|PMSInterfaceRevenuesSubDepartmentCode" /></td>
                <td><asp:DropDownList ID="ddlRevenuesSubDepartmentCode" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblPaymentsSubDepartmentCode" runat="server" Text="|PMSInterfacePaymentsSubDepartmentCode" /></td>
                <td><asp:DropDownList ID="ddlPaymentsSubDepartmentCode" runat="server" /></td>
            </tr>
        </table>
        <table id="TABLEMicrosoftDynamicsBeLive" runat="server">
            <tr>
                <td><asp:Label ID="lblHotelName" runat="server" Text="|PMSInterfaceHotelName" /></td>
                <td>
                    <asp:TextBox ID="txtHotelName" runat="server" MaxLength="50" />
                    <asp:RequiredFieldValidator ID="rfvHotelName" runat="server" ControlToValidate="txtHotelName" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblFolioSelectType" runat="server" Text="|PMSInterfaceFolioSelectType" /></td>
                <td><asp:DropDownList ID="ddlFolioSelectType" runat="server" /></td>
            </tr>
        </table>
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
        <div class="cButtons">
            <uc:wucButton ID="wucButtonAssignFamilies" Text="|PMSInterfaceButtonAssignFamilies" runat="server" />
            <uc:wucButton ID="wucButtonAssignPaymentTypes" Text="|PMSInterfaceButtonAssignPaymentTypes" runat="server" />
            <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
            <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" />
        </div>
    </form>
</body>
</html>
