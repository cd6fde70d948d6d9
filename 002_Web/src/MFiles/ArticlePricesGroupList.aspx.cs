/*
 * Lets a user give each attribute combination of one article a price group letter, and keeps the
 * result in the session with a status for each row. OnInit builds or reuses a cArticleMatrixes
 * list stored under SESSION_NAME_ARTICLEMATRIXGROUPPRICES. It creates rows either from the
 * dimension object kept under ArticleMatrixEdit's session key or from the database, and each
 * cArticleMatrix row owns its own labels and price dropdown, so those controls live as long as the
 * session object does. Every request then redraws one twelve-row page of the table, filtered by
 * the nine attribute dropdowns, with the page number held in ViewState. The per-row dropdowns, the
 * combination dropdown and Confirm all change that same session object, and Confirm sets row
 * statuses before closing the window.
 */
namespace Web.MFiles
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using Web.WebUserControls;
    using System.Web.UI.HtmlControls;
    using DorneTia;
    using Unit = System.Web.UI.WebControls.Unit;

    public partial class ArticlePricesGroupList : WebUIBasePage
    {
        /// <summary>
        /// Current page, counted from 1. Page_Load restores it from ViewState before drawing, and
        /// DrawArticleMatrix clamps it into 1..PageCount and writes it back. It is the only paging
        /// value that survives a postback.
        /// </summary>
        private int PageNumber = 1;
        /// <summary>
        /// Total pages for the current filter. It is not stored anywhere, so it starts at 1 on
        /// every request and holds the real count only after DrawArticleMatrix has run. Page_Load
        /// draws before postback event handlers fire, which is why the LastPage command can rely on
        /// it.
        /// </summary>
        private int PageCount = 1;
        /// <summary>
        /// Set to true for the duration of DrawArticleMatrix. ddlPriceGroup_SelectedIndexChanged
        /// checks it and returns at once, so a call to that handler while rows are being built and
        /// their dropdowns set leaves every row's SelectedPriceGroup untouched.
        /// </summary>
        private bool IsDrawingMatrix = false;

        /// <summary>
        /// Holds every combination row of the article, not just the visible page. It starts empty
        /// on each request. LoadArticleMatrix either fills this instance and stores it in the
        /// session, or swaps it for the instance already there, so from OnInit onwards every change
        /// made through this field is a change to the session object.
        /// </summary>
        public cArticleMatrixes ArticleMatrixes = new cArticleMatrixes();

        /// <summary>
        /// Rows per table page. DrawArticleMatrix uses it both to compute PageCount and in
        /// Skip/Take, so the two stay in step if it is changed.
        /// </summary>
        private const int GridRowsPerPage = 12;

        /// <summary>
        /// Session key of the cArticleMatrixes object. LoadArticleMatrix uses whether this key
        /// holds a value to decide between building rows afresh and reusing the ones already in the
        /// session. Both loaders and the Confirm command write to it.
        /// </summary>
        public static string SESSION_NAME_ARTICLEMATRIXGROUPPRICES = "dicArticleGroupPrices";

        public override string PageOptionID
        {
            get
            {
                return "fileArticles";
            }
        }

        #region Page Events

        /// <summary>
        /// Confirm is wired to wucButton_OnCommand before base.OnInit, and Cancel is given the
        /// window close script as its OnClick. LoadArticleMatrix runs here rather than in Page_Load
        /// so that the row list, and the dropdown controls inside it, already exist when Page_Load
        /// draws the table and when postback handlers such as ddlPriceGroup_SelectedIndexChanged
        /// look rows up.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            this.wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            this.wucButtonCancel.OnClick = Window.GetCloseScript();

            base.OnInit(e);

            AddCSS(CurrentSession.Style.FileList);

            //Carrega o Artigo Matriz
            LoadArticleMatrix();
        }

        protected override void OnUnload(EventArgs e)
        {
            // The row controls live in the session, so this page's handler is detached at the end
            // of the request; the next request attaches its own.
            foreach (var aml in ArticleMatrixes.List.Values)
            {
                aml.ddlPriceGroup.SelectedIndexChanged -= ddlPriceGroup_SelectedIndexChanged;
            }

            base.OnUnload(e);
        }

        /// <summary>
        /// On the first request it sets up the buttons, pager images, dimension filters and
        /// combination dropdown. On every request it restores the page number and redraws. The
        /// table rows are created in code, so they have to be added again on each request,
        /// postbacks included, before any event handler runs.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                this.wucButtonConfirm.InitButton("Confirm", string.Empty, wucButton.eType.Normal, wucButton.eState.Enable);
                this.wucButtonCancel.InitButton("Cancel", string.Empty, wucButton.eType.Normal, wucButton.eState.Enable);
                // Users without edit rights lose the Confirm button and Cancel is relabelled with
                // the Exit text, so no Confirm pass can set row statuses from this page for them.
                if (!PageOptionAccess.CanEdit)
                {
                    this.wucButtonConfirm.Visible = false;
                    this.wucButtonCancel.Text = Resource.GetString("Exit");
                }

                this.btnFirst.ImageUrl = CurrentSession.Style.ImagesPath + "ListFirst.gif";
                this.btnPrev.ImageUrl = CurrentSession.Style.ImagesPath + "ListPrev.gif";
                this.imgActual.ImageUrl = CurrentSession.Style.ImagesPath + "ListActual.gif";
                this.btnNext.ImageUrl = CurrentSession.Style.ImagesPath + "ListNext.gif";
                this.btnLast.ImageUrl = CurrentSession.Style.ImagesPath + "ListLast.gif";
                // The progress image sits inside UpdateProgress1, so it is looked up there by ID.
                // When no control with that ID is found, the image source is simply not set.
                var AjaxMG = (HtmlImage)this.UpdateProgress1.FindControl("AjaxProgress");
                if (AjaxMG != null)
                {
                    AjaxMG.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
                }

                //Carrega as dimensões e atributos da ficha do artigo
                SetArticleDimensionsAndAttributes();

                //Carregar as listas dos Combo dos Grupos de Preço
                this.ddlSelectedCombinationPriceGroup.Items.Add(new ListItem("", ""));
                // The combination dropdown gets an empty first item followed by A to Z.
                // RefreshSelectedCombinationPriceGroup selects the empty item when the filtered
                // rows do not share a single group, and
                // ddlSelectedCombinationPriceGroup_SelectedIndexChanged does nothing while it is
                // selected.
                for (char letra = 'A'; letra <= 'Z'; letra++)
                {
                    this.ddlSelectedCombinationPriceGroup.Items.Add(new ListItem(letra.ToString(), letra.ToString()));
                }
                // At this point every attribute dropdown is either hidden or on its "0" item, so
                // the check covers all rows. If they all hold the same group, for example every
                // row still at the default A, the combination dropdown shows A.
                RefreshSelectedCombinationPriceGroup();
            }

            //Guardar Estado da Page
            if (this.ViewState["PageNumber"] != null)
            {
                // On the first request ViewState has no page number, so PageNumber keeps its
                // initial 1. On postbacks the page shown before is restored, so the draw below,
                // and any paging command after it, start from that page.
                this.PageNumber = (int)this.ViewState["PageNumber"];
            }

            //Construção da Matriz de Preços por Grupo de Preço de Venda
            DrawArticleMatrix();

            // The close script used by Cancel is also passed to OverrideFormKeyEscape. Closing
            // through Cancel skips Confirm, so selections changed during this visit stay in the
            // session rows until LoadArticleMatrix, on the next first request to this page, copies
            // OriginalPriceGroup back over them.
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        /// <summary>
        /// Fills the dimension labels and attribute dropdowns in display order; slots left hidden
        /// count as "no filter" wherever the dropdowns are read. Position k in the two lists below
        /// becomes ddlAttributes(k+1), which DrawArticleMatrix compares with each row's
        /// AttributeDimension(k+1)ID. The dimension object under ArticleMatrixEdit's session key is
        /// used when present; otherwise the article's dimensions and attributes are read from the
        /// database.
        /// </summary>
        private void SetArticleDimensionsAndAttributes()
        {
            byte DimensionIndex = 0;
            // The nine labels and nine dropdowns are paired by index. Nine is also the number of
            // dimension columns each table row has.
            List<Label> liTextDim = new List<Label> { lblDimension1, lblDimension2, lblDimension3, lblDimension4, lblDimension5, lblDimension6, lblDimension7, lblDimension8, lblDimension9 };
            List<DropDownList> liTextDDl = new List<DropDownList> { ddlAttributes1, ddlAttributes2, ddlAttributes3, ddlAttributes4, ddlAttributes5, ddlAttributes6, ddlAttributes7, ddlAttributes8, ddlAttributes9 };

            if (Session[ArticleMatrixEdit.SESSION_NAME_ARTICLEDIMENSIONS] != null)
            {
                // Only dimensions with an ExibitionOrder above 0 are shown, in that order, so a
                // dimension with order 0 gets no label and no filter.
                var lisArticleDimensions = (((ArticleMatrixEdit.cDimensions)Session[ArticleMatrixEdit.SESSION_NAME_ARTICLEDIMENSIONS]).List.Values).Where(ad => ad.ExibitionOrder > 0).OrderBy(ad => ad.ExibitionOrder).ToList();

                foreach (var ad in lisArticleDimensions)
                {
                    liTextDim[DimensionIndex].Text = ad.Designation;
                    liTextDim[DimensionIndex].Visible = true;
                    liTextDDl[DimensionIndex].Visible = true;
                    // With more than five dimensions, every shown dropdown is narrowed to 80
                    // pixels. Six dimensions give six 80-pixel dropdowns; five keep their default
                    // width.
                    if (lisArticleDimensions.Count() > 5)
                        liTextDDl[DimensionIndex].Width = new Unit(80);

                    // Only attributes flagged Used are offered, sorted by designation.
                    var lisArticleDimensionAttributes = ad.Attributes.List.Values.Where(ada => ada.Used == true).OrderBy(ada => ada.Designation).ToList();

                    // Every dropdown starts with an item whose value is "0". All readers of these
                    // dropdowns treat "0" as no filter for that dimension, and it is the selected
                    // item on the first request. The remaining values are attribute IDs, which the
                    // readers parse with Convert.ToInt32.
                    liTextDDl[DimensionIndex].Items.Add(new ListItem(Resource.GetString("ArticleStockDimensionAllAttributes"), "0"));
                    foreach (var a in lisArticleDimensionAttributes)
                    {
                        liTextDDl[DimensionIndex].Items.Add(new ListItem(a.Designation, a.ID.ToString()));
                    }

                    DimensionIndex++;
                }
            }
            else
            {
                // On the database path, the article's dimensions come in ExibitionOrder, without
                // the above-zero filter used on the session path.
                var lisArticleDimensions = CompanyDatabase.ArticleDimensions.Where(ad => ad.ArticleID == PageOperationID).OrderBy(ad => ad.ExibitionOrder).Select(ad => ad.Dimension);
                foreach (var d in lisArticleDimensions)
                {
                    liTextDim[DimensionIndex].Text = d.Designation;
                    liTextDim[DimensionIndex].Visible = true;
                    liTextDDl[DimensionIndex].Visible = true;
                    if (lisArticleDimensions.Count() > 5)
                        liTextDDl[DimensionIndex].Width = new Unit(80);

                    // The attributes offered are those of dimension d that are linked to this
                    // article through ArticleDimensionAttributes, sorted by designation.
                    var lisArticleDimensionAttributes = (from ada in CompanyDatabase.ArticleDimensionAttributes
                                                         join da in CompanyDatabase.DimensionAttributes on ada.DimensionAttributeID equals da.ID
                                                         where ada.ArticleID == PageOperationID && da.DimensionID == d.ID
                                                         orderby da.Designation
                                                         select da).ToList();

                    liTextDDl[DimensionIndex].Items.Add(new ListItem(Resource.GetString("ArticleStockDimensionAllAttributes"), "0"));
                    foreach (var a in lisArticleDimensionAttributes)
                    {

                        liTextDDl[DimensionIndex].Items.Add(new ListItem(a.Designation, a.ID.ToString()));
                    }

                    DimensionIndex++;
                }
            }
        }

        /// <summary>
        /// Actualiza o Estado da paginação para visualizar a página seguinte ou anterior
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">Commando para mudança de página da paginação</param>
        protected void Paging_OnCommand(object sender, CommandEventArgs e)
        {
            // Unknown command names fall through and change nothing. PreviousPage and NextPage
            // only step the number; DrawArticleMatrix then clamps it, so PreviousPage on page 1
            // gives 0 and is drawn as page 1. LastPage reads the PageCount that Page_Load's
            // earlier draw set in this same request, so a paging postback draws the table twice.
            switch (e.CommandName)
            {
                case "FirstPage":
                    this.PageNumber = 1;
                    DrawArticleMatrix();
                    break;
                case "PreviousPage":
                    this.PageNumber--;
                    DrawArticleMatrix();
                    break;
                case "NextPage":
                    this.PageNumber++;
                    DrawArticleMatrix();
                    break;
                case "LastPage":
                    this.PageNumber = PageCount;
                    DrawArticleMatrix();
                    break;
            }
        }


        /// <summary>
        /// Processo para desenhar a Matriz de Preços por Grupo de Venda
        /// </summary>
        private void DrawArticleMatrix()
        {
            // Rebuilds the whole table: a header row, then the rows that pass the nine attribute
            // filters, cut to the current page. Along the way it recomputes PageCount, clamps
            // PageNumber, saves the page number to ViewState and sets the pager. AlternateRow
            // starts true, so the first data row of every page gets FileListRow.
            bool AlternateRow = true;

            IsDrawingMatrix = true;
            // Clearing first lets the method run more than once in a request, as Page_Load and the
            // event handlers make it do, without stacking up duplicate rows.
            TABLEArticlePricesGroupList.Rows.Clear();

            HtmlTableRow row;

            //Pinta o cabeçalho da tabela
            //Pinta a Linha do Cabeçalho
            row = new HtmlTableRow();
            row.Attributes.Add("class", "FileListHeaderRow");

            // Counts the same joined dimensions that ArticleDimensions enumerates, so the padding
            // loop below knows how many blank headers to add.
            int DimensionsCount = (from ad in CompanyDatabase.ArticleDimensions
                                    join d in CompanyDatabase.Dimensions on ad.DimensionID equals d.ID
                                    where ad.ArticleID == PageOperationID
                                    orderby ad.ExibitionOrder
                                    select d).Count();

            var ArticleDimensions = from ad in CompanyDatabase.ArticleDimensions
                                        join d in CompanyDatabase.Dimensions on ad.DimensionID equals d.ID
                                        where ad.ArticleID == PageOperationID
                                        orderby ad.ExibitionOrder
                                        select d;

            foreach (var d in ArticleDimensions)
            {
                HTMLTools.AddCell(row, "cArticlePricesGroupHeader", d.Designation, "center");
            }
            // Pads the header to nine dimension columns so it lines up with the data rows, which
            // always have nine label cells plus the price cell. With three dimensions there are
            // three named headers, six "&nbsp;" headers and then the price group header, ten cells
            // in all.
            for (int i = DimensionsCount; i < 9; i++)
            {
                HTMLTools.AddCell(row, "cArticlePricesGroupHeader", "&nbsp;", "center");
            }

            //Pintar Coluna do Grupo de Preço
            HTMLTools.AddCell(row, "cArticlePricesGroupCellCenterHeader", Resource.GetString("ArticlePricesGroupPriceGroup"), "center");

            TABLEArticlePricesGroupList.Rows.Add(row);

            //Pintar Linhas da Matriz
            int? selectedAttribute1 = this.ddlAttributes1.Visible && this.ddlAttributes1.SelectedValue != "0" ? (int?)Convert.ToInt32(this.ddlAttributes1.SelectedValue) : null;
            int? selectedAttribute2 = this.ddlAttributes2.Visible && this.ddlAttributes2.SelectedValue != "0" ? (int?)Convert.ToInt32(this.ddlAttributes2.SelectedValue) : null;
            int? selectedAttribute3 = this.ddlAttributes3.Visible && this.ddlAttributes3.SelectedValue != "0" ? (int?)Convert.ToInt32(this.ddlAttributes3.SelectedValue) : null;
            int? selectedAttribute4 = this.ddlAttributes4.Visible && this.ddlAttributes4.SelectedValue != "0" ? (int?)Convert.ToInt32(this.ddlAttributes4.SelectedValue) : null;
            int? selectedAttribute5 = this.ddlAttributes5.Visible && this.ddlAttributes5.SelectedValue != "0" ? (int?)Convert.ToInt32(this.ddlAttributes5.SelectedValue) : null;
            int? selectedAttribute6 = this.ddlAttributes6.Visible && this.ddlAttributes6.SelectedValue != "0" ? (int?)Convert.ToInt32(this.ddlAttributes6.SelectedValue) : null;
            int? selectedAttribute7 = this.ddlAttributes7.Visible && this.ddlAttributes7.SelectedValue != "0" ? (int?)Convert.ToInt32(this.ddlAttributes7.SelectedValue) : null;
            int? selectedAttribute8 = this.ddlAttributes8.Visible && this.ddlAttributes8.SelectedValue != "0" ? (int?)Convert.ToInt32(this.ddlAttributes8.SelectedValue) : null;
            int? selectedAttribute9 = this.ddlAttributes9.Visible && this.ddlAttributes9.SelectedValue != "0" ? (int?)Convert.ToInt32(this.ddlAttributes9.SelectedValue) : null;

            // A dropdown filters only when it is visible and not on "0". A row passes when, for
            // every active filter, its attribute ID for that dimension equals the chosen ID; a row
            // whose ID there is null never matches an active filter. With dimension 1 set to
            // attribute 12 and the rest on "0", every row whose AttributeDimension1ID is 12
            // passes, whatever its other attributes. The query is deferred and is enumerated twice
            // below, by Count and by Skip/Take.
            var ArticleMatrixesFilterBySelectedAttribute = ArticleMatrixes.List.Values.Where(aml =>
                (!selectedAttribute1.HasValue || aml.AttributeDimension1ID == selectedAttribute1)
             && (!selectedAttribute2.HasValue || aml.AttributeDimension2ID == selectedAttribute2)
             && (!selectedAttribute3.HasValue || aml.AttributeDimension3ID == selectedAttribute3)
             && (!selectedAttribute4.HasValue || aml.AttributeDimension4ID == selectedAttribute4)
             && (!selectedAttribute5.HasValue || aml.AttributeDimension5ID == selectedAttribute5)
             && (!selectedAttribute6.HasValue || aml.AttributeDimension6ID == selectedAttribute6)
             && (!selectedAttribute7.HasValue || aml.AttributeDimension7ID == selectedAttribute7)
             && (!selectedAttribute8.HasValue || aml.AttributeDimension8ID == selectedAttribute8)
             && (!selectedAttribute9.HasValue || aml.AttributeDimension9ID == selectedAttribute9)
            );

            // The page count comes from integer division. 25 rows give 1 + 24/12 = 3 pages; 24
            // rows give 1 + 23/12 = 2; 12 rows give 1. No rows give 1 + (-1)/12 = 1 + 0 = 1,
            // because C# division truncates toward zero, so an empty filter still shows page 1 of
            // 1.
            double TotalPages = 1 + ((ArticleMatrixesFilterBySelectedAttribute.Count() - 1) / GridRowsPerPage);
            if (TotalPages != (int)TotalPages)
                TotalPages++;
            this.PageCount = (int)TotalPages;
            // Clamping covers filters that shrink the list and paging commands that step past
            // either end. On page 3 of 3, a filter that leaves 5 rows makes PageCount 1, so page 1
            // is drawn.
            if (this.PageNumber > this.PageCount) this.PageNumber = this.PageCount;
            if (this.PageNumber < 1) this.PageNumber = 1;
            // Saving after clamping means the next postback restores a page that exists for the
            // filter now in force.
            this.ViewState["PageNumber"] = this.PageNumber;

            lblPageCount.Text = string.Format("{0} / {1}", PageNumber, PageCount);
            // First and Previous are active only past page 1, and Next and Last only before the
            // last page. With a single page all four are disabled and get the Off class.
            btnFirst.Enabled = this.PageNumber > 1;
            btnFirst.CssClass = this.PageNumber > 1 ? "FileListDivInlineOn" : "FileListDivInlineOff";
            btnPrev.Enabled = this.PageNumber > 1;
            btnPrev.CssClass = this.PageNumber > 1 ? "FileListDivInlineOn" : "FileListDivInlineOff";
            btnNext.Enabled = this.PageNumber < this.PageCount;
            btnNext.CssClass = this.PageNumber < this.PageCount ? "FileListDivInlineOn" : "FileListDivInlineOff";
            btnLast.Enabled = this.PageNumber < this.PageCount;
            btnLast.CssClass = this.PageNumber < this.PageCount ? "FileListDivInlineOn" : "FileListDivInlineOff";

            // Takes the current page's slice. Page 3 skips 24 rows and takes up to 12, so with 30
            // filtered rows it shows rows 25 to 30.
            var FilterArticleMatrixes = ArticleMatrixesFilterBySelectedAttribute.Skip(GridRowsPerPage * (this.PageNumber - 1)).Take(GridRowsPerPage).ToList();

            foreach (var aml in FilterArticleMatrixes)
            {
                row = new HtmlTableRow();
                if (AlternateRow == true)
                    row.Attributes["class"] = "FileListRow";
                else
                    row.Attributes["class"] = "FileListAlternateRow";

                AlternateRow = !AlternateRow;


                //Dimension 1
                HtmlTableCell cell1 = new HtmlTableCell();
                cell1.Attributes["class"] = "cArticlePricesGroupCell";
                // The cells hold the row's own label controls from the session object, not copies.
                // Every row contributes nine dimension cells, and dimensions the article lacks
                // show the "&nbsp" text that InitMatrix set.
                cell1.Controls.Add(aml.lblAttributeDimension1);
                row.Cells.Add(cell1);

                //Dimension 2
                HtmlTableCell cell2 = new HtmlTableCell();
                cell2.Attributes["class"] = "cArticlePricesGroupCell";
                cell2.Controls.Add(aml.lblAttributeDimension2);
                row.Cells.Add(cell2);

                //Dimension 3
                HtmlTableCell cell3 = new HtmlTableCell();
                cell3.Attributes["class"] = "cArticlePricesGroupCell";
                cell3.Controls.Add(aml.lblAttributeDimension3);
                row.Cells.Add(cell3);

                //Dimension 4
                HtmlTableCell cell4 = new HtmlTableCell();
                cell4.Attributes["class"] = "cArticlePricesGroupCell";
                cell4.Controls.Add(aml.lblAttributeDimension4);
                row.Cells.Add(cell4);

                //Dimension 5
                HtmlTableCell cell5 = new HtmlTableCell();
                cell5.Attributes["class"] = "cArticlePricesGroupCell";
                cell5.Controls.Add(aml.lblAttributeDimension5);
                row.Cells.Add(cell5);

                //Dimension 6
                HtmlTableCell cell6 = new HtmlTableCell();
                cell6.Attributes["class"] = "cArticlePricesGroupCell";
                cell6.Controls.Add(aml.lblAttributeDimension6);
                row.Cells.Add(cell6);

                //Dimension 7
                HtmlTableCell cell7 = new HtmlTableCell();
                cell7.Attributes["class"] = "cArticlePricesGroupCell";
                cell7.Controls.Add(aml.lblAttributeDimension7);
                row.Cells.Add(cell7);

                //Dimension 8
                HtmlTableCell cell8 = new HtmlTableCell();
                cell8.Attributes["class"] = "cArticlePricesGroupCell";
                cell8.Controls.Add(aml.lblAttributeDimension8);
                row.Cells.Add(cell8);

                //Dimension 9
                HtmlTableCell cell9 = new HtmlTableCell();
                cell9.Attributes["class"] = "cArticlePricesGroupCell";
                cell9.Controls.Add(aml.lblAttributeDimension9);
                row.Cells.Add(cell9);

                //Preço
                HtmlTableCell cell10 = new HtmlTableCell();
                cell10.Attributes["class"] = "cArticlePricesGroupCellCenterCell";
                cell10.Align = "center";
                // The dropdown is set from SelectedPriceGroup each time it is drawn, so a group
                // applied to many rows at once through the combination dropdown shows on every
                // page as that page is drawn.
                aml.ddlPriceGroup.SelectedValue = aml.SelectedPriceGroup;
                cell10.Controls.Add(aml.ddlPriceGroup);
                row.Cells.Add(cell10);

                // Removing before adding keeps at most one subscription per dropdown, even though
                // the table can be drawn twice in a request. OnUnload removes it again at the end
                // of the request.
                aml.ddlPriceGroup.SelectedIndexChanged -= ddlPriceGroup_SelectedIndexChanged;
                aml.ddlPriceGroup.SelectedIndexChanged += ddlPriceGroup_SelectedIndexChanged;

                TABLEArticlePricesGroupList.Rows.Add(row);
            }

            // The flag is cleared only here, at the end, so ddlPriceGroup_SelectedIndexChanged
            // does nothing for the whole draw.
            IsDrawingMatrix = false;
        }

        private void LoadArticleMatrix()
        {
            // There are three cases. With no row list and no dimension object in the session, rows
            // come from the database. With no row list but a dimension object, rows are built from
            // that object's combinations. With a row list already in the session, that list is
            // reused.
            if (Session[SESSION_NAME_ARTICLEMATRIXGROUPPRICES] == null)
            {
                //Se o Objecto ainda nao foi defenido na Sessão SAD, então tem que ser Criado o Objecto e preenchido com os Dados da Base de Dados

                if (Session[ArticleMatrixEdit.SESSION_NAME_ARTICLEDIMENSIONS] == null)
                {
                    //Se Não existir na Sessão dos Attributos e dimensões do Artigo existir, então Preenche o objecto apartir dos dados da base de Dados
                    LoadArticleMatrixFromDatabase();
                }
                else
                {
                    //Criar a Matriz de Preços por Grupos de Venda apartir do Objecto de Sessão das Dimensões e atributos do Artigo
                    LoadArticlenMatrixFromSession();
                }
            }
            else
            {
                //Preenche a Matrix de Preços por Grupo de Venda com o Objecto da Sessão em tempo real, para nao se perder
                ArticleMatrixes = (cArticleMatrixes)Session[SESSION_NAME_ARTICLEMATRIXGROUPPRICES];
                // On a first request the rows are reused, but any unconfirmed selection is dropped
                // by copying OriginalPriceGroup back into SelectedPriceGroup. Confirm is what
                // moves a selection into OriginalPriceGroup, so confirmed choices survive and
                // everything else returns to what was last confirmed or loaded.
                if (!IsPostBack)
                {
                    foreach (var aml in ArticleMatrixes.List.Values)
                    {
                        aml.SelectedPriceGroup = aml.OriginalPriceGroup;
                    }
                }
            }
        }

        private void LoadArticlenMatrixFromSession()
        {
            // Builds one row per combination of FinalUsed attributes across dimensions 1, 2, 3 and
            // so on, in display order, stopping at the first order that GetFromExibitionOrder does
            // not find. Dimensions beyond that point are null in every row. Each new row is then
            // looked up in the database to pick up an existing matrix ID and price group.
            var ArticleDimensions = (ArticleMatrixEdit.cDimensions)Session[ArticleMatrixEdit.SESSION_NAME_ARTICLEDIMENSIONS];
            // Without the dimension object no rows are added, but the empty list is still stored
            // in the session at the end.
            if (ArticleDimensions != null)
            {
                var Dimension1 = ArticleDimensions.GetFromExibitionOrder(1);
                // If no dimension has display order 1, no rows are made at all, whatever other
                // orders exist.
                if (Dimension1 != null)
                {
                    // Only FinalUsed attributes take part, sorted by designation, which sets the
                    // order in which rows are created and numbered. A dimension that exists but
                    // has no FinalUsed attribute adds no rows for any combination beneath it,
                    // because rows are only created at the deepest dimension found.
                    var liArticleDimension1Attributes = Dimension1.Attributes.List.Where(attr => attr.Value.FinalUsed).OrderBy(attr => attr.Value.Designation).ToList();
                    foreach (var dimension1Attribute in liArticleDimension1Attributes)
                    {
                        // Every level repeats the same pattern. If the next display order exists,
                        // the code loops over its attributes; if not, the combination built so far
                        // becomes a row with nulls for the remaining dimensions.
                        var Dimension2 = ArticleDimensions.GetFromExibitionOrder(2);
                        if (Dimension2 != null)
                        {
                            var liArticleDimension2Attributes = Dimension2.Attributes.List.Where(attr => attr.Value.FinalUsed).OrderBy(attr => attr.Value.Designation).ToList();
                            foreach (var dimension2Attribute in liArticleDimension2Attributes)
                            {
                                var Dimension3 = ArticleDimensions.GetFromExibitionOrder(3);
                                if (Dimension3 != null)
                                {
                                    var liArticleDimension3Attributes = Dimension3.Attributes.List.Where(attr => attr.Value.FinalUsed).OrderBy(attr => attr.Value.Designation).ToList();
                                    foreach (var dimension3Attribute in liArticleDimension3Attributes)
                                    {
                                        var Dimension4 = ArticleDimensions.GetFromExibitionOrder(4);
                                        if (Dimension4 != null)
                                        {
                                            var liArticleDimension4Attributes = Dimension4.Attributes.List.Where(attr => attr.Value.FinalUsed).OrderBy(attr => attr.Value.Designation).ToList();
                                            foreach (var dimension4Attribute in liArticleDimension4Attributes)
                                            {
                                                var Dimension5 = ArticleDimensions.GetFromExibitionOrder(5);
                                                if (Dimension5 != null)
                                                {
                                                    var liArticleDimension5Attributes = Dimension5.Attributes.List.Where(attr => attr.Value.FinalUsed).OrderBy(attr => attr.Value.Designation).ToList();
                                                    foreach (var dimension5Attribute in liArticleDimension5Attributes)
                                                    {

                                                        var Dimension6 = ArticleDimensions.GetFromExibitionOrder(6);
                                                        if (Dimension6 != null)
                                                        {
                                                            var liArticleDimension6Attributes = Dimension6.Attributes.List.Where(attr => attr.Value.FinalUsed).OrderBy(attr => attr.Value.Designation).ToList();
                                                            foreach (var dimension6Attribute in liArticleDimension6Attributes)
                                                            {
                                                                var Dimension7 = ArticleDimensions.GetFromExibitionOrder(7);
                                                                if (Dimension7 != null)
                                                                {
                                                                    var liArticleDimension7Attributes = Dimension7.Attributes.List.Where(attr => attr.Value.FinalUsed).OrderBy(attr => attr.Value.Designation).ToList();
                                                                    foreach (var dimension7Attribute in liArticleDimension7Attributes)
                                                                    {
                                                                        var Dimension8 = ArticleDimensions.GetFromExibitionOrder(8);
                                                                        if (Dimension8 != null)
                                                                        {
                                                                            var liArticleDimension8Attributes = Dimension8.Attributes.List.Where(attr => attr.Value.FinalUsed).OrderBy(attr => attr.Value.Designation).ToList();
                                                                            foreach (var dimension8Attribute in liArticleDimension8Attributes)
                                                                            {
                                                                                var Dimension9 = ArticleDimensions.GetFromExibitionOrder(9);
                                                                                if (Dimension9 != null)
                                                                                {
                                                                                    var liArticleDimension9Attributes = Dimension9.Attributes.List.Where(attr => attr.Value.FinalUsed).OrderBy(attr => attr.Value.Designation).ToList();
                                                                                    foreach (var dimension9Attribute in liArticleDimension9Attributes)
                                                                                    {
                                                                                        //Define o Objecto da Nova Linha da Matriz e o adiciona na Sessão do Objecto da Matriz
                                                                                        var ArticleMatrix = new cArticleMatrix(dimension1Attribute.Value.ID, dimension1Attribute.Value.Designation, dimension2Attribute.Value.ID, dimension2Attribute.Value.Designation, dimension3Attribute.Value.ID, dimension3Attribute.Value.Designation, dimension4Attribute.Value.ID, dimension4Attribute.Value.Designation, dimension5Attribute.Value.ID, dimension5Attribute.Value.Designation, dimension6Attribute.Value.ID, dimension6Attribute.Value.Designation, dimension7Attribute.Value.ID, dimension7Attribute.Value.Designation, dimension8Attribute.Value.ID, dimension8Attribute.Value.Designation, dimension9Attribute.Value.ID, dimension9Attribute.Value.Designation);
                                                                                        // Add numbers the row with the next LastID, which
                                                                                        // also sets the IDs of the row's labels and
                                                                                        // dropdown.
                                                                                        this.ArticleMatrixes.Add(ArticleMatrix);

                                                                                        //Verifica se a Matrix existe na base de dados mas sem Preço de Venda Definido
                                                                                        {
                                                                                            // Looks for a stored matrix of this article with
                                                                                            // exactly these nine attribute IDs. When several
                                                                                            // match, the first one supplies the values.
                                                                                            var liArticleMatrix = CompanyDatabase.ArticleMatrixes.Where(am => am.ArticleID == PageOperationID &&
                                                                                                am.DimensionAttribute1ID == dimension1Attribute.Value.ID
                                                                                                && am.DimensionAttribute2ID == dimension2Attribute.Value.ID
                                                                                                && am.DimensionAttribute3ID == dimension3Attribute.Value.ID
                                                                                                && am.DimensionAttribute4ID == dimension4Attribute.Value.ID
                                                                                                && am.DimensionAttribute5ID == dimension5Attribute.Value.ID
                                                                                                && am.DimensionAttribute6ID == dimension6Attribute.Value.ID
                                                                                                && am.DimensionAttribute7ID == dimension7Attribute.Value.ID
                                                                                                && am.DimensionAttribute8ID == dimension8Attribute.Value.ID
                                                                                                && am.DimensionAttribute9ID == dimension9Attribute.Value.ID);
                                                                                            if (liArticleMatrix.Any())
                                                                                            {
                                                                                                //Caso Exista a Matriz na base de dados, retorna o ID da Matriz que foi Adicionado a Lista de Matriz para posteriormente atualizar
                                                                                                ArticleMatrix.OriginalID = liArticleMatrix.First().ID;
                                                                                                // The OriginalPriceGroup setter also copies the
                                                                                                // value into SelectedPriceGroup, so the row opens
                                                                                                // showing its stored group. Rows without a match
                                                                                                // keep OriginalID 0 and group A.
                                                                                                ArticleMatrix.OriginalPriceGroup = liArticleMatrix.First().PriceGroup;
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                                else
                                                                                {
                                                                                    
                                                                                    // Eight dimensions: the ninth ID and designation are
                                                                                    // null, and the lookup below also requires
                                                                                    // DimensionAttribute9ID to be null. A stored matrix
                                                                                    // therefore matches only when it has no ninth
                                                                                    // attribute either.
                                                                                    var ArticleMatrix = new cArticleMatrix(dimension1Attribute.Value.ID, dimension1Attribute.Value.Designation, dimension2Attribute.Value.ID, dimension2Attribute.Value.Designation, dimension3Attribute.Value.ID, dimension3Attribute.Value.Designation, dimension4Attribute.Value.ID, dimension4Attribute.Value.Designation, dimension5Attribute.Value.ID, dimension5Attribute.Value.Designation, dimension6Attribute.Value.ID, dimension6Attribute.Value.Designation, dimension7Attribute.Value.ID, dimension7Attribute.Value.Designation, dimension8Attribute.Value.ID, dimension8Attribute.Value.Designation, null, null);
                                                                                    this.ArticleMatrixes.Add(ArticleMatrix);

                                                                                    {
                                                                                        var liArticleMatrix = CompanyDatabase.ArticleMatrixes.Where(am => am.ArticleID == PageOperationID &&
                                                                                            am.DimensionAttribute1ID == dimension1Attribute.Value.ID
                                                                                            && am.DimensionAttribute2ID == dimension2Attribute.Value.ID
                                                                                            && am.DimensionAttribute3ID == dimension3Attribute.Value.ID
                                                                                            && am.DimensionAttribute4ID == dimension4Attribute.Value.ID
                                                                                            && am.DimensionAttribute5ID == dimension5Attribute.Value.ID
                                                                                            && am.DimensionAttribute6ID == dimension6Attribute.Value.ID
                                                                                            && am.DimensionAttribute7ID == dimension7Attribute.Value.ID
                                                                                            && am.DimensionAttribute8ID == dimension8Attribute.Value.ID
                                                                                            && am.DimensionAttribute9ID == null);
                                                                                        if (liArticleMatrix.Any())
                                                                                        {
                                                                                            //Caso Exista a Matriz na base de dados, retorna o ID da Matriz que foi Adicionado a Lista de Matriz para posteriormente atualizar
                                                                                            ArticleMatrix.OriginalID = liArticleMatrix.First().ID;
                                                                                                ArticleMatrix.OriginalPriceGroup = liArticleMatrix.First().PriceGroup;
                                                                                            }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                        else
                                                                        {
                                                                            // Seven dimensions: IDs 8 and 9 are null in the row
                                                                            // and must also be null in the stored matrix for it
                                                                            // to match.
                                                                            var ArticleMatrix = new cArticleMatrix(dimension1Attribute.Value.ID, dimension1Attribute.Value.Designation, dimension2Attribute.Value.ID, dimension2Attribute.Value.Designation, dimension3Attribute.Value.ID, dimension3Attribute.Value.Designation, dimension4Attribute.Value.ID, dimension4Attribute.Value.Designation, dimension5Attribute.Value.ID, dimension5Attribute.Value.Designation, dimension6Attribute.Value.ID, dimension6Attribute.Value.Designation, dimension7Attribute.Value.ID, dimension7Attribute.Value.Designation, null, null, null, null);
                                                                            this.ArticleMatrixes.Add(ArticleMatrix);

                                                                            {
                                                                                var liArticleMatrix = CompanyDatabase.ArticleMatrixes.Where(am => am.ArticleID == PageOperationID &&
                                                                                    am.DimensionAttribute1ID == dimension1Attribute.Value.ID
                                                                                    && am.DimensionAttribute2ID == dimension2Attribute.Value.ID
                                                                                    && am.DimensionAttribute3ID == dimension3Attribute.Value.ID
                                                                                    && am.DimensionAttribute4ID == dimension4Attribute.Value.ID
                                                                                    && am.DimensionAttribute5ID == dimension5Attribute.Value.ID
                                                                                    && am.DimensionAttribute6ID == dimension6Attribute.Value.ID
                                                                                    && am.DimensionAttribute7ID == dimension7Attribute.Value.ID
                                                                                    && am.DimensionAttribute8ID == null
                                                                                    && am.DimensionAttribute9ID == null);
                                                                                if (liArticleMatrix.Any())
                                                                                {
                                                                                    //Caso Exista a Matriz na base de dados, retorna o ID da Matriz que foi Adicionado a Lista de Matriz para posteriormente atualizar
                                                                                    ArticleMatrix.OriginalID = liArticleMatrix.First().ID;
                                                                                    ArticleMatrix.OriginalPriceGroup = liArticleMatrix.First().PriceGroup;
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    // Six dimensions, with the same null rule for the
                                                                    // three empty positions.
                                                                    var ArticleMatrix = new cArticleMatrix(dimension1Attribute.Value.ID, dimension1Attribute.Value.Designation, dimension2Attribute.Value.ID, dimension2Attribute.Value.Designation, dimension3Attribute.Value.ID, dimension3Attribute.Value.Designation, dimension4Attribute.Value.ID, dimension4Attribute.Value.Designation, dimension5Attribute.Value.ID, dimension5Attribute.Value.Designation, dimension6Attribute.Value.ID, dimension6Attribute.Value.Designation, null, null, null, null, null, null);
                                                                    this.ArticleMatrixes.Add(ArticleMatrix);
                                                                    {
                                                                        var liArticleMatrix = CompanyDatabase.ArticleMatrixes.Where(am => am.ArticleID == PageOperationID &&
                                                                            am.DimensionAttribute1ID == dimension1Attribute.Value.ID
                                                                            && am.DimensionAttribute2ID == dimension2Attribute.Value.ID
                                                                            && am.DimensionAttribute3ID == dimension3Attribute.Value.ID
                                                                            && am.DimensionAttribute4ID == dimension4Attribute.Value.ID
                                                                            && am.DimensionAttribute5ID == dimension5Attribute.Value.ID
                                                                            && am.DimensionAttribute6ID == dimension6Attribute.Value.ID
                                                                            && am.DimensionAttribute7ID == null
                                                                            && am.DimensionAttribute8ID == null
                                                                            && am.DimensionAttribute9ID == null);
                                                                        if (liArticleMatrix.Any())
                                                                        {
                                                                            //Caso Exista a Matriz na base de dados, retorna o ID da Matriz que foi Adicionado a Lista de Matriz para posteriormente atualizar
                                                                            ArticleMatrix.OriginalID = liArticleMatrix.First().ID;
                                                                            ArticleMatrix.OriginalPriceGroup = liArticleMatrix.First().PriceGroup;
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // Five dimensions: positions 6 to 9 are null in the
                                                            // row and in the matching stored matrix.
                                                            var ArticleMatrix = new cArticleMatrix(dimension1Attribute.Value.ID, dimension1Attribute.Value.Designation, dimension2Attribute.Value.ID, dimension2Attribute.Value.Designation, dimension3Attribute.Value.ID, dimension3Attribute.Value.Designation, dimension4Attribute.Value.ID, dimension4Attribute.Value.Designation, dimension5Attribute.Value.ID, dimension5Attribute.Value.Designation, null, null, null, null, null, null, null, null);
                                                            this.ArticleMatrixes.Add(ArticleMatrix);
                                                            {
                                                                var liArticleMatrix = CompanyDatabase.ArticleMatrixes.Where(am => am.ArticleID == PageOperationID &&
                                                                    am.DimensionAttribute1ID == dimension1Attribute.Value.ID
                                                                    && am.DimensionAttribute2ID == dimension2Attribute.Value.ID
                                                                    && am.DimensionAttribute3ID == dimension3Attribute.Value.ID
                                                                    && am.DimensionAttribute4ID == dimension4Attribute.Value.ID
                                                                    && am.DimensionAttribute5ID == dimension5Attribute.Value.ID
                                                                    && am.DimensionAttribute6ID == null
                                                                    && am.DimensionAttribute7ID == null
                                                                    && am.DimensionAttribute8ID == null
                                                                    && am.DimensionAttribute9ID == null);
                                                                if (liArticleMatrix.Any())
                                                                {
                                                                    //Caso Exista a Matriz na base de dados, retorna o ID da Matriz que foi Adicionado a Lista de Matriz para posteriormente atualizar
                                                                    ArticleMatrix.OriginalID = liArticleMatrix.First().ID;
                                                                    ArticleMatrix.OriginalPriceGroup = liArticleMatrix.First().PriceGroup;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // Four dimensions: positions 5 to 9 are null in the
                                                    // row and in the matching stored matrix.
                                                    var ArticleMatrix = new cArticleMatrix(dimension1Attribute.Value.ID, dimension1Attribute.Value.Designation, dimension2Attribute.Value.ID, dimension2Attribute.Value.Designation, dimension3Attribute.Value.ID, dimension3Attribute.Value.Designation, dimension4Attribute.Value.ID, dimension4Attribute.Value.Designation, null, null, null, null, null, null, null, null, null, null);
                                                    this.ArticleMatrixes.Add(ArticleMatrix);

                                                    {
                                                        var liArticleMatrix = CompanyDatabase.ArticleMatrixes.Where(am => am.ArticleID == PageOperationID &&
                                                            am.DimensionAttribute1ID == dimension1Attribute.Value.ID
                                                            && am.DimensionAttribute2ID == dimension2Attribute.Value.ID
                                                            && am.DimensionAttribute3ID == dimension3Attribute.Value.ID
                                                            && am.DimensionAttribute4ID == dimension4Attribute.Value.ID
                                                            && am.DimensionAttribute5ID == null
                                                            && am.DimensionAttribute6ID == null
                                                            && am.DimensionAttribute7ID == null
                                                            && am.DimensionAttribute8ID == null
                                                            && am.DimensionAttribute9ID == null);
                                                        if (liArticleMatrix.Any())
                                                        {
                                                            //Caso Exista a Matriz na base de dados, retorna o ID da Matriz que foi Adicionado a Lista de Matriz para posteriormente atualizar
                                                            ArticleMatrix.OriginalID = liArticleMatrix.First().ID;
                                                            ArticleMatrix.OriginalPriceGroup = liArticleMatrix.First().PriceGroup;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Three dimensions: positions 4 to 9 are null in the
                                            // row and in the matching stored matrix.
                                            var ArticleMatrix = new cArticleMatrix(dimension1Attribute.Value.ID, dimension1Attribute.Value.Designation, dimension2Attribute.Value.ID, dimension2Attribute.Value.Designation, dimension3Attribute.Value.ID, dimension3Attribute.Value.Designation, null, null, null, null, null, null, null, null, null, null, null, null);
                                            this.ArticleMatrixes.Add(ArticleMatrix);
                                            {
                                                var liArticleMatrix = CompanyDatabase.ArticleMatrixes.Where(am => am.ArticleID == PageOperationID &&
                                                    am.DimensionAttribute1ID == dimension1Attribute.Value.ID
                                                    && am.DimensionAttribute2ID == dimension2Attribute.Value.ID
                                                    && am.DimensionAttribute3ID == dimension3Attribute.Value.ID
                                                    && am.DimensionAttribute4ID == null
                                                    && am.DimensionAttribute5ID == null
                                                    && am.DimensionAttribute6ID == null
                                                    && am.DimensionAttribute7ID == null
                                                    && am.DimensionAttribute8ID == null
                                                    && am.DimensionAttribute9ID == null);
                                                if (liArticleMatrix.Any())
                                                {
                                                    //Caso Exista a Matriz na base de dados, retorna o ID da Matriz que foi Adicionado a Lista de Matriz para posteriormente atualizar
                                                    ArticleMatrix.OriginalID = liArticleMatrix.First().ID;
                                                    ArticleMatrix.OriginalPriceGroup = liArticleMatrix.First().PriceGroup;
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Two dimensions. With dimension 1 attributes M and S and
                                    // dimension 2 attributes Blue and Red, rows are made in the
                                    // order M/Blue, M/Red, S/Blue, S/Red and numbered 1 to 4 on
                                    // the fresh list. Each is matched against stored matrices
                                    // whose positions 3 to 9 are null.
                                    var ArticleMatrix = new cArticleMatrix(dimension1Attribute.Value.ID, dimension1Attribute.Value.Designation, dimension2Attribute.Value.ID, dimension2Attribute.Value.Designation, null, null, null, null, null, null, null, null, null, null, null, null, null, null);
                                    this.ArticleMatrixes.Add(ArticleMatrix);
                                    {
                                        var liArticleMatrix = CompanyDatabase.ArticleMatrixes.Where(am => am.ArticleID == PageOperationID &&
                                            am.DimensionAttribute1ID == dimension1Attribute.Value.ID
                                            && am.DimensionAttribute2ID == dimension2Attribute.Value.ID
                                            && am.DimensionAttribute3ID == null
                                            && am.DimensionAttribute4ID == null
                                            && am.DimensionAttribute5ID == null
                                            && am.DimensionAttribute6ID == null
                                            && am.DimensionAttribute7ID == null
                                            && am.DimensionAttribute8ID == null
                                            && am.DimensionAttribute9ID == null);
                                        if (liArticleMatrix.Any())
                                        {
                                            //Caso Exista a Matriz na base de dados, retorna o ID da Matriz que foi Adicionado a Lista de Matriz para posteriormente atualizar
                                            ArticleMatrix.OriginalID = liArticleMatrix.First().ID;
                                            ArticleMatrix.OriginalPriceGroup = liArticleMatrix.First().PriceGroup;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            //Define o Objecto da Nova Linha da Matriz e o adiciona na Sessão do Objecto da Matriz
                            var ArticleMatrix = new cArticleMatrix(dimension1Attribute.Value.ID, dimension1Attribute.Value.Designation, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null);
                            // Single dimension: one row per FinalUsed attribute of dimension 1,
                            // matched against stored matrices whose positions 2 to 9 are null.
                            this.ArticleMatrixes.Add(ArticleMatrix);

                            //Verifica se a Matrix existe na base de dados mas sem Preço de Venda Definido
                            {
                                var liArticleMatrix = CompanyDatabase.ArticleMatrixes.Where(am => am.ArticleID == PageOperationID &&
                                    am.DimensionAttribute1ID == dimension1Attribute.Value.ID
                                    && am.DimensionAttribute2ID == null
                                    && am.DimensionAttribute3ID == null
                                    && am.DimensionAttribute4ID == null
                                    && am.DimensionAttribute5ID == null
                                    && am.DimensionAttribute6ID == null
                                    && am.DimensionAttribute7ID == null
                                    && am.DimensionAttribute8ID == null
                                    && am.DimensionAttribute9ID == null);
                                if (liArticleMatrix.Any())
                                {
                                    //Caso Exista a Matriz na base de dados, retorna o ID da Matriz que foi Adicionado a Lista de Matriz para posteriormente atualizar
                                    ArticleMatrix.OriginalID = liArticleMatrix.First().ID;
                                    ArticleMatrix.OriginalPriceGroup = liArticleMatrix.First().PriceGroup;
                                }
                            }
                        }
                    }
                }
            }

            // The list is stored in the session even when it is empty, so later requests take the
            // reuse path in LoadArticleMatrix instead of building the rows again.
            Session[SESSION_NAME_ARTICLEMATRIXGROUPPRICES] = ArticleMatrixes;
        }

        private void LoadArticleMatrixFromDatabase()
        {
            // Rows come from BFArticle.GetMatrixFromArticle for this article and are numbered in
            // the order it returns them; PageOperationID must have a value here. Each missing
            // attribute becomes a null ID and a null designation, which InitMatrix shows as
            // "&nbsp".
            foreach (var ambd in new BusinessFunctions.BFArticle(CompanyDatabase, generalConfiguration)
                .GetMatrixFromArticle(PageOperationID.Value, false))
            {
                var articleMatrix = new cArticleMatrix(
                    ambd.DimensionAttribute1 != null ? new int?(ambd.DimensionAttribute1.ID) : new int?(),
                    ambd.DimensionAttribute1 != null ? ambd.DimensionAttribute1.Designation : null,
                    ambd.DimensionAttribute2 != null ? new int?(ambd.DimensionAttribute2.ID) : new int?(),
                    ambd.DimensionAttribute2 != null ? ambd.DimensionAttribute2.Designation : null,
                    ambd.DimensionAttribute3 != null ? new int?(ambd.DimensionAttribute3.ID) : new int?(),
                    ambd.DimensionAttribute3 != null ? ambd.DimensionAttribute3.Designation : null,
                    ambd.DimensionAttribute4 != null ? new int?(ambd.DimensionAttribute4.ID) : new int?(),
                    ambd.DimensionAttribute4 != null ? ambd.DimensionAttribute4.Designation : null,
                    ambd.DimensionAttribute5 != null ? new int?(ambd.DimensionAttribute5.ID) : new int?(),
                    ambd.DimensionAttribute5 != null ? ambd.DimensionAttribute5.Designation : null,
                    ambd.DimensionAttribute6 != null ? new int?(ambd.DimensionAttribute6.ID) : new int?(),
                    ambd.DimensionAttribute6 != null ? ambd.DimensionAttribute6.Designation : null,
                    ambd.DimensionAttribute7 != null ? new int?(ambd.DimensionAttribute7.ID) : new int?(),
                    ambd.DimensionAttribute7 != null ? ambd.DimensionAttribute7.Designation : null,
                    ambd.DimensionAttribute8 != null ? new int?(ambd.DimensionAttribute8.ID) : new int?(),
                    ambd.DimensionAttribute8 != null ? ambd.DimensionAttribute8.Designation : null,
                    ambd.DimensionAttribute9 != null ? new int?(ambd.DimensionAttribute9.ID) : new int?(),
                    ambd.DimensionAttribute9 != null ? ambd.DimensionAttribute9.Designation : null);
                // Entries that carry a stored matrix give the row its ID and price group, with the
                // setter also filling SelectedPriceGroup. Entries without one keep OriginalID 0
                // and group A.
                if (ambd.ArticleMatrix != null)
                {
                    articleMatrix.OriginalID = ambd.ArticleMatrix.ID;
                    articleMatrix.OriginalPriceGroup = ambd.ArticleMatrix.PriceGroup;
                }
                this.ArticleMatrixes.Add(articleMatrix);
            }

            // Stored in the session so that later requests reuse these rows instead of calling the
            // database again.
            Session[SESSION_NAME_ARTICLEMATRIXGROUPPRICES] = ArticleMatrixes;
        }

        /// <summary>
        /// Recalcula os dados da Matriz apartir de uma Nova selecção do DropDackListBox de Atributos
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ddlAttributes_SelectedIndexChanged(object sender, EventArgs e)
        {
            //Redesenha a Matriz de Atributos por Grupo de Preços de Venda
            this.DrawArticleMatrix();

            // After the redraw, the combination dropdown is recomputed for the new filter over all
            // filtered rows, not only the page shown. The page number is kept and only clamped, so
            // a narrower filter can land on an earlier page.
            RefreshSelectedCombinationPriceGroup();
        }
        protected void ddlPriceGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            //É feito a leitura do Grupo de Preço selecionado para atualizar o Objecto da Matriz na Sessão
            //Caso o DrawArticleMatrix estiver a correr o Indextch nao faz nada, para nao replicar o Objecto

            if (IsDrawingMatrix)
                return;

            // The row is found by comparing its dropdown with the sender by reference. This works
            // because the drawn dropdowns are the rows' own controls.
            var matrix = this.ArticleMatrixes.List.Values.Where(am => am.ddlPriceGroup == (DropDownList)sender);
            // A sender that belongs to no row is ignored.
            if (matrix.Any())
            {
                // Writes directly into the session row. OriginalPriceGroup and Status stay as they
                // are until Confirm.
                matrix.First().SelectedPriceGroup = ((DropDownList)sender).SelectedValue;
            }
        }

        #endregion

        #region Code Events


        /// <summary>
        /// Acts on the Confirm command only; any other command string does nothing. Confirm walks
        /// every row, not just the filtered page, sets its Status, copies SelectedPriceGroup into
        /// OriginalPriceGroup, stores the list and then closes the window.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            switch (command)
            {
                case "Confirm":

                    //Actualiza o Objecto da Sessão com o Selected
                    //Os items Updated precisam de coluna OriginalID -1, para posteriormente gravar
                    //Os items Inserted nao precisam de alterações, pois o OrignalID ja esta a ZERO
                    foreach (var aml in ArticleMatrixes.List.Values)
                    {
                        // Rows that came with a stored matrix ID are always marked Updated, even
                        // when their group did not change.
                        if (aml.OriginalID > 0)
                        {
                            //Caso já possua um ID Original, processo de Update
                            //Caso o Valor Selecionado sej o mesmo do da base de dados, atualiza na mesma pois nao sabemos se o atributo é Líquido ou Financeiro
                            aml.Status = eObjectStatus.Updated;
                        }
                        else
                        {
                            //Se nao possui OriginalID entao é um preço de venda ou Lucro introduzido pelo utilizador, define o Status de inserted, caso o preço tenha ficado Normal
                            //nao é inserted na Base de Dados
                            if (aml.SelectedPriceGroup != aml.OriginalPriceGroup)
                            {
                                // A row without a stored ID reaches this point only when its
                                // selection differs from OriginalPriceGroup; rows whose selection
                                // matches keep whatever Status they already had. Picking A is
                                // marked Unchanged instead of Inserted. For example, a new row
                                // moved from A to C is Inserted; if, after that Confirm, it is
                                // moved back from C to A, the next Confirm marks it Unchanged.
                                if (aml.SelectedPriceGroup == "A")
                                {
                                    //O Sistema entende que nao é preciso defenir um valor para o Grupo de venda A, pois caso contrario na ficha de Artigos, 
                                    aml.Status = eObjectStatus.Unchanged;
                                }
                                else
                                {
                                    aml.Status = eObjectStatus.Inserted;
                                }
                            }
                        }

                        // Copying the selection into OriginalPriceGroup makes it the baseline for
                        // the next Confirm and for the reset that LoadArticleMatrix does on the
                        // next first request. The setter writes the same value back to
                        // SelectedPriceGroup.
                        aml.OriginalPriceGroup = aml.SelectedPriceGroup;
                    }

                    // The list is already the session object; storing it again keeps the key set.
                    Session[SESSION_NAME_ARTICLEMATRIXGROUPPRICES] = ArticleMatrixes;

                    // The window is closed only after every row's Status and the session entry
                    // have been updated.
                    Window.Close();

                    break;
            }
        }

        /// <summary>
        /// Shows, in the combination dropdown, the group shared by all rows passing the current
        /// filters, across every page. Rows holding A, A and C give two distinct groups and leave
        /// the dropdown blank; rows all on B select B. A filter matching no rows gives a count of 0
        /// and also leaves the dropdown blank.
        /// </summary>
        private void RefreshSelectedCombinationPriceGroup()
        {
            int? selectedAttribute1 = this.ddlAttributes1.Visible && this.ddlAttributes1.SelectedValue != "0" ? (int?)Convert.ToInt32(this.ddlAttributes1.SelectedValue) : null;
            int? selectedAttribute2 = this.ddlAttributes2.Visible && this.ddlAttributes2.SelectedValue != "0" ? (int?)Convert.ToInt32(this.ddlAttributes2.SelectedValue) : null;
            int? selectedAttribute3 = this.ddlAttributes3.Visible && this.ddlAttributes3.SelectedValue != "0" ? (int?)Convert.ToInt32(this.ddlAttributes3.SelectedValue) : null;
            int? selectedAttribute4 = this.ddlAttributes4.Visible && this.ddlAttributes4.SelectedValue != "0" ? (int?)Convert.ToInt32(this.ddlAttributes4.SelectedValue) : null;
            int? selectedAttribute5 = this.ddlAttributes5.Visible && this.ddlAttributes5.SelectedValue != "0" ? (int?)Convert.ToInt32(this.ddlAttributes5.SelectedValue) : null;
            int? selectedAttribute6 = this.ddlAttributes6.Visible && this.ddlAttributes6.SelectedValue != "0" ? (int?)Convert.ToInt32(this.ddlAttributes6.SelectedValue) : null;
            int? selectedAttribute7 = this.ddlAttributes7.Visible && this.ddlAttributes7.SelectedValue != "0" ? (int?)Convert.ToInt32(this.ddlAttributes7.SelectedValue) : null;
            int? selectedAttribute8 = this.ddlAttributes8.Visible && this.ddlAttributes8.SelectedValue != "0" ? (int?)Convert.ToInt32(this.ddlAttributes8.SelectedValue) : null;
            int? selectedAttribute9 = this.ddlAttributes9.Visible && this.ddlAttributes9.SelectedValue != "0" ? (int?)Convert.ToInt32(this.ddlAttributes9.SelectedValue) : null;

            //Verifica se Os Grupos de Preços das Combinações selecionada tem algum?

            var SelectedCombinationPriceGroups = ArticleMatrixes.List.Values.Where(aml =>
                (!selectedAttribute1.HasValue || aml.AttributeDimension1ID == selectedAttribute1)
             && (!selectedAttribute2.HasValue || aml.AttributeDimension2ID == selectedAttribute2)
             && (!selectedAttribute3.HasValue || aml.AttributeDimension3ID == selectedAttribute3)
             && (!selectedAttribute4.HasValue || aml.AttributeDimension4ID == selectedAttribute4)
             && (!selectedAttribute5.HasValue || aml.AttributeDimension5ID == selectedAttribute5)
             && (!selectedAttribute6.HasValue || aml.AttributeDimension6ID == selectedAttribute6)
             && (!selectedAttribute7.HasValue || aml.AttributeDimension7ID == selectedAttribute7)
             && (!selectedAttribute8.HasValue || aml.AttributeDimension8ID == selectedAttribute8)
             && (!selectedAttribute9.HasValue || aml.AttributeDimension9ID == selectedAttribute9)
            ).Select(aml => aml.SelectedPriceGroup).Distinct();

            //Caso o Grupo de preços seja Igual entao defenir o Preço no campo do combo
            //Caso sejam diferentes, deixa em branco
            if (SelectedCombinationPriceGroups.Count() == 1)
                this.ddlSelectedCombinationPriceGroup.SelectedValue = SelectedCombinationPriceGroups.First();
            else
                this.ddlSelectedCombinationPriceGroup.SelectedValue = "";
        }

        /// <summary>
        /// Applies the chosen group to every row passing the current filters, on all pages and not
        /// only the one shown, then redraws so the visible dropdowns show it.
        /// </summary>
        protected void ddlSelectedCombinationPriceGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The blank item gives no group to apply, so choosing it leaves all rows as they are.
            if (!string.IsNullOrEmpty(this.ddlSelectedCombinationPriceGroup.SelectedValue))
            {
                int? selectedAttribute1 = this.ddlAttributes1.Visible && this.ddlAttributes1.SelectedValue != "0" ? (int?)Convert.ToInt32(this.ddlAttributes1.SelectedValue) : null;
                int? selectedAttribute2 = this.ddlAttributes2.Visible && this.ddlAttributes2.SelectedValue != "0" ? (int?)Convert.ToInt32(this.ddlAttributes2.SelectedValue) : null;
                int? selectedAttribute3 = this.ddlAttributes3.Visible && this.ddlAttributes3.SelectedValue != "0" ? (int?)Convert.ToInt32(this.ddlAttributes3.SelectedValue) : null;
                int? selectedAttribute4 = this.ddlAttributes4.Visible && this.ddlAttributes4.SelectedValue != "0" ? (int?)Convert.ToInt32(this.ddlAttributes4.SelectedValue) : null;
                int? selectedAttribute5 = this.ddlAttributes5.Visible && this.ddlAttributes5.SelectedValue != "0" ? (int?)Convert.ToInt32(this.ddlAttributes5.SelectedValue) : null;
                int? selectedAttribute6 = this.ddlAttributes6.Visible && this.ddlAttributes6.SelectedValue != "0" ? (int?)Convert.ToInt32(this.ddlAttributes6.SelectedValue) : null;
                int? selectedAttribute7 = this.ddlAttributes7.Visible && this.ddlAttributes7.SelectedValue != "0" ? (int?)Convert.ToInt32(this.ddlAttributes7.SelectedValue) : null;
                int? selectedAttribute8 = this.ddlAttributes8.Visible && this.ddlAttributes8.SelectedValue != "0" ? (int?)Convert.ToInt32(this.ddlAttributes8.SelectedValue) : null;
                int? selectedAttribute9 = this.ddlAttributes9.Visible && this.ddlAttributes9.SelectedValue != "0" ? (int?)Convert.ToInt32(this.ddlAttributes9.SelectedValue) : null;

                var LisMatrixtoUpdate = ArticleMatrixes.List.Values.Where(aml =>
                        (!selectedAttribute1.HasValue || aml.AttributeDimension1ID == selectedAttribute1)
                     && (!selectedAttribute2.HasValue || aml.AttributeDimension2ID == selectedAttribute2)
                     && (!selectedAttribute3.HasValue || aml.AttributeDimension3ID == selectedAttribute3)
                     && (!selectedAttribute4.HasValue || aml.AttributeDimension4ID == selectedAttribute4)
                     && (!selectedAttribute5.HasValue || aml.AttributeDimension5ID == selectedAttribute5)
                     && (!selectedAttribute6.HasValue || aml.AttributeDimension6ID == selectedAttribute6)
                     && (!selectedAttribute7.HasValue || aml.AttributeDimension7ID == selectedAttribute7)
                     && (!selectedAttribute8.HasValue || aml.AttributeDimension8ID == selectedAttribute8)
                     && (!selectedAttribute9.HasValue || aml.AttributeDimension9ID == selectedAttribute9)
                    );

                // Only SelectedPriceGroup changes here; OriginalPriceGroup and Status wait for
                // Confirm.
                foreach (var aml in LisMatrixtoUpdate)
                {
                    aml.SelectedPriceGroup = this.ddlSelectedCombinationPriceGroup.SelectedValue;
                }

                // The redraw sets each drawn dropdown from the SelectedPriceGroup just written.
                this.DrawArticleMatrix();
            }
        }

        #endregion

        /// <summary>
        /// One combination row holds up to nine attribute IDs with their display labels, the stored
        /// matrix ID and price group, the user's choice, and a Status set by Confirm. Because it
        /// holds Label and DropDownList instances and lives in the session, the same control
        /// objects are placed in the table on every request.
        /// </summary>
        public class cArticleMatrix
        {
            /// <summary>
            /// 0 means no stored matrix was found. The loaders set it from the database, and
            /// Confirm uses OriginalID &gt; 0 to choose Updated.
            /// </summary>
            public int OriginalID = 0;
            private int _ID;
            /// <summary>
            /// Setting the row number also renames the row's ten controls with that number as a
            /// suffix, so row 7 gets lblAttributeDimension1_7 to lblAttributeDimension9_7 and
            /// ddlPriceGroup_7. Distinct IDs keep one row's controls from clashing with another's
            /// in the table. cArticleMatrixes.Add sets this number.
            /// </summary>
            public int ID
            {
                get
                {
                    return _ID;
                }
                set
                {
                    _ID = value;

                    this.lblAttributeDimension1.ID = string.Format("lblAttributeDimension1_{0}", _ID);
                    this.lblAttributeDimension2.ID = string.Format("lblAttributeDimension2_{0}", _ID);
                    this.lblAttributeDimension3.ID = string.Format("lblAttributeDimension3_{0}", _ID);
                    this.lblAttributeDimension4.ID = string.Format("lblAttributeDimension4_{0}", _ID);
                    this.lblAttributeDimension5.ID = string.Format("lblAttributeDimension5_{0}", _ID);
                    this.lblAttributeDimension6.ID = string.Format("lblAttributeDimension6_{0}", _ID);
                    this.lblAttributeDimension7.ID = string.Format("lblAttributeDimension7_{0}", _ID);
                    this.lblAttributeDimension8.ID = string.Format("lblAttributeDimension8_{0}", _ID);
                    this.lblAttributeDimension9.ID = string.Format("lblAttributeDimension9_{0}", _ID);

                    this.ddlPriceGroup.ID = string.Format("ddlPriceGroup_{0}", _ID);
                }
            }

            /// <summary>
            /// Label for the first dimension's attribute, placed directly in a table cell by
            /// DrawArticleMatrix. The nullable ID next to it is what the attribute filters compare.
            /// </summary>
            public System.Web.UI.WebControls.Label lblAttributeDimension1 = new Label();
            public int? AttributeDimension1ID;
            public System.Web.UI.WebControls.Label lblAttributeDimension2 = new Label();
            public int? AttributeDimension2ID;
            public System.Web.UI.WebControls.Label lblAttributeDimension3 = new Label();
            public int? AttributeDimension3ID;
            public System.Web.UI.WebControls.Label lblAttributeDimension4 = new Label();
            public int? AttributeDimension4ID;
            public System.Web.UI.WebControls.Label lblAttributeDimension5 = new Label();
            public int? AttributeDimension5ID;
            public System.Web.UI.WebControls.Label lblAttributeDimension6 = new Label();
            public int? AttributeDimension6ID;
            public System.Web.UI.WebControls.Label lblAttributeDimension7 = new Label();
            public int? AttributeDimension7ID;
            public System.Web.UI.WebControls.Label lblAttributeDimension8 = new Label();
            public int? AttributeDimension8ID;
            public System.Web.UI.WebControls.Label lblAttributeDimension9 = new Label();
            public int? AttributeDimension9ID;

            /// <summary>
            /// A is the starting group for rows with no stored matrix.
            /// </summary>
            private string _OriginalPriceGroup = "A"; //Valor inicial se nao possui a BD um Valor
            /// <summary>
            /// Setting it also sets SelectedPriceGroup, so loading a stored group or confirming a
            /// choice leaves the two equal.
            /// </summary>
            public string OriginalPriceGroup
            {
                get { return _OriginalPriceGroup; }
                set
                {
                    _OriginalPriceGroup = value;
                    //Caso a Matriz nao possua o Preço na Base de dados
                    SelectedPriceGroup = _OriginalPriceGroup;
                }
            }
            /// <summary>
            /// The user's current choice, starting at A. The row dropdowns, the combination
            /// dropdown and the first-request reset in LoadArticleMatrix all change it.
            /// </summary>
            public string SelectedPriceGroup = "A";

            /// <summary>
            /// Set only by the page's Confirm branch. Rows for which Confirm sets nothing keep
            /// their earlier value, which is the enum's default if it was never set.
            /// </summary>
            public eObjectStatus Status;


            /// <summary>
            /// Created with the row and kept for the row's lifetime. Its items and settings come
            /// from InitMatrix, and the page attaches and detaches
            /// ddlPriceGroup_SelectedIndexChanged on it in each request.
            /// </summary>
            public DropDownList ddlPriceGroup = new DropDownList();

            /// <summary>
            /// Stores the nine attribute IDs and designations. An argument pair left null stands
            /// for a dimension the combination does not have.
            /// </summary>
            public cArticleMatrix(int? Attribute1ID, string Attribute1Designation, int? Attribute2ID, string Attribute2Designation, int? Attribute3ID, string Attribute3Designation, int? Attribute4ID, string Attribute4Designation, int? Attribute5ID, string Attribute5Designation, int? Attribute6ID, string Attribute6Designation, int? Attribute7ID, string Attribute7Designation, int? Attribute8ID, string Attribute8Designation, int? Attribute9ID, string Attribute9Designation)
            {
                this.InitMatrix(Attribute1ID, Attribute1Designation, Attribute2ID, Attribute2Designation, Attribute3ID, Attribute3Designation, Attribute4ID, Attribute4Designation, Attribute5ID, Attribute5Designation, Attribute6ID, Attribute6Designation, Attribute7ID, Attribute7Designation, Attribute8ID, Attribute8Designation, Attribute9ID, Attribute9Designation);
            }

            private void InitMatrix(int? Attribute1ID, string Attribute1Designation, int? Attribute2ID, string Attribute2Designation, int? Attribute3ID, string Attribute3Designation, int? Attribute4ID, string Attribute4Designation, int? Attribute5ID, string Attribute5Designation, int? Attribute6ID, string Attribute6Designation, int? Attribute7ID, string Attribute7Designation, int? Attribute8ID, string Attribute8Designation, int? Attribute9ID, string Attribute9Designation)
            {
                //Atributo 1
                this.AttributeDimension1ID = Attribute1ID;
                this.lblAttributeDimension1.CssClass = "spanStyle";
                // An empty designation shows "&nbsp" so the cell keeps its height. Designations of
                // 13 or more characters are cut to their first 13.
                this.lblAttributeDimension1.Text = string.IsNullOrEmpty(Attribute1Designation) ? "&nbsp" : Attribute1Designation.Length < 13 ? Attribute1Designation : Attribute1Designation.Substring(0, 13);

                //Atributo 2
                this.AttributeDimension2ID = Attribute2ID;
                // Dimensions 2 to 9 follow the same rules as dimension 1.
                this.lblAttributeDimension2.CssClass = "spanStyle";
                this.lblAttributeDimension2.Text = string.IsNullOrEmpty(Attribute2Designation) ? "&nbsp" : Attribute2Designation.Length < 13 ? Attribute2Designation : Attribute2Designation.Substring(0, 13);

                //Atributo 3
                this.AttributeDimension3ID = Attribute3ID;
                this.lblAttributeDimension3.CssClass = "spanStyle";
                this.lblAttributeDimension3.Text = string.IsNullOrEmpty(Attribute3Designation) ? "&nbsp" : Attribute3Designation.Length < 13 ? Attribute3Designation : Attribute3Designation.Substring(0, 13);

                //Atributo 4
                this.AttributeDimension4ID = Attribute4ID;
                this.lblAttributeDimension4.CssClass = "spanStyle";
                this.lblAttributeDimension4.Text = string.IsNullOrEmpty(Attribute4Designation) ? "&nbsp" : Attribute4Designation.Length < 13 ? Attribute4Designation : Attribute4Designation.Substring(0, 13);

                //Atributo 5
                this.AttributeDimension5ID = Attribute5ID;
                this.lblAttributeDimension5.CssClass = "spanStyle";
                this.lblAttributeDimension5.Text = string.IsNullOrEmpty(Attribute5Designation) ? "&nbsp" : Attribute5Designation.Length < 13 ? Attribute5Designation : Attribute5Designation.Substring(0, 13);

                //Atributo 6
                this.AttributeDimension6ID = Attribute6ID;
                this.lblAttributeDimension6.CssClass = "spanStyle";
                this.lblAttributeDimension6.Text = string.IsNullOrEmpty(Attribute6Designation) ? "&nbsp" : Attribute6Designation.Length < 13 ? Attribute6Designation : Attribute6Designation.Substring(0, 13);

                //Atributo 7
                this.AttributeDimension7ID = Attribute7ID;
                this.lblAttributeDimension7.CssClass = "spanStyle";
                this.lblAttributeDimension7.Text = string.IsNullOrEmpty(Attribute7Designation) ? "&nbsp" : Attribute7Designation.Length < 13 ? Attribute7Designation : Attribute7Designation.Substring(0, 13);

                //Atributo 8
                this.AttributeDimension8ID = Attribute8ID;
                this.lblAttributeDimension8.CssClass = "spanStyle";
                this.lblAttributeDimension8.Text = string.IsNullOrEmpty(Attribute8Designation) ? "&nbsp" : Attribute8Designation.Length < 13 ? Attribute8Designation : Attribute8Designation.Substring(0, 13);

                //Atributo 9
                this.AttributeDimension9ID = Attribute9ID;
                this.lblAttributeDimension9.CssClass = "spanStyle";
                this.lblAttributeDimension9.Text = string.IsNullOrEmpty(Attribute9Designation) ? "&nbsp" : Attribute9Designation.Length < 13 ? Attribute9Designation : Attribute9Designation.Substring(0, 13);

                //Preço
                this.ddlPriceGroup.CssClass = "cFormDropDown";
                // AutoPostBack makes each change post back at once, so the choice reaches
                // SelectedPriceGroup through ddlPriceGroup_SelectedIndexChanged before the user
                // pages or filters.
                this.ddlPriceGroup.AutoPostBack = true;

                //Lisa de Preços
                for (int i = 65; i <= 90; i++)
                {
                    // Character codes 65 to 90 are A to Z, giving 26 items whose text and value
                    // are the letter. These are the same letters as the combination dropdown,
                    // without its blank item.
                    this.ddlPriceGroup.Items.Add(new System.Web.UI.WebControls.ListItem(((char)i).ToString(), ((char)i).ToString()));
                }
            }
        }

        /// <summary>
        /// Row list keyed by row number. Rows get their numbers either from the running LastID or
        /// explicitly.
        /// </summary>
        public class cArticleMatrixes
        {

            /// <summary>
            /// Highest row number used so far. It is 0 on an empty list, so the first automatically
            /// numbered row is 1.
            /// </summary>
            public int LastID = 0; //Identificador da Ultima Linha inserida na Lista de Linha dos Atributos
            public int LastCode = 0;

            /// <summary>
            /// Numbers the row with LastID + 1 and adds it. On an empty list, the first three calls
            /// give 1, 2 and 3.
            /// </summary>
            public int Add(cArticleMatrix articleMatrix)
            {
                LastID++;
                return Add(LastID, articleMatrix);
            }

            /// <summary>
            /// Adds a row under an explicit number, and setting articleMatrix.ID renames the row's
            /// controls. LastID is raised when the number is higher, so after Add(10, row) the next
            /// automatic Add uses 11. Dictionary.Add throws ArgumentException for a number already
            /// in the list.
            /// </summary>
            public int Add(int ID, cArticleMatrix articleMatrix)
            {
                articleMatrix.ID = ID;
                List.Add(ID, articleMatrix);
                if (ID > LastID)
                    LastID = ID;
                return ID;
            }

            /// <summary>
            /// Returns the row with that number, or null when there is none, because TryGetValue
            /// leaves the out value at its default.
            /// </summary>
            public cArticleMatrix GetFromID(int ID)
            {
                cArticleMatrix articleMatrix;
                List.TryGetValue(ID, out articleMatrix);
                return articleMatrix;
            }

            /// <summary>
            /// The rows themselves, keyed by row number. The page's methods read them through
            /// List.Values.
            /// </summary>
            public Dictionary<int, cArticleMatrix> List = new Dictionary<int, cArticleMatrix>();
        }
    }
}
