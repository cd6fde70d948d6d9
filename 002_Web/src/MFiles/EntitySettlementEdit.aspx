<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.EntitySettlementsEdit" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucHelpList.ascx" TagName="wucHelpList" TagPrefix="uc" %>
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
            <tr>
                <td><asp:Label runat="server" Text="|SettlementCode" /></td>
                <td><asp:TextBox ID="txtSettlementCode" runat="server" /><uc:wucHelpList ID="wucHLSettlementCode" runat="server" HelpWindowID="fileSettlement" UpdateTextbox="txtSettlementCode" UpdateField="Code" /><asp:RequiredFieldValidator ID="rfvSettlementCode" runat="server" ControlToValidate="txtSettlementCode" Text="*" Display="Dynamic" /><asp:Label ID="lblSettlementDesignation" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label runat="server" Text="|SettlementEntityAddress" /></td>
                <td><asp:DropDownList ID="ddlEntityAddress" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label runat="server" Text="|SettlementEntityUnloadAddress" /></td>
                <td><asp:DropDownList ID="ddlEntityUnloadAddress" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label runat="server" Text="|SettlementEntityDateBegin" /></td>
                <td><asp:TextBox ID="txtDateBegin" runat="server" MaxLength="10" /><asp:CompareValidator runat="server" ControlToValidate="txtDateBegin" Operator="DataTypeCheck" Type="Date" Text="*" Display="Dynamic" /></td>
            </tr>
            <tr>
                <td><asp:Label runat="server" Text="|SettlementEntityDateEnd" /></td>
                <td><asp:TextBox ID="txtDateEnd" runat="server" MaxLength="10" /><asp:CompareValidator runat="server" ControlToValidate="txtDateEnd" Operator="DataTypeCheck" Type="Date" Text="*" Display="Dynamic" /></td>
            </tr>
            <tr>
                <td><asp:Label runat="server" Text="|SettlementEntityDateNext" /></td>
                <td><asp:TextBox ID="txtDateNext" runat="server" MaxLength="10" /><asp:CompareValidator runat="server" ControlToValidate="txtDateNext" Operator="DataTypeCheck" Type="Date" Text="*" Display="Dynamic" /></td>
            </tr>
        </table>
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
        <div class="cButtons">
            <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
            <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" />
        </div>
    </form>
</body>
</html>
