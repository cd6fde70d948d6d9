/*
 * Edits a single area record in a popup, for insert, edit or clone. OnInit loads the record first,
 * so both the first-load form filling and the Confirm postback work on the same area object. If no
 * stored row is found, a new active area is used instead. Page_Load wires the delivery article
 * code box to its designation lookup and help list, shows the delivery rows only when the Delivery
 * license option is present, and fills the form once through BindForm. Confirm copies the form
 * back into the area, inserts it if it has no ID yet, and submits the change. It then refreshes
 * the parent list and closes the window, and it reports a duplicate key as the code being in use.
 */
namespace Web.MFiles {
	using System;
	using System.Data.SqlClient;
	using System.Linq;
	using System.Web.UI;
	using System.Web.UI.WebControls;

	public class AreaEdit : WebUIBasePage {

		protected System.Web.UI.HtmlControls.HtmlHead Head1;
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected ScriptManager ScriptManager1;
		protected Label lblIsActive;
		protected CheckBox cbIsActive;
		protected Label lblCode;
		protected TextBox txtCode;
		protected RequiredFieldValidator RequiredFieldValidator1;
		protected Label lblDesignation;
		protected TextBox txtDesignation;
		protected RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.HtmlControls.HtmlTableRow TRDeliveryArticle;
		protected Label lblDeliveryArticle;
		protected TextBox txtDeliveryArticleCode;
		protected WebUserControls.wucHelpList wucHLDeliveryArticleCode;
		protected CustomValidator cvDeliveryArticleCode;
		protected Label lblDeliveryArticleDesignation;
		protected System.Web.UI.HtmlControls.HtmlTableRow TRDeliveryTimeInMinutes;
		protected Label lblDeliveryTimeInMinutes;
		protected TextBox txtDeliveryTimeInMinutes;
		protected WebUserControls.wucNumericUpDown wucNUDDeliveryTimeInMinutes;
		protected RequiredFieldValidator RequiredFieldValidator3;
		protected RangeValidator RangeValidator3;
		protected Label lblAreaDeliveryTimeInMinutesInfo;
		protected WebUserControls.wucButton wucButtonConfirm;
		protected WebUserControls.wucButton wucButtonCancel;
		protected WebUserControls.wucMessagePanel wucMessagePanel1;
		/// <summary>
		/// Starts as a new area so that BindForm and the Confirm handler always have an object,
		/// even when LoadArea finds no row.
		/// </summary>
		private DorneTia.Area area = new DorneTia.Area();

		/// <summary>
		/// Identificador da página para utilizador ou grupos de utilizadores.
		/// </summary>
		public override string PageOptionID {
			get {
				return "fileAreas";
			}
		}

		protected override void OnInit(EventArgs e) {
			// The Confirm handler is attached on every request, before base initialisation, so the
			// button's postback reaches it.
			this.wucButtonConfirm.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);
			base.OnInit(e);
			// Loading here rather than in Page_Load makes the record available on postbacks as
			// well, where BindForm does not run.
			this.LoadArea();
		}

