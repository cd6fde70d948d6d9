<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MTransactions.POSImportDocuments" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta http-equiv="X-UA-Compatible" content="IE=edge" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:UpdatePanel ID="panelImportDocumentsFilter" runat="server">
            <ContentTemplate>
                <table>
                    <tr>
                        <td><asp:Label ID="Label9" runat="server" Text="|POSClosedDocumentsDocumentDate" /></td>
                        <td><asp:TextBox ID="txtImportDocumentsDateFilter" runat="server" /></td>
                        <td><asp:Label ID="lblImportDocumentsDocumentType" runat="server" Text="|POSClosedDocumentsDocumentType" /></td>
                        <td><asp:DropDownList ID="ddlImportDocumentsDocumentType" runat="server" /></td>
                        <td><asp:Label ID="lblImportDocumentsDocumentNumber" runat="server" Text="|POSClosedDocumentsDocumentNumber" /></td>
                        <td><asp:TextBox ID="txtImportDocumentsDocumentNumber" runat="server" /></td>
                        <td><asp:LinkButton ID="lnkStartImportDocuments" runat="server" OnClick="lnkStartImportDocuments_Click" /></td>
                        <td><asp:LinkButton ID="lnkModalImportDocumentsFilter" runat="server" OnClick="lnkModallImportDocumentsFilter_Click" /></td>
                    </tr>
                </table>
                <asp:PlaceHolder ID="phModalImportDocumentsTable" runat="server" />
                <div>
                    <asp:LinkButton ID="lnkModalImportDocumentsFirst" runat="server" OnClick="lnkModallImportDocumentsFirst_Click" Text="|&lt;" />
                    <asp:LinkButton ID="lnkModalImportDocumentsPrev" runat="server" OnClick="lnkModallImportDocumentsPrev_Click" Text="&lt;" />
                    <asp:LinkButton ID="lnkModalImportDocumentsNext" runat="server" OnClick="lnkModallImportDocumentsNext_Click" Text="&gt;" />
                    <asp:LinkButton ID="lnkModalImportDocumentsLast" runat="server" OnClick="lnkModallImportDocumentsLast_Click" Text="&gt;|" />
                </div>
                <asp:LinkButton ID="lnkImportDocuments" runat="server" OnClick="lnkImportDocument_Click" />
                <asp:TextBox ID="txtDatePickerFormat" runat="server" style="display: none" />
                <asp:CheckBox ID="cbImportDocumentsAffectStock" runat="server" />
                <asp:Label ID="POSImportDocumentsAffectStock" runat="server" Text="|POSImportDocumentsAffectStock" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdatePanel ID="panelImportDocumentsPages" runat="server" UpdateMode="Conditional">
            <ContentTemplate>
                <asp:PlaceHolder ID="phModalImportDocumentsPages" runat="server" />
                <div>
                    <span id="ButtonKeyboard" runat="server"></span>
                    <span id="ButtonCancel" runat="server"></span>
                </div>
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
