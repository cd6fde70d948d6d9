<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.MenuTemplateEdit" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucTabView.ascx" TagName="wucTabView" TagPrefix="uc" %>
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
                <td><asp:Label ID="lblIsActive" runat="server" Text="|MenuIsActive" /></td>
                <td><asp:CheckBox ID="cbIsActive" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblType" runat="server" Text="|MenuTemplateType" /></td>
                <td><asp:Label ID="lblTypeInfo" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblDesignation" runat="server" Text="|MenuTemplateDesignation" /></td>
                <td><asp:TextBox ID="txtDesignation" runat="server" MaxLength="50" /><asp:RequiredFieldValidator ID="rfvDesignation" runat="server" ControlToValidate="txtDesignation" Text="*" Display="Dynamic" /></td>
            </tr>
            <tr id="TRNewReport" runat="server">
                <td><asp:Label ID="lblNewReport" runat="server" Text="|ReportTemplateNewReport" /></td>
                <td><asp:FileUpload ID="fuNewReport" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblFilename" runat="server" Text="|MenuTemplateFilename" /></td>
                <td><asp:TextBox ID="txtFilename" runat="server" /><asp:RequiredFieldValidator ID="rfvFilename" runat="server" ControlToValidate="txtFilename" Text="*" Display="Dynamic" /></td>
            </tr>
        </table>
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <uc:wucTabView ID="wucTabView1" runat="server" />
                <asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
                    <asp:View ID="View1" runat="server">
                        <table>
                            <tr>
                                <td><asp:Label ID="lblUsableOnDaily" runat="server" Text="|MenuTypeDaily" /></td>
                                <td><asp:CheckBox ID="cbUsableOnDaily" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblUsableOnWeekly" runat="server" Text="|MenuTypeWeekly" /></td>
                                <td><asp:CheckBox ID="cbUsableOnWeekly" runat="server" /></td>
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
