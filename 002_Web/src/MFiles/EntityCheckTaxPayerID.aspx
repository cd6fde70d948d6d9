<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.EntityCheckTaxPayerID" %>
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
        <table>
            <tr>
                <td><asp:Label ID="lblName" runat="server" Text="|EntityName" /></td>
                <td><asp:TextBox ID="txtName" runat="server" MaxLength="150" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblAddress" runat="server" Text="|EntityAddress" /></td>
                <td><asp:TextBox ID="txtAddress" runat="server" MaxLength="100" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblZipCode" runat="server" Text="|EntityZipCode" /></td>
                <td><asp:TextBox ID="txtZipCode" runat="server" MaxLength="40" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblLocation" runat="server" Text="|EntityLocation" /></td>
                <td><asp:TextBox ID="txtLocation" runat="server" MaxLength="60" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblCountry" runat="server" Text="|EntityCountry" /></td>
                <td><asp:TextBox ID="txtCountryCode" runat="server" MaxLength="2" /><asp:Label ID="lblCountryDesignation" runat="server" /></td>
            </tr>
        </table>
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
        <div class="cButtons">
            <uc:wucButton ID="wucButtonImport" Text="|EntityCheckTaxPayerIDImport" runat="server" />
            <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" />
        </div>
    </form>
</body>
</html>
