<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.SYVIRIO.GeneralConfigurationEdit" %>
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
        <asp:UpdateProgress ID="UpdateProgress1" runat="server">
            <ProgressTemplate><img id="AjaxProgress" runat="server" alt="" /></ProgressTemplate>
        </asp:UpdateProgress>
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <uc:wucTabView ID="wucTabView1" runat="server" />
                <asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
                    <asp:View ID="View1" runat="server">
                        <table>
                            <tr id="TRCompany" runat="server">
                                <td><asp:Label ID="lblCompanyNumber" runat="server" Text="|MWIGeneralConfigurationCompanyNumber" /></td>
                                <td><asp:DropDownList ID="ddlCompany" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblReportName" runat="server" Text="|MWIGeneralConfigurationReportName" /></td>
                                <td><asp:DropDownList ID="ddlReportName" runat="server" /></td>
                            </tr>
                        </table>
                    </asp:View>
                    <asp:View ID="View2" runat="server">
                        <table>
                            <tr>
                                <td><asp:Label ID="lblDatawarehouseUseDefaultServerConnection" runat="server" Text="|MWIGeneralConfigurationDatawarehouseUseDefaultServerConnection" /></td>
                                <td><asp:CheckBox ID="cbDatawarehouseUseDefaultServerConnection" runat="server" AutoPostBack="true" OnCheckedChanged="cbDatawarehouseUseDefaultServerConnection_CheckedChanged" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblDatawarehouseServerName" runat="server" Text="|MWIGeneralConfigurationDatawarehouseServerName" /></td>
                                <td><asp:TextBox ID="txtDatawarehouseServerName" runat="server" /><asp:RequiredFieldValidator ID="rfvDatawarehouseServerName" runat="server" ControlToValidate="txtDatawarehouseServerName" Text="*" Display="Dynamic" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblDatawarehouseServerAuthenticationType" runat="server" Text="|MWIGeneralConfigurationDatawarehouseServerAuthenticationType" /></td>
                                <td><asp:DropDownList ID="ddlDatawarehouseServerAuthenticationType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlDatawarehouseServerAuthenticationType_SelectedIndexChanged"><asp:ListItem Value="0" Text="|ServerAuthenticationTypeWindows" /><asp:ListItem Value="1" Text="|ServerAuthenticationTypeSQLServer" /></asp:DropDownList></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblDatawarehouseUserName" runat="server" Text="|MWIGeneralConfigurationDatawarehouseUserName" /></td>
                                <td><asp:TextBox ID="txtDatawarehouseUserName" runat="server" /><asp:RequiredFieldValidator ID="rfvDatawarehouseUserName" runat="server" ControlToValidate="txtDatawarehouseUserName" Text="*" Display="Dynamic" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblDatawarehousePassword" runat="server" Text="|MWIGeneralConfigurationDatawarehousePassword" /></td>
                                <td><asp:TextBox ID="txtDatawarehousePassword" runat="server" TextMode="Password" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblDatawarehouseDatabaseName" runat="server" Text="|MWIGeneralConfigurationDatawarehouseDatabaseName" /></td>
                                <td><asp:TextBox ID="txtDatawarehouseDatabaseName" runat="server" /><asp:RequiredFieldValidator ID="rfvDatawarehouseDatabaseName" runat="server" ControlToValidate="txtDatawarehouseDatabaseName" Text="*" Display="Dynamic" /></td>
                            </tr>
                        </table>
                    </asp:View>
                    <asp:View ID="View3" runat="server">
                        <table>
                            <tr>
                                <td><asp:Label ID="lblSGFTicketsUseDefaultServerConnection" runat="server" Text="|MWIGeneralConfigurationSGFTicketsUseDefaultServerConnection" /></td>
                                <td><asp:CheckBox ID="cbSGFTicketsUseDefaultServerConnection" runat="server" AutoPostBack="true" OnCheckedChanged="cbSGFTicketsUseDefaultServerConnection_CheckedChanged" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblSGFTicketsServerName" runat="server" Text="|MWIGeneralConfigurationSGFTicketsServerName" /></td>
                                <td><asp:TextBox ID="txtSGFTicketsServerName" runat="server" /><asp:RequiredFieldValidator ID="rfvSGFTicketsServerName" runat="server" ControlToValidate="txtSGFTicketsServerName" Text="*" Display="Dynamic" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblSGFTicketsServerAuthenticationType" runat="server" Text="|MWIGeneralConfigurationSGFTicketsServerAuthenticationType" /></td>
                                <td><asp:DropDownList ID="ddlSGFTicketsServerAuthenticationType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlSGFTicketsServerAuthenticationType_SelectedIndexChanged"><asp:ListItem Value="0" Text="|ServerAuthenticationTypeWindows" /><asp:ListItem Value="1" Text="|ServerAuthenticationTypeSQLServer" /></asp:DropDownList></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblSGFTicketsUserName" runat="server" Text="|MWIGeneralConfigurationSGFTicketsUserName" /></td>
                                <td><asp:TextBox ID="txtSGFTicketsUserName" runat="server" /><asp:RequiredFieldValidator ID="rfvSGFTicketsUserName" runat="server" ControlToValidate="txtSGFTicketsUserName" Text="*" Display="Dynamic" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblSGFTicketsPassword" runat="server" Text="|MWIGeneralConfigurationSGFTicketsPassword" /></td>
                                <td><asp:TextBox ID="txtSGFTicketsPassword" runat="server" TextMode="Password" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblSGFTicketsDatabaseName" runat="server" Text="|MWIGeneralConfigurationSGFTicketsDatabaseName" /></td>
                                <td><asp:TextBox ID="txtSGFTicketsDatabaseName" runat="server" /><asp:RequiredFieldValidator ID="rfvSGFTicketsDatabaseName" runat="server" ControlToValidate="txtSGFTicketsDatabaseName" Text="*" Display="Dynamic" /></td>
                            </tr>
                        </table>
                    </asp:View>
                    <asp:View ID="View4" runat="server">
                        <table>
                            <tr>
                                <td><asp:Label ID="lblOriginalMWIUseDefaultServerConnection" runat="server" Text="|MWIGeneralConfigurationOriginalMWIUseDefaultServerConnection" /></td>
                                <td><asp:CheckBox ID="cbOriginalMWIUseDefaultServerConnection" runat="server" AutoPostBack="true" OnCheckedChanged="cbOriginalMWIUseDefaultServerConnection_CheckedChanged" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblOriginalMWIServerName" runat="server" Text="|MWIGeneralConfigurationOriginalMWIServerName" /></td>
                                <td><asp:TextBox ID="txtOriginalMWIServerName" runat="server" /><asp:RequiredFieldValidator ID="rfvOriginalMWIServerName" runat="server" ControlToValidate="txtOriginalMWIServerName" Text="*" Display="Dynamic" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblOriginalMWIServerAuthenticationType" runat="server" Text="|MWIGeneralConfigurationOriginalMWIServerAuthenticationType" /></td>
                                <td><asp:DropDownList ID="ddlOriginalMWIServerAuthenticationType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlOriginalMWIServerAuthenticationType_SelectedIndexChanged"><asp:ListItem Value="0" Text="|ServerAuthenticationTypeWindows" /><asp:ListItem Value="1" Text="|ServerAuthenticationTypeSQLServer" /></asp:DropDownList></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblOriginalMWIUserName" runat="server" Text="|MWIGeneralConfigurationOriginalMWIUserName" /></td>
                                <td><asp:TextBox ID="txtOriginalMWIUserName" runat="server" /><asp:RequiredFieldValidator ID="rfvOriginalMWIUserName" runat="server" ControlToValidate="txtOriginalMWIUserName" Text="*" Display="Dynamic" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblOriginalMWIPassword" runat="server" Text="|MWIGeneralConfigurationOriginalMWIPassword" /></td>
                                <td><asp:TextBox ID="txtOriginalMWIPassword" runat="server" TextMode="Password" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblOriginalMWIDatabaseNameFormat" runat="server" Text="|MWIGeneralConfigurationOriginalMWIDatabaseNameFormat" /></td>
                                <td><asp:TextBox ID="txtOriginalMWIDatabaseNameFormat" runat="server" /><asp:RequiredFieldValidator ID="rfvOriginalMWIDatabaseNameFormat" runat="server" ControlToValidate="txtOriginalMWIDatabaseNameFormat" Text="*" Display="Dynamic" /></td>
                            </tr>
                        </table>
                    </asp:View>
                </asp:MultiView>
                <uc:wucButton ID="wucButtonConfirm" runat="server" />
                <uc:wucButton ID="wucButtonCancel" runat="server" />
                <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
                <asp:HiddenField ID="hfDatawarehousePassword" runat="server" />
                <asp:HiddenField ID="hfOriginalMWIPassword" runat="server" />
                <asp:HiddenField ID="hfSGFTicketsPassword" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
