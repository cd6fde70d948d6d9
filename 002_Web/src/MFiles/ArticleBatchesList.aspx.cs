/*
 * Keeps an article's batches in session while its form is open and lists them in a wucFileList. On
 * first use, LoadBatches reads the article's batches from CompanyDatabase into a cBatches
 * dictionary keyed by ID and stores that object in session. Later requests, and the
 * ArticleBatchEdit popup, reuse that same instance. Insert, clone and edit go through
 * ArticleBatchEdit. Delete only marks a batch Deleted, and Status records each change as Inserted,
 * Updated or Deleted, so these pending changes stay in session.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Web.WebUserControls;

namespace Web.MFiles
{
    public partial class ArticleBatchesList : WebUIBasePage
    {
        /// <summary>
        /// One batch row. Status holds the pending change for this batch, and Deleted is derived
        /// from it.
        /// </summary>
        public class cBatch
        {
            public int OriginalID;
            public int ID;
            public int ArticleID;
            public string Designation;
            public string Remarks;
            public DateTime? Validity;
            public DateTime? StockReturnDate;
            public DateTime? ProductionDate;
            public DateTime? PackingDate;
            public bool IsActive;
            public eObjectStatus Status;

            public bool Deleted { get { return (Status == eObjectStatus.Deleted); } }
        }

        /// <summary>
        /// Session-held batch collection. IDs read from the database are kept as they are. New
        /// batches get IDs above the highest one seen so far.
        /// </summary>
        public class cBatches
        {
            public Dictionary<int, cBatch> List = new Dictionary<int, cBatch>();
            public int LastID;
            public int LastCode;

            /// <summary>
            /// Each new batch gets the next ID, one above the highest ID seen so far. Example:
            /// loaded IDs 5 and 9 give LastID 9, so the next new batch gets 10. OriginalID is reset
            /// and the batch is marked Inserted.
            /// </summary>
            public int Add(cBatch Batch)
            {
                LastID++;
                Batch.ID = LastID; ;
                Batch.OriginalID = 0;
                Batch.Status = eObjectStatus.Inserted;
                return Add(LastID, Batch);
            }

            /// <summary>
            /// Dictionary.Add throws if the ID is already present. LastID only ever grows, so IDs
            /// given out later never fall at or below a loaded one.
            /// </summary>
            public int Add(int ID, cBatch Batch)
            {
                List.Add(ID, Batch);
                if (ID > LastID) LastID = ID;
                return ID;
            }

            /// <summary>
            /// Returns null when the ID is not present.
            /// </summary>
            public cBatch GetFromID(int ID)
            {
                cBatch lObj;
                List.TryGetValue(ID, out lObj);
                return lObj;
            }

            /// <summary>
            /// Returns false when a different, non-deleted batch has exactly the same designation.
            /// The comparison is ordinal and case-sensitive, so callers must normalise the case
            /// themselves. Deleted batches never block a name.
            /// </summary>
            public bool IsValidDesignation(int ID, String designation)
            {
                foreach (cBatch lBatch in List.Values)
                {
                    if (ID != lBatch.ID && (lBatch.Deleted == false) && lBatch.Designation == designation && (lBatch.Deleted == false))
                    {
                        return false;
                    }
                }
                return true;
            }

            /// <summary>
            /// Soft delete: the batch stays in List with status Deleted. Returns false when the ID
            /// is unknown.
            /// </summary>
            public bool DeleteFromID(int ID)
            {
                cBatch lBatch = GetFromID(ID);
                if (lBatch != null)
                {
                    lBatch.Status = eObjectStatus.Deleted;
                    return true;
                }
                return false;
            }
        }

        public cBatches Batches = new cBatches();

        public static string SESSION_NAME_ARTICLEBATCHES = "dicArticleBatches";

        /// <summary>
        /// The file list is initialised with this property's name. Each read goes through
        /// LoadBatches, so it returns the session instance.
        /// </summary>
        public Dictionary<int, cBatch>.ValueCollection BatchListValues
        {
            get
            {
                LoadBatches();
                return Batches.List.Values;
            }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            wucFileList1.OnCommand += wucFileList1_ControlCommand;
            LoadBatches();
        }

        /// <summary>
        /// The session entry is written even when PageOperationID is null, so it then holds an
        /// empty collection. Once set, the database is not read again for the rest of the session
        /// entry's life, and every page works on the same cBatches object.
        /// </summary>
        private void LoadBatches()
        {
            if (Session[SESSION_NAME_ARTICLEBATCHES] == null)
            {
                if (PageOperationID != null)
                {
                    var lArticleBatches = (from ba in CompanyDatabase.ArticleBatches
                                           where ba.ArticleID == PageOperationID
                                           select ba);
                    foreach (DorneTia.ArticleBatch lBatch in lArticleBatches)
                    {
                        cBatch pBatch = new cBatch() { ID = lBatch.ID, ArticleID = lBatch.ArticleID, Designation = lBatch.Designation, Remarks = lBatch.Remarks, Validity = lBatch.Validity, StockReturnDate = lBatch.StockReturnDate, ProductionDate = lBatch.ProductionDate, PackingDate = lBatch.PackingDate, IsActive = lBatch.IsActive };
                        // When cloning the article, every loaded batch becomes a pending insert
                        // with no article yet. Each keeps its database ID as its dictionary key.
                        if (PageOperation == WebUIBaseDefinitions.ePageOperation.Clone)
                        {
                            pBatch.ArticleID = 0;
                            pBatch.Status = eObjectStatus.Inserted;
                        }
                        Batches.Add(lBatch.ID, pBatch);
                    }
                }
                Session[SESSION_NAME_ARTICLEBATCHES] = Batches;
            }
            else
            {
                Batches = (cBatches)Session[SESSION_NAME_ARTICLEBATCHES];
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Cleared on every request, so a message such as the delete refusal shows for one
            // response only.
            wucMessagePanel1.ClearMessage();
            if (!IsPostBack)
            {
                wucFileList1.AddField(new cListField { DataField = "ID", Visible = false, FieldType = typeof(int) });
                wucFileList1.AddField("Designation", Resource.GetString("ArticleBatchDesignation"), true, Unit.Empty, HorizontalAlign.Left, "", "", true, typeof(string), true);
                // The column format is built from the current culture; for a culture whose short
                // pattern is dd/MM/yyyy it becomes {0:dd/MM/yyyy}.
                wucFileList1.AddField("Validity", Resource.GetString("ArticleBatchValidity"), true, Unit.Empty, HorizontalAlign.Center, "{0:" + Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern + "}", "", true, typeof(DateTime), true);
                wucFileList1.AddField("StockReturnDate", Resource.GetString("ArticleBatchStockReturnDate"), true, Unit.Empty, HorizontalAlign.Center, "{0:" + Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern + "}", "", true, typeof(DateTime), true);
                wucFileList1.AddField("Remarks", Resource.GetString("ArticleBatchRemarks"), true, Unit.Pixel(200), HorizontalAlign.Left, "", "", true, typeof(string), true);
                wucFileList1.strContextTypeName = this.GetType().BaseType.FullName;
                // Filtro para apenas lotes activos
                wucFileList1.SetExtraFilter(Resource.GetString("FileListOnlyActiveBatches"), "FileListOnlyActiveBatches", "IsActive=true", true);
                // Deleted batches remain in Batches.List; the "!Deleted" argument refers to
                // cBatch.Deleted.
                wucFileList1.InitList("BatchListValues", "Designation", "ID", true, true, true, (string)null, 10, new Unit(100, UnitType.Percentage), true, true, "!Deleted");
            }
        }

        private bool wucFileList1_ControlCommand(wucFileList.eCommandType command, string ItemID)
        {
            switch (command)
            {
                case wucFileList.eCommandType.Select:
                    // The article designation from the query string is URL-decoded and used only
                    // in the popup title. The query string key tells ArticleBatchEdit which mode
                    // to use: id, cloneid, or none for insert.
                    Window.Open("ArticleBatchEdit", Resource.GetFormatedString("ArticleBatchEditTitle", Server.UrlDecode(Request.QueryString["ArticleDesignation"])), String.Format("{0}ArticleBatchEdit.aspx?id={1}", CurrentSession.Path.HTTP.MFiles, ItemID), 550, 200);
                    break;
                case wucFileList.eCommandType.Clone:
                    Window.Open("ArticleBatchEdit", Resource.GetFormatedString("ArticleBatchCloneTitle", Server.UrlDecode(Request.QueryString["ArticleDesignation"])), String.Format("{0}ArticleBatchEdit.aspx?cloneid={1}", CurrentSession.Path.HTTP.MFiles, ItemID), 550, 200);
                    break;
                case wucFileList.eCommandType.Insert:
                    Window.Open("ArticleBatchEdit", Resource.GetFormatedString("ArticleBatchInsertTitle", Server.UrlDecode(Request.QueryString["ArticleDesignation"])), String.Format("{0}ArticleBatchEdit.aspx", CurrentSession.Path.HTTP.MFiles), 550, 200);
                    break;
                case wucFileList.eCommandType.Delete:
                    // Verificar se o lote está a ser usado antes de permitir apagar
                    var lData = from stock in CompanyDatabase.ArticleStockByBatches
                                where stock.ArticleBatchID == Convert.ToInt32(ItemID)
                                select stock;
                    cBatch lDelBatch = Batches.GetFromID(Convert.ToInt32(ItemID));
                    // Deletion is refused when stock rows reference the ID and the batch is
                    // unknown or not a pending insert. A batch marked Inserted skips the stock
                    // check, since it only exists in session.
                    if ((lDelBatch == null || lDelBatch.Status != eObjectStatus.Inserted) && lData.Count() > 0)
                    {
                        wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("ArticleBatchErrorCannotDeleteAlreadyInUse"));
                        return false;
                    }
                    else
                    {
                        RemoveBatch(Convert.ToInt32(ItemID));
                    }
                    break;
                case wucFileList.eCommandType.Exit:
                    Window.Close();
                    break;
                default:
                    wucMessagePanel1.ClearMessage();
                    break;
            }
            // Returns false only when a delete is refused.
            return true;
        }

        /// <summary>
        /// Remove o lote.
        /// </summary>
        /// <param name="ID">ID do lote a ser removido.</param>
        private void RemoveBatch(int ID)
        {
            // Marks the batch Deleted, then redraws the list.
            Batches.DeleteFromID(ID);
            wucFileList1.UpdateFileList();
        }
    }
}
