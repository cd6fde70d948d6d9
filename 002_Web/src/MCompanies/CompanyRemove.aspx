<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MCompanies.CompanyRemove" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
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
                        <td><asp:Image ID="imgMessageWarning" runat="server" /></td>
                        <td><asp:Label ID="lblConfirmMessage" runat="server" /><br /><asp:Label ID="lblConfirmCodeMessage" runat="server" /></td>
                    </tr>
                </table>
                <table>
                    <tr>
                        <td><asp:Label ID="lblServerAddress" runat="server" Text="|CompanyServerAddress" /></td>
                        <td><asp:Label ID="lblServerAddressInfo" runat="server" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblDatabaseName" runat="server" Text="|CompanyDatabaseName" /></td>
                        <td><asp:Label ID="lblDatabaseNameInfo" runat="server" /></td>
                    </tr>
                    <tr id="TRLastAccessInfo" runat="server">
                        <td><asp:Label ID="lblDatabaseLastAccess" runat="server" Text="|CompanyRemoveDatabaseLastAccess" /></td>
                        <td><asp:Label ID="lblDatabaseLastAccessInfo" runat="server" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblRemoveDatabase" runat="server" Text="|CompanyRemoveDatabase" /></td>
                        <td><asp:CheckBox ID="cbRemoveDatabase" runat="server" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblConfirmationCode" runat="server" Text="|CompanyRemoveConfirmationCode" /></td>
                        <td><asp:TextBox ID="txtCompanyRemoveConfirmationCode" runat="server" MaxLength="5" /></td>
                    </tr>
                </table>
                <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
                <uc:wucButton ID="wucButtonYes" runat="server" />
                <uc:wucButton ID="wucButtonNo" runat="server" />
                <asp:LinkButton ID="lbConfirmRemove" runat="server" OnClick="lbConfirmRemove_Click" style="display:none" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
