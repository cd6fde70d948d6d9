<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.SYVIRIO.DocumentSelectionSearch" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucCalendar.ascx" TagName="wucCalendar" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucFileList.ascx" TagName="wucFileList" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucHelpList.ascx" TagName="wucHelpList" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title></title>
    <script type="text/javascript">
        // A transaction's associated documents show in a panel over the list (SearchRelatedDocuments.aspx),
        // which hides it again through HideRelatedDocuments.
        function ShowRelatedDocuments(transactionId, source) {
            document.getElementById('IFRAMERelatedDocuments').src = 'SearchRelatedDocuments.aspx?transactionID=' + transactionId + '&source=' + source;
            document.getElementById('DIVRelatedDocuments').style.display = 'block';
        }
        function HideRelatedDocuments() { document.getElementById('DIVRelatedDocuments').style.display = 'none'; }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:UpdateProgress ID="UpdateProgress1" runat="server">
            <ProgressTemplate><img id="AjaxProgress" runat="server" alt="" /></ProgressTemplate>
        </asp:UpdateProgress>
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <table id="TABLEFilter" runat="server">
                    <tr>
                        <td><asp:Label ID="lblChooseFunction" runat="server" /></td>
                        <td><asp:DropDownList ID="ddlChooseFunction" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlChooseFunction_SelectedIndexChanged" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblFromDateFilter" runat="server" Text="|DocumentSelectionSearchFromDate" /></td>
                        <td><asp:TextBox ID="txtFromDateFilter" runat="server" /> <uc:wucCalendar ID="wucCalendarFromDateFilter" runat="server" ControlToUpdate="txtFromDateFilter" /><asp:CustomValidator ID="cvFromDateFilter" runat="server" ControlToValidate="txtFromDateFilter" Text="*" Display="Dynamic" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblToDateFilter" runat="server" Text="|DocumentSelectionSearchToDate" /></td>
                        <td><asp:TextBox ID="txtToDateFilter" runat="server" /> <uc:wucCalendar ID="wucCalendarToDateFilter" runat="server" ControlToUpdate="txtToDateFilter" /><asp:CustomValidator ID="cvToDateFilter" runat="server" ControlToValidate="txtToDateFilter" Text="*" Display="Dynamic" /></td>
                    </tr>
                    <tr id="TREmployee" runat="server">
                        <td><asp:Label ID="lblEmployeeCode" runat="server" /></td>
                        <td><asp:TextBox ID="txtEmployeeCode" runat="server" /><asp:RequiredFieldValidator ID="rfvEmployeeCode" runat="server" ControlToValidate="txtEmployeeCode" Text="*" Display="Dynamic" /></td>
                    </tr>
                    <tr id="TRRGTR" runat="server">
                        <td><asp:Label ID="lblRG" runat="server" /></td>
                        <td><asp:TextBox ID="txtRG" runat="server" /><asp:RangeValidator ID="rvRG" runat="server" ControlToValidate="txtRG" Type="Integer" MinimumValue="0" MaximumValue="2147483647" Text="*" Display="Dynamic" /> <asp:TextBox ID="txtTR" runat="server" /><asp:RangeValidator ID="rvTR" runat="server" ControlToValidate="txtTR" Type="Integer" MinimumValue="0" MaximumValue="2147483647" Text="*" Display="Dynamic" /></td>
                    </tr>
                    <tr id="TRCalypsoDocumentID" runat="server">
                        <td><asp:Label ID="lblCalypsoDocumentID" runat="server" /></td>
                        <td><asp:TextBox ID="txtCalypsoDocumentID" runat="server" /></td>
                    </tr>
                    <tr id="TRTaxPayerID" runat="server">
                        <td><asp:Label ID="lblTaxPayerIDFilter" runat="server" Text="|MWIDocumentIssueTaxPayerID" /></td>
                        <td><asp:TextBox ID="txtTaxPayerIDFilter" runat="server" /></td>
                    </tr>
                    <tr id="TRIKEAFamily" runat="server">
                        <td><asp:Label ID="lblNORVANIXFamilyFilter" runat="server" /></td>
                        <td><asp:TextBox ID="txtNORVANIXFamilyFilter" runat="server" /></td>
                    </tr>
                    <tr id="TRAllStores" runat="server">
                        <td><asp:Label ID="lblAllStores" runat="server" /></td>
                        <td><asp:CheckBox ID="cbAllStores" runat="server" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblArticleCodeFilter" runat="server" Text="|DocumentSelectionArticleCode" /></td>
                        <td><asp:TextBox ID="txtArticleCodeFilter" runat="server" /><uc:wucHelpList ID="wucArticleCodeFilter" runat="server" HelpWindowID="fileArticles" UpdateTextbox="txtArticleCodeFilter" UpdateField="ArticleCode" /> <uc:wucButton ID="wucSearch" runat="server" /></td>
                    </tr>
                </table>
                <uc:wucFileList ID="wucFileList1" runat="server" />
                <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
                <asp:LinkButton ID="lbChangeSelectMark" runat="server" OnClick="lbChangeSelectMark_Click" style="display:none" />
                <asp:LinkButton ID="lbShowPrintedDocument" runat="server" OnClick="lbShowPrintedDocument_Click" style="display:none" />
                <asp:LinkButton ID="lbRefresh" runat="server" OnClick="lbRefresh_Click" style="display:none" />
                <asp:LinkButton ID="lbShowPrintedOriginalDocument" runat="server" OnClick="lbShowPrintedOriginalDocument_Click" style="display:none" />
                <asp:HiddenField ID="hfTransactionID" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <div id="DIVRelatedDocuments" style="display:none"><iframe id="IFRAMERelatedDocuments" src="about:blank"></iframe></div>
    </form>
</body>
</html>
