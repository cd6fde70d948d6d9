<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.DocumentSerialEdit" %>
<%@ Register Src="../WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="../WebUserControls/wucCalendar.ascx" TagName="wucCalendar" TagPrefix="uc" %>
<%@ Register Src="../WebUserControls/wucTabView.ascx" TagName="wucTabView" TagPrefix="uc" %>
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
                <td><asp:Label ID="lblIsActive" runat="server" Text="|DocumentSerialIsActive" AssociatedControlID="cbIsActive" /></td>
                <td><asp:CheckBox ID="cbIsActive" runat="server" /></td>
            </tr>
        </table>
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <table>
                    <tr>
                        <td><asp:Label ID="lblDesignation" runat="server" Text="|DocumentSerialDesignation" AssociatedControlID="txtDesignation" /></td>
                        <td>
                            <asp:TextBox ID="txtDesignation" runat="server" MaxLength="100" />
                            <asp:RequiredFieldValidator ID="rfvDesignation" runat="server" ControlToValidate="txtDesignation" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblYearly" runat="server" Text="|DocumentSerialYearly" AssociatedControlID="cbYearly" /></td>
                        <td><asp:CheckBox ID="cbYearly" runat="server" AutoPostBack="true" OnCheckedChanged="cbYearly_CheckedChanged" /></td>
                    </tr>
                    <tr id="TRSignDocuments" runat="server">
                        <td><asp:Label ID="lblSignDocuments" runat="server" AssociatedControlID="ddlSignDocumentsType" /></td>
                        <td><asp:DropDownList ID="ddlSignDocumentsType" runat="server" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblDateBegin" runat="server" Text="|DocumentSerialDateBegin" AssociatedControlID="txtDateBegin" /></td>
                        <td>
                            <asp:TextBox ID="txtDateBegin" runat="server" />
                            <uc:wucCalendar ID="wucCalendarDateBegin" runat="server" ControlToUpdate="txtDateBegin" />
                            <asp:CompareValidator ID="cvDateBegin" runat="server" ControlToValidate="txtDateBegin" Operator="DataTypeCheck" Type="Date" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblDateEnd" runat="server" Text="|DocumentSerialDateEnd" AssociatedControlID="txtDateEnd" /></td>
                        <td>
                            <asp:TextBox ID="txtDateEnd" runat="server" />
                            <uc:wucCalendar ID="wucCalendarDateEnd" runat="server" ControlToUpdate="txtDateEnd" />
                            <asp:CompareValidator ID="cvDateEnd" runat="server" ControlToValidate="txtDateEnd" Operator="DataTypeCheck" Type="Date" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                </table>
                <uc:wucTabView ID="wucTabView1" runat="server" />
                <asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
                    <asp:View ID="View1" runat="server">
                        <table>
                            <tr>
                                <td><asp:Label ID="lblFormat" runat="server" Text="|DocumentSerialFormat" AssociatedControlID="txtFormat" /></td>
                                <td>
                                    <asp:TextBox ID="txtFormat" runat="server" MaxLength="100" AutoPostBack="true" OnTextChanged="txtFormat_TextChanged" />
                                    <asp:RequiredFieldValidator ID="rfvFormat" runat="server" ControlToValidate="txtFormat" Display="Dynamic" Text="*" />
                                </td>
                            </tr>
                            <tr id="TRMacrosFormat" runat="server">
                                <td><asp:Label ID="lblMacrosFormat" runat="server" /></td>
                                <td><asp:Panel ID="panelMacrosFormat" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblFormatNumberSeparator" runat="server" Text="|DocumentSerialFormatNumberSeparator" AssociatedControlID="txtFormatNumberSeparator" /></td>
                                <td>
                                    <asp:TextBox ID="txtFormatNumberSeparator" runat="server" MaxLength="1" AutoPostBack="true" OnTextChanged="txtFormatNumberSeparator_TextChanged" />
                                    <asp:CustomValidator ID="cvFormatNumberSeparator" runat="server" ControlToValidate="txtFormatNumberSeparator" Display="Dynamic" Text="*" />
                                </td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblFormatNumberPosition" runat="server" Text="|DocumentSerialFormatNumberPosition" AssociatedControlID="ddlFormatNumberPosition" /></td>
                                <td><asp:DropDownList ID="ddlFormatNumberPosition" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlFormatNumberPosition_SelectedIndexChanged" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblFormatExample" runat="server" /></td>
                                <td><asp:Label ID="lblFormatExampleInfo" runat="server" /></td>
                            </tr>
                        </table>
                    </asp:View>
                    <asp:View ID="View2" runat="server">
                        <table>
                            <tr>
                                <td><asp:Label ID="lblVisualFormat" runat="server" Text="|DocumentSerialFormat" AssociatedControlID="txtVisualFormat" /></td>
                                <td><asp:TextBox ID="txtVisualFormat" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblVisualFormatNumberSeparator" runat="server" Text="|DocumentSerialFormatNumberSeparator" AssociatedControlID="txtVisualFormatNumberSeparator" /></td>
                                <td><asp:TextBox ID="txtVisualFormatNumberSeparator" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblVisualFormatNumberPosition" runat="server" Text="|DocumentSerialFormatNumberPosition" AssociatedControlID="ddlVisualFormatNumberPosition" /></td>
                                <td><asp:DropDownList ID="ddlVisualFormatNumberPosition" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblVisualFormatExample" runat="server" /></td>
                                <td><asp:Label ID="lblVisualFormatExampleInfo" runat="server" /></td>
                            </tr>
                        </table>
                    </asp:View>
                    <asp:View ID="View3" runat="server">
                        <table>
                            <tr>
                                <td><asp:Label ID="lblSAFTFormat" runat="server" Text="|DocumentSerialFormat" AssociatedControlID="txtSAFTFormat" /></td>
                                <td><asp:TextBox ID="txtSAFTFormat" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblSAFTFormatNumberSeparator" runat="server" Text="|DocumentSerialFormatNumberSeparator" AssociatedControlID="txtSAFTFormatNumberSeparator" /></td>
                                <td><asp:TextBox ID="txtSAFTFormatNumberSeparator" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblSAFTFormatNumberPosition" runat="server" Text="|DocumentSerialFormatNumberPosition" AssociatedControlID="ddlSAFTFormatNumberPosition" /></td>
                                <td><asp:DropDownList ID="ddlSAFTFormatNumberPosition" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblSAFTFormatExample" runat="server" /></td>
                                <td><asp:Label ID="lblSAFTFormatExampleInfo" runat="server" /></td>
                            </tr>
                        </table>
                    </asp:View>
                </asp:MultiView>
            </ContentTemplate>
        </asp:UpdatePanel>
        <uc:wucButton ID="wucButtonDocumentTypes" Text="|TerminalConfigurationButtonDocumentTypes" runat="server" />
        <uc:wucButton ID="wucButtonBlock" Text="|DocumentSerialButtonBlock" runat="server" />
        <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
        <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" />
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
        <asp:LinkButton ID="lbConfirmBlockDocumentSerial" runat="server" OnClick="lbConfirmBlockDocumentSerial_Click" style="display:none" />
    </form>
</body>
</html>
