<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.RoutingCheck" %>
<form id="form1" runat="server"></form>
