<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.AccountingInterfaceExport" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucTabView.ascx" TagName="wucTabView" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <uc:wucTabView ID="wucTabView1" runat="server" />
                <asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
                    <asp:View ID="ViewGeneral" runat="server">
                        <table>
                            <tr>
                                <td><asp:Label ID="lblApplicationType" runat="server" Text="|AccountingInterfaceApplicationType" /></td>
                                <td><asp:DropDownList ID="ddlApplicationType" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblDecimalCount" runat="server" Text="|AccountingInterfaceDecimalCount" /></td>
                                <td>
                                    <asp:TextBox ID="txtDecimalCount" runat="server" MaxLength="3" />
                                    <asp:RequiredFieldValidator ID="rfvDecimalCount" runat="server" ControlToValidate="txtDecimalCount" Display="Dynamic" Text="*" />
                                    <asp:RangeValidator ID="rvDecimalCount" runat="server" ControlToValidate="txtDecimalCount" Type="Integer" MinimumValue="0" MaximumValue="255" Display="Dynamic" Text="*" />
                                </td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblLocalCurrencyCode" runat="server" Text="|AccountingInterfaceLocalCurrencyCode" /></td>
                                <td>
                                    <asp:TextBox ID="txtLocalCurrencyCode" runat="server" MaxLength="3" />
                                    <asp:RequiredFieldValidator ID="rfvLocalCurrencyCode" runat="server" ControlToValidate="txtLocalCurrencyCode" Display="Dynamic" Text="*" />
                                </td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblFilenameIncludesDate" runat="server" Text="|AccountingInterfaceFilenameIncludesDate" /></td>
                                <td><asp:CheckBox ID="cbFilenameIncludesDate" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblDailyCode" runat="server" Text="|AccountingInterfaceDailyCode" /></td>
                                <td><asp:TextBox ID="txtDailyCode" runat="server" MaxLength="3" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblDailyCodeSales" runat="server" Text="|AccountingInterfaceDailyCodeSales" /></td>
                                <td><asp:TextBox ID="txtDailyCodeSales" runat="server" MaxLength="3" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblDailyCodePurchases" runat="server" Text="|AccountingInterfaceDailyCodePurchases" /></td>
                                <td><asp:TextBox ID="txtDailyCodePurchases" runat="server" MaxLength="3" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblInternalDocument" runat="server" Text="|AccountingInterfaceInternalDocument" /></td>
                                <td><asp:TextBox ID="txtInternalDocument" runat="server" MaxLength="10" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblAffectsTaxClass" runat="server" Text="|AccountingInterfaceAffectsTaxClass" /></td>
                                <td><asp:CheckBox ID="cbAffectsTaxClass" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblDateToUse" runat="server" Text="|AccountingInterfaceDateToUse" /></td>
                                <td><asp:DropDownList ID="ddlDateToUse" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblReflectCostCenter" runat="server" Text="|AccountingInterfaceReflectCostCenter" /></td>
                                <td><asp:CheckBox ID="cbReflectCostCenter" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblReflectAnalytic" runat="server" Text="|AccountingInterfaceReflectAnalytic" /></td>
                                <td><asp:CheckBox ID="cbReflectAnalytic" runat="server" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblDocumentNumberingType" runat="server" Text="|AccountingInterfaceDocumentNumberingType" /></td>
                                <td><asp:DropDownList ID="ddlDocumentNumberingType" runat="server" /></td>
                            </tr>
                        </table>
                    </asp:View>
                    <asp:View ID="ViewDocumentTypes" runat="server">
                        <table>
                            <tr>
                                <td><asp:Label ID="lblDocumentType" runat="server" Text="|AccountingInterfaceDocumentType" /></td>
                                <td><asp:DropDownList ID="ddlDocumentType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlDocumentType_SelectedIndexChanged" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblAccountingGroupUp" runat="server" Text="|AccountingInterfaceDocumentTypeAccountingGroupUp" /></td>
                                <td><asp:CheckBox ID="cbAccountingGroupUp" runat="server" AutoPostBack="true" OnCheckedChanged="cbAccountingGroupUp_CheckedChanged" /></td>
                            </tr>
                        </table>
                        <asp:GridView ID="gvDocumentTypeAccounts" runat="server" AutoGenerateColumns="false" DataKeyNames="ID" OnRowCommand="gvDocumentTypeAccounts_RowCommand">
                            <Columns>
                                <asp:ButtonField DataTextField="Account" CommandName="EditRow" />
                                <asp:BoundField DataField="CurrentAccountTransactionType" />
                                <asp:BoundField DataField="ValueType" />
                                <asp:BoundField DataField="TransactionInformation" />
                                <asp:BoundField DataField="AccountReflected" />
                                <asp:BoundField DataField="TaxClass" />
                                <asp:BoundField DataField="TaxClassReverted" />
                                <asp:ButtonField ButtonType="Image" CommandName="DeleteRow" />
                            </Columns>
                        </asp:GridView>
                        <div class="cButtons">
                            <uc:wucButton ID="wucButtonDocumentTypeAccountInsert" runat="server" Text="|Insert" />
                            <uc:wucButton ID="wucButtonDocumentTypeImport" runat="server" Text="|Import" />
                        </div>
                    </asp:View>
                    <asp:View ID="ViewFamilyGroups" runat="server">
                        <asp:GridView ID="gvFamilyGroups" runat="server" AutoGenerateColumns="false" DataKeyNames="ID" OnRowCommand="gvFamilyGroups_RowCommand">
                            <Columns>
                                <asp:ButtonField DataTextField="Designation" CommandName="EditRow" />
                                <asp:BoundField DataField="FromFamilyCode" />
                                <asp:BoundField DataField="ToFamilyCode" />
                                <asp:BoundField DataField="FromSubFamilyCode" />
                                <asp:BoundField DataField="ToSubFamilyCode" />
                                <asp:ButtonField ButtonType="Image" CommandName="DeleteRow" />
                            </Columns>
                        </asp:GridView>
                        <div class="cButtons">
                            <uc:wucButton ID="wucButtonFamilyGroupInsert" runat="server" Text="|Insert" />
                        </div>
                    </asp:View>
                    <asp:View ID="ViewDocumentTypeFamilyGroups" runat="server">
                        <table>
                            <tr>
                                <td><asp:Label ID="lblDocumentTypeFamilyGroupDocumentType" runat="server" Text="|AccountingInterfaceDocumentTypeFamilyGroupDocumentType" /></td>
                                <td><asp:DropDownList ID="ddlDocumentTypeFamilyGroupDocumentType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlDocumentTypeFamilyGroup_SelectedIndexChanged" /></td>
                            </tr>
                            <tr>
                                <td><asp:Label ID="lblFamilyGroup" runat="server" Text="|AccountingInterfaceDocumentTypeFamilyGroup" /></td>
                                <td><asp:DropDownList ID="ddlFamilyGroup" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlDocumentTypeFamilyGroup_SelectedIndexChanged" /></td>
                            </tr>
                        </table>
                        <asp:GridView ID="gvDocumentTypeFamilyGroupAccounts" runat="server" AutoGenerateColumns="false" DataKeyNames="ID" OnRowCommand="gvDocumentTypeFamilyGroupAccounts_RowCommand">
                            <Columns>
                                <asp:ButtonField DataTextField="Account" CommandName="EditRow" />
                                <asp:BoundField DataField="AccountType" />
                                <asp:BoundField DataField="CurrentAccountTransactionType" />
                                <asp:BoundField DataField="ValueType" />
                                <asp:BoundField DataField="TransactionInformation" />
                                <asp:BoundField DataField="AccountReflected" />
                                <asp:BoundField DataField="TaxClass" />
                                <asp:BoundField DataField="TaxClassReverted" />
                                <asp:ButtonField ButtonType="Image" CommandName="DeleteRow" />
                            </Columns>
                        </asp:GridView>
                        <div class="cButtons">
                            <uc:wucButton ID="wucButtonDocumentTypeFamilyGroupAccountInsert" runat="server" Text="|Insert" />
                            <uc:wucButton ID="wucButtonDocumentTypeFamilyGroupImport" runat="server" Text="|Import" />
                        </div>
                    </asp:View>
                </asp:MultiView>
                <asp:LinkButton ID="lbRefresh" runat="server" OnClick="lbRefresh_Click" style="display:none" />
                <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
                <div class="cButtons">
                    <uc:wucButton ID="wucButtonConfirm" runat="server" Text="|ButtonConfirm" />
                    <uc:wucButton ID="wucButtonCancel" runat="server" Text="|ButtonCancel" />
                </div>
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
