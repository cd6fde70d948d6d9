/*
 * Holds part of the article edit page: row helper classes for tax lines, bar codes, school entries
 * and stock figures, the page's collections of them, and ShowStock, which redraws the stock
 * section. Each tax and school row builds its own controls and names them with a counter suffix,
 * so several rows can sit on one page. ShowStock first works out which stock-control modes the
 * licence, article type and serial-number type allow. It then adds or removes dropdown options,
 * shows or hides rows, and fills quantities from GetArticleStock, scaled to the chosen view unit.
 * Last, it stores the warehouse, dimension combination and unit IDs in Session.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using Web.BusinessFunctions;
using static Web.BusinessFunctions.BFArticle;
using DorneTia;
using System.Linq;
using System.Data.Linq;
using System.Text;
using System.Collections.Generic;
using ZXing.Common;
using ZXing.Rendering;
using ZXing.QrCode.Internal;

namespace Web.MFiles
{
	public partial class ArticleEdit : WebUIBasePage
	{
		#region cEditingArticle

		/// <summary>
		/// Plain holder for an article's code, designation and eleven prices without taxes or fees:
		/// nine numbered prices plus an extra price and a hold price.
		/// </summary>
		public class cEditingArticle
		{
			#region Constructor

			public cEditingArticle()
			{
			}
			#endregion

			public string Code;
			public string Designation;

			public decimal SalesPrice1WithoutTaxesFees;
			public decimal SalesPrice2WithoutTaxesFees;
			public decimal SalesPrice3WithoutTaxesFees;
			public decimal SalesPrice4WithoutTaxesFees;
			public decimal SalesPrice5WithoutTaxesFees;
			public decimal SalesPrice6WithoutTaxesFees;
			public decimal SalesPrice7WithoutTaxesFees;
			public decimal SalesPrice8WithoutTaxesFees;
			public decimal SalesPrice9WithoutTaxesFees;
			public decimal SalesPriceExtraWithoutTaxesFees;
			public decimal SalesPriceHoldWithoutTaxesFees;
		}
		#endregion

		#region cEditingArticleTax

		public class cEditingArticleTax
		{
			#region Constructor
			/// <summary>
			/// strType and Count together form the control-ID suffix; for example strType "P" with
			/// Count 3 gives "ddlTaxFeeP3", "ddlTaxFeeRateP3" and so on.
			/// </summary>
			public cEditingArticleTax(WebUIBasePage Page, string strType, int ID, int TaxFeeID, int TaxFeeRateID, int Count, ref Dictionary<int, TaxFee> AvailableTaxes, LinkButton lbRefreshTaxFeeRate)
			{
				// Page must be assigned before Init, because Init reads Page.CurrentSession to
				// build the image path.
				this.Page = Page;

				this.lbRefreshTaxFeeRate = lbRefreshTaxFeeRate;

				// Needs both read and insert rights on "fileTaxes", and is computed before
				// SetExtraFieldsProperties, which reads it.
				CanInsertTaxRates = Page.AreMenuOptionsAvailable("fileTaxes", new eOptionCheck[] { eOptionCheck.CanRead, eOptionCheck.CanInsert });

				this.Init(string.Format("{0}{1}", strType, Count));

				// The blank item has value "0", which SetExtraFieldsProperties treats as no tax
				// fee selected.
				ddlTaxFee.Items.Add(new ListItem("", "0"));

				foreach (TaxFee taxFee in AvailableTaxes.Values)
				{
					// An inactive tax is listed only when it is this row's current tax, so an
					// existing row still shows its value; the "*" prefix marks it as inactive.
					if (taxFee.IsActive || taxFee.ID == TaxFeeID)
					{
						ddlTaxFee.Items.Add(new ListItem((taxFee.IsActive ? "" : "*") + taxFee.Designation, taxFee.ID.ToString()));
					}
				}
				// With no tax fee (ID 0 or less) the controls keep the Init defaults: add-rate
				// image hidden and use dropdown disabled.
				if (TaxFeeID > 0)
				{
					Global.SetSafeDropdownValue(ref ddlTaxFee, TaxFeeID);
					SetExtraFieldsProperties();
				}

				// The use dropdown always offers Internal and External and starts on Internal.
				ddlTaxFeeUse.Items.Add(new ListItem(Page.Resource.GetString("TaxUseInternal"), ((byte)eTaxUse.Internal).ToString()));
				ddlTaxFeeUse.Items.Add(new ListItem(Page.Resource.GetString("TaxUseExternal"), ((byte)eTaxUse.External).ToString()));
				Global.SetSafeDropdownValue(ref ddlTaxFeeUse, (int)eTaxUse.Internal);

				this.ID = ID;
			}
			#endregion

			#region Init
			/// <summary>
			/// The Name suffix gives each row's controls distinct IDs, so posted values map back to
			/// the right row; the rate dropdown starts disabled.
			/// </summary>
			private void Init(string Name)
			{
				ddlTaxFee.ID = string.Format("ddlTaxFee{0}", Name);
				ddlTaxFee.CssClass = "cFormDropDown cArticleTaxFeeDropDown";
				ddlTaxFee.AutoPostBack = true;

				ddlTaxFeeRate.ID = string.Format("ddlTaxFeeRate{0}", Name);
				ddlTaxFeeRate.CssClass = "cFormDropDown cArticleTaxFeeRateDropDown";
				ddlTaxFeeRate.AutoPostBack = true;
				ddlTaxFeeRate.Enabled = false;

				imgTaxFeeRateAdd.ID = string.Format("imgTaxFeeRateAdd{0}", Name);
				imgTaxFeeRateAdd.CssClass = "cImageWithLink";
				imgTaxFeeRateAdd.ImageUrl = string.Format("{0}addnew.png", Page.CurrentSession.Style.ImagesPath);
				imgTaxFeeRateAdd.ImageAlign = ImageAlign.AbsMiddle;
				imgTaxFeeRateAdd.Visible = false;

				ddlTaxFeeUse.ID = string.Format("ddlTaxFeeUse{0}", Name);
				ddlTaxFeeUse.CssClass = "cFormDropDown cArticleTaxFeeUseDropDown";
				ddlTaxFeeUse.AutoPostBack = false;
				ddlTaxFeeUse.Enabled = false;
			}
			#endregion

			#region SetExtraFieldsProperties
			/// <summary>
			/// Sets iTaxFeeID only when the page allows editing, a tax fee with a positive ID is
			/// selected, and the user may insert tax rates. Both the add-rate image and the use
			/// dropdown depend on that one value.
			/// </summary>
			public void SetExtraFieldsProperties()
			{
				int? iTaxFeeID = null;

				if (Page.PageOptionAccess.CanEdit == true)
				{
					// The SelectedIndex check covers an empty list; the values are numeric IDs
					// added in the constructor, so Convert.ToInt32 can parse them.
					if (ddlTaxFee.SelectedIndex >= 0 && Convert.ToInt32(ddlTaxFee.SelectedValue) > 0)
					{
						if (CanInsertTaxRates == true)
						{
							iTaxFeeID = Convert.ToInt32(ddlTaxFee.SelectedValue);
						}
					}
				}

				if (iTaxFeeID != null)
				{
					// Passes the refresh link's ClientID but the rate dropdown's server ID,
					// followed by the tax fee ID, for example 7. cancelBubble and return(false)
					// keep the click from reaching parent elements or posting back.
					imgTaxFeeRateAdd.Attributes.Add("onclick", string.Format("event.cancelBubble = true; ShowAddTaxFeeRateWindow('{0}', '{1}', {2}); return(false);", lbRefreshTaxFeeRate.ClientID, ddlTaxFeeRate.ID, iTaxFeeID));

					// A disabled tax dropdown keeps the add image hidden even when the user has
					// the rights.
					imgTaxFeeRateAdd.Visible = ddlTaxFee.Enabled;
				}
				else
				{
					imgTaxFeeRateAdd.Visible = false;
				}

				// Users without edit or insert rights, or rows with no tax selected, see the use
				// dropdown disabled.
				ddlTaxFeeUse.Enabled = iTaxFeeID != null;
			}
			#endregion

			public int ID;
			public DropDownList ddlTaxFee = new DropDownList();
			public DropDownList ddlTaxFeeRate = new DropDownList();
			public System.Web.UI.WebControls.Image imgTaxFeeRateAdd = new System.Web.UI.WebControls.Image();
			public DropDownList ddlTaxFeeUse = new DropDownList();
			private LinkButton lbRefreshTaxFeeRate;
			private WebUIBasePage Page;
			public bool Deleted;
			private bool CanInsertTaxRates;
		}
		#endregion

		#region cArticleBarCode, cArticleBarCodes

		/// <summary>
		/// One bar code row: OriginalID is 0 for rows added as new, and Status records whether the
		/// row was inserted or deleted.
		/// </summary>
		public class cArticleBarCode
		{
			public int OriginalID;
			public int ID;
			public TextBox codeTextBox;
			public Label lblCodeValidator;
			public string ArticleBarCode = "";
			public eObjectStatus Status;

			/// <summary>
			/// Derived from Status, so DeleteFromID is what turns it on.
			/// </summary>
			public bool Deleted
			{
				get
				{
					return Status == eObjectStatus.Deleted;
				}
			}

		}

		/// <summary>
		/// Bar codes keyed by ID; LastID tracks the highest ID seen, so new rows get keys that do
		/// not collide with loaded ones.
		/// </summary>
		public class cArticleBarCodes
		{
			public Dictionary<int, cArticleBarCode> List = new Dictionary<int, cArticleBarCode>();
			public int LastID;
			public int LastCode;

			/// <summary>
			/// Example: with LastID 5 the new row gets ID 6; inside Add(ID, …) 6 &gt; 6 is false,
			/// so OriginalID stays 0 and the status stays Inserted.
			/// </summary>
			public int Add(cArticleBarCode articlebarcode)
			{
				this.LastID++;
				articlebarcode.OriginalID = 0;
				articlebarcode.Status = eObjectStatus.Inserted;

				return this.Add(this.LastID, articlebarcode);
			}

			/// <summary>
			/// Dictionary.Add throws ArgumentException on a duplicate ID. For an ID above LastID,
			/// LastID is raised and OriginalID is set. For example, loading 3 and then 8 sets both;
			/// loading 5 afterwards leaves its OriginalID as the caller set it. Status is not
			/// touched here.
			/// </summary>
			public int Add(int ID, cArticleBarCode articlebarcode)
			{
				List.Add(ID, articlebarcode);

				articlebarcode.ID = ID;

				if (ID > this.LastID)
				{
					this.LastID = ID;

					articlebarcode.OriginalID = ID;
				}

				return ID;
			}

			/// <summary>
			/// Returns null when no row has that ID.
			/// </summary>
			public cArticleBarCode GetFromID(int ID)
			{
				cArticleBarCode articlebarcode = null;

				List.TryGetValue(ID, out articlebarcode);

				return articlebarcode;
			}

			/// <summary>
			/// Only marks the row as deleted: it stays in List and its ID stays taken. Returns
			/// false for an unknown ID.
			/// </summary>
			public bool DeleteFromID(int ID)
			{
				cArticleBarCode articlebarcode = GetFromID(ID);

				if (articlebarcode != null)
				{
					articlebarcode.Status = eObjectStatus.Deleted;

					return true;
				}
				else
				{
					return false;
				}
			}
		}
		#endregion

		#region cArticleEditSchool, cArticleEditSchools
		/// <summary>
		/// Builds the four controls of one school row; count is the ID suffix, the teaching year
		/// allows 4 characters and the remarks allow 50.
		/// </summary>
		public class cArticleEditSchool
		{
			public cArticleEditSchool(int ID, int count)
			{
				this.ID = ID;
				this.Count = count;
				this.ddlDesignation = new DropDownList();
				this.ddlDesignation.ID = string.Format("ddlSchoolDesignation{0}", count);
				this.ddlDesignation.CssClass = "cFormDropDown cArticleSchoolListDesignationDropdown";
				this.txtTeachingYear = new TextBox();
				this.txtTeachingYear.ID = string.Format("txtSchoolTeachingYear{0}", count);
				this.txtTeachingYear.MaxLength = 4;
				this.txtTeachingYear.CssClass = "cFormGenericTextBox cArticleSchoolListTeachingYearTextBox";
				this.ddlEducationalArea = new DropDownList();
				this.ddlEducationalArea.ID = string.Format("ddlSchoolEducationalArea{0}", count);
				this.ddlEducationalArea.CssClass = "cFormDropDown cArticleSchoolListEducationalAreaDropDown";
				this.txtRemarks = new TextBox();
				this.txtRemarks.ID = string.Format("txtSchoolRemarks{0}", count);
				this.txtRemarks.CssClass = "cFormGenericTextBox cArticleSchoolListRemarksTextBox";
				this.txtRemarks.MaxLength = 50;
			}

			public int ID;
			public int Count;
			public DropDownList ddlDesignation;
			public TextBox txtTeachingYear;
			public DropDownList ddlEducationalArea;
			public TextBox txtRemarks;
		}

		public class cArticleEditSchools
		{
			/// <summary>
			/// Count is the list size before the add, so rows are numbered 0, 1, 2 in insertion
			/// order; ID is kept separately.
			/// </summary>
			public cArticleEditSchool Add(int ID)
			{
				cArticleEditSchool dt = new cArticleEditSchool(ID, this.List.Count);

				List.Add(dt);

				return dt;
			}

			public List<cArticleEditSchool> List = new List<cArticleEditSchool>();

		}
		#endregion

		#region cArticleStock
		/// <summary>
		/// ShowStock looks these per-batch entries up by the batch ID selected in the dropdown, and
		/// lists only batches whose Current is not 0.
		/// </summary>
		public class cArticleStockByBatch
		{
			public int ID;
			public int BatchID;
			public double Current;
		}

		public class cArticleStockByIssueNumber
		{
			public int ID;
			public int IssueNumberID;
			public double Current;
		}

		public class cArticleStockBySerialNumber
		{
			public int ID;
			public int ArticleSerialNumberID;
			public double Current;
		}

		public partial class cArticleStock
		{
			/// <summary>
			/// Quantities are held in the stock unit; ShowStock divides them by the view unit's
			/// ratio before display.
			/// </summary>
			public int ID;
			public int WarehouseID;
			public bool IsGrouped;
			public double Minimum;
			public double Maximum;
			public double Reposition;
			public double Current;
			public double OrderedFromCustomers;
			public double OrderedToSuppliers;
		}
        #endregion

        /// <summary>
        /// Keyed by tax ID and passed to each cEditingArticleTax to fill its tax dropdown.
        /// </summary>
        private Dictionary<int, TaxFee> dicAvailableTaxes = new Dictionary<int, TaxFee>();
        private Dictionary<int, Dictionary<string, cArticlePrice>> dicPrices = new Dictionary<int, Dictionary<string, cArticlePrice>>();
        private List<cEditingArticleTax> EditingArticlePurchaseTaxList = new List<cEditingArticleTax>();
        private List<cEditingArticleTax> EditingArticleSellTaxList = new List<cEditingArticleTax>();
        private cArticleEditSchools ArticleEditSchools = new cArticleEditSchools();
        public Dictionary<int, Dictionary<string, cArticleStock>> dicStock = new Dictionary<int, Dictionary<string, cArticleStock>>();
        /// <summary>
        /// ShowStock shows the dimension and attribute rows only when this list is not empty and
        /// the article is a matrix.
        /// </summary>
        private List<cStockDimension> listStockDimension = new List<cStockDimension>();

        #region ShowStock
        /// <summary>
        /// Order matters: allowed modes, then dropdown options, then the chosen stock control, then
        /// row visibility, then values, then Session. Previous filter selections are restored after
        /// the dropdowns are rebuilt.
        /// </summary>
        private void ShowStock()
		{
			// Convert.ToByte throws if the type dropdown has no numeric selection.
			eArticleType eType = (eArticleType)Convert.ToByte(ddlType.SelectedValue);

			bool bUseBatches = false;
			bool bUseSerialNumbers = false;

			// Only Regular and Composition articles can use batches or serial numbers, and only
			// with the licence option.
			if (eType == eArticleType.Regular || eType == eArticleType.Composition)
			{
				if (this.CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesSerialNumbersAndBatches))
				{
					bUseBatches = true;
					bUseSerialNumbers = true;
				}
			}

			#region Stock Type of Control
			// Batches and serial numbers share one license option; the serial-number type then
			// narrows them. An empty type selection keeps both enabled. Batches need the None
			// type; serial numbers need any type other than Registration.
			if (bUseBatches == true)
			{
				if (ddlTypeOfSerialNumber.SelectedValue != "")
				{
					bUseBatches = (Convert.ToByte(ddlTypeOfSerialNumber.SelectedValue) == (byte)eTypeOfControlOfSerialNumber.None);
				}
			}

			if (bUseSerialNumbers == true)
			{
				if (ddlTypeOfSerialNumber.SelectedValue != "")
				{
					bUseSerialNumbers = (Convert.ToByte(ddlTypeOfSerialNumber.SelectedValue) != (byte)eTypeOfControlOfSerialNumber.Registration);
				}
			}

			// When batches are not allowed, the YesByBatch option is removed, with Yes given as
			// the value to use in its place.
			if (bUseBatches == true)
			{
				Global.AddSafeItemToDropdown(ref ddlShouldDoStockControl, new ListItem(Resource.GetString("ShouldDoStockControlYesByBatch"), ((byte)eShouldDoStockControl.YesByBatch).ToString()));
			}
			else
			{
				Global.RemoveItemFromDropdownValue(ref ddlShouldDoStockControl, (byte)eShouldDoStockControl.YesByBatch, (byte)eShouldDoStockControl.Yes);
			}

			if (bUseSerialNumbers == true)
			{
				Global.AddSafeItemToDropdown(ref ddlShouldDoStockControl, new ListItem(Resource.GetString("ShouldDoStockControlYesBySerialNumber"), ((byte)eShouldDoStockControl.YesBySerialNumber).ToString()));
			}
			else
			{
				Global.RemoveItemFromDropdownValue(ref ddlShouldDoStockControl, (byte)eShouldDoStockControl.YesBySerialNumber, (byte)eShouldDoStockControl.Yes);
			}

			// Read after the options are adjusted, so it reflects any option that was just
			// removed.
			eShouldDoStockControl eStockControl = (eShouldDoStockControl)Convert.ToByte(ddlShouldDoStockControl.SelectedValue);

			// Registration is offered only while stock is not controlled by serial number; when it
			// is, Registration is removed and the selection falls back to FullRegisterExternal.
			if (eStockControl != eShouldDoStockControl.YesBySerialNumber)
			{
				Global.AddSafeItemToDropdown(ref ddlTypeOfSerialNumber, new ListItem(Resource.GetString("TypeOfControlOfSerialNumberRegistration"), ((byte)eTypeOfControlOfSerialNumber.Registration).ToString()));
			}
			else
			{
				Global.RemoveItemFromDropdownValue(ref ddlTypeOfSerialNumber, (byte)eTypeOfControlOfSerialNumber.Registration, (byte)eTypeOfControlOfSerialNumber.FullRegisterExternal);
			}
			#endregion

			// Every stock row depends on stock control being on; the two ordered rows also need
			// their transaction licences.
			TRTransactionatelWithNegativeStock.Visible = (eStockControl != eShouldDoStockControl.No);
			TRStockUnit.Visible = (eStockControl != eShouldDoStockControl.No);
			TRStockViewUnit.Visible = (eStockControl != eShouldDoStockControl.No);
			TRStockViewWarehouse.Visible = (eStockControl != eShouldDoStockControl.No);
			TRStockViewDimensions.Visible = (eStockControl != eShouldDoStockControl.No);
			TRStockViewAttributes.Visible = (eStockControl != eShouldDoStockControl.No);
			TRStockLocation.Visible = (eStockControl != eShouldDoStockControl.No);
			TRStockMinimum.Visible = (eStockControl != eShouldDoStockControl.No);
			TRStockMaximum.Visible = (eStockControl != eShouldDoStockControl.No);
			TRStockReposition.Visible = (eStockControl != eShouldDoStockControl.No);
			TRStockOrderedToSuppliers.Visible = eStockControl != eShouldDoStockControl.No && CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionSupplierOrders);
			TRStockOrderedFromCustomers.Visible = eStockControl != eShouldDoStockControl.No && CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCustomerOrders);
			TRStockViewBatch.Visible = (eStockControl != eShouldDoStockControl.No);
			TRStockViewIssueNumber.Visible = (eStockControl != eShouldDoStockControl.No);
			TRStockViewSerialNumber.Visible = (eStockControl == eShouldDoStockControl.YesBySerialNumber);
			TRStockCurrent.Visible = (eStockControl != eShouldDoStockControl.No);

			wucButtonScaleInfo.Visible = (eStockControl != eShouldDoStockControl.No);
			wucButtonShowDetailedStock.Visible = (eStockControl != eShouldDoStockControl.No);
			wucButtonAnalyticsInformation.Visible = eStockControl != eShouldDoStockControl.No && this.CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.AnalyticMaps);

			// With stock control off nothing is loaded: the textboxes keep their earlier text and
			// Session is not updated.
			if (eStockControl == eShouldDoStockControl.No)
			{
				return;
			}

			// Overrides the visibility set above: dimensions and attributes also need a Matrix
			// article with at least one stock dimension.
			TRStockViewDimensions.Visible = (eStockControl != eShouldDoStockControl.No && eType == eArticleType.Matrix && listStockDimension.Count > 0);
			TRStockViewAttributes.Visible = (eStockControl != eShouldDoStockControl.No && eType == eArticleType.Matrix && listStockDimension.Count > 0);

			// Scale info is only for Regular articles; detailed stock is only for Matrix articles
			// in Edit mode.
			wucButtonScaleInfo.Visible = (eStockControl != eShouldDoStockControl.No && eType == eArticleType.Regular);
			wucButtonShowDetailedStock.Visible = (eStockControl != eShouldDoStockControl.No && eType == eArticleType.Matrix && PageOperation == WebUIBaseDefinitions.ePageOperation.Edit);


			string strQtyFieldFormatString = Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals);

			// Every displayed quantity is divided by this ratio; for example, a ratio of 12 shows
			// a stored 24 as 2.
			double dblStockViewUnitRatio = this.GetAbsoluteValueFromUnitID(Convert.ToInt32(ddlStockViewUnit.SelectedValue));

			cArticleStock ArticleStock = GetArticleStock();

			// Grouped stock shows only totals; location, limits and the batch, issue-number and
			// serial filters are hidden.
			if (ArticleStock.IsGrouped == false)
			{
				if (eStockControl == eShouldDoStockControl.YesByBatch)
				{
					// The old selection is read before Items.Clear so it can be restored
					// afterwards; "0" is the all-batches item.
					int iSelectedBatchID = 0;
					if (ddlStockViewBatch.Items.Count > 0)
					{
						iSelectedBatchID = Convert.ToInt32(ddlStockViewBatch.SelectedValue);
					}

					ddlStockViewBatch.Items.Clear();
					ddlStockViewBatch.Items.Add(new ListItem(Resource.GetString("ArticleStockViewAllBatches"), "0"));

					// The join keeps only batches with a matching ArticleBatches record and stock
					// other than 0, sorted by designation.
					IEnumerable<ArticleBatch> batches2 =
						from sbb in ArticleStock.ByBatch.Values
						join b in CompanyDatabase.ArticleBatches on sbb.BatchID equals b.ID
						where sbb.Current != 0
						orderby b.Designation
						select b;

					foreach (ArticleBatch articleBatch in batches2)
					{
						ddlStockViewBatch.Items.Add(new ListItem(articleBatch.Designation, articleBatch.ID.ToString()));
					}

					Global.SetSafeDropdownValue(ref ddlStockViewBatch, iSelectedBatchID);
				}
				// Shown only when at least one real batch follows the all-batches item.
				TRStockViewBatch.Visible = ((eStockControl == eShouldDoStockControl.YesByBatch) && (ddlStockViewBatch.Items.Count > 1));

				if (eStockControl == eShouldDoStockControl.Yes)
				{
					int iSelectedIssueNumberID = 0;
					if (ddlStockViewIssueNumber.Items.Count > 0)
					{
						iSelectedIssueNumberID = Convert.ToInt32(ddlStockViewIssueNumber.SelectedValue);
					}

					ddlStockViewIssueNumber.Items.Clear();
					ddlStockViewIssueNumber.Items.Add(new ListItem(Resource.GetString("ArticleStockViewAllIssueNumbers"), "0"));

					foreach (cArticleStockByIssueNumber stockByIssueNumber in ArticleStock.ByIssueNumber.Values)
					{
						if (stockByIssueNumber.Current != 0)
						{
							// Issue numbers are looked up one at a time and listed in dictionary
							// order, unsorted; entries with no database record are skipped.
							var ainDT = CompanyDatabase.ArticleIssueNumbers.Where(ain => ain.ID == stockByIssueNumber.IssueNumberID);

							if (ainDT.Any())
							{
								ddlStockViewIssueNumber.Items.Add(new ListItem(ainDT.First().IssueNumber, stockByIssueNumber.IssueNumberID.ToString()));
							}
						}
					}

					Global.SetSafeDropdownValue(ref ddlStockViewIssueNumber, iSelectedIssueNumberID);
				}

				TRStockViewIssueNumber.Visible = ddlStockViewIssueNumber.Items.Count > 1;

				if (eStockControl == eShouldDoStockControl.YesBySerialNumber)
				{
					int iSelectedSerialNumberID = 0;
					if (ddlStockViewSerialNumber.Items.Count > 0)
					{
						iSelectedSerialNumberID = Convert.ToInt32(ddlStockViewSerialNumber.SelectedValue);
					}

					ddlStockViewSerialNumber.Items.Clear();
					ddlStockViewSerialNumber.Items.Add(new ListItem(Resource.GetString("ArticleStockViewAllSerialNumbers"), "0"));

					IEnumerable<ArticleSerialNumber> serialNumbers2 =
						from sbs in ArticleStock.BySerialnumber.Values
						join sn in CompanyDatabase.ArticleSerialNumbers on sbs.ArticleSerialNumberID equals sn.ID
						where sbs.Current != 0
						orderby sn.SerialNumber
						select sn;

					foreach (ArticleSerialNumber articleSerialNumber in serialNumbers2)
					{
						ddlStockViewSerialNumber.Items.Add(new ListItem(articleSerialNumber.SerialNumber, articleSerialNumber.ID.ToString()));
					}

					Global.SetSafeDropdownValue(ref ddlStockViewSerialNumber, iSelectedSerialNumberID);
				}
				TRStockViewSerialNumber.Visible = ((eStockControl == eShouldDoStockControl.YesBySerialNumber) && (ddlStockViewSerialNumber.Items.Count > 1));

				TRStockLocation.Visible = true;

				txtStockLocation.Text = ArticleStock.Location;

				TRStockMinimum.Visible = true;

				// Minimum, maximum and reposition are shown in the view unit; each validator's
				// expression is rebuilt from the configured quantity decimals.
				txtStockMinimum.Text = (ArticleStock.Minimum / dblStockViewUnitRatio).ToString(strQtyFieldFormatString);
				revStockMinimum.ValidationExpression = Global.GetValidationExpressionForNumericField(System.Threading.Thread.CurrentThread, generalConfiguration.QuantityNumberOfDecimals, true);

				TRStockMaximum.Visible = true;

				txtStockMaximum.Text = (ArticleStock.Maximum / dblStockViewUnitRatio).ToString(strQtyFieldFormatString);

				revStockMaximum.ValidationExpression = Global.GetValidationExpressionForNumericField(System.Threading.Thread.CurrentThread, generalConfiguration.QuantityNumberOfDecimals, true);

				TRStockReposition.Visible = true;

				txtStockReposition.Text = (ArticleStock.Reposition / dblStockViewUnitRatio).ToString(strQtyFieldFormatString);

				revStockReposition.ValidationExpression = Global.GetValidationExpressionForNumericField(System.Threading.Thread.CurrentThread, generalConfiguration.QuantityNumberOfDecimals, true);
			}
			else
			{
				TRStockLocation.Visible = false;
				TRStockMinimum.Visible = false;
				TRStockMaximum.Visible = false;
				TRStockReposition.Visible = false;
				TRStockViewBatch.Visible = false;
				TRStockViewIssueNumber.Visible = false;
				TRStockViewSerialNumber.Visible = false;
			}

			// Ordered quantities are filled for grouped stock too.
			txtStockOrderedToSuppliers.Text = (ArticleStock.OrderedToSuppliers / dblStockViewUnitRatio).ToString(strQtyFieldFormatString);
			txtStockOrderedFromCustomers.Text = (ArticleStock.OrderedFromCustomers / dblStockViewUnitRatio).ToString(strQtyFieldFormatString);

			// The total is shown unless a specific batch, issue number or serial number is chosen.
			// A chosen item with no stock entry shows 0. For example, batch 4 with Current 10 and
			// ratio 1 shows 10 in the quantity format.
			bool bShowCurrentStock = true;
			if (ArticleStock.IsGrouped == false)
			{
				// Count > 1 means a real batch exists; the selected value "0" means all batches,
				// so the total is kept.
				if (eStockControl == eShouldDoStockControl.YesByBatch && ddlStockViewBatch.Items.Count > 1 && ddlStockViewBatch.SelectedValue != "0")
				{
					cArticleStockByBatch byBatch = null;
					ArticleStock.ByBatch.TryGetValue(Convert.ToInt32(ddlStockViewBatch.SelectedValue), out byBatch);
					if (byBatch != null)
					{
						txtStockCurrent.Text = (byBatch.Current / dblStockViewUnitRatio).ToString(strQtyFieldFormatString);
					}
					else
					{
						txtStockCurrent.Text = 0.ToString(strQtyFieldFormatString);
					}
					bShowCurrentStock = false;
				}

				if (eStockControl == eShouldDoStockControl.Yes && ddlStockViewIssueNumber.Items.Count > 1 && ddlStockViewIssueNumber.SelectedValue != "0")
				{
					cArticleStockByIssueNumber byIssueNumber = null;
					ArticleStock.ByIssueNumber.TryGetValue(Convert.ToInt32(ddlStockViewIssueNumber.SelectedValue), out byIssueNumber);
					if (byIssueNumber != null)
					{
						txtStockCurrent.Text = (byIssueNumber.Current / dblStockViewUnitRatio).ToString(strQtyFieldFormatString);
					}
					else
					{
						txtStockCurrent.Text = 0.ToString(strQtyFieldFormatString);
					}
					bShowCurrentStock = false;
				}

				if (eStockControl == eShouldDoStockControl.YesBySerialNumber && ddlStockViewSerialNumber.Items.Count > 1 && ddlStockViewSerialNumber.SelectedValue != "0")
				{
					cArticleStockBySerialNumber bySerialNumber = null;
					ArticleStock.BySerialnumber.TryGetValue(Convert.ToInt32(ddlStockViewSerialNumber.SelectedValue), out bySerialNumber);
					if (bySerialNumber != null)
					{
						txtStockCurrent.Text = (bySerialNumber.Current / dblStockViewUnitRatio).ToString(strQtyFieldFormatString);
					}
					else
					{
						txtStockCurrent.Text = 0.ToString(strQtyFieldFormatString);
					}
					bShowCurrentStock = false;
				}
			}

			if (bShowCurrentStock == true)
			{
				txtStockCurrent.Text = (ArticleStock.Current / dblStockViewUnitRatio).ToString(strQtyFieldFormatString);
			}

			// Stored in Session, where later requests in the same session can read the warehouse,
			// dimension combination and units shown here.
			Session["ArticleEdit.WarehouseID"] = ArticleStock.WarehouseID;
			Session["ArticleEdit.DimensionAttributesGeneratedID"] = ArticleStock.DimensionAttributesGeneratedID;
			Session["ArticleEdit.StockUnitID"] = Convert.ToInt32(ddlStockUnit.SelectedValue);
			Session["ArticleEdit.StockViewUnitID"] = Convert.ToInt32(ddlStockViewUnit.SelectedValue);
		}
		#endregion
	}
}
