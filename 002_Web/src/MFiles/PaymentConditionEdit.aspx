<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.PaymentConditionEdit" %>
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
                <td><asp:Label ID="lblIsActive" runat="server" Text="|PaymentConditionIsActive" AssociatedControlID="cbIsActive" /></td>
                <td><asp:CheckBox ID="cbIsActive" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblCode" runat="server" Text="|PaymentConditionCode" AssociatedControlID="txtCode" /></td>
                <td>
                    <asp:TextBox ID="txtCode" runat="server" MaxLength="2" />
                    <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtCode" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblDesignation" runat="server" Text="|PaymentConditionDesignation" AssociatedControlID="txtDesignation" /></td>
                <td>
                    <asp:TextBox ID="txtDesignation" runat="server" MaxLength="35" />
                    <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtDesignation" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblCreditDays" runat="server" Text="|PaymentConditionCreditDays" AssociatedControlID="txtCreditDays" /></td>
                <td>
                    <asp:TextBox ID="txtCreditDays" runat="server" />
                    <uc:wucNumericUpDown ID="wucNumericUpDown1" runat="server" ControlToUpdate="txtCreditDays" MinimumValue="0" />
                    <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtCreditDays" Display="Dynamic" Text="*" />
                    <asp:RangeValidator ID="RangeValidator1" runat="server" ControlToValidate="txtCreditDays" Type="Integer" MinimumValue="0" MaximumValue="2147483647" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblCommercialDiscountPercentage" runat="server" Text="|PaymentConditionCommercialDiscountPercentage" AssociatedControlID="txtCommercialDiscountPercentage" /></td>
                <td>
                    <asp:TextBox ID="txtCommercialDiscountPercentage" runat="server" />
                    <uc:wucNumericUpDown ID="wucNumericUpDown2" runat="server" ControlToUpdate="txtCommercialDiscountPercentage" MinimumValue="0" MaximumValue="100" DecimalCount="2" />
                    <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="txtCommercialDiscountPercentage" Display="Dynamic" Text="*" />
                    <asp:RegularExpressionValidator ID="revCommercialDiscountPercentage" runat="server" ControlToValidate="txtCommercialDiscountPercentage" Display="Dynamic" Text="*" />
                </td>
            </tr>
        </table>
        <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
        <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" />
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
    </form>
</body>
</html>
