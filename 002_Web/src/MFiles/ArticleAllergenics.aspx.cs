/*
 * Lists the active allergens with a mark for those linked to an article, either for one article
 * or, with fromComposition=1, read-only for the components of a temporary composition. The row
 * list is built once and stored in the session under SESSION_NAME_ARTICLE_ALLERGENICS. Later
 * requests reuse the same row objects and their controls until that entry is removed. Page_Load
 * redraws the table from the list on each request. Confirm only copies the checkbox states into
 * IsSelected and closes the window, so the choice lives in the session list rather than in the
 * database.
 */
namespace Web.MFiles {
	using System.Collections.Generic;
	using System.Linq;

	public class ArticleAllergenics : WebUIBasePage {

		#region Public Class - cArticleAllergenic

		/// <summary>
		/// One allergen row: OriginalID is the existing article link ID or null, ID is the allergen
		/// ID, IsSelected is the last confirmed choice, and the controls render it.
		/// </summary>
		public class cArticleAllergenic {
			public int? OriginalID;
			public int ID;
			public bool IsSelected;
			public System.Web.UI.WebControls.Label lblIsSelected;
			public System.Web.UI.WebControls.CheckBox cbIsSelected;
			public System.Web.UI.WebControls.Label lblCode;
			public System.Web.UI.WebControls.Label lblDesignation;

			public cArticleAllergenic(int? originalID, DorneTia.Allergenic allergenic, bool editable) {
				this.OriginalID = originalID;
				this.ID = allergenic.ID;
				// A row starts selected exactly when the article already has a link to this
				// allergen.
				this.IsSelected = originalID != null;

				this.cbIsSelected = new System.Web.UI.WebControls.CheckBox();
				// Embedding the allergen ID keeps each row's control IDs distinct within the
				// table.
				this.cbIsSelected.ID = string.Format("cbIsSelected_{0}", allergenic.ID);
				this.cbIsSelected.Checked = this.IsSelected;
				this.cbIsSelected.CssClass = "cFormGenericCheckBox";
				// Editable rows show the checkbox; read-only rows show the label instead, which
				// holds a √ mark only when selected.
				this.cbIsSelected.Visible = editable;

				this.lblIsSelected = new System.Web.UI.WebControls.Label();
				this.lblIsSelected.ID = string.Format("lblIsSelected{0}", allergenic.ID);
				if (this.IsSelected) {
					this.lblIsSelected.Text = "&radic;";
				}
				this.lblIsSelected.CssClass = "cFormLabel";
				this.lblIsSelected.Visible = !editable;

				this.lblCode = new System.Web.UI.WebControls.Label();
				this.lblCode.ID = string.Format("lblCode{0}", allergenic.ID);
				this.lblCode.Text = allergenic.Code.ToString();
				this.lblCode.CssClass = "cFormLabel";

				this.lblDesignation = new System.Web.UI.WebControls.Label();
				this.lblDesignation.ID = string.Format("lblDesignation{0}", allergenic.ID);
				this.lblDesignation.Text = allergenic.Designation;
				this.lblDesignation.CssClass = "cFormLabel";
			}
		}

		#endregion
		public const string SESSION_NAME_ARTICLE_ALLERGENICS = "ArticleAllergenics";

		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected System.Web.UI.ScriptManager ScriptManager1;
		protected System.Web.UI.UpdatePanel UpdatePanel1;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label lblDesignation;
		protected System.Web.UI.WebControls.Panel panelAllergenics;
		protected System.Web.UI.HtmlControls.HtmlTable TABLEAllergenics;
		protected WebUserControls.wucButton wucButtonConfirm;
		protected WebUserControls.wucButton wucButtonCancel;
		protected System.Web.UI.WebControls.HiddenField hfContent;
		protected WebUserControls.wucMessagePanel wucMessagePanel1;
		private List<cArticleAllergenic> ListArticleAllergenics = new List<cArticleAllergenic>();

		private bool fromComposition;

		protected override void OnInit(System.EventArgs e) {
			this.wucButtonConfirm.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);
			base.OnInit(e);

			// Only the exact value "1" turns on composition mode; any other value or a missing
			// parameter means a single article.
			this.fromComposition = this.Request.QueryString["fromComposition"] == "1";
			this.LoadArticleAllergenics();
			this.AddCSS(this.CurrentSession.Style.FileList);
		}

