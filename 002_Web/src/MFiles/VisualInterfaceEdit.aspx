<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.VisualInterfaceEdit" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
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
        <table>
            <tr>
                <td><asp:Label ID="lblIsActive" runat="server" Text="|VisualInterfaceIsActive" /></td>
                <td><asp:CheckBox ID="cbIsActive" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label ID="lblDesignation" runat="server" Text="|VisualInterfaceDesignation" /></td>
                <td>
                    <asp:TextBox ID="txtDesignation" runat="server" MaxLength="50" />
                    <asp:RequiredFieldValidator ID="rfvDesignation" runat="server" ControlToValidate="txtDesignation" Display="Dynamic" Text="*" />
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="lblMobileUse" runat="server" Text="|VisualInterfaceMobileUse" /></td>
                <td><asp:DropDownList ID="ddlMobileUse" runat="server" /></td>
            </tr>
        </table>
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <uc:wucTabView ID="wucTVMain" runat="server" />
                <asp:MultiView ID="MVMain" runat="server" ActiveViewIndex="0">
                    <asp:View ID="View1" runat="server">
                        <uc:wucTabView ID="wucTVBackoffice" runat="server" />
                        <asp:MultiView ID="MVBackOffice" runat="server" ActiveViewIndex="0">
                            <asp:View ID="View12" runat="server">
                                <table>
                                    <tr>
                                        <td><asp:Label ID="lblFileListNumberOfRows" runat="server" Text="|VisualInterfaceFileListNumberOfRows" /></td>
                                        <td>
                                            <asp:DropDownList ID="ddlFileListNumberOfRows" runat="server" />
                                        </td>
                                    </tr>
                                </table>
                            </asp:View>
                            <asp:View ID="View5" runat="server">
                                <table>
                                    <tr>
                                        <td><asp:Label ID="lblArticleVisibleSalePrices" runat="server" Text="|VisualInterfaceArticleVisibleSalePrices" /></td>
                                        <td>
                                            <asp:DropDownList ID="ddlArticleVisibleSalePrices" runat="server" />
                                        </td>
                                    </tr>
                                </table>
                            </asp:View>
                            <asp:View ID="View2" runat="server">
                                <table>
                                    <tr>
                                        <td><asp:Label ID="lblDocumentIssueVisibleLines" runat="server" Text="|VisualInterfaceDocumentIssueVisibleLines" /></td>
                                        <td>
                                            <asp:DropDownList ID="ddlDocumentIssueVisibleLines" runat="server" />
                                        </td>
                                    </tr>
                                    <tr>
                                        <td><asp:Label ID="lblDocumentPaymentVisibleLines" runat="server" Text="|VisualInterfaceDocumentPaymentVisibleLines" /></td>
                                        <td>
                                            <asp:DropDownList ID="ddlDocumentPaymentVisibleLines" runat="server" />
                                        </td>
                                    </tr>
                                    <tr>
                                        <td><asp:Label ID="lblInventoryVisibleLines" runat="server" Text="|VisualInterfaceInventoryVisibleLines" /></td>
                                        <td>
                                            <asp:DropDownList ID="ddlInventoryVisibleLines" runat="server" />
                                        </td>
                                    </tr>
                                </table>
                            </asp:View>
                            <asp:View ID="View3" runat="server">
                                <table>
                                    <tr>
                                        <td><asp:Label ID="lblMaximumReportQueryWindowHeight" runat="server" Text="|VisualInterfaceMaximumReportQueryWindowHeight" /></td>
                                        <td>
                                            <asp:TextBox ID="txtMaximumReportQueryWindowHeight" runat="server" />
                                            <uc:wucNumericUpDown ID="wucMaximumReportQueryWindowHeight" runat="server" ControlToUpdate="txtMaximumReportQueryWindowHeight" MinimumValue="0" MaximumValue="2147483647" />
                                            <asp:RequiredFieldValidator ID="rfvMaximumReportQueryWindowHeight" runat="server" ControlToValidate="txtMaximumReportQueryWindowHeight" Display="Dynamic" Text="*" />
                                            <asp:RangeValidator ID="rvMaximumReportQueryWindowHeight" runat="server" ControlToValidate="txtMaximumReportQueryWindowHeight" Type="Integer" MinimumValue="0" MaximumValue="2147483647" Display="Dynamic" Text="*" />
                                        </td>
                                    </tr>
                                    <tr>
                                        <td><asp:Label ID="lblOpenReportWindowExternally" runat="server" Text="|VisualInterfaceOpenReportWindowExternally" /></td>
                                        <td>
                                            <asp:CheckBox ID="cbOpenReportWindowExternally" runat="server" />
                                        </td>
                                    </tr>
                                </table>
                            </asp:View>
                        </asp:MultiView>
                    </asp:View>
                    <asp:View ID="View4" runat="server">
                        <uc:wucTabView ID="wucTVPOS" runat="server" />
                        <asp:MultiView ID="MVPOS" runat="server" ActiveViewIndex="0">
                            <asp:View ID="View11" runat="server">
                                <table>
                                    <tr>
                                        <td><asp:Label ID="lblPOSScrollbarWidth" runat="server" Text="|VisualInterfacePOSScrollbarWidth" /></td>
                                        <td>
                                            <asp:TextBox ID="txtVisualInterfacePOSScrollbarWidth" runat="server" />
                                            <uc:wucNumericUpDown ID="wucVisualInterfacePOSScrollbarWidth" runat="server" ControlToUpdate="txtVisualInterfacePOSScrollbarWidth" MinimumValue="0" MaximumValue="255" />
                                            <asp:RequiredFieldValidator ID="rfvVisualInterfacePOSScrollbarWidth" runat="server" ControlToValidate="txtVisualInterfacePOSScrollbarWidth" Display="Dynamic" Text="*" />
                                            <asp:RangeValidator ID="rvVisualInterfacePOSScrollbarWidth" runat="server" ControlToValidate="txtVisualInterfacePOSScrollbarWidth" Type="Integer" MinimumValue="0" MaximumValue="255" Display="Dynamic" Text="*" />
                                        </td>
                                    </tr>
                                    <tr>
                                        <td><asp:Label ID="lblPOSScrollbarOpacity" runat="server" Text="|VisualInterfacePOSScrollbarOpacity" /></td>
                                        <td>
                                            <asp:TextBox ID="txtVisualInterfacePOSScrollbarOpacity" runat="server" />
                                            <uc:wucNumericUpDown ID="wucVisualInterfacePOSScrollbarOpacity" runat="server" ControlToUpdate="txtVisualInterfacePOSScrollbarOpacity" MinimumValue="0" MaximumValue="100" />
                                            <asp:RequiredFieldValidator ID="rfvVisualInterfacePOSScrollbarOpacity" runat="server" ControlToValidate="txtVisualInterfacePOSScrollbarOpacity" Display="Dynamic" Text="*" />
                                            <asp:RangeValidator ID="rvVisualInterfacePOSScrollbarOpacity" runat="server" ControlToValidate="txtVisualInterfacePOSScrollbarOpacity" Type="Integer" MinimumValue="0" MaximumValue="100" Display="Dynamic" Text="*" />
                                        </td>
                                    </tr>
                                </table>
                            </asp:View>
                            <asp:View ID="View6" runat="server">
                                <table>
                                    <tr>
                                        <td><asp:Label ID="lblVisualInterfacePOSNumberOfVisibleArticleColumns" runat="server" Text="|VisualInterfacePOSNumberOfVisibleArticleColumns" /></td>
                                        <td>
                                            <asp:TextBox ID="txtVisualInterfacePOSNumberOfVisibleArticleColumns" runat="server" />
                                            <uc:wucNumericUpDown ID="wucVisualInterfacePOSNumberOfVisibleArticleColumns" runat="server" ControlToUpdate="txtVisualInterfacePOSNumberOfVisibleArticleColumns" MinimumValue="0" MaximumValue="255" />
                                            <asp:RequiredFieldValidator ID="rfvVisualInterfacePOSNumberOfVisibleArticleColumns" runat="server" ControlToValidate="txtVisualInterfacePOSNumberOfVisibleArticleColumns" Display="Dynamic" Text="*" />
                                            <asp:RangeValidator ID="rvVisualInterfacePOSNumberOfVisibleArticleColumns" runat="server" ControlToValidate="txtVisualInterfacePOSNumberOfVisibleArticleColumns" Type="Integer" MinimumValue="0" MaximumValue="255" Display="Dynamic" Text="*" />
                                        </td>
                                    </tr>
                                    <tr>
                                        <td><asp:Label ID="lblVisualInterfacePOSNumberOfVisibleArticleRows" runat="server" Text="|VisualInterfacePOSNumberOfVisibleArticleRows" /></td>
                                        <td>
                                            <asp:TextBox ID="txtVisualInterfacePOSNumberOfVisibleArticleRows" runat="server" />
                                            <uc:wucNumericUpDown ID="wucVisualInterfacePOSNumberOfVisibleArticleRows" runat="server" ControlToUpdate="txtVisualInterfacePOSNumberOfVisibleArticleRows" MinimumValue="0" MaximumValue="255" />
                                            <asp:RequiredFieldValidator ID="rfvVisualInterfacePOSNumberOfVisibleArticleRows" runat="server" ControlToValidate="txtVisualInterfacePOSNumberOfVisibleArticleRows" Display="Dynamic" Text="*" />
                                            <asp:RangeValidator ID="rvVisualInterfacePOSNumberOfVisibleArticleRows" runat="server" ControlToValidate="txtVisualInterfacePOSNumberOfVisibleArticleRows" Type="Integer" MinimumValue="0" MaximumValue="255" Display="Dynamic" Text="*" />
                                        </td>
                                    </tr>
                                    <tr>
                                        <td><asp:Label ID="lblVisualInterfacePOSFontSizeForArticlesButtons" runat="server" Text="|VisualInterfacePOSFontSizeForArticlesButtons" /></td>
                                        <td>
                                            <asp:TextBox ID="txtVisualInterfacePOSFontSizeForArticlesButtons" runat="server" />
                                            <asp:Label ID="Label5" runat="server" Text="px" />
                                            <uc:wucNumericUpDown ID="wucVisualInterfacePOSFontSizeForArticlesButtons" runat="server" ControlToUpdate="txtVisualInterfacePOSFontSizeForArticlesButtons" MinimumValue="0" MaximumValue="255" />
                                            <asp:RequiredFieldValidator ID="rfvVisualInterfacePOSFontSizeForArticlesButtons" runat="server" ControlToValidate="txtVisualInterfacePOSFontSizeForArticlesButtons" Display="Dynamic" Text="*" />
                                            <asp:RangeValidator ID="rvVisualInterfacePOSFontSizeForArticlesButtons" runat="server" ControlToValidate="txtVisualInterfacePOSFontSizeForArticlesButtons" Type="Integer" MinimumValue="0" MaximumValue="255" Display="Dynamic" Text="*" />
                                        </td>
                                    </tr>
                                </table>
                            </asp:View>
                            <asp:View ID="View7" runat="server">
                                <table>
                                    <tr>
                                        <td><asp:Label ID="lblVisualInterfacePOSNumberOfVisibleFamilyColumns" runat="server" Text="|VisualInterfacePOSNumberOfVisibleFamilyColumns" /></td>
                                        <td>
                                            <asp:TextBox ID="txtVisualInterfacePOSNumberOfVisibleFamilyColumns" runat="server" />
                                            <uc:wucNumericUpDown ID="wucVisualInterfacePOSNumberOfVisibleFamilyColumns" runat="server" ControlToUpdate="txtVisualInterfacePOSNumberOfVisibleFamilyColumns" MinimumValue="0" MaximumValue="255" />
                                            <asp:RequiredFieldValidator ID="rfvVisualInterfacePOSNumberOfVisibleFamilyColumns" runat="server" ControlToValidate="txtVisualInterfacePOSNumberOfVisibleFamilyColumns" Display="Dynamic" Text="*" />
                                            <asp:RangeValidator ID="rvVisualInterfacePOSNumberOfVisibleFamilyColumns" runat="server" ControlToValidate="txtVisualInterfacePOSNumberOfVisibleFamilyColumns" Type="Integer" MinimumValue="0" MaximumValue="255" Display="Dynamic" Text="*" />
                                        </td>
                                    </tr>
                                    <tr>
                                        <td><asp:Label ID="lblVisualInterfacePOSNumberOfVisibleFamilyRows" runat="server" Text="|VisualInterfacePOSNumberOfVisibleFamilyRows" /></td>
                                        <td>
                                            <asp:TextBox ID="txtVisualInterfacePOSNumberOfVisibleFamilyRows" runat="server" />
                                            <uc:wucNumericUpDown ID="wucVisualInterfacePOSNumberOfVisibleFamilyRows" runat="server" ControlToUpdate="txtVisualInterfacePOSNumberOfVisibleFamilyRows" MinimumValue="0" MaximumValue="255" />
                                            <asp:RequiredFieldValidator ID="rfvVisualInterfacePOSNumberOfVisibleFamilyRows" runat="server" ControlToValidate="txtVisualInterfacePOSNumberOfVisibleFamilyRows" Display="Dynamic" Text="*" />
                                            <asp:RangeValidator ID="rvVisualInterfacePOSNumberOfVisibleFamilyRows" runat="server" ControlToValidate="txtVisualInterfacePOSNumberOfVisibleFamilyRows" Type="Integer" MinimumValue="0" MaximumValue="255" Display="Dynamic" Text="*" />
                                        </td>
                                    </tr>
                                    <tr>
                                        <td><asp:Label ID="lblVisualInterfacePOSFontSizeForFamiliesButtons" runat="server" Text="|VisualInterfacePOSFontSizeForFamiliesButtons" /></td>
                                        <td>
                                            <asp:TextBox ID="txtVisualInterfacePOSFontSizeForFamiliesButtons" runat="server" />
                                            <asp:Label ID="Label4" runat="server" Text="px" />
                                            <uc:wucNumericUpDown ID="wucVisualInterfacePOSFontSizeForFamiliesButtons" runat="server" ControlToUpdate="txtVisualInterfacePOSFontSizeForFamiliesButtons" MinimumValue="0" MaximumValue="255" />
                                            <asp:RequiredFieldValidator ID="rfvVisualInterfacePOSFontSizeForFamiliesButtons" runat="server" ControlToValidate="txtVisualInterfacePOSFontSizeForFamiliesButtons" Display="Dynamic" Text="*" />
                                            <asp:RangeValidator ID="rvVisualInterfacePOSFontSizeForFamiliesButtons" runat="server" ControlToValidate="txtVisualInterfacePOSFontSizeForFamiliesButtons" Type="Integer" MinimumValue="0" MaximumValue="255" Display="Dynamic" Text="*" />
                                        </td>
                                    </tr>
                                    <tr>
                                        <td><asp:Label ID="lblVisualInterfacePOSFamilyPanelHeight" runat="server" Text="|VisualInterfacePOSFamilyPanelHeight" /></td>
                                        <td>
                                            <asp:TextBox ID="txtVisualInterfacePOSFamilyPanelHeight" runat="server" />
                                            <asp:Label ID="Label6" runat="server" Text="%" />
                                            <uc:wucNumericUpDown ID="wucVisualInterfacePOSFamilyPanelHeight" runat="server" ControlToUpdate="txtVisualInterfacePOSFamilyPanelHeight" MinimumValue="0" MaximumValue="100" />
                                            <asp:RequiredFieldValidator ID="rfvVisualInterfacePOSFamilyPanelHeight" runat="server" ControlToValidate="txtVisualInterfacePOSFamilyPanelHeight" Display="Dynamic" Text="*" />
                                            <asp:RangeValidator ID="rvVisualInterfacePOSFamilyPanelHeight" runat="server" ControlToValidate="txtVisualInterfacePOSFamilyPanelHeight" Type="Double" MinimumValue="0" MaximumValue="100" Display="Dynamic" Text="*" />
                                        </td>
                                    </tr>
                                </table>
                            </asp:View>
                            <asp:View ID="View8" runat="server">
                                <table>
                                    <tr>
                                        <td><asp:Label ID="lblVisualInterfacePOSNumberOfVisiblePaymentTypesColumns" runat="server" Text="|VisualInterfacePOSNumberOfVisiblePaymentTypesColumns" /></td>
                                        <td>
                                            <asp:TextBox ID="txtVisualInterfacePOSNumberOfVisiblePaymentTypesColumns" runat="server" />
                                            <uc:wucNumericUpDown ID="wucVisualInterfacePOSNumberOfVisiblePaymentTypesColumns" runat="server" ControlToUpdate="txtVisualInterfacePOSNumberOfVisiblePaymentTypesColumns" MinimumValue="0" MaximumValue="255" />
                                            <asp:RequiredFieldValidator ID="rfvVisualInterfacePOSNumberOfVisiblePaymentTypesColumns" runat="server" ControlToValidate="txtVisualInterfacePOSNumberOfVisiblePaymentTypesColumns" Display="Dynamic" Text="*" />
                                            <asp:RangeValidator ID="rvVisualInterfacePOSNumberOfVisiblePaymentTypesColumns" runat="server" ControlToValidate="txtVisualInterfacePOSNumberOfVisiblePaymentTypesColumns" Type="Integer" MinimumValue="0" MaximumValue="255" Display="Dynamic" Text="*" />
                                        </td>
                                    </tr>
                                    <tr>
                                        <td><asp:Label ID="lblVisualInterfacePOSNumberOfVisiblePaymentTypesRows" runat="server" Text="|VisualInterfacePOSNumberOfVisiblePaymentTypesRows" /></td>
                                        <td>
                                            <asp:TextBox ID="txtVisualInterfacePOSNumberOfVisiblePaymentTypesRows" runat="server" />
                                            <uc:wucNumericUpDown ID="wucVisualInterfacePOSNumberOfVisiblePaymentTypesRows" runat="server" ControlToUpdate="txtVisualInterfacePOSNumberOfVisiblePaymentTypesRows" MinimumValue="0" MaximumValue="255" />
                                            <asp:RequiredFieldValidator ID="rfvVisualInterfacePOSNumberOfVisiblePaymentTypesRows" runat="server" ControlToValidate="txtVisualInterfacePOSNumberOfVisiblePaymentTypesRows" Display="Dynamic" Text="*" />
                                            <asp:RangeValidator ID="rvVisualInterfacePOSNumberOfVisiblePaymentTypesRows" runat="server" ControlToValidate="txtVisualInterfacePOSNumberOfVisiblePaymentTypesRows" Type="Integer" MinimumValue="0" MaximumValue="255" Display="Dynamic" Text="*" />
                                        </td>
                                    </tr>
                                    <tr>
                                        <td><asp:Label ID="lblVisualInterfacePOSFontSizeForPaymentTypesButtons" runat="server" Text="|VisualInterfacePOSFontSizeForPaymentTypesButtons" /></td>
                                        <td>
                                            <asp:TextBox ID="txtVisualInterfacePOSFontSizeForPaymentTypesButtons" runat="server" />
                                            <asp:Label ID="Label3" runat="server" Text="px" />
                                            <uc:wucNumericUpDown ID="wucVisualInterfacePOSFontSizeForPaymentTypesButtons" runat="server" ControlToUpdate="txtVisualInterfacePOSFontSizeForPaymentTypesButtons" MinimumValue="0" MaximumValue="255" />
                                            <asp:RequiredFieldValidator ID="rfvVisualInterfacePOSFontSizeForPaymentTypesButtons" runat="server" ControlToValidate="txtVisualInterfacePOSFontSizeForPaymentTypesButtons" Display="Dynamic" Text="*" />
                                            <asp:RangeValidator ID="rvVisualInterfacePOSFontSizeForPaymentTypesButtons" runat="server" ControlToValidate="txtVisualInterfacePOSFontSizeForPaymentTypesButtons" Type="Integer" MinimumValue="0" MaximumValue="255" Display="Dynamic" Text="*" />
                                        </td>
                                    </tr>
                                </table>
                            </asp:View>
                            <asp:View ID="View9" runat="server">
                                <table>
                                    <tr>
                                        <td><asp:Label ID="lblVisualInterfacePOSNumberOfVisiblePaymentValuesColumns" runat="server" Text="|VisualInterfacePOSNumberOfVisiblePaymentValuesColumns" /></td>
                                        <td>
                                            <asp:TextBox ID="txtVisualInterfacePOSNumberOfVisiblePaymentValuesColumns" runat="server" />
                                            <uc:wucNumericUpDown ID="wucVisualInterfacePOSNumberOfVisiblePaymentValuesColumns" runat="server" ControlToUpdate="txtVisualInterfacePOSNumberOfVisiblePaymentValuesColumns" MinimumValue="0" MaximumValue="255" />
                                            <asp:RequiredFieldValidator ID="rfvVisualInterfacePOSNumberOfVisiblePaymentValuesColumns" runat="server" ControlToValidate="txtVisualInterfacePOSNumberOfVisiblePaymentValuesColumns" Display="Dynamic" Text="*" />
                                            <asp:RangeValidator ID="rvVisualInterfacePOSNumberOfVisiblePaymentValuesColumns" runat="server" ControlToValidate="txtVisualInterfacePOSNumberOfVisiblePaymentValuesColumns" Type="Integer" MinimumValue="0" MaximumValue="255" Display="Dynamic" Text="*" />
                                        </td>
                                    </tr>
                                    <tr>
                                        <td><asp:Label ID="lblVisualInterfacePOSNumberOfVisiblePaymentValuesRows" runat="server" Text="|VisualInterfacePOSNumberOfVisiblePaymentValuesRows" /></td>
                                        <td>
                                            <asp:TextBox ID="txtVisualInterfacePOSNumberOfVisiblePaymentValuesRows" runat="server" />
                                            <uc:wucNumericUpDown ID="wucVisualInterfacePOSNumberOfVisiblePaymentValuesRows" runat="server" ControlToUpdate="txtVisualInterfacePOSNumberOfVisiblePaymentValuesRows" MinimumValue="0" MaximumValue="255" />
                                            <asp:RequiredFieldValidator ID="rfvVisualInterfacePOSNumberOfVisiblePaymentValuesRows" runat="server" ControlToValidate="txtVisualInterfacePOSNumberOfVisiblePaymentValuesRows" Display="Dynamic" Text="*" />
                                            <asp:RangeValidator ID="rvVisualInterfacePOSNumberOfVisiblePaymentValuesRows" runat="server" ControlToValidate="txtVisualInterfacePOSNumberOfVisiblePaymentValuesRows" Type="Integer" MinimumValue="0" MaximumValue="255" Display="Dynamic" Text="*" />
                                        </td>
                                    </tr>
                                    <tr>
                                        <td><asp:Label ID="lblVisualInterfacePOSFontSizeForPaymentValuesButtons" runat="server" Text="|VisualInterfacePOSFontSizeForPaymentValuesButtons" /></td>
                                        <td>
                                            <asp:TextBox ID="txtVisualInterfacePOSFontSizeForPaymentValuesButtons" runat="server" />
                                            <asp:Label ID="Label2" runat="server" Text="px" />
                                            <uc:wucNumericUpDown ID="wucVisualInterfacePOSFontSizeForPaymentValuesButtons" runat="server" ControlToUpdate="txtVisualInterfacePOSFontSizeForPaymentValuesButtons" MinimumValue="0" MaximumValue="255" />
                                            <asp:RequiredFieldValidator ID="rfvVisualInterfacePOSFontSizeForPaymentValuesButtons" runat="server" ControlToValidate="txtVisualInterfacePOSFontSizeForPaymentValuesButtons" Display="Dynamic" Text="*" />
                                            <asp:RangeValidator ID="rvVisualInterfacePOSFontSizeForPaymentValuesButtons" runat="server" ControlToValidate="txtVisualInterfacePOSFontSizeForPaymentValuesButtons" Type="Integer" MinimumValue="0" MaximumValue="255" Display="Dynamic" Text="*" />
                                        </td>
                                    </tr>
                                </table>
                            </asp:View>
                            <asp:View ID="View10" runat="server">
                                <table>
                                    <tr>
                                        <td><asp:Label ID="lblVisualInterfacePOSNumberOfVisibleTablesColumns" runat="server" Text="|VisualInterfacePOSNumberOfVisibleTablesColumns" /></td>
                                        <td>
                                            <asp:TextBox ID="txtVisualInterfacePOSNumberOfVisibleTablesColumns" runat="server" />
                                            <uc:wucNumericUpDown ID="wucVisualInterfacePOSNumberOfVisibleTablesColumns" runat="server" ControlToUpdate="txtVisualInterfacePOSNumberOfVisibleTablesColumns" MinimumValue="0" MaximumValue="255" />
                                            <asp:RequiredFieldValidator ID="rfvVisualInterfacePOSNumberOfVisibleTablesColumns" runat="server" ControlToValidate="txtVisualInterfacePOSNumberOfVisibleTablesColumns" Display="Dynamic" Text="*" />
                                            <asp:RangeValidator ID="rvVisualInterfacePOSNumberOfVisibleTablesColumns" runat="server" ControlToValidate="txtVisualInterfacePOSNumberOfVisibleTablesColumns" Type="Integer" MinimumValue="0" MaximumValue="255" Display="Dynamic" Text="*" />
                                        </td>
                                    </tr>
                                    <tr>
                                        <td><asp:Label ID="lblVisualInterfacePOSFontSizeForTablesButtons" runat="server" Text="|VisualInterfacePOSFontSizeForTablesButtons" /></td>
                                        <td>
                                            <asp:TextBox ID="txtVisualInterfacePOSFontSizeForTablesButtons" runat="server" />
                                            <asp:Label ID="Label1" runat="server" Text="px" />
                                            <uc:wucNumericUpDown ID="wucVisualInterfacePOSFontSizeForTablesButtons" runat="server" ControlToUpdate="txtVisualInterfacePOSFontSizeForTablesButtons" MinimumValue="0" MaximumValue="255" />
                                            <asp:RequiredFieldValidator ID="rfvVisualInterfacePOSFontSizeForTablesButtons" runat="server" ControlToValidate="txtVisualInterfacePOSFontSizeForTablesButtons" Display="Dynamic" Text="*" />
                                            <asp:RangeValidator ID="rvVisualInterfacePOSFontSizeForTablesButtons" runat="server" ControlToValidate="txtVisualInterfacePOSFontSizeForTablesButtons" Type="Integer" MinimumValue="0" MaximumValue="255" Display="Dynamic" Text="*" />
                                        </td>
                                    </tr>
                                </table>
                            </asp:View>
                        </asp:MultiView>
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
