<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MTransactions.DocumentIssueDocumentDetailSerialnumbers" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucMessagePanel.ascx" TagName="wucMessagePanel" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <div id="DIVAjaxPanel" runat="server" style="display:none"><img id="AjaxProgress" runat="server" alt="" /></div>
        <table id="TABLEQuantitiesNotAssigned" runat="server">
          <tr>
            <td><asp:Label ID="lblQuantityWithoutSerialNumbersAssigned" runat="server" Text="|DocumentIssueDocumentDetailSerialNumbersQuantityWithoutSerialNumbersAssigned" /></td>
            <td><asp:Label ID="lblQuantityWithoutSerialNumbersAssignedValue" runat="server" /></td>
          </tr>
        </table>
        <table id="TABLEFullRegister" runat="server">
          <tr>
            <td>
              <table>
                <tr>
                  <td id="TDMark" runat="server"><asp:Label ID="lblMark" runat="server" Text="|DocumentIssueDocumentDetailSerialNumbersMark" /></td>
                  <td id="TDNumber" runat="server"><asp:Label ID="lblCount" runat="server" Text="|DocumentIssueDocumentDetailSerialNumberNumber" /></td>
                  <td><asp:Label ID="lblSerialNumber" runat="server" Text="|DocumentIssueDocumentDetailSerialNumberSerialNumber" /></td>
                </tr>
              </table>
              <asp:Panel ID="panelFullRegister" runat="server">
                <table id="TABLEDocumentDetailSerialNumber" runat="server"></table>
              </asp:Panel>
            </td>
          </tr>
        </table>
        <table id="TABLERegistration" runat="server">
          <tr>
            <td><asp:Label ID="lblRegistrationPrefix" runat="server" Text="|DocumentIssueDocumentDetailSerialNumberRegistrationPrefix" /></td>
            <td>
              <asp:TextBox ID="txtRegistrationPrefix" runat="server" OnTextChanged="txtRegistrationPrefix_TextChanged" AutoPostBack="true" />
              <asp:CustomValidator ID="cvRegistrationPrefix" runat="server" ControlToValidate="txtRegistrationPrefix" Display="Dynamic" Text="*" />
            </td>
          </tr>
          <tr>
            <td><asp:Label ID="lblRegistrationFirstNumber" runat="server" Text="|DocumentIssueDocumentDetailSerialNumberRegistrationFirstNumber" /></td>
            <td>
              <asp:TextBox ID="txtRegistrationFirstNumber" runat="server" OnTextChanged="txtRegistrationFirstNumber_TextChanged" AutoPostBack="true" />
              <asp:CustomValidator ID="cvRegistrationFirstNumber" runat="server" ControlToValidate="txtRegistrationFirstNumber" Display="Dynamic" Text="*" />
            </td>
          </tr>
          <tr>
            <td><asp:Label ID="lblRegistrationFirstNumberInfo" runat="server" Text="|DocumentIssueDocumentDetailSerialNumberRegistrationFirstNumberInfo" /></td>
            <td><asp:Label ID="lblRegistrationFirstNumberInfoValue" runat="server" /></td>
          </tr>
          <tr>
            <td><asp:Label ID="lblRegistrationLastNumberInfo" runat="server" Text="|DocumentIssueDocumentDetailSerialNumberRegistrationLastNumberInfo" /></td>
            <td><asp:Label ID="lblRegistrationLastNumberInfoValue" runat="server" /></td>
          </tr>
        </table>
        <table id="TABLESequence" runat="server">
          <tr>
            <td><asp:Label ID="lblSequenceFirstNumber" runat="server" Text="|DocumentIssueDocumentDetailSerialNumberSequenceFirstNumber" /></td>
            <td>
              <asp:TextBox ID="txtSequenceFirstNumber" runat="server" OnTextChanged="txtSequenceFirstNumber_TextChanged" AutoPostBack="true" />
              <asp:CustomValidator ID="cvSequenceFirstNumber" runat="server" ControlToValidate="txtSequenceFirstNumber" Display="Dynamic" Text="*" />
            </td>
          </tr>
          <tr>
            <td><asp:Label ID="lblSequenceFormat" runat="server" Text="|DocumentIssueDocumentDetailSerialNumberSequenceFormat" /></td>
            <td>
              <asp:TextBox ID="txtSequenceFormat" runat="server" OnTextChanged="txtSequenceFormat_TextChanged" AutoPostBack="true" />
              <asp:CustomValidator ID="cvSequenceFormat" runat="server" ControlToValidate="txtSequenceFormat" Display="Dynamic" Text="*" />
            </td>
          </tr>
          <tr>
            <td><asp:Label ID="lblSequenceFirstNumberInfo" runat="server" Text="|DocumentIssueDocumentDetailSerialNumberSequenceFirstNumberInfo" /></td>
            <td><asp:Label ID="lblSequenceFirstNumberInfoValue" runat="server" /></td>
          </tr>
          <tr>
            <td><asp:Label ID="lblSequenceLastNumberInfo" runat="server" Text="|DocumentIssueDocumentDetailSerialNumberSequenceLastNumberInfo" /></td>
            <td><asp:Label ID="lblSequenceLastNumberInfoValue" runat="server" /></td>
          </tr>
        </table>
        <uc:wucButton ID="wucButtonChangeEditingType" runat="server" />
        <uc:wucButton ID="wucButtonEditMode" Text="|DocumentIssueDocumentDetailSerialNumbersButtonEditMode" runat="server" />
        <uc:wucButton ID="wucButtonConfirm" Text="|ButtonConfirm" runat="server" />
        <uc:wucButton ID="wucButtonCancel" Text="|ButtonCancel" runat="server" />
        <uc:wucButton ID="wucButtonClose" Text="|ButtonClose" runat="server" />
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
        <asp:TextBox ID="txtEditMode" runat="server" style="display:none" />
        <asp:TextBox ID="txtScrollPosition" runat="server" style="display:none" />
    </form>
</body>
</html>
