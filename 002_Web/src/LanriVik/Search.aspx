<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.LanriVik.Search" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucCalendar.ascx" TagName="wucCalendar" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta http-equiv="X-UA-Compatible" content="IE=edge" />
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
                        <td><asp:Label ID="lblSearchType" runat="server" Text="|UtilsSearchType" /></td>
                        <td><asp:DropDownList ID="ddlSearchType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlSearchType_SelectedIndexChanged" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblTransactionType" runat="server" Text="|UtilsSearchTransactionType" /></td>
                        <td><asp:DropDownList ID="ddlTransactionType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlTransactionType_SelectedIndexChanged" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblEntityType" runat="server" Text="|UtilsSearchEntityType" /></td>
                        <td><asp:DropDownList ID="ddlEntityType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlEntityType_SelectedIndexChanged" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblFromDate" runat="server" Text="|UtilsSearchFromDate" /></td>
                        <td>
                            <asp:TextBox ID="txtFromDate" runat="server" />
                            <uc:wucCalendar ID="wucCalendarFromDate" runat="server" ControlToUpdate="txtFromDate" />
                            <asp:CompareValidator ID="cvFromDate" runat="server" ControlToValidate="txtFromDate" Operator="DataTypeCheck" Type="Date" Display="Dynamic" Text="*" />
                            <asp:RequiredFieldValidator ID="rfvFromDate" runat="server" ControlToValidate="txtFromDate" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr id="TRSerialNumber" runat="server">
                        <td><asp:Label ID="lblSerialNumber" runat="server" Text="|UtilsSearchSerialNumber" /></td>
                        <td><asp:TextBox ID="txtSerialNumber" runat="server" /><asp:RequiredFieldValidator ID="rfvtxtSerialNumber" runat="server" ControlToValidate="txtSerialNumber" Display="Dynamic" Text="*" /></td>
                    </tr>
                    <tr id="TRText" runat="server">
                        <td><asp:Label ID="lblText" runat="server" Text="|UtilsSearchText" /></td>
                        <td><asp:TextBox ID="txtText" runat="server" /><asp:RequiredFieldValidator ID="rfvText" runat="server" ControlToValidate="txtText" Display="Dynamic" Text="*" /></td>
                    </tr>
                    <tr id="TRBatch" runat="server">
                        <td><asp:Label ID="lblBatch" runat="server" Text="|UtilsSearchBatch" /></td>
                        <td><asp:TextBox ID="txtBatch" runat="server" /><asp:RequiredFieldValidator ID="rfvBatch" runat="server" ControlToValidate="txtBatch" Display="Dynamic" Text="*" /></td>
                    </tr>
                    <tr id="TRCustomContentField" runat="server">
                        <td><asp:Label ID="lblCustomContentField" runat="server" Text="|UtilsSearchCustomContentField" /></td>
                        <td><asp:DropDownList ID="ddlCustomContentField" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlCustomContentField_SelectedIndexChanged" /></td>
                    </tr>
                    <tr id="TRCustomContentValue" runat="server">
                        <td><asp:Label ID="lblCustomContentValue" runat="server" /></td>
                        <td>
                            <asp:TextBox ID="txtCustomContentText" runat="server" />
                            <asp:TextBox ID="txtCustomContentDecimal" runat="server" />
                            <asp:TextBox ID="txtCustomContentDate" runat="server" />
                            <uc:wucCalendar ID="wucCalendarCustomContentDate" runat="server" ControlToUpdate="txtCustomContentDate" />
                            <asp:CheckBox ID="cbCustomContentBoolean" runat="server" />
                            <asp:CompareValidator ID="cvCustomContent" runat="server" ControlToValidate="txtCustomContentDate" Operator="DataTypeCheck" Type="Date" Display="Dynamic" Text="*" />
                            <asp:RegularExpressionValidator ID="revCustomContent" runat="server" ControlToValidate="txtCustomContentDecimal" Display="Dynamic" Text="*" />
                            <asp:RequiredFieldValidator ID="rfvCustomContent" runat="server" ControlToValidate="txtCustomContentText" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                </table>
            </ContentTemplate>
        </asp:UpdatePanel>
        <%-- Confirm posts the whole page: the progress box opens from a ClientScript startup script. --%>
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
        <div class="cButtons">
            <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
            <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" CausesValidation="false" />
        </div>
    </form>
</body>
</html>
