<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MFiles.UnitEdit" %>
<%@ Register Src="../WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="../WebUserControls/wucHelpList.ascx" TagName="wucHelpList" TagPrefix="uc" %>
<%@ Register Src="../WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
<%@ Register Src="../WebUserControls/wucNumericUpDown.ascx" TagName="wucNumericUpDown" TagPrefix="uc" %>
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
                        <td><asp:Label ID="lblIsActive" runat="server" Text="|UnitIsActive" /></td>
                        <td><asp:CheckBox ID="cbIsActive" runat="server" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblCode" runat="server" Text="|UnitCode" /></td>
                        <td>
                            <asp:TextBox ID="txtCode" runat="server" MaxLength="5" />
                            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtCode" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblDesignation" runat="server" Text="|UnitDesignation" /></td>
                        <td>
                            <asp:TextBox ID="txtDesignation" runat="server" MaxLength="30" />
                            <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtDesignation" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblUseXYZQuantity" runat="server" Text="|UnitUseXYZQuantity" /></td>
                        <td><asp:CheckBox ID="cbUseXYZQuantity" runat="server" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblType" runat="server" Text="|UnitType" /></td>
                        <td><asp:DropDownList ID="ddlType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlType_SelectedIndexChanged" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblBaseUnit" runat="server" Text="|UnitBaseUnit" /></td>
                        <td>
                            <asp:TextBox ID="txtBaseUnitCode" runat="server" MaxLength="5" AutoPostBack="true" OnTextChanged="txtBaseUnitCode_TextChanged" />
                            <uc:wucHelpList ID="wucHLBaseUnitCode" runat="server" HelpWindowID="fileUnits" UpdateTextbox="txtBaseUnitCode" UpdateField="UnitCode" />
                            <asp:CustomValidator ID="cvBaseUnitCode" runat="server" ControlToValidate="txtBaseUnitCode" Display="Dynamic" Text="*" />
                            <asp:Label ID="lblBaseUnitDesignation" runat="server" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblConversionFactor" runat="server" Text="|UnitConversionFactor" /></td>
                        <td>
                            <asp:TextBox ID="txtConversionFactor" runat="server" AutoPostBack="true" OnTextChanged="txtConversionFactor_TextChanged" />
                            <uc:wucNumericUpDown ID="wucNUDConversionFactor" runat="server" ControlToUpdate="txtConversionFactor" MinimumValue="0" FireOnChangeEvent="true" />
                            <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="txtConversionFactor" Display="Dynamic" Text="*" />
                        </td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblAbsoluteValue" runat="server" Text="|UnitAbsoluteValue" /></td>
                        <td><asp:TextBox ID="txtAbsoluteValue" runat="server" Enabled="false" /></td>
                    </tr>
                    <tr id="TRCVCode" runat="server">
                        <td><asp:Label ID="lblCVCode" runat="server" Text="|UnitCVCode" /></td>
                        <td>
                            <asp:TextBox ID="txtUnitCVCode" runat="server" MaxLength="10" />
                            <asp:HyperLink ID="hlCVCode" runat="server" Target="_blank"><asp:Image ID="imgCVCode" runat="server" /></asp:HyperLink>
                        </td>
                    </tr>
                    <tr id="TREDICode" runat="server">
                        <td><asp:Label ID="lblEDICode" runat="server" Text="|UnitEDICode" /></td>
                        <td>
                            <asp:TextBox ID="txtEDICode" runat="server" MaxLength="3" />
                            <asp:Image ID="imgEDICode" runat="server" />
                        </td>
                    </tr>
                </table>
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
