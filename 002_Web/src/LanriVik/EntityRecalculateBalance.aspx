<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.LanriVik.EntityRecalculateBalance" %>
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
        <asp:UpdateProgress ID="UpdateProgress1" runat="server">
            <ProgressTemplate><img id="AjaxProgress" runat="server" alt="" /></ProgressTemplate>
        </asp:UpdateProgress>
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <table>
                    <tr>
                        <td><asp:Label ID="lblEntityFromCode" runat="server" Text="|EntityRecalculateBalanceFromEntityCode" /></td>
                        <td>
                            <asp:TextBox ID="txtEntityFromCode" runat="server" MaxLength="9" />
                            <uc:wucHelpList ID="wucEntityHelpListFromCode" runat="server" HelpWindowID="fileEntity" UpdateTextbox="txtEntityFromCode" UpdateField="Code" />
                            <asp:RangeValidator ID="rvEntityFromCode" runat="server" ControlToValidate="txtEntityFromCode" Type="Integer" MinimumValue="0" MaximumValue="999999999" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblEntityToCode" runat="server" Text="|EntityRecalculateBalanceToEntityCode" /></td>
                        <td>
                            <asp:TextBox ID="txtEntityToCode" runat="server" MaxLength="9" />
                            <uc:wucHelpList ID="wucEntityHelpListToCode" runat="server" HelpWindowID="fileEntity" UpdateTextbox="txtEntityToCode" UpdateField="Code" />
                            <asp:RangeValidator ID="rvEntityToCode" runat="server" ControlToValidate="txtEntityToCode" Type="Integer" MinimumValue="0" MaximumValue="999999999" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblEntityType" runat="server" Text="|EntityRecalculateBalanceEntityType" /></td>
                        <td>
                            <asp:DropDownList ID="ddlEntityType" runat="server">
                                <asp:ListItem Value="4" Text="|EntityTypeAll" />
                                <asp:ListItem Value="0" Text="|EntityTypeCustomer" />
                                <asp:ListItem Value="1" Text="|EntityTypeSupplier" />
                                <asp:ListItem Value="2" Text="|EntityTypeCustomerAndSupplier" />
                                <asp:ListItem Value="3" Text="|EntityTypeOther" />
                            </asp:DropDownList>
                        </td>
                    </tr>
                </table>
                <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
                <div class="cButtons">
                    <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
                    <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" />
                </div>
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
