<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MTransactions.POSTerminalCashFlow" %>
<%@ Register Src="~/WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta http-equiv="X-UA-Compatible" content="IE=edge" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:UpdatePanel ID="panelForm" runat="server">
            <ContentTemplate>
                <table>
                    <tr>
                        <td><asp:Label ID="lblTerminalCashFlowValue" runat="server" Text="|POSTerminalCashFlowValue" /></td>
                        <td>
                            <asp:TextBox ID="txtTerminalCashFlowValue" runat="server" AutoPostBack="true" OnTextChanged="txtTerminalCashFlowValue_TextChanged" />
                            <asp:RequiredFieldValidator ID="rvTerminalCashFlowValue" runat="server" ControlToValidate="txtTerminalCashFlowValue" Display="Dynamic" Text="*" />
                            <asp:RegularExpressionValidator ID="revTerminalCashFlowValue" runat="server" ControlToValidate="txtTerminalCashFlowValue" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblTerminalCashFlowDescription" runat="server" Text="|POSTerminalCashFlowDescription" /></td>
                        <td>
                            <asp:TextBox ID="txtTerminalCashFlowDescription" runat="server" />
                            <asp:RequiredFieldValidator ID="revTerminalCashFlowDescription" runat="server" ControlToValidate="txtTerminalCashFlowDescription" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td id="TDCashlogyCheckbox" runat="server">
                            <asp:Panel ID="panelCashPaymentManagementSystem" runat="server">
                                <asp:Label ID="lblCashMachine" runat="server" />
                                <input type="checkbox" id="chkCashPaymentManagementSystem" runat="server" />
                            </asp:Panel>
                        </td>
                        <td id="TDCashlogy" runat="server">
                            <div id="DIVCashMachine" runat="server"></div>
                            <asp:LinkButton ID="lnkCashlogy" runat="server" OnClick="lnkCashlogy_Click" CausesValidation="false" />
                        </td>
                    </tr>
                </table>
                <div>
                    <span id="ButtonKeyboard" runat="server"></span>
                    <span id="ButtonCancel" runat="server"></span>
                    <asp:LinkButton ID="lnkSubValue" runat="server" OnClick="lnkSubValue_Click"><asp:Label runat="server" Text="|POSReportTerminalCashFlowRemove" /></asp:LinkButton>
                    <asp:LinkButton ID="lnkAddValue" runat="server" OnClick="lnkAddValue_Click"><asp:Label runat="server" Text="|POSReportTerminalCashFlowAdd" /></asp:LinkButton>
                </div>
                <asp:HiddenField ID="hfPrintingFromClientResult" runat="server" />
                <asp:LinkButton ID="lbErrorPrintingFromClient" runat="server" OnClick="lbErrorPrintingFromClient_Click" CausesValidation="false" />
                <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
