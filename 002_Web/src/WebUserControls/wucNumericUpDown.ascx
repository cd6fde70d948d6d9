<%@ Control Language="C#" AutoEventWireup="true" Inherits="Web.WebUserControls.wucNumericUpDown" %>
<a id="anchorUp" runat="server"><asp:Image ID="imgUp" runat="server" /></a><a id="anchorDown" runat="server"><asp:Image ID="imgDown" runat="server" /></a>
