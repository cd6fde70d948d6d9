<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.LanriVik.ElectronicDocuments" %>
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
        <div id="DIVAjaxPanel" runat="server" class="cAjaxPanel" style="display:none"><img id="AjaxProgress" runat="server" alt="" /></div>
        <table>
            <tr class="FileListHeader">
                <td></td>
                <td id="TDHeaderEDI" runat="server"><asp:Label ID="lblElectronicDocumentsEDI" runat="server" Text="|ElectronicDocumentsEDI" /></td>
                <td id="TDHeaderPDF" runat="server"><asp:Label ID="lblElectronicDocumentsPDF" runat="server" Text="|ElectronicDocumentsPDF" /></td>
            </tr>
            <tr class="FileListRow">
                <td><asp:Label ID="lblAcquired" runat="server" Text="|ElectronicDocumentsAcquired" /></td>
                <td id="TDAcquiredEDI" runat="server"><asp:Label ID="lblAcquiredEDI" runat="server" /></td>
                <td id="TDAcquiredPDF" runat="server"><asp:Label ID="lblAcquiredPDF" runat="server" /></td>
            </tr>
            <tr class="FileListAlternateRow">
                <td><asp:Label ID="lblTotal" runat="server" Text="|ElectronicDocumentsTotal" /></td>
                <td id="TDTotalEDI" runat="server"><asp:Label ID="lblTotalEDI" runat="server" /></td>
                <td id="TDTotalPDF" runat="server"><asp:Label ID="lblTotalPDF" runat="server" /></td>
            </tr>
            <tr class="FileListRow">
                <td><asp:Label ID="lblAvailable" runat="server" Text="|ElectronicDocumentsAvailable" /></td>
                <td id="TDAvailableEDI" runat="server"><asp:Label ID="lblAvailableEDI" runat="server" /></td>
                <td id="TDAvailablePDF" runat="server"><asp:Label ID="lblAvailablePDF" runat="server" /></td>
            </tr>
        </table>
        <div class="cButtons">
            <uc:wucButton ID="wucButtonClose" Text="|ButtonClose" runat="server" />
            <uc:wucButton ID="wucButtonDetails" Text="|ElectronicDocumentsDetails" runat="server" />
            <uc:wucButton ID="wucButtonBuyPacks" Text="|ElectronicDocumentsBuyPacks" runat="server" />
            <uc:wucButton ID="wucButtonReload" Text="|ElectronicDocumentsReload" runat="server" />
        </div>
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
        <asp:LinkButton ID="lbConfirmReload" runat="server" OnCommand="lbConfirmReload_Command" style="display:none" />
        <script type="text/javascript">
            // Run in this window by the progress box once the balance was reloaded or a pack bought.
            function reloadPage() { document.location.href = document.location.href; }
        </script>
    </form>
</body>
</html>
