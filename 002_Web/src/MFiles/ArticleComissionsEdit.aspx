<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.ArticleComissionsEdit" %>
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
                    <tr id="TRType" runat="server">
                        <td><asp:Label ID="lblType" runat="server" Text="|ArticleComissionType" /></td>
                        <td><asp:DropDownList ID="ddlType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlType_SelectedIndexChanged" /></td>
                    </tr>
                    <tr id="TRComissions" runat="server">
                        <td colspan="2">
                        <table id="TABLEComissions" runat="server">
                            <tr class="FileListHeader">
                                <td><asp:Label ID="lblLowerBound" runat="server" Text="|ArticleLowerBound" /></td>
                                <td><asp:Label ID="lblUpperBound" runat="server" Text="|ArticleUpperBound" /></td>
                                <td><asp:Label ID="lblPercentage" runat="server" Text="|ReportSalesPersonComissionPercentage" /></td>
                            </tr>
                            <tr>
                                <td>
                                    <asp:TextBox ID="txtLowerBound1" runat="server" />
                                    <uc:wucNumericUpDown ID="wucNUDLowerBound1" runat="server" ControlToUpdate="txtLowerBound1" />
                                    <asp:RequiredFieldValidator ID="rfvLowerBound1" runat="server" ControlToValidate="txtLowerBound1" Display="Dynamic" Text="*" />
                                    <asp:RegularExpressionValidator ID="revLowerBound1" runat="server" ControlToValidate="txtLowerBound1" Display="Dynamic" Text="*" />
                                </td>
                                <td>
                                    <asp:TextBox ID="txtUpperBound1" runat="server" />
                                    <uc:wucNumericUpDown ID="wucNUDUpperBound1" runat="server" ControlToUpdate="txtUpperBound1" />
                                    <asp:RequiredFieldValidator ID="rfvUpperBound1" runat="server" ControlToValidate="txtUpperBound1" Display="Dynamic" Text="*" />
                                    <asp:RegularExpressionValidator ID="revUpperBound1" runat="server" ControlToValidate="txtUpperBound1" Display="Dynamic" Text="*" />
                                </td>
                                <td>
                                    <asp:TextBox ID="txtPercentage1" runat="server" />
                                    <uc:wucNumericUpDown ID="wucNUDPercentage1" runat="server" ControlToUpdate="txtPercentage1" />
                                    <asp:RequiredFieldValidator ID="rfvPercentage1" runat="server" ControlToValidate="txtPercentage1" Display="Dynamic" Text="*" />
                                    <asp:RegularExpressionValidator ID="revPercentage1" runat="server" ControlToValidate="txtPercentage1" Display="Dynamic" Text="*" />
                                </td>
                            </tr>
                            <tr>
                                <td>
                                    <asp:TextBox ID="txtLowerBound2" runat="server" />
                                    <uc:wucNumericUpDown ID="wucNUDLowerBound2" runat="server" ControlToUpdate="txtLowerBound2" />
                                    <asp:RequiredFieldValidator ID="rfvLowerBound2" runat="server" ControlToValidate="txtLowerBound2" Display="Dynamic" Text="*" />
                                    <asp:RegularExpressionValidator ID="revLowerBound2" runat="server" ControlToValidate="txtLowerBound2" Display="Dynamic" Text="*" />
                                </td>
                                <td>
                                    <asp:TextBox ID="txtUpperBound2" runat="server" />
                                    <uc:wucNumericUpDown ID="wucNUDUpperBound2" runat="server" ControlToUpdate="txtUpperBound2" />
                                    <asp:RequiredFieldValidator ID="rfvUpperBound2" runat="server" ControlToValidate="txtUpperBound2" Display="Dynamic" Text="*" />
                                    <asp:RegularExpressionValidator ID="revUpperBound2" runat="server" ControlToValidate="txtUpperBound2" Display="Dynamic" Text="*" />
                                </td>
                                <td>
                                    <asp:TextBox ID="txtPercentage2" runat="server" />
                                    <uc:wucNumericUpDown ID="wucNUDPercentage2" runat="server" ControlToUpdate="txtPercentage2" />
                                    <asp:RequiredFieldValidator ID="rfvPercentage2" runat="server" ControlToValidate="txtPercentage2" Display="Dynamic" Text="*" />
                                    <asp:RegularExpressionValidator ID="revPercentage2" runat="server" ControlToValidate="txtPercentage2" Display="Dynamic" Text="*" />
                                </td>
                            </tr>
                            <tr>
                                <td>
                                    <asp:TextBox ID="txtLowerBound3" runat="server" />
                                    <uc:wucNumericUpDown ID="wucNUDLowerBound3" runat="server" ControlToUpdate="txtLowerBound3" />
                                    <asp:RequiredFieldValidator ID="rfvLowerBound3" runat="server" ControlToValidate="txtLowerBound3" Display="Dynamic" Text="*" />
                                    <asp:RegularExpressionValidator ID="revLowerBound3" runat="server" ControlToValidate="txtLowerBound3" Display="Dynamic" Text="*" />
                                </td>
                                <td>
                                    <asp:TextBox ID="txtUpperBound3" runat="server" />
                                    <uc:wucNumericUpDown ID="wucNUDUpperBound3" runat="server" ControlToUpdate="txtUpperBound3" />
                                    <asp:RequiredFieldValidator ID="rfvUpperBound3" runat="server" ControlToValidate="txtUpperBound3" Display="Dynamic" Text="*" />
                                    <asp:RegularExpressionValidator ID="revUpperBound3" runat="server" ControlToValidate="txtUpperBound3" Display="Dynamic" Text="*" />
                                </td>
                                <td>
                                    <asp:TextBox ID="txtPercentage3" runat="server" />
                                    <uc:wucNumericUpDown ID="wucNUDPercentage3" runat="server" ControlToUpdate="txtPercentage3" />
                                    <asp:RequiredFieldValidator ID="rfvPercentage3" runat="server" ControlToValidate="txtPercentage3" Display="Dynamic" Text="*" />
                                    <asp:RegularExpressionValidator ID="revPercentage3" runat="server" ControlToValidate="txtPercentage3" Display="Dynamic" Text="*" />
                                </td>
                            </tr>
                            <tr>
                                <td>
                                    <asp:TextBox ID="txtLowerBound4" runat="server" />
                                    <uc:wucNumericUpDown ID="wucNUDLowerBound4" runat="server" ControlToUpdate="txtLowerBound4" />
                                    <asp:RequiredFieldValidator ID="rfvLowerBound4" runat="server" ControlToValidate="txtLowerBound4" Display="Dynamic" Text="*" />
                                    <asp:RegularExpressionValidator ID="revLowerBound4" runat="server" ControlToValidate="txtLowerBound4" Display="Dynamic" Text="*" />
                                </td>
                                <td>
                                    <asp:TextBox ID="txtUpperBound4" runat="server" />
                                    <uc:wucNumericUpDown ID="wucNUDUpperBound4" runat="server" ControlToUpdate="txtUpperBound4" />
                                    <asp:RequiredFieldValidator ID="rfvUpperBound4" runat="server" ControlToValidate="txtUpperBound4" Display="Dynamic" Text="*" />
                                    <asp:RegularExpressionValidator ID="revUpperBound4" runat="server" ControlToValidate="txtUpperBound4" Display="Dynamic" Text="*" />
                                </td>
                                <td>
                                    <asp:TextBox ID="txtPercentage4" runat="server" />
                                    <uc:wucNumericUpDown ID="wucNUDPercentage4" runat="server" ControlToUpdate="txtPercentage4" />
                                    <asp:RequiredFieldValidator ID="rfvPercentage4" runat="server" ControlToValidate="txtPercentage4" Display="Dynamic" Text="*" />
                                    <asp:RegularExpressionValidator ID="revPercentage4" runat="server" ControlToValidate="txtPercentage4" Display="Dynamic" Text="*" />
                                </td>
                            </tr>
                            <tr>
                                <td>
                                    <asp:TextBox ID="txtLowerBound5" runat="server" />
                                    <uc:wucNumericUpDown ID="wucNUDLowerBound5" runat="server" ControlToUpdate="txtLowerBound5" />
                                    <asp:RequiredFieldValidator ID="rfvLowerBound5" runat="server" ControlToValidate="txtLowerBound5" Display="Dynamic" Text="*" />
                                    <asp:RegularExpressionValidator ID="revLowerBound5" runat="server" ControlToValidate="txtLowerBound5" Display="Dynamic" Text="*" />
                                </td>
                                <td>
                                    <asp:TextBox ID="txtUpperBound5" runat="server" />
                                    <uc:wucNumericUpDown ID="wucNUDUpperBound5" runat="server" ControlToUpdate="txtUpperBound5" />
                                    <asp:RequiredFieldValidator ID="rfvUpperBound5" runat="server" ControlToValidate="txtUpperBound5" Display="Dynamic" Text="*" />
                                    <asp:RegularExpressionValidator ID="revUpperBound5" runat="server" ControlToValidate="txtUpperBound5" Display="Dynamic" Text="*" />
                                </td>
                                <td>
                                    <asp:TextBox ID="txtPercentage5" runat="server" />
                                    <uc:wucNumericUpDown ID="wucNUDPercentage5" runat="server" ControlToUpdate="txtPercentage5" />
                                    <asp:RequiredFieldValidator ID="rfvPercentage5" runat="server" ControlToValidate="txtPercentage5" Display="Dynamic" Text="*" />
                                    <asp:RegularExpressionValidator ID="revPercentage5" runat="server" ControlToValidate="txtPercentage5" Display="Dynamic" Text="*" />
                                </td>
                            </tr>
                        </table>
                        </td>
                    </tr>
                </table>
            </ContentTemplate>
        </asp:UpdatePanel>
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
        <div class="cButtons">
            <uc:wucButton ID="wucButtonConfirm" runat="server" Text="|ButtonConfirm" />
            <uc:wucButton ID="wucButtonCancel" runat="server" Text="|ButtonCancel" />
        </div>
    </form>
</body>
</html>
