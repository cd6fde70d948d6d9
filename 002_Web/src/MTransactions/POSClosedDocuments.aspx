<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MTransactions.POSClosedDocuments" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta http-equiv="X-UA-Compatible" content="IE=edge" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:UpdatePanel ID="panelClosedDocumentsFilter" runat="server">
            <ContentTemplate>
                <table>
                    <tr>
                        <td><asp:Label ID="lblClosedDocumentsDocumentDate" runat="server" Text="|POSClosedDocumentsDocumentDate" /></td>
                        <td><asp:TextBox ID="txtClosedDocumentsDocumentDateFilter" runat="server" /></td>
                        <td><asp:Label ID="lblClosedDocumentsDocumentType" runat="server" Text="|POSClosedDocumentsDocumentType" /></td>
                        <td><asp:DropDownList ID="ddlClosedDocumentsDocumentType" runat="server" /></td>
                        <td><asp:Label ID="lblClosedDocumentsDocumentNumber" runat="server" Text="|POSClosedDocumentsDocumentNumber" /></td>
                        <td><asp:TextBox ID="txtClosedDocumentsDocumentNumber" runat="server" /></td>
                        <td><asp:Label ID="lblClosedDocumentsAllServicezones" runat="server" Text="|ClosedDocumentsAllServicezones" /></td>
                        <td><asp:CheckBox ID="cbShowAllWarehouse" runat="server" AutoPostBack="true" OnCheckedChanged="cbShowAllWarehouse_CheckedChanged" /></td>
                        <td><asp:LinkButton ID="lnkStartClosedDocuments" runat="server" OnClick="lnkStartClosedDocuments_Click" /></td>
                    </tr>
                </table>
                <asp:PlaceHolder ID="phModalClosedDocumentsTable" runat="server" />
                <div>
                    <asp:LinkButton ID="lnkModalClosedDocumentsFirst" runat="server" OnClick="lnkModalClosedDocumentsFirst_Click" Text="|&lt;" />
                    <asp:LinkButton ID="lnkModalClosedDocumentsPrev" runat="server" OnClick="lnkModalClosedDocumentsPrev_Click" Text="&lt;" />
                    <asp:PlaceHolder ID="phModalClosedDocumentsPages" runat="server" />
                    <asp:LinkButton ID="lnkModalClosedDocumentsNext" runat="server" OnClick="lnkModalClosedDocumentsNext_Click" Text="&gt;" />
                    <asp:LinkButton ID="lnkModalClosedDocumentsLast" runat="server" OnClick="lnkModalClosedDocumentsLast_Click" Text="&gt;|" />
                </div>
                <div style="display: none">
                    <asp:TextBox ID="txtDatePickerFormat" runat="server" />
                    <asp:TextBox ID="txtMessage" runat="server" />
                </div>
                <div>
                    <span id="ButtonKeyboard" runat="server"></span>
                    <span id="ButtonCancel" runat="server"></span>
                </div>
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
