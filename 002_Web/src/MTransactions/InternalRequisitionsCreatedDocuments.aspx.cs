/*
 * Shows, in a popup window, a list of documents created from internal requisitions, which it reads
 * from a session entry. OnInit wires the list's command handler, loads the list from session and
 * sizes the grid from the terminal's configured row count. On the first request, Page_Load defines
 * the columns. On every request it registers a client function that posts back through
 * lbRefreshDocuments. The grid reads its data through CreatedDocumentsListValues, refreshing
 * rereads each document header from the company database, and selecting a row opens the document
 * with a callback that triggers that refresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DorneTia;
using System.Transactions;
using Newtonsoft.Json;
using System.Web.UI.WebControls;
using System.Web.UI;
using Web.WebUserControls;
using Web.BusinessFunctions;
using Unit = System.Web.UI.WebControls.Unit;

namespace Web.MTransactions
{
    /// <summary>
    /// Designação: (InternalRequisitionsCreatedDocuments)
    /// Utilização: Gestão de pedidos internos \ Menu de pedidos internos \ Documentos criados
    /// </summary>
    public partial class InternalRequisitionsCreatedDocuments : WebUIBasePage
    {
        /// <summary>
        /// Variáveis globais
        /// </summary>
        private class eColumn
        {
            /// <summary>
            /// Cell index that RowDataBound overwrites with the formatted total; it must match the
            /// position of the DocumentTotal cell in the rendered row, so adding or reordering
            /// columns means changing it.
            /// </summary>
            public const int DocumentTotal = 7;
        }

        /// <summary>
        /// Session key under which the list of created documents is stored and read back on every
        /// request.
        /// </summary>
        public static string SESSION_NAME_REQUISITIONS_CREATED_DOCUMENTS = "RequisitionsCreatedDocuments";
        private const int ListLineHeight = 22;              // Altura de cada linha em pixeis
        private const int WindowWidth = 950;                // Largura da janela da região do ecrã
        /// <summary>
        /// The final window height is this value plus RowsHeight, so the window grows with the
        /// configured number of rows.
        /// </summary>
        private const int WindowHeight = 190;               // Altura da janela da região do ecrã menos as linhas da listagem do ecrã
        /// <summary>
        /// Set only in OnInit when a configured row count applies; fields are rebuilt on each
        /// request, so OnInit must run before Page_Load reads them.
        /// </summary>
        private int RowsHeight;
        private int FileListPageSize;
        private bool UseVisualInterfaceFileListNumberOfRows;

        /// <summary>
        /// Devolve o identificador da opção da página.
        /// </summary>
        public override string PageOptionID => "transactionInternalRequisitionsToProcess";

        /// <summary>
        /// Replaced by the session list whenever LoadCreatedDocuments finds the entry, so row
        /// styling, refresh and selection all work on the same objects.
        /// </summary>
        public List<InternalRequisitionsToProcess.cDocument> ListCreatedDocuments = new List<InternalRequisitionsToProcess.cDocument>();

        /// <summary>
        /// Inicializa os eventos da página
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            wucFileList1.OnCommand += wucFileList1_ControlCommand;
            LoadCreatedDocuments();
            UseVisualInterfaceFileListNumberOfRows = false;
            // Custom sizing applies only when a visual interface is configured with a non-zero row
            // count that differs from the grid's default page size. For example, 15 rows gives
            // RowsHeight 330, a 340 px grid and a 950 x 520 window.
            if (CurrentSession.TerminalConfiguration.VisualInterface != null && CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != 0 && CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != wucFileList1.iPageSize)
            {
                UseVisualInterfaceFileListNumberOfRows = true;
                RowsHeight = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows * ListLineHeight;
                wucFileList1.GridFixedHeight = Unit.Pixel(RowsHeight + 10);
                if (!IsPostBack)
                {
                    // Resizing only on the first request keeps the window size the user has after
                    // postbacks.
                    Window.Resize(WindowWidth, WindowHeight + RowsHeight, true);
                }
            }
        }

        /// <summary>
        /// InitList names this property as the grid's data source, and each read reloads the list
        /// from session first.
        /// </summary>
        public List<InternalRequisitionsToProcess.cDocument> CreatedDocumentsListValues
        {
            get
            {
                LoadCreatedDocuments();
                return ListCreatedDocuments;
            }
        }

        public void LoadCreatedDocuments()
        {
            if (Session[SESSION_NAME_REQUISITIONS_CREATED_DOCUMENTS] != null)
            {
                ListCreatedDocuments = (List<InternalRequisitionsToProcess.cDocument>)Session[SESSION_NAME_REQUISITIONS_CREATED_DOCUMENTS];
            }
            else
            {
                // With no session entry the list stays empty and the window is closed instead of
                // showing stale data.
                Window.Close();
            }
        }

        /// <summary>
        /// Carrega a página, a lista de documentos desejada e os seus valores, converte a lista de documentos para uma lista.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            wucMessagePanel1.ClearMessage();

            if (!IsPostBack)
            {
                // The hidden ID column is the key passed to InitList, and its value is what row
                // binding and selection use to find the matching list entry.
                wucFileList1.AddField(new cListField { DataField = "ID", Visible = false, FieldType = typeof(int) });

                wucFileList1.AddField("SourceWarehouse", Resource.GetString("InternalRequisitionSourceWarehouse"), false,
                    new Unit(120), HorizontalAlign.Left, "", "", true, typeof(int));

                wucFileList1.AddField("TargetWarehouse", Resource.GetString("InternalRequisitionTargetWarehouse"), false,
                    new Unit(120), HorizontalAlign.Left, "", "", true, typeof(int));

                wucFileList1.AddField("DocumentType", Resource.GetString("InternalRequisitionDocumentType"), false,
                    new Unit(130), HorizontalAlign.Left, "", "", true, typeof(string));

                wucFileList1.AddField("DocumentNumber", Resource.GetString("InternalRequisitionDocumentNumber"), false,
                   new Unit(150), HorizontalAlign.Right, "", "", true, typeof(string));

                wucFileList1.AddField("DocumentDate", Resource.GetString("InternalRequisitionDocumentDate"), false,
                   new Unit(110), HorizontalAlign.Center, "{0:d} {0:t}", "", true, typeof(DateTime));

                cListField columnDocumentTotal = wucFileList1.AddField("DocumentTotal", Resource.GetString("InternalRequisitionDocumentTotal"), false,
                    new Unit(90d), HorizontalAlign.Right, "", "", true, typeof(decimal));
                // The grid cell value is replaced in RowDataBound, where the total is formatted
                // with the document's own currency decimals.
                columnDocumentTotal.CellDrawEvent = true;
                columnDocumentTotal.Bounded = false;

                wucFileList1.AddField("EntityCode", Resource.GetString("InternalRequisitionEntityCode"), false,
                   new Unit(50), HorizontalAlign.Right, "", "", true, typeof(int));

                wucFileList1.AddField("EntityName", Resource.GetString("InternalRequisitionEntityName"), false,
                   new Unit(100), HorizontalAlign.Left, "", "", true, typeof(string));

                // At run time the page object is the ASP.NET-generated subclass, so BaseType gives
                // the name of this class, which declares CreatedDocumentsListValues.
                wucFileList1.strContextTypeName = GetType().BaseType.FullName;

                FileListPageSize = wucFileList1.iPageSize;

                if (UseVisualInterfaceFileListNumberOfRows)
                {
                    FileListPageSize = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows;
                }

                // Binds the grid to CreatedDocumentsListValues, sorted by DocumentDate and keyed
                // by ID, with the page size chosen above.
                wucFileList1.InitList("CreatedDocumentsListValues", "DocumentDate", "ID", false, false, true, null, FileListPageSize,
                    new Unit(100d, UnitType.Percentage), false, true, "");
            }

            // Defines a global RefreshDocuments client function that posts back as
            // lbRefreshDocuments, which reaches lbRefreshDocuments_Command. The document window's
            // callback calls it.
            CustomRegisterClientScriptBlock("RefreshDocuments", string.Format("RefreshDocuments=function tmpRefreshDocuments() {{ {0}; }};\n",
                Page.ClientScript.GetPostBackEventReference(lbRefreshDocuments, "")));

            // Event handlers are not kept across postbacks, so this one is attached on every
            // request.
            wucFileList1.OnRowDataBound += RowDataBound;

            // Pressing Escape closes the window.
            OverrideFormKeyEscape(Window.GetCloseScript());

            if (UseVisualInterfaceFileListNumberOfRows)
            {
                // Applies the same height as GridFixedHeight on the client, so the rendered table
                // matches the configured row count.
                string ResizeFileListFieldScript = string.Format("$('#wucFileList1_TableFileList').css('height', {0});", RowsHeight + 10);

                ScriptManager.RegisterClientScriptBlock(Page, GetType(), "ResizePanelOnInternalRequisitionsCreatedDocuments", ResizeFileListFieldScript, true);
            }
        }

        /// <summary>
        /// Evento que é lançado após a inicialização da listagem de  documentação
        /// Colorir cada linha de acordo com o estado correspondente
        /// </summary>
        private void RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Single requires exactly one list entry with the row's ID; an entry found twice or
            // not at all throws.
            InternalRequisitionsToProcess.cDocument RequisitionCreatedDocument = ListCreatedDocuments.Where(d => d.ID == Convert.ToUInt32(DataBinder.Eval(e.Row.DataItem, "ID"))).Single();

            if (RequisitionCreatedDocument != null)
            {
                e.Row.Cells[eColumn.DocumentTotal].Text = RequisitionCreatedDocument.DocumentTotal.ToString(Global.GetValueStringFormat(RequisitionCreatedDocument.CurrencyDocumentDecimals, true));

                // A document no longer found in the database is marked with the "not available"
                // style. The onmouseout handler restores the combined class, so highlighting does
                // not drop that style.
                if (!RequisitionCreatedDocument.Exists)
                {
                    e.Row.CssClass = e.Row.CssClass + " " + "FileListNotAvailableRow";
                    e.Row.Attributes["onmouseout"] = "FileListHighLight(this, false, '" + e.Row.CssClass + "');";
                }
                else
                {
                    // The deleted style is checked only for documents that still exist.
                    if (RequisitionCreatedDocument.IsDeleted)
                    {
                        e.Row.CssClass = e.Row.CssClass + " " + "FileListDeletedRow";
                        e.Row.Attributes["onmouseout"] = "FileListHighLight(this, false, '" + e.Row.CssClass + "');";
                    }
                }
            }
        }

        protected void lbRefreshDocuments_Command(object sender, CommandEventArgs e)
        {
            RefreshDocumentsContent();
        }

        /// <summary>
        /// Atualiza todos os dados relativos aos documentos
        /// </summary>
        private void RefreshDocumentsContent()
        {
            // Used here only to format document numbers for the company's certification country.
            BFDocument document = new BFDocument(CompanyDatabase, generalConfiguration);

            foreach (InternalRequisitionsToProcess.cDocument Document in ListCreatedDocuments)
            {
                // Each document is looked up by header ID one at a time, so each refresh costs one
                // query per listed document.
                DocumentHeader documentheader = CompanyDatabase.DocumentHeaders.Where(dh => dh.ID == Document.DocumentHeaderID).SingleOrDefault();

                if (documentheader != null)
                {
                    Document.IsDeleted = documentheader.IsDeleted;
                    Document.DocumentDate = documentheader.DocumentDate;
                    Document.DocumentNumber = document.GetDocumentNumberInVisualFormat(CurrentSession.CompanyCertificationCountry, documentheader);
                    Document.DocumentTotal = documentheader.Total;
                }
                else
                {
                    // The other fields keep their last values. The row is then styled as not
                    // available, and selecting it opens nothing.
                    Document.Exists = false;
                }
            }

            // Rebinds the grid so the updated states, numbers, dates and totals are shown.
            wucFileList1.UpdateFileList(false);
        }

        /// <summary>
        /// Listagem de documentação, onde são tratados os eventos associados aos botões existentes
        /// (sair ou selecionar)
        /// </summary>
        bool wucFileList1_ControlCommand(wucFileList.eCommandType command, string ItemID)
        {
            switch (command)
            {
                case Web.WebUserControls.wucFileList.eCommandType.Exit:
                    Window.Close();
                    break;

                case Web.WebUserControls.wucFileList.eCommandType.Select:

                    // ItemID arrives as text, so the entry's ID is compared as a string.
                    InternalRequisitionsToProcess.cDocument Document = ListCreatedDocuments.Where(d => d.ID.ToString() == ItemID).Single();

                    // Only existing documents open. The script passed in runs RefreshDocuments in
                    // this window, so changes made in the document window show up here.
                    if (Document != null && Document.Exists)
                    {
                        DocumentIssue.OpenDocumentWindow(this, Document.DocumentHeaderID, eDocumentIssueType.NotDefined,
                            Window.GetExecuteJavascript(Window.ID, "RefreshDocuments();", ""));
                    }

                    break;
            }

            // The grid is rebound after every command, including Exit.
            wucFileList1.UpdateFileList(false);

            return true;
        }
    }
}
