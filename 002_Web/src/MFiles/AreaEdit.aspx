<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.AreaEdit" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucHelpList.ascx" TagName="wucHelpList" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucNumericUpDown.ascx" TagName="wucNumericUpDown" TagPrefix="uc" %>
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
                <td><asp:Label ID="lblIsActive" runat="server" Text="|AreaIsActive" /></td>
                <td><asp:CheckBox ID="cbIsActive" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblCode" runat="server" Text="|AreaCode" /></td>
                <td>
                    <asp:TextBox ID="txtCode" runat="server" MaxLength="10" />
                    <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtCode" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblDesignation" runat="server" Text="|AreaDesignation" /></td>
                <td>
                    <asp:TextBox ID="txtDesignation" runat="server" MaxLength="50" />
                    <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtDesignation" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr id="TRDeliveryArticle" runat="server">
                <td><asp:Label ID="lblDeliveryArticle" runat="server" Text="|AreaDeliveryArticle" /></td>
                <td>
                    <asp:TextBox ID="txtDeliveryArticleCode" runat="server" />
                    <uc:wucHelpList ID="wucHLDeliveryArticleCode" runat="server" HelpWindowID="fileArticles" UpdateTextbox="txtDeliveryArticleCode" UpdateField="ArticleCode" CustomQuery="" />
                    <asp:CustomValidator ID="cvDeliveryArticleCode" runat="server" ControlToValidate="txtDeliveryArticleCode" Display="Dynamic" Text="*" />
                    <asp:Label ID="lblDeliveryArticleDesignation" runat="server" />
                </td>
            </tr>
            <tr id="TRDeliveryTimeInMinutes" runat="server">
                <td><asp:Label ID="lblDeliveryTimeInMinutes" runat="server" Text="|AreaDeliveryTimeInMinutes" /></td>
                <td>
                    <asp:TextBox ID="txtDeliveryTimeInMinutes" runat="server" />
                    <uc:wucNumericUpDown ID="wucNUDDeliveryTimeInMinutes" runat="server" ControlToUpdate="txtDeliveryTimeInMinutes" />
                    <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtDeliveryTimeInMinutes" Display="Dynamic" Text="*" />
                    <asp:RangeValidator ID="RangeValidator3" runat="server" ControlToValidate="txtDeliveryTimeInMinutes" Type="Integer" MinimumValue="0" MaximumValue="2147483647" Display="Dynamic" Text="*" />
                    <asp:Label ID="lblAreaDeliveryTimeInMinutesInfo" runat="server" Text="|AreaDeliveryTimeInMinutesInfo" />
                </td>
            </tr>
        </table>
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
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
