<%@ Control Language="C#" AutoEventWireup="true" Inherits="Web.WebUserControls.wucHelpList" %>
<span id="HelpDiv" runat="server" class="cHelpList"><img id="HelpImage" runat="server" alt="" /></span>
