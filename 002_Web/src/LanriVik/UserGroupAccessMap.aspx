<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.LanriVik.UserGroupAccessMap" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <table id="TABLEQuestion" runat="server">
            <tr>
                <td><asp:Image ID="imgMessageQuestion" runat="server" /></td>
                <td><asp:Label ID="lblMessageQuestion" runat="server" Text="|UtilsUserGroupAccessMapConfirm" /></td>
            </tr>
        </table>
        <table id="TABLELink" runat="server" visible="false">
            <tr>
                <td><asp:Label ID="lblExportedFile" runat="server" Text="|UtilsUserGroupAccessMapExportedFile" /></td>
                <td><a id="linkExportedFile" runat="server"><asp:Image ID="imgExportedFilename" runat="server" /><asp:Label ID="lblExportedFileName" runat="server" /></a></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblExportedFileSize" runat="server" Text="|UtilsUserGroupAccessMapExportedFileSize" /></td>
                <td><asp:Label ID="lblExportedFileSizeInfo" runat="server" /></td>
            </tr>
        </table>
        <div class="cButtons">
            <uc:wucButton ID="wucButtonYes" Text="|ButtonYes" runat="server" />
            <uc:wucButton ID="wucButtonNo" Text="|ButtonNo" runat="server" />
            <uc:wucButton ID="wucButtonClose" Text="|ButtonClose" runat="server" Visible="false" />
        </div>
    </form>
</body>
</html>
