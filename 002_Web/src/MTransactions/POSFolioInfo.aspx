<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MTransactions.POSFolioInfo" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta http-equiv="X-UA-Compatible" content="IE=edge" />
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:UpdatePanel ID="panelList" runat="server">
            <ContentTemplate>
                <table>
                    <tr>
                        <td><asp:Label ID="lblRoomID" runat="server" Text="|POSPMSGuestListRoomID" /></td>
                        <td><asp:TextBox ID="txtRoomID" runat="server" ReadOnly="true" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblFolioNumber" runat="server" Text="|POSPMSGuestListFolioNumber" /></td>
                        <td><asp:TextBox ID="txtFolioNumber" runat="server" ReadOnly="true" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblCredit" runat="server" /></td>
                        <td><asp:TextBox ID="txtCredit" runat="server" ReadOnly="true" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblName" runat="server" /></td>
                        <td><asp:TextBox ID="txtName" runat="server" ReadOnly="true" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblArrivalDate" runat="server" /></td>
                        <td><asp:TextBox ID="txtArrivalDate" runat="server" ReadOnly="true" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblDepartureDate" runat="server" /></td>
                        <td><asp:TextBox ID="txtDepartureDate" runat="server" ReadOnly="true" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblAgency" runat="server" /></td>
                        <td><asp:TextBox ID="txtAgency" runat="server" ReadOnly="true" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblMealID" runat="server" /></td>
                        <td><asp:TextBox ID="txtMealID" runat="server" ReadOnly="true" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblAdults" runat="server" /></td>
                        <td><asp:TextBox ID="txtAdults" runat="server" ReadOnly="true" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblChildren" runat="server" /></td>
                        <td><asp:TextBox ID="txtChildren" runat="server" ReadOnly="true" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblChildrenNoPay" runat="server" /></td>
                        <td><asp:TextBox ID="txtChildrenNoPay" runat="server" ReadOnly="true" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblBabies" runat="server" /></td>
                        <td><asp:TextBox ID="txtBabies" runat="server" ReadOnly="true" /></td>
                    </tr>
                    <tr>
                        <td><asp:Label ID="lblPOSAlarmText" runat="server" /></td>
                        <td><asp:TextBox ID="txtPOSAlarmText" runat="server" ReadOnly="true" /></td>
                    </tr>
                </table>
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
