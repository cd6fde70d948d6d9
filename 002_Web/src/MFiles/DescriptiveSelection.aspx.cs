namespace Web.MFiles
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web.UI.WebControls;
    using Web.WebUserControls;

    /// <summary>
    /// Descriptive selection window of the article edit page. The selection is kept in session
    /// under SESSION_NAME_DESCRIPTIVE_SELECTION as a dictionary keyed by descriptive ID, and the
    /// article edit page saves it on confirm.
    /// </summary>
    public partial class DescriptiveSelection : WebUIBasePage
    {
        public const string SESSION_NAME_DESCRIPTIVE_SELECTION = "DescriptiveSelection";

        /// <summary>
        /// One descriptive of the article being edited. ArticleDescriptiveID is the stored link's
        /// ID, 0 for a descriptive not yet linked to the article.
        /// </summary>
        public class cDescriptive
        {
            public int ID;
            public int ArticleDescriptiveID;
            public int Code;
            public string Designation;
            public bool Selected;
            public bool Print;
            public bool Changed;
        }

        private enum eColumn { Code, Designation, Selected, Print }

        public override string PageOptionID => "fileArticles";

        protected override void OnInit(EventArgs e)
        {
            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);

            base.OnInit(e);
        }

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

            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        /// <summary>
        /// Active descriptives and the selected ones, by code, each with its selected and print
        /// boxes.
        /// </summary>
        private void BindForm()
        {
            Dictionary<int, cDescriptive> selection = GetSelection();

            gvDescriptives.Columns[(int)eColumn.Code].HeaderText = Resource.GetString("DescriptiveCode");
            gvDescriptives.Columns[(int)eColumn.Designation].HeaderText = Resource.GetString("DescriptiveDesignation");
            gvDescriptives.Columns[(int)eColumn.Print].HeaderText = Resource.GetString("DescriptiveSelectionPrint");
            gvDescriptives.DataSource = CompanyDatabase.Descriptives.OrderBy(d => d.Code).ToList().Where(d => d.IsActive || (selection.ContainsKey(d.ID) && selection[d.ID].Selected)).ToList();
            gvDescriptives.DataBind();

            foreach (GridViewRow row in gvDescriptives.Rows)
            {
                cDescriptive descriptive;
                if (selection.TryGetValue((int)gvDescriptives.DataKeys[row.RowIndex].Value, out descriptive))
                {
                    ((CheckBox)row.FindControl("cbSelected")).Checked = descriptive.Selected;
                    ((CheckBox)row.FindControl("cbPrint")).Checked = descriptive.Print;
                }
            }
        }

        /// <summary>
        /// The choice made earlier in this edit (kept in session); else the article's stored links;
        /// for a new article, the descriptives of the family (familyID) that the edit page names.
        /// </summary>
        private Dictionary<int, cDescriptive> GetSelection()
        {
            Dictionary<int, cDescriptive> selection = Session[SESSION_NAME_DESCRIPTIVE_SELECTION] as Dictionary<int, cDescriptive>;
            if (selection != null)
            {
                return selection;
            }

            selection = new Dictionary<int, cDescriptive>();
            if (PageOperationID.HasValue)
            {
                foreach (DorneTia.ArticleDescriptive link in CompanyDatabase.ArticleDescriptives.Where(ad => ad.ArticleID == PageOperationID.Value))
                {
                    selection[link.DescriptiveID] = new cDescriptive { ID = link.DescriptiveID, ArticleDescriptiveID = link.ID, Selected = true, Print = link.Print };
                }
            }
            else
            {
                int familyID;
                int.TryParse(Request.QueryString["familyID"], out familyID);
                foreach (DorneTia.FamilyDescriptive link in CompanyDatabase.FamilyDescriptives.Where(fd => fd.FamilyID == familyID))
                {
                    selection[link.DescriptiveID] = new cDescriptive { ID = link.DescriptiveID, Selected = true, Print = link.Print, Changed = true };
                }
            }
            return selection;
        }

        /// <summary>
        /// Keeps the choice in session, each descriptive marked Changed when its selected or print
        /// box changed, and closes the window.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm")
            {
                Dictionary<int, cDescriptive> selection = GetSelection();
                Dictionary<int, DorneTia.Descriptive> descriptives = CompanyDatabase.Descriptives.ToDictionary(d => d.ID);

                foreach (GridViewRow row in gvDescriptives.Rows)
                {
                    int descriptiveID = (int)gvDescriptives.DataKeys[row.RowIndex].Value;
                    bool selected = ((CheckBox)row.FindControl("cbSelected")).Checked;
                    bool print = ((CheckBox)row.FindControl("cbPrint")).Checked;
                    cDescriptive descriptive;
                    if (!selection.TryGetValue(descriptiveID, out descriptive))
                    {
                        descriptive = new cDescriptive { ID = descriptiveID };
                        selection.Add(descriptiveID, descriptive);
                    }
                    DorneTia.Descriptive stored;
                    if (descriptives.TryGetValue(descriptiveID, out stored))
                    {
                        descriptive.Code = stored.Code;
                        descriptive.Designation = stored.Designation;
                    }
                    descriptive.Changed = descriptive.Changed || descriptive.Selected != selected || descriptive.Print != print;
                    descriptive.Selected = selected;
                    descriptive.Print = print;
                }

                Session[SESSION_NAME_DESCRIPTIVE_SELECTION] = selection;
                Window.Close();
            }
        }
    }
}
