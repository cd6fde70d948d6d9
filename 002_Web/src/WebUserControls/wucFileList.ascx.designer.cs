namespace Web.WebUserControls
{
    public partial class wucFileList
    {
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl FileListMainDiv;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl FilterDiv;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell TDMainFilter;
        protected global::System.Web.UI.HtmlControls.HtmlTable TABLENewFilter;
        protected global::System.Web.UI.WebControls.ImageButton ibAddFilter;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell TDMainFilterDummy;
        protected global::Web.WebUserControls.wucButton wucButtonFilter;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRExtraFilter;
        protected global::System.Web.UI.WebControls.Label lblExtraFilter;
        protected global::System.Web.UI.WebControls.CheckBox cbExtraFilter;
        protected global::System.Web.UI.HtmlControls.HtmlTable TableFileList;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl FileListDiv;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl HeaderDIV;
        protected global::System.Web.UI.HtmlControls.HtmlTable headertable;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow headertabletr;
        protected global::System.Web.UI.WebControls.GridView fileList;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divpager;
        protected global::System.Web.UI.WebControls.ImageButton btnFirst;
        protected global::System.Web.UI.WebControls.ImageButton btnPrev;
        protected global::System.Web.UI.WebControls.Image imgActual;
        protected global::System.Web.UI.WebControls.Label lblPageCount;
        protected global::System.Web.UI.WebControls.ImageButton btnNext;
        protected global::System.Web.UI.WebControls.ImageButton btnLast;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Div1;
        protected global::Web.WebUserControls.wucButton wucButtonExtraButton1;
        protected global::Web.WebUserControls.wucButton wucButtonExtraButton2;
        protected global::Web.WebUserControls.wucButton wucButtonExtraButton3;
        protected global::Web.WebUserControls.wucButton wucButtonExtraButton4;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl NavDiv;
        protected global::Web.WebUserControls.wucButton wucButtonKeyboard;
        protected global::Web.WebUserControls.wucButton wucButtonExtraButtonRight1;
        protected global::Web.WebUserControls.wucButton wucButtonExtraButtonRight2;
        protected global::Web.WebUserControls.wucButton wucButtonExtraButtonRight3;
        protected global::Web.WebUserControls.wucButton wucButtonInsert;
        protected global::Web.WebUserControls.wucButton wucButtonExit;
        protected global::System.Web.UI.WebControls.LinkButton lnkRefresh;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
        protected global::LinqDataSourceStandIn.LinqDataSource UCDataSource2;
    }
}
