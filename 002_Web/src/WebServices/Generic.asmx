<%@ WebService Language="C#" CodeBehind="Generic.asmx.cs" Class="Web.WebServices.Generic" %>
