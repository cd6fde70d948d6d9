<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.UI.EmailPreviewMessageBody" %>
<form id="form1" runat="server"></form>
