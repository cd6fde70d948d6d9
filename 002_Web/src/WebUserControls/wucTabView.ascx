<%@ Control Language="C#" AutoEventWireup="true" Inherits="Web.WebUserControls.wucTabView" %>
<asp:Panel ID="PanelButtons" runat="server" CssClass="cTabView" OnPreRender="PanelButtons_PreRender"></asp:Panel>
