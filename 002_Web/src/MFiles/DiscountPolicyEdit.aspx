<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.DiscountPolicyEdit" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucNumericUpDown.ascx" TagName="wucNumericUpDown" TagPrefix="uc" %>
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
                <table>
                    <tr>
                        <td><asp:Label ID="lblEntityDiscountLevel" runat="server" Text="|DiscountPolicyEntityDiscountLevel" /></td>
                        <td><asp:TextBox ID="txtEntityDiscountLevel" runat="server" MaxLength="3" /><uc:wucNumericUpDown ID="wucNUDEntityDiscountLevel" runat="server" ControlToUpdate="txtEntityDiscountLevel" /><asp:RangeValidator ID="rvEntityDiscountLevel" runat="server" ControlToValidate="txtEntityDiscountLevel" Type="Integer" MinimumValue="0" MaximumValue="255" Text="*" Display="Dynamic" /><asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtEntityDiscountLevel" Text="*" Display="Dynamic" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblArticleDiscountLevel" runat="server" Text="|DiscountPolicyArticleDiscountLevel" /></td>
                        <td><asp:TextBox ID="txtArticleDiscountLevel" runat="server" MaxLength="3" /><uc:wucNumericUpDown ID="wucNUDArticleDiscountLevel" runat="server" ControlToUpdate="txtArticleDiscountLevel" /><asp:RangeValidator ID="rvArticleDiscountLevel" runat="server" ControlToValidate="txtArticleDiscountLevel" Type="Integer" MinimumValue="0" MaximumValue="255" Text="*" Display="Dynamic" /><asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtArticleDiscountLevel" Text="*" Display="Dynamic" /></td>
                    </tr>
                    <tr id="TRIsActive" Visible="false" runat="server">
                        <td><asp:Label ID="lblIsActive" runat="server" Text="|DiscountPolicyIsActive" /></td>
                        <td><asp:CheckBox ID="cbIsActive" runat="server" /></td>
                    </tr>
                    <tr id="TRType" Visible="false" runat="server">
                        <td><asp:Label ID="lblType" runat="server" Text="|DiscountPolicyType" /></td>
                        <td>
                            <asp:DropDownList ID="ddlType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlType_SelectedIndexChanged">
                                <asp:ListItem Value="0" Text="|DiscountPolicyTypeFixed" />
                                <asp:ListItem Value="1" Text="|DiscountPolicyTypeQuantityRappel" />
                                <asp:ListItem Value="2" Text="|DiscountPolicyTypeValueRappel" />
                            </asp:DropDownList>
                        </td>
                    </tr>
                    <tr id="TRFixedDiscount" Visible="false" runat="server">
                        <td><asp:Label ID="lblFixedDiscountPercentage" runat="server" Text="|DiscountPolicyFixedDiscountPercentage" /></td>
                        <td><asp:TextBox ID="txtFixedDiscountPercentage" runat="server" /><uc:wucNumericUpDown ID="wucNUDDiscountPercentage" runat="server" ControlToUpdate="txtFixedDiscountPercentage" MaximumValue="100" /><asp:RequiredFieldValidator ID="rfvDiscountPercentage" runat="server" ControlToValidate="txtFixedDiscountPercentage" Text="*" Display="Dynamic" /><asp:RegularExpressionValidator ID="revDiscountPercentage" runat="server" ControlToValidate="txtFixedDiscountPercentage" Text="*" Display="Dynamic" /></td>
                    </tr>
                    <tr id="TRRappelDiscounts" runat="server" Visible="false">
                        <td colspan="2">
                            <table id="TABLERappel" runat="server">
                                <tr>
                                    <td><asp:Label ID="lblLowerBound" runat="server" Text="|DiscountPolicyLowerBound" /></td>
                                    <td><asp:Label ID="lblUpperBound" runat="server" Text="|DiscountPolicyUpperBound" /></td>
                                    <td><asp:Label ID="lblDiscountPolicyPercentageRappel" runat="server" Text="|DiscountPolicyDiscountPercentage" /></td>
                                </tr>
                                <tr>
                                    <td><asp:TextBox ID="txtLowerBound1" runat="server" /><uc:wucNumericUpDown ID="wucNUDLowerBound1" runat="server" ControlToUpdate="txtLowerBound1" /><asp:RequiredFieldValidator ID="rfvLowerBound1" runat="server" ControlToValidate="txtLowerBound1" Text="*" Display="Dynamic" /><asp:RegularExpressionValidator ID="revLowerBound1" runat="server" ControlToValidate="txtLowerBound1" Text="*" Display="Dynamic" /></td>
                                    <td><asp:TextBox ID="txtUpperBound1" runat="server" /><uc:wucNumericUpDown ID="wucNUDUpperBound1" runat="server" ControlToUpdate="txtUpperBound1" /><asp:RequiredFieldValidator ID="rfvUpperBound1" runat="server" ControlToValidate="txtUpperBound1" Text="*" Display="Dynamic" /><asp:RegularExpressionValidator ID="revUpperBound1" runat="server" ControlToValidate="txtUpperBound1" Text="*" Display="Dynamic" /></td>
                                    <td><asp:TextBox ID="txtDiscountPercentage1" runat="server" /><uc:wucNumericUpDown ID="wucNUDDiscountPercentage1" runat="server" ControlToUpdate="txtDiscountPercentage1" MaximumValue="100" /><asp:RequiredFieldValidator ID="rfvDiscountPercentage1" runat="server" ControlToValidate="txtDiscountPercentage1" Text="*" Display="Dynamic" /><asp:RegularExpressionValidator ID="revDiscountPercentage1" runat="server" ControlToValidate="txtDiscountPercentage1" Text="*" Display="Dynamic" /></td>
                                </tr>
                                <tr>
                                    <td><asp:TextBox ID="txtLowerBound2" runat="server" /><uc:wucNumericUpDown ID="wucNUDLowerBound2" runat="server" ControlToUpdate="txtLowerBound2" /><asp:RequiredFieldValidator ID="rfvLowerBound2" runat="server" ControlToValidate="txtLowerBound2" Text="*" Display="Dynamic" /><asp:RegularExpressionValidator ID="revLowerBound2" runat="server" ControlToValidate="txtLowerBound2" Text="*" Display="Dynamic" /></td>
                                    <td><asp:TextBox ID="txtUpperBound2" runat="server" /><uc:wucNumericUpDown ID="wucNUDUpperBound2" runat="server" ControlToUpdate="txtUpperBound2" /><asp:RequiredFieldValidator ID="rfvUpperBound2" runat="server" ControlToValidate="txtUpperBound2" Text="*" Display="Dynamic" /><asp:RegularExpressionValidator ID="revUpperBound2" runat="server" ControlToValidate="txtUpperBound2" Text="*" Display="Dynamic" /></td>
                                    <td><asp:TextBox ID="txtDiscountPercentage2" runat="server" /><uc:wucNumericUpDown ID="wucNUDDiscountPercentage2" runat="server" ControlToUpdate="txtDiscountPercentage2" MaximumValue="100" /><asp:RequiredFieldValidator ID="rfvDiscountPercentage2" runat="server" ControlToValidate="txtDiscountPercentage2" Text="*" Display="Dynamic" /><asp:RegularExpressionValidator ID="revDiscountPercentage2" runat="server" ControlToValidate="txtDiscountPercentage2" Text="*" Display="Dynamic" /></td>
                                </tr>
                                <tr>
                                    <td><asp:TextBox ID="txtLowerBound3" runat="server" /><uc:wucNumericUpDown ID="wucNUDLowerBound3" runat="server" ControlToUpdate="txtLowerBound3" /><asp:RequiredFieldValidator ID="rfvLowerBound3" runat="server" ControlToValidate="txtLowerBound3" Text="*" Display="Dynamic" /><asp:RegularExpressionValidator ID="revLowerBound3" runat="server" ControlToValidate="txtLowerBound3" Text="*" Display="Dynamic" /></td>
                                    <td><asp:TextBox ID="txtUpperBound3" runat="server" /><uc:wucNumericUpDown ID="wucNUDUpperBound3" runat="server" ControlToUpdate="txtUpperBound3" /><asp:RequiredFieldValidator ID="rfvUpperBound3" runat="server" ControlToValidate="txtUpperBound3" Text="*" Display="Dynamic" /><asp:RegularExpressionValidator ID="revUpperBound3" runat="server" ControlToValidate="txtUpperBound3" Text="*" Display="Dynamic" /></td>
                                    <td><asp:TextBox ID="txtDiscountPercentage3" runat="server" /><uc:wucNumericUpDown ID="wucNUDDiscountPercentage3" runat="server" ControlToUpdate="txtDiscountPercentage3" MaximumValue="100" /><asp:RequiredFieldValidator ID="rfvDiscountPercentage3" runat="server" ControlToValidate="txtDiscountPercentage3" Text="*" Display="Dynamic" /><asp:RegularExpressionValidator ID="revDiscountPercentage3" runat="server" ControlToValidate="txtDiscountPercentage3" Text="*" Display="Dynamic" /></td>
                                </tr>
                                <tr>
                                    <td><asp:TextBox ID="txtLowerBound4" runat="server" /><uc:wucNumericUpDown ID="wucNUDLowerBound4" runat="server" ControlToUpdate="txtLowerBound4" /><asp:RequiredFieldValidator ID="rfvLowerBound4" runat="server" ControlToValidate="txtLowerBound4" Text="*" Display="Dynamic" /><asp:RegularExpressionValidator ID="revLowerBound4" runat="server" ControlToValidate="txtLowerBound4" Text="*" Display="Dynamic" /></td>
                                    <td><asp:TextBox ID="txtUpperBound4" runat="server" /><uc:wucNumericUpDown ID="wucNUDUpperBound4" runat="server" ControlToUpdate="txtUpperBound4" /><asp:RequiredFieldValidator ID="rfvUpperBound4" runat="server" ControlToValidate="txtUpperBound4" Text="*" Display="Dynamic" /><asp:RegularExpressionValidator ID="revUpperBound4" runat="server" ControlToValidate="txtUpperBound4" Text="*" Display="Dynamic" /></td>
                                    <td><asp:TextBox ID="txtDiscountPercentage4" runat="server" /><uc:wucNumericUpDown ID="wucNUDDiscountPercentage4" runat="server" ControlToUpdate="txtDiscountPercentage4" MaximumValue="100" /><asp:RequiredFieldValidator ID="rfvDiscountPercentage4" runat="server" ControlToValidate="txtDiscountPercentage4" Text="*" Display="Dynamic" /><asp:RegularExpressionValidator ID="revDiscountPercentage4" runat="server" ControlToValidate="txtDiscountPercentage4" Text="*" Display="Dynamic" /></td>
                                </tr>
                                <tr>
                                    <td><asp:TextBox ID="txtLowerBound5" runat="server" /><uc:wucNumericUpDown ID="wucNUDLowerBound5" runat="server" ControlToUpdate="txtLowerBound5" /><asp:RequiredFieldValidator ID="rfvLowerBound5" runat="server" ControlToValidate="txtLowerBound5" Text="*" Display="Dynamic" /><asp:RegularExpressionValidator ID="revLowerBound5" runat="server" ControlToValidate="txtLowerBound5" Text="*" Display="Dynamic" /></td>
                                    <td><asp:TextBox ID="txtUpperBound5" runat="server" /><uc:wucNumericUpDown ID="wucNUDUpperBound5" runat="server" ControlToUpdate="txtUpperBound5" /><asp:RequiredFieldValidator ID="rfvUpperBound5" runat="server" ControlToValidate="txtUpperBound5" Text="*" Display="Dynamic" /><asp:RegularExpressionValidator ID="revUpperBound5" runat="server" ControlToValidate="txtUpperBound5" Text="*" Display="Dynamic" /></td>
                                    <td><asp:TextBox ID="txtDiscountPercentage5" runat="server" /><uc:wucNumericUpDown ID="wucNUDDiscountPercentage5" runat="server" ControlToUpdate="txtDiscountPercentage5" MaximumValue="100" /><asp:RequiredFieldValidator ID="rfvDiscountPercentage5" runat="server" ControlToValidate="txtDiscountPercentage5" Text="*" Display="Dynamic" /><asp:RegularExpressionValidator ID="revDiscountPercentage5" runat="server" ControlToValidate="txtDiscountPercentage5" Text="*" Display="Dynamic" /></td>
                                </tr>
                            </table>
                        </td>
                    </tr>
                </table>
                <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
                <div class="cButtons">
                    <uc:wucButton ID="wucButtonShowMatrix" Text="|DiscountPolicyShowMatrix" runat="server" />
                    <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
                    <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" />
                </div>
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
