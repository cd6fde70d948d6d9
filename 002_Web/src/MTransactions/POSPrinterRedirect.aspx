<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MTransactions.POSPrinterRedirect" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta http-equiv="X-UA-Compatible" content="IE=edge" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="Scriptmanager1" runat="server" OnAsyncPostBackError="ScriptManager1_AsyncPostBackError" />
        <asp:UpdatePanel ID="panelPrinterRedirect" runat="server">
            <ContentTemplate>
                <table>
                    <tr>
                        <td><asp:Label ID="lblFrom" runat="server" Text="|PrinterRedirectFrom" /></td>
                        <td><asp:Label ID="lblTo" runat="server" Text="|PrinterRedirectTo" /></td>
                    </tr>
                    <tr>
                        <td><div id="PanelFromPrinterInside" runat="server"></div></td>
                        <td><div id="PanelToPrinterInside" runat="server"></div></td>
                    </tr>
                </table>
                <div>
                    <span id="ButtonRemove" runat="server" onclick="RemoveRedirect()"></span>
                    <span id="ButtonExit" runat="server" onclick="parent.POSWindowClose('PrinterRedirect')"></span>
                </div>
                <asp:LinkButton ID="lnkCommand" runat="server" OnClick="lnkCommand_Click" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
