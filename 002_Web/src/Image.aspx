<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.Image" %>
