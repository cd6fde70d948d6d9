<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MTransactions.DocumentIssueEntityInfo" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucHelpList.ascx" TagName="wucHelpList" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:Label ID="lblEntityTaxPayerID" runat="server" Text="|DocumentIssueEntityInfoEntityTaxPayerID" />
        <asp:TextBox ID="txtEntityTaxPayerID" runat="server" />
        <asp:ImageButton ID="ibCheckTaxPayerID" runat="server" CausesValidation="false" OnClick="ibCheckTaxPayerID_Click" />
        <asp:CustomValidator ID="cvTaxPayerID" runat="server" Display="Dynamic" Text="*" />
        <asp:TextBox ID="txtEntityName" runat="server" />
        <asp:TextBox ID="txtEntityAddress" runat="server" />
        <asp:TextBox ID="txtEntityZipCode" runat="server" />
        <asp:TextBox ID="txtEntityLocation" runat="server" />
        <asp:TextBox ID="txtEntityCountryCode" runat="server" />
        <asp:Label ID="lblEntityCountryDesignation" runat="server" />
        <asp:CustomValidator ID="cvEntityCountryCode" runat="server" ControlToValidate="txtEntityCountryCode" Display="Dynamic" Text="*" />
        <uc:wucHelpList ID="wucHLEntityCountryCode" runat="server" HelpWindowID="fileCountries" UpdateTextbox="txtEntityCountryCode" UpdateField="Code" />
        <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
        <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" />
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
    </form>
</body>
</html>
