<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.ArticleTaxesInformative" %>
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
                        <td class="cArticleTaxFeeInformativeIsActiveCell"></td>
                        <td class="cArticleTaxFeeInformativeDesignationCell"><asp:Label ID="lblTaxFeeInformativeDesignation" runat="server" Text="|ArticleTaxFeeInformativeDesignation" /></td>
                        <td class="cArticleTaxFeeRateInformativeDesignationCell"><asp:Label ID="lblTaxFeeRateInformativeDesignation" runat="server" Text="|ArticleTaxFeeRateInformativeDesignation" /></td>
                    </tr>
                </table>
                <asp:Panel ID="panelInformativeTaxes" runat="server" ScrollBars="Auto">
                    <table id="TABLEInformativeTaxes" runat="server"></table>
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
