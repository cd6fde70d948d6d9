<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.TributaryAuthorityConfiguration" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucNumericUpDown.ascx" TagName="wucNumericUpDown" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucTabView.ascx" TagName="wucTabView" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <div id="DIVAjaxPanel" runat="server" style="display:none"><img id="AjaxProgress" runat="server" alt="" /></div>
        <table>
            <tr>
                <td><asp:Label ID="lblTransportUser" runat="server" Text="|TributaryAuthorityUser" /></td>
                <td><asp:TextBox ID="txtTransportUser" runat="server" /><asp:RangeValidator ID="rvTransportUser" runat="server" ControlToValidate="txtTransportUser" Type="Integer" MinimumValue="0" MaximumValue="2147483647" Display="Dynamic" Text="*" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblTransportPassword" runat="server" Text="|TributaryAuthorityPassword" /></td>
                <td>
                    <asp:TextBox ID="txtTransportPassword" runat="server" TextMode="Password" />
                    <table id="TABLERemovePassword" runat="server">
                        <tr>
                            <td><asp:CheckBox ID="cbRemovePassword" runat="server" /></td>
                            <td><asp:Label ID="lblRemovePassword" runat="server" Text="|TributaryAuthorityRemovePassword" /></td>
                        </tr>
                    </table>
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblTATimeZoneAddHour" runat="server" Text="|TributaryAuthorityTimeZoneAddHour" /></td>
                <td><asp:TextBox ID="txtTATimeZoneAddHour" runat="server" /><uc:wucNumericUpDown ID="wucNUDTATimeZoneAddHour" runat="server" ControlToUpdate="txtTATimeZoneAddHour" MinimumValue="-23" MaximumValue="23" /><asp:RequiredFieldValidator ID="rfvTATimeZoneAddHour" runat="server" ControlToValidate="txtTATimeZoneAddHour" Display="Dynamic" Text="*" /><asp:RangeValidator ID="rvTATimeZoneAddHour" runat="server" ControlToValidate="txtTATimeZoneAddHour" Type="Integer" MinimumValue="-23" MaximumValue="23" Display="Dynamic" Text="*" /></td>
            </tr>
        </table>
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <uc:wucTabView ID="wucTabView1" runat="server" />
                <asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
                    <asp:View ID="View1" runat="server">
                        <table>
                            <tr>
                                <td><asp:Label ID="lblTransportSendDocuments" runat="server" Text="|TributaryAuthorityTransportSendDocuments" /></td>
                                <td><asp:CheckBox ID="cbTransportSendDocuments" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblTransportURL" runat="server" Text="|TributaryAuthorityTransportURL" /></td>
                                <td><asp:TextBox ID="txtTransportURL" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblTATransportNumberOfTriesToSend" runat="server" Text="|TributaryAuthorityTransportNumberOfTriesToSend" /></td>
                                <td><asp:TextBox ID="txtTATransportNumberOfTriesToSend" runat="server" /><uc:wucNumericUpDown ID="wucNUDTATransportNumberOfTriesToSend" runat="server" ControlToUpdate="txtTATransportNumberOfTriesToSend" MinimumValue="0" MaximumValue="255" /><asp:RequiredFieldValidator ID="rfvTATransportNumberOfTriesToSend" runat="server" ControlToValidate="txtTATransportNumberOfTriesToSend" Display="Dynamic" Text="*" /><asp:RangeValidator ID="rvTATransportNumberOfTriesToSend" runat="server" ControlToValidate="txtTATransportNumberOfTriesToSend" Type="Integer" MinimumValue="0" MaximumValue="255" Display="Dynamic" Text="*" /></td>
                            </tr>
                        </table>
                    </asp:View>
                    <asp:View ID="View2" runat="server">
                        <table>
                            <tr>
                                <td><asp:Label ID="lblComercialv2SendDocuments" runat="server" Text="|TributaryAuthorityComercialv2SendDocuments" /></td>
                                <td><asp:CheckBox ID="cbComercialv2SendDocuments" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblComercialv2URL" runat="server" Text="|TributaryAuthorityComercialv2URL" /></td>
                                <td><asp:TextBox ID="txtComercialv2URL" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblTAComercialEmailToReportWarnings" runat="server" Text="|TributaryAuthorityComercialEmailToReportWarnings" /></td>
                                <td><asp:TextBox ID="txtTAComercialEmailToReportWarnings" runat="server" /><asp:RegularExpressionValidator ID="revTAComercialEmailToReportWarnings" runat="server" ControlToValidate="txtTAComercialEmailToReportWarnings" Display="Dynamic" Text="*" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblTAComercialNumberOfTriesToSend" runat="server" Text="|TributaryAuthorityComercialNumberOfTriesToSend" /></td>
                                <td><asp:TextBox ID="txtTAComercialNumberOfTriesToSend" runat="server" /><uc:wucNumericUpDown ID="wucNUDTAComercialNumberOfTriesToSend" runat="server" ControlToUpdate="txtTAComercialNumberOfTriesToSend" MinimumValue="0" MaximumValue="255" /><asp:RequiredFieldValidator ID="rfvTAComercialNumberOfTriesToSend" runat="server" ControlToValidate="txtTAComercialNumberOfTriesToSend" Display="Dynamic" Text="*" /><asp:RangeValidator ID="rvTAComercialNumberOfTriesToSend" runat="server" ControlToValidate="txtTAComercialNumberOfTriesToSend" Type="Integer" MinimumValue="0" MaximumValue="255" Display="Dynamic" Text="*" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblTAComercialHoursDelayToSend" runat="server" Text="|TributaryAuthorityComercialHoursDelayToSend" /></td>
                                <td><asp:TextBox ID="txtTAComercialHoursDelayToSend" runat="server" /><uc:wucNumericUpDown ID="wucNUDTAComercialHoursDelayToSend" runat="server" ControlToUpdate="txtTAComercialHoursDelayToSend" MaximumValue="2147483647" /><asp:RequiredFieldValidator ID="rfvTAComercialHoursDelayToSend" runat="server" ControlToValidate="txtTAComercialHoursDelayToSend" Display="Dynamic" Text="*" /><asp:RangeValidator ID="rvTAComercialHoursDelayToSend" runat="server" ControlToValidate="txtTAComercialHoursDelayToSend" Type="Integer" MaximumValue="2147483647" Display="Dynamic" Text="*" /></td>
                            </tr>
                        </table>
                    </asp:View>
                    <asp:View ID="View3" runat="server">
                        <table>
                            <tr>
                                <td><asp:Label ID="lblTASerialsURL" runat="server" Text="|TributaryAuthoritySerialsURL" /></td>
                                <td><asp:TextBox ID="txtTASerialsURL" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblTASerialsExemptedFromCommunication" runat="server" Text="|TributaryAuthorityTASerialsExemptedFromCommunication" /></td>
                                <td><asp:CheckBox ID="cbTASerialsExemptedFromCommunication" runat="server" /></td>
                            </tr>
                        </table>
                    </asp:View>
                </asp:MultiView>
            </ContentTemplate>
        </asp:UpdatePanel>
        <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
        <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" />
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
        <asp:LinkButton ID="lbMissingSmtpServerContinue" runat="server" OnClick="lbMissingSmtpServerContinue_Click" style="display:none" />
        <asp:LinkButton ID="lbShowSerials" runat="server" OnClick="lbShowSerials_Click" style="display:none" />
        <asp:LinkButton ID="lblConfirm" runat="server" OnClick="lblConfirm_Click" style="display:none" />
        <asp:LinkButton ID="lbDontConfirm" runat="server" style="display:none" />
    </form>
</body>
</html>
