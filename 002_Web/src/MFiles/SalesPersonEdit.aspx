<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.SalesPersonEdit" %>
<%@ Register Src="../WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="../WebUserControls/wucHelpList.ascx" TagName="wucHelpList" TagPrefix="uc" %>
<%@ Register Src="../WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
<%@ Register Src="../WebUserControls/wucNumericUpDown.ascx" TagName="wucNumericUpDown" TagPrefix="uc" %>
<%@ Register Src="../WebUserControls/wucTabView.ascx" TagName="wucTabView" TagPrefix="uc" %>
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
                <td><asp:Label ID="lblIsActive" runat="server" Text="|SalesPersonIsActive" /></td>
                <td><asp:CheckBox ID="cbIsActive" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblCode" runat="server" Text="|SalesPersonCode" /></td>
                <td>
                    <asp:TextBox ID="txtCode" runat="server" MaxLength="3" />
                    <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtCode" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblName" runat="server" Text="|SalesPersonName" /></td>
                <td>
                    <asp:TextBox ID="txtName" runat="server" MaxLength="150" />
                    <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtName" Display="Dynamic" Text="*" />
                </td>
            </tr>
        </table>
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <uc:wucTabView ID="wucTabView1" runat="server" />
                <asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
                    <asp:View ID="View1" runat="server">
                        <table>
                            <tr>
                                <td><asp:Label ID="lblAddress" runat="server" Text="|SalesPersonAddress" /></td>
                                <td><asp:TextBox ID="txtAddress" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblZipCode" runat="server" Text="|SalesPersonZipCode" /></td>
                                <td><asp:TextBox ID="txtZipCode" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblCountry" runat="server" Text="|SalesPersonCountry" /></td>
                                <td>
                                    <asp:TextBox ID="txtCountryCode" runat="server" />
                                    <uc:wucHelpList ID="wucHLCountryCode" runat="server" HelpWindowID="fileCountries" UpdateTextbox="txtCountryCode" UpdateField="Code" />
                                    <asp:CustomValidator ID="cvCountryCode" runat="server" ControlToValidate="txtCountryCode" Display="Dynamic" Text="*" />
                                    <asp:Label ID="lblCountryDesignation" runat="server" />
                                </td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblPhone" runat="server" Text="|SalesPersonPhone" /></td>
                                <td><asp:TextBox ID="txtPhone" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblFax" runat="server" Text="|SalesPersonFax" /></td>
                                <td><asp:TextBox ID="txtFax" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblMobile" runat="server" Text="|SalesPersonMobile" /></td>
                                <td><asp:TextBox ID="txtMobile" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblEmail" runat="server" Text="|SalesPersonEmail" /></td>
                                <td>
                                    <asp:TextBox ID="txtEmail" runat="server" />
                                    <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtEmail" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" Display="Dynamic" Text="*" />
                                </td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblTaxPayerID" runat="server" Text="|SalesPersonTaxPayerID" /></td>
                                <td><asp:TextBox ID="txtTaxPayerID" runat="server" MaxLength="20" /></td>
                            </tr>
                        </table>
                    </asp:View>
                    <asp:View ID="View2" runat="server">
                        <table>
                            <tr id="TRComissions" runat="server">
                                <td>
                                    <table id="TABLEComissions" runat="server">
                                        <tr>
                                            <td><asp:Label ID="lblLowerBound" runat="server" Text="|SalesPersonLowerBound" /></td>
                                            <td><asp:Label ID="lblUpperBound" runat="server" Text="|SalesPersonUpperBound" /></td>
                                            <td><asp:Label ID="lblPercentage" runat="server" Text="|SalesPersonPercentage" /></td>
                                        </tr>
                                        <tr>
                                            <td>
                                                <asp:TextBox ID="txtLowerBound1" runat="server" />
                                                <uc:wucNumericUpDown ID="wucNUDLowerBound1" runat="server" ControlToUpdate="txtLowerBound1" />
                                                <asp:RequiredFieldValidator ID="rfvLowerBound1" runat="server" ControlToValidate="txtLowerBound1" Display="Dynamic" Text="*" />
                                                <asp:RegularExpressionValidator ID="revLowerBound1" runat="server" ControlToValidate="txtLowerBound1" Display="Dynamic" Text="*" />
                                            </td>
                                            <td>
                                                <asp:TextBox ID="txtUpperBound1" runat="server" />
                                                <uc:wucNumericUpDown ID="wucNUDUpperBound1" runat="server" ControlToUpdate="txtUpperBound1" />
                                                <asp:RequiredFieldValidator ID="rfvUpperBound1" runat="server" ControlToValidate="txtUpperBound1" Display="Dynamic" Text="*" />
                                                <asp:RegularExpressionValidator ID="revUpperBound1" runat="server" ControlToValidate="txtUpperBound1" Display="Dynamic" Text="*" />
                                            </td>
                                            <td>
                                                <asp:TextBox ID="txtPercentage1" runat="server" />
                                                <uc:wucNumericUpDown ID="wucNUDPercentage1" runat="server" ControlToUpdate="txtPercentage1" MinimumValue="0" MaximumValue="100" />
                                                <asp:RequiredFieldValidator ID="rfvPercentage1" runat="server" ControlToValidate="txtPercentage1" Display="Dynamic" Text="*" />
                                                <asp:RegularExpressionValidator ID="revPercentage1" runat="server" ControlToValidate="txtPercentage1" Display="Dynamic" Text="*" />
                                            </td>
                                        </tr>
                                        <tr>
                                            <td>
                                                <asp:TextBox ID="txtLowerBound2" runat="server" />
                                                <uc:wucNumericUpDown ID="wucNUDLowerBound2" runat="server" ControlToUpdate="txtLowerBound2" />
                                                <asp:RequiredFieldValidator ID="rfvLowerBound2" runat="server" ControlToValidate="txtLowerBound2" Display="Dynamic" Text="*" />
                                                <asp:RegularExpressionValidator ID="revLowerBound2" runat="server" ControlToValidate="txtLowerBound2" Display="Dynamic" Text="*" />
                                            </td>
                                            <td>
                                                <asp:TextBox ID="txtUpperBound2" runat="server" />
                                                <uc:wucNumericUpDown ID="wucNUDUpperBound2" runat="server" ControlToUpdate="txtUpperBound2" />
                                                <asp:RequiredFieldValidator ID="rfvUpperBound2" runat="server" ControlToValidate="txtUpperBound2" Display="Dynamic" Text="*" />
                                                <asp:RegularExpressionValidator ID="revUpperBound2" runat="server" ControlToValidate="txtUpperBound2" Display="Dynamic" Text="*" />
                                            </td>
                                            <td>
                                                <asp:TextBox ID="txtPercentage2" runat="server" />
                                                <uc:wucNumericUpDown ID="wucNUDPercentage2" runat="server" ControlToUpdate="txtPercentage2" MinimumValue="0" MaximumValue="100" />
                                                <asp:RequiredFieldValidator ID="rfvPercentage2" runat="server" ControlToValidate="txtPercentage2" Display="Dynamic" Text="*" />
                                                <asp:RegularExpressionValidator ID="revPercentage2" runat="server" ControlToValidate="txtPercentage2" Display="Dynamic" Text="*" />
                                            </td>
                                        </tr>
                                        <tr>
                                            <td>
                                                <asp:TextBox ID="txtLowerBound3" runat="server" />
                                                <uc:wucNumericUpDown ID="wucNUDLowerBound3" runat="server" ControlToUpdate="txtLowerBound3" />
                                                <asp:RequiredFieldValidator ID="rfvLowerBound3" runat="server" ControlToValidate="txtLowerBound3" Display="Dynamic" Text="*" />
                                                <asp:RegularExpressionValidator ID="revLowerBound3" runat="server" ControlToValidate="txtLowerBound3" Display="Dynamic" Text="*" />
                                            </td>
                                            <td>
                                                <asp:TextBox ID="txtUpperBound3" runat="server" />
                                                <uc:wucNumericUpDown ID="wucNUDUpperBound3" runat="server" ControlToUpdate="txtUpperBound3" />
                                                <asp:RequiredFieldValidator ID="rfvUpperBound3" runat="server" ControlToValidate="txtUpperBound3" Display="Dynamic" Text="*" />
                                                <asp:RegularExpressionValidator ID="revUpperBound3" runat="server" ControlToValidate="txtUpperBound3" Display="Dynamic" Text="*" />
                                            </td>
                                            <td>
                                                <asp:TextBox ID="txtPercentage3" runat="server" />
                                                <uc:wucNumericUpDown ID="wucNUDPercentage3" runat="server" ControlToUpdate="txtPercentage3" MinimumValue="0" MaximumValue="100" />
                                                <asp:RequiredFieldValidator ID="rfvPercentage3" runat="server" ControlToValidate="txtPercentage3" Display="Dynamic" Text="*" />
                                                <asp:RegularExpressionValidator ID="revPercentage3" runat="server" ControlToValidate="txtPercentage3" Display="Dynamic" Text="*" />
                                            </td>
                                        </tr>
                                        <tr>
                                            <td>
                                                <asp:TextBox ID="txtLowerBound4" runat="server" />
                                                <uc:wucNumericUpDown ID="wucNUDLowerBound4" runat="server" ControlToUpdate="txtLowerBound4" />
                                                <asp:RequiredFieldValidator ID="rfvLowerBound4" runat="server" ControlToValidate="txtLowerBound4" Display="Dynamic" Text="*" />
                                                <asp:RegularExpressionValidator ID="revLowerBound4" runat="server" ControlToValidate="txtLowerBound4" Display="Dynamic" Text="*" />
                                            </td>
                                            <td>
                                                <asp:TextBox ID="txtUpperBound4" runat="server" />
                                                <uc:wucNumericUpDown ID="wucNUDUpperBound4" runat="server" ControlToUpdate="txtUpperBound4" />
                                                <asp:RequiredFieldValidator ID="rfvUpperBound4" runat="server" ControlToValidate="txtUpperBound4" Display="Dynamic" Text="*" />
                                                <asp:RegularExpressionValidator ID="revUpperBound4" runat="server" ControlToValidate="txtUpperBound4" Display="Dynamic" Text="*" />
                                            </td>
                                            <td>
                                                <asp:TextBox ID="txtPercentage4" runat="server" />
                                                <uc:wucNumericUpDown ID="wucNUDPercentage4" runat="server" ControlToUpdate="txtPercentage4" MinimumValue="0" MaximumValue="100" />
                                                <asp:RequiredFieldValidator ID="rfvPercentage4" runat="server" ControlToValidate="txtPercentage4" Display="Dynamic" Text="*" />
                                                <asp:RegularExpressionValidator ID="revPercentage4" runat="server" ControlToValidate="txtPercentage4" Display="Dynamic" Text="*" />
                                            </td>
                                        </tr>
                                        <tr>
                                            <td>
                                                <asp:TextBox ID="txtLowerBound5" runat="server" />
                                                <uc:wucNumericUpDown ID="wucNUDLowerBound5" runat="server" ControlToUpdate="txtLowerBound5" />
                                                <asp:RequiredFieldValidator ID="rfvLowerBound5" runat="server" ControlToValidate="txtLowerBound5" Display="Dynamic" Text="*" />
                                                <asp:RegularExpressionValidator ID="revLowerBound5" runat="server" ControlToValidate="txtLowerBound5" Display="Dynamic" Text="*" />
                                            </td>
                                            <td>
                                                <asp:TextBox ID="txtUpperBound5" runat="server" />
                                                <uc:wucNumericUpDown ID="wucNUDUpperBound5" runat="server" ControlToUpdate="txtUpperBound5" />
                                                <asp:RequiredFieldValidator ID="rfvUpperBound5" runat="server" ControlToValidate="txtUpperBound5" Display="Dynamic" Text="*" />
                                                <asp:RegularExpressionValidator ID="revUpperBound5" runat="server" ControlToValidate="txtUpperBound5" Display="Dynamic" Text="*" />
                                            </td>
                                            <td>
                                                <asp:TextBox ID="txtPercentage5" runat="server" />
                                                <uc:wucNumericUpDown ID="wucNUDPercentage5" runat="server" ControlToUpdate="txtPercentage5" MinimumValue="0" MaximumValue="100" />
                                                <asp:RequiredFieldValidator ID="rfvPercentage5" runat="server" ControlToValidate="txtPercentage5" Display="Dynamic" Text="*" />
                                                <asp:RegularExpressionValidator ID="revPercentage5" runat="server" ControlToValidate="txtPercentage5" Display="Dynamic" Text="*" />
                                            </td>
                                        </tr>
                                    </table>
                                </td>
                            </tr>
                        </table>
                    </asp:View>
                    <asp:View ID="View3" runat="server">
                        <asp:UpdatePanel ID="UpdatePanel2" runat="server" UpdateMode="Conditional">
                            <ContentTemplate>
                                <div id="DIVEditingRemarks" runat="server"><asp:TextBox ID="txtRemarks" runat="server" TextMode="MultiLine" Rows="8" /></div>
                                <div id="DIVViewingRemarksHistory" runat="server"><asp:Panel ID="panelRemarksHistory" runat="server" /></div>
                                <div><asp:ImageButton ID="btnFirst" runat="server" CommandArgument="HistoryFirst" OnClick="btnPager_Click" CausesValidation="false" /><asp:ImageButton ID="btnPrev" runat="server" CommandArgument="HistoryPrevious" OnClick="btnPager_Click" CausesValidation="false" /><asp:ImageButton ID="btnNext" runat="server" CommandArgument="HistoryNext" OnClick="btnPager_Click" CausesValidation="false" /><asp:ImageButton ID="btnLast" runat="server" CommandArgument="HistoryLast" OnClick="btnPager_Click" CausesValidation="false" /></div>
                                <asp:Label ID="lblRemarksChangeInfo" runat="server" />
                            </ContentTemplate>
                        </asp:UpdatePanel>
                    </asp:View>
                </asp:MultiView>
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdatePanel ID="UpdatePanel3" runat="server">
            <ContentTemplate>
                <div class="cButtons">
                    <uc:wucButton ID="wucButtonAnonymise" Text="|ButtonAnonymise" runat="server" />
                    <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
                    <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" />
                </div>
                <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
                <asp:LinkButton ID="lbConfirmAnonymise" runat="server" OnClick="lbConfirmAnonymise_Click" CausesValidation="false" style="display: none" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
