<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.TerminalConfigurationDocumentTypeEdit" %>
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
                <td><asp:Label ID="lblDocumentType" runat="server" Text="|TerminalConfigurationDocumentType" /></td>
                <td><asp:Label ID="lblDocumentTypeInfo" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblReportName" runat="server" Text="|TerminalConfigurationDocumentTypeReportName" /></td>
                <td><asp:DropDownList ID="ddlReportName" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblPrintLogo_POS" runat="server" Text="|TerminalConfigurationDocumentTypePrintLogo_POS" /></td>
                <td><asp:DropDownList ID="ddlPrintLogo_POS" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblPrintLogo_Retail" runat="server" Text="|TerminalConfigurationDocumentTypePrintLogo_Retail" /></td>
                <td><asp:DropDownList ID="ddlPrintLogo_Retail" runat="server" /></td>
            </tr>
        </table>
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
        <div class="cButtons">
            <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
            <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" />
        </div>
    </form>
</body>
</html>
