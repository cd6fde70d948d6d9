<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.UserAccountEdit" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucCalendar.ascx" TagName="wucCalendar" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucHelpList.ascx" TagName="wucHelpList" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucNumericUpDown.ascx" TagName="wucNumericUpDown" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta http-equiv="X-UA-Compatible" content="IE=edge" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <table>
            <tr>
                <td><asp:Label ID="lblIsActive" runat="server" Text="|UserAccountIsActive" /></td>
                <td><asp:CheckBox ID="cbIsActive" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblUserName" runat="server" Text="|UserAccountUserName" /></td>
                <td>
                    <asp:TextBox ID="txtUserName" runat="server" />
                    <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtUserName" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblUserGroup" runat="server" Text="|UserAccountUserGroup" /></td>
                <td><asp:DropDownList ID="ddlUserGroup" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlUserGroup_SelectedIndexChanged" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblCulture" runat="server" Text="|UserAccountCulture" /></td>
                <td><asp:DropDownList ID="ddlCulture" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblUserLogin" runat="server" Text="|UserAccountUserLogin" /></td>
                <td>
                    <asp:TextBox ID="txtUserLogin" runat="server" MaxLength="25" />
                    <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtUserLogin" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblUserPassword" runat="server" Text="|UserAccountUserPassword" /></td>
                <td>
                    <asp:TextBox ID="txtUserPassword" runat="server" TextMode="Password" />
                    <asp:RequiredFieldValidator ID="rfvPassword" runat="server" ControlToValidate="txtUserPassword" Display="Dynamic" Text="*" />
                    <table id="TABLERemovePassword" runat="server">
                        <tr>
                            <td><asp:CheckBox ID="cbRemovePassword" runat="server" /></td>
                            <td><asp:Label ID="lblRemovePassword" runat="server" Text="|UserAccountRemovePassword" /></td>
                        </tr>
                    </table>
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblPasswordExpirationDate" runat="server" Text="|UserAccountPasswordExpirationDate" /></td>
                <td>
                    <asp:TextBox ID="txtPasswordExpirationDate" runat="server" />
                    <uc:wucCalendar ID="wucCalendar1" runat="server" ControlToUpdate="txtPasswordExpirationDate" />
                    <asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="txtPasswordExpirationDate" Operator="DataTypeCheck" Type="Date" Display="Dynamic" Text="*" />
                    <asp:RequiredFieldValidator ID="rfvPasswordExpirationDate" runat="server" ControlToValidate="txtPasswordExpirationDate" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblEmail" runat="server" Text="|UserAccountEmail" /></td>
                <td>
                    <asp:TextBox ID="txtEmail" runat="server" />
                    <asp:RegularExpressionValidator ID="revEmail" runat="server" ControlToValidate="txtEmail" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblPhone" runat="server" Text="|UserAccountPhone" /></td>
                <td><asp:TextBox ID="txtPhone" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblSalesPersonCode" runat="server" Text="|UserAccountSalesPersonCode" /></td>
                <td>
                    <asp:TextBox ID="txtSalesPersonCode" runat="server" />
                    <uc:wucHelpList ID="wucHLSalesPersonCode" runat="server" HelpWindowID="fileSalesPerson" UpdateTextbox="txtSalesPersonCode" UpdateField="SalesPersonCode" />
                    <asp:CustomValidator ID="cvSalesPersonCode" runat="server" ControlToValidate="txtSalesPersonCode" Display="Dynamic" Text="*" />
                    <asp:Label ID="lblSalesPersonDesignation" runat="server" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblMaximumDiscountPercentage" runat="server" Text="|UserAccountMaximumDiscountPercentage" /></td>
                <td>
                    <asp:TextBox ID="txtMaximumDiscountPercentage" runat="server" />
                    <uc:wucNumericUpDown ID="wucNUDMaximumDiscountPercentage" runat="server" ControlToUpdate="txtMaximumDiscountPercentage" />
                    <asp:RequiredFieldValidator ID="rfvMaximumDiscountPercentage" runat="server" ControlToValidate="txtMaximumDiscountPercentage" Display="Dynamic" Text="*" />
                    <asp:RegularExpressionValidator ID="revMaximumDiscountPercentage" runat="server" ControlToValidate="txtMaximumDiscountPercentage" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblChangePasswordInNextLogin" runat="server" Text="|UserAccountChangePasswordInNextLogin" /></td>
                <td><asp:CheckBox ID="cbChangePasswordInNextLogin" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblAccessBlockingDate" runat="server" Text="|UserAccountAccessBlockingDate" /></td>
                <td>
                    <asp:TextBox ID="txtAccessBlockingDate" runat="server" />
                    <uc:wucCalendar ID="wucCalendar2" runat="server" ControlToUpdate="txtAccessBlockingDate" />
                    <asp:CompareValidator ID="CompareValidator2" runat="server" ControlToValidate="txtAccessBlockingDate" Operator="DataTypeCheck" Type="Date" Display="Dynamic" Text="*" />
                    <asp:RequiredFieldValidator ID="rfvAccessBlockingDate" runat="server" ControlToValidate="txtAccessBlockingDate" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblLastLoginIP" runat="server" Text="|UserAccountLastLoginIP" /></td>
                <td><asp:Label ID="lblLastLoginIPInfo" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblLastLoginDate" runat="server" Text="|UserAccountLastLoginDate" /></td>
                <td><asp:Label ID="lblLastLoginDateInfo" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblFailedLoginAttempts" runat="server" Text="|UserAccountFailedLoginAttempts" /></td>
                <td><asp:Label ID="lblFailedLoginAttemptsInfo" runat="server" /></td>
            </tr>
        </table>
        <asp:UpdatePanel ID="UpdatePanel3" runat="server">
            <ContentTemplate>
                <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <div class="cButtons">
            <uc:wucButton ID="wucButtonStores" Text="|UserAccountButtonStores" runat="server" />
            <uc:wucButton ID="wucButtonAnonymise" Text="|ButtonAnonymise" runat="server" />
            <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
            <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" />
        </div>
        <asp:LinkButton ID="lbConfirmAnonymise" runat="server" OnClick="lbConfirmAnonymise_Click" />
    </form>
</body>
</html>
