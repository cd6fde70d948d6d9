<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.TaxExemptionReasonEdit" %>
<%@ Register Src="../WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="../WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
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
                <td><asp:Label ID="lblIsActive" runat="server" Text="|TaxExemptionReasonIsActive" /></td>
                <td><asp:CheckBox ID="cbIsActive" runat="server" /></td>
            </tr>
            <tr id="TRSAFTCode" runat="server">
                <td><asp:Label ID="lblSAFTCode" runat="server" Text="|TaxExemptionReasonSAFTCode" /></td>
                <td><asp:TextBox ID="txtSAFTCode" runat="server" /></td>
            </tr>
            <tr id="TRCVCode" runat="server">
                <td><asp:Label ID="lblCVCode" runat="server" Text="|TaxExemptionReasonCVCode" /></td>
                <td>
                    <asp:TextBox ID="txtCVCode" runat="server" />
                    <asp:RequiredFieldValidator ID="rfvCVCode" runat="server" ControlToValidate="txtCVCode" Display="Dynamic" Text="*" />
                    <asp:RangeValidator ID="rvCVCode" runat="server" ControlToValidate="txtCVCode" Display="Dynamic" Text="*" Type="Integer" MinimumValue="0" MaximumValue="2147483647" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblDesignation" runat="server" Text="|TaxExemptionReasonDesignation" /></td>
                <td>
                    <asp:TextBox ID="txtDesignation" runat="server" />
                    <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtDesignation" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblExtraInformation" runat="server" Text="|TaxExemptionReasonExtraInformation" /></td>
                <td><asp:TextBox ID="txtExtraInformation" runat="server" /></td>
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