		private void LoadArticleAllergenics() {
			// The list is built only when the session has no entry yet; otherwise the stored list
			// and its controls are reused.
			if (this.Session[SESSION_NAME_ARTICLE_ALLERGENICS] == null) {
				List<int> articleIDs = new List<int>();
				// Without a PageOperationID the ID list stays empty, so every allergen is shown
				// unselected.
				if (!this.fromComposition) {
					if (this.PageOperationID != null) {
						articleIDs.Add((int)this.PageOperationID);
					}
				} else if (this.Session[ArticleCompositionList.SESSION_NAME_ARTICLE_TEMPORARY_COMPOSITION] != null) {
					Web.BusinessFunctions.BFArticle bfArticle = new Web.BusinessFunctions.BFArticle(this.CompanyDatabase, this.generalConfiguration);
					// Components marked Deleted are skipped; each remaining component can add
					// several article IDs, and repeats do no harm to the Contains filter below.
					foreach (ArticleCompositionList.cArticleComponent articleComposition in ((ArticleCompositionList.cArticleComponents)this.Session[ArticleCompositionList.SESSION_NAME_ARTICLE_TEMPORARY_COMPOSITION]).List.Values.Where(c => c.Deleted == false)) {
						articleIDs.AddRange(bfArticle.GetArticleIDsForAllergenics(articleComposition.Article.ID));
					}
				}

				Dictionary<int, int> listArticleAllergenics = new Dictionary<int, int>();
				// Only the first link found per allergen is kept, e.g. two components both linked
				// to allergen 5 store just one link ID.
				foreach (DorneTia.ArticleAllergenic articleAllergenic in this.CompanyDatabase.ArticleAllergenics.Where(aal => articleIDs.Contains(aal.ArticleID))) {
					if (!listArticleAllergenics.ContainsKey(articleAllergenic.AllergenicID)) {
						listArticleAllergenics.Add(articleAllergenic.AllergenicID, articleAllergenic.ID);
					}
				}

				// Only active allergens, sorted by designation, become rows, so links to inactive
				// allergens are not shown.
				foreach (DorneTia.Allergenic allergenic in this.CompanyDatabase.Allergenics.Where(al => al.IsActive).OrderBy(al => al.Designation)) {
					int? originalAAID = null;
					if (listArticleAllergenics.ContainsKey(allergenic.ID)) {
						originalAAID = listArticleAllergenics[allergenic.ID];
					}
					// Rows are editable only outside composition mode.
					this.ListArticleAllergenics.Add(new cArticleAllergenic(originalAAID, allergenic, !this.fromComposition));
				}
				// The list object itself is stored, so later requests share these exact row and
				// control instances.
				this.Session[SESSION_NAME_ARTICLE_ALLERGENICS] = this.ListArticleAllergenics;
			} else {
				this.ListArticleAllergenics = (List<cArticleAllergenic>)this.Session[SESSION_NAME_ARTICLE_ALLERGENICS];

				// On a fresh open, checkboxes are reset to the last confirmed IsSelected, dropping
				// ticks that were never confirmed.
				if (!this.IsPostBack) {
					foreach (cArticleAllergenic articleAllergenic in this.ListArticleAllergenics) {
						articleAllergenic.cbIsSelected.Checked = articleAllergenic.IsSelected;
					}
				}
			}
		}

		protected void Page_Load(object sender, System.EventArgs e) {
			if (!this.IsPostBack) {
				this.wucButtonConfirm.InitButton("Confirm", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
				this.wucButtonCancel.InitButton("Cancel", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
				this.wucButtonCancel.OnClick = this.Window.GetCloseScript();
				// Composition mode is read-only like a user without edit rights: Confirm is hidden
				// and Cancel becomes Exit.
				if (!base.PageOptionAccess.CanEdit || this.fromComposition) {
					this.wucButtonConfirm.Visible = false;
					this.wucButtonCancel.Text = this.Resource.GetString("Exit");
					this.wucButtonCancel.Linkbutton.Focus();
				} else {
					this.wucButtonConfirm.Linkbutton.Focus();
				}
			}

			// Rows added in code are not kept by the page between requests, so the table is
			// rebuilt every time.
			this.DrawArticleAllergenicsTable();
			this.OverrideFormKeyEscape(this.Window.GetCloseScript());
		}

		private void DrawArticleAllergenicsTable() {
			bool alternateLine = true;

			// Clearing first stops rows from piling up when the table is drawn again.
			this.TABLEAllergenics.Rows.Clear();
			foreach (cArticleAllergenic aa in this.ListArticleAllergenics) {
				System.Web.UI.HtmlControls.HtmlTableRow tr = new System.Web.UI.HtmlControls.HtmlTableRow();
				// Rows alternate styles, starting with FileListRow for the first one.
				if (alternateLine) {
					tr.Attributes["class"] = "FileListRow";
				} else {
					tr.Attributes["class"] = "FileListAlternateRow";
				}
				alternateLine = !alternateLine;

				// Both the checkbox and the label go into the cell; their Visible flags decide
				// which one renders.
				HTMLTools.AddCell(tr, "cArticleAllergenicIsSelected", aa.cbIsSelected, aa.lblIsSelected);
				HTMLTools.AddCell(tr, "cArticleAllergenicCode", aa.lblCode);
				HTMLTools.AddCell(tr, "cArticleAllergenicDesignation", aa.lblDesignation);

				this.TABLEAllergenics.Rows.Add(tr);
			}
		}

		private void wucButton_OnCommand(string command, string argument) {
			if (command == "Confirm") {
				this.ConfirmForm();
			}
		}

		#region Update Article Allergenics

		/// <summary>
		/// Update Article Allergenics
		/// </summary>
		private void ConfirmForm() {
			foreach (cArticleAllergenic articleAllergenic in this.ListArticleAllergenics) {
				// The ticks become the confirmed state only here; closing with Cancel leaves
				// IsSelected as it was.
				articleAllergenic.IsSelected = articleAllergenic.cbIsSelected.Checked;
			}

			// Nothing is written to the database here; the updated session list carries the
			// selection.
			this.Window.Close();
		}

		#endregion
	}
}
