<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.ArticleBookstoreEducationSchoolList" %>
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
            <tr class="FileListHeader">
                <td class="cArticleSchoolListDesignation"><asp:Label ID="lblSchoolListDesignation" runat="server" Text="|ArticleSchoolListDesignation" /></td>
                <td class="cArticleSchoolListTeachingYear"><asp:Label ID="lblSchoolListTeachingYear" runat="server" Text="|ArticleSchoolListTeachingYear" /></td>
                <td class="cArticleSchoolListEducationalArea"><asp:Label ID="lblSchoolListEducationalArea" runat="server" Text="|ArticleSchoolListEducationalArea" /></td>
                <td class="cArticleSchoolListRemarks"><asp:Label ID="lbleSchoolListRemarks" runat="server" Text="|ArticleSchoolListRemarks" /></td>
            </tr>
        </table>
        <asp:Panel ID="panelSchoolList" runat="server" ScrollBars="Auto">
            <table id="TABLESchoolList" runat="server"></table>
        </asp:Panel>
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
        <div class="cButtons">
            <uc:wucButton ID="wucButtonConfirm" runat="server" Text="|ButtonConfirm" />
            <uc:wucButton ID="wucButtonCancel" runat="server" Text="|ButtonCancel" />
        </div>
    </form>
</body>
</html>
