<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.AccountingInterfaceDocumentTypeFamilyGroupAccountEdit" %>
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
            <tr id="TRAccountType" runat="server">
                <td><asp:Label ID="lblAccountType" runat="server" Text="|AccountingInterfaceDocumentTypeFamilyGroupAccountType" /></td>
                <td><asp:DropDownList ID="ddlAccountType" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblAccount" runat="server" Text="|AccountingInterfaceDocumentTypeFamilyGroupAccount" /></td>
                <td>
                    <asp:TextBox ID="txtAccount" runat="server" MaxLength="20" />
                    <asp:RequiredFieldValidator ID="rfvAccount" runat="server" ControlToValidate="txtAccount" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr id="TRTransactionInformation" runat="server">
                <td><asp:Label ID="lblTransactionInformation" runat="server" Text="|AccountingInterfaceDocumentTypeFamilyGroupTransactionInformation" /></td>
                <td><asp:TextBox ID="txtTransactionInformation" runat="server" MaxLength="4" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblCurrentAccountTransactionType" runat="server" Text="|AccountingInterfaceDocumentTypeFamilyGroupCurrentAccountTransactionType" /></td>
                <td><asp:DropDownList ID="ddlCurrentAccountTransactionType" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblValueType" runat="server" Text="|AccountingInterfaceDocumentTypeFamilyGroupValueType" /></td>
                <td><asp:DropDownList ID="ddlValueType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlValueType_SelectedIndexChanged" /></td>
            </tr>
            <tr id="TRTax" runat="server">
                <td><asp:Label ID="lblTax" runat="server" Text="|AccountingInterfaceDocumentTypeFamilyGroupTax" /></td>
                <td>
                    <asp:DropDownList ID="ddlTaxFee" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlTaxFee_SelectedIndexChanged" />
                    <asp:DropDownList ID="ddlTaxFeeRate" runat="server" />
                </td>
            </tr>
            <tr id="TRAccountReflected" runat="server">
                <td><asp:Label ID="lblAccountReflected" runat="server" Text="|AccountingInterfaceDocumentTypeFamilyGroupAccountReflected" /></td>
                <td><asp:TextBox ID="txtAccountReflected" runat="server" MaxLength="20" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblTaxClass" runat="server" Text="|AccountingInterfaceDocumentTypeFamilyGroupTaxClass" /></td>
                <td><asp:TextBox ID="txtTaxClass" runat="server" MaxLength="10" /></td>
            </tr>
            <tr id="TRTaxClassReverted" runat="server">
                <td><asp:Label ID="lblTaxClassReverted" runat="server" Text="|AccountingInterfaceDocumentTypeFamilyGroupTaxClassReverted" /></td>
                <td><asp:TextBox ID="txtTaxClassReverted" runat="server" MaxLength="10" /></td>
            </tr>
            <tr id="TRDepartmentCode" runat="server">
                <td><asp:Label ID="lblDepartmentCode" runat="server" Text="|AccountingInterfaceDocumentTypeFamilyGroupDepartmentCode" /></td>
                <td>
                    <asp:TextBox ID="txtDepartmentCode" runat="server" MaxLength="3" />
                    <asp:RegularExpressionValidator ID="revDepartmentCode" runat="server" ControlToValidate="txtDepartmentCode" ValidationExpression="\d{1,3}" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr id="TRExportEntity" runat="server">
                <td><asp:Label ID="lblExportEntity" runat="server" Text="|AccountingInterfaceDocumentTypeFamilyGroupExportEntity" /></td>
                <td>
                    <asp:DropDownList ID="ddlExportEntity" runat="server">
                        <asp:ListItem Value="" Text="" />
                        <asp:ListItem Value="1" Text="|ButtonYes" />
                        <asp:ListItem Value="0" Text="|ButtonNo" />
                    </asp:DropDownList>
                </td>
            </tr>
            <tr id="TRExportEntityType" runat="server">
                <td><asp:Label ID="lblExportEntityType" runat="server" Text="|AccountingInterfaceDocumentTypeFamilyGroupExportEntityType" /></td>
                <td>
                    <asp:DropDownList ID="ddlExportEntityType" runat="server">
                        <asp:ListItem Value="" Text="" />
                        <asp:ListItem Value="1" Text="|ButtonYes" />
                        <asp:ListItem Value="0" Text="|ButtonNo" />
                    </asp:DropDownList>
                </td>
            </tr>
        </table>
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
        <div class="cButtons">
            <uc:wucButton ID="wucButtonConfirm" runat="server" Text="|ButtonConfirm" />
            <uc:wucButton ID="wucButtonCancel" runat="server" Text="|ButtonCancel" />
        </div>
    </form>
</body>
</html>
