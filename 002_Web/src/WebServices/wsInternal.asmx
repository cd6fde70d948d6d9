<%@ WebService Language="C#" CodeBehind="wsInternal.asmx.cs" Class="Web.WebServices.wsInternal" %>
