/*
 * Builds a session cache of all articles, with their codes and bar codes, and hands it to the
 * wucFileList control, which reads it by property name. OnInit works out the row count and window
 * size from the terminal configuration, and Page_Load sets up the list's fields and filters on the
 * first request. List commands open the article edit window for select, clone and insert, while
 * delete removes the article and its dependent rows from the database and from the cache.
 * Page_PreRender checks the demonstration limit last, redirecting with or without DemoLimitReached
 * so that the next Page_Load decides whether inserting is allowed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using Web.WebUserControls;

namespace Web.MFiles
{
    /// <summary>
    /// Article file list. The listed articles are cached in session under
    /// SESSION_NAME_ARTICLES_HELP_LIST, keyed by article ID; the article edit page updates an
    /// entry there after a save, so the list shows the change without reading the database again.
    /// Its rows are edited in ArticleEdit, which shares its page option id. A demonstration company
    /// may keep up to 20 articles.
    /// </summary>
    public partial class ArticleFileList : WebUIBasePage
    {
        /// <summary>
        /// Filled by LoadArticlesHelpList only on a first request; postbacks reuse the same
        /// dictionary.
        /// </summary>
        public const string SESSION_NAME_ARTICLES_HELP_LIST = "ArticlesHelpList";

        /// <summary>
        /// One article row of the list. OtherCodes holds the article code and its bar codes, each
        /// in brackets, for example "[ABC][5601234]", so a search finds the article by any of them.
        /// </summary>
        public class ArticleHelpList
        {
            public int ID;
            public bool IsActive;
            public string ArticleCode;
            public string Designation;
            /// <summary>
            /// Holds the byte value that the type filter's items use as their values.
            /// </summary>
            public byte ArticleType;
            public byte ProductionType;
            public string Author;
            public string ISBN;
            public string OtherCodes;
        }

        /// <summary>
        /// Pixels per list row. Example: 15 configured rows give RowsHeight 330 and a window of 640
        /// by 520.
        /// </summary>
        private const int ListLineHeight = 22;
        private const int WindowWidth = 640;
        private const int WindowHeight = 190;
        private const int DemoArticlesLimit = 20;

        /// <summary>
        /// These are set per request: RowsHeight and the flag in OnInit, FileListPageSize only on a
        /// first request.
        /// </summary>
        private int RowsHeight;
        private int FileListPageSize;
        private bool UseVisualInterfaceFileListNumberOfRows;

        public override string PageOptionID
        {
            get { return "fileArticles"; }
        }

        /// <summary>
        /// The list's rows: the file list reads them by this name from a page of this type, so it
        /// shows what the session holds, the article edit page's changes included.
        /// </summary>
        public IEnumerable<ArticleHelpList> ArticlesHelpListValues
        {
            get
            {
                Dictionary<int, ArticleHelpList> articles = Session[SESSION_NAME_ARTICLES_HELP_LIST] as Dictionary<int, ArticleHelpList>;
                // If the cache is missing, the list gets an empty sequence instead of null.
                return articles != null ? (IEnumerable<ArticleHelpList>)articles.Values : new ArticleHelpList[0];
            }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // When the session is lost, nothing else is set up, and Page_Load returns at once.
            if (SessionLost) return;

            wucFileList1.OnCommand += wucFileList1_ControlCommand;

            UseVisualInterfaceFileListNumberOfRows = false;
            // A configured row count is used only when it is non-zero and differs from the
            // control's default page size.
            if (CurrentSession.TerminalConfiguration.VisualInterface != null && CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != 0 && CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != wucFileList1.iPageSize)
            {
                UseVisualInterfaceFileListNumberOfRows = true;
                RowsHeight = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows * ListLineHeight;
                // The window is resized only on the first request; postbacks keep its size.
                if (!IsPostBack) Window.Resize(WindowWidth, WindowHeight + RowsHeight, true);
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (SessionLost) return;

            // Cleared on every request, so a delete error shows only once.
            wucMessagePanel1.ClearMessage();
            if (!IsPostBack)
            {
                // Changes made later in the edit page reach the list through the session entry,
                // not through a reload here.
                LoadArticlesHelpList();

                // DemoLimitReached comes from the redirect in SetDemoLimitations and takes away
                // inserting while it is present.
                bool canInsert = PageOptionAccess.CanInsert && Request.QueryString["DemoLimitReached"] == null;

                cListField listFieldType = new cListField { DataField = "ArticleType", HeaderText = Resource.GetString("ArticleType"), Sortable = false, FieldType = typeof(int), InFilter = true, HAlign = HorizontalAlign.Center, Width = Unit.Pixel(100) };
                listFieldType.EnumItems = new ListItemCollection();
                foreach (eArticleType articleType in Enum.GetValues(typeof(eArticleType)))
                {
                    // The item text comes from the resource "ArticleType" plus the enum name, and
                    // the value is the enum's byte as text.
                    listFieldType.EnumItems.Add(new ListItem(Resource.GetString("ArticleType" + articleType.ToString()), ((byte)articleType).ToString()));
                }

                wucFileList1.AddField(new cListField { DataField = "ID", Visible = false, FieldType = typeof(int) });
                wucFileList1.AddField("ArticleCode", Resource.GetString("ArticleCode"), true, new Unit(120, UnitType.Pixel), HorizontalAlign.Left, "", "", true, typeof(string));
                // The code search looks in the article code and bar codes alike.
                wucFileList1.AddField("OtherCodes", Resource.GetString("ArticleCode"), false, Unit.Empty, HorizontalAlign.Left, "", "", false, typeof(string), true);
                wucFileList1.AddField("Designation", Resource.GetString("ArticleDesignation"), true, Unit.Empty, HorizontalAlign.Left, "", "", true, typeof(string), true);
                wucFileList1.AddField(listFieldType);
                // The expression tests the IsActive field of ArticleHelpList.
                wucFileList1.SetExtraFilter(Resource.GetString("FileListOnlyActiveArticles"), "FileListOnlyActiveArticles", "IsActive=true", true);
                // At run time the page is an ASP.NET-generated subclass, so BaseType names this
                // class, the type that declares ArticlesHelpListValues.
                wucFileList1.strContextTypeName = GetType().BaseType.FullName;

                FileListPageSize = wucFileList1.iPageSize;
                if (UseVisualInterfaceFileListNumberOfRows) FileListPageSize = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows;
                // The first argument is the name of the property that supplies the rows, so
                // renaming that property breaks the list; Designation is the starting sort and ID
                // the key.
                wucFileList1.InitList("ArticlesHelpListValues", "Designation", "ID", canInsert, PageOptionAccess.CanDelete, true, null, FileListPageSize, new Unit(100, UnitType.Percentage), canInsert, true);
            }

            if (UseVisualInterfaceFileListNumberOfRows)
            {
                // The list panel is made 10 pixels taller than the rows, for example 340 for 15
                // rows; the script is registered again on every request.
                string script = string.Format("$('#wucFileList1_TableFileList').css('height', {0});", RowsHeight + 10);
                ScriptManager.RegisterClientScriptBlock(Page, GetType(), "ResizePanel", script, true);
            }
        }

        protected void Page_PreRender(object sender, EventArgs e)
        {
            // Runs after the command handlers, so the count already includes a delete made in this
            // request.
            SetDemoLimitations();
        }

        /// <summary>
        /// Reads every article with its bar codes into the session list.
        /// </summary>
        private void LoadArticlesHelpList()
        {
            // One query fetches every bar code, grouped in memory; an article with none gets an
            // empty group and OtherCodes is just its bracketed code. Example: code "A1" with bar
            // code "x9" gives "[A1][X9]", since only bar codes are upper-cased.
            ILookup<int, string> barCodes = CompanyDatabase.ArticleBarCodes.Select(abc => new { abc.ArticleID, abc.BarcodeID }).ToList().ToLookup(abc => abc.ArticleID, abc => abc.BarcodeID);
            Dictionary<int, ArticleHelpList> articles = new Dictionary<int, ArticleHelpList>();

            foreach (DorneTia.Article article in CompanyDatabase.Articles)
            {
                articles[article.ID] = new ArticleHelpList
                {
                    ID = article.ID,
                    IsActive = article.IsActive,
                    ArticleCode = article.ArticleCode,
                    Designation = article.Designation,
                    ArticleType = article.ArticleType,
                    ProductionType = article.ProductionType,
                    Author = article.Author,
                    ISBN = article.ISBN,
                    OtherCodes = "[" + article.ArticleCode + "]" + string.Concat(barCodes[article.ID].Select(b => "[" + b.ToUpper() + "]"))
                };
            }

            // Replaces the whole cache, dropping any earlier entries.
            Session[SESSION_NAME_ARTICLES_HELP_LIST] = articles;
        }

        private bool wucFileList1_ControlCommand(wucFileList.eCommandType command, string ItemID)
        {
            switch (command)
            {
                case wucFileList.eCommandType.Select:
                    // All three commands use the same window name; select passes id, clone passes
                    // cloneid and insert passes neither.
                    Window.Open("ArticleEdit", "|ArticleEditTitle", "MFiles/ArticleEdit.aspx?id=" + ItemID, 950, 600);
                    break;
                case wucFileList.eCommandType.Clone:
                    Window.Open("ArticleEdit", "|ArticleCloneTitle", "MFiles/ArticleEdit.aspx?cloneid=" + ItemID, 950, 600);
                    break;
                case wucFileList.eCommandType.Insert:
                    Window.Open("ArticleEdit", "|ArticleInsertTitle", "MFiles/ArticleEdit.aspx", 950, 600);
                    break;
                case wucFileList.eCommandType.Delete:
                    RemoveArticle(Convert.ToInt32(ItemID));
                    break;
                case wucFileList.eCommandType.Exit:
                    Window.Close();
                    break;
                default:
                    wucMessagePanel1.ClearMessage();
                    break;
            }
            // Every command reports true, including ones that fall to the default branch.
            return true;
        }

        /// <summary>
        /// Removes the article with what the article edit page keeps with it (bar codes, prices,
        /// taxes, descriptives, extras and holds, suppliers and customers, service zone buttons),
        /// and takes it out of the session list.
        /// </summary>
        private void RemoveArticle(int ID)
        {
            try
            {
                // A deferred query: Any and First each run it against the database.
                var article = CompanyDatabase.Articles.Where(a => a.ID == ID);
                if (article.Any())
                {
                    // Kept as a query, so Contains becomes a subquery; the prices are queued
                    // before the entities they belong to.
                    var articleEntityIDs = CompanyDatabase.ArticleEntities.Where(ae => ae.ArticleID == ID).Select(ae => ae.ID);
                    CompanyDatabase.ArticleEntityPrices.DeleteAllOnSubmit(CompanyDatabase.ArticleEntityPrices.Where(aep => articleEntityIDs.Contains(aep.ArticleEntityID)));
                    CompanyDatabase.ArticleEntities.DeleteAllOnSubmit(CompanyDatabase.ArticleEntities.Where(ae => ae.ArticleID == ID));
                    CompanyDatabase.ArticleBarCodes.DeleteAllOnSubmit(CompanyDatabase.ArticleBarCodes.Where(abc => abc.ArticleID == ID));
                    CompanyDatabase.ArticlePrices.DeleteAllOnSubmit(CompanyDatabase.ArticlePrices.Where(ap => ap.ArticleID == ID));
                    CompanyDatabase.ArticlePurchaseTaxFees.DeleteAllOnSubmit(CompanyDatabase.ArticlePurchaseTaxFees.Where(aptf => aptf.ArticleID == ID));
                    CompanyDatabase.ArticleSaleTaxFees.DeleteAllOnSubmit(CompanyDatabase.ArticleSaleTaxFees.Where(astf => astf.ArticleID == ID));
                    CompanyDatabase.ArticleDescriptives.DeleteAllOnSubmit(CompanyDatabase.ArticleDescriptives.Where(ad => ad.ArticleID == ID));
                    CompanyDatabase.ArticleRelations.DeleteAllOnSubmit(CompanyDatabase.ArticleRelations.Where(ar => ar.ArticleID == ID || ar.RelatedArticleID == ID));
                    CompanyDatabase.ServiceZoneArticles.DeleteAllOnSubmit(CompanyDatabase.ServiceZoneArticles.Where(sza => sza.ArticleID == ID));
                    CompanyDatabase.Articles.DeleteOnSubmit(article.First());
                    // LINQ to SQL sends all the queued deletes in one transaction, so a failure
                    // removes none of them and control moves to the catch.
                    CompanyDatabase.SubmitChanges();

                    Dictionary<int, ArticleHelpList> articles = Session[SESSION_NAME_ARTICLES_HELP_LIST] as Dictionary<int, ArticleHelpList>;
                    // The cache is trimmed only after the database delete succeeds.
                    if (articles != null) articles.Remove(ID);
                    wucFileList1.UpdateFileList(false);
                }
            }
            catch (Exception ex)
            {
                // Only errors other than the in-use case are logged as fatal; every error shows a
                // message to the user.
                bool logError = true;
                string message = Resource.GetString("ArticleErrorRemoving");
                // SQL Server error 547: the article is still referenced (by a document, a stock).
                if (ex is System.Data.SqlClient.SqlException && ((System.Data.SqlClient.SqlException)ex).Number == 547)
                {
                    message = Resource.GetString("ArticleErrorRemovingInUse");
                    logError = false;
                }
                if (logError) LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, Request));
                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), message, false);
            }
        }

        /// <summary>
        /// A demonstration company may keep up to DemoArticlesLimit articles: at the limit the list
        /// reloads itself with DemoLimitReached, which takes away the insert and clone commands,
        /// and says why.
        /// </summary>
        private void SetDemoLimitations()
        {
            // Only a demonstration license is limited.
            if (SessionLost || !CheckDemoLicense()) return;

            // Counts every article, active or not.
            bool underLimit = CompanyDatabase.Articles.Count() < DemoArticlesLimit;
            // A redirect happens only when the count and the query flag disagree. Example: 20
            // articles and no flag redirect with demolimitreached=1; after one delete, 19 articles
            // with the flag redirect with an empty value.
            if ((!underLimit && Request.QueryString["DemoLimitReached"] == null) || (underLimit && Request.QueryString["DemoLimitReached"] != null))
            {
                Dictionary<string, string> pageArgs = new Dictionary<string, string>();
                pageArgs.Add("demolimitreached", !underLimit ? "1" : "");
                Response.Redirect(string.Format("ArticleFileList.aspx{0}", GetPageURLParameters(pageArgs)));
            }
            if (!underLimit)
            {
                // Shown on every render while the limit is reached.
                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("ArticleFileListLimitNumberOfArticlesReachedInDemoMode"), false);
            }
        }
    }
}
