<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.PreparationCenterEdit" %>
<%@ Register Src="../WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="../WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
<%@ Register Src="../WebUserControls/wucNumericUpDown.ascx" TagName="wucNumericUpDown" TagPrefix="uc" %>
<%@ Register Src="../WebUserControls/wucTabView.ascx" TagName="wucTabView" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:UpdateProgress ID="UpdateProgress1" runat="server">
            <ProgressTemplate><img id="AjaxProgress" runat="server" alt="" /></ProgressTemplate>
        </asp:UpdateProgress>
        <table>
            <tr>
                <td><asp:Label ID="lblIsActive" runat="server" Text="|PreparationCenterIsActive" /></td>
                <td><asp:CheckBox ID="cbIsActive" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblDesignation" runat="server" Text="|PreparationCenterDesignation" /></td>
                <td>
                    <asp:TextBox ID="txtDesignation" runat="server" MaxLength="50" />
                    <asp:RequiredFieldValidator ID="rfvDesignation" runat="server" ControlToValidate="txtDesignation" Display="Dynamic" Text="*" />
                </td>
            </tr>
        </table>
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <uc:wucTabView ID="wucTVMain" runat="server" />
                <asp:MultiView ID="MVMain" runat="server" ActiveViewIndex="0">
                    <asp:View ID="View1" runat="server">
                        <table>
                            <tr>
                                <td><asp:Label ID="lblPrinterConnectionType" runat="server" Text="|PreparationCenterPrinterConnectionType" /></td>
                                <td><asp:DropDownList ID="ddlPrinterConnectionType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlPrinterConnectionType_SelectedIndexChanged" /></td>
                            </tr>
                            <tr id="TRPrinterProcessedBy" runat="server">
                                <td><asp:Label ID="lblPrinterProcessedBy" runat="server" Text="|PreparationCenterPrinterProcessedBy" /></td>
                                <td><asp:DropDownList ID="ddlPrinterProcessedBy" runat="server" /></td>
                            </tr>
                            <tr id="TRPrinterAddress" runat="server">
                                <td><asp:Label ID="lblPrinterAddress" runat="server" Text="|PreparationCenterPrinterRemoteAddress" /></td>
                                <td><asp:TextBox ID="txtPrinterAddress" runat="server" MaxLength="100" /></td>
                                <td id="TRPrinterAddressPort" runat="server">
                                    <asp:Label ID="lblPrinterAddressPort" runat="server" Text="|PreparationCenterPrinterRemoteAddressPort" />
                                    <asp:TextBox ID="txtPrinterAddressPort" runat="server" MaxLength="5" />
                                    <asp:RangeValidator ID="rvPrinterAddressPort" runat="server" ControlToValidate="txtPrinterAddressPort" Type="Integer" MinimumValue="0" MaximumValue="65535" Display="Dynamic" Text="*" />
                                    <asp:ImageButton ID="ibPrinterCheckRemote" runat="server" OnClick="ibPrinterCheckRemote_Click" />
                                </td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblPrinter" runat="server" Text="|PreparationCenterPrinter" /></td>
                                <td>
                                    <asp:DropDownList ID="ddlPrinter" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlPrinter_SelectedIndexChanged" />
                                    <asp:ImageButton ID="ibPrinterConfigurations" runat="server" OnClick="ibPrinterConfigurations_Click" />
                                    <asp:ImageButton ID="ibRefreshPrinters" runat="server" OnClick="ibRefreshPrinters_Click" />
                                </td>
                            </tr>
                            <tr id="TRPrinterRedirected" runat="server">
                                <td><asp:Label ID="lblPrinterRedirected" runat="server" Text="|PreparationCenterPrinterRedirected" /></td>
                                <td>
                                    <asp:TextBox ID="txtPrinterRedirectedTo" runat="server" MaxLength="100" Enabled="false" />
                                    <uc:wucButton ID="wucButtonRemovePrinterRedirection" Text="|PreparationCenterButtonRemovePrinterRedirection" runat="server" />
                                </td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblRequestsReportName" runat="server" Text="|PreparationCenterRequestsReportName" /></td>
                                <td><asp:DropDownList ID="ddlRequestsReportName" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblRequestsPrinterCopies" runat="server" Text="|PreparationCenterRequestsPrinterCopies" /></td>
                                <td>
                                    <asp:TextBox ID="txtRequestsPrinterCopies" runat="server" />
                                    <uc:wucNumericUpDown ID="wucNumericUpDown1" runat="server" ControlToUpdate="txtRequestsPrinterCopies" MinimumValue="0" MaximumValue="255" />
                                    <asp:RequiredFieldValidator ID="rfvRequestsPrinterCopies" runat="server" ControlToValidate="txtRequestsPrinterCopies" Display="Dynamic" Text="*" />
                                    <asp:RangeValidator ID="rvRequestsPrinterCopies" runat="server" ControlToValidate="txtRequestsPrinterCopies" Type="Integer" MinimumValue="0" MaximumValue="255" Display="Dynamic" Text="*" />
                                </td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblCancelationsReportName" runat="server" Text="|PreparationCenterCancelationsReportName" /></td>
                                <td><asp:DropDownList ID="ddlCancelationsReportName" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblCancelationsPrinterCopies" runat="server" Text="|PreparationCenterCancelationsPrinterCopies" /></td>
                                <td>
                                    <asp:TextBox ID="txtCancelationsPrinterCopies" runat="server" />
                                    <uc:wucNumericUpDown ID="wucNumericUpDown2" runat="server" ControlToUpdate="txtCancelationsPrinterCopies" MinimumValue="0" MaximumValue="255" />
                                    <asp:RequiredFieldValidator ID="rfvCancelationsPrinterCopies" runat="server" ControlToValidate="txtCancelationsPrinterCopies" Display="Dynamic" Text="*" />
                                    <asp:RangeValidator ID="rvCancelationsPrinterCopies" runat="server" ControlToValidate="txtCancelationsPrinterCopies" Type="Integer" MinimumValue="0" MaximumValue="255" Display="Dynamic" Text="*" />
                                </td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblFromTableNumber" runat="server" Text="|PreparationCenterFromTableNumber" /></td>
                                <td>
                                    <asp:TextBox ID="txtFromTableNumber" runat="server" />
                                    <asp:RangeValidator ID="rvFromTableNumber" runat="server" ControlToValidate="txtFromTableNumber" Type="Integer" MinimumValue="0" MaximumValue="99999" Display="Dynamic" Text="*" />
                                </td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblToTableNumber" runat="server" Text="|PreparationCenterToTableNumber" /></td>
                                <td>
                                    <asp:TextBox ID="txtToTableNumber" runat="server" />
                                    <asp:RangeValidator ID="rvToTableNumber" runat="server" ControlToValidate="txtToTableNumber" Type="Integer" MinimumValue="0" MaximumValue="99999" Display="Dynamic" Text="*" />
                                </td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblRequestPrintType" runat="server" Text="|PreparationCenterRequestPrintType" /></td>
                                <td><asp:DropDownList ID="ddlRequestPrintType" runat="server" /></td>
                            </tr>
                        </table>
                    </asp:View>
                    <asp:View ID="View2" runat="server">
                        <asp:UpdatePanel ID="UpdatePanel2" runat="server" UpdateMode="Conditional">
                            <ContentTemplate>
                                <uc:wucTabView ID="wucMonitor" runat="server" />
                                <asp:MultiView ID="MVMonitor" runat="server" ActiveViewIndex="0">
                                    <asp:View ID="View3" runat="server">
                                        <table>
                                            <tr>
                                                <td><asp:Label ID="lblMonitorColumnsNumber" runat="server" Text="|PreparationCenterMonitorColumnsNumber" /></td>
                                                <td><asp:DropDownList ID="ddlMonitorColumnsNumber" runat="server" /></td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblMonitorShowTotals" runat="server" Text="|PreparationCenterMonitorShowTotals" /></td>
                                                <td><asp:CheckBox ID="cbMonitorShowTotals" runat="server" /></td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblMonitorSoundType" runat="server" Text="|PreparationCenterMonitorSoundType" /></td>
                                                <td><asp:DropDownList ID="ddlMonitorSoundType" runat="server" /></td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblMonitorSortType" runat="server" Text="|PreparationCenterMonitorSortType" /></td>
                                                <td><asp:DropDownList ID="ddlMonitorSortType" runat="server" /></td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblMonitorShowOrdersTimer" runat="server" Text="|PreparationCenterMonitorShowOrdersTimer" /></td>
                                                <td><asp:CheckBox ID="cbMonitorShowOrdersTimer" runat="server" /></td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblMonitorShowPax" runat="server" Text="|PreparationCenterMonitorShowPax" /></td>
                                                <td><asp:CheckBox ID="cbMonitorShowPax" runat="server" /></td>
                                            </tr>
                                        </table>
                                    </asp:View>
                                    <asp:View ID="View4" runat="server">
                                        <table>
                                            <tr>
                                                <td><asp:Label ID="lblMonitorSameOrderSeconds" runat="server" Text="|PreparationCenterMonitorSameOrderSeconds" /></td>
                                                <td>
                                                    <asp:TextBox ID="txtMonitorSameOrderSeconds" runat="server" MaxLength="5" />
                                                    <asp:RegularExpressionValidator ID="revMonitorSameOrderSeconds" runat="server" ControlToValidate="txtMonitorSameOrderSeconds" ValidationExpression="^[0-5][0-9]:[0-5][0-9]$" Display="Dynamic" Text="*" />
                                                    <asp:Label ID="lblMonitorSameOrderSecondsInfo" runat="server" Text="mm:ss" />
                                                </td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblMonitorInterval1Seconds" runat="server" Text="|PreparationCenterMonitorInterval1Seconds" /></td>
                                                <td>
                                                    <asp:TextBox ID="txtMonitorInterval1Seconds" runat="server" MaxLength="5" />
                                                    <asp:RegularExpressionValidator ID="revMonitorInterval1Seconds" runat="server" ControlToValidate="txtMonitorInterval1Seconds" ValidationExpression="^[0-5][0-9]:[0-5][0-9]$" Display="Dynamic" Text="*" />
                                                    <asp:Label ID="lblMonitorInterval1SecondsInfo" runat="server" Text="mm:ss" />
                                                </td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblMonitorInterval2Seconds" runat="server" Text="|PreparationCenterMonitorInterval2Seconds" /></td>
                                                <td>
                                                    <asp:TextBox ID="txtMonitorInterval2Seconds" runat="server" MaxLength="5" />
                                                    <asp:RegularExpressionValidator ID="revMonitorInterval2Seconds" runat="server" ControlToValidate="txtMonitorInterval2Seconds" ValidationExpression="^[0-5][0-9]:[0-5][0-9]$" Display="Dynamic" Text="*" />
                                                    <asp:Label ID="lblMonitorInterval2SecondsInfo" runat="server" Text="mm:ss" />
                                                </td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblMonitorInterval3Seconds" runat="server" Text="|PreparationCenterMonitorInterval3Seconds" /></td>
                                                <td>
                                                    <asp:TextBox ID="txtMonitorInterval3Seconds" runat="server" MaxLength="5" />
                                                    <asp:RegularExpressionValidator ID="revMonitorInterval3Seconds" runat="server" ControlToValidate="txtMonitorInterval3Seconds" ValidationExpression="^[0-5][0-9]:[0-5][0-9]$" Display="Dynamic" Text="*" />
                                                    <asp:Label ID="lblMonitorInterval3SecondsInfo" runat="server" Text="mm:ss" />
                                                </td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblMonitorInterval4Seconds" runat="server" Text="|PreparationCenterMonitorInterval4Seconds" /></td>
                                                <td>
                                                    <asp:TextBox ID="txtMonitorInterval4Seconds" runat="server" MaxLength="5" />
                                                    <asp:RegularExpressionValidator ID="revMonitorInterval4Seconds" runat="server" ControlToValidate="txtMonitorInterval4Seconds" ValidationExpression="^([01][0-9]|2[0-3]):[0-5][0-9]$" Display="Dynamic" Text="*" />
                                                    <asp:Label ID="lblMonitorInterval4SecondsInfo" runat="server" Text="hh:mm" />
                                                </td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblMonitorIntervalCancelledSeconds" runat="server" Text="|PreparationCenterMonitorIntervalCancelledSeconds" /></td>
                                                <td>
                                                    <asp:TextBox ID="txtMonitorIntervalCancelledSeconds" runat="server" MaxLength="5" />
                                                    <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtMonitorIntervalCancelledSeconds" ValidationExpression="^([01][0-9]|2[0-3]):[0-5][0-9]$" Display="Dynamic" Text="*" />
                                                    <asp:Label ID="lblMonitorIntervalCancelledSecondsInfo" runat="server" Text="hh:mm" />
                                                </td>
                                            </tr>
                                        </table>
                                    </asp:View>
                                    <asp:View ID="View5" runat="server">
                                        <table>
                                            <tr>
                                                <td><asp:Label ID="lblMonitorShowExitButton" runat="server" Text="|PreparationCenterMonitorShowExitButton" /></td>
                                                <td><asp:CheckBox ID="cbMonitorShowExitButton" runat="server" /></td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblMonitorShowMaximizeMinimizeButton" runat="server" Text="|PreparationCenterMonitorShowMaximizeMinimizeButton" /></td>
                                                <td><asp:CheckBox ID="cbMonitorShowMaximizeMinimizeButton" runat="server" /></td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblMonitorShowUndoButton" runat="server" Text="|PreparationCenterMonitorShowUndoButton" /></td>
                                                <td><asp:CheckBox ID="cbMonitorShowUndoButton" runat="server" /></td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblMonitorShowCleanButton" runat="server" Text="|PreparationCenterMonitorShowCleanButton" /></td>
                                                <td><asp:CheckBox ID="cbMonitorShowCleanButton" runat="server" /></td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblMonitorShowPrepareButton" runat="server" Text="|PreparationCenterMonitorShowPrepareButton" /></td>
                                                <td><asp:CheckBox ID="cbMonitorShowPrepareButton" runat="server" /></td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblMonitorShowReadyButton" runat="server" Text="|PreparationCenterMonitorShowReadyButton" /></td>
                                                <td><asp:CheckBox ID="cbMonitorShowReadyButton" runat="server" /></td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblMonitorShowDoneButton" runat="server" Text="|PreparationCenterMonitorShowDoneButton" /></td>
                                                <td><asp:CheckBox ID="cbMonitorShowDoneButton" runat="server" /></td>
                                            </tr>
                                        </table>
                                    </asp:View>
                                </asp:MultiView>
                            </ContentTemplate>
                        </asp:UpdatePanel>
                    </asp:View>
                </asp:MultiView>
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdatePanel ID="UpdatePanel3" runat="server">
            <ContentTemplate>
                <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
                <div class="cButtons">
                    <uc:wucButton ID="wucButtonArticles" Text="|PreparationCenterButtonArticles" runat="server" />
                    <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
                    <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" />
                </div>
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
