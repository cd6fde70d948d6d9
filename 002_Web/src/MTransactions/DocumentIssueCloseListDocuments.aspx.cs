/*
 * Shows, in a paged grid, the list of processed documents stored in the session under
 * "DocumentIssueGlobalOrderCreatedDocuments". OnInit wires the grid's command handler and reads
 * the preview and globalOrderStillHasDetails query-string flags. Page_Load closes the window when
 * that session list is absent, and on first load defines the columns and binds the grid to
 * ListProcessDocuments by name. RowDataBound then rewrites each row's type, number, total and
 * preview cells from the matching session entry. The command handler closes the window on Exit and
 * clears the message and reloads the list for any other command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;
using Web.WebUserControls;
using System.Data.Linq.SqlClient;

namespace Web.MTransactions
{
    public class DocumentIssueCloseListDocuments : WebUIBasePage
    {
        #region Inner Classes

        /// <summary>
        /// Cell indexes into each grid row, each one more than the field's position in the AddField
        /// order in Page_Load (ID is added first and sits at 1, Total is the sixth field and sits
        /// at 6), so adding or reordering fields there means updating these values.
        /// </summary>
        private class eColumn
        {
            public const int ID = 1;
            public const int DocumentTypeDesignation = 2;
            public const int DocumentNumber = 3;
            public const int Total = 6;
            public const int PrintPreview = 9;
        }

        #endregion

        #region Private Members

        /// <summary>
        /// Built in OnInit from the company database and configuration, and used only by
        /// RowDataBound to format document numbers.
        /// </summary>
        private BusinessFunctions.BFDocument bfDoc;
        /// <summary>
        /// True only when the query string value is exactly "1"; it both shows the preview column
        /// and allows the preview link in RowDataBound.
        /// </summary>
        private bool preview;
        private bool globalOrderStillHasDetails;

        #endregion

        #region Controls

        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.ScriptManager ScriptManager1;
        protected wucFileList wucFileList1;
        protected wucMessagePanel wucMessagePanel1;

        #endregion

        #region Protected Properties

        /// <summary>
        /// Returns null when the session entry is missing, which is why Page_Load checks the
        /// session first; the name is passed as a string to InitList, so renaming the property
        /// breaks the binding.
        /// </summary>
        public List<DocumentIssue.cProcessDocument> ListProcessDocuments
        {
            get { return ((List<DocumentIssue.cProcessDocument>)Session["DocumentIssueGlobalOrderCreatedDocuments"]); }
        }

        #endregion

        #region Base code

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // Registered on every request, including postbacks, because event subscriptions are
            // not kept between requests.
            wucFileList1.OnCommand += new Func<wucFileList.eCommandType, string, bool>(wucFileList1_ControlCommand);
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
            preview = Request.QueryString["preview"] == "1";
            globalOrderStillHasDetails = Request.QueryString["globalOrderStillHasDetails"] == "1";
            bfDoc = new BusinessFunctions.BFDocument(CompanyDatabase, generalConfiguration);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Without the session list the grid has no data source and RowDataBound would fail on
            // a null list, so the window is closed before any control is touched.
            if (Session["DocumentIssueGlobalOrderCreatedDocuments"] == null)
            {
                Window.Close();
                return;
            }

            wucMessagePanel1.ClearMessage();

            if (!IsPostBack)
            {
                // Hidden key column; RowDataBound reads this value back to find the matching
                // session entry, and "ID" is also passed as the key to InitList.
                wucFileList1.AddField(new cListField() { DataField = "ID", Visible = false, FieldType = typeof(int) });

                wucFileList1.AddField("DocumentTypeDesignation", Resource.GetString("DocumentIssueDocumenTypeDesignation"), true, new Unit(120, UnitType.Pixel), HorizontalAlign.Left, "", "", true, typeof(string), false);
                wucFileList1.AddField("DocumentNumber", Resource.GetString("DocumentIssueDocumentNumber"), true, new Unit(95, UnitType.Pixel), HorizontalAlign.Right, "", "", true, typeof(string), false);
                wucFileList1.AddField("DocumentDate", Resource.GetString("DocumentIssueDocumentDate"), true, new Unit(100, UnitType.Pixel), HorizontalAlign.Center, "{0:d} {0:t}", "", true, typeof(DateTime), false);
                wucFileList1.AddField("CurrencyCode", Resource.GetString("DocumentIssueCurrencyCode"), true, new Unit(40, UnitType.Pixel), HorizontalAlign.Center, "", "", true, typeof(string), false);
                wucFileList1.AddField("Total", Resource.GetString("DocumentIssueDocumentTotal"), true, new Unit(90, UnitType.Pixel), HorizontalAlign.Right, "", "", true, typeof(double), false);
                wucFileList1.AddField("EntityCode", Resource.GetString("DocumentIssueEntityCode"), true, new Unit(50, UnitType.Pixel), HorizontalAlign.Right, "", "", true, typeof(int), true);
                wucFileList1.AddField("EntityName", Resource.GetString("DocumentIssueEntityName"), true, new Unit(140, UnitType.Pixel), HorizontalAlign.Left, "", "", true, typeof(string), true);
                wucFileList1.AddField("DocumentPrintPreview", Resource.GetString("DocumentIssueDocumentPrintPreview"), false, new Unit(50, UnitType.Pixel), HorizontalAlign.Center, "", "", preview, typeof(string), false).Bounded = false;

                // The page class generated from the .aspx derives from this code-behind class, so
                // BaseType names this class, where ListProcessDocuments is declared.
                wucFileList1.strContextTypeName = this.GetType().BaseType.FullName;
                wucFileList1.InitList("ListProcessDocuments", "DocumentDate Desc", "ID", false, false, false, null, 10, new Unit(100, UnitType.Percentage), false, true, "");

                if (globalOrderStillHasDetails)
                {
                    this.wucMessagePanel1.ShowMessage(Web.WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentCloseGlobalOrderStillHasDetails"), false);
                }
            }

            // Row data bound, permite fazer as alterações necessárias
            wucFileList1.OnRowDataBound += new Action<object, GridViewRowEventArgs>(RowDataBound);
        }

        private void RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Single throws if no entry or more than one entry has this ID, so IDs in the session
            // list must be unique.
            DocumentIssue.cProcessDocument processDocument = ListProcessDocuments.Where(d => d.ID == Convert.ToInt32(System.Web.UI.DataBinder.Eval(e.Row.DataItem, "ID"))).Single();

            // A document with type code X and designation Y shows as "X - Y".
            e.Row.Cells[eColumn.DocumentTypeDesignation].Text = string.Format("{0} - {1}", processDocument.DocumentTypeCode, processDocument.DocumentTypeDesignation);

            // The serial is queried per row, and Single throws if the header's DocumentSerialID
            // has no matching row.
            var documentSerial = CompanyDatabase.DocumentSerials.Where(ds => ds.ID == processDocument.DocumentHeader.DocumentSerialID).Single();
            // When the serial has no visual format, the cell keeps the number as bound from the
            // list.
            if (!string.IsNullOrEmpty(documentSerial.VisualFormat))
            {
                // With a part number, the visual number is built from the part number and part
                // serial; without one, the stored number is converted from the database format to
                // the visual format.
                if (processDocument.DocumentHeader.DocumentNumberPartNumber.HasValue)
                {
                    e.Row.Cells[eColumn.DocumentNumber].Text = bfDoc.FormatDocumentNumber(documentSerial, processDocument.DocumentHeader.DocumentNumberPartNumber.Value, processDocument.DocumentHeader.DocumentNumberPartSerial, eDocumentSerialFormatType.Visual);
                }
                else
                {
                    e.Row.Cells[eColumn.DocumentNumber].Text = bfDoc.TransformDocumentNumberFormat(CurrentSession.CompanyCertificationCountry, documentSerial, processDocument.DocumentHeader.DocumentNumber, eDocumentSerialFormatType.Database, eDocumentSerialFormatType.Visual,
                        processDocument.DocumentHeader.DocumentTypeID, processDocument.DocumentHeader.DocumentTypeSAFTCode, processDocument.DocumentDate.Year, processDocument.DocumentHeader.SourceWarehouseID, processDocument.DocumentHeader.TerminalConfigurationID);
                }
            }

            // Uses the document currency's decimal count, so totals in different currencies can
            // show different precision.
            e.Row.Cells[eColumn.Total].Text = processDocument.DocumentHeader.Total.ToString(Global.GetValueStringFormat(processDocument.Currency.DocumentDecimals, true));

            if (preview && !string.IsNullOrEmpty(processDocument.AfterPrintScript))
            {
                // The script runs on click and "return false" stops the '#' link from navigating.
                e.Row.Cells[eColumn.PrintPreview].Text = "<a href='#' onclick=\"" + processDocument.AfterPrintScript + ";return false;\"><img src='" + CurrentSession.Style.ImagesPath + "DocumentPreview.png' align='absmiddle' /></a>";
            }
            else
            {
                e.Row.Cells[eColumn.PrintPreview].Text = "";
            }
        }

        /// <summary>
        /// Always returns true, whatever the command.
        /// </summary>
        private bool wucFileList1_ControlCommand(wucFileList.eCommandType command, string ItemID)
        {
            switch (command)
            {
                case wucFileList.eCommandType.Exit:

                    Window.Close();
                    break;

                default:

                    this.wucMessagePanel1.ClearMessage();

                    this.wucFileList1.UpdateFileList(false);

                    break;
            }

            return true;
        }

        #endregion
    }
}
