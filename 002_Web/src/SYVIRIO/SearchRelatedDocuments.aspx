<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.SYVIRIO.DocumentSelectionSearchRelatedDocuments" %>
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
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <asp:Label ID="lblDocNumber" runat="server" />
                <asp:Panel ID="panel2" runat="server" ScrollBars="Auto">
                    <table id="TABLERelatedDocuments" runat="server" class="FileList"></table>
                </asp:Panel>
                <uc:wucButton ID="wucButtonClose" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
