<%@ Control Language="C#" AutoEventWireup="true" Inherits="Web.WebUserControls.wucFileList" %>
<%@ Register Src="wucButton.ascx" TagName="wucButton" TagPrefix="uc" %>
<%@ Register Assembly="LinqDataSource" Namespace="LinqDataSourceStandIn" TagPrefix="ds" %>
<asp:UpdateProgress ID="UpdateProgress1" runat="server">
    <ProgressTemplate><img id="AjaxProgress" runat="server" alt="" /></ProgressTemplate>
</asp:UpdateProgress>
<asp:UpdatePanel ID="UpdatePanel1" runat="server">
    <ContentTemplate>
        <div id="FileListMainDiv" runat="server" class="FileListMainDiv">
            <div id="FilterDiv" runat="server" class="FileListFilterDiv">
                <table>
                    <tr>
                        <td id="TDMainFilter" runat="server"><table id="TABLENewFilter" runat="server"><tr><td></td></tr></table></td>
                        <td><asp:ImageButton ID="ibAddFilter" runat="server" OnClick="ibAddFilter_Click" /></td>
                        <td id="TDMainFilterDummy" runat="server"></td>
                        <td><uc:wucButton ID="wucButtonFilter" Text="|FileListFilter" runat="server" /></td>
                    </tr>
                    <tr id="TRExtraFilter" runat="server" visible="false">
                        <td colspan="4"><asp:Label ID="lblExtraFilter" runat="server" /><asp:CheckBox ID="cbExtraFilter" runat="server" /></td>
                    </tr>
                </table>
            </div>
            <table id="TableFileList" runat="server" class="FileListTable">
                <tr>
                    <td>
                        <div id="FileListDiv" runat="server" class="FileListDiv">
                            <div id="HeaderDIV" runat="server"><table id="headertable" runat="server"><tr id="headertabletr" runat="server"><td></td></tr></table></div>
                            <asp:GridView ID="fileList" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true" CssClass="FileList"
                                OnRowDataBound="fileList_RowDataBound" OnRowCommand="fileList_RowCommand" OnSorting="fileList_Sorting" OnPageIndexChanging="fileList_PageIndexChanging"
                                OnLoad="fileList_Load" OnDataBound="fileList_DataBound" OnPreRender="fileList_PreRender">
                                <Columns>
                                    <asp:TemplateField><ItemTemplate><asp:LinkButton ID="lnkSelect" runat="server" /></ItemTemplate></asp:TemplateField>
                                </Columns>
                            </asp:GridView>
                        </div>
                    </td>
                </tr>
            </table>
            <div id="divpager" runat="server" class="FileListPager">
                <asp:ImageButton ID="btnFirst" runat="server" CommandArgument="First" OnClick="btnPager_Click" />
                <asp:ImageButton ID="btnPrev" runat="server" CommandArgument="Prev" OnClick="btnPager_Click" />
                <asp:Image ID="imgActual" runat="server" />
                <asp:Label ID="lblPageCount" runat="server" />
                <asp:ImageButton ID="btnNext" runat="server" CommandArgument="Next" OnClick="btnPager_Click" />
                <asp:ImageButton ID="btnLast" runat="server" CommandArgument="Last" OnClick="btnPager_Click" />
            </div>
            <div id="Div1" runat="server" class="FileListButtons">
                <uc:wucButton ID="wucButtonExtraButton1" runat="server" Visible="false" />
                <uc:wucButton ID="wucButtonExtraButton2" runat="server" Visible="false" />
                <uc:wucButton ID="wucButtonExtraButton3" runat="server" Visible="false" />
                <uc:wucButton ID="wucButtonExtraButton4" runat="server" Visible="false" />
                <div id="NavDiv" runat="server" class="FileListNavDiv">
                    <uc:wucButton ID="wucButtonKeyboard" runat="server" Visible="false" />
                    <uc:wucButton ID="wucButtonExtraButtonRight1" runat="server" Visible="false" />
                    <uc:wucButton ID="wucButtonExtraButtonRight2" runat="server" Visible="false" />
                    <uc:wucButton ID="wucButtonExtraButtonRight3" runat="server" Visible="false" />
                    <uc:wucButton ID="wucButtonInsert" Text="|Insert" runat="server" />
                    <uc:wucButton ID="wucButtonExit" Text="|Exit" runat="server" />
                </div>
            </div>
            <asp:LinkButton ID="lnkRefresh" runat="server" OnCommand="lnkRefresh_Command" style="display:none" />
        </div>
    </ContentTemplate>
</asp:UpdatePanel>
<ds:LinqDataSource ID="UCDataSource2" runat="server" AutoSort="true" AutoPage="true" OnSelected="UCDataSource2_Selected" OnContextCreating="UCDataSource2_ContextCreating" />
