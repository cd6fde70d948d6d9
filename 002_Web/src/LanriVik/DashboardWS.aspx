<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.LanriVik.DashboardWS" %>
