<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MTransactions.DocumentIssueImportXML" %>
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
        <div id="DIVPanelCenteredInWindowOpacy" style="display:none"></div>
        <div id="DIVPanelCenteredInWindow" style="display:none"><img id="AjaxProgress" runat="server" alt="" /></div>
        <table>
            <tr>
                <td><asp:Label ID="lblImportFile" runat="server" Text="|DocumentIssueImportXMLImportFile" /></td>
                <td><asp:FileUpload ID="fuImportFile" runat="server" /> <asp:CustomValidator ID="cvImportFile" runat="server" Display="Dynamic" Text="*" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblAddQuantities" runat="server" Text="|DocumentIssueImportAddQuantities" /></td>
                <td><asp:CheckBox ID="cbAddQuantities" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblAffectStock" runat="server" Text="|DocumentIssueImportAffectStock" /></td>
                <td><asp:CheckBox ID="cbAffectStock" runat="server" /></td>
            </tr>
            <tr id="TRGlobalOrderEntities" runat="server">
                <td><asp:Label ID="lblGlobalOrderEntities" runat="server" Text="|DocumentIssueImportingGlobalOrderEntities" /></td>
                <td><asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate><asp:DropDownList ID="ddlGlobalOrderEntitySelectionOrder1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlGlobalOrderEntitySelectionOrder1_SelectedIndexChanged" /> <asp:DropDownList ID="ddlGlobalOrderEntitySelectionOrder2" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlGlobalOrderEntitySelectionOrder2_SelectedIndexChanged" /> <asp:DropDownList ID="ddlGlobalOrderEntitySelectionOrder3" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlGlobalOrderEntitySelectionOrder3_SelectedIndexChanged" /> <asp:DropDownList ID="ddlGlobalOrderEntitySelectionOrder4" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlGlobalOrderEntitySelectionOrder4_SelectedIndexChanged" /></ContentTemplate></asp:UpdatePanel></td>
            </tr>
        </table>
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
        <div class="cButtons">
            <uc:wucButton ID="wucButtonConfirm" runat="server" />
            <uc:wucButton ID="wucButtonCancel" runat="server" />
        </div>
    </form>
</body>
</html>
