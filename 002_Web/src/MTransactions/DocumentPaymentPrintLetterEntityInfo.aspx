<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MTransactions.DocumentPaymentPrintLetterEntityInfo" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:UpdateProgress ID="UpdateProgress1" runat="server">
            <ProgressTemplate><img id="AjaxProgress" runat="server" alt="" /></ProgressTemplate>
        </asp:UpdateProgress>
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <table>
                    <tr>
                        <td><asp:Label ID="lblAccount" runat="server" Text="|DocumentPaymentPrintLetterEntityBankDetailAccount" /></td>
                        <td><asp:DropDownList ID="ddlCodeDesignation" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlCodeDesignation_SelectedIndexChanged" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblCode" runat="server" Text="|DocumentPaymentPrintLetterEntityBankDetailCode" /></td>
                        <td><asp:TextBox ID="txtCode" runat="server" /> <asp:RequiredFieldValidator ID="rfvCode" runat="server" ControlToValidate="txtCode" Display="Dynamic" Text="*" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblDesignation" runat="server" Text="|DocumentPaymentPrintLetterEntityBankDetailDesignation" /></td>
                        <td><asp:TextBox ID="txtDesignation" runat="server" /> <asp:RequiredFieldValidator ID="rfvDesignation" runat="server" ControlToValidate="txtDesignation" Display="Dynamic" Text="*" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblAccountNumber" runat="server" Text="|DocumentPaymentPrintLetterEntityBankDetailAccountNumber" /></td>
                        <td><asp:TextBox ID="txtAccountNumber" runat="server" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblCheckNumber" runat="server" Text="|DocumentPaymentPrintLetterEntityBankDetailCheckNumber" /></td>
                        <td><asp:TextBox ID="txtCheckNumber" runat="server" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblBalcony" runat="server" Text="|DocumentPaymentPrintLetterEntityBankDetailBalcony" /></td>
                        <td><asp:TextBox ID="txtBalcony" runat="server" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblBIN" runat="server" Text="|DocumentPaymentPrintLetterEntityBankDetailBIN" /></td>
                        <td><asp:TextBox ID="txtBIN" runat="server" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblIBAN" runat="server" Text="|DocumentPaymentPrintLetterEntityBankDetailIBAN" /></td>
                        <td><asp:TextBox ID="txtIBAN" runat="server" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblSWIFT" runat="server" Text="|DocumentPaymentPrintLetterEntityBankDetailSWIFT" /></td>
                        <td><asp:TextBox ID="txtSWIFT" runat="server" /></td>
                    </tr>
                    <tr id="TRInsertBankAccountInfo" runat="server">
                        <td><asp:Label ID="lblInsertNewAccount" runat="server" Text="|DocumentPaymentPrintLetterEntityBankDetailInsertNewAccount" /></td>
                        <td><asp:CheckBox ID="cbInsertNewAccount" runat="server" Checked="true" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblSendTo" runat="server" Text="|DocumentPaymentPrintLetterEntityBankDetailReportSendTo" /></td>
                        <td><asp:DropDownList ID="ddlSendTo" runat="server" /></td>
                    </tr>
                </table>
                <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
                <div class="cButtons">
                    <uc:wucButton ID="wucButtonConfirm" runat="server" />
                    <uc:wucButton ID="wucButtonCancel" runat="server" CausesValidation="false" />
                </div>
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
