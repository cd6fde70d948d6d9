/*
 * Lists the documents waiting in the tributary authority communication queue and lets the user
 * inspect, remove or reset the retry count of each entry. Page_Load defines the grid columns on
 * the first request and binds the grid to ViewTADocumentsCommunicationQueues. RowDataBound then
 * rewrites each row's type and number cells and adds a reset link when retries exist. Grid
 * commands arrive through wucFileList1_ControlCommand. A reset takes two postbacks: the row link
 * stores the queue ID in hfResetNumberOfTries and posts lbResetNumberOfTries, which asks for
 * confirmation, and the Yes answer posts lbResetNumberOfTriesConfirmation, which reads that ID
 * back and sets the count to zero.
 */
namespace Web.LanriVik
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Linq;
    using System.Linq;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using Unit = System.Web.UI.WebControls.Unit;

    using Web.WebUserControls;
    using DorneTia;

    public partial class TributaryAuthorityDocumentsCommunicationQueue : WebUIBasePage
    {
        #region Properties

        public override string PageOptionID
        {
            get
            {
                return "utilsTributaryAuthorityDocumentsCommunicationQueue";
            }
        }

        #endregion

        #region Event Handlers

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // Subscribed on every request, postbacks included, because event subscriptions are not
            // kept between requests; the handler reacts to Select, Delete and Exit.
            this.wucFileList1.OnCommand += new Func<wucFileList.eCommandType, string, bool>(wucFileList1_ControlCommand);
        }

        /// <summary>
        /// Page_Load method
        /// </summary>
        /// <param name="sender">object variable</param>
        /// <param name="e">EventArgs variable</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Cleared at the start of each request so an earlier message does not linger; a failed
            // removal later in the same request can set a new one.
            this.wucMessagePanel1.ClearMessage();

            if (!this.IsPostBack)
            {
                // Columns are defined only on the first request. The order of these AddField calls
                // fixes each column's position, which the eColumn indexes depend on, and the ID
                // field carries the queue row key that commands receive.
                this.wucFileList1.AddField(new WebUserControls.cListField
                {
                    DataField = "ID",
                    Visible = false,
                    FieldType = typeof(Int32)
                });
                this.wucFileList1.AddField("DocumentTypeDesignation", Resource.GetString("DocumentIssueDocumenTypeDesignation"), false, new Unit(120, UnitType.Pixel), HorizontalAlign.Left, "", "", true, typeof(string), false);
                this.wucFileList1.AddField("DocumentNumber", Resource.GetString("DocumentIssueDocumentNumber"), false, new Unit(95, UnitType.Pixel), HorizontalAlign.Right, "", "", true, typeof(string), false).InFilterStringEqual = true;
                this.wucFileList1.AddField("DocumentNumberPartNumber", Resource.GetString("DocumentIssueDocumentNumberWithoutSerial"), false, Unit.Empty, HorizontalAlign.Center, "", "", false, typeof(long), true);
                this.wucFileList1.AddField("DocumentDate", Resource.GetString("DocumentIssueDocumentDate"), false, new Unit(100, UnitType.Pixel), HorizontalAlign.Center, "{0:d} {0:t}", "", true, typeof(DateTime), true);
                this.wucFileList1.AddField("NextCommunicationDate", Resource.GetString("TADocumentsQueueNextCommunicationDate"), false, new Unit(100, UnitType.Pixel), HorizontalAlign.Center, "{0:d} {0:t}", "", true, typeof(DateTime), true);
                this.wucFileList1.AddField("TADocCodeLastTryDateTime", Resource.GetString("TADocumentsQueueLastTryDateTime"), false, new Unit(100, UnitType.Pixel), HorizontalAlign.Center, "{0:d} {0:t}", "", true, typeof(DateTime), true);
                this.wucFileList1.AddField("NumberOfRetries", Resource.GetString("TADocumentsQueueNumberOfRetries"), false, new Unit(100, UnitType.Pixel), HorizontalAlign.Right, "", "", true, typeof(int), false);
                this.wucFileList1.AddField("TADocCodeReturnCode", Resource.GetString("TADocumentsQueueLastReturnCode"), false, new Unit(100, UnitType.Pixel), HorizontalAlign.Right, "", "", true, typeof(int), false);
                // Column for the reset link, with Bounded and ClickEvent turned off so
                // RowDataBound can fill its text.
                var c = this.wucFileList1.AddField("ResetTries", Resource.GetString("TADocumentsQueueResetTries"), false, new Unit(70, UnitType.Pixel), HorizontalAlign.Center, "", "", true, typeof(string), false);
                c.Bounded = false;
                c.ClickEvent = false;
                // The fields from here on have no header text and exist so RowDataBound can read
                // them from the data item through DataBinder.Eval.
                this.wucFileList1.AddField("IsDeleted", "", false, Unit.Empty, HorizontalAlign.Center, "", "", false, typeof(Boolean), false);
                this.wucFileList1.AddField("DocumentTypeCode", "", false, Unit.Empty, HorizontalAlign.Center, "", "", false, typeof(String), false);
                this.wucFileList1.AddField("SourceWarehouseID", "", false, Unit.Empty, HorizontalAlign.Center, "", "", false, typeof(int), false);
                this.wucFileList1.AddField("TerminalConfigurationID", "", false, Unit.Empty, HorizontalAlign.Center, "", "", false, typeof(int), false);
                this.wucFileList1.AddField("DocumentNumberPartSerial", "", false, Unit.Empty, HorizontalAlign.Center, "", "", false, typeof(int), false);
                this.wucFileList1.AddField("DocumentTypeID", "", false, Unit.Empty, HorizontalAlign.Center, "", "", false, typeof(int), false);
                this.wucFileList1.AddField("DocumentSerialID", "", false, Unit.Empty, HorizontalAlign.Center, "", "", false, typeof(int), false);
                this.wucFileList1.AddField("DocumentTypeSAFTCode", "", false, Unit.Empty, HorizontalAlign.Center, "", "", false, typeof(string), false);
                // The numeric part of the number is the default filter field rather than the
                // formatted DocumentNumber string.
                this.wucFileList1.DefaultFilterField = "DocumentNumberPartNumber";
                this.wucFileList1.InitList("ViewTADocumentsCommunicationQueues", "NextCommunicationDate", "ID", false, true, true, Resource.GetString("DocumentHeaderTAQueueRemovedConfirmation"), 10, new Unit(100, UnitType.Percentage), false, true, "");
            }

            // Attached outside the first-request block because subscriptions are lost between
            // requests, and rows are bound again on postbacks too.
            this.wucFileList1.OnRowDataBound += RowDataBound;
        }

        /// <summary>
        /// Runs once for each bound row and needs the hidden fields added in Page_Load to be
        /// present in the data item.
        /// </summary>
        private void RowDataBound(Object sender, GridViewRowEventArgs e)
        {
            // Deleted rows get an extra CSS class. The mouse-out script is rewritten with the
            // combined class, so leaving the row restores that look and not the plain row style.
            if (Convert.ToBoolean(DataBinder.Eval(e.Row.DataItem, "IsDeleted")))
            {
                e.Row.CssClass += " FileListDeletedRow";
                e.Row.Attributes["onmouseout"] = "FileListHighLight(this, false, '" + e.Row.CssClass + "');";
            }

            // Shows the code and the designation together; code FT with designation Invoice
            // becomes "FT - Invoice".
            e.Row.Cells[eColumn.DocumentTypeDesignation].Text = String.Format("{0} - {1}", DataBinder.Eval(e.Row.DataItem, "DocumentTypeCode"), DataBinder.Eval(e.Row.DataItem, "DocumentTypeDesignation"));

            // Loads the row's serial with one query per row; Single throws when no serial, or more
            // than one, has that ID.
            DocumentSerial documentSerial = CompanyDatabase.DocumentSerials.Where(ds => ds.ID == (Int32)DataBinder.Eval(e.Row.DataItem, "DocumentSerialID")).Single();

            // Without a visual format, the number cell keeps the value bound from DocumentNumber.
            if (!String.IsNullOrEmpty(documentSerial.VisualFormat))
            {
                var bfDocument = new BusinessFunctions.BFDocument(CompanyDatabase, generalConfiguration);

                // When a numeric part exists, the number is built from it and the serial part.
                // Otherwise the stored DocumentNumber string is converted from database format to
                // visual format, using the certification country, document type, year, warehouse
                // and terminal.
                if (((Int64?)DataBinder.Eval(e.Row.DataItem, "DocumentNumberPartNumber")).HasValue)
                {
                    e.Row.Cells[eColumn.DocumentNumber].Text = bfDocument.FormatDocumentNumber(documentSerial, (Int64)DataBinder.Eval(e.Row.DataItem, "DocumentNumberPartNumber"), DataBinder.Eval(e.Row.DataItem, "DocumentNumberPartSerial").ToString(), eDocumentSerialFormatType.Visual);
                }
                else
                {
                    e.Row.Cells[eColumn.DocumentNumber].Text = bfDocument.TransformDocumentNumberFormat(CurrentSession.CompanyCertificationCountry, documentSerial, DataBinder.Eval(e.Row.DataItem, "DocumentNumber").ToString(), eDocumentSerialFormatType.Database, eDocumentSerialFormatType.Visual, (Int32)DataBinder.Eval(e.Row.DataItem, "DocumentTypeID"), DataBinder.Eval(e.Row.DataItem, "DocumentTypeSAFTCode").ToString(), ((DateTime)DataBinder.Eval(e.Row.DataItem, "DocumentDate")).Year, (Int32)DataBinder.Eval(e.Row.DataItem, "SourceWarehouseID"), (Int32)DataBinder.Eval(e.Row.DataItem, "TerminalConfigurationID"));
                }
            }

            var nbrRetries = 0;
            // Reads the rendered retries cell. When the text is not an integer, TryParse leaves 0
            // and no reset link is drawn.
            Int32.TryParse(e.Row.Cells[eColumn.NumberOfRetries].Text, out nbrRetries);
            if (nbrRetries > 0)
            {
                // The link writes this row's ID into hfResetNumberOfTries and then posts back as
                // lbResetNumberOfTries. For a row with ID 42, the hidden field still holds 42 when
                // the confirmation handler runs.
                e.Row.Cells[eColumn.ResetTries].Text = String.Format("<a href='#' onclick=\"document.getElementById('{3}').value='{2}';{1}\"><img src='{0}ListOther.gif' /></a>", CurrentSession.Style.ImagesPath, ClientScript.GetPostBackEventReference(this.lbResetNumberOfTries, ""), DataBinder.Eval(e.Row.DataItem, "ID"), this.hfResetNumberOfTries.ClientID);
            }
        }

        /// <summary>
        /// wucFileList1_ControlCommand method
        /// </summary>
        /// <param name="command">command variable</param>
        /// <param name="ItemID">ItemID variable</param>
        /// <returns>always returns true</returns>
        private bool wucFileList1_ControlCommand(wucFileList.eCommandType command, string ItemID)
        {
            // Every case ends at return true, and unknown commands do nothing.
            switch (command)
            {
                case wucFileList.eCommandType.Select:
                    // Opening the event log needs edit rights and an EventLogID on the queue
                    // entry; otherwise Select does nothing.
                    if (this.PageOptionAccess.CanEdit)
                    {
                        DocumentHeaderTAQueue DocHeaderTAQueue = CompanyDatabase.DocumentHeaderTAQueues.Where(dhtaq => dhtaq.ID == Convert.ToInt32(ItemID)).FirstOrDefault();
                        if (DocHeaderTAQueue != null)
                        {
                            if (DocHeaderTAQueue.EventLogID.HasValue)
                            {
                                Window.Open("EventViewerEdit", "|EventLogEditTitle", String.Format("LanriVik/EventLogEdit.aspx?id={0}", DocHeaderTAQueue.EventLogID), 600, 400);
                            }
                        }
                    }
                    break;

                case wucFileList.eCommandType.Delete:
                   // Convert.ToInt32 throws on a non-numeric ItemID before the try block inside
                   // RemoveDocumentFromCommunicationQueue is reached.
                   this.RemoveDocumentFromCommunicationQueue(Convert.ToInt32(ItemID));
                    break;

                case wucFileList.eCommandType.Exit:
                    Window.Close();
                    break;
            }

            return true;
        }

        /// <summary>
        /// lbResetNumberOfTries_Click method
        /// </summary>
        /// <param name="sender">object variable</param>
        /// <param name="e">EventArgs variable</param>
        protected void lbResetNumberOfTries_Click(object sender, EventArgs e)
        {
            // Only asks for confirmation and changes nothing. The Yes answer is tied to
            // lbResetNumberOfTriesConfirmation, whose handler does the reset with the ID still
            // held in the hidden field.
            MessageBox.Show(
                this,
                "TributaryAuthorityCommunicationQueueResetTries",
                "",
                Resource.GetString("TributaryAuthorityCommunicationQueueConfirmResetTries"),
                "",
                MessageBox.eButtons.YesNo,
                MessageBox.eIcon.Question,
                false,
                new List<MessageBox.cResponseAction>
                    {
                        new MessageBox.cResponseAction(
                        MessageBox.eButton.Yes, 
                         this.lbResetNumberOfTriesConfirmation)
                    });
            wucFileList1.UpdateFileList(false);
        }

        /// <summary>
        /// lbResetNumberOfTriesConfirmation_Click method
        /// </summary>
        /// <param name="sender">object variable</param>
        /// <param name="e">EventArgs variable</param>
        protected void lbResetNumberOfTriesConfirmation_Click(object sender, EventArgs e)
        {
            Int32 ID;
            // An empty or non-numeric hidden value skips the update, but the grid is still
            // refreshed below.
            if (Int32.TryParse(this.hfResetNumberOfTries.Value, out ID))
            {
                // SingleOrDefault gives null for a missing entry, which is then ignored, and
                // throws if several entries match the ID.
                DocumentHeaderTAQueue DocHeaderTAQueue = CompanyDatabase.DocumentHeaderTAQueues.Where(dhtaq => dhtaq.ID == ID).SingleOrDefault();
                if (DocHeaderTAQueue != null)
                {
                    DocHeaderTAQueue.NumberOfRetries = 0;
                    CompanyDatabase.SubmitChanges();
                }
            }

            wucFileList1.UpdateFileList(false);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Cell indexes used by RowDataBound. Each is one more than the field's position in the
        /// AddField order of Page_Load (DocumentTypeDesignation is field 1 and is read here as 2),
        /// so adding, removing or moving a field means changing these.
        /// </summary>
        private class eColumn
        {
            public const int DocumentTypeDesignation = 2;
            public const int DocumentNumber = 3;
            public const int NumberOfRetries = 8;
            public const int ResetTries = 10;
        }

        private void RemoveDocumentFromCommunicationQueue(int ID)
        {
            try
            {
                // A missing entry is skipped with no message and no refresh.
                DocumentHeaderTAQueue DocumentHeaderTAQueue = CompanyDatabase.DocumentHeaderTAQueues.Where(dhtaq => dhtaq.ID == ID).SingleOrDefault();

                if (DocumentHeaderTAQueue != null)
                {
                    // The document header is read before the queue row is deleted so the log entry
                    // can still describe it. Single throws when the header is missing, which goes
                    // to the catch and leaves the queue row in place.
                    DocumentHeader DocumentHeader = CompanyDatabase.DocumentHeaders.Where(dh => dh.ID == DocumentHeaderTAQueue.DocumentHeaderID).Single();

                    CompanyDatabase.DocumentHeaderTAQueues.DeleteOnSubmit(DocumentHeaderTAQueue);
                    CompanyDatabase.SubmitChanges();

                    // Records the removal as a warning with the type code, the number in visual
                    // format and the document date.
                    LogTools.Add(LogTools.eType.Warning, Resource.GetString("DocumentHeaderTAQueueDocumentRemovedSubject"), Resource.GetFormatedString("DocumentHeaderTAQueueDocumentRemovedBody", DocumentHeader.DocumentType.Code, new BusinessFunctions.BFDocument(CompanyDatabase, generalConfiguration).GetDocumentNumberInVisualFormat(CurrentSession.CompanyCertificationCountry, DocumentHeader), DocumentHeader.DocumentDate));
                    wucFileList1.UpdateFileList(false);
                }
            }
            catch (Exception e)
            {
                // Any failure in lookup, deletion or logging is logged with the request details
                // and shown as a generic removal error; it does not propagate.
                LogTools.Add(LogTools.eType.FatalError, e.Message, Global.GetFormatedException(e, Request));
                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentHeaderTAQueueErrorRemoving"), false);
            }
        }

        #endregion
    }
}
