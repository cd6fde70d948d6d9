<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.LanriVik.ExportInventoryCV" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucCalendar.ascx" TagName="wucCalendar" TagPrefix="uc" %>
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
        <asp:UpdateProgress ID="UpdateProgress1" runat="server">
            <ProgressTemplate><img id="AjaxProgress" runat="server" alt="" /></ProgressTemplate>
        </asp:UpdateProgress>
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <table>
                    <tr>
                        <td><asp:Label ID="lblFiscalYear" runat="server" Text="|InventoryExportFiscalYear" /></td>
                        <td><asp:DropDownList ID="ddlFiscalYear" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlFiscalYear_SelectedIndexChanged" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblEndDate" runat="server" Text="|InventoryExportEndDate" /></td>
                        <td>
                            <asp:TextBox ID="txtEndDate" runat="server" MaxLength="10" AutoPostBack="true" OnTextChanged="txtEndDate_TextChanged" />
                            <uc:wucCalendar ID="wucCalendarEndDate" runat="server" ControlToUpdate="txtEndDate" FireOnChangeEvent="true" />
                            <asp:CustomValidator ID="cvEndDate" runat="server" ControlToValidate="txtEndDate" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr id="TRSource" runat="server">
                        <td><asp:Label ID="lblSource" runat="server" Text="|InventoryExportSource" /></td>
                        <td><asp:DropDownList ID="ddlSource" runat="server" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblPriceType" runat="server" Text="|InventoryExportPriceType" /></td>
                        <td><asp:DropDownList ID="ddlPriceType" runat="server" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblWarehouseFromCode" runat="server" Text="|InventoryExportWarehouseFromCode" /></td>
                        <td>
                            <asp:TextBox ID="txtWarehouseFromCode" runat="server" MaxLength="4" />
                            <uc:wucHelpList ID="wucWarehouseHelpListFromCode" runat="server" HelpWindowID="fileWarehouses" UpdateTextbox="txtWarehouseFromCode" UpdateField="WarehouseCode" />
                            <asp:RangeValidator ID="rvWarehouseFromCode" runat="server" ControlToValidate="txtWarehouseFromCode" Type="Integer" MinimumValue="0" MaximumValue="9999" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblWarehouseToCode" runat="server" Text="|InventoryExportWarehouseToCode" /></td>
                        <td>
                            <asp:TextBox ID="txtWarehouseToCode" runat="server" MaxLength="4" />
                            <uc:wucHelpList ID="wucWarehouseHelpListToCode" runat="server" HelpWindowID="fileWarehouses" UpdateTextbox="txtWarehouseToCode" UpdateField="WarehouseCode" />
                            <asp:RangeValidator ID="rvWarehouseToCode" runat="server" ControlToValidate="txtWarehouseToCode" Type="Integer" MinimumValue="0" MaximumValue="9999" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                </table>
                <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
                <div class="cButtons">
                    <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
                    <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" />
                </div>
                <asp:LinkButton ID="lbConfirmExportInventory" runat="server" OnClick="lbConfirmExportInventory_Click" style="display:none" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
