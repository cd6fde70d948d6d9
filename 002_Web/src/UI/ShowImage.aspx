<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.UI.ShowImage" %>
