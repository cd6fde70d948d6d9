using System;
using System.Collections.Generic;
using System.Linq;
using DorneTia;
using Web.WebUserControls;

namespace Web.MFiles
{
    /// <summary>
    /// Category edit page. Its subcategories are edited in a session copy, under
    /// SESSION_NAME_SUBCATEGORIES, shared with the subcategory list and edit windows; the POS
    /// articles of the category in each service zone are chosen in the service zone and article
    /// selection windows, under ArticleSelection's category session. All is saved on confirm.
    /// </summary>
    public partial class CategoryEdit : WebUIBasePage
    {
        public const string SESSION_NAME_SUBCATEGORIES = "CategorySubCategories";

        private Category category = new Category();

        public override string PageOptionID
        {
            get { return "fileCategories"; }
        }

        protected override void OnInit(EventArgs e)
        {
            wucButtonSubCategories.OnButtonClick += wucButton_OnCommand;
            wucButtonArticles.OnButtonClick += wucButton_OnCommand;
            wucButtonConfirm.OnButtonClick += wucButton_OnCommand;

            base.OnInit(e);

            // The edited row is read on every request, so the confirm works on a tracked entity; a
            // clone starts a new row from it when saved.
            if (PageOperation == ePageOperation.Edit)
            {
                category = CompanyDatabase.Categories.SingleOrDefault(c => c.ID == PageOperationID.Value) ?? category;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            wucMessagePanel1.ClearMessage();

            if (!IsPostBack)
            {
                wucButtonSubCategories.InitButton("SubCategories", "", wucButton.eType.Orange, wucButton.eState.Enable);
                wucButtonArticles.InitButton("Articles", "", wucButton.eType.Orange, wucButton.eState.Enable);
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                if (!PageOptionAccess.CanEdit)
                {
                    wucButtonConfirm.Visible = false;
                    wucButtonCancel.Text = Resource.GetString("Exit");
                }

                // Choices left in session by an earlier edit must not be saved on this category.
                Session.Remove(SESSION_NAME_SUBCATEGORIES);
                Session.Remove(ArticleSelection.SESSION_NAME_ARTICLE_SELECTION_CATEGORY_SERVICE_ZONE_ARTICLES);
                Session.Remove(ArticleSelection.SESSION_NAME_ARTICLE_SELECTION_SUBCATEGORY_SERVICE_ZONE_ARTICLES);

                BindForm();
            }

            // The colour example and pickers follow the text boxes on every request.
            txtButtonTextColor_TextChanged(null, null);
            txtButtonBackgroundColor_TextChanged(null, null);

            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        private void BindForm()
        {
            Category source = PageOperationID.HasValue ? CompanyDatabase.Categories.SingleOrDefault(c => c.ID == PageOperationID.Value) : null;

            if (source != null)
            {
                txtDesignation.Text = source.Designation;
                cbIsActive.Checked = source.IsActive;
                txtButtonTextColor.Text = source.ButtonTextColor;
                txtButtonBackgroundColor.Text = source.ButtonBackgroundColor;
            }
            else
            {
                cbIsActive.Checked = true;
            }

            // Insert and clone propose the next code; an edited category keeps its code.
            if (PageOperation == ePageOperation.Edit && source != null)
            {
                txtCode.Text = source.Code.ToString();
                txtDesignation.Focus();
            }
            else
            {
                txtCode.Text = (CompanyDatabase.Categories.Select(c => (int?)c.Code).Max().GetValueOrDefault() + 1).ToString();
                txtCode.Focus();
            }
        }

        private void wucButton_OnCommand(string command, string argument)
        {
            switch (command)
            {
                case "SubCategories":
                    Session[SESSION_NAME_SUBCATEGORIES] = GetSubCategories();
                    Window.Open("CategorySubCategories", String.Format(Resource.GetString("CategorySubCategoriesEdit"), txtDesignation.Text),
                        String.Format("{0}CategorySubCategoryFileList.aspx?parentUniqueID={1}&CategoryDesignation={2}{3}", CurrentSession.Path.HTTP.MFiles, PageOperationID.GetValueOrDefault(), Global.GetSafeURLEncode(this, txtDesignation.Text), GetPageOperationURLParameters("&")), 500, 400);
                    break;
                case "Articles":
                    // The article selection reads the category's stored buttons itself the first
                    // time and keeps the choice under its category session.
                    Window.Open("CategoryServiceZones", Resource.GetString("CategoryArticlesServiceZones"),
                        String.Format("{0}ServiceZoneSelection.aspx?editType={1}&categoryID={2}&categoryDesignation={3}{4}", CurrentSession.Path.HTTP.MFiles, (byte)ServiceZoneSelection.eEditType.Categories, PageOperationID.GetValueOrDefault(), Server.UrlEncode(txtDesignation.Text), GetPageOperationURLParameters("&")), 650, 330);
                    break;
                case "Confirm":
                    ConfirmForm();
                    break;
            }
        }

        /// <summary>
        /// The subcategories kept in session by this edit, else those stored for the category being
        /// edited or cloned, under the category's ID as their parent.
        /// </summary>
        private cSubCategories GetSubCategories()
        {
            cSubCategories subCategories = Session[SESSION_NAME_SUBCATEGORIES] as cSubCategories;
            if (subCategories == null)
            {
                subCategories = new cSubCategories();
                if (PageOperationID.HasValue)
                {
                    foreach (SubCategory subCategory in CompanyDatabase.SubCategories.Where(sc => sc.CategoryID == PageOperationID.Value).OrderBy(sc => sc.Code))
                    {
                        subCategories.Add(subCategory.ID, PageOperationID.Value, subCategory.Code, subCategory.Designation, null);
                    }
                }
            }
            return subCategories;
        }

        private void ConfirmForm()
        {
            try
            {
                int code = Convert.ToInt32(txtCode.Text);
                if (CompanyDatabase.Categories.Any(c => c.Code == code && c.ID != category.ID))
                {
                    wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("CategoryUpdateErrorCodeInUse"), false);
                    return;
                }

                category.Code = code;
                category.Designation = txtDesignation.Text;
                category.IsActive = cbIsActive.Checked;
                category.ButtonTextColor = txtButtonTextColor.Text.ToUpper();
                category.ButtonBackgroundColor = txtButtonBackgroundColor.Text.ToUpper();
                category.LastChangeDate = DateTime.Now;

                if (category.ID <= 0)
                {
                    CompanyDatabase.Categories.InsertOnSubmit(category);
                }
                // The category is stored first, so a new one has the ID its subcategories and
                // buttons point at.
                CompanyDatabase.SubmitChanges();

                SaveSubCategories();
                SaveCategoryServiceZoneArticles();
                CompanyDatabase.SubmitChanges();

                Session.Remove(SESSION_NAME_SUBCATEGORIES);
                Session.Remove(ArticleSelection.SESSION_NAME_ARTICLE_SELECTION_CATEGORY_SERVICE_ZONE_ARTICLES);
                Session.Remove(ArticleSelection.SESSION_NAME_ARTICLE_SELECTION_SUBCATEGORY_SERVICE_ZONE_ARTICLES);

                Window.RefreshParentListAndCloseCurrentWindow(PageOperation == ePageOperation.Edit);
            }
            catch (Exception ex)
            {
                bool logError = true;
                string message = Resource.GetString("CategoryUpdateError");
                // SQL Server errors 2601 and 2627: a unique key already holds the code.
                if (ex is System.Data.SqlClient.SqlException && (((System.Data.SqlClient.SqlException)ex).Number == 2601 || ((System.Data.SqlClient.SqlException)ex).Number == 2627))
                {
                    message = Resource.GetString("CategoryUpdateErrorCodeInUse");
                    logError = false;
                }
                if (logError) LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, Request));
                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), message, false);
            }
        }

        /// <summary>
        /// Removes the subcategories deleted in the list and stores the new and changed ones (a
        /// clone stores every one for the new category), each with its POS buttons.
        /// </summary>
        private void SaveSubCategories()
        {
            // A clone whose subcategories were never opened copies the source's.
            if (Session[SESSION_NAME_SUBCATEGORIES] == null && PageOperation != ePageOperation.Clone)
            {
                return;
            }

            foreach (cSubCategory subCategory in GetSubCategories().GetAll())
            {
                if (subCategory.Deleted)
                {
                    if (subCategory.OriginalID > 0 && PageOperation == ePageOperation.Edit)
                    {
                        CompanyDatabase.ServiceZoneArticles.DeleteAllOnSubmit(CompanyDatabase.ServiceZoneArticles.Where(sza => sza.SubCategoryID == subCategory.OriginalID));
                        CompanyDatabase.SubCategories.DeleteAllOnSubmit(CompanyDatabase.SubCategories.Where(sc => sc.ID == subCategory.OriginalID));
                    }
                    continue;
                }

                bool stored = subCategory.OriginalID > 0 && PageOperation == ePageOperation.Edit;
                if (!stored && subCategory.Status == eObjectStatus.Unchanged && PageOperation != ePageOperation.Clone)
                {
                    continue;
                }

                SubCategory row = stored ? CompanyDatabase.SubCategories.SingleOrDefault(sc => sc.ID == subCategory.OriginalID) : null;
                if (row == null)
                {
                    row = new SubCategory { CategoryID = category.ID, Code = subCategory.Code };
                    CompanyDatabase.SubCategories.InsertOnSubmit(row);
                }
                row.Designation = subCategory.Designation;
                CompanyDatabase.SubmitChanges();

                Dictionary<int, Dictionary<int, ArticleSelection.cArticle>> serviceZoneArticles = subCategory.dicServiceZoneArticles;
                if (serviceZoneArticles == null && subCategory.OriginalID > 0 && row.ID != subCategory.OriginalID)
                {
                    // A copied subcategory whose buttons were never opened takes its source's.
                    serviceZoneArticles = CompanyDatabase.ServiceZoneArticles.Where(sza => sza.SubCategoryID == subCategory.OriginalID).ToList()
                        .GroupBy(sza => sza.ServiceZoneID).ToDictionary(g => g.Key, g => g.GroupBy(sza => sza.ArticleID).ToDictionary(a => a.Key, a => new ArticleSelection.cArticle { ArticleID = a.Key, Selected = true }));
                }
                SaveServiceZoneArticles(serviceZoneArticles, row.ID, row.ID == subCategory.OriginalID);
            }
        }

        /// <summary>
        /// Stores the category's own POS buttons kept in session by the article selection; a clone
        /// that never opened them copies the source category's.
        /// </summary>
        private void SaveCategoryServiceZoneArticles()
        {
            Dictionary<int, Dictionary<int, ArticleSelection.cArticle>> serviceZoneArticles = Session[ArticleSelection.SESSION_NAME_ARTICLE_SELECTION_CATEGORY_SERVICE_ZONE_ARTICLES] as Dictionary<int, Dictionary<int, ArticleSelection.cArticle>>;
            if (serviceZoneArticles == null && PageOperation == ePageOperation.Clone)
            {
                serviceZoneArticles = CompanyDatabase.ServiceZoneArticles.Where(sza => sza.Type == (byte)ServiceZoneArticle.eType.Category && sza.CategoryID == PageOperationID.Value && !sza.SubCategoryID.HasValue).ToList()
                    .GroupBy(sza => sza.ServiceZoneID).ToDictionary(g => g.Key, g => g.GroupBy(sza => sza.ArticleID).ToDictionary(a => a.Key, a => new ArticleSelection.cArticle { ArticleID = a.Key, Selected = true }));
            }
            SaveServiceZoneArticles(serviceZoneArticles, null, PageOperation == ePageOperation.Edit);
        }

        /// <summary>
        /// Per service zone, the buttons taken off (stored ones, when storedRows) are removed and
        /// the chosen ones not yet stored for this category or subcategory are added.
        /// </summary>
        private void SaveServiceZoneArticles(Dictionary<int, Dictionary<int, ArticleSelection.cArticle>> serviceZoneArticles, int? subCategoryID, bool storedRows)
        {
            if (serviceZoneArticles == null)
            {
                return;
            }

            foreach (KeyValuePair<int, Dictionary<int, ArticleSelection.cArticle>> serviceZone in serviceZoneArticles)
            {
                foreach (ArticleSelection.cArticle article in serviceZone.Value.Values)
                {
                    if (storedRows && article.OriginalID > 0)
                    {
                        if (!article.Selected)
                        {
                            CompanyDatabase.ServiceZoneArticles.DeleteAllOnSubmit(CompanyDatabase.ServiceZoneArticles.Where(sza => sza.ID == article.OriginalID));
                        }
                    }
                    else if (article.Selected)
                    {
                        CompanyDatabase.ServiceZoneArticles.InsertOnSubmit(new ServiceZoneArticle { ServiceZoneID = serviceZone.Key, ArticleID = article.ArticleID, CategoryID = category.ID, SubCategoryID = subCategoryID, Type = (byte)ServiceZoneArticle.eType.Category });
                    }
                }
            }
        }

        protected void txtButtonTextColor_TextChanged(object sender, EventArgs e)
        {
            wucCPButtonTextColor.ColorCode = txtButtonTextColor.Text;
            if (txtButtonTextColor.Text.Length > 0)
            {
                lblButtonExampleText.ForeColor = Global.GetColorFromHexRGB(txtButtonTextColor.Text);
                txtButtonTextColor.Text = lblButtonExampleText.ForeColor.R.ToString("X2") + lblButtonExampleText.ForeColor.G.ToString("X2") + lblButtonExampleText.ForeColor.B.ToString("X2");
            }
            else
            {
                lblButtonExampleText.ForeColor = System.Drawing.Color.Empty;
            }
        }

        protected void txtButtonBackgroundColor_TextChanged(object sender, EventArgs e)
        {
            wucCPButtonBackgroundColor.ColorCode = txtButtonBackgroundColor.Text;
            if (txtButtonBackgroundColor.Text.Length > 0)
            {
                lblButtonExampleText.BackColor = Global.GetColorFromHexRGB(txtButtonBackgroundColor.Text);
                txtButtonBackgroundColor.Text = lblButtonExampleText.BackColor.R.ToString("X2") + lblButtonExampleText.BackColor.G.ToString("X2") + lblButtonExampleText.BackColor.B.ToString("X2");
            }
            else
            {
                lblButtonExampleText.BackColor = System.Drawing.Color.Empty;
            }
        }

        /// <summary>
        /// In-memory subcategory kept in session while the subcategory windows are open. UniqueID
        /// is local to one cSubCategories list. OriginalID is the database ID, or 0 until the
        /// subcategory is inserted. dicServiceZoneArticles holds the POS article selection per
        /// service zone ID.
        /// </summary>
        public class cSubCategory
        {
            private int parentUniqueID;
            public int OriginalID;
            public int UniqueID;
            public int Code;
            public String Designation;
            public eObjectStatus Status;
            public Dictionary<int, Dictionary<int, ArticleSelection.cArticle>> dicServiceZoneArticles;

            public int ParentUniqueID
            {
                get { return parentUniqueID; }
            }

            public cSubCategory() { }

            /// <summary>
            /// A subcategory with originalID 0 starts as Inserted.
            /// </summary>
            public cSubCategory(int originalID, int parentUniqueID, int uniqueID, int code, String designation, Dictionary<int, Dictionary<int, ArticleSelection.cArticle>> dicServiceZoneArticles)
            {
                this.OriginalID = originalID;
                this.UniqueID = uniqueID;
                this.parentUniqueID = parentUniqueID;
                this.Code = code;
                this.Designation = designation;
                this.dicServiceZoneArticles = dicServiceZoneArticles;

                if (originalID == 0)
                {
                    this.Status = eObjectStatus.Inserted;
                }
            }

            public bool Deleted
            {
                get { return this.Status == eObjectStatus.Deleted; }
            }
        }

        /// <summary>
        /// The subcategories of the edited category, keyed by a per-list counter that is never
        /// reused.
        /// </summary>
        public class cSubCategories
        {
            public Dictionary<int, cSubCategory> List = new Dictionary<int, cSubCategory>();
            public int LastUniqueID = 0;

            /// <summary>
            /// Returns the new UniqueID.
            /// </summary>
            public int Add(int originalID, int parentUniqueID, int code, String designation, Dictionary<int, Dictionary<int, ArticleSelection.cArticle>> dicServiceZoneArticles)
            {
                this.LastUniqueID++;
                List.Add(this.LastUniqueID, new cSubCategory(originalID, parentUniqueID, this.LastUniqueID, code, designation, dicServiceZoneArticles));
                return this.LastUniqueID;
            }

            public Dictionary<int, cSubCategory>.ValueCollection GetAll()
            {
                return List.Values;
            }

            /// <summary>
            /// Returns null when the UniqueID is unknown.
            /// </summary>
            public cSubCategory GetFromUniqueID(int uniqueID)
            {
                cSubCategory returnValue;
                List.TryGetValue(uniqueID, out returnValue);
                return returnValue;
            }

            /// <summary>
            /// Ignores deleted subcategories, so a code freed by a delete can be used again.
            /// </summary>
            public cSubCategory GetFromCode(int parentUniqueID, int code)
            {
                return List.Values.SingleOrDefault(s => s.ParentUniqueID == parentUniqueID && !s.Deleted && s.Code == code);
            }

            /// <summary>
            /// Soft delete: the subcategory stays in the list with Deleted status so the category
            /// save can remove its database row. Returns false if the UniqueID is unknown.
            /// </summary>
            public bool DeleteFromID(int uniqueID)
            {
                cSubCategory found = this.GetFromUniqueID(uniqueID);

                if (found != null)
                {
                    found.Status = eObjectStatus.Deleted;
                    return true;
                }

                return false;
            }

            /// <summary>
            /// Next code under a parent is one above the highest live code, or 1 when there is
            /// none.
            /// </summary>
            public int GetNewCode(int parentUniqueID)
            {
                cSubCategory subCategoryWithGreaterCode =
                    List.Values.Where(s => s.ParentUniqueID == parentUniqueID && !s.Deleted).OrderByDescending(s => s.Code).FirstOrDefault();

                if (subCategoryWithGreaterCode != null)
                {
                    return subCategoryWithGreaterCode.Code + 1;
                }

                return 1;
            }
        }
    }
}
