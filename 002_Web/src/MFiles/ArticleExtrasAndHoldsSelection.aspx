<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.ArticleExtrasAndHoldsSelection" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:GridView ID="gvArticles" runat="server" AutoGenerateColumns="false" DataKeyNames="ID">
            <Columns>
                <asp:BoundField DataField="ArticleCode" />
                <asp:BoundField DataField="Designation" />
                <asp:TemplateField>
                    <ItemTemplate><asp:CheckBox ID="cbUsedAsExtra" runat="server" /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField>
                    <ItemTemplate><asp:CheckBox ID="cbUsedAsHold" runat="server" /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField>
                    <ItemTemplate><asp:CheckBox ID="cbExtraIn" runat="server" /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField>
                    <ItemTemplate><asp:CheckBox ID="cbHoldIn" runat="server" /></ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
        <div class="cButtons">
            <uc:wucButton ID="wucButtonConfirm" runat="server" Text="|ButtonConfirm" />
            <uc:wucButton ID="wucButtonCancel" runat="server" Text="|ButtonCancel" />
        </div>
    </form>
</body>
</html>
