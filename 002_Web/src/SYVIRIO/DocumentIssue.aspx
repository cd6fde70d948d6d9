<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.SYVIRIO.DocumentIssue" %>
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
        <asp:UpdateProgress ID="UpdateProgress1" runat="server">
            <ProgressTemplate><img id="AjaxProgress" runat="server" alt="" /></ProgressTemplate>
        </asp:UpdateProgress>
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <uc:wucTabView ID="wucTVMain" runat="server" />
                <asp:MultiView ID="MVMain" runat="server" ActiveViewIndex="0">
                    <asp:View ID="View1" runat="server">
                        <table>
                            <tr>
                                <td><asp:Label ID="lblClientTaxPayerID" runat="server" Text="|MWIDocumentIssueTaxPayerID" /></td>
                                <td><asp:TextBox ID="txtClientTaxPayerID" runat="server" AutoPostBack="true" OnTextChanged="txtClientTaxPayerID_TextChanged" /><asp:RequiredFieldValidator ID="rfvClientTaxPayerID" runat="server" ControlToValidate="txtClientTaxPayerID" Text="*" Display="Dynamic" /> <asp:TextBox ID="txtEntityCode" runat="server" ReadOnly="true" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblClientName" runat="server" Text="|MWIDocumentIssueClientName" /></td>
                                <td><asp:TextBox ID="txtClientName" runat="server" AutoPostBack="true" OnTextChanged="txtClientName_TextChanged" /><asp:RequiredFieldValidator ID="rfvClientName" runat="server" ControlToValidate="txtClientName" Text="*" Display="Dynamic" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblClientAddress" runat="server" Text="|MWIDocumentIssueClientAddress" /></td>
                                <td><asp:TextBox ID="txtClientAddress" runat="server" /><asp:RequiredFieldValidator ID="rfvClientAddress" runat="server" ControlToValidate="txtClientAddress" Text="*" Display="Dynamic" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblClientZipCode" runat="server" Text="|MWIDocumentIssueClientZipCode" /></td>
                                <td><asp:TextBox ID="txtClientZipCode" runat="server" /><asp:RequiredFieldValidator ID="rfvClientZipCode" runat="server" ControlToValidate="txtClientZipCode" Text="*" Display="Dynamic" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblClientLocation" runat="server" Text="|MWIDocumentIssueClientLocation" /></td>
                                <td><asp:TextBox ID="txtClientLocation" runat="server" /><asp:RequiredFieldValidator ID="rfvClientLocation" runat="server" ControlToValidate="txtClientLocation" Text="*" Display="Dynamic" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblClientCountry" runat="server" Text="|MWIDocumentIssueClientCountry" /></td>
                                <td><asp:TextBox ID="txtClientCountryCode" runat="server" OnTextChanged="txtClientCountryCode_TextChanged" /><uc:wucHelpList ID="wucHLClientCountryCode" runat="server" HelpWindowID="fileCountries" UpdateTextbox="txtClientCountryCode" UpdateField="Code" /><asp:CustomValidator ID="cvClientCountryCode" runat="server" ControlToValidate="txtClientCountryCode" Text="*" Display="Dynamic" /> <asp:Label ID="lblClientCountryDesignation" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblClientEmail" runat="server" Text="|MWIDocumentIssueClientEmail" /></td>
                                <td><asp:TextBox ID="txtClientEmail" runat="server" /></td>
                            </tr>
                        </table>
                    </asp:View>
                    <asp:View ID="View2" runat="server">
                        <table>
                            <tr>
                                <td><asp:Label ID="lblLoadDateTime" runat="server" Text="|MWIDocumentIssueTransportLoadDateTime" /></td>
                                <td><asp:TextBox ID="txtLoadDate" runat="server" AutoPostBack="true" OnTextChanged="txtLoadDate_TextChanged" /><asp:RequiredFieldValidator ID="rfvLoadDate" runat="server" ControlToValidate="txtLoadDate" Text="*" Display="Dynamic" /><asp:CompareValidator ID="cvLoadDate" runat="server" ControlToValidate="txtLoadDate" Operator="DataTypeCheck" Type="Date" Text="*" Display="Dynamic" /> <asp:TextBox ID="txtLoadTime" runat="server" AutoPostBack="true" OnTextChanged="txtLoadTime_TextChanged" /><asp:RequiredFieldValidator ID="rfvLoadTime" runat="server" ControlToValidate="txtLoadTime" Text="*" Display="Dynamic" /><asp:RegularExpressionValidator ID="revLoadTime" runat="server" ControlToValidate="txtLoadTime" ValidationExpression="^([01]?[0-9]|2[0-3]):[0-5][0-9]$" Text="*" Display="Dynamic" /> <uc:wucCalendar ID="wucCalendarLoadDateTime" runat="server" ControlToUpdate="txtLoadDate" FireOnChangeEvent="true" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblLoadVehicleLicensePlate" runat="server" Text="|MWIDocumentIssueTransportLoadVehicleLicensePlate" /></td>
                                <td><asp:TextBox ID="txtLoadVehicleLicensePlate" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblLoadAddress" runat="server" Text="|MWIDocumentIssueTransportAddress" /></td>
                                <td><asp:TextBox ID="txtLoadAddress" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblLoadZipCode" runat="server" Text="|MWIDocumentIssueTransportZipCode" /></td>
                                <td><asp:TextBox ID="txtLoadZipCode" runat="server" /><asp:CustomValidator ID="cvLoadZipCode" runat="server" ControlToValidate="txtLoadZipCode" Text="*" Display="Dynamic" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblLoadLocation" runat="server" Text="|MWIDocumentIssueTransportLoadLocation" /></td>
                                <td><asp:TextBox ID="txtLoadLocation" runat="server" /><asp:RequiredFieldValidator ID="rfvLoadLocation" runat="server" ControlToValidate="txtLoadLocation" Text="*" Display="Dynamic" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblLoadCountry" runat="server" Text="|MWIDocumentIssueTransportCountry" /></td>
                                <td><asp:TextBox ID="txtLoadCountryCode" runat="server" OnTextChanged="txtLoadCountryCode_TextChanged" /><uc:wucHelpList ID="wucHLLoadCountryCode" runat="server" HelpWindowID="fileCountries" UpdateTextbox="txtLoadCountryCode" UpdateField="Code" /><asp:CustomValidator ID="cvLoadCountryCode" runat="server" ControlToValidate="txtLoadCountryCode" Text="*" Display="Dynamic" /> <asp:Label ID="lblLoadCountryDesignation" runat="server" /></td>
                            </tr>
                        </table>
                    </asp:View>
                    <asp:View ID="View3" runat="server">
                        <table>
                            <tr>
                                <td><asp:Label ID="lblUnloadDateTime" runat="server" Text="|DocumentIssueCloseUnloadDateTime" /></td>
                                <td><asp:TextBox ID="txtUnloadDate" runat="server" /><asp:RequiredFieldValidator ID="rfvUnloadDate" runat="server" ControlToValidate="txtUnloadDate" Text="*" Display="Dynamic" /><asp:CompareValidator ID="cvUnloadDate" runat="server" ControlToValidate="txtUnloadDate" Operator="DataTypeCheck" Type="Date" Text="*" Display="Dynamic" /> <asp:TextBox ID="txtUnloadTime" runat="server" /><asp:RequiredFieldValidator ID="rfvUnloadTime" runat="server" ControlToValidate="txtUnloadTime" Text="*" Display="Dynamic" /><asp:RegularExpressionValidator ID="revUnloadTime" runat="server" ControlToValidate="txtUnloadTime" ValidationExpression="^([01]?[0-9]|2[0-3]):[0-5][0-9]$" Text="*" Display="Dynamic" /> <uc:wucCalendar ID="wucCalendarUnloadDateTime" runat="server" ControlToUpdate="txtUnloadDate" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblUnloadAddress" runat="server" Text="|MWIDocumentIssueTransportAddress" /></td>
                                <td><asp:TextBox ID="txtUnloadAddress" runat="server" /><asp:RequiredFieldValidator ID="rfvUnloadAddress" runat="server" ControlToValidate="txtUnloadAddress" Text="*" Display="Dynamic" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblUnloadZipCode" runat="server" Text="|MWIDocumentIssueTransportZipCode" /></td>
                                <td><asp:TextBox ID="txtUnloadZipCode" runat="server" /><asp:RequiredFieldValidator ID="rfvUnloadZipCode" runat="server" ControlToValidate="txtUnloadZipCode" Text="*" Display="Dynamic" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblUnloadLocation" runat="server" Text="|MWIDocumentIssueTransportLocation" /></td>
                                <td><asp:TextBox ID="txtUnloadLocation" runat="server" /><asp:RequiredFieldValidator ID="rfvUnloadLocation" runat="server" ControlToValidate="txtUnloadLocation" Text="*" Display="Dynamic" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblUnloadCountry" runat="server" Text="|MWIDocumentIssueTransportCountry" /></td>
                                <td><asp:TextBox ID="txtUnloadCountryCode" runat="server" OnTextChanged="txtUnloadCountryCode_TextChanged" /><uc:wucHelpList ID="wucHLUnloadCountryCode" runat="server" HelpWindowID="fileCountries" UpdateTextbox="txtUnloadCountryCode" UpdateField="Code" /><asp:CustomValidator ID="cvUnloadCountryCode" runat="server" ControlToValidate="txtUnloadCountryCode" Text="*" Display="Dynamic" /> <asp:Label ID="lblUnloadCountryDesignation" runat="server" /></td>
                            </tr>
                        </table>
                    </asp:View>
                </asp:MultiView>
                <table>
                    <tr>
                        <td><asp:Label ID="lblRefSAFTDocs" runat="server" Text="|MWIDocumentIssueRefSAFTDocs" /></td>
                        <td><asp:TextBox ID="txtRefSAFTDocs" runat="server" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblCloseDocument" runat="server" Text="|MWIDocumentIssueCloseDocument" /></td>
                        <td><asp:CheckBox ID="cbCloseDocument" runat="server" /></td>
                    </tr>
                </table>
                <uc:wucButton ID="wucButtonConfirm" runat="server" />
                <uc:wucButton ID="wucButtonCancel" runat="server" />
                <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
