/*
 * Edits an article's school list in a popup, working on a copy of the list held in session. The
 * first request makes a deep copy of the ArticleEdit schools list, including fresh dropdown items,
 * selections and text. Later postbacks reuse that copy. The copy's controls are placed in a table
 * on every request, so their posted values are kept. Confirm copies the working list back into the
 * original and drops the working session entry. Cancel only closes the window, leaving the
 * original unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Web.WebUserControls;

namespace Web.MFiles
{
    public partial class ArticleBookstoreEducationSchoolList : WebUIBasePage
    {
        /// <summary>
        /// Session key for the working copy. It lives only while the popup is open and is removed
        /// on Confirm.
        /// </summary>
        private string SESSION_NAME_EDITING_SCHOOLS = "listEditingSchools";
        private ArticleEdit.cArticleEditSchools ArticleEditSchools = new ArticleEdit.cArticleEditSchools();
        private List<ArticleEdit.cArticleEditSchool> tmpListArticleEditSchools = new List<ArticleEdit.cArticleEditSchool>();

        public override string PageOptionID
        {
            get
            {
                return "fileArticles";
            }
        }

        protected override void OnInit(EventArgs e)
        {
            wucButtonConfirm.OnButtonClick += wucButton_OnCommand;
            base.OnInit(e);
            LoadEducationSchoolInfo();
            AddCSS(CurrentSession.Style.FileList);
        }

        #region Métodos do processo

        private void LoadEducationSchoolInfo()
        {
            // Read on every request, because Confirm writes back into this object's List.
            ArticleEditSchools = (ArticleEdit.cArticleEditSchools)Session["listSchools"];
            // A first request always starts a fresh copy, even if an earlier popup left a working
            // copy behind.
            if (Session[SESSION_NAME_EDITING_SCHOOLS] == null || IsPostBack == false)
            {
                CopySchoolList(ArticleEditSchools.List, tmpListArticleEditSchools);
                Session[SESSION_NAME_EDITING_SCHOOLS] = tmpListArticleEditSchools;
            }
            else
            {
                tmpListArticleEditSchools = (List<ArticleEdit.cArticleEditSchool>)Session[SESSION_NAME_EDITING_SCHOOLS];
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();
                // Users without edit rights can only view: Confirm is hidden and Cancel becomes
                // Exit.
                if (!PageOptionAccess.CanEdit)
                {
                    wucButtonConfirm.Visible = false;
                    wucButtonCancel.Text = Resource.GetString("Exit");
                }
            }
            // Runs on every request, postbacks included. The session-held controls must be in the
            // control tree again before their posted values and selections can be read.
            DrawArticleSchools();
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        /// <summary>
        /// Clears the target, then builds new control objects for it, so target and source never
        /// share controls. Only Text and Value of each ListItem are copied. The selection is copied
        /// only when one exists (SelectedIndex &gt;= 0).
        /// </summary>
        private void CopySchoolList(List<ArticleEdit.cArticleEditSchool> sourceListSchools, List<ArticleEdit.cArticleEditSchool> targetListSchools)
        {
            targetListSchools.Clear();
            foreach(ArticleEdit.cArticleEditSchool lEducationSchool in sourceListSchools)
            {
                ArticleEdit.cArticleEditSchool pEducationSchool = new ArticleEdit.cArticleEditSchool(lEducationSchool.ID, lEducationSchool.Count);
                foreach (ListItem lDesignationItem in lEducationSchool.ddlDesignation.Items)
                {
                    pEducationSchool.ddlDesignation.Items.Add(new ListItem(lDesignationItem.Text, lDesignationItem.Value));
                }
                if (lEducationSchool.ddlDesignation.SelectedIndex >= 0)
                {
                    pEducationSchool.ddlDesignation.SelectedIndex = lEducationSchool.ddlDesignation.SelectedIndex;
                }
                pEducationSchool.txtTeachingYear.Text = lEducationSchool.txtTeachingYear.Text;
                foreach (ListItem lEducationalAreaItem in lEducationSchool.ddlEducationalArea.Items)
                {
                    pEducationSchool.ddlEducationalArea.Items.Add(new ListItem(lEducationalAreaItem.Text, lEducationalAreaItem.Value));
                }
                if (lEducationSchool.ddlEducationalArea.SelectedIndex >= 0)
                {
                    pEducationSchool.ddlEducationalArea.SelectedIndex = lEducationSchool.ddlEducationalArea.SelectedIndex;
                }
                pEducationSchool.txtRemarks.Text = lEducationSchool.txtRemarks.Text;
                targetListSchools.Add(pEducationSchool);
            }
            
        }

        private void DrawArticleSchools()
        {
            // Rows are rebuilt from scratch each time so the table always matches the working
            // list.
            TABLESchoolList.Rows.Clear();
            foreach (ArticleEdit.cArticleEditSchool lSchool in tmpListArticleEditSchools)
            {
                HtmlTableRow lRow = new HtmlTableRow();
                HTMLTools.AddCell(lRow, "cArticleSchoolListDesignation", lSchool.ddlDesignation);
                HTMLTools.AddCell(lRow, "cArticleSchoolListTeachingYear", lSchool.txtTeachingYear);
                HTMLTools.AddCell(lRow, "cArticleSchoolListEducationalArea", lSchool.ddlEducationalArea);
                HTMLTools.AddCell(lRow, "cArticleSchoolListRemarks", lSchool.txtRemarks);
                TABLESchoolList.Rows.Add(lRow);
            }
        }

        #endregion

        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm")
            {
                ConfirmForm();
            }
        }

        private void ConfirmForm()
        {
            // Copies the working controls into the original list in place, so ArticleEdit sees the
            // edits through its session object.
            CopySchoolList(tmpListArticleEditSchools, ArticleEditSchools.List);
            Session.Remove(SESSION_NAME_EDITING_SCHOOLS);
            Window.Close();
        }
    }
}
