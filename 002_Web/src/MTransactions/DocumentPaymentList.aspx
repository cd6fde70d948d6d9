<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MTransactions.DocumentPaymentList" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucCalendar.ascx" TagName="wucCalendar" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucTabView.ascx" TagName="wucTabView" TagPrefix="uc" %>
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
                        <td><asp:Label ID="lblType" runat="server" Text="|DocumentPaymentType" /></td>
                        <td>
                            <asp:DropDownList ID="ddlType" runat="server">
                                <asp:ListItem Value="0" Text="|DocumentPaymentTypeUnique" />
                                <asp:ListItem Value="1" Text="|DocumentPaymentTypeSeveral" />
                            </asp:DropDownList>
                        </td>
                        <td><asp:Label ID="lblCurrency" runat="server" Text="|DocumentPaymentCurrency" /></td>
                        <td><asp:DropDownList ID="ddlCurrency" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlCurrency_SelectedIndexChanged" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblValue" runat="server" Text="|DocumentPaymentValue" /></td>
                        <td>
                            <asp:TextBox ID="txtValue" runat="server" AutoPostBack="true" OnTextChanged="txtValue_TextChanged" />
                            <asp:CustomValidator ID="cvValue" runat="server" ControlToValidate="txtValue" Display="Dynamic" Text="*" />
                        </td>
                        <td><asp:Label ID="lblDateValue" runat="server" Text="|DocumentPaymentValueDate" /></td>
                        <td>
                            <asp:TextBox ID="txtValueDate" runat="server" />
                            <uc:wucCalendar ID="wucCalendarDateValue" runat="server" ControlToUpdate="txtValueDate" />
                            <asp:CompareValidator ID="cvDateValue" runat="server" ControlToValidate="txtValueDate" Operator="DataTypeCheck" Type="Date" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblDocumentType" runat="server" Text="|DocumentPaymentDocumentType" /></td>
                        <td><asp:DropDownList ID="ddlDocumentType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlDocumentType_SelectedIndexChanged" /></td>
                        <td><asp:Label ID="lblPrint" runat="server" Text="|DocumentPaymentPrintOptions" /></td>
                        <td><asp:DropDownList ID="ddlPrintOptions" runat="server" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblPrintReportName" runat="server" Text="|DocumentPaymentPrintReportName" /></td>
                        <td><asp:DropDownList ID="ddlPrintReportName" runat="server" /></td>
                    </tr>
                    <tr id="TRSendDocumentsByEmail" runat="server">
                        <td><asp:Label ID="lblSendDocumentsByEmail" runat="server" Text="|DocumentIssueSendDocumentsByEmail" /></td>
                        <td><asp:CheckBox ID="cbSendDocumentsByEmail" runat="server" /></td>
                    </tr>
                    <tr id="TRPrintLetter" runat="server">
                        <td><asp:Label ID="lblPrintLetter" runat="server" Text="|DocumentPaymentListPrintLetter" /></td>
                        <td><asp:CheckBox ID="cbPrintLetter" runat="server" /></td>
                    </tr>
                    <tr id="TRPaymentType" runat="server">
                        <td><asp:Label ID="lblPaymentType" runat="server" Text="|DocumentPaymentPaymentType" /></td>
                        <td><asp:DropDownList ID="ddlPaymentType" runat="server" /></td>
                    </tr>
                </table>
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdatePanel ID="UpdatePanel2" runat="server">
            <ContentTemplate>
                <uc:wucTabView ID="wucTabView1" runat="server" />
                <div id="DIVTabStripContent" runat="server">
                    <asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
                        <asp:View ID="View1" runat="server">
                            <asp:Panel ID="panelDocumentsToPay" runat="server">
                                <table id="TABLEDocumentsToPay" runat="server"></table>
                            </asp:Panel>
                            <asp:Label ID="lblValueChecked" runat="server" Text="|DocumentPaymentValueChecked" />
                            <asp:Label ID="lblValueCheckedValue" runat="server" />
                            <asp:ImageButton ID="btnFirst" runat="server" CommandName="FirstPage" OnCommand="Paging_OnCommand" CausesValidation="false" />
                            <asp:ImageButton ID="btnPrev" runat="server" CommandName="PreviousPage" OnCommand="Paging_OnCommand" CausesValidation="false" />
                            <asp:Image ID="imgActual" runat="server" />
                            <asp:Label ID="lblPageCount" runat="server" />
                            <asp:ImageButton ID="btnNext" runat="server" CommandName="NextPage" OnCommand="Paging_OnCommand" CausesValidation="false" />
                            <asp:ImageButton ID="btnLast" runat="server" CommandName="LastPage" OnCommand="Paging_OnCommand" CausesValidation="false" />
                        </asp:View>
                        <asp:View ID="View2" runat="server">
                            <asp:TextBox ID="txtDocumentRemarks" runat="server" TextMode="MultiLine" />
                        </asp:View>
                    </asp:MultiView>
                </div>
                <div class="cButtons">
                    <uc:wucButton ID="wucButtonCheckAll" runat="server" />
                    <uc:wucButton ID="wucButtonUncheckAll" runat="server" />
                    <uc:wucButton ID="wucButtonPaymentOrder" runat="server" />
                    <uc:wucButton ID="wucButtonConfirm" runat="server" />
                    <uc:wucButton ID="wucButtonCancel" runat="server" />
                </div>
                <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
                <asp:HiddenField ID="hfReceiptDocumentTypeID" runat="server" />
                <asp:LinkButton ID="lbConfirmDocumentPayment" runat="server" OnCommand="lbConfirmDocumentPayment_Command" style="display:none" />
                <asp:LinkButton ID="lbConfirmPrintLetterEntityInfo" runat="server" OnCommand="lbConfirmPrintLetterEntityInfo_Command" style="display:none" />
                <asp:LinkButton ID="lbConfirmPaymentOrder" runat="server" OnCommand="lbConfirmPaymentOrder_Command" style="display:none" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
