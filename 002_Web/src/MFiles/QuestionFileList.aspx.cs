/*
 * Shows questions in a paged grid with an active-only filter and sends its commands to the
 * question edit window or to deletion. OnInit and Page_Load size the window and table from the
 * terminal's row count, and set up the columns and page size on the first request. Deleting a
 * question also removes its links to articles, together with their child rows, but only when none
 * of those links is active. All deletes are sent in one SubmitChanges.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Web.WebUserControls;
using DorneTia;
using Unit = System.Web.UI.WebControls.Unit;

namespace Web.MFiles
{
    public partial class QuestionFileList : WebUIBasePage
    {
        /// <summary>
        /// Pixel height per grid row for the window and table sizing.
        /// </summary>
        private const int ListLineHeight = 22;
        private const int WindowWidth = 531;
        /// <summary>
        /// Base window height; for example, 5 rows give 190 + 110 = 300 px.
        /// </summary>
        private const int WindowHeight = 190;
        private int rowsHeight;
        private int FileListPageSize;
        /// <summary>
        /// Recomputed by OnInit on every request and read by Page_Load.
        /// </summary>
        private bool useVisualInterfaceFileListNumberOfRows;

        /// <summary>
        /// OVERRIDES
        /// </summary>
        public override string PageOptionID
        {
            get { return "fileQuestions"; }
        }
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            wucFileList1.OnCommand += new Func<wucFileList.eCommandType, string, bool>(wucFileList1_ControlCommand);

            // Visual Interface
            useVisualInterfaceFileListNumberOfRows = false;
            if (CurrentSession.TerminalConfiguration.VisualInterface != null)
            {
                // A row count of zero, or one matching the grid's own page size, leaves the
                // default layout.
                if (CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != 0 && CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != wucFileList1.iPageSize)
                {
                    useVisualInterfaceFileListNumberOfRows = true;
                    rowsHeight = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows * ListLineHeight;
                    if (!IsPostBack)
                    {
                        // The resize happens only on the first request.
                        Window.Resize(WindowWidth, WindowHeight + rowsHeight, true);
                    }
                }
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // Cleared before postback events run, so only this request's command can leave a
            // message.
            wucMessagePanel1.ClearMessage();

            if (!IsPostBack)
            {
                wucFileList1.AddField(new cListField { DataField = "ID", Visible = false, FieldType = typeof(int) });
                wucFileList1.AddField("Designation", Resource.GetString("QuestionDesignation"), true, Unit.Empty, HorizontalAlign.Left, "", "", true, typeof(string), true);
                // Filter option that keeps only rows matching IsActive=true.
                wucFileList1.SetExtraFilter(Resource.GetString("FileListOnlyActiveQuestions"), "FileListOnlyActiveQuestions", "IsActive=true", true);

                FileListPageSize = wucFileList1.iPageSize;
                // The terminal's row count replaces the default page size when the override
                // applies.
                if (useVisualInterfaceFileListNumberOfRows)
                {
                    FileListPageSize = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows;
                }

                wucFileList1.InitList("Questions", "Designation", "ID",
                                      PageOptionAccess.CanInsert, PageOptionAccess.CanDelete, true, null, FileListPageSize,
                                      new Unit(100, UnitType.Percentage), PageOptionAccess.CanInsert, true);
            }

            // Emitted on every request so the table height holds after postbacks; it is the rows'
            // height plus 10 px.
            if (useVisualInterfaceFileListNumberOfRows)
            {
                string script = string.Format("$('#wucFileList1_TableFileList').css('height', {0});", rowsHeight + 10);
                ScriptManager.RegisterClientScriptBlock(this.Page, this.GetType(), "ResizePanel", script, true);
            }
        }

        /// <summary>
        /// ItemID is the row's ID as text; the handler always returns true.
        /// </summary>
        private bool wucFileList1_ControlCommand(wucFileList.eCommandType command, string ItemID)
        {
            switch (command)
            {
                // Select, Clone and Insert open a 500 x 130 edit window with id, cloneid or no
                // query string.
                case wucFileList.eCommandType.Select:
                    Window.Open("QuestionEdit", "|QuestionEditTitle", "MFiles/QuestionEdit.aspx?id=" + ItemID, 500, 130);
                    break;
                case wucFileList.eCommandType.Clone:
                    Window.Open("QuestionEdit", "|QuestionCloneTitle", "MFiles/QuestionEdit.aspx?cloneid=" + ItemID, 500, 130);
                    break;
                case wucFileList.eCommandType.Insert:
                    Window.Open("QuestionEdit", "|QuestionInsertTitle", "MFiles/QuestionEdit.aspx", 500, 130);
                    break;
                case wucFileList.eCommandType.Delete:
                    RemoveQuestion(Convert.ToInt32(ItemID));
                    break;
                case wucFileList.eCommandType.Exit:
                    Window.Close();
                    break;

                // Any other command just clears the message panel.
                default:
                    wucMessagePanel1.ClearMessage();
                    break;
            }
            return true;
        }
        #region WINDOW LOGIC

        /// <summary>
        /// Deletes a question by ID, along with its article links when none of them is active, then
        /// refreshes the grid.
        /// </summary>
        private void RemoveQuestion(int ID)
        {
            try
            {
                Question questionToDelete = CompanyDatabase.Questions.Where(Question => Question.ID == ID).FirstOrDefault();
                if (questionToDelete != null)
                {
                    // Links between articles and this question.
                    IQueryable<ArticleQuestion> articleQuestionList = CompanyDatabase.ArticleQuestions.Where(aq => aq.QuestionID == questionToDelete.ID);

                    //Se a pergunta está ativa não pode ser eliminada
                    if(articleQuestionList.Any())
                    {
                        // Links are removed only if every link is inactive. When any link is
                        // active, the links stay in place but the question is still queued for
                        // deletion, and a database refusal with error 547 ends in the in-use
                        // message.
                        if(!articleQuestionList.Where(aq=>aq.IsActive).Any())
                        {
                            foreach (ArticleQuestion articleQuestion in articleQuestionList)
                            {
                                // For each link, its ArticleQuestionArticles rows are queued for
                                // deletion together with the link itself.
                                CompanyDatabase.ArticleQuestionArticles.DeleteAllOnSubmit(CompanyDatabase.ArticleQuestionArticles.Where(aqa => aqa.ArticleQuestionID == articleQuestion.ID));
                                CompanyDatabase.ArticleQuestions.DeleteOnSubmit(articleQuestion);
                            }
                        }
                    }
                    CompanyDatabase.Questions.DeleteOnSubmit(questionToDelete);
                    // One submit sends the child, link and question deletes together.
                    CompanyDatabase.SubmitChanges();
                }
                // Runs even when no question matched, unlike the other delete paths, which refresh
                // only after a delete.
                wucFileList1.UpdateFileList(false);
            }
            catch (Exception ex)
            {
                bool logThisException = true;
                string errorMessage = Resource.GetString("QuestionErrorRemoving");
                // Error 547 shows the in-use text and is not logged; any other failure is logged
                // as a fatal error with the request details.
                if (ex is SqlException)
                {
                    if (((SqlException)ex).Number.Equals(547))   // ID usado em outras tabelas relacionadas (FK) -> não pode ser apagado
                    {
                        errorMessage = Resource.GetString("QuestionErrorRemovingInUse");
                        logThisException = false;
                    }
                }
                if (logThisException)
                {
                    LogTools.Add(LogTools.eType.FatalError,
                                 ex.Message,
                                 Global.GetFormatedException(ex, Request),
                                 null);
                }
                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), errorMessage, false);
            }
        }
        #endregion
    }
}
