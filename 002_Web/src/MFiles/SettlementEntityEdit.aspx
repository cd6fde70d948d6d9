<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.SettlementEntityEdit" %>
<%@ Register Src="../WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="../WebUserControls/wucCalendar.ascx" TagName="wucCalendar" TagPrefix="uc" %>
<%@ Register Src="../WebUserControls/wucHelpList.ascx" TagName="wucHelpList" TagPrefix="uc" %>
<%@ Register Src="../WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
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
                <td><asp:Label ID="lblEntityCode" runat="server" Text="|SettlementEntityCode" /></td>
                <td>
                    <asp:TextBox ID="txtEntityCode" runat="server" AutoPostBack="true" OnTextChanged="txtEntityCode_TextChanged" />
                    <uc:wucHelpList ID="wucHLEntityCode" runat="server" HelpWindowID="fileEntity" UpdateTextbox="txtEntityCode" UpdateField="Code" />
                    <asp:RequiredFieldValidator ID="rfvEntity" runat="server" ControlToValidate="txtEntityCode" Display="Dynamic" Text="*" />
                    <asp:RangeValidator ID="rvEntity" runat="server" ControlToValidate="txtEntityCode" Type="Integer" MinimumValue="1" MaximumValue="2147483647" Display="Dynamic" Text="*" />
                    <asp:Label ID="lblEntityName" runat="server" />
                    <asp:Image ID="imgEntityIcon" runat="server" />
                </td>
            </tr>
            <tr id="TREntityAddress" runat="server">
                <td><asp:Label ID="lblEntityAddress" runat="server" Text="|SettlementEntityAddress" /></td>
                <td><asp:DropDownList ID="ddlEntityAddress" runat="server" /></td>
            </tr>
            <tr id="TREntityUnloadAddress" runat="server">
                <td><asp:Label ID="lblEntityUnloadAddress" runat="server" Text="|SettlementEntityUnloadAddress" /></td>
                <td><asp:DropDownList ID="ddlEntityUnloadAddress" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblDateBegin" runat="server" Text="|SettlementEntityDateBegin" /></td>
                <td>
                    <asp:TextBox ID="txtDateBegin" runat="server" />
                    <uc:wucCalendar ID="wucDateBegin" runat="server" ControlToUpdate="txtDateBegin" />
                    <asp:CompareValidator ID="cvDateBegin" runat="server" ControlToValidate="txtDateBegin" Operator="DataTypeCheck" Type="Date" Display="Dynamic" Text="*" />
                    <asp:RequiredFieldValidator ID="rfvDateBegin" runat="server" ControlToValidate="txtDateBegin" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblDateEnd" runat="server" Text="|SettlementEntityDateEnd" /></td>
                <td>
                    <asp:TextBox ID="txtDateEnd" runat="server" />
                    <uc:wucCalendar ID="wucDateEnd" runat="server" ControlToUpdate="txtDateEnd" />
                    <asp:CompareValidator ID="cvDateEnd" runat="server" ControlToValidate="txtDateEnd" Operator="DataTypeCheck" Type="Date" Display="Dynamic" Text="*" />
                    <asp:RequiredFieldValidator ID="rfvDateEnd" runat="server" ControlToValidate="txtDateEnd" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblDateNext" runat="server" Text="|SettlementEntityDateNext" /></td>
                <td>
                    <asp:TextBox ID="txtDateNext" runat="server" />
                    <uc:wucCalendar ID="wucDateNext" runat="server" ControlToUpdate="txtDateNext" />
                    <asp:CompareValidator ID="cvDateNext" runat="server" ControlToValidate="txtDateNext" Operator="DataTypeCheck" Type="Date" Display="Dynamic" Text="*" />
                    <asp:RequiredFieldValidator ID="rfvDateNext" runat="server" ControlToValidate="txtDateNext" Display="Dynamic" Text="*" />
                </td>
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
