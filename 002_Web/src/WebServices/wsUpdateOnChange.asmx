<%@ WebService Language="C#" CodeBehind="wsUpdateOnChange.asmx.cs" Class="Web.WebServices.wsUpdateOnChange" %>
