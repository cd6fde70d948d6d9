<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.ElectronicPaymentsEdit" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucTabView.ascx" TagName="wucTabView" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <div id="DIVAjaxPanel" runat="server" class="cAjaxPanel" style="display:none"><img id="AjaxProgress" runat="server" alt="" /></div>
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <table>
                    <tr>
                        <td><asp:Label ID="lblProvider" runat="server" Text="|ElectronicPaymentsProvider" /></td>
                        <td><asp:DropDownList ID="ddlProvider" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlProvider_SelectedIndexChanged" /></td>
                    </tr>
                </table>
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdatePanel ID="UpdatePanel2" runat="server">
            <ContentTemplate>
                <uc:wucTabView ID="wucTabView1" runat="server" />
                <asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
                    <asp:View ID="View1" runat="server">
                        <table>
                            <tr>
                                <td><asp:Label ID="lblBackOfficeKey" runat="server" Text="|ElectronicPaymentsBackOfficeKey" /></td>
                                <td><asp:TextBox ID="txtBackOfficeKey" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblReferenceType" runat="server" Text="|ElectronicPaymentsReferenceType" /></td>
                                <td><asp:DropDownList ID="ddlReferenceType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlReferenceType_SelectedIndexChanged" /></td>
                            </tr>
                            <tr id="TREntity" runat="server">
                                <td><asp:Label ID="lblEntity" runat="server" Text="|ElectronicPaymentsEntity" /></td>
                                <td><asp:TextBox ID="txtEntity" runat="server" MaxLength="5" /><asp:CompareValidator ID="cvEntity" runat="server" ControlToValidate="txtEntity" Operator="DataTypeCheck" Type="Integer" Text="*" Display="Dynamic" /></td>
                            </tr>
                            <tr id="TRSubEntity" runat="server">
                                <td><asp:Label ID="lblSubEntity" runat="server" Text="|ElectronicPaymentsSubEntity" /></td>
                                <td><asp:TextBox ID="txtSubEntity" runat="server" MaxLength="3" /><asp:CompareValidator ID="cvSubEntity" runat="server" ControlToValidate="txtSubEntity" Operator="DataTypeCheck" Type="Integer" Text="*" Display="Dynamic" /></td>
                            </tr>
                            <tr id="TRMBKey" runat="server">
                                <td><asp:Label ID="lblMBKey" runat="server" Text="|ElectronicPaymentsMBKey" /></td>
                                <td><asp:TextBox ID="txtMBKey" runat="server" /></td>
                            </tr>
                            <tr id="TRExpiringDays" runat="server">
                                <td><asp:Label ID="lblExpiringDays" runat="server" Text="|ElectronicPaymentsExpiringDays" /></td>
                                <td><asp:DropDownList ID="ddlExpiringDays" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblProcedureAfterReferencePayment" runat="server" Text="|ElectronicPaymentsProcedureAfterReferencePayment" /></td>
                                <td><asp:DropDownList ID="ddlProcedureAfterReferencePayment" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlProcedureAfterReferencePayment_SelectedIndexChanged" /></td>
                            </tr>
                            <tr id="TRPaymentType" runat="server">
                                <td><asp:Label ID="lblPaymentType" runat="server" Text="|ElectronicPaymentsPaymentType" /></td>
                                <td><asp:DropDownList ID="ddlPaymentType" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblPaymentNotificationEmail" runat="server" Text="|ElectronicDocumentsPaymentNotificationEmail" /></td>
                                <td><asp:TextBox ID="txtPaymentNotificationEmail" runat="server" /><asp:RegularExpressionValidator ID="revPaymentNotificationEmail" runat="server" ControlToValidate="txtPaymentNotificationEmail" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" Text="*" Display="Dynamic" /></td>
                            </tr>
                        </table>
                    </asp:View>
                    <asp:View ID="View2" runat="server">
                        <table>
                            <tr>
                                <td><asp:Label ID="lblMBWayKey" runat="server" Text="|ElectronicPaymentsMBWayKey" /></td>
                                <td><asp:TextBox ID="txtMBWayKey" runat="server" /></td>
                            </tr>
                        </table>
                    </asp:View>
                </asp:MultiView>
            </ContentTemplate>
        </asp:UpdatePanel>
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
        <div class="cButtons">
            <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
            <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" />
        </div>
    </form>
</body>
</html>
