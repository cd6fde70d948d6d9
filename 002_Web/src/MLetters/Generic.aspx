<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MLetters.Generic" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucHelpList.ascx" TagName="wucHelpList" TagPrefix="uc" %>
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
        <asp:UpdateProgress ID="UpdateProgress1" runat="server">
            <ProgressTemplate><img id="AjaxProgress" runat="server" alt="" /></ProgressTemplate>
        </asp:UpdateProgress>
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <table>
                    <tr>
                        <td><asp:Label ID="lblFromEntityCode" runat="server" Text="|LettersGenericFromEntityCode" /></td>
                        <td><asp:TextBox ID="txtEntityFromCode" runat="server" /><uc:wucHelpList ID="wucHLEntityFromCode" runat="server" HelpWindowID="fileEntity" UpdateTextbox="txtEntityFromCode" UpdateField="Code" /><asp:RangeValidator ID="rvEntityFromCode" runat="server" ControlToValidate="txtEntityFromCode" Type="Integer" MinimumValue="0" MaximumValue="2147483647" Text="*" Display="Dynamic" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblToEntityCode" runat="server" Text="|LettersGenericToEntityCode" /></td>
                        <td><asp:TextBox ID="txtEntityToCode" runat="server" /><uc:wucHelpList ID="wucHLEntityToCode" runat="server" HelpWindowID="fileEntity" UpdateTextbox="txtEntityToCode" UpdateField="Code" /><asp:RangeValidator ID="rvEntityToCode" runat="server" ControlToValidate="txtEntityToCode" Type="Integer" MinimumValue="0" MaximumValue="2147483647" Text="*" Display="Dynamic" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblCreditLimitPercentage" runat="server" Text="|LettersGenericCreditLimitPercentage" /></td>
                        <td><asp:TextBox ID="txtCreditLimitPercentage" runat="server" Text="0" /><asp:Label ID="lblCreditLimitPercentageSymbol" runat="server" Text="%" /><uc:wucNumericUpDown ID="wucNUDCreditLimitPercentage" runat="server" ControlToUpdate="txtCreditLimitPercentage" MinimumValue="0" MaximumValue="100" /><asp:RequiredFieldValidator ID="rfvCreditLimitPercentage" runat="server" ControlToValidate="txtCreditLimitPercentage" Text="*" Display="Dynamic" /><asp:RangeValidator ID="rvCreditLimitPercentage" runat="server" ControlToValidate="txtCreditLimitPercentage" Type="Double" MinimumValue="0" MaximumValue="100" Text="*" Display="Dynamic" /></td>
                    </tr>
                    <tr id="TRPrintPreview" runat="server">
                        <td><asp:Label ID="lblPrintPreview" runat="server" Text="|LettersGenericPrintPreview" /></td>
                        <td><asp:CheckBox ID="cbPrintPreview" runat="server" /></td>
                    </tr>
                    <tr id="customReportRow" runat="server">
                        <td><asp:Label ID="lblCustomReport" runat="server" Text="|LettersLetterTemplate" /></td>
                        <td>
                            <asp:DropDownList ID="ddlCustomReport" runat="server">
                                <asp:ListItem Value="0" Text="|LetterTemplateTypeInternal" />
                                <asp:ListItem Value="1" Text="|LetterTemplateTypeCustom" />
                            </asp:DropDownList>
                        </td>
                    </tr>
                </table>
                <uc:wucButton ID="wucButtonConfirm" runat="server" />
                <uc:wucButton ID="wucButtonCancel" runat="server" />
                <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
