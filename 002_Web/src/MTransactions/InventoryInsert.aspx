<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MTransactions.InventoryInsert" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucCalendar.ascx" TagName="wucCalendar" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucHelpList.ascx" TagName="wucHelpList" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server">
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
                <table>
                    <tr>
                        <td><asp:Label ID="lblWarehouseCode" runat="server" Text="|InventoryInsertWarehouseCode" /></td>
                        <td>
                            <asp:TextBox ID="txtWarehouseCode" runat="server" />
                            <uc:wucHelpList ID="WucHLWarehouseCode" runat="server" HelpWindowID="fileWarehouses" UpdateTextbox="txtWarehouseCode" UpdateField="WarehouseCode" />
                            <asp:CustomValidator ID="cvWarehouseCode" runat="server" ControlToValidate="txtWarehouseCode" Display="Dynamic" Text="*" />
                            <asp:Label ID="lblWarehouseDesignation" runat="server" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblDate" runat="server" Text="|InventoryInsertDate" /></td>
                        <td>
                            <asp:TextBox ID="txtDate" runat="server" />
                            <asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="txtDate" Operator="DataTypeCheck" Type="Date" Display="Dynamic" Text="*" />
                            <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="txtDate" Display="Dynamic" Text="*" />
                            <uc:wucCalendar ID="wucCalendar1" runat="server" ControlToUpdate="txtDate" TitleResourceID="InventoryInsertDateCalendar" />
                        </td>
                    </tr>
                </table>
                <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
                <div class="cButtons">
                    <uc:wucButton ID="wucButtonConfirm" runat="server" />
                    <uc:wucButton ID="wucButtonCancel" runat="server" />
                </div>
                <asp:LinkButton ID="LinkButtonAskForInventory" runat="server" OnClick="LinkButtonAskForInventory_Click" style="display:none" />
                <asp:LinkButton ID="lbCreateInventory" runat="server" OnClick="lbCreateInventory_Click" style="display:none" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
