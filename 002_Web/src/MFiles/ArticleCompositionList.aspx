<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.ArticleCompositionList" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucNumericUpDown.ascx" TagName="wucNumericUpDown" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucTabView.ascx" TagName="wucTabView" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <uc:wucTabView ID="wucTVMain" runat="server" />
                <div id="DIVTabStripContent" runat="server">
                    <asp:MultiView ID="MVMain" runat="server" ActiveViewIndex="0">
                        <asp:View ID="View1" runat="server">
                            <table>
                                <tr>
                                    <td><asp:Label ID="lblArticleProductionType" runat="server" Text="|ArticleProductionType" /></td>
                                    <td><asp:DropDownList ID="ddlArticleProductionType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlArticleProductionType_SelectedIndexChanged" /></td>
                                    <td><asp:Label ID="lblArticleCompositionPriceType" runat="server" Text="|ArticleCompositionPriceType" /></td>
                                    <td><asp:DropDownList ID="ddlArticleCompositionPriceType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlArticleCompositionPriceType_SelectedIndexChanged" /></td>
                                    <td><asp:Label ID="ArticleCompositionListCurrency" runat="server" Text="|ArticleCompositionListLocalCurrencyDesignation" /></td>
                                    <td><asp:Label ID="ArticleCompositionListCurrencyDesignation" runat="server" /></td>
                                </tr>
                            </table>
                            <table>
                                <tr class="FileListHeader">
                                    <td class="cArticleCompositionCodeCell"><asp:Label ID="lblArticleCompositionListCode" runat="server" Text="|ArticleCompositionListCode" /></td>
                                    <td class="cArticleCompositionDesignationCell"><asp:Label ID="lblArticleCompositionListDesignation" runat="server" Text="|ArticleCompositionListDesignation" /></td>
                                    <td class="cArticleCompositionUnitCell"><asp:Label ID="lblArticleCompositionListUnity" runat="server" Text="|ArticleCompositionListUnit" /></td>
                                    <td class="cArticleCompositionUnitaryPriceCell"><asp:Label ID="lblArticleCompositionListUnitaryPrice" runat="server" Text="|ArticleCompositionListUnitaryPrice" /></td>
                                    <td class="cArticleCompositionQuantityCell"><asp:Label ID="lblArticleCompositionListQuantity" runat="server" Text="|ArticleCompositionListQuantity" /></td>
                                    <td class="cArticleCompositionTotalValueCell"><asp:Label ID="lblArticleCompositionListTotal" runat="server" Text="|ArticleCompositionListTotal" /></td>
                                    <td class="cArticleCompositionWarehouseCell"><asp:Label ID="Label2" runat="server" Text="|ArticleCompositionWarehouse" /></td>
                                    <td class="cArticleCompositionPrintCell"><asp:Label ID="lblArticleCompositionListPrint" runat="server" Text="|ArticleCompositionPrint" /></td>
                                    <td class="cArticleCompositionOrderCell"><asp:Label ID="lblArticleCompositionListOrder" runat="server" Text="|ArticleCompositionListOrder" /></td>
                                    <td class="cArticleCompositionRemoveCell"><asp:Label ID="lblArticleCompositionListRemove" runat="server" Text="|ArticleCompositionListRemove" /></td>
                                </tr>
                            </table>
                            <asp:Panel ID="panel2" runat="server" ScrollBars="Auto">
                                <table id="TABLEArticleCompositionList" runat="server"></table>
                            </asp:Panel>
                            <uc:wucButton ID="wucButtonInsert" runat="server" Text="|Insert" />
                            <table>
                                <tr>
                                    <td><asp:Label ID="lblArticleCompositionTotal" runat="server" Text="|ArticleCompositionTotal" /></td>
                                    <td><asp:TextBox ID="txtArticleCompositionTotal" runat="server" ReadOnly="true" /></td>
                                </tr>
                                <tr>
                                    <td id="TDProfitTableLabel" runat="server"><asp:Label ID="Label1" runat="server" Text="|ArticleCompositionProfits" /></td>
                                    <td id="TDProfitTable" runat="server">
                                        <table>
                                            <tr class="FileListHeader">
                                                <td><asp:Label ID="lblPriceType" runat="server" Text="|ArticleCompositionProfitPriceType" /></td>
                                                <td id="TRSalePriceHeader" runat="server"><asp:Label ID="lblSalePrice" runat="server" Text="|ArticleCompositionProfitSalePrice" /></td>
                                                <td><asp:Label ID="lblColumn1" runat="server" Text="|ArticleCompositionProfitMarginPercentage" /></td>
                                                <td><asp:Label ID="lblColumn2" runat="server" Text="|ArticleCompositionProfitValue" /></td>
                                            </tr>
                                        </table>
                                        <asp:Panel ID="panelProfit" runat="server" ScrollBars="Auto">
                                            <table>
                                                <tr id="TRPriceType1" runat="server" visible="false">
                                                    <td><asp:Label ID="lblPriceType1" runat="server" /></td>
                                                    <td><asp:Label ID="lblSalePrice1" runat="server" /></td>
                                                    <td><asp:Label ID="lblColumn1ValueForPrice1" runat="server" /></td>
                                                    <td><asp:Label ID="lblColumn2ValueForPrice1" runat="server" /></td>
                                                </tr>
                                                <tr id="TRPriceType2" runat="server" visible="false">
                                                    <td><asp:Label ID="lblPriceType2" runat="server" /></td>
                                                    <td><asp:Label ID="lblSalePrice2" runat="server" /></td>
                                                    <td><asp:Label ID="lblColumn1ValueForPrice2" runat="server" /></td>
                                                    <td><asp:Label ID="lblColumn2ValueForPrice2" runat="server" /></td>
                                                </tr>
                                                <tr id="TRPriceType3" runat="server" visible="false">
                                                    <td><asp:Label ID="lblPriceType3" runat="server" /></td>
                                                    <td><asp:Label ID="lblSalePrice3" runat="server" /></td>
                                                    <td><asp:Label ID="lblColumn1ValueForPrice3" runat="server" /></td>
                                                    <td><asp:Label ID="lblColumn2ValueForPrice3" runat="server" /></td>
                                                </tr>
                                                <tr id="TRPriceType4" runat="server" visible="false">
                                                    <td><asp:Label ID="lblPriceType4" runat="server" /></td>
                                                    <td><asp:Label ID="lblSalePrice4" runat="server" /></td>
                                                    <td><asp:Label ID="lblColumn1ValueForPrice4" runat="server" /></td>
                                                    <td><asp:Label ID="lblColumn2ValueForPrice4" runat="server" /></td>
                                                </tr>
                                                <tr id="TRPriceType5" runat="server" visible="false">
                                                    <td><asp:Label ID="lblPriceType5" runat="server" /></td>
                                                    <td><asp:Label ID="lblSalePrice5" runat="server" /></td>
                                                    <td><asp:Label ID="lblColumn1ValueForPrice5" runat="server" /></td>
                                                    <td><asp:Label ID="lblColumn2ValueForPrice5" runat="server" /></td>
                                                </tr>
                                                <tr id="TRPriceType6" runat="server" visible="false">
                                                    <td><asp:Label ID="lblPriceType6" runat="server" /></td>
                                                    <td><asp:Label ID="lblSalePrice6" runat="server" /></td>
                                                    <td><asp:Label ID="lblColumn1ValueForPrice6" runat="server" /></td>
                                                    <td><asp:Label ID="lblColumn2ValueForPrice6" runat="server" /></td>
                                                </tr>
                                                <tr id="TRPriceType7" runat="server" visible="false">
                                                    <td><asp:Label ID="lblPriceType7" runat="server" /></td>
                                                    <td><asp:Label ID="lblSalePrice7" runat="server" /></td>
                                                    <td><asp:Label ID="lblColumn1ValueForPrice7" runat="server" /></td>
                                                    <td><asp:Label ID="lblColumn2ValueForPrice7" runat="server" /></td>
                                                </tr>
                                                <tr id="TRPriceType8" runat="server" visible="false">
                                                    <td><asp:Label ID="lblPriceType8" runat="server" /></td>
                                                    <td><asp:Label ID="lblSalePrice8" runat="server" /></td>
                                                    <td><asp:Label ID="lblColumn1ValueForPrice8" runat="server" /></td>
                                                    <td><asp:Label ID="lblColumn2ValueForPrice8" runat="server" /></td>
                                                </tr>
                                                <tr id="TRPriceType9" runat="server" visible="false">
                                                    <td><asp:Label ID="lblPriceType9" runat="server" /></td>
                                                    <td><asp:Label ID="lblSalePrice9" runat="server" /></td>
                                                    <td><asp:Label ID="lblColumn1ValueForPrice9" runat="server" /></td>
                                                    <td><asp:Label ID="lblColumn2ValueForPrice9" runat="server" /></td>
                                                </tr>
                                            </table>
                                        </asp:Panel>
                                    </td>
                                </tr>
                            </table>
                        </asp:View>
                        <asp:View ID="View2" runat="server">
                            <table>
                                <tr id="TRMinimumDoses" runat="server">
                                    <td><asp:Label ID="lblMinimumDoses" runat="server" Text="|ArticleMinimumDoses" /></td>
                                    <td>
                                        <asp:TextBox ID="txtMinimumDoses" runat="server" />
                                        <uc:wucNumericUpDown ID="wucNUDMinimumDoses" runat="server" ControlToUpdate="txtMinimumDoses" />
                                        <asp:RequiredFieldValidator ID="rfvMinimumDoses" runat="server" ControlToValidate="txtMinimumDoses" Display="Dynamic" Text="*" />
                                        <asp:RangeValidator ID="rvMinimumDoses" runat="server" ControlToValidate="txtMinimumDoses" Type="Integer" MinimumValue="0" MaximumValue="2147483647" Display="Dynamic" Text="*" />
                                    </td>
                                </tr>
                                <tr>
                                    <td><asp:Label ID="lblCompositionDoses" runat="server" Text="|ArticleCompositionDoses" /></td>
                                    <td>
                                        <asp:TextBox ID="txtCompositionDoses" runat="server" />
                                        <asp:RequiredFieldValidator ID="rfvCompositionDoses" runat="server" ControlToValidate="txtCompositionDoses" Display="Dynamic" Text="*" />
                                        <asp:RangeValidator ID="rvCompositionDoses" runat="server" ControlToValidate="txtCompositionDoses" Type="Double" MinimumValue="0" MaximumValue="99999999" Display="Dynamic" Text="*" />
                                        <asp:DropDownList ID="ddlCompositionDosesUnit" runat="server" />
                                    </td>
                                </tr>
                                <tr>
                                    <td><asp:Label ID="lblConfectionTime" runat="server" Text="|ArticleConfectionTime" /></td>
                                    <td>
                                        <asp:DropDownList ID="ddlConfectionTimeHours" runat="server" />
                                        <asp:Label ID="lblConfectionTimeHours" runat="server" Text="|ArticleConfectionTimeHours" />
                                        <asp:DropDownList ID="ddlConfectionTimeMinutes" runat="server" />
                                        <asp:Label ID="lblConfectionTimeMinutes" runat="server" Text="|ArticleConfectionTimeMinutes" />
                                        <asp:DropDownList ID="ddlConfectionTimeSeconds" runat="server" />
                                        <asp:Label ID="lblConfectionTimeSeconds" runat="server" Text="|ArticleConfectionTimeSeconds" />
                                    </td>
                                </tr>
                                <tr>
                                    <td><asp:Label ID="lblHowToPrepare" runat="server" Text="|ArticleHowToPrepare" /></td>
                                    <td><asp:TextBox ID="txtHowToPrepare" runat="server" TextMode="MultiLine" /></td>
                                </tr>
                                <tr>
                                    <td><asp:Label ID="lblHowToServe" runat="server" Text="|ArticleHowToServe" /></td>
                                    <td><asp:TextBox ID="txtHowToServe" runat="server" TextMode="MultiLine" /></td>
                                </tr>
                                <tr>
                                    <td><asp:Label ID="lblImages" runat="server" Text="|ArticleCompositionImages" /></td>
                                    <td>
                                        <asp:Panel ID="panelImages" runat="server" ScrollBars="Auto" />
                                        <uc:wucButton ID="wucButtonAddImages" runat="server" Text="|ArticleCompositionButtonAddImages" />
                                        <uc:wucButton ID="wucButtonRemoveSelected" runat="server" Text="|ArticleCompositionButtonRemoveSelectedImages" />
                                        <asp:HiddenField ID="hfSelectedImages" runat="server" />
                                    </td>
                                </tr>
                            </table>
                        </asp:View>
                    </asp:MultiView>
                </div>
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdatePanel ID="UpdatePanel2" runat="server">
            <ContentTemplate>
                <div class="cButtons">
                    <uc:wucButton ID="wucButtonPrintTechnicalFile" runat="server" Text="|ArticleCompositionButtonPrintTechnicalFile" />
                    <uc:wucButton ID="wucButtonAllergenics" runat="server" Text="|ArticleButtonAllergenics" />
                    <uc:wucButton ID="wucButtonConfirm" runat="server" Text="|ButtonConfirm" />
                    <uc:wucButton ID="wucButtonCancel" runat="server" Text="|Exit" />
                </div>
                <asp:LinkButton ID="lbConfirmDelete" runat="server" OnCommand="lbConfirmDelete_Command" style="display:none" />
                <asp:LinkButton ID="lbConfirmPriceCorrection" runat="server" OnCommand="lbConfirmPriceCorrection_Command" style="display:none" />
                <asp:LinkButton ID="lbExit" runat="server" OnCommand="lbExit_Command" style="display:none" />
                <asp:LinkButton ID="lbConfirmRemoveSelectedImages" runat="server" OnCommand="lbConfirmRemoveSelectedImages_Command" style="display:none" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
