<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.ArticleBatchEdit" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucCalendar.ascx" TagName="wucCalendar" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <table>
            <tr>
                <td><asp:Label ID="lblIsActive" runat="server" Text="|ArticleBatchIsActive" /></td>
                <td><asp:CheckBox ID="cbIsActive" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblDesignation" runat="server" Text="|ArticleBatchDesignation" /></td>
                <td>
                    <asp:TextBox ID="txtDesignation" runat="server" MaxLength="50" />
                    <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtDesignation" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblValidity" runat="server" Text="|ArticleBatchValidity" /></td>
                <td>
                    <asp:TextBox ID="txtValidity" runat="server" />
                    <uc:wucCalendar ID="wucCalendar1" runat="server" ControlToUpdate="txtValidity" />
                    <asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="txtValidity" Operator="DataTypeCheck" Type="Date" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblStockReturnDate" runat="server" Text="|ArticleBatchStockReturnDate" /></td>
                <td>
                    <asp:TextBox ID="txtStockReturnDate" runat="server" />
                    <uc:wucCalendar ID="wucCalendar2" runat="server" ControlToUpdate="txtStockReturnDate" />
                    <asp:CompareValidator ID="CompareValidator2" runat="server" ControlToValidate="txtStockReturnDate" Operator="DataTypeCheck" Type="Date" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr id="TRArticleBatchProductionDate" runat="server">
                <td><asp:Label ID="lblProductionDate" runat="server" Text="|ArticleBatchProductionDate" /></td>
                <td>
                    <asp:TextBox ID="txtProductionDate" runat="server" />
                    <uc:wucCalendar ID="wucCalendar3" runat="server" ControlToUpdate="txtProductionDate" />
                    <asp:CompareValidator ID="CompareValidator3" runat="server" ControlToValidate="txtProductionDate" Operator="DataTypeCheck" Type="Date" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr id="TRArticleBatchPackingDate" runat="server">
                <td><asp:Label ID="lblPackingDate" runat="server" Text="|ArticleBatchPackingDate" /></td>
                <td>
                    <asp:TextBox ID="txtPackingDate" runat="server" />
                    <uc:wucCalendar ID="wucCalendar4" runat="server" ControlToUpdate="txtPackingDate" />
                    <asp:CompareValidator ID="CompareValidator4" runat="server" ControlToValidate="txtPackingDate" Operator="DataTypeCheck" Type="Date" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblRemarks" runat="server" Text="|ArticleBatchRemarks" /></td>
                <td><asp:TextBox ID="txtRemarks" runat="server" TextMode="MultiLine" /></td>
            </tr>
        </table>
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
        <div class="cButtons">
            <uc:wucButton ID="wucButtonConfirm" runat="server" Text="|ButtonConfirm" />
            <uc:wucButton ID="wucButtonCancel" runat="server" Text="|ButtonCancel" />
        </div>
    </form>
</body>
</html>
