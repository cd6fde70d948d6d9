/*
 * Edits one subcategory held in the session collection stored under
 * CategoryEdit.SESSION_NAME_SUBCATEGORIES, not in the database. OnInit reads the parent's unique
 * ID from the query string and loads the collection, plus the chosen subcategory for edit or
 * clone, and Page_Load sets up the buttons and fills the form once. Confirm either updates the
 * subcategory in place or adds a new one under the parent, then writes the collection back to
 * session and refreshes the parent list. The Articles button hands the subcategory's service zone
 * article selection to a selection window through session.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Linq;
using System.Web.UI.WebControls;
using System.Data.Linq;
using WebUIBaseDefinitions = Web.WebUIBaseDefinitions;
using WebUserControls = Web.WebUserControls;
using DorneTia;

namespace Web.MFiles
{
	public partial class CategorySubCategoryEdit : WebUIBasePage
	{
		public override string PageOptionID
		{
			get { return "fileSubCategories"; }
		}
		CategoryEdit.cSubCategories subCategories = new CategoryEdit.cSubCategories();
		/// <summary>
		/// For an insert this stays a new, empty object, so the designation and the article
		/// selection start empty.
		/// </summary>
		CategoryEdit.cSubCategory subCategory = new CategoryEdit.cSubCategory();
        int ParentUniqueID;

		protected override void OnInit(EventArgs e)
		{
            // Convert.ToInt32 turns a missing parentUniqueID into 0.
            ParentUniqueID = Convert.ToInt32(Request.QueryString["parentUniqueID"]);
			wucButtonConfirm.OnButtonClick += wucButton_OnCommand;
			wucButtonArticles.OnButtonClick += wucButton_OnCommand;

			base.OnInit(e);

			LoadSubCategory();
		}

		private void LoadSubCategory()
		{
			subCategories = (CategoryEdit.cSubCategories)Session[CategoryEdit.SESSION_NAME_SUBCATEGORIES];
			if ((PageOperation == Web.WebUIBaseDefinitions.ePageOperation.Edit) || (PageOperation == Web.WebUIBaseDefinitions.ePageOperation.Clone))
			{
				// A clone loads the source subcategory too, and BindForm then gives it a new code
				// while keeping the source designation.
				subCategory = subCategories.GetFromUniqueID(PageOperationID.Value);
			}
		}

		protected void Page_Load(object sender, EventArgs e)
		{
			if (!IsPostBack)
			{
				wucButtonConfirm.InitButton("Confirm", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
				wucButtonCancel.InitButton("Cancel", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
				wucButtonArticles.InitButton("Articles", "", Web.WebUserControls.wucButton.eType.Orange, Web.WebUserControls.wucButton.eState.Enable);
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

		private void BindForm()
		{
			if (PageOperation == WebUIBaseDefinitions.ePageOperation.Edit)
			{
				txtCode.Text = subCategory.Code.ToString();
				// The code cannot change once a subcategory exists, which is why ConfirmForm
				// checks for duplicate codes only on insert and clone.
				txtCode.Enabled = false;
				txtDesignation.Focus();
			}
			else
			{
				// The new code comes from GetNewCode within the parent given by ParentUniqueID.
				txtCode.Text = subCategories.GetNewCode(ParentUniqueID).ToString();
				txtCode.Focus();
			}
			txtDesignation.Text = subCategory.Designation;
		}

		private void wucButton_OnCommand(string command, string argument)
		{
			switch (command)
			{
				case "Articles":
					// The current zone and article selection goes through session to the selection
					// page. ConfirmForm reads it back from the same key.
					Session[ArticleSelection.SESSION_NAME_ARTICLE_SELECTION_SUBCATEGORY_SERVICE_ZONE_ARTICLES] = subCategory.dicServiceZoneArticles;
					// The flag lives in view state, so on a later postback ConfirmForm takes the
					// session selection only when this window opened the selection page.
					ViewState["ArticlesOpened"] = true;
					Window.Open("CategorySubCategoryServiceZones", Resource.GetString("CategorySubCategoryArticlesServiceZones"),
						string.Format(@"{0}ServiceZoneSelection.aspx?editType={1}&categoryID={5}&subcategoryID={2}&categoryDesignation={3}{4}",
						CurrentSession.Path.HTTP.MFiles,
						(byte)1,
						subCategory.OriginalID,
						Server.UrlEncode(txtDesignation.Text),
						GetPageOperationURLParameters("&"),
						ParentUniqueID), 650, 330);
					break;
				case "Confirm":
					ConfirmForm();
					break;
			}
		}

		private void ConfirmForm()
		{
			if ((PageOperation == WebUIBaseDefinitions.ePageOperation.Insert) || (PageOperation == WebUIBaseDefinitions.ePageOperation.Clone))
			{
				// A code already used under the same parent stops the confirm with a message, and
				// nothing is saved.
				if (subCategories.GetFromCode(ParentUniqueID, Convert.ToInt32(txtCode.Text)) != null)
				{
					wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("SubCategoryUpdateErrorCodeInUse"), false);
					return;
				}
			}

			if (PageOperation == WebUIBaseDefinitions.ePageOperation.Edit)
			{
				subCategory.Designation = txtDesignation.Text;
				subCategory.Status = eObjectStatus.Updated;
				if (ViewState["ArticlesOpened"] != null)
					subCategory.dicServiceZoneArticles = (Dictionary<int, Dictionary<int, ArticleSelection.cArticle>>)Session[ArticleSelection.SESSION_NAME_ARTICLE_SELECTION_SUBCATEGORY_SERVICE_ZONE_ARTICLES];
			}
			else
			{       // insert or clone, update session data
				// A clone works on its own reference, so the source subcategory keeps its selection.
				Dictionary<int, Dictionary<int, ArticleSelection.cArticle>> dicServiceZoneArticles = subCategory.dicServiceZoneArticles;
				if (ViewState["ArticlesOpened"] != null)
					dicServiceZoneArticles = (Dictionary<int, Dictionary<int, ArticleSelection.cArticle>>)Session[ArticleSelection.SESSION_NAME_ARTICLE_SELECTION_SUBCATEGORY_SERVICE_ZONE_ARTICLES];
				// The selection is merged with the POS links that the database holds for
				// subCategory.OriginalID in each active zone, and entries already present are left
				// unchanged. For example, if zone 4 holds articles 10 and 11 and the selection
				// already has 10, only 11 is added, marked selected with OriginalID 0.
				foreach (ServiceZone serviceZone in CompanyDatabase.ServiceZones.Where(sz => sz.IsActive))
				{
					foreach (ServiceZoneArticle serviceZoneArticle in CompanyDatabase.ServiceZoneArticles.Where(sza => sza.Type == (byte)ServiceZoneArticle.eTypes.POS && sza.ServiceZoneID == serviceZone.ID && sza.SubCategoryID == subCategory.OriginalID))
					{
						Dictionary<int, ArticleSelection.cArticle> articlesSelectionOfsubFamily = null;
						if (dicServiceZoneArticles == null)
						{
							dicServiceZoneArticles = new Dictionary<int, Dictionary<int, ArticleSelection.cArticle>>();
						}
						if (dicServiceZoneArticles.TryGetValue(serviceZoneArticle.ServiceZoneID, out articlesSelectionOfsubFamily) == false)
						{
							articlesSelectionOfsubFamily = new Dictionary<int, ArticleSelection.cArticle>();
							dicServiceZoneArticles.Add(serviceZoneArticle.ServiceZoneID, articlesSelectionOfsubFamily);
						}
						if (!articlesSelectionOfsubFamily.ContainsKey(serviceZoneArticle.ArticleID))
						{
							articlesSelectionOfsubFamily.Add(serviceZoneArticle.ArticleID,
								new ArticleSelection.cArticle
								{
									ArticleID = serviceZoneArticle.ArticleID,
									OriginalID = 0,
									Selected = true,
									Changed = false,
								});
						}
					}
				}
				// The new subcategory is added with ID 0 under ParentUniqueID and carries the
				// merged selection.
				subCategories.Add(0, ParentUniqueID, Convert.ToInt32(txtCode.Text), txtDesignation.Text, dicServiceZoneArticles);
			}


			// The collection is stored back under the same key that the subcategory list page
			// reads.
			Session[CategoryEdit.SESSION_NAME_SUBCATEGORIES] = subCategories;

			// The argument is true only for an edit.
			Window.RefreshParentListAndCloseCurrentWindow(PageOperation == WebUIBaseDefinitions.ePageOperation.Edit);
		}
	}
}
