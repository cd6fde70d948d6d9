<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.RequestTemplateEdit" %>
<%@ Register Src="../WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="../WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
<%@ Register Src="../WebUserControls/wucTabView.ascx" TagName="wucTabView" TagPrefix="uc" %>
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
                <td><asp:Label ID="lblIsActive" runat="server" Text="|RequestTemplateIsActive" /></td>
                <td><asp:CheckBox ID="cbIsActive" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblType" runat="server" Text="|RequestTemplateType" /></td>
                <td><asp:Label ID="lblTypeInfo" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblDesignation" runat="server" Text="|RequestTemplateDesignation" /></td>
                <td>
                    <asp:TextBox ID="txtDesignation" runat="server" MaxLength="200" />
                    <asp:RequiredFieldValidator ID="rfvDesignation" runat="server" ControlToValidate="txtDesignation" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr id="TRNewReport" runat="server">
                <td><asp:Label ID="lblNewReport" runat="server" Text="|RequestTemplateNewReport" /></td>
                <td><asp:FileUpload ID="fuNewReport" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblFilename" runat="server" Text="|RequestTemplateFilename" /></td>
                <td>
                    <asp:TextBox ID="txtFilename" runat="server" MaxLength="200" />
                    <asp:RequiredFieldValidator ID="rfvFilename" runat="server" ControlToValidate="txtFilename" Display="Dynamic" Text="*" />
                </td>
            </tr>
        </table>
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <uc:wucTabView ID="wucTabView1" runat="server" />
                <asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
                    <asp:View ID="View1" runat="server">
                        <table>
                            <tr>
                                <td><asp:Label ID="lblUsableOnRequests" runat="server" Text="|RequestTemplateUsableOnRequests" /></td>
                                <td><asp:CheckBox ID="cbUsableOnRequests" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblUsableOnCancelations" runat="server" Text="|RequestTemplateUsableOnCancelations" /></td>
                                <td><asp:CheckBox ID="cbUsableOnCancelations" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblUsableOnTransfers" runat="server" Text="|RequestTemplateUsableOnTransfers" /></td>
                                <td><asp:CheckBox ID="cbUsableOnTransfers" runat="server" /></td>
                            </tr>
                        </table>
                    </asp:View>
                </asp:MultiView>
            </ContentTemplate>
        </asp:UpdatePanel>
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
        <div class="cButtons">
            <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
            <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" />
        </div>
    </form>
</body>
</html>
