<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.ServiceZoneMealScheduleList" %>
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
        <div id="DIVAjaxPanel" runat="server"><img id="AjaxProgress" runat="server" alt="" /></div>
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <table>
                    <tr>
                        <td><asp:Label ID="lblDesignation" runat="server" Text="|ServiceZoneMealScheduleDesignation" /></td>
                        <td><asp:Label ID="lblFromHour" runat="server" Text="|ServiceZoneMealScheduleFromHour" /></td>
                        <td><asp:Label ID="lblToHour" runat="server" Text="|ServiceZoneMealScheduleToHour" /></td>
                    </tr>
                </table>
                <asp:Panel ID="panelServiceZoneMealScheduleList" runat="server">
                    <table id="TABLEServiceZoneMealScheduleList" runat="server"></table>
                </asp:Panel>
                <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
                <div class="cButtons">
                    <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
                    <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" />
                    <uc:wucButton ID="wucButtonClose" Text="|ButtonClose" runat="server" />
                </div>
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
