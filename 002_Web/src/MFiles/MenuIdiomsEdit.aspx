<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.MenuIdiomsEdit" %>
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
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <table class="FileListHeaderRow">
                    <tr>
                        <td></td>
                        <td><asp:Label ID="lblIdiomDesignation" runat="server" Text="|MenuIdiomsTableIdiom" /></td>
                        <td><asp:Label ID="lblDesignation" runat="server" Text="|MenuIdiomsTableDesignation" /></td>
                        <td><asp:Label ID="lblText1" runat="server" Text="|MenuIdiomsTableText1" /></td>
                        <td><asp:Label ID="lblText2" runat="server" Text="|MenuIdiomsTableText2" /></td>
                        <td><asp:Label ID="lblSortOrder" runat="server" Text="|MenuIdiomsTableSortOrder" /></td>
                    </tr>
                </table>
                <asp:Panel ID="panel3" runat="server">
                    <asp:UpdatePanel ID="UpdatePanel6" runat="server">
                        <ContentTemplate>
                            <table id="TABLEMenuIdioms" runat="server"></table>
                        </ContentTemplate>
                    </asp:UpdatePanel>
                </asp:Panel>
                <div class="cButtons">
                    <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
                    <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" />
                </div>
                <asp:LinkButton ID="lbChangeOrder" runat="server" OnClick="lbChangeOrder_Click" style="display:none" />
                <asp:HiddenField ID="hfContent" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
    </form>
</body>
</html>
