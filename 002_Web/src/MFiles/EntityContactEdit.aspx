<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.EntityContactEdit" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucCalendar.ascx" TagName="wucCalendar" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucHelpList.ascx" TagName="wucHelpList" TagPrefix="uc" %>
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
        <table>
            <tr>
                <td><asp:Label ID="lblName" runat="server" Text="|EntityContactName" /></td>
                <td><asp:TextBox ID="txtName" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtName" Text="*" Display="Dynamic" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblJobFunction" runat="server" Text="|EntityContactJobFunction" /></td>
                <td><asp:TextBox ID="txtJobFunction" runat="server" /></td>
            </tr>
        </table>
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <uc:wucTabView ID="wucTabView1" runat="server" />
                <asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
                    <asp:View ID="View1" runat="server">
                        <table>
                            <tr>
                                <td><asp:Label ID="lblCopyEntityAddress" runat="server" Text="|EntityContactCopyEntityAddress" /></td>
                                <td><asp:DropDownList ID="ddlCopyEntityAddress" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlCopyEntityAddress_SelectedIndexChanged" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblAddress" runat="server" Text="|EntityContactAddress" /></td>
                                <td><asp:TextBox ID="txtAddress" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblZipCode" runat="server" Text="|EntityContactZipCode" /></td>
                                <td><asp:TextBox ID="txtZipCode" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblLocation" runat="server" Text="|EntityContactLocation" /></td>
                                <td><asp:TextBox ID="txtLocation" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblCountry" runat="server" Text="|EntityContactCountry" /></td>
                                <td><asp:TextBox ID="txtCountryCode" runat="server" MaxLength="2" /><uc:wucHelpList ID="wucHLCountryCode" runat="server" HelpWindowID="fileCountries" UpdateTextbox="txtCountryCode" UpdateField="Code" /><asp:CustomValidator ID="cvCountryCode" runat="server" ControlToValidate="txtCountryCode" Text="*" Display="Dynamic" /><asp:Label ID="lblCountryDesignation" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblPhone" runat="server" Text="|EntityContactPhone" /></td>
                                <td><asp:TextBox ID="txtPhone" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblFax" runat="server" Text="|EntityContactFax" /></td>
                                <td><asp:TextBox ID="txtFax" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblMobilePhone" runat="server" Text="|EntityContactMobilePhone" /></td>
                                <td><asp:TextBox ID="txtMobilePhone" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblEmail" runat="server" Text="|EntityContactEmail" /></td>
                                <td><asp:TextBox ID="txtEmail" runat="server" /><asp:RegularExpressionValidator ID="revEmail" runat="server" ControlToValidate="txtEmail" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" Text="*" Display="Dynamic" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblReceiveDocumentsByEmail" runat="server" Text="|EntityContactReceiveDocumentsByEmail" /></td>
                                <td><asp:CheckBox ID="cbReceiveDocumentsByEmail" runat="server" /></td>
                            </tr>
                            <tr id="TRReceiveReportsDocumentsDue" runat="server">
                                <td><asp:Label ID="lblReceiveReportsDocumentsDue" runat="server" Text="|EntityContactReceiveReportsDocumentsDue" /></td>
                                <td><asp:CheckBox ID="cbReceiveReportsDocumentsDue" runat="server" /></td>
                            </tr>
                            <tr id="TRGDPRAllowAccessToPersonalInformation" runat="server">
                                <td><asp:Label ID="lblGDPRAllowAccessToPersonalInformation" runat="server" Text="|EntityContactGDPRAllowAccessToPersonalInformation" /></td>
                                <td><asp:CheckBox ID="cbGDPRAllowAccessToPersonalInformation" runat="server" AutoPostBack="true" OnCheckedChanged="cbGDPRAllowAccessToPersonalInformation_CheckedChanged" /></td>
                            </tr>
                            <tr id="TRGDPRPersonalInformationAccessExpirationDate" runat="server">
                                <td><asp:Label ID="lblGDPRPersonalInformationAccessExpirationDate" runat="server" Text="|EntityContactGDPRPersonalInformationAccessExpirationDate" /></td>
                                <td><asp:TextBox ID="txtGDPRPersonalInformationAccessExpirationDate" runat="server" MaxLength="10" /><uc:wucCalendar ID="wucCalendarGDPRPersonalInformationAccessExpirationDate" runat="server" ControlToUpdate="txtGDPRPersonalInformationAccessExpirationDate" /><asp:CompareValidator ID="CompareValidator3" runat="server" ControlToValidate="txtGDPRPersonalInformationAccessExpirationDate" Operator="DataTypeCheck" Type="Date" Text="*" Display="Dynamic" /><asp:RequiredFieldValidator ID="rfvGDPRPersonalInformationAccessExpirationDate" runat="server" ControlToValidate="txtGDPRPersonalInformationAccessExpirationDate" Text="*" Display="Dynamic" /></td>
                            </tr>
                        </table>
                    </asp:View>
                    <asp:View ID="View2" runat="server">
                        <asp:TextBox ID="txtRemarks" runat="server" TextMode="MultiLine" Rows="8" />
                    </asp:View>
                </asp:MultiView>
            </ContentTemplate>
        </asp:UpdatePanel>
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
        <div class="cButtons">
            <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
            <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" />
        </div>
        <asp:LinkButton ID="lbConfirmAnonymise" runat="server" OnClick="lbConfirmAnonymise_Click" style="display:none" />
        <asp:LinkButton ID="lbCancelAnonymise" runat="server" OnClick="lbCancelAnonymise_Click" style="display:none" />
    </form>
</body>
</html>
