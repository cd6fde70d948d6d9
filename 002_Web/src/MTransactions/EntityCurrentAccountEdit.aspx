<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MTransactions.EntityCurrentAccountEdit" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucCalendar.ascx" TagName="wucCalendar" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucFileList.ascx" TagName="wucFileList" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
    <script type="text/javascript">
        // A movement's related documents show in a panel over the list (EntityCurrentAccountRelatedDocuments),
        // which hides it again through HideRelatedDocuments.
        function StopEvent(e) { e = e || window.event; if (e.stopPropagation) e.stopPropagation(); e.cancelBubble = true; }
        function ShowRelatedDocuments(windowId, documentHeaderId) {
            document.getElementById('IFRAMERelatedDocuments').src = 'EntityCurrentAccountRelatedDocuments.aspx?id=' + documentHeaderId;
            document.getElementById('DIVRelatedDocuments').style.display = 'block';
        }
        function HideRelatedDocuments() { document.getElementById('DIVRelatedDocuments').style.display = 'none'; }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <table>
            <tr>
                <td><asp:Label ID="lblEntityCode" runat="server" Text="|EntityCurrentAccountEditEntityCode" /></td>
                <td>
                    <asp:TextBox ID="txtEntityCode" runat="server" ReadOnly="true" />
                    <asp:Label ID="lblEntityName" runat="server" />
                    <asp:Image ID="imgEntityIcon" runat="server" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblFromDate" runat="server" Text="|EntityCurrentAccountEditFromDate" /></td>
                <td>
                    <asp:TextBox ID="txtFromDate" runat="server" />
                    <uc:wucCalendar ID="wucCalendar1" runat="server" ControlToUpdate="txtFromDate" />
                    <asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="txtFromDate" Operator="DataTypeCheck" Type="Date" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblEntityCurrentAccountEditDocumentsPayedStatus" runat="server" Text="|EntityCurrentAccountEditDocumentsPayedStatus" /></td>
                <td><asp:DropDownList ID="ddlDocumentsToShow" runat="server" /></td>
            </tr>
            <tr id="EntityCurrentAccountEditDocumentsEntityRow" runat="server" visible="false">
                <td><asp:Label ID="Label2" runat="server" Text="|EntityCurrentAccountEditDocumentsEntity" /></td>
                <td><asp:DropDownList ID="ddlDocumentsEntityToShow" runat="server" /></td>
            </tr>
        </table>
        <uc:wucButton ID="wucButtonDateFilter" runat="server" />
        <uc:wucFileList ID="wucFileList1" runat="server" />
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
        <asp:LinkButton ID="lbOpenDocument" runat="server" OnCommand="lbOpenDocument_Command" style="display:none" />
        <asp:HiddenField ID="hfPostContent" runat="server" />
        <div id="DIVRelatedDocuments" style="display:none">
            <iframe id="IFRAMERelatedDocuments" frameborder="0"></iframe>
        </div>
    </form>
</body>
</html>
