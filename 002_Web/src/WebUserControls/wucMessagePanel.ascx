<%@ Control Language="C#" AutoEventWireup="true" Inherits="Web.WebUserControls.wucMessagePanel" %>
<asp:UpdatePanel ID="UpdatePanel2" runat="server" UpdateMode="Always">
    <ContentTemplate>
        <div id="idMessagePanel" runat="server" class="cMessagePanel">
            <div id="LabelMessageTitleDiv" runat="server" class="cMessageTitle"></div>
            <div id="LabelMessageDiv" runat="server" class="cMessageBody"></div>
        </div>
    </ContentTemplate>
</asp:UpdatePanel>
