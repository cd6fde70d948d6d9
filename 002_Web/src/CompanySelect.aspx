<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.CompanySelect" %>
<%@ Register Src="WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="X-UA-Compatible" content="IE=edge" />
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
                <asp:ListBox ID="lbCompany" runat="server" Rows="6" CssClass="cCompanyList" AutoPostBack="true" OnSelectedIndexChanged="lbCompany_SelectedIndexChanged" />
                <div id="DIVExtendedContent" runat="server" visible="false" class="cExtendedContent">
                    <table>
                        <tr><td><asp:Label ID="lblServerAddress" runat="server" Text="|CompanySelectServerAddress" /></td><td><asp:Label ID="lblServerAddressInfo" runat="server" /></td></tr>
                        <tr><td><asp:Label ID="lblAuthenticationType" runat="server" Text="|CompanySelectAuthenticationType" /></td><td><asp:Label ID="lblAuthenticationTypeInfo" runat="server" /></td></tr>
                        <tr><td><asp:Label ID="lblDatabaseName" runat="server" Text="|CompanySelectDatabaseName" /></td><td><asp:Label ID="lblDatabaseNameInfo" runat="server" /></td></tr>
                        <tr><td><asp:Label ID="lblDatabaseVersion" runat="server" Text="|CompanySelectDatabaseVersion" /></td><td><asp:Label ID="lblDatabaseVersionInfo" runat="server" /></td></tr>
                    </table>
                </div>
                <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
                <div class="cButtons">
                    <uc:wucButton ID="wucButtonShowHideExtendedContent" Text="|CompanySelectButtonShowExtendedContent" runat="server" />
                    <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
                    <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" />
                </div>
                <asp:LinkButton ID="lbShowLicense" runat="server" OnCommand="lbShowLicense_Command" style="display:none" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
