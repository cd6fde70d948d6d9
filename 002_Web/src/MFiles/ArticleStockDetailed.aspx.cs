namespace Web.MFiles
{
    using System.Collections.Generic;
    using System;
    using System.Linq;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using Web;
    using Web.WebUserControls;
    using DorneTia;
    public partial class ArticleStockDetailed : WebUIBasePage
    {
        private string StockFormat = "";
        private int PageNumber = 1;
        private int PageCount = 1;
        private List<ArticleEdit.cStockDimension> listStockDimension = new List<ArticleEdit.cStockDimension>();
        private Dictionary<Int32, Dictionary<String, ArticleEdit.cArticleStock>> dicStockDetailed = new Dictionary<Int32, Dictionary<String, ArticleEdit.cArticleStock>>();
        private double StockViewUnitFactor;
        private Article article;
        private const Int32 GridRowsPerPage = 9;

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // Armazenar os dados na primeira vez que a página é carregada
            if (Session["listStockDimension" + this.PageOperationID] == null || IsPostBack == false)
                Session["listStockDimension" + this.PageOperationID] = this.listStockDimension;
            else
                this.listStockDimension = (List<ArticleEdit.cStockDimension>)Session["listStockDimension" + this.PageOperationID];

            // On every first load the session entry is replaced with an empty dictionary. That
            // empty dictionary makes LoadDetailedStock rebuild the figures for this article
            // instead of reusing another article's cache.
            if (Session[SESSION_NAME_STOCK_DETAILED + this.PageOperationID] == null || IsPostBack == false)
                Session[SESSION_NAME_STOCK_DETAILED + this.PageOperationID] = this.dicStockDetailed;
            else
                this.dicStockDetailed = (Dictionary<Int32, Dictionary<String, ArticleEdit.cArticleStock>>)Session[SESSION_NAME_STOCK_DETAILED + this.PageOperationID];

            this.LoadArticle();

            AddCSS(this.CurrentSession.Style.FileList);
        }

        public static String SESSION_NAME_STOCK_DETAILED = "dicStockDetailed";

        /// <summary>
        /// Identifica os dados do artigo a que a página se refere
        /// </summary>
        private void LoadArticle()
        {
            // With no ID, or no matching article, the article stays null, and BindForm on first
            // load would then fail.
            if (this.PageOperationID.HasValue)
            {
                var qArticles = from a in this.CompanyDatabase.Articles
                                where a.ID == this.PageOperationID
                                select a;
                if (qArticles.Any())
                    this.article = qArticles.First();
            }
        }

        /// <summary>
        /// Método executado quando a página é carregada
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Recuperar estado dos viewstate properties (se existirem)
            if (this.ViewState["PageNumber"] != null)
                this.PageNumber = (int)this.ViewState["PageNumber"];
            if (this.ViewState["PageCount"] != null)
                this.PageCount = (int)this.ViewState["PageCount"];

            if (!this.IsPostBack)
            {
                // Inicializar os controlos (campos dinâmicos, etc) apenas na primeira vez que carregam
                this.wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                this.wucButtonCancel.OnClick = Window.GetCloseScript();
                this.btnFirst.ImageUrl = this.CurrentSession.Style.ImagesPath + "ListFirst.gif";
                this.btnPrev.ImageUrl = this.CurrentSession.Style.ImagesPath + "ListPrev.gif";
                this.imgActual.ImageUrl = this.CurrentSession.Style.ImagesPath + "ListActual.gif";
                this.btnNext.ImageUrl = this.CurrentSession.Style.ImagesPath + "ListNext.gif";
                this.btnLast.ImageUrl = this.CurrentSession.Style.ImagesPath + "ListLast.gif";
                HtmlImage img = (HtmlImage)this.UpdateProgress1.FindControl("AjaxProgress");
                if (img != null)
                    img.Src = String.Format("{0}ajaxload2.gif", this.CurrentSession.Style.ImagesPath);

                this.ddlStockViewWarehouse.Items.Add(new ListItem(Resource.GetString("ArticleStockViewAllWarehouses"), "0"));
                foreach (var warehouse in from w in this.CompanyDatabase.Warehouses orderby w.WarehouseCode select w)
                    this.ddlStockViewWarehouse.Items.Add(new ListItem(String.Format("{0} - {1}", warehouse.WarehouseCode, warehouse.Designation), warehouse.ID.ToString()));

                // This runs only on first load. It fills listStockDimension, which OnInit already
                // placed in the session by reference, so later postbacks see the filled list.
                ArticleEdit.UpdateArticleStockDimensionsAndAttributes(this, ref this.listStockDimension, null);

                // Inactive units are still listed when they are the unit requested in the query
                // string, so the initial selection can be set.
                foreach (var unit in from u in this.CompanyDatabase.Units where u.UnitType == Convert.ToByte(this.Request.QueryString["UnitTypeID"]) && (u.IsActive == true || u.ID == Convert.ToInt32(this.Request.QueryString["StockViewUnitID"])) orderby u.UnitCode select u)
                    this.ddlStockViewUnit.Items.Add(new ListItem(String.Format("{0} - {1}", unit.UnitCode, unit.Designation), unit.ID.ToString()));
                Global.SetSafeDropdownValue(ref this.ddlStockViewUnit, Convert.ToInt32(this.Request.QueryString["StockViewUnitID"]));

                this.TRCode.Visible = this.Request.QueryString["ShowArticleInfo"] != null;
                this.TRDesignation.Visible = this.Request.QueryString["ShowArticleInfo"] != null;
                this.TRType.Visible = this.Request.QueryString["ShowArticleInfo"] != null;

                this.PANELGrid.CssClass = this.Request.QueryString["ShowArticleInfo"] != null ? "cArticleStockDetailedPanelWithArticleInfo" : "cArticleStockDetailedPanel";

                // Preencher os dados do artigo
                this.BindForm();

                this.LoadDetailedStock();

                this.ShowStock();
            }

            // Adicionar os event handlers para as dimensões e atributos
            ArticleEdit.AddEventHandlersForStockDimensionAttributeChange(ref this.listStockDimension, new EventHandler(this.ddlStockDimensionAttributes_SelectedIndexChanged));
            ArticleEdit.DrawArticleStockDimensionAttributes(ref this.listStockDimension, ref this.TRStockDimensions, ref this.TRStockAttributes);

            this.OverrideFormKeyEscape(Window.GetCloseScript());
        }

        /// <summary>
        /// Preenche os controlos da página com os dados do artigo
        /// </summary>
        private void BindForm()
        {
            this.txtCode.Text = this.article.ArticleCode;
            this.txtDesignation.Text = this.article.Designation;
            Global.SetSafeDropdownValue(ref this.ddlType, (int)this.article.ArticleType);
        }

        /// <summary>
        /// Carregar os dados do stock detalhado do artigo
        /// </summary>
        private void LoadDetailedStock()
        {
            // Loading runs only while the dictionary is empty. On a postback the dictionary comes
            // back from the session, so the database is not read again and the cached figures are
            // reused.
            if (this.dicStockDetailed.Count == 0)
            {
                var qStockInfo = from s in this.CompanyDatabase.ArticleStocks
                                 join am in this.CompanyDatabase.ArticleMatrixes on s.ArticleMatrixID equals am.ID
                                 where s.ArticleID == this.PageOperationID
                                 select new
                                 {
                                     s.WarehouseID,
                                     am.DimensionAttribute1ID,
                                     am.DimensionAttribute2ID,
                                     am.DimensionAttribute3ID,
                                     am.DimensionAttribute4ID,
                                     am.DimensionAttribute5ID,
                                     am.DimensionAttribute6ID,
                                     am.DimensionAttribute7ID,
                                     am.DimensionAttribute8ID,
                                     am.DimensionAttribute9ID,
                                     s.Current
                                 };
                foreach (var stock in qStockInfo)
                {
                    // Gerar um ID para a combinacao de atributos
                    String DimensionAttributesGeneratedID = this.GetDimensionAttributesGeneratedID(stock.DimensionAttribute1ID, stock.DimensionAttribute2ID, stock.DimensionAttribute3ID,
                                                                                                   stock.DimensionAttribute4ID, stock.DimensionAttribute5ID, stock.DimensionAttribute6ID,
                                                                                                   stock.DimensionAttribute7ID, stock.DimensionAttribute8ID, stock.DimensionAttribute9ID);

                    // Procurar as estruturas com os dados do stock para o armazem (tem de existir sempre)
                    Dictionary<String, ArticleEdit.cArticleStock> dicStockDetailedWarehouse;
                    // A missing key leaves the out variable null, which triggers creation of the
                    // per-warehouse dictionary.
                    this.dicStockDetailed.TryGetValue(stock.WarehouseID, out dicStockDetailedWarehouse);
                    if (dicStockDetailedWarehouse == null)
                    {
                        dicStockDetailedWarehouse = new Dictionary<String, ArticleEdit.cArticleStock>();
                        this.dicStockDetailed.Add(stock.WarehouseID, dicStockDetailedWarehouse);
                    }
                    // Each warehouse keeps only the first row per combination; later rows with the
                    // same key do not change its value, while key 0 below adds every row.
                    ArticleEdit.cArticleStock stockInfoWarehouse = null;
                    dicStockDetailedWarehouse.TryGetValue(DimensionAttributesGeneratedID, out stockInfoWarehouse);
                    if (stockInfoWarehouse == null)
                    {
                        stockInfoWarehouse = new ArticleEdit.cArticleStock();
                        stockInfoWarehouse.DimensionAttributesGeneratedID = DimensionAttributesGeneratedID;
                        stockInfoWarehouse.Current = stock.Current;
                        dicStockDetailedWarehouse.Add(stockInfoWarehouse.DimensionAttributesGeneratedID, stockInfoWarehouse);
                    }

                    // Procurar as estruturas com os dados do stock para todos os armazens
                    Dictionary<String, ArticleEdit.cArticleStock> dicStockDetailedAll;
                    // Key 0 holds the total over all warehouses. It matches the "0" value of the
                    // "all warehouses" dropdown item, so GetStock can read totals and single
                    // warehouses through the same lookup.
                    this.dicStockDetailed.TryGetValue(0, out dicStockDetailedAll);
                    if (dicStockDetailedAll == null)
                    {
                        dicStockDetailedAll = new Dictionary<String, ArticleEdit.cArticleStock>();
                        this.dicStockDetailed.Add(0, dicStockDetailedAll);
                    }
                    ArticleEdit.cArticleStock stockInfoAll = null;
                    dicStockDetailedAll.TryGetValue(DimensionAttributesGeneratedID, out stockInfoAll);
                    if (stockInfoAll == null)
                    {
                        stockInfoAll = new ArticleEdit.cArticleStock();
                        stockInfoAll.DimensionAttributesGeneratedID = DimensionAttributesGeneratedID;
                        dicStockDetailedAll.Add(stockInfoAll.DimensionAttributesGeneratedID, stockInfoAll);
                    }
                    // The total accumulates across warehouses. For example, 5 units in warehouse 3
                    // and 2 in warehouse 7 for the same combination give 7 under key 0.
                    stockInfoAll.Current = stockInfoAll.Current + stock.Current;
                }
            }
        }

        /// <summary>
        /// Gerar um ID para uma combinação de atributos
        /// </summary>
        /// <param name="AttributeIDS">Atributos a utilizar no cálculo do ID</param>
        /// <returns>ID gerado</returns>
        private String GetDimensionAttributesGeneratedID(params Int32?[] AttributeIDS)
        {
            // Guardar os atributos numa estrutura genérica
            var attributes = new List<cAttribute>();
            foreach (Int32? attributeID in AttributeIDS)
                if (attributeID.HasValue)
                    attributes.Add(new cAttribute(attributeID.Value, ""));

            // Gerar o ID
            return this.GetDimensionAttributesGeneratedID(attributes);
        }

        /// <summary>
        /// Gerar um ID para uma combinação de atributos
        /// </summary>
        /// <param name="Attributes">Atributos a utilizar no cálculo do ID</param>
        /// <returns>ID gerado</returns>
        private String GetDimensionAttributesGeneratedID(List<cAttribute> Attributes)
        {
            // The key joins attribute IDs with "_" in their given order, skipping nulls. For
            // example, IDs 12 and 40 give "12_40". Callers must pass attributes in dimension
            // order, or a lookup will miss the stored entry.
            String Result = "";
            foreach (var attribute in Attributes)
            {
                // The separator test checks whether Result is empty, so no "_" is placed before
                // the first ID.
                if (!String.IsNullOrEmpty(Result))
                    Result += "_";
                Result += attribute.ID.ToString();
            }

            return Result;
        }

        /// <summary>
        /// Executado quando a unidade de visualização do stock e alterada
        /// </summary>
        protected void ddlStockViewUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ShowStock();
        }

        /// <summary>
        /// Executado quando o armazém de visualização do stock e alterada
        /// </summary>
        protected void ddlStockViewWarehouse_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ShowStock();
        }

        /// <summary>
        /// Executado quando um atributo de dimensão é alterado
        /// </summary>
        protected void ddlStockDimensionAttributes_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ShowStock();
        }

        /// <summary>
        /// Recuperar o factor de uma unidade
        /// </summary>
        /// <param name="UnitID">ID da unidade</param>
        /// <returns>Factor da unidade (em caso algum existir)</returns>
        private double GetFactorFromUnitID(Int32 UnitID)
        {
            var qUnits = from u in this.CompanyDatabase.Units
                         where u.ID == UnitID
                         select u;
            // An unknown unit falls back to a factor of 1, so quantities are shown unconverted.
            if (qUnits.Any())
                return qUnits.First().AbsoluteValue;
            else
                return 1;
        }

        /// <summary>
        /// Mostrar o stock do artigo, em tabela 2D quando existem 2 dimensões de atributos
        /// </summary>
        private void ShowStock()
        {
            this.StockFormat = Global.GetQuantityStringFormat(this.generalConfiguration.QuantityNumberOfDecimals);
            this.StockViewUnitFactor = this.GetFactorFromUnitID(Convert.ToInt32(this.ddlStockViewUnit.SelectedValue));

            // Exactly two dimensions give a rows-by-columns cross table. Every other count,
            // including zero, uses the paged list.
            if (this.listStockDimension.Count == 2)
                this.Draw2DTable(this.StockFormat);
            else
                this.DrawFullTable(this.StockFormat);
        }

        /// <summary>
        /// Obter o stock de uma combinação de atributos
        /// </summary>
        /// <param name="Attributes">Combinação de atributos a pesquisar</param>
        /// <returns>Valor do stock</returns>
        private double GetStock(List<cAttribute> Attributes)
        {
            return this.GetStock(this.GetDimensionAttributesGeneratedID(Attributes));
        }

        /// <summary>
        /// Obter o stock de uma combinação de atributos de matriz
        /// </summary>
        /// <param name="articleMatrix">Combinação de atributos a pesquisar</param>
        /// <returns>Valor do stock</returns>
        private double GetStock(Web.BusinessFunctions.BFArticle.cArticleMatrix articleMatrix)
        {
            return this.GetStock(this.GetDimensionAttributesGeneratedID(
                                                                        (articleMatrix.DimensionAttribute1 != null ? (Int32?)articleMatrix.DimensionAttribute1.ID : null),
                                                                        (articleMatrix.DimensionAttribute2 != null ? (Int32?)articleMatrix.DimensionAttribute2.ID : null),
                                                                        (articleMatrix.DimensionAttribute3 != null ? (Int32?)articleMatrix.DimensionAttribute3.ID : null),
                                                                        (articleMatrix.DimensionAttribute4 != null ? (Int32?)articleMatrix.DimensionAttribute4.ID : null),
                                                                        (articleMatrix.DimensionAttribute5 != null ? (Int32?)articleMatrix.DimensionAttribute5.ID : null),
                                                                        (articleMatrix.DimensionAttribute6 != null ? (Int32?)articleMatrix.DimensionAttribute6.ID : null),
                                                                        (articleMatrix.DimensionAttribute7 != null ? (Int32?)articleMatrix.DimensionAttribute7.ID : null),
                                                                        (articleMatrix.DimensionAttribute8 != null ? (Int32?)articleMatrix.DimensionAttribute8.ID : null),
                                                                        (articleMatrix.DimensionAttribute9 != null ? (Int32?)articleMatrix.DimensionAttribute9.ID : null)
                                                                       )
                 );
        }

        /// <summary>
        /// Obter o stock de uma combinação de atributos
        /// </summary>
        /// <param name="AttributeCombinationID">Identificador do ID da combinação dos atributos a pesquisar</param>
        /// <returns>Valor do stock</returns>
        private double GetStock(String AttributeCombinationID)
        {
            // A warehouse or combination with no stock rows reads as 0, which the tables then show
            // with the zero-stock style.
            double Result = 0;

            Dictionary<String, ArticleEdit.cArticleStock> dicStockArticle;
            this.dicStockDetailed.TryGetValue(Convert.ToInt32(this.ddlStockViewWarehouse.SelectedValue), out dicStockArticle);
            if (dicStockArticle != null)
            {
                ArticleEdit.cArticleStock stockInfo = null;
                dicStockArticle.TryGetValue(AttributeCombinationID, out stockInfo);
                if (stockInfo != null)
                    Result = stockInfo.Current / this.StockViewUnitFactor;
            }

            return Result;
        }

        /// <summary>
        /// Desenhar a tabela de stock completa
        /// </summary>
        /// <param name="StockFormat">Formato do stock a visualizar</param>
        private void DrawFullTable(String StockFormat)
        {
            // Esconder a tabela 2D
            this.PANELGrid.Visible = false;

            // Mostrar a área de visualização de stock total
            this.panelStockFullTable.Visible = true;
            this.TABLEStockFullTablePaging.Visible = true;

            // Mostrar os campos de atributos na camada
            if (this.listStockDimension.Count > 1)
                foreach (var dimensionInfo in this.listStockDimension)
                    if (dimensionInfo.ddlAttributes.Items.Count > 1)
                    {
                        this.TRStockViewDimensions.Visible = true;
                        this.TRStockViewAttributes.Visible = true;
                        break;
                    }

            // Linha de cabeçalho
            HtmlTableRow TRTabHeader = new HtmlTableRow();
            TRTabHeader.Attributes.Add("class", "FileListHeaderRow");
            // The header always has nine dimension columns, matching the nine attribute cells
            // written for every matrix row, so the columns line up.
            for (byte i = 0; i < 9; i++)
                if (i < this.listStockDimension.Count)
                    this.AddCellWithLabel(ref TRTabHeader, "cArticleStockDetailedListCell", "lblDimension" + i.ToString(), Global.SafeTrim(this.listStockDimension[i].lblDesignation.Text, 13), "ArticlePricesGroupDimensionAttribute|" + this.listStockDimension[i].lblDesignation.Text);
                else
                    this.AddCellWithLabel(ref TRTabHeader, "cArticleStockDetailedListCell", "lblDimension" + i.ToString(), "&nbsp;", "ArticlePricesGroupDimensionNotDefined");
            this.AddCellWithLabel(ref TRTabHeader, "cArticleStockDetailedListCell", "lblDimensionStock", Resource.GetString("ArticleStockDetailedCurrent"), "ArticleStockDetailedCurrent");
            this.TABLEStockFullTable.Rows.Add(TRTabHeader);

            // Guardar os atributos que estão selecionados
            var dicFilterAtributes = new Dictionary<int, int>();
            // Only dimensions with a specific attribute chosen (value not "0") filter the matrix
            // list. Keys are dimension IDs, so two dimensions with the same ID would throw on Add.
            for (int i = 0; i < this.listStockDimension.Count; i++)
                if (this.listStockDimension[i].ddlAttributes.SelectedValue != "0")
                    dicFilterAtributes.Add(this.listStockDimension[i].ID, Convert.ToInt32(this.listStockDimension[i].ddlAttributes.SelectedValue));

            // Obter a lista das matrizes que existem
            var articleMatrix = new Web.BusinessFunctions.BFArticle(this.CompanyDatabase, this.generalConfiguration).GetMatrixFromArticle(this.PageOperationID.Value, false, dicFilterAtributes);

            // Calcular o número de páginas
            Double actualPageCount = 1 + (articleMatrix.Count() - 1) / GridRowsPerPage;
            if (actualPageCount != (int)actualPageCount)
                actualPageCount++;
            this.PageCount = (int)actualPageCount;

            // Validar o limite do índice da página
            if (this.PageNumber > this.PageCount)
                this.PageNumber = this.PageCount;

            // Validar o limite mínimo do índice de página
            if (this.PageNumber < 1)
                this.PageNumber = 1;

            // Gravar os valores finais das properties da página no view state
            this.ViewState["PageCount"] = this.PageCount;
            this.ViewState["PageNumber"] = this.PageNumber;

            // Mostrar o índice de página atual/total de páginas
            this.lblPageCount.Text = String.Format("{0} / {1}", this.PageNumber, this.PageCount);
            this.btnFirst.Enabled = this.PageNumber > 1;
            this.btnFirst.CssClass = this.PageNumber > 1 ? "FileListDivInlineOn" : "FileListDivInlineOff";
            this.btnPrev.Enabled = this.PageNumber > 1;
            this.btnPrev.CssClass = this.PageNumber > 1 ? "FileListDivInlineOn" : "FileListDivInlineOff";
            this.btnNext.Enabled = this.PageNumber < this.PageCount;
            this.btnNext.CssClass = this.PageNumber < this.PageCount ? "FileListDivInlineOn" : "FileListDivInlineOff";
            this.btnLast.Enabled = this.PageNumber < this.PageCount;
            this.btnLast.CssClass = this.PageNumber < this.PageCount ? "FileListDivInlineOn" : "FileListDivInlineOff";

            // Desenhar as linhas das matrizes presentes na página
            var articlesMatrixesForPage = articleMatrix.Skip(GridRowsPerPage * (this.PageNumber - 1)).Take(GridRowsPerPage).ToList();
            Boolean Alternate = true;
            foreach (var currentArticleMatrix in articlesMatrixesForPage)
            {
                HtmlTableRow TRTab = new HtmlTableRow();
                if (Alternate)
                    TRTab.Attributes["class"] = "FileListRow";
                else
                    TRTab.Attributes["class"] = "FileListAlternateRow";
                Alternate = !Alternate;

                // Preencher as colunas de dimensões com os dados da matriz
                HtmlTableCell TDMatrix1 = new HtmlTableCell();
                TDMatrix1.Attributes.Add("class", "cArticleStockDetailedListCell");
                TDMatrix1.Controls.Add(new LiteralControl(currentArticleMatrix.DimensionAttribute1 != null ? Global.SafeTrim(currentArticleMatrix.DimensionAttribute1.Designation, 13) : "&nbsp;"));
                TRTab.Cells.Add(TDMatrix1);
                HtmlTableCell TDMatrix2 = new HtmlTableCell();
                TDMatrix2.Attributes.Add("class", "cArticleStockDetailedListCell");
                TDMatrix2.Controls.Add(new LiteralControl(currentArticleMatrix.DimensionAttribute2 != null ? Global.SafeTrim(currentArticleMatrix.DimensionAttribute2.Designation, 13) : "&nbsp;"));
                TRTab.Cells.Add(TDMatrix2);
                HtmlTableCell TDMatrix3 = new HtmlTableCell();
                TDMatrix3.Attributes.Add("class", "cArticleStockDetailedListCell");
                TDMatrix3.Controls.Add(new LiteralControl(currentArticleMatrix.DimensionAttribute3 != null ? Global.SafeTrim(currentArticleMatrix.DimensionAttribute3.Designation, 13) : "&nbsp;"));
                TRTab.Cells.Add(TDMatrix3);
                HtmlTableCell TDMatrix4 = new HtmlTableCell();
                TDMatrix4.Attributes.Add("class", "cArticleStockDetailedListCell");
                TDMatrix4.Controls.Add(new LiteralControl(currentArticleMatrix.DimensionAttribute4 != null ? Global.SafeTrim(currentArticleMatrix.DimensionAttribute4.Designation, 13) : "&nbsp;"));
                TRTab.Cells.Add(TDMatrix4);
                HtmlTableCell TDMatrix5 = new HtmlTableCell();
                TDMatrix5.Attributes.Add("class", "cArticleStockDetailedListCell");
                TDMatrix5.Controls.Add(new LiteralControl(currentArticleMatrix.DimensionAttribute5 != null ? Global.SafeTrim(currentArticleMatrix.DimensionAttribute5.Designation, 13) : "&nbsp;"));
                TRTab.Cells.Add(TDMatrix5);
                HtmlTableCell TDMatrix6 = new HtmlTableCell();
                TDMatrix6.Attributes.Add("class", "cArticleStockDetailedListCell");
                TDMatrix6.Controls.Add(new LiteralControl(currentArticleMatrix.DimensionAttribute6 != null ? Global.SafeTrim(currentArticleMatrix.DimensionAttribute6.Designation, 13) : "&nbsp;"));
                TRTab.Cells.Add(TDMatrix6);
                HtmlTableCell TDMatrix7 = new HtmlTableCell();
                TDMatrix7.Attributes.Add("class", "cArticleStockDetailedListCell");
                TDMatrix7.Controls.Add(new LiteralControl(currentArticleMatrix.DimensionAttribute7 != null ? Global.SafeTrim(currentArticleMatrix.DimensionAttribute7.Designation, 13) : "&nbsp;"));
                TRTab.Cells.Add(TDMatrix7);
                HtmlTableCell TDMatrix8 = new HtmlTableCell();
                TDMatrix8.Attributes.Add("class", "cArticleStockDetailedListCell");
                TDMatrix8.Controls.Add(new LiteralControl(currentArticleMatrix.DimensionAttribute8 != null ? Global.SafeTrim(currentArticleMatrix.DimensionAttribute8.Designation, 13) : "&nbsp;"));
                TRTab.Cells.Add(TDMatrix8);
                HtmlTableCell TDMatrix9 = new HtmlTableCell();
                TDMatrix9.Attributes.Add("class", "cArticleStockDetailedListCell");
                TDMatrix9.Controls.Add(new LiteralControl(currentArticleMatrix.DimensionAttribute9 != null ? Global.SafeTrim(currentArticleMatrix.DimensionAttribute9.Designation, 13) : "&nbsp;"));
                TRTab.Cells.Add(TDMatrix9);

                // Obter o stock para a combinacao de atributos
                double StockForMatrix = this.GetStock(currentArticleMatrix);

                // Preencher a coluna com o stock
                HtmlTableCell TDStock = new HtmlTableCell();
                if (StockForMatrix == 0)
                    TDStock.Attributes.Add("class", "cArticleStockDetailedListCellStock0");
                else
                    TDStock.Attributes.Add("class", "cArticleStockDetailedListCell");
                TDStock.Align = "right";
                TDStock.Controls.Add(new LiteralControl(StockForMatrix.ToString(StockFormat)));
                TRTab.Cells.Add(TDStock);

                // Adicionar a linha à tabela
                this.TABLEStockFullTable.Rows.Add(TRTab);
            }
        }

        /// <summary>
        /// Executado quando ocorre um comando no visualizador de resultados
        /// </summary>
        protected void Paging_OnCommand(object sender, CommandEventArgs e)
        {
            switch (e.CommandName)
            {
                // Selecionar página inicial
                case "FirstPage":
                    this.PageNumber = 1;
                    this.ShowStock();
                    break;
                // Selecionar página anterior
                case "PreviousPage":
                    // No bounds check is made here. DrawFullTable clamps the value into
                    // 1..PageCount before it is used.
                    this.PageNumber--;
                    this.ShowStock();
                    break;
                // Selecionar página seguinte
                case "NextPage":
                    this.PageNumber++;
                    this.ShowStock();
                    break;
                // Selecionar página final
                case "LastPage":
                    this.PageNumber = this.PageCount;
                    this.ShowStock();
                    break;
            }
        }

        /// <summary>
        /// Desenhar a tabela de stock
        /// </summary>
        /// <param name="StockFormat">Formato do stock a visualizar</param>
        private void Draw2DTable(String StockFormat)
        {
            // Inicializar as opções da tabela de stock
            this.TABLEStock.Border = 1;
            this.TABLEStock.CellPadding = 0;
            this.TABLEStock.CellSpacing = 0;
            this.TABLEStock.Attributes.Add("class", "cExtraGrid");

            // Desenhar a coluna de cabeçalho
            HtmlTableRow TRTabHeader = new HtmlTableRow();
            TRTabHeader.Attributes.Add("class", "FileListHeaderRow");
            // The item with value "0" is the "all" entry. In the header it becomes the corner
            // cell, and in each row it becomes the label cell for the dimension 1 attribute.
            foreach (ListItem dimension2Item in this.listStockDimension[1].ddlAttributes.Items)
                if (dimension2Item.Value == "0")
                    this.AddCellWithLabel(ref TRTabHeader, "", "lblHeader", String.Format("{0}/{1}", this.listStockDimension[0].lblDesignation.Text, this.listStockDimension[1].lblDesignation.Text));
                else
                    this.AddCellWithLabel(ref TRTabHeader, "cArticleStockDetailedListCell", "lblDimension2Header" + dimension2Item.Value, dimension2Item.Text);
            this.TABLEStock.Rows.Add(TRTabHeader);

            double StockValue;

            // Restantes linhas da tabela
            foreach (ListItem dimension1Item in this.listStockDimension[0].ddlAttributes.Items)
                if (dimension1Item.Value != "0") // Ignorar o caso de existirem linhas para todas as combinações de atributos
                {
                    HtmlTableRow TRTab = new HtmlTableRow();
                    // Zebra striping depends on the number of rows already in the table, the
                    // header included.
                    if (this.TABLEStock.Rows.Count % 2 != 0)
                        TRTab.Attributes["class"] = "FileListRow";
                    else
                        TRTab.Attributes["class"] = "FileListAlternateRow";

                    foreach (ListItem dimension2Item in this.listStockDimension[1].ddlAttributes.Items)
                        if (dimension2Item.Value == "0")
                            this.AddCellWithLabel(ref TRTab, "FileListHeaderRow cArticleStockDetailedListCell", "lblDimension1Header" + dimension1Item.Value, dimension1Item.Text);
                        else
                        {
                            // Obter o stock da combinação dos atributos das dimensões
                            StockValue = this.GetStock(new List<cAttribute>() { new cAttribute(Convert.ToInt32(dimension1Item.Value), dimension1Item.Text), new cAttribute(Convert.ToInt32(dimension2Item.Value), dimension2Item.Text) });

                            // Dependendo da existência de stock, aplicar o estilo da célula
                            HtmlTableCell TDStock = new HtmlTableCell();
                            if (StockValue == 0)
                                TDStock.Attributes.Add("class", "cArticleStockDetailedListCellStock0");
                            else
                                TDStock.Attributes.Add("class", "cArticleStockDetailedListCell");
                            TDStock.Align = "right";
                            TDStock.Controls.Add(new LiteralControl(StockValue.ToString(StockFormat)));
                            TRTab.Cells.Add(TDStock);
                        }
                    this.TABLEStock.Rows.Add(TRTab);
                }
        }

        /// <summary>
        /// Adiciona uma célula à linha especificada, com Label com os dados definidos
        /// </summary>
        /// <param name="TR">Linha onde a célula deve ser adicionada</param>
        /// <param name="CellCSSClass">CSS Class a aplicar à célula</param>
        /// <param name="UniqueID">ID único do Label</param>
        /// <param name="Text">Texto a colocar no Label</param>
        private void AddCellWithLabel(ref HtmlTableRow TR, String CellCSSClass, String UniqueID, String Text)
        {
            this.AddCellWithLabel(ref TR, CellCSSClass, UniqueID, Text, "");
        }

        /// <summary>
        /// Adiciona uma célula à linha especificada, com Label com os dados definidos
        /// </summary>
        /// <param name="TR">Linha onde a célula deve ser adicionada</param>
        /// <param name="CellCSSClass">CSS Class a aplicar à célula</param>
        /// <param name="UniqueID">ID único do Label</param>
        /// <param name="Text">Texto a colocar no Label</param>
        /// <param name="TooltipResourceID">Recurso de tooltip (opcional)</param>
        private void AddCellWithLabel(ref HtmlTableRow TR, String CellCSSClass, String UniqueID, String Text, String TooltipResourceID)
        {
            // Criar a célula para alocar o Label
            HtmlTableCell TD = new HtmlTableCell();
            TD.Attributes.Add("class", CellCSSClass);
            TD.Align = "center";

            // Criar o Label com a ID especificada e o texto definido
            Label lblCellContent = new Label();
            // The label ID is prefixed to keep it unique within the page. Callers pass distinct
            // suffixes per cell.
            lblCellContent.ID = "lblCellContent" + UniqueID;
            lblCellContent.CssClass = "spanStyle";
            lblCellContent.Text = Text;
            if (!String.IsNullOrEmpty(TooltipResourceID))
            {
                // The tooltip first holds a resource ID, which UpdateTooltip then resolves.
                lblCellContent.ToolTip = TooltipResourceID;
                ResourceTools.UpdateTooltip(lblCellContent, (WebUIBasePage)this.Page);
            }
            TD.Controls.Add(lblCellContent);

            // Alocar o Label na célula
            TR.Cells.Add(TD);
        }

        /// <summary>
        /// Estrutura para armazenar os dados das diferentes dimensões dos atributos
        /// </summary>
        private class cAttribute
        {
            public Int32 ID;
            public String Designation;

            public cAttribute(Int32 ID, String Designation)
            {
                this.ID = ID;
                this.Designation = Designation;
            }
        }
    }
}
