<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.LanriVik.DocumentsOpen" %>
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
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <table>
                    <tr>
                        <td><asp:Label ID="lblEntityCode" runat="server" Text="|UtilsDocumentsOpenEntityCode" /></td>
                        <td>
                            <asp:TextBox ID="txtEntityCode" runat="server" />
                            <uc:wucHelpList ID="wucHLEntityCode" runat="server" HelpWindowID="fileEntity" UpdateTextbox="txtEntityCode" UpdateField="Code" />
                            <asp:RangeValidator ID="rvEntity" runat="server" ControlToValidate="txtEntityCode" Type="Integer" MinimumValue="0" MaximumValue="2147483647" Display="Dynamic" Text="*" />
                            <asp:Label ID="lblEntityName" runat="server" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblDocumentType" runat="server" Text="|UtilsDocumentsOpenDocumentType" /></td>
                        <td>
                            <asp:TextBox ID="txtDocumentTypeCode" runat="server" AutoPostBack="true" OnTextChanged="txtDocumentTypeCode_TextChanged" />
                            <uc:wucHelpList ID="wucHLDocumentType" runat="server" HelpWindowID="fileDocumentsType" UpdateTextbox="txtDocumentTypeCode" UpdateField="Code" FireOnChangeEvent="true" />
                            <asp:CustomValidator ID="cvDocumentTypeCode" runat="server" ControlToValidate="txtDocumentTypeCode" ValidateEmptyText="true" Display="Dynamic" Text="*" />
                            <asp:Label ID="lblDocumentTypeDesignation" runat="server" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblDocumentSerial" runat="server" Text="|UtilsDocumentsOpenDocumentSerial" /></td>
                        <td><asp:DropDownList ID="ddlDocumentSerial" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlDocumentSerial_SelectedIndexChanged" /><asp:CustomValidator ID="cvDocumentSerial" runat="server" Display="Dynamic" Text="*" /></td>
                    </tr>
                    <tr id="TRYear" runat="server">
                        <td><asp:Label ID="lblDocumentYear" runat="server" Text="|UtilsDocumentsOpenDocumentYear" /></td>
                        <td><asp:TextBox ID="txtDocumentYear" runat="server" AutoPostBack="true" OnTextChanged="txtDocumentYear_TextChanged" /><asp:CustomValidator ID="cvDocumentYear" runat="server" Display="Dynamic" Text="*" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblDocumentNumber" runat="server" Text="|UtilsDocumentsOpenDocumentNumber" /></td>
                        <td><asp:TextBox ID="txtDocumentNumber" runat="server" AutoPostBack="true" OnTextChanged="txtDocumentNumber_TextChanged" /><asp:CustomValidator ID="cvDocumentNumber" runat="server" Display="Dynamic" Text="*" /></td>
                    </tr>
                </table>
                <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
                <div class="cButtons">
                    <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
                    <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" CausesValidation="false" />
                </div>
                <asp:LinkButton ID="lbConfirmDocumentOpen" runat="server" OnClick="lbConfirmDocumentOpen_Click" style="display:none" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
