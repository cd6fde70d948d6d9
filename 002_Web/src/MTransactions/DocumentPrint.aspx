<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MTransactions.DocumentPrint" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucCalendar.ascx" TagName="wucCalendar" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucHelpList.ascx" TagName="wucHelpList" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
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
                        <td><asp:Label ID="lblEntityCode" runat="server" Text="|TransactionDocumentPrintEntityCode" /></td>
                        <td>
                            <asp:TextBox ID="txtEntityCode" runat="server" AutoPostBack="true" OnTextChanged="txtEntityCode_TextChanged" />
                            <uc:wucHelpList ID="wucHLEntityCode" runat="server" HelpWindowID="fileEntity" UpdateTextbox="txtEntityCode" UpdateField="Code" FireOnChangeEvent="true" />
                            <asp:CustomValidator ID="cvEntityCode" runat="server" ControlToValidate="txtEntityCode" Display="Dynamic" Text="*" />
                            <asp:Label ID="lblEntityName" runat="server" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblFromDate" runat="server" Text="|TransactionDocumentPrintDocumentFromDate" /></td>
                        <td>
                            <asp:TextBox ID="txtFromDate" runat="server" />
                            <uc:wucCalendar ID="wucCalendarFromDate" runat="server" ControlToUpdate="txtFromDate" />
                            <asp:CompareValidator ID="cvFromDate" runat="server" ControlToValidate="txtFromDate" Operator="DataTypeCheck" Type="Date" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblToDate" runat="server" Text="|TransactionDocumentPrintDocumentToDate" /></td>
                        <td>
                            <asp:TextBox ID="txtToDate" runat="server" />
                            <uc:wucCalendar ID="wucCalendarToDate" runat="server" ControlToUpdate="txtToDate" />
                            <asp:CompareValidator ID="cvToDate" runat="server" ControlToValidate="txtToDate" Operator="DataTypeCheck" Type="Date" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblDocumentType" runat="server" Text="|TransactionDocumentPrintDocumentType" /></td>
                        <td>
                            <asp:TextBox ID="txtDocumentType" runat="server" AutoPostBack="true" OnTextChanged="txtDocumentType_TextChanged" />
                            <uc:wucHelpList ID="wucHLDocumentType" runat="server" HelpWindowID="fileDocumentsType" UpdateTextbox="txtDocumentType" UpdateField="Code" FireOnChangeEvent="true" />
                            <asp:CustomValidator ID="cvDocumentType" runat="server" ControlToValidate="txtDocumentType" Display="Dynamic" Text="*" />
                            <asp:Label ID="lblDocumentTypeDesignation" runat="server" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblDocumentSerial" runat="server" Text="|TransactionDocumentPrintDocumentSerial" /></td>
                        <td>
                            <asp:DropDownList ID="ddlDocumentSerial" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlDocumentSerial_SelectedIndexChanged" />
                            <asp:CustomValidator ID="cvDocumentSerial" runat="server" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr id="TRWarehouse" runat="server">
                        <td><asp:Label ID="lblWarehouse" runat="server" Text="|TransactionDocumentPrintWarehouseCode" /></td>
                        <td>
                            <asp:DropDownList ID="ddlWarehouse" runat="server" />
                            <asp:CustomValidator ID="cvWarehouse" runat="server" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr id="TRTerminalConfiguration" runat="server">
                        <td><asp:Label ID="lblTerminalConfiguration" runat="server" Text="|TransactionDocumentPrintTerminalConfigurationCode" /></td>
                        <td>
                            <asp:DropDownList ID="ddlTerminalConfiguration" runat="server" />
                            <asp:CustomValidator ID="cvTerminalConfiguration" runat="server" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblDocumentFromNumber" runat="server" /></td>
                        <td>
                            <asp:TextBox ID="txtDocumentFromNumber" runat="server" />
                            <asp:CustomValidator ID="cvDocumentFromNumber" runat="server" ControlToValidate="txtDocumentFromNumber" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblDocumentToNumber" runat="server" /></td>
                        <td>
                            <asp:TextBox ID="txtDocumentToNumber" runat="server" />
                            <asp:CustomValidator ID="cvDocumentToNumber" runat="server" ControlToValidate="txtDocumentToNumber" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr id="TRSalesPerson" runat="server">
                        <td><asp:Label ID="lblFromSalesPersonCode" runat="server" Text="|TransactionDocumentPrintDocumentFromSalesPerson" /></td>
                        <td>
                            <asp:TextBox ID="txtSalesPersonFromCode" runat="server" />
                            <uc:wucHelpList ID="wucSalesPersonHelpListFromCode" runat="server" HelpWindowID="fileSalesPerson" UpdateTextbox="txtSalesPersonFromCode" UpdateField="Code" />
                            <asp:Label ID="lblSalesPersonTo" runat="server" Text="|TransactionDocumentPrintDocumentToSalesPerson" />
                            <asp:TextBox ID="txtSalesPersonToCode" runat="server" />
                            <uc:wucHelpList ID="wucSalesPersonHelpListToCode" runat="server" HelpWindowID="fileSalesPerson" UpdateTextbox="txtSalesPersonToCode" UpdateField="Code" />
                        </td>
                    </tr>
                    <tr id="TRPrintPreview" runat="server">
                        <td><asp:Label ID="lblPrintPreview" runat="server" Text="|TransactionDocumentPrintPrintPreview" /></td>
                        <td><asp:CheckBox ID="cbPrintPreview" runat="server" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblPrintReportName" runat="server" Text="|TransactionDocumentPrintReportName" /></td>
                        <td><asp:DropDownList ID="ddlPrintReportName" runat="server" /></td>
                    </tr>
                    <tr id="TRPrinterName" runat="server">
                        <td><asp:Label ID="lblPrinterName" runat="server" Text="|TransactionDocumentPrintPrinterName" /></td>
                        <td><asp:DropDownList ID="ddlPrinterName" runat="server" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblOrderBy" runat="server" Text="|TransactionDocumentPrintOrderBy" /></td>
                        <td>
                            <asp:DropDownList ID="ddlOrder" runat="server">
                                <asp:ListItem Value="0" Text="|TransactionDocumentPrintOrderByDocumentDate" />
                                <asp:ListItem Value="1" Text="|TransactionDocumentPrintOrderByEntityName" />
                            </asp:DropDownList>
                        </td>
                    </tr>
                </table>
                <div class="cButtons">
                    <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
                    <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" />
                </div>
                <asp:LinkButton ID="lbConfirmDocumentPrint" runat="server" CausesValidation="false" OnClick="lbConfirmDocumentPrint_Click" style="display:none" />
                <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
