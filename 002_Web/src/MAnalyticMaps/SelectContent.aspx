<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MAnalyticMaps.SelectContent" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <div>
            <asp:Label ID="lblCode" runat="server" /> - <asp:Label ID="lblDesignation" runat="server" />
        </div>
        <div style="height:230px;overflow:auto;">
            <asp:CheckBoxList ID="cblContent" runat="server" RepeatLayout="Flow" RepeatDirection="Vertical" />
        </div>
        <div class="cButtons">
            <uc:wucButton ID="wucButtonCheckAll" runat="server" />
            <uc:wucButton ID="wucButtonUncheckAll" runat="server" />
            <uc:wucButton ID="wucButtonConfirm" runat="server" Text="|ButtonConfirm" />
            <uc:wucButton ID="wucButtonCancel" runat="server" Text="|ButtonCancel" />
        </div>
    </form>
</body>
</html>
