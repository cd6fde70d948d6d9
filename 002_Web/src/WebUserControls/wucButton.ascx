<%@ Control Language="C#" AutoEventWireup="true" Inherits="Web.WebUserControls.wucButton" %>
<asp:LinkButton ID="linkButton1" runat="server" CssClass="NormalButton" OnClick="linkButton1_Click"><span id="buttonText" runat="server"></span></asp:LinkButton>
