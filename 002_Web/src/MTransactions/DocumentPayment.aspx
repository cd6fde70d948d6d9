<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MTransactions.DocumentPayment" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucCalendar.ascx" TagName="wucCalendar" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucHelpList.ascx" TagName="wucHelpList" TagPrefix="uc" %>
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
                        <td><asp:Label ID="lblEntityCode" runat="server" Text="|DocumentPaymentEntityCode" /></td>
                        <td>
                            <asp:TextBox ID="txtEntityCode" runat="server" AutoPostBack="true" OnTextChanged="txtEntityCode_TextChanged" />
                            <uc:wucHelpList ID="wucHLEntityCode" runat="server" HelpWindowID="fileEntity" UpdateTextbox="txtEntityCode" UpdateField="Code" />
                            <asp:CustomValidator ID="cvEntityCode" runat="server" ControlToValidate="txtEntityCode" Display="Dynamic" Text="*" />
                            <asp:Label ID="lblEntityName" runat="server" />
                        </td>
                    </tr>
                    <tr id="TREntityType" runat="server" visible="false">
                        <td><asp:Label ID="lblEntityType" runat="server" Text="|DocumentPaymentEntityType" /></td>
                        <td>
                            <asp:DropDownList ID="ddlEntityType" runat="server">
                                <asp:ListItem Value="0" Text="|DocumentPaymentEntityTypeCustomer" />
                                <asp:ListItem Value="1" Text="|DocumentPaymentEntityTypeSupplier" />
                            </asp:DropDownList>
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblDocumentDateFrom" runat="server" Text="|DocumentPaymentDocumentsDateFrom" /></td>
                        <td>
                            <asp:TextBox ID="txtDocumentDateFrom" runat="server" />
                            <uc:wucCalendar ID="wucCDocumentDateFrom" runat="server" ControlToUpdate="txtDocumentDateFrom" />
                            <asp:CompareValidator ID="cvDocumentDateFrom" runat="server" ControlToValidate="txtDocumentDateFrom" Operator="DataTypeCheck" Type="Date" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblDocumentDateTo" runat="server" Text="|DocumentPaymentDocumentsDateTo" /></td>
                        <td>
                            <asp:TextBox ID="txtDocumentDateTo" runat="server" />
                            <uc:wucCalendar ID="wucCDocumentDateTo" runat="server" ControlToUpdate="txtDocumentDateTo" />
                            <asp:CompareValidator ID="cvDocumentDateTo" runat="server" ControlToValidate="txtDocumentDateTo" Operator="DataTypeCheck" Type="Date" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblDueType" runat="server" Text="|DocumentPaymentDueType" /></td>
                        <td>
                            <asp:DropDownList ID="ddlDueType" runat="server">
                                <asp:ListItem Value="0" Text="|DocumentPaymentDueTypeAll" />
                                <asp:ListItem Value="1" Text="|DocumentPaymentDueTypeDue" />
                                <asp:ListItem Value="2" Text="|DocumentPaymentDueTypeNotDue" />
                            </asp:DropDownList>
                        </td>
                    </tr>
                </table>
                <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
                <div class="cButtons">
                    <uc:wucButton ID="wucButtonConfirm" runat="server" />
                    <uc:wucButton ID="wucButtonCancel" runat="server" />
                </div>
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
