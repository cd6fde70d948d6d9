<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.LanriVik.CapeVerdeDocumentsCommunicationReason" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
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
                <td><asp:Label ID="lblReasonTypeCode" runat="server" Text="|CapeVerdeReasonTypeCode" /></td>
                <td><asp:DropDownList ID="ddlReasonTypeCode" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlReasonTypeCode_SelectedIndexChanged" /></td>
            </tr>
            <tr id="TRReasonTypeDescription" runat="server">
                <td><asp:Label ID="lblReasonTypeDescription" runat="server" Text="|CapeVerdeReasonTypeDescription" /></td>
                <td>
                    <asp:TextBox ID="txtReasonTypeDescription" runat="server" />
                    <asp:RequiredFieldValidator ID="rfvReasonTypeDescription" runat="server" ControlToValidate="txtReasonTypeDescription" Display="Dynamic" Text="*" />
                </td>
            </tr>
        </table>
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
        <div class="cButtons">
            <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
            <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" CausesValidation="false" />
        </div>
    </form>
</body>
</html>
