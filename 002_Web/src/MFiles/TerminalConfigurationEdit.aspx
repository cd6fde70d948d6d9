<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.TerminalConfigurationEdit" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucHelpList.ascx" TagName="wucHelpList" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucNumericUpDown.ascx" TagName="wucNumericUpDown" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucTabView.ascx" TagName="wucTabView" TagPrefix="uc" %>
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
                <td><asp:Label ID="lblIsActive" runat="server" Text="|TerminalConfigurationIsActive" /></td>
                <td><asp:CheckBox ID="cbIsActive" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblCode" runat="server" Text="|TerminalConfigurationCode" /></td>
                <td>
                    <asp:TextBox ID="txtCode" runat="server" />
                    <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtCode" Display="Dynamic" Text="*" />
                    <asp:RangeValidator ID="RangeValidator1" runat="server" ControlToValidate="txtCode" Type="Integer" MinimumValue="1" MaximumValue="2147483647" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblDesignation" runat="server" Text="|TerminalConfigurationDesignation" /></td>
                <td>
                    <asp:TextBox ID="txtDesignation" runat="server" MaxLength="50" />
                    <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtDesignation" Display="Dynamic" Text="*" />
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
                                <td><asp:Label ID="lblServiceZoneCode" runat="server" Text="|TerminalConfigurationServiceZoneCode" /></td>
                                <td>
                                    <asp:TextBox ID="txtServiceZoneCode" runat="server" />
                                    <uc:wucHelpList ID="wucHLServiceZoneCode" runat="server" HelpWindowID="fileServiceZones" UpdateTextbox="txtServiceZoneCode" UpdateField="Code" />
                                    <asp:RequiredFieldValidator ID="rfvServiceZoneCode" runat="server" ControlToValidate="txtServiceZoneCode" Display="Dynamic" Text="*" />
                                    <asp:CompareValidator ID="CompareValidator4" runat="server" ControlToValidate="txtServiceZoneCode" Operator="DataTypeCheck" Type="Integer" Display="Dynamic" Text="*" />
                                    <asp:Label ID="lblServiceZoneDesignation" runat="server" />
                                </td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblPriceType" runat="server" Text="|TerminalConfigurationPriceType" /></td>
                                <td><asp:DropDownList ID="ddlPriceType" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblAskEntity0Data" runat="server" Text="|TerminalConfigurationAskEntity0Data" /></td>
                                <td><asp:CheckBox ID="cbAskEntity0Data" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblDefaultZoomReports" runat="server" Text="|TerminalConfigurationDefaultZoomReports" /></td>
                                <td>
                                    <asp:TextBox ID="txtDefaultZoomReports" runat="server" />
                                    <uc:wucNumericUpDown ID="wucNumericUpDown1" runat="server" ControlToUpdate="txtDefaultZoomReports" MinimumValue="0" MaximumValue="32767" />
                                    <asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="txtDefaultZoomReports" Display="Dynamic" Text="*" />
                                    <asp:RangeValidator ID="RangeValidator2" runat="server" ControlToValidate="txtDefaultZoomReports" Type="Integer" MinimumValue="0" MaximumValue="32767" Display="Dynamic" Text="*" />
                                </td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblOpenReportsMaximized" runat="server" Text="|TerminalConfigurationOpenReportsMaximized" /></td>
                                <td><asp:CheckBox ID="cbOpenReportsMaximized" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblDefaultOptionAfterLogin" runat="server" Text="|TerminalConfigurationDefaultOptionAfterLogin" /></td>
                                <td><asp:DropDownList ID="ddlDefaultOptionAfterLogin" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlDefaultOptionAfterLogin_SelectedIndexChanged" /></td>
                            </tr>
                            <tr id="TRPreparationCenterMonitor" runat="server">
                                <td><asp:Label ID="lblPreparationCenterMonitor" runat="server" Text="|TerminalConfigurationPreparationCenter" /></td>
                                <td><asp:DropDownList ID="ddlPreparationCenterMonitor" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblVisualInterface" runat="server" Text="|TerminalConfigurationVisualInterface" /></td>
                                <td><asp:DropDownList ID="ddlVisualInterface" runat="server" /></td>
                            </tr>
                            <tr id="TREndOfDayType" runat="server">
                                <td><asp:Label ID="lblEndOfDayType" runat="server" Text="|TerminalConfigurationEndOfDayType" /></td>
                                <td><asp:DropDownList ID="ddlEndOfDayType" runat="server" /></td>
                            </tr>
                        </table>
                    </asp:View>
                    <asp:View ID="View2" runat="server">
                        <table>
                            <tr>
                                <td><asp:Label ID="lblRetailAskForTaxesFees" runat="server" Text="|TerminalConfigurationRetailAskForTaxesFees" /></td>
                                <td><asp:CheckBox ID="cbRetailAskForTaxesFees" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblRetailAskForUnitPrice" runat="server" Text="|TerminalConfigurationRetailAskForUnitPrice" /></td>
                                <td><asp:CheckBox ID="cbRetailAskForUnitPrice" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblRetailAskForQuantity" runat="server" Text="|TerminalConfigurationRetailAskForQuantity" /></td>
                                <td><asp:CheckBox ID="cbRetailAskForQuantity" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblRetailAskForDiscounts" runat="server" Text="|TerminalConfigurationRetailAskForDiscounts" /></td>
                                <td><asp:CheckBox ID="cbRetailAskForDiscounts" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblRetailAskForTotalPrice" runat="server" Text="|TerminalConfigurationRetailAskForTotalPrice" /></td>
                                <td><asp:CheckBox ID="cbRetailAskForTotalPrice" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblDefaultZoomRetailDocuments" runat="server" Text="|TerminalConfigurationDefaultZoomRetailDocuments" /></td>
                                <td>
                                    <asp:TextBox ID="txtDefaultZoomRetailDocuments" runat="server" />
                                    <uc:wucNumericUpDown ID="wucNumericUpDown2" runat="server" ControlToUpdate="txtDefaultZoomRetailDocuments" MinimumValue="0" MaximumValue="32767" />
                                    <asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="txtDefaultZoomRetailDocuments" Display="Dynamic" Text="*" />
                                    <asp:RangeValidator ID="RangeValidator3" runat="server" ControlToValidate="txtDefaultZoomRetailDocuments" Type="Integer" MinimumValue="0" MaximumValue="32767" Display="Dynamic" Text="*" />
                                </td>
                            </tr>
                        </table>
                    </asp:View>
                    <asp:View ID="View3" runat="server">
                        <table>
                            <tr>
                                <td><asp:Label ID="lblDefaultZoomPOSDocuments" runat="server" Text="|TerminalConfigurationDefaultZoomPOSDocuments" /></td>
                                <td>
                                    <asp:TextBox ID="txtDefaultZoomPOSDocuments" runat="server" />
                                    <uc:wucNumericUpDown ID="wucNumericUpDown3" runat="server" ControlToUpdate="txtDefaultZoomPOSDocuments" MinimumValue="0" MaximumValue="32767" />
                                    <asp:RequiredFieldValidator ID="RequiredFieldValidator7" runat="server" ControlToValidate="txtDefaultZoomPOSDocuments" Display="Dynamic" Text="*" />
                                    <asp:RangeValidator ID="RangeValidator4" runat="server" ControlToValidate="txtDefaultZoomPOSDocuments" Type="Integer" MinimumValue="0" MaximumValue="32767" Display="Dynamic" Text="*" />
                                </td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblPOSCursonOn" runat="server" Text="|TerminalConfigurationPOSCursonOn" /></td>
                                <td><asp:CheckBox ID="cbPOSCursonOn" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblPOSAskForLoginAfterTransaction" runat="server" Text="|TerminalConfigurationPOSAskForLoginAfterTransaction" /></td>
                                <td><asp:CheckBox ID="cbPOSAskForLoginAfterTransaction" runat="server" /></td>
                            </tr>
                            <tr id="TRPOSCashDrawerFundType" runat="server">
                                <td><asp:Label ID="lblPOSCashDrawerFundType" runat="server" Text="|TerminalConfigurationPOSCashDrawerFundType" /></td>
                                <td><asp:DropDownList ID="ddlPOSCashdrawerFundType" runat="server"><asp:ListItem Value="0" Text="|TerminalConfigurationPOSCashDrawerFundTypeAutomaticDaily" /><asp:ListItem Value="1" Text="|TerminalConfigurationPOSCashDrawerFundTypeManualDaily" /></asp:DropDownList></td>
                            </tr>
                            <tr id="TRPOSCashDrawerFundValue" runat="server">
                                <td><asp:Label ID="lblPOSCashDrawerFundValue" runat="server" Text="|TerminalConfigurationPOSCashDrawerFundValue" /></td>
                                <td>
                                    <asp:TextBox ID="txtPOSCashDrawerFundValue" runat="server" />
                                    <asp:RequiredFieldValidator ID="RequiredFieldValidator9" runat="server" ControlToValidate="txtPOSCashDrawerFundValue" Display="Dynamic" Text="*" />
                                    <asp:RegularExpressionValidator ID="revPOSCashDrawerFundValue" runat="server" ControlToValidate="txtPOSCashDrawerFundValue" Display="Dynamic" Text="*" />
                                </td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblPOSTurnOverLimit" runat="server" Text="|TerminalConfigurationPOSTurnOverLimit" /></td>
                                <td>
                                    <asp:TextBox ID="txtPOSTurnOverLimit" runat="server" />
                                    <asp:RequiredFieldValidator ID="RequiredFieldValidator8" runat="server" ControlToValidate="txtPOSTurnOverLimit" Display="Dynamic" Text="*" />
                                    <asp:RegularExpressionValidator ID="revPOSTurnOverLimit" runat="server" ControlToValidate="txtPOSTurnOverLimit" Display="Dynamic" Text="*" />
                                </td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblPOSTimeToDisplayExchange" runat="server" Text="|TerminalConfigurationPOSTimeToDisplayExchange" /></td>
                                <td>
                                    <asp:TextBox ID="txtPOSTimeToDisplayExchange" runat="server" />
                                    <uc:wucNumericUpDown ID="wucNumericUpDown4" runat="server" ControlToUpdate="txtPOSTimeToDisplayExchange" MinimumValue="0" MaximumValue="32767" />
                                    <asp:RequiredFieldValidator ID="RequiredFieldValidator10" runat="server" ControlToValidate="txtPOSTimeToDisplayExchange" Display="Dynamic" Text="*" />
                                    <asp:RangeValidator ID="RangeValidator5" runat="server" ControlToValidate="txtPOSTimeToDisplayExchange" Type="Integer" MinimumValue="0" MaximumValue="32767" Display="Dynamic" Text="*" />
                                </td>
                            </tr>
                        </table>
                    </asp:View>
                    <asp:View ID="View4" runat="server">
                        <asp:UpdatePanel ID="UpdatePanel2" runat="server" UpdateMode="Conditional">
                            <ContentTemplate>
                                <uc:wucTabView ID="wucTVPeripheral" runat="server" />
                                <asp:MultiView ID="MVPeripheral" runat="server" ActiveViewIndex="0">
                                    <asp:View ID="View8" runat="server">
                                        <asp:UpdatePanel ID="UpdatePanel4" runat="server" UpdateMode="Conditional">
                                            <ContentTemplate>
                                                <uc:wucTabView ID="wucTVPrinters" runat="server" />
                                                <asp:MultiView ID="MVPrinters" runat="server" ActiveViewIndex="0">
                                                    <asp:View ID="View11" runat="server">
                                                        <table>
                                                            <tr>
                                                                <td><asp:Label ID="lblPrinterRetailDocuments" runat="server" Text="|TerminalConfigurationPrinterRetailDocuments" /></td>
                                                                <td><asp:DropDownList ID="ddlPrinterRetailDocuments" runat="server" /></td>
                                                            </tr>
                                                            <tr>
                                                                <td><asp:Label ID="lblPrinterSupplierDocuments" runat="server" Text="|TerminalConfigurationPrinterSupplierDocuments" /></td>
                                                                <td><asp:DropDownList ID="ddlPrinterSupplierDocuments" runat="server" /></td>
                                                            </tr>
                                                            <tr>
                                                                <td><asp:Label ID="lblPrinterReports" runat="server" Text="|TerminalConfigurationPrinterReports" /></td>
                                                                <td><asp:DropDownList ID="ddlPrinterReports" runat="server" /></td>
                                                            </tr>
                                                        </table>
                                                    </asp:View>
                                                    <asp:View ID="View12" runat="server">
                                                        <table>
                                                            <tr>
                                                                <td><asp:Label ID="lblPrinterPOSConnectionType" runat="server" Text="|TerminalConfigurationPrinterPOSConnectionType" /></td>
                                                                <td><asp:DropDownList ID="ddlPrinterPOSConnectionType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlPrinterPOSConnectionType_SelectedIndexChanged" /></td>
                                                            </tr>
                                                            <tr id="TRPrinterPOSProcessedBy" runat="server">
                                                                <td><asp:Label ID="lblPrinterPOSProcessedBy" runat="server" Text="|TerminalConfigurationPrinterPOSProcessedBy" /></td>
                                                                <td><asp:DropDownList ID="ddlPrinterPOSProcessedBy" runat="server" /></td>
                                                            </tr>
                                                            <tr id="TRPrinterPOSAddress" runat="server">
                                                                <td><asp:Label ID="lblPrinterPOSAddress" runat="server" Text="|TerminalConfigurationPrinterPOSRemoteAddress" /></td>
                                                                <td><asp:TextBox ID="txtPrinterPOSAddress" runat="server" /></td>
                                                                <td id="TRPrinterPOSAddressPort" runat="server">
                                                                    <asp:Label ID="lblPrinterPOSAddressPort" runat="server" Text="|TerminalConfigurationPrinterPOSRemoteAddressPort" />
                                                                    <asp:TextBox ID="txtPrinterPOSAddressPort" runat="server" />
                                                                    <asp:RangeValidator ID="rvPrinterPOSAddressPort" runat="server" ControlToValidate="txtPrinterPOSAddressPort" Type="Integer" MinimumValue="1" MaximumValue="65535" Display="Dynamic" Text="*" />
                                                                    <asp:ImageButton ID="ibPrinterPOSCheckRemote" runat="server" CausesValidation="false" OnClick="ibPrinterPOSCheckRemote_Click" />
                                                                </td>
                                                            </tr>
                                                            <tr>
                                                                <td><asp:Label ID="lblPrinterPOS" runat="server" Text="|TerminalConfigurationPrinterPOS" /></td>
                                                                <td colspan="2">
                                                                    <asp:DropDownList ID="ddlPrinterPOS" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlPrinterPOS_SelectedIndexChanged" />
                                                                    <asp:ImageButton ID="ibPrinterPOSConfigurations" runat="server" CausesValidation="false" OnClick="ibPrinterPOSConfigurations_Click" />
                                                                    <asp:ImageButton ID="ibRefreshPrinters" runat="server" CausesValidation="false" OnClick="ibRefreshPrinters_Click" />
                                                                </td>
                                                            </tr>
                                                            <tr id="TRPrinterRedirected" runat="server">
                                                                <td><asp:Label ID="lblPrinterRedirected" runat="server" Text="|TerminalConfigurationPOSPrinterRedirected" /></td>
                                                                <td colspan="2">
                                                                    <asp:TextBox ID="txtPrinterRedirectedTo" runat="server" Enabled="false" />
                                                                    <uc:wucButton ID="wucButtonRemovePrinterRedirection" Text="|PreparationCenterButtonRemovePrinterRedirection" runat="server" />
                                                                </td>
                                                            </tr>
                                                        </table>
                                                    </asp:View>
                                                    <asp:View ID="View13" runat="server">
                                                        <table>
                                                            <tr id="TRPrinterLabelsConnectionType" runat="server">
                                                                <td><asp:Label ID="lblPrinterLabelsConnectionType" runat="server" Text="|TerminalConfigurationPrinterLabelsConnectionType" /></td>
                                                                <td><asp:DropDownList ID="ddlPrinterLabelsConnectionType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlPrinterLabelsConnectionType_SelectedIndexChanged" /></td>
                                                            </tr>
                                                            <tr id="TRPrinterLabelsAddress" runat="server">
                                                                <td><asp:Label ID="lblPrinterLabelsAddress" runat="server" Text="|TerminalConfigurationPrinterLabelsRemoteAddress" /></td>
                                                                <td><asp:TextBox ID="txtPrinterLabelsAddress" runat="server" /></td>
                                                                <td id="TRPrinterLabelsAddressPort" runat="server">
                                                                    <asp:Label ID="lblPrinterLabelsAddressPort" runat="server" Text="|TerminalConfigurationPrinterLabelsRemoteAddressPort" />
                                                                    <asp:TextBox ID="txtPrinterLabelsAddressPort" runat="server" />
                                                                    <asp:RangeValidator ID="rvPrinterLabelsAddressPort" runat="server" ControlToValidate="txtPrinterLabelsAddressPort" Type="Integer" MinimumValue="1" MaximumValue="65535" Display="Dynamic" Text="*" />
                                                                    <asp:ImageButton ID="ibPrinterLabelsCheckRemote" runat="server" CausesValidation="false" OnClick="ibPrinterLabelsCheckRemote_Click" />
                                                                </td>
                                                            </tr>
                                                            <tr id="TRPrinterLabels" runat="server">
                                                                <td><asp:Label ID="lblPrinterLabels" runat="server" Text="|TerminalConfigurationPrinterLabels" /></td>
                                                                <td colspan="2">
                                                                    <asp:DropDownList ID="ddlPrinterLabels" runat="server" OnSelectedIndexChanged="ddlPrinterLabels_SelectedIndexChanged" />
                                                                    <asp:ImageButton ID="ibRefreshPrinterLabels" runat="server" CausesValidation="false" OnClick="ibRefreshPrinterLabels_Click" />
                                                                </td>
                                                            </tr>
                                                            <tr id="TRPrinterLabelsBarCodeType" runat="server">
                                                                <td><asp:Label ID="lblPrinterLabelsBarCodeType" runat="server" Text="|TerminalConfigurationPrinterLabelsBarCodeType" /></td>
                                                                <td colspan="2"><asp:DropDownList ID="ddlPrinterLabelsBarCodeType" runat="server" /></td>
                                                            </tr>
                                                            <tr id="TRPrinterLabelsDefaultTemplate" runat="server">
                                                                <td><asp:Label ID="lblPrinterLabelsDefaultTemplate" runat="server" Text="|TerminalConfigurationPrinterLabelsDefaultTemplate" /></td>
                                                                <td colspan="2"><asp:DropDownList ID="ddlPrinterLabelsDefaultTemplate" runat="server" /></td>
                                                            </tr>
                                                        </table>
                                                    </asp:View>
                                                </asp:MultiView>
                                            </ContentTemplate>
                                        </asp:UpdatePanel>
                                        <div class="cButtons">
                                            <uc:wucButton ID="wucButtonDocumentTypes" Text="|TerminalConfigurationButtonDocumentTypes" runat="server" />
                                        </div>
                                    </asp:View>
                                    <asp:View ID="View5" runat="server">
                                        <asp:UpdatePanel ID="UpdatePanel3" runat="server" UpdateMode="Conditional">
                                            <ContentTemplate>
                                                <uc:wucTabView ID="wucTVPoleDisplay" runat="server" />
                                                <asp:MultiView ID="MVPoleDisplay" runat="server" ActiveViewIndex="0">
                                                    <asp:View ID="View9" runat="server">
                                                        <table>
                                                            <tr>
                                                                <td><asp:Label ID="lblPoleDisplay" runat="server" Text="|TerminalConfigurationPoleDisplay" /></td>
                                                                <td colspan="2"><asp:DropDownList ID="ddlPoleDisplay" runat="server" /></td>
                                                            </tr>
                                                            <tr>
                                                                <td><asp:Label ID="lblPoleDisplayConnectionType" runat="server" Text="|TerminalConfigurationPoleDisplayConnectionType" /></td>
                                                                <td colspan="2"><asp:DropDownList ID="ddlPoleDisplayConnectionType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlPoleDisplayConnectionType_SelectedIndexChanged" /></td>
                                                            </tr>
                                                            <tr id="TRPoleDisplayAddress" runat="server">
                                                                <td><asp:Label ID="lblPoleDisplayAddress" runat="server" Text="|TerminalConfigurationPoleDisplayAddress" /></td>
                                                                <td><asp:TextBox ID="txtPoleDisplayAddress" runat="server" /></td>
                                                                <td>
                                                                    <asp:Label ID="lblPoleDisplayAddressPort" runat="server" Text="|TerminalConfigurationPoleDisplayAddressPort" />
                                                                    <asp:TextBox ID="txtPoleDisplayAddressPort" runat="server" />
                                                                    <asp:RangeValidator ID="rvPoleDisplayAddressPort" runat="server" ControlToValidate="txtPoleDisplayAddressPort" Type="Integer" MinimumValue="1" MaximumValue="65535" Display="Dynamic" Text="*" />
                                                                    <asp:ImageButton ID="ibPoleDisplayCheckRemote" runat="server" CausesValidation="false" OnClick="ibPoleDisplayCheckRemote_Click" />
                                                                </td>
                                                            </tr>
                                                            <tr>
                                                                <td><asp:Label ID="lblPoleDisplaySerialPortName" runat="server" Text="|TerminalConfigurationPoleDisplaySerialPortName" /></td>
                                                                <td colspan="2">
                                                                    <asp:DropDownList ID="ddlPoleDisplaySerialPortName" runat="server"><asp:ListItem Value="COM1" Text="COM1" /><asp:ListItem Value="COM2" Text="COM2" /><asp:ListItem Value="COM3" Text="COM3" /><asp:ListItem Value="COM4" Text="COM4" /><asp:ListItem Value="COM5" Text="COM5" /><asp:ListItem Value="COM6" Text="COM6" /><asp:ListItem Value="COM7" Text="COM7" /><asp:ListItem Value="COM8" Text="COM8" /><asp:ListItem Value="COM9" Text="COM9" /></asp:DropDownList>
                                                                    <asp:DropDownList ID="ddlPoleDisplaySerialPortBaudRate" runat="server"><asp:ListItem Value="1200" Text="1200" /><asp:ListItem Value="2400" Text="2400" /><asp:ListItem Value="4800" Text="4800" /><asp:ListItem Value="9600" Text="9600" /><asp:ListItem Value="19200" Text="19200" /><asp:ListItem Value="38400" Text="38400" /><asp:ListItem Value="57600" Text="57600" /><asp:ListItem Value="115200" Text="115200" /></asp:DropDownList>
                                                                    <asp:DropDownList ID="ddlPoleDisplaySerialPortParity" runat="server"><asp:ListItem Value="0" Text="|SerialPortParityNone" /><asp:ListItem Value="1" Text="|SerialPortParityOdd" /><asp:ListItem Value="2" Text="|SerialPortParityEven" /><asp:ListItem Value="3" Text="|SerialPortParityMark" /><asp:ListItem Value="4" Text="|SerialPortParitySpace" /></asp:DropDownList>
                                                                    <asp:DropDownList ID="ddlPoleDisplaySerialPortDataBits" runat="server"><asp:ListItem Value="5" Text="5" /><asp:ListItem Value="6" Text="6" /><asp:ListItem Value="7" Text="7" /><asp:ListItem Value="8" Text="8" /></asp:DropDownList>
                                                                    <asp:DropDownList ID="ddlPoleDisplaySerialPortStopBits" runat="server"><asp:ListItem Value="0" Text="|SerialPortStopBitsNone" /><asp:ListItem Value="1" Text="|SerialPortStopBitsOne" /><asp:ListItem Value="2" Text="|SerialPortStopBitsTwo" /><asp:ListItem Value="3" Text="|SerialPortStopBitsOnePointFive" /></asp:DropDownList>
                                                                </td>
                                                            </tr>
                                                        </table>
                                                    </asp:View>
                                                    <asp:View ID="View10" runat="server">
                                                        <table>
                                                            <tr>
                                                                <td><asp:Label ID="lblPoleDisplayMessageArticleValueType" runat="server" Text="|TerminalConfigurationPoleDisplayMessageArticleValueType" /></td>
                                                                <td><asp:DropDownList ID="ddlPoleDisplayMessageArticleValueType" runat="server"><asp:ListItem Value="0" Text="|PoleDisplayMessageArticleValueTypeQtdUnitary" /><asp:ListItem Value="1" Text="|PoleDisplayMessageArticleValueTypeArticleTotal" /></asp:DropDownList></td>
                                                            </tr>
                                                            <tr>
                                                                <td><asp:Label ID="lblPoleDisplayMessageClosedLine1" runat="server" Text="|TerminalConfigurationPoleDisplayMessageClosedLine1" /></td>
                                                                <td><asp:TextBox ID="txtPoleDisplayMessageClosedLine1" runat="server" /></td>
                                                            </tr>
                                                            <tr>
                                                                <td><asp:Label ID="lblPoleDisplayMessageClosedLine2" runat="server" Text="|TerminalConfigurationPoleDisplayMessageClosedLine2" /></td>
                                                                <td><asp:TextBox ID="txtPoleDisplayMessageClosedLine2" runat="server" /></td>
                                                            </tr>
                                                            <tr>
                                                                <td><asp:Label ID="lblPoleDisplayMessageNextCustomerLine1" runat="server" Text="|TerminalConfigurationPoleDisplayMessageNextCustomerLine1" /></td>
                                                                <td><asp:TextBox ID="txtPoleDisplayMessageNextCustomerLine1" runat="server" /></td>
                                                            </tr>
                                                            <tr>
                                                                <td><asp:Label ID="lblPoleDisplayMessageNextCustomerLine2" runat="server" Text="|TerminalConfigurationPoleDisplayMessageNextCustomerLine2" /></td>
                                                                <td><asp:TextBox ID="txtPoleDisplayMessageNextCustomerLine2" runat="server" /></td>
                                                            </tr>
                                                            <tr>
                                                                <td><asp:Label ID="lblPoleDisplayMessageItems" runat="server" Text="|TerminalConfigurationPoleDisplayMessageItems" /></td>
                                                                <td><asp:TextBox ID="txtPoleDisplayMessageItems" runat="server" /></td>
                                                            </tr>
                                                            <tr>
                                                                <td><asp:Label ID="lblPoleDisplayMessageTotal" runat="server" Text="|TerminalConfigurationPoleDisplayMessageTotal" /></td>
                                                                <td><asp:TextBox ID="txtPoleDisplayMessageTotal" runat="server" /></td>
                                                            </tr>
                                                        </table>
                                                    </asp:View>
                                                </asp:MultiView>
                                            </ContentTemplate>
                                        </asp:UpdatePanel>
                                    </asp:View>
                                    <asp:View ID="View6" runat="server">
                                        <table>
                                            <tr>
                                                <td><asp:Label ID="lblCashDrawer" runat="server" Text="|TerminalConfigurationCashDrawer" /></td>
                                                <td colspan="2"><asp:DropDownList ID="ddlCashDrawer" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlCashDrawer_SelectedIndexChanged" /></td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblCashDrawerConnectionType" runat="server" Text="|TerminalConfigurationCashDrawerConnectionType" /></td>
                                                <td colspan="2"><asp:DropDownList ID="ddlCashDrawerConnectionType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlCashDrawerConnectionType_SelectedIndexChanged" /></td>
                                            </tr>
                                            <tr id="TRCashDrawerAddress" runat="server">
                                                <td><asp:Label ID="lblCashDrawerAddress" runat="server" Text="|TerminalConfigurationCashDrawerAddress" /></td>
                                                <td><asp:TextBox ID="txtCashDrawerAddress" runat="server" /></td>
                                                <td>
                                                    <asp:Label ID="lblCashDrawerAddressPort" runat="server" Text="|TerminalConfigurationCashDrawerAddressPort" />
                                                    <asp:TextBox ID="txtCashDrawerAddressPort" runat="server" />
                                                    <asp:RangeValidator ID="rvCashDrawerAddressPort" runat="server" ControlToValidate="txtCashDrawerAddressPort" Type="Integer" MinimumValue="1" MaximumValue="65535" Display="Dynamic" Text="*" />
                                                    <asp:ImageButton ID="ibCashDrawerCheckRemote" runat="server" CausesValidation="false" OnClick="ibCashDrawerCheckRemote_Click" />
                                                </td>
                                            </tr>
                                            <tr id="TRCashDrawerSerialPort" runat="server">
                                                <td><asp:Label ID="lblCashDrawerSerialPortName" runat="server" Text="|TerminalConfigurationCashDrawerSerialPortName" /></td>
                                                <td colspan="2">
                                                    <asp:DropDownList ID="ddlCashDrawerSerialPortName" runat="server"><asp:ListItem Value="COM1" Text="COM1" /><asp:ListItem Value="COM2" Text="COM2" /><asp:ListItem Value="COM3" Text="COM3" /><asp:ListItem Value="COM4" Text="COM4" /><asp:ListItem Value="COM5" Text="COM5" /><asp:ListItem Value="COM6" Text="COM6" /><asp:ListItem Value="COM7" Text="COM7" /><asp:ListItem Value="COM8" Text="COM8" /><asp:ListItem Value="COM9" Text="COM9" /></asp:DropDownList>
                                                    <asp:DropDownList ID="ddlCashDrawerSerialPortBaudRate" runat="server"><asp:ListItem Value="1200" Text="1200" /><asp:ListItem Value="2400" Text="2400" /><asp:ListItem Value="4800" Text="4800" /><asp:ListItem Value="9600" Text="9600" /><asp:ListItem Value="19200" Text="19200" /><asp:ListItem Value="38400" Text="38400" /><asp:ListItem Value="57600" Text="57600" /><asp:ListItem Value="115200" Text="115200" /></asp:DropDownList>
                                                    <asp:DropDownList ID="ddlCashDrawerSerialPortParity" runat="server"><asp:ListItem Value="0" Text="|SerialPortParityNone" /><asp:ListItem Value="1" Text="|SerialPortParityOdd" /><asp:ListItem Value="2" Text="|SerialPortParityEven" /><asp:ListItem Value="3" Text="|SerialPortParityMark" /><asp:ListItem Value="4" Text="|SerialPortParitySpace" /></asp:DropDownList>
                                                    <asp:DropDownList ID="ddlCashDrawerSerialPortDataBits" runat="server"><asp:ListItem Value="5" Text="5" /><asp:ListItem Value="6" Text="6" /><asp:ListItem Value="7" Text="7" /><asp:ListItem Value="8" Text="8" /></asp:DropDownList>
                                                    <asp:DropDownList ID="ddlCashDrawerSerialPortStopBits" runat="server"><asp:ListItem Value="0" Text="|SerialPortStopBitsNone" /><asp:ListItem Value="1" Text="|SerialPortStopBitsOne" /><asp:ListItem Value="2" Text="|SerialPortStopBitsTwo" /><asp:ListItem Value="3" Text="|SerialPortStopBitsOnePointFive" /></asp:DropDownList>
                                                </td>
                                            </tr>
                                        </table>
                                    </asp:View>
                                    <asp:View ID="View7" runat="server">
                                        <table>
                                            <tr>
                                                <td><asp:Label ID="lblScale" runat="server" Text="|TerminalConfigurationScale" /></td>
                                                <td colspan="2"><asp:DropDownList ID="ddlScale" runat="server" /></td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblScaleConnectionType" runat="server" Text="|TerminalConfigurationScaleConnectionType" /></td>
                                                <td colspan="2"><asp:DropDownList ID="ddlScaleConnectionType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlScaleConnectionType_SelectedIndexChanged" /></td>
                                            </tr>
                                            <tr id="TRScaleAddress" runat="server">
                                                <td><asp:Label ID="lblScaleAddress" runat="server" Text="|TerminalConfigurationScaleAddress" /></td>
                                                <td><asp:TextBox ID="txtScaleAddress" runat="server" /></td>
                                                <td>
                                                    <asp:Label ID="lblScaleAddressPort" runat="server" Text="|TerminalConfigurationScaleAddressPort" />
                                                    <asp:TextBox ID="txtScaleAddressPort" runat="server" />
                                                    <asp:RangeValidator ID="rvScaleAddressPort" runat="server" ControlToValidate="txtScaleAddressPort" Type="Integer" MinimumValue="1" MaximumValue="65535" Display="Dynamic" Text="*" />
                                                    <asp:ImageButton ID="ibScaleCheckRemote" runat="server" CausesValidation="false" OnClick="ibScaleCheckRemote_Click" />
                                                </td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblScaleSerialPortName" runat="server" Text="|TerminalConfigurationScaleSerialPortName" /></td>
                                                <td colspan="2">
                                                    <asp:DropDownList ID="ddlScaleSerialPortName" runat="server"><asp:ListItem Value="COM1" Text="COM1" /><asp:ListItem Value="COM2" Text="COM2" /><asp:ListItem Value="COM3" Text="COM3" /><asp:ListItem Value="COM4" Text="COM4" /><asp:ListItem Value="COM5" Text="COM5" /><asp:ListItem Value="COM6" Text="COM6" /><asp:ListItem Value="COM7" Text="COM7" /><asp:ListItem Value="COM8" Text="COM8" /><asp:ListItem Value="COM9" Text="COM9" /></asp:DropDownList>
                                                    <asp:DropDownList ID="ddlScaleSerialPortBaudRate" runat="server"><asp:ListItem Value="1200" Text="1200" /><asp:ListItem Value="2400" Text="2400" /><asp:ListItem Value="4800" Text="4800" /><asp:ListItem Value="9600" Text="9600" /><asp:ListItem Value="19200" Text="19200" /><asp:ListItem Value="38400" Text="38400" /><asp:ListItem Value="57600" Text="57600" /><asp:ListItem Value="115200" Text="115200" /></asp:DropDownList>
                                                    <asp:DropDownList ID="ddlScaleSerialPortParity" runat="server"><asp:ListItem Value="0" Text="|SerialPortParityNone" /><asp:ListItem Value="1" Text="|SerialPortParityOdd" /><asp:ListItem Value="2" Text="|SerialPortParityEven" /><asp:ListItem Value="3" Text="|SerialPortParityMark" /><asp:ListItem Value="4" Text="|SerialPortParitySpace" /></asp:DropDownList>
                                                    <asp:DropDownList ID="ddlScaleSerialPortDataBits" runat="server"><asp:ListItem Value="5" Text="5" /><asp:ListItem Value="6" Text="6" /><asp:ListItem Value="7" Text="7" /><asp:ListItem Value="8" Text="8" /></asp:DropDownList>
                                                    <asp:DropDownList ID="ddlScaleSerialPortStopBits" runat="server"><asp:ListItem Value="0" Text="|SerialPortStopBitsNone" /><asp:ListItem Value="1" Text="|SerialPortStopBitsOne" /><asp:ListItem Value="2" Text="|SerialPortStopBitsTwo" /><asp:ListItem Value="3" Text="|SerialPortStopBitsOnePointFive" /></asp:DropDownList>
                                                </td>
                                            </tr>
                                            <tr id="TRTestScale" runat="server">
                                                <td colspan="3"><uc:wucButton ID="wucButtonTesteScale" Text="|TerminalConfigurationButtonTestScale" runat="server" /></td>
                                            </tr>
                                        </table>
                                    </asp:View>
                                    <asp:View ID="View14" runat="server">
                                        <table>
                                            <tr>
                                                <td><asp:Label ID="lblCashPaymentManagementSystemModelType" runat="server" Text="|TerminalConfigurationCashPaymentManagementSystemModelType" /></td>
                                                <td colspan="2"><asp:DropDownList ID="ddlCashPaymentManagementSystemModelType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlCashPaymentManagementSystemModelType_SelectedIndexChanged" /></td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblCashPaymentManagementSystemConnectionType" runat="server" Text="|TerminalConfigurationCashPaymentManagementSystemConnectionType" /></td>
                                                <td colspan="2"><asp:DropDownList ID="ddlCashPaymentManagementSystemConnectionType" runat="server" /></td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblCashPaymentManagementSystemAddress" runat="server" Text="|TerminalConfigurationCashPaymentManagementSystemAddress" /></td>
                                                <td><asp:TextBox ID="txtCashPaymentManagementSystemAddress" runat="server" /></td>
                                                <td>
                                                    <asp:Label ID="lblCashPaymentManagementSystemAddressPort" runat="server" Text="|TerminalConfigurationCashPaymentManagementSystemAddressPort" />
                                                    <asp:TextBox ID="txtCashPaymentManagementSystemAddressPort" runat="server" />
                                                    <asp:RangeValidator ID="rvCashPaymentManagementSystemAddressPort" runat="server" ControlToValidate="txtCashPaymentManagementSystemAddressPort" Type="Integer" MinimumValue="1" MaximumValue="65535" Display="Dynamic" Text="*" />
                                                    <asp:ImageButton ID="ibCashPaymentManagementSystemCheckRemote" runat="server" CausesValidation="false" OnClick="ibCashPaymentManagementSystemCheckRemote_Click" />
                                                </td>
                                            </tr>
                                            <tr id="TRCPMMSEndOfDayType" runat="server">
                                                <td><asp:Label ID="lblCashPaymentManagementSystemEndOfDayType" runat="server" Text="|TerminalConfigurationCashPaymentManagementSystemEndOfDayType" /></td>
                                                <td colspan="2"><asp:DropDownList ID="ddlCashPaymentManagementSystemEndOfDayType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlCashPaymentManagementSystemEndOfDayType_SelectedIndexChanged" /></td>
                                            </tr>
                                            <tr id="TRCashPaymentManagementSystemFundValue" runat="server">
                                                <td><asp:Label ID="lblCashPaymentManagementSystemFundValue" runat="server" Text="|TerminalConfigurationCashPaymentManagementSystemFundValue" /></td>
                                                <td colspan="2">
                                                    <asp:TextBox ID="txtCashPaymentManagementSystemFundValue" runat="server" />
                                                    <asp:RequiredFieldValidator ID="rfvCashPaymentManagementSystemFundValue" runat="server" ControlToValidate="txtCashPaymentManagementSystemFundValue" Display="Dynamic" Text="*" />
                                                    <asp:RegularExpressionValidator ID="revCashPaymentManagementSystemFundValue" runat="server" ControlToValidate="txtCashPaymentManagementSystemFundValue" Display="Dynamic" Text="*" />
                                                </td>
                                            </tr>
                                            <tr id="TRCashPaymentManagementSystemCashlogyOptions" runat="server">
                                                <td><asp:Label ID="lblCashPaymentManagementSystemCashlogyUseConnectorScreens" runat="server" Text="|CashPaymentManagementSystemCashlogyUseConnectorScreens" /></td>
                                                <td colspan="2"><asp:CheckBox ID="cbCashPaymentManagementSystemCashlogyUseConnectorScreens" runat="server" /></td>
                                            </tr>
                                        </table>
                                    </asp:View>
                                    <asp:View ID="View15" runat="server">
                                        <table>
                                            <tr>
                                                <td><asp:Label ID="lblCardPaymentTerminalModelType" runat="server" Text="|TerminalConfigurationCardPaymentTerminalModelType" /></td>
                                                <td colspan="2"><asp:DropDownList ID="ddlCardPaymentTerminalModelType" runat="server" /></td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblCardPaymentTerminalConnectionType" runat="server" Text="|TerminalConfigurationCardPaymentTerminalConnectionType" /></td>
                                                <td colspan="2"><asp:DropDownList ID="ddlCardPaymentTerminalConnectionType" runat="server" /></td>
                                            </tr>
                                            <tr>
                                                <td><asp:Label ID="lblCardPaymentTerminalAddress" runat="server" Text="|TerminalConfigurationCardPaymentTerminalAddress" /></td>
                                                <td><asp:TextBox ID="txtCardPaymentTerminalAddress" runat="server" /></td>
                                                <td>
                                                    <asp:Label ID="lblCardPaymentTerminalAddressPort" runat="server" Text="|TerminalConfigurationCardPaymentTerminalAddressPort" />
                                                    <asp:TextBox ID="txtCardPaymentTerminalAddressPort" runat="server" />
                                                    <asp:RangeValidator ID="rvCardPaymentTerminalAddressPort" runat="server" ControlToValidate="txtCardPaymentTerminalAddressPort" Type="Integer" MinimumValue="1" MaximumValue="65535" Display="Dynamic" Text="*" />
                                                    <asp:ImageButton ID="ibCardPaymentTerminalCheckRemote" runat="server" CausesValidation="false" OnClick="ibCardPaymentTerminalCheckRemote_Click" />
                                                </td>
                                            </tr>
                                        </table>
                                    </asp:View>
                                </asp:MultiView>
                            </ContentTemplate>
                        </asp:UpdatePanel>
                    </asp:View>
                </asp:MultiView>
                <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
                <div class="cButtons">
                    <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
                    <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" />
                </div>
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
