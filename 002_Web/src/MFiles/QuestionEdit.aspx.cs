/*
 * Edits, clones or creates a question that has a designation and an active flag. OnInit loads the
 * local currency info and the record on every request, and Page_Load binds the form once. Confirm
 * first checks that no other question uses the same designation, then saves and closes the window
 * while refreshing the parent list. A new question starts out active.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Web.UI.WebControls;
using Web.BusinessFunctions;
using Web.WebUserControls;
using DorneTia;

namespace Web.MFiles
{
    public partial class QuestionEdit : WebUIBasePage
    {
        /// <summary>
        /// An empty entity with ID 0 until LoadQuestion replaces it with the stored row.
        /// </summary>
        private Question Question = new Question();

        /// <summary>
        /// OVERRIDES
        /// </summary>
        public override string PageOptionID
        {
            get { return "fileQuestions"; }
        }
        protected override void OnInit(EventArgs e)
        {
            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);
            base.OnInit(e);
            localCurrency = new BFCurrency(CompanyDatabase).GetCurrencyInfo(generalConfiguration.LocalCurrencyID);
            // Loaded on every request, so Confirm updates the entity that the data context
            // fetched.
            LoadQuestion();
        }
        private Currency localCurrency;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();
                if (!PageOptionAccess.CanEdit)
                {
                    wucButtonConfirm.Visible = false;
                    wucButtonCancel.Text = Resource.GetString("Exit");
                }

                BindForm();
            }
            // The Escape key closes the window, and this is set on every request.
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        #region WINDOW LOGIC
        private void LoadQuestion()
        {
            if (PageOperationID != null)
            {
                var queryQuestion = CompanyDatabase.Questions.Where(Question => Question.ID == PageOperationID);

                if (queryQuestion.Any())
                {
                    Question = queryQuestion.First();
                }
            }
            else
            {
                // No operation ID means a new question, which defaults to active.
                this.Question.IsActive = true;
            }
        }
        private void BindForm()
        {
            txtDesignation.Focus();
            txtDesignation.Text = Question.Designation;
            cbIsActive.Checked = Question.IsActive;
        }
        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm")
            {
                // ID stays 0 for insert and clone, so the check below compares against every
                // question; only an edit excludes its own row.
                int ID = 0;

                if (PageOperation == WebUIBaseDefinitions.ePageOperation.Edit)
                    ID = PageOperationID.Value;

                // Question Designation's uniqueness
                var queryQuestionDesignations = CompanyDatabase.Questions.Where(q => q.Designation == txtDesignation.Text && q.ID != ID);

                // A clash stops the save before anything changes, and a message is shown instead.
                if (queryQuestionDesignations.Any())
                {
                    wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("QuestionUpdateErrorDesignationInUse"), false);
                    return;
                }
                else
                {
                    try
                    {
                        // Clone writes to a fresh entity, leaving the source row unchanged.
                        if (PageOperation == WebUIBaseDefinitions.ePageOperation.Clone)
                        {
                            Question = new Question();
                        }

                        this.Question.Designation = txtDesignation.Text;
                        this.Question.IsActive = cbIsActive.Checked;

                        // ID 0 means the question is not stored yet, so it is queued for insert; a
                        // loaded one is simply updated.
                        if (Question.ID <= 0)
                        {
                            CompanyDatabase.Questions.InsertOnSubmit(Question);
                        }
                        CompanyDatabase.SubmitChanges();

                        // Passes true only for an edit of an existing question.
                        Window.RefreshParentListAndCloseCurrentWindow(PageOperation == WebUIBaseDefinitions.ePageOperation.Edit);
                    }
                    catch (Exception ex)
                    {
                        // Every failure here is logged; no SQL error number is singled out, since
                        // duplicates were caught before saving.
                        LogTools.Add(LogTools.eType.FatalError,
                                     ex.Message,
                                     Global.GetFormatedException(ex, Request),
                                     null);
                        wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("QuestionUpdateError"), false);
                    }
                }
            }
        }
        #endregion
    }
}
