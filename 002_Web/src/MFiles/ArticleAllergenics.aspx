<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.ArticleAllergenics" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <table>
                    <tr class="FileListHeader">
                        <td></td>
                        <td><asp:Label ID="Label1" runat="server" Text="|AllergenicCode" /></td>
                        <td><asp:Label ID="lblDesignation" runat="server" Text="|AllergenicDesignation" /></td>
                    </tr>
                </table>
                <asp:Panel ID="panelAllergenics" runat="server" ScrollBars="Auto">
                    <table id="TABLEAllergenics" runat="server"></table>
                </asp:Panel>
                <div class="cButtons">
                    <uc:wucButton ID="wucButtonConfirm" runat="server" Text="|ButtonConfirm" />
                    <uc:wucButton ID="wucButtonCancel" runat="server" Text="|ButtonCancel" />
                </div>
                <asp:HiddenField ID="hfContent" runat="server" />
                <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
