<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.AccountingInterfaceImport" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:UpdatePanel ID="UpdatePanel2" runat="server">
            <ContentTemplate>
                <table>
                    <tr>
                        <td><asp:Label ID="lblDocumentType" runat="server" Text="|AccountingInterfaceImportDocumentType" /></td>
                        <td><asp:DropDownList ID="ddlDocumentType" runat="server" /></td>
                    </tr>
                    <tr id="TRFamilyGroup" runat="server">
                        <td><asp:Label ID="lblDocumentTypeFamilyGroup" runat="server" Text="|AccountingInterfaceImportFamilyGroup" /></td>
                        <td><asp:DropDownList ID="ddlDocumentTypeFamilyGroup" runat="server" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblClearCurrentContent" runat="server" Text="|AccountingInterfaceImportClearCurrentContent" /></td>
                        <td><asp:CheckBox ID="cbClearCurrentContent" runat="server" /></td>
                    </tr>
                </table>
                <div class="cButtons">
                    <uc:wucButton ID="wucButtonConfirm" runat="server" Text="|ButtonConfirm" />
                    <uc:wucButton ID="wucButtonCancel" runat="server" Text="|ButtonCancel" />
                </div>
                <asp:LinkButton ID="lbConfirmImport" runat="server" OnCommand="lbConfirmImport_Command" style="display:none" />
                <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
