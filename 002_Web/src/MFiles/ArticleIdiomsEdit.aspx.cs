/*
 * Edits the designation and short designation of an article in each active language (idiom), one
 * row of a label and two text boxes per idiom. On a create or clone operation with nothing in
 * session, LoadIdiomsInfo builds the rows from the active idioms and any saved texts, then stores
 * the row list, controls included, in session. Later requests reuse that list, and
 * DrawArticleIdiom puts its controls back into the table on every request. Confirm only closes the
 * window.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Web.WebUserControls;
using System.Collections.Generic;
using System.Linq;
using DorneTia;

namespace Web.MFiles
{
    #region ArticleIdiomsEdit
    public partial class ArticleIdiomsEdit : WebUIBasePage
    {
        /// <summary>
        /// Gathers the saved ArticleIdiom records found while the list is built; it lives only for
        /// the current request and is not put in session.
        /// </summary>
        private List<ArticleIdiom> tmpArticleIdioms = new List<ArticleIdiom>();

        /// <summary>
        /// This key has no operation suffix, so the session holds one list at a time, and once it
        /// is set LoadIdiomsInfo reuses it without querying the database.
        /// </summary>
        public static string SESSION_NAME_EDITING_IDIOMS = "listArticleEditingIdioms";

        private cArticleEditIdioms ArticleEditIdioms = new cArticleEditIdioms();

        #region ArticleEditIdioms
        /// <summary>
        /// One editable row; the controls are created once here and kept with the row, so the same
        /// control objects are used again on each request.
        /// </summary>
        public class cArticleEditIdiom
        {
            public int ID;
            public int Count;
            public int IdiomID;

            public Label lblIdiomDesignation;
            public TextBox txtDesignation;
            public TextBox txtShortDesignation;

            public cArticleEditIdiom(int ID, int count, int idiomID, string idiomDesignation, string designation, string shortDesignation)
            {
                this.ID = ID;
                this.Count = count;
                this.IdiomID = idiomID;

                this.lblIdiomDesignation = new Label();
                // The IDs come from the row's position, so each control keeps the same ID on every
                // request.
                lblIdiomDesignation.ID = string.Format("lblIdiomDesignation{0}", count);
                lblIdiomDesignation.CssClass = "cFormLabel";
                lblIdiomDesignation.Text = idiomDesignation;

                this.txtDesignation = new TextBox();
                txtDesignation.ID = string.Format("txtDesignation{0}", count);
                txtDesignation.MaxLength = 50;
                txtDesignation.CssClass = "cFormGenericTextBox cArticleIdiomDesignation";
                txtDesignation.Text = designation;

                this.txtShortDesignation = new TextBox();
                txtShortDesignation.ID = string.Format("txtShortDesignation{0}", count);
                txtShortDesignation.CssClass = "cFormGenericTextBox cArticleIdiomShortDesignation";
                txtShortDesignation.MaxLength = 20;
                txtShortDesignation.Text = shortDesignation;

            }
        }

        public class cArticleEditIdioms
        {

            public List<cArticleEditIdiom> List = new List<cArticleEditIdiom>();

            /// <summary>
            /// Count is the list length before the add, so positions are zero-based: the first row
            /// gets 0, the second 1.
            /// </summary>
            public cArticleEditIdiom Add(int ID, int idiomID, string idiomDesignation, string designation, string shortDesignation)
            {
                cArticleEditIdiom articleEditIdiom = new cArticleEditIdiom(ID, List.Count, idiomID, idiomDesignation, designation, shortDesignation);
                List.Add(articleEditIdiom);

                return articleEditIdiom;
            }

        }
        #endregion ArticleEditIdioms
        #region Form and Page Management

        #region Page Properties
        public override string PageOptionID
        {
            get
            {
                return WebUIBaseDefinitions.eFormNames.fileArticles.ToString();
            }
        }
        #endregion Page Properties
        #region Page Load
        #endregion Page Load
        #region Master Page Events
        #endregion Master Page Events
        #region User Control Events
        #endregion User Control Events
        #region Events
        protected override void OnInit(EventArgs e)
        {
            // The handler is attached before the base init and before the list is loaded.
            wucButtonConfirm.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);

            base.OnInit(e);
            LoadIdiomsInfo();
            AddCSS(CurrentSession.Style.FileList);
        }

        private void LoadIdiomsInfo()
        {
            if (Session[SESSION_NAME_EDITING_IDIOMS] == null)
            {
                // Without a stored list, other operations build nothing and fall through to the
                // session read below.
                if (PageOperation == WebUIBaseDefinitions.ePageOperation.Create || PageOperation == WebUIBaseDefinitions.ePageOperation.Clone)
                {
                    IQueryable<Idiom> idioms = from i in CompanyDatabase.Idioms
                                               where i.IsActive
                                               orderby i.Designation
                                               select i;

                    foreach (Idiom idiom in idioms)
                    {
                        // SingleOrDefault expects at most one text per idiom and article, and
                        // throws if there are more.
                        ArticleIdiom articleIdiom = CompanyDatabase.ArticleIdioms.Where(ai => ai.IdiomID == idiom.ID && ai.ArticleID == PageOperationID).SingleOrDefault();
                        if (articleIdiom != null)
                        {
                            tmpArticleIdioms.Add(articleIdiom);
                            // A create keeps the saved row ID; a clone passes 0 while keeping the
                            // copied texts.
                            ArticleEditIdioms.Add((PageOperation == WebUIBaseDefinitions.ePageOperation.Create) ? articleIdiom.ID : 0, articleIdiom.IdiomID, idiom.Designation, articleIdiom.Designation, articleIdiom.ShortDesignation);
                        }
                        else
                        {
                            // Idioms with no saved text get ID 0 and empty text boxes.
                            ArticleEditIdioms.Add(0, idiom.ID, idiom.Designation, "", "");
                        }
                    }

                    Session[SESSION_NAME_EDITING_IDIOMS] = ArticleEditIdioms;
                    return;
                }
            }

            // Takes the stored list, whether it was built just now on an earlier request or by an
            // earlier page.
            ArticleEditIdioms = (cArticleEditIdioms)Session[SESSION_NAME_EDITING_IDIOMS];
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                wucButtonConfirm.InitButton("Confirm", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // Without edit rights, Confirm is hidden and Cancel is labelled Exit.
                if (!PageOptionAccess.CanEdit)
                {
                    wucButtonConfirm.Visible = false;
                    wucButtonCancel.Text = Resource.GetString("Exit");
                }
            }

            // Runs on postbacks too, since the table rows are rebuilt from the list on every
            // request.
            DrawArticleIdiom();
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        private void DrawArticleIdiom()
        {
            bool firstRow = true;
            // Clearing first keeps rows from being added twice.
            TABLEArticleIdioms.Rows.Clear();
            foreach (cArticleEditIdiom editIdiom in ArticleEditIdioms.List)
            {
                HtmlTableRow row = new HtmlTableRow();
                if (firstRow)
                {
                    row.Attributes["class"] = "FileListRow";
                }
                else
                {
                    row.Attributes["class"] = "FileListAlternateRow";
                }

                // The toggle alternates the classes: rows 1, 3 and 5 get FileListRow, rows 2 and 4
                // get FileListAlternateRow.
                firstRow = !firstRow;

                HTMLTools.AddCell(row, "cArticleIdiomIdiomDesignation", editIdiom.lblIdiomDesignation);
                HTMLTools.AddCell(row, "cArticleIdiomDesignation", editIdiom.txtDesignation);
                HTMLTools.AddCell(row, "cArticleIdiomShortDesignation", editIdiom.txtShortDesignation);
                TABLEArticleIdioms.Rows.Add(row);
            }
        }

        private void wucButton_OnCommand(string command, string argument)
        {
            // Only Confirm does anything; every other command is ignored.
            switch (command)
            {
                case "Confirm":
                    ConfirmForm();
                    break;
                default:
                    break;
            }
        }
        #endregion Events
        #endregion

        #region Bussines Logic

        #region Data Management
        /// <summary>
        /// Writes nothing itself and only closes the window through Window.Close.
        /// </summary>
        private void ConfirmForm()
        {
            Window.Close();
        }
        #endregion Data Management

        #endregion Bussines Logic
    }
    #endregion ArticleIdiomsEdit
}
