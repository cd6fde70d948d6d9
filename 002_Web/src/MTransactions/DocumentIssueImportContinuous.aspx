<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MTransactions.DocumentIssueImportContinuous" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
    <script type="text/javascript">
        // The quantities typed must match the numeric pattern the page sets (hfValidationExpression);
        // Filter and Confirm post back only when they all do.
        function validContent(showMessage) {
            var pattern = new RegExp(document.getElementById('hfValidationExpression').value);
            var quantities = document.getElementsByClassName('cQtd');
            for (var i = 0; i < quantities.length; i++) {
                if (!pattern.test(quantities[i].value)) {
                    if (showMessage) document.getElementById('DIVWarningMessage').style.display = 'block';
                    return false;
                }
            }
            document.getElementById('DIVWarningMessage').style.display = 'none';
            return true;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <div id="DIVAjaxPanel" runat="server" style="display:none"><img id="AjaxProgress" runat="server" alt="" /></div>
        <table>
            <tr>
                <td><asp:Label ID="lblFilterArticleDesignation" runat="server" Text="|DocumentIssueImportContinuousFilterArticleDesignation" /></td>
                <td><asp:TextBox ID="txtFilterArticleDesignation" runat="server" /></td>
                <td><uc:wucButton ID="wucButtonFilter" runat="server" /></td>
            </tr>
        </table>
        <table>
            <tr class="FileListHeaderRow">
                <td><asp:Label ID="lblArticleCode" runat="server" Text="|DocumentIssueImportOrdersArticleCode" /></td>
                <td><asp:Label ID="lblDesignation" runat="server" Text="|DocumentIssueImportOrdersArticleDesignation" /></td>
                <td><asp:Label ID="lblUnit" runat="server" Text="|DocumentIssueImportOrdersUnit" /></td>
                <td><asp:Label ID="lblQuantity" runat="server" Text="|DocumentIssueImportOrdersQuantity" /></td>
            </tr>
        </table>
        <asp:Panel ID="panelFullRegister" runat="server">
            <table id="TABLEDetails" runat="server"></table>
        </asp:Panel>
        <div class="cButtons">
            <uc:wucButton ID="wucButtonConfirm" runat="server" />
            <uc:wucButton ID="wucButtonCancel" runat="server" />
        </div>
        <asp:HiddenField ID="hfValidationExpression" runat="server" />
        <div id="DIVWarningMessage" style="display:none">
            <img id="imgWarningMessage" runat="server" alt="" />
            <span id="SPANMessageTitle" runat="server"></span>
            <asp:Label ID="lblWarningMessageBody" runat="server" Text="|ValidationGeneralMessage" />
        </div>
    </form>
</body>
</html>
