<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.LanriVik.EventLogEdit" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:UpdateProgress ID="UpdateProgress1" runat="server">
            <ProgressTemplate><img id="AjaxProgress" runat="server" alt="" /></ProgressTemplate>
        </asp:UpdateProgress>
        <table>
            <tr>
                <td><asp:Label ID="lblEventLogOSDate" runat="server" Text="|EventLogOSDateTime" /></td>
                <td><asp:Label ID="lblEventLogOSDateInfo" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblEventLogType" runat="server" Text="|EventLogType" /></td>
                <td><asp:Label ID="lblEventLogTypeInfo" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblUser" runat="server" Text="|EventLogUser" /></td>
                <td><asp:Label ID="lblUserInfo" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblEventLogSubject" runat="server" Text="|EventLogSubject" /></td>
                <td><asp:Label ID="lblEventLogSubjectInfo" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblEventLogBody" runat="server" Text="|EventLogBody" /></td>
                <td><asp:Panel ID="panelEventLogBody" runat="server" /></td>
            </tr>
        </table>
        <div class="cButtons">
            <uc:wucButton ID="wucButtonSendToitBase" Text="|ButtonSendToitBase" runat="server" />
            <uc:wucButton ID="wucButtonExit" Text="|Exit" runat="server" />
        </div>
    </form>
</body>
</html>
