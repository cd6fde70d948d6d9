<%@ Control Language="C#" AutoEventWireup="true" Inherits="Web.WebUserControls.wucColorPicker" %>
<a id="anchorColorPicker" runat="server"><asp:Image ID="imgColorPicker" runat="server" /></a>