		protected void Page_Load(object sender, EventArgs e) {
			// Runs on every request; it links the article code box to a
			// GetArticleDesignationFromCode lookup that fills the designation label, using the
			// validator and the help list's custom query.
			WebServiceCall.UpdateOnChange(this.ScriptManager1, this.txtDeliveryArticleCode,
				this.lblDeliveryArticleDesignation, "GetArticleDesignationFromCode", this.cvDeliveryArticleCode, false, this.wucHLDeliveryArticleCode.CustomQuery);
			this.RegisterTextboxHelp(this.txtDeliveryArticleCode, this.wucHLDeliveryArticleCode);

			if (!this.IsPostBack) {
				this.wucButtonConfirm.InitButton("Confirm", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
				this.wucButtonCancel.InitButton("Cancel", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
				this.wucButtonCancel.OnClick = this.Window.GetCloseScript();
				// Users without edit rights get no Confirm button and see the Cancel button
				// relabelled Exit.
				if (!base.PageOptionAccess.CanEdit) {
					this.wucButtonConfirm.Visible = false;
					this.wucButtonCancel.Text = this.Resource.GetString("Exit");
				}

				// Both delivery rows depend on the same Delivery license option, so they are
				// always shown or hidden together.
				this.TRDeliveryArticle.Visible = this.CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(Web.cApplicationInfo.eLicenseOptionType.Delivery);
				this.TRDeliveryTimeInMinutes.Visible = this.CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(Web.cApplicationInfo.eLicenseOptionType.Delivery);

				this.BindForm();
			}

			// Pressing Escape closes the popup on every request.
			this.OverrideFormKeyEscape(this.Window.GetCloseScript());
		}

		private void LoadArea() {
			// An ID that matches no row leaves the initial new area in place, without the IsActive
			// default set in the else branch.
			if (this.PageOperationID.HasValue) {
				IQueryable<DorneTia.Area> list = from area in this.CompanyDatabase.Areas
															   where area.ID == this.PageOperationID
															   select area;

				if (list.Any()) {
					this.area = list.First();
				}
			} else {
				this.area.IsActive = true;
			}
		}

		private void BindForm() {
			// In edit mode the code box is locked, so an existing area keeps its code; focus moves
			// to the designation.
			if (this.PageOperation == WebUIBaseDefinitions.ePageOperation.Edit) {
				this.txtCode.Text = this.area.AreaCode.ToString();
				this.txtCode.Enabled = false;
				this.txtDesignation.Focus();
			} else {
				// On insert, a defaultCode query value pre-fills the code and is cut to 10
				// characters, e.g. a 12-character value keeps its first 10.
				if (this.PageOperation == WebUIBaseDefinitions.ePageOperation.Insert && this.Request.QueryString["defaultCode"] != null) {
					this.txtCode.Text = this.Request.QueryString["defaultCode"];
					if (this.txtCode.Text.Length > 10) {
						this.txtCode.Text = this.txtCode.Text.Substring(0, 10);
					}
				}
				this.txtCode.Focus();
			}

			this.txtDesignation.Text = this.area.Designation;
			this.cbIsActive.Checked = this.area.IsActive;

			// The article code and designation are filled only when the area has a delivery
			// article; otherwise both stay empty.
			if (this.area.DeliveryArticleID.HasValue) {
				DorneTia.Article article = new Web.BusinessFunctions.BFArticle(this.CompanyDatabase, this.generalConfiguration).GetArticleInfo(this.area.DeliveryArticleID.Value);
				this.txtDeliveryArticleCode.Text = article.ArticleCode;
				this.lblDeliveryArticleDesignation.Text = article.Designation;
			}
			// The delivery time is always written, even when its row is hidden by the license
			// check.
			this.txtDeliveryTimeInMinutes.Text = this.area.DeliveryTimeInMinutes.ToString();
		}

		private void wucButton_OnCommand(string command, string argument) {
			if (command == "Confirm") {
				try {
					// The article is resolved from the typed code; a null result clears
					// DeliveryArticleID through the null-conditional below.
					DorneTia.Article deliveryArticle = new Web.BusinessFunctions.BFArticle(this.CompanyDatabase, this.generalConfiguration).GetArticleFromCode(this.txtDeliveryArticleCode.Text);

					// A clone replaces the loaded area with a new object, so the source row stays
					// unchanged and the copy takes the insert path.
					if (this.PageOperation == WebUIBaseDefinitions.ePageOperation.Clone) {
						this.area = new DorneTia.Area();
					}
					// The code is stored upper-cased, e.g. "n1" becomes "N1".
					this.area.AreaCode = this.txtCode.Text.ToUpper();
					this.area.Designation = this.txtDesignation.Text;
					this.area.IsActive = this.cbIsActive.Checked;
					this.area.DeliveryArticleID = deliveryArticle?.ID;
					// Non-numeric text throws a FormatException, which the catch below logs and
					// reports as the generic update error.
					this.area.DeliveryTimeInMinutes = Convert.ToInt32(this.txtDeliveryTimeInMinutes.Text);

					// New and cloned areas have no stored ID yet and are queued for insert; a
					// loaded area is updated by SubmitChanges.
					if (this.area.ID <= 0) {
						this.CompanyDatabase.Areas.InsertOnSubmit(this.area);
					}
					this.CompanyDatabase.SubmitChanges();
					// The flag passed here is true only for edits, so the parent list refresh
					// knows whether an existing row was changed.
					this.Window.RefreshParentListAndCloseCurrentWindow(this.PageOperation == WebUIBaseDefinitions.ePageOperation.Edit);
				} catch (Exception exception) {
					bool logError = true;
					string message = this.Resource.GetString("AreaUpdateError");
					if (exception is SqlException) {
						int number = ((SqlException)exception).Number;
						// SQL Server errors 2601 and 2627 are duplicate key and unique constraint
						// violations, so the code is reported as in use and not logged.
						if (number == 2601 || number == 2627) {
							message = this.Resource.GetString("AreaUpdateErrorCodeInUse");
							logError = false;
						}
					}
					if (logError) {
						this.LogTools.Add(LogTools.eType.FatalError, exception.Message, Global.GetFormatedException(exception, this.Request));
					}
					this.wucMessagePanel1.ShowMessage(this.Resource.GetString("MessageTitleAttention"), message, false);
				}
			}
		}
	}
}
