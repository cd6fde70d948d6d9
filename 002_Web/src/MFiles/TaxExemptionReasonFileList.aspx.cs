/*
 * Lists tax exemption reasons in a paged file-list control, with columns that depend on the
 * company's certification country, and routes its commands to TaxExemptionReasonEdit.aspx or to a
 * local delete. OnInit subscribes the handler and decides whether the terminal's configured row
 * count replaces the control's page size. Page_Load builds the columns and an active-only filter,
 * starts the list with insert and delete tied to the user's rights, and resizes the list table
 * when the configured count applies. Deleting runs against CompanyDatabase and refreshes the list,
 * with a separate message for records still in use.
 */
using System;
using System.Web.Http;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI;
using System.Linq;
using System.Data.SqlClient;
using System.Linq.Expressions;
using System.Data.Linq;
using DorneTia;
using Web;
using Web.WebUserControls;
using Unit = System.Web.UI.WebControls.Unit;

namespace Web.MFiles
{
    public class TaxExemptionReasonFileList : Web.WebUIBasePage
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.ScriptManager ScriptManager1;
        protected Web.WebUserControls.wucFileList wucFileList1;
        protected Web.WebUserControls.wucMessagePanel wucMessagePanel1;

        /// <summary>
        /// Pixel height per list row; times the configured row count, it gives RowsHeight.
        /// </summary>
        private const int ListLineHeight = 22;

        /// <summary>
        /// Base window size; RowsHeight is added to the height only.
        /// </summary>
        private const int WindowWidth = 531;
        private const int WindowHeight = 190;

        private int RowsHeight; //number of rows * row height

        private int FileListPageSize;

        /// <summary>
        /// Recomputed in OnInit on every request so Page_Load sees the right value on postbacks.
        /// </summary>
        private bool UseVisualInterfaceFileListNumberOfRows;

        #region Base override
        /// <summary>
        /// The same option ID as TaxExemptionReasonEdit.
        /// </summary>
        public override string PageOptionID
        {
            get { return "fileTaxExemptionReasons"; }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            wucFileList1.OnCommand += new Func<wucFileList.eCommandType, string, bool>(wucFileList1_ControlCommand);

            UseVisualInterfaceFileListNumberOfRows = false;
            // The configured count is used only if the settings exist, are non-zero and differ
            // from the control's page size. For example, 12 rows against 15 gives RowsHeight 264
            // and a window of 531 by 454.
            if ((CurrentSession.TerminalConfiguration.VisualInterface != null) && (CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != 0) && (CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != wucFileList1.iPageSize))
            {
                UseVisualInterfaceFileListNumberOfRows = true;
                RowsHeight = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows * ListLineHeight;
                // The window is resized on the first request only.
                if (!IsPostBack)
                {
                    Window.Resize(WindowWidth, WindowHeight + RowsHeight);
                }
            }
        }

        #endregion

        #region Events

        protected void Page_Load(object sender, EventArgs e)
        {
            // Clears any earlier message on every request.
            wucMessagePanel1.ClearMessage();

            if (!IsPostBack)
            {
                // Columns, filter and list setup run only on the first request; the ID column is
                // hidden and typed as int.
                wucFileList1.AddField(new cListField() { DataField = "ID", Visible = false, FieldType = typeof(int) });

                // The SAF-T code column appears under the same condition that shows the SAF-T row
                // on the edit page.
                if (CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry))
                {
                    wucFileList1.AddField("SAFTCode", Resource.GetString("TaxExemptionReasonSAFTCode"), true, new Unit(70, UnitType.Pixel), HorizontalAlign.Center, "", "", true, typeof(string));
                }
                // The CV code column is added only for Cape Verde, matching the CV code row on the
                // edit page.
                if (CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.CapeVerde)
                {
                    wucFileList1.AddField("CVCode", Resource.GetString("TaxExemptionReasonCVCode"), true, new Unit(70, UnitType.Pixel), HorizontalAlign.Right, "", "", true, typeof(int));
                }

                wucFileList1.AddField("Designation", Resource.GetString("TaxExemptionReasonDesignation"), true, new Unit(280, UnitType.Pixel), HorizontalAlign.Left, "", "", true, typeof(string));

                // Adds a filter whose condition is IsActive=true, labelled with the
                // FileListOnlyActiveTaxExemptionReasons resource text.
                wucFileList1.SetExtraFilter(Resource.GetString("FileListOnlyActiveTaxExemptionReasons"), "FileListOnlyActiveTaxExemptionReasons", "IsActive=true", true);

                FileListPageSize = wucFileList1.iPageSize;
                if (UseVisualInterfaceFileListNumberOfRows)
                {
                    FileListPageSize = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows;
                }

                // Insert and delete availability follow PageOptionAccess. Unlike the family lists,
                // no CustomQuery value is passed here.
                wucFileList1.InitList("TaxExemptionReasons", "Designation", "ID", PageOptionAccess.CanInsert, PageOptionAccess.CanDelete, true, null, FileListPageSize, new Unit(100, UnitType.Percentage), PageOptionAccess.CanInsert);
            }

