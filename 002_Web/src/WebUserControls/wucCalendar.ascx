<%@ Control Language="C#" AutoEventWireup="true" Inherits="Web.WebUserControls.wucCalendar" %>
<a id="anchorCalendar" runat="server"><asp:Image ID="imgCalendar" runat="server" /></a>
