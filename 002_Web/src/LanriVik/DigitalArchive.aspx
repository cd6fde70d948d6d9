<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.LanriVik.DigitalArchive" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <table>
            <tr class="FileListHeader">
                <td><asp:Label ID="lblHeaderCategory" runat="server" Text="|UtilsDigitalArchiveCategory" /></td>
                <td><asp:Label ID="lblHeaderSize" runat="server" Text="|UtilsDigitalArchiveSize" /></td>
                <td><asp:Label ID="Label1" runat="server" /></td>
                <td id="TDDeleteHeader" runat="server"><asp:Label ID="lblDelete" runat="server" /></td>
            </tr>
            <tr id="TREntity" runat="server">
                <td><asp:Label ID="lblEntity" runat="server" Text="|UtilsDigitalArchiveEntity" /></td>
                <td><asp:Label ID="lblEntityDigitalArchiveValue" runat="server" /></td>
                <td><asp:ImageButton ID="ibDetailsEntity" runat="server" OnClick="ibDetailsEntity_Click" /></td>
                <td id="TDDeleteEntity" runat="server"><asp:ImageButton ID="ibDeleteEntity" runat="server" OnClick="ibDeleteEntity_Click" /></td>
            </tr>
            <tr id="TRDocuments" runat="server">
                <td><asp:Label ID="lblDocuments" runat="server" Text="|UtilsDigitalArchiveDocuments" /></td>
                <td><asp:Label ID="lblDocumentsValue" runat="server" /></td>
                <td><asp:ImageButton ID="ibDetailsDocuments" runat="server" OnClick="ibDetailsDocuments_Click" /></td>
                <td id="TDDeleteDocuments" runat="server"><asp:ImageButton ID="ibDeleteDocuments" runat="server" OnClick="ibDeleteDocuments_Click" /></td>
            </tr>
            <tr id="TRElectronicDocuments" runat="server">
                <td><asp:Label ID="lblElectronicDocuments" runat="server" Text="|UtilsDigitalArchiveElectronicDocuments" /></td>
                <td><asp:Label ID="lblElectronicDocumentsValue" runat="server" /></td>
                <td><asp:ImageButton ID="ibElectronicDocuments" runat="server" OnClick="ibElectronicDocuments_Click" /></td>
                <td id="TDDeleteElectronicDocuments" runat="server"><asp:ImageButton ID="ibDeleteElectronicDocuments" runat="server" OnClick="ibDeleteElectronicDocuments_Click" /></td>
            </tr>
            <tr id="TRSAFTExport" runat="server">
                <td><asp:Label ID="lblSAFTExport" runat="server" Text="|UtilsDigitalArchiveSAFTExport" /></td>
                <td><asp:Label ID="lblSAFTExportValue" runat="server" /></td>
                <td><asp:ImageButton ID="ibSAFTExport" runat="server" OnClick="ibSAFTExport_Click" /></td>
                <td id="TDDeleteSAFTExport" runat="server"><asp:ImageButton ID="ibDeleteSAFTExport" runat="server" OnClick="ibDeleteSAFTExport_Click" /></td>
            </tr>
            <tr id="TRInventoryExport" runat="server">
                <td><asp:Label ID="lblInventoryExport" runat="server" Text="|UtilsDigitalArchiveInventoryExport" /></td>
                <td><asp:Label ID="lblInventoryExportValue" runat="server" /></td>
                <td><asp:ImageButton ID="ibInventoryExport" runat="server" OnClick="imInventoryExport_Click" /></td>
                <td id="TDDeleteInventoryExport" runat="server"><asp:ImageButton ID="ibDeleteInventoryExport" runat="server" OnClick="ibDeleteInventoryExport_Click" /></td>
            </tr>
            <tr id="TRAccountingExport" runat="server">
                <td><asp:Label ID="lblAccountingExport" runat="server" Text="|UtilsDigitalArchiveAccountingExport" /></td>
                <td><asp:Label ID="lblAccountingExportValue" runat="server" /></td>
                <td><asp:ImageButton ID="ibAccountingExport" runat="server" OnClick="ibAccountingExport_Click" /></td>
                <td id="TDDeleteAccountingExport" runat="server"><asp:ImageButton ID="ibDeleteAccountingExport" runat="server" OnClick="ibDeleteAccountingExport_Click" /></td>
            </tr>
            <tr id="TRCustomTemplates" runat="server">
                <td><asp:Label ID="lblCustomTemplates" runat="server" Text="|UtilsDigitalArchiveCustomTemplates" /></td>
                <td><asp:Label ID="lblCustomTemplatesValue" runat="server" /></td>
                <td><asp:ImageButton ID="ibCustomTemplates" runat="server" OnClick="ibCustomTemplates_Click" /></td>
                <td id="TDDeleteCustomTemplates" runat="server"><asp:ImageButton ID="ibDeleteCustomTemplates" runat="server" OnClick="ibDeleteCustomTemplates_Click" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblTotalUsed" runat="server" Text="|UtilsDigitalArchiveTotalUsed" /></td>
                <td><asp:Label ID="lblTotalUsedValue" runat="server" /></td>
                <td></td>
                <td id="TDDeleteHeaderFooterTotal" runat="server"></td>
            </tr>
            <tr id="TRTotal" runat="server">
                <td><asp:Label ID="lblTotalLicensed" runat="server" Text="|UtilsDigitalArchiveTotalLicensed" /></td>
                <td><asp:Label ID="lblTotalLicensedValue" runat="server" /></td>
                <td></td>
                <td id="TDDeleteHeaderFooterTotalLicensed" runat="server"></td>
            </tr>
        </table>
        <div class="cButtons">
            <uc:wucButton ID="wucButtonClose" Text="|ButtonClose" runat="server" />
        </div>
    </form>
</body>
</html>