            // Registered on every request because the script block appears only in the response
            // that registers it. With 12 rows, the table height becomes 264 + 10 = 274.
            if (UseVisualInterfaceFileListNumberOfRows)
            {
                string customScript = string.Format("$('#wucFileList1_TableFileList').css('height', {0});",
                    RowsHeight + 10);
                ScriptManager.RegisterClientScriptBlock(this.Page, this.GetType(), "ResizePanel", customScript, true);
            }
        }

        #endregion

        #region FileList
        /// <summary>
        /// Always returns true. Select and Clone send ItemID to the edit page as id or cloneid, and
        /// Insert sends no ID. Every edit window is opened at 650 by 180.
        /// </summary>
        private bool wucFileList1_ControlCommand(wucFileList.eCommandType command, string ItemID)
        {
            switch (command)
            {
                case wucFileList.eCommandType.Select:
                    Window.Open("TaxExemptionReasonEdit", "|TaxExemptionReasonEditTitle", "MFiles/TaxExemptionReasonEdit.aspx?id=" + ItemID, 650, 180);
                    break;
                case wucFileList.eCommandType.Clone:
                    Window.Open("TaxExemptionReasonEdit", "|TaxExemptionReasonCloneTitle", "MFiles/TaxExemptionReasonEdit.aspx?cloneid=" + ItemID, 650, 180);
                    break;
                case wucFileList.eCommandType.Insert:
                    Window.Open("TaxExemptionReasonEdit", "|TaxExemptionReasonInsertTitle", "MFiles/TaxExemptionReasonEdit.aspx", 650, 180);
                    break;
                case wucFileList.eCommandType.Delete:
                    // ItemID is converted to int here, before the try block in
                    // RemoveTaxExemptionReason is entered.
                    RemoveTaxExemptionReason(Convert.ToInt32(ItemID));
                    break;
                case wucFileList.eCommandType.Exit:
                    Window.Close();
                    break;
                default:
                    wucMessagePanel1.ClearMessage();
                    break;
            };
            return true;
        }

        /// <summary>
        /// Deletes the matching row, saves and reloads the list; when no row has that ID, nothing
        /// changes and the list is not reloaded.
        /// </summary>
        private void RemoveTaxExemptionReason(int ID)
        {
            try
            {
                IQueryable<TaxExemptionReason> SQLTaxExemptionReason = from TaxExemptionReason in CompanyDatabase.TaxExemptionReasons
                                                               where TaxExemptionReason.ID == ID
                                                               select TaxExemptionReason;

                if (SQLTaxExemptionReason.Any())
                {
                    CompanyDatabase.TaxExemptionReasons.DeleteOnSubmit(SQLTaxExemptionReason.First());
                    CompanyDatabase.SubmitChanges();
                    wucFileList1.UpdateFileList(false);
                };

            }
            catch (Exception ex)
            {
                bool LogError = true;
                string MessageToShow = Resource.GetString("TaxExemptionReasonErrorRemoving");
                // A reference-constraint failure shows the in-use message and is not logged; any
                // other exception is logged as fatal and shows the generic removal error.
                if (ex is SqlException)
                {
                    // If we are here because "The DELETE statement conflicted with the REFERENCE constraint" error
                    if (((SqlException)ex).Number.Equals(547))
                    {
                        MessageToShow = Resource.GetString("TaxExemptionReasonErrorRemovingInUse");
                        LogError = false;
                    }
                }

                if (LogError) { LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, Request)); }
                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), MessageToShow, false);
            }
        }

        #endregion
    }
}
