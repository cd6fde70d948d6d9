<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.MTransactions.InternalRequisitionsToProcess" %>
<%@ Register Src="~/WebUserControls/wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Src="~/WebUserControls/wucFileList.ascx" TagName="wucFileList" TagPrefix="uc" %>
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
        <table>
            <tr>
                <td><asp:Label ID="lblWarehouse" runat="server" Text="|InternalRequisitionsToProcessWarehouse" /></td>
                <td><asp:DropDownList ID="ddlWarehouse" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlWarehouse_SelectedIndexChanged" /></td>
                <td><asp:Label ID="lblDocumentType" runat="server" Text="|InternalRequisitionsToProcessDocumentType" /></td>
                <td><asp:DropDownList ID="ddlDocumentType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlDocumentType_SelectedIndexChanged" /></td>
                <td><uc:wucButton ID="wucButtonRefresh" runat="server" /></td>
            </tr>
        </table>
        <uc:wucFileList ID="wucFileList1" runat="server" />
        <uc:wucMessagePanel ID="wucMessagePanel1" runat="server" />
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <asp:LinkButton ID="lbChangeProcessMark" runat="server" OnClick="lbChangeProcessMark_Click" style="display:none" />
                <asp:HiddenField ID="hfRequisitionToProcessID" runat="server" />
                <asp:LinkButton ID="lbSetRequisitionsAsProcessed" runat="server" OnCommand="lbSetRequisitionsAsProcessed_Command" style="display:none" />
                <asp:LinkButton ID="lbConvertRequisitionsConfirmed" runat="server" OnCommand="lbConvertRequisitionsConfirmed_Command" style="display:none" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
