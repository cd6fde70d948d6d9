/*
 * Builds a list of stock-replenishment lines for the document being issued, using the document
 * header and currency data held in session and article, family, sub-family and sub-sub-family code
 * ranges typed by the user. The family inputs cascade: sub-family inputs open only when one
 * existing family is chosen, and sub-sub-family inputs open only when one sub-family in that
 * family is chosen. Each step stores the help-list query and title in session before applying
 * them. Three drop-downs give a supplier search order, and each list leaves out the values chosen
 * in the lists above it. On Confirm, ConfirmForm builds cImportArticle entries, puts them in
 * session under SESSION_NAME_DOCUMENT_IMPORT_AUTOMATIC and opens the preview window.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;


namespace Web.MTransactions {
  public partial class DocumentIssueImportAutomatic : WebUIBasePage {
    /// <summary>
    /// Session key under which ConfirmForm stores the whole cImportArticles list for the preview
    /// window to read.
    /// </summary>
    public const string SESSION_NAME_DOCUMENT_IMPORT_AUTOMATIC = "DocumentImportAutomatic";
    public const string SESSION_NAME_DOCUMENT_IMPORT_AUTOMATIC_DETAIL = "DocumentImportAutomaticDetail";
    /// <summary>
    /// Read from session key "Document" in LoadDocument on every request, and passed by ref to
    /// SetDocumentDetailWithArticleInformation, which may replace or change it.
    /// </summary>
    private DorneTia.DocumentHeader DocumentHeader;
    /// <summary>
    /// Read from session alongside the header; ConfirmForm uses its DocumentCurrency for every line
    /// it builds.
    /// </summary>
    private cDocumentForeign DocumentForeign;
    /// <summary>
    /// Replaced by a fresh instance on each ConfirmForm call, so lines from an earlier confirm are
    /// never carried over.
    /// </summary>
    private cImportArticles ImportArticles = new cImportArticles();

    /// <summary>
    /// Chooses which pending orders adjust current stock in ConfirmForm: customer orders reduce it,
    /// supplier orders add to it, and YesFromBoth does both. The numeric values are stored as byte
    /// strings in ddlAccountCurrentOrders.
    /// </summary>
    private enum eAccountCurrentOrders {
      No = 0,
      YesFromCustomers = 1,
      YesFromSuppliers = 2,
      YesFromBoth = 3
    };

    /// <summary>
    /// FromEntity makes ConfirmForm pass true to SetEntityInDocumentDetail when a supplier is
    /// found; FromArticle passes false.
    /// </summary>
    private enum ePriceToUse {
      FromEntity = 0,
      FromArticle = 1,
    }


    /// <summary>
    /// One candidate line for import: the document detail built from the article, the supplier
    /// entity (left null when no supplier is found), and a checkbox and validator label created
    /// here for display.
    /// </summary>
    public class cImportArticle {
      public string UniqueID;
      public CheckBox cbImport;
      public Label lblPropertiesValidator;
      public DorneTia.Entity Entity = null;
      public cEditingDocumentDetail EditingDocumentDetail = new cEditingDocumentDetail();

      /// <summary>
      /// Control IDs carry UniqueID so controls for different lines do not collide; for example,
      /// UniqueID "0" gives cbImport0 and lblPropertiesValidator0. The checkbox starts checked and
      /// posts back when toggled, and the label stays hidden until other code shows it.
      /// </summary>
      public cImportArticle(string UniqueID) {
        this.UniqueID = UniqueID;

        this.cbImport = new CheckBox();
        this.cbImport.ID = string.Format("cbImport{0}", UniqueID);
        this.cbImport.CssClass = "cFormGenericCheckBox";
        this.cbImport.Checked = true;
        this.cbImport.AutoPostBack = true;

        this.lblPropertiesValidator = new Label();
        this.lblPropertiesValidator.ID = string.Format("lblPropertiesValidator{0}", UniqueID);
        this.lblPropertiesValidator.CssClass = "cValidators";
        this.lblPropertiesValidator.Text = "*";
        this.lblPropertiesValidator.Visible = false;
      }
    }

    /// <summary>
    /// Wrapper kept in session as one object so the preview page gets the whole list under a single
    /// key.
    /// </summary>
    public class cImportArticles {
      public List<cImportArticle> List = new List<cImportArticle>();
    }

    /// <summary>
    /// The Confirm handler is hooked and LoadDocument runs during init, so DocumentHeader and
    /// DocumentForeign are set before Page_Load and before any postback event handler runs.
    /// </summary>
    protected override void OnInit(EventArgs e) {
      this.wucButtonConfirm.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);

      base.OnInit(e);
      this.AddCSS(this.CurrentSession.Style.DocumentIssue);

      this.LoadDocument();
    }

    /// <summary>
    /// Loads the header and foreign data only when "Document" is in session; if the header is still
    /// null afterwards, the dialog window is closed.
    /// </summary>
    private void LoadDocument() {
      if(this.Session["Document"] != null) {
        this.DocumentHeader = (DorneTia.DocumentHeader)this.Session["Document"];
        this.DocumentForeign = (cDocumentForeign)this.Session["DocumentForeign"];
      }

      if(this.DocumentHeader == null) {
        this.Window.Close();
      }
    }

    protected void Page_Load(object sender, EventArgs e) {
      // Cleared on every request, so a warning from ConfirmForm shows only on the postback that
      // raised it.
      this.wucMessagePanel1.ClearMessage();

      if(this.IsPostBack == false) {
        this.wucButtonConfirm.InitButton("Confirm", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
        this.wucButtonCancel.InitButton("Cancel", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
        this.wucButtonCancel.OnClick = this.Window.GetCloseScript();

        // The three fills must run in this order, because the second reads the first list's
        // selection and the third reads both.
        this.FillEntitySelectionOptions(ref ddlEntitySelectionOrder1);
        this.FillEntitySelectionOptions(ref ddlEntitySelectionOrder2, (eEntitySelectionOrder)Convert.ToByte(this.ddlEntitySelectionOrder1.SelectedValue));
        this.FillEntitySelectionOptions(ref ddlEntitySelectionOrder3, (eEntitySelectionOrder)Convert.ToByte(this.ddlEntitySelectionOrder1.SelectedValue), (eEntitySelectionOrder)Convert.ToByte(this.ddlEntitySelectionOrder2.SelectedValue));

        this.ddlAccountCurrentOrders.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("DocumentIssueImportAutomaticAccountCurrentOrdersNo"), ((byte)eAccountCurrentOrders.No).ToString()));
        this.ddlAccountCurrentOrders.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("DocumentIssueImportAutomaticAccountCurrentOrdersYesFromCustomers"), ((byte)eAccountCurrentOrders.YesFromCustomers).ToString()));
        this.ddlAccountCurrentOrders.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("DocumentIssueImportAutomaticAccountCurrentOrdersYesFromSuppliers"), ((byte)eAccountCurrentOrders.YesFromSuppliers).ToString()));
        this.ddlAccountCurrentOrders.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("DocumentIssueImportAutomaticAccountCurrentOrdersYesFromBoth"), ((byte)eAccountCurrentOrders.YesFromBoth).ToString()));
        // Defaults to counting both customer and supplier orders.
        Global.SetSafeDropdownValue(ref ddlAccountCurrentOrders, (int)eAccountCurrentOrders.YesFromBoth);
        
        this.ddlPriceToUse.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("DocumentIssueImportAutomaticPriceToUseFromEntity"), ((byte)ePriceToUse.FromEntity).ToString()));
        this.ddlPriceToUse.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("DocumentIssueImportAutomaticPriceToUseFromArticle"), ((byte)ePriceToUse.FromArticle).ToString()));

        HtmlImage loader = (HtmlImage)this.UpdateProgress1.FindControl("AjaxProgress");
        if(loader != null) {
          loader.Src = string.Format("{0}ajaxload2.gif", this.CurrentSession.Style.ImagesPath);
        }

        this.txtFromArticleCode.Focus();
      }

      // Help lists are registered on every request, not only on first load.
      this.RegisterTextboxHelp(this.txtFromArticleCode, this.wucHLFromArticleCode);
      this.RegisterTextboxHelp(this.txtToArticleCode, this.wucHLToArticleCode);
      this.RegisterTextboxHelp(this.txtFromFamilyCode, this.wucHelpListFromFamilyCode);
      this.RegisterTextboxHelp(this.txtToFamilyCode, this.wucHelpListToFamilyCode);
      this.RegisterTextboxHelp(this.txtFromSubFamilyCode, this.wucHelpListFromSubFamilyCode);
      this.RegisterTextboxHelp(this.txtToSubFamilyCode, this.wucHelpListToSubFamilyCode);
      this.RegisterTextboxHelp(this.txtFromSubSubFamilyCode, this.wucHelpListFromSubSubFamilyCode);
      this.RegisterTextboxHelp(this.txtToSubSubFamilyCode, this.wucHelpListToSubSubFamilyCode);

      this.OverrideFormKeyEscape(Window.GetCloseScript());
    }

    /// <summary>
    /// Remembers the current selection (or -1 when nothing is selected), rebuilds the list without
    /// the values in entitySelectionToIgnore, then tries to restore the selection through
    /// SetSafeDropdownValue. For example, if order 1 is BestPrice, order 2 offers Prefered and
    /// LastPurchase; if order 2 is then Prefered, order 3 offers only LastPurchase. With no ignore
    /// values, all three options are listed.
    /// </summary>
    private void FillEntitySelectionOptions(ref DropDownList ddl, params eEntitySelectionOrder[] entitySelectionToIgnore) {
      int selectedValue = -1;
      if(ddl.SelectedIndex >= 0) selectedValue = Convert.ToByte(ddl.SelectedValue);

      ddl.Items.Clear();
      if(entitySelectionToIgnore.Contains(eEntitySelectionOrder.Prefered) == false)
        ddl.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("DocumentIssueImportAutomaticEntitySelectionPrefered"), ((byte)eEntitySelectionOrder.Prefered).ToString()));
      if(entitySelectionToIgnore.Contains(eEntitySelectionOrder.BestPrice) == false)
        ddl.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("DocumentIssueImportAutomaticEntitySelectionBestPrice"), ((byte)eEntitySelectionOrder.BestPrice).ToString()));
      if(entitySelectionToIgnore.Contains(eEntitySelectionOrder.LastPurchase) == false)
        ddl.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("DocumentIssueImportAutomaticEntitySelectionLastPurchase"), ((byte)eEntitySelectionOrder.LastPurchase).ToString()));

      Global.SetSafeDropdownValue(ref ddl, selectedValue);
    }

    /// <summary>
    /// Copying From into To turns one typed family into a single-value range, which
    /// ChangedFamilyFilter requires before it opens the sub-family inputs.
    /// </summary>
    protected void txtFromFamilyCode_TextChanged(object sender, EventArgs e) {
      this.txtToFamilyCode.Text = this.txtFromFamilyCode.Text;
      this.ChangedFamilyFilter();
      this.txtToFamilyCode.Focus();
    }

    protected void txtToFamilyCode_TextChanged(object sender, EventArgs e) {
      this.ChangedFamilyFilter();
      if(this.txtFromSubFamilyCode.Enabled == true) this.txtToFamilyCode.Focus();
    }

    /// <summary>
    /// Finds a family only when From and To are equal and non-empty, comparing against FamilyCode
    /// as text. Otherwise the sub-family inputs are disabled. In both cases the sub-family and
    /// sub-sub-family texts are cleared, and the sub-sub-family inputs are disabled until
    /// ChangedSubFamilyFilter finds a sub-family.
    /// </summary>
    private void ChangedFamilyFilter() {
      DorneTia.Family filterFamily = null;
      if(this.txtFromFamilyCode.Text.Length > 0 && this.txtFromFamilyCode.Text == this.txtToFamilyCode.Text) {
        // When several families match, First takes the first one the query returns.
        IQueryable<DorneTia.Family> families = this.CompanyDatabase.Families.Where(f => f.FamilyCode.ToString() == this.txtFromFamilyCode.Text);
        if(families.Any()) filterFamily = families.First();
      }

      this.txtFromSubFamilyCode.Enabled = filterFamily != null;
      this.wucHelpListFromSubFamilyCode.Visible = filterFamily != null;
      this.txtToSubFamilyCode.Enabled = filterFamily != null;
      this.wucHelpListToSubFamilyCode.Visible = filterFamily != null;
      this.txtFromSubFamilyCode.Text = "";
      this.txtToSubFamilyCode.Text = "";

      this.txtFromSubSubFamilyCode.Text = "";
      this.txtToSubSubFamilyCode.Text = "";
      this.txtFromSubSubFamilyCode.Enabled = false;
      this.wucHelpListFromSubSubFamilyCode.Visible = false;
      this.txtToSubSubFamilyCode.Enabled = false;
      this.wucHelpListToSubSubFamilyCode.Visible = false;

      if(filterFamily != null) {
        // Both help lists are limited to sub-families of the chosen family ID, and the family
        // designation is used in their titles. The values are kept in session and then applied to
        // the controls.
        this.Session["ServiceZoneArticlesEdit.wucHelpListFromSubFamilyCode.CustomQuery"] = string.Format("FamilyID={0}", filterFamily.ID);
        this.Session["ServiceZoneArticlesEdit.wucHelpListFromSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ServiceZoneArticlesFilterSubFamilyCodeHelp", filterFamily.Designation);

        this.Session["ServiceZoneArticlesEdit.wucHelpListToSubFamilyCode.CustomQuery"] = string.Format("FamilyID={0}", filterFamily.ID);
        this.Session["ServiceZoneArticlesEdit.wucHelpListToSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ServiceZoneArticlesFilterSubFamilyCodeHelp", filterFamily.Designation);

        this.ApplySubFamilyFilter();
      }
    }

    /// <summary>
    /// Returns early when no query is stored; otherwise it expects all four From/To keys to be
    /// present, because ChangedFamilyFilter writes them together.
    /// </summary>
    private void ApplySubFamilyFilter() {
      if(this.Session["ServiceZoneArticlesEdit.wucHelpListFromSubFamilyCode.CustomQuery"] == null)
        return;

      this.wucHelpListFromSubFamilyCode.CustomQuery = this.Session["ServiceZoneArticlesEdit.wucHelpListFromSubFamilyCode.CustomQuery"].ToString();
      this.wucHelpListFromSubFamilyCode.TitleOrResourceID = this.Session["ServiceZoneArticlesEdit.wucHelpListFromSubFamilyCode.TitleOrResourceID"].ToString();
      this.wucHelpListFromSubFamilyCode.Update();

      this.wucHelpListToSubFamilyCode.CustomQuery = this.Session["ServiceZoneArticlesEdit.wucHelpListToSubFamilyCode.CustomQuery"].ToString();
      this.wucHelpListToSubFamilyCode.TitleOrResourceID = this.Session["ServiceZoneArticlesEdit.wucHelpListToSubFamilyCode.TitleOrResourceID"].ToString();
      this.wucHelpListToSubFamilyCode.Update();
    }

    protected void txtFromSubFamilyCode_TextChanged(object sender, EventArgs e) {
      this.txtToSubFamilyCode.Text = this.txtFromSubFamilyCode.Text;
      this.ChangedSubFamilyFilter();
      this.txtToSubFamilyCode.Focus();
    }

    protected void txtToSubFamilyCode_TextChanged(object sender, EventArgs e) {
      this.ChangedSubFamilyFilter();
      if(this.txtFromSubFamilyCode.Enabled == true) this.txtToFamilyCode.Focus();
    }

    /// <summary>
    /// Looks the family up again from the From family text, then matches the sub-family code only
    /// inside that family's ID. For example, family "3" with sub-family "1" finds sub-family code 1
    /// of family 3 and not code 1 of another family. If there is no family, or the sub-family range
    /// is not a single value, the sub-sub-family inputs are disabled and cleared.
    /// </summary>
    private void ChangedSubFamilyFilter() {
      DorneTia.Family filterFamily = null;
      DorneTia.SubFamily filterSubFamily = null;

      IQueryable<DorneTia.Family> families = this.CompanyDatabase.Families.Where(f => f.FamilyCode.ToString() == this.txtFromFamilyCode.Text);
      if(families.Any()) filterFamily = families.First();
      if(filterFamily != null) {
        if(this.txtFromSubFamilyCode.Text.Length > 0 && this.txtFromSubFamilyCode.Text == this.txtToSubFamilyCode.Text) {
          IQueryable<DorneTia.SubFamily> subFamilies = this.CompanyDatabase.SubFamilies.Where(sf => sf.Code.ToString() == this.txtFromSubFamilyCode.Text && sf.FamilyID == filterFamily.ID);
          if(subFamilies.Any()) filterSubFamily = subFamilies.First();
        }
      }


      this.txtFromSubSubFamilyCode.Enabled = filterSubFamily != null;
      this.wucHelpListFromSubSubFamilyCode.Visible = filterSubFamily != null;
      this.txtToSubSubFamilyCode.Enabled = filterSubFamily != null;
      this.wucHelpListToSubSubFamilyCode.Visible = filterSubFamily != null;
      this.txtFromSubSubFamilyCode.Text = "";
      this.txtToSubSubFamilyCode.Text = "";

      if(filterSubFamily != null) {
        // Limits the sub-sub-family help lists to the chosen sub-family. Their titles use both the
        // family and sub-family designations.
        this.Session["ServiceZoneArticlesEdit.wucHelpListFromSubSubFamilyCode.CustomQuery"] = string.Format("SubFamilyID={0}", filterSubFamily.ID);
        this.Session["ServiceZoneArticlesEdit.wucHelpListFromSubSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("PromotionArticlesFilterSubSubFamilyCodeHelp", filterFamily.Designation, filterSubFamily.Designation);

        this.Session["ServiceZoneArticlesEdit.wucHelpListToSubSubFamilyCode.CustomQuery"] = string.Format("SubFamilyID={0}", filterSubFamily.ID);
        this.Session["ServiceZoneArticlesEdit.wucHelpListToSubSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("PromotionArticlesFilterSubSubFamilyCodeHelp", filterFamily.Designation, filterSubFamily.Designation);
        
        this.ApplySubSubFamilyFilter();
      }
    }
    
    /// <summary>
    /// Same early return as ApplySubFamilyFilter, but for the sub-sub-family session keys that
    /// ChangedSubFamilyFilter writes.
    /// </summary>
    private void ApplySubSubFamilyFilter() {
      if(this.Session["ServiceZoneArticlesEdit.wucHelpListFromSubSubFamilyCode.CustomQuery"] == null)
        return;

      this.wucHelpListFromSubSubFamilyCode.CustomQuery = this.Session["ServiceZoneArticlesEdit.wucHelpListFromSubSubFamilyCode.CustomQuery"].ToString();
      this.wucHelpListFromSubSubFamilyCode.TitleOrResourceID = this.Session["ServiceZoneArticlesEdit.wucHelpListFromSubSubFamilyCode.TitleOrResourceID"].ToString();
      this.wucHelpListFromSubSubFamilyCode.Update();

      this.wucHelpListToSubSubFamilyCode.CustomQuery = this.Session["ServiceZoneArticlesEdit.wucHelpListToSubSubFamilyCode.CustomQuery"].ToString();
      this.wucHelpListToSubSubFamilyCode.TitleOrResourceID = this.Session["ServiceZoneArticlesEdit.wucHelpListToSubSubFamilyCode.TitleOrResourceID"].ToString();
      this.wucHelpListToSubSubFamilyCode.Update();
    }

    /// <summary>
    /// Nothing depends on the sub-sub-family level, so it only copies From into To and moves focus.
    /// </summary>
    protected void txtFromSubSubFamilyCode_TextChanged(object sender, EventArgs e) {
      this.txtToSubSubFamilyCode.Text = this.txtFromSubSubFamilyCode.Text;
      this.txtToSubSubFamilyCode.Focus();
    }

    /// <summary>
    /// Order 2 is rebuilt first, because order 3's ignore list reads order 2's selection, which the
    /// rebuild may have changed.
    /// </summary>
    protected void ddlEntitySelectionOrder1_SelectedIndexChanged(object sender, EventArgs e) {
      this.FillEntitySelectionOptions(ref ddlEntitySelectionOrder2, (eEntitySelectionOrder)Convert.ToByte(this.ddlEntitySelectionOrder1.SelectedValue));
      this.FillEntitySelectionOptions(ref ddlEntitySelectionOrder3, (eEntitySelectionOrder)Convert.ToByte(this.ddlEntitySelectionOrder1.SelectedValue), (eEntitySelectionOrder)Convert.ToByte(this.ddlEntitySelectionOrder2.SelectedValue));
    }

    /// <summary>
    /// Changing order 2 affects only order 3; order 1 stays as it is.
    /// </summary>
    protected void ddlEntitySelectionOrder2_SelectedIndexChanged(object sender, EventArgs e) {
      this.FillEntitySelectionOptions(ref ddlEntitySelectionOrder3, (eEntitySelectionOrder)Convert.ToByte(this.ddlEntitySelectionOrder1.SelectedValue), (eEntitySelectionOrder)Convert.ToByte(this.ddlEntitySelectionOrder2.SelectedValue));
    }

    protected void ddlEntitySelectionOrder3_SelectedIndexChanged(object sender, EventArgs e) {
    }


    /// <summary>
    /// Any command other than "Confirm" is ignored.
    /// </summary>
    private void wucButton_OnCommand(string command, string argument) {
      if(command == "Confirm") {
        this.ConfirmForm();
      }
    }

    /// <summary>
    /// Lists what the filtered stock-controlled articles need in the document's source warehouse
    /// to go from below their minimum up to their maximum (or minimum when no maximum is set),
    /// counting the pending orders as chosen. Each line gets the supplier found by the selection
    /// order and, when asked, that supplier's price. The list goes to session and the preview
    /// opens; the issuing window imports from it.
    /// </summary>
    private void ConfirmForm() {
      // Both values are parsed back from the byte strings written in Page_Load.
      eAccountCurrentOrders accountCurrentOrders = (eAccountCurrentOrders)Convert.ToByte(this.ddlAccountCurrentOrders.SelectedValue);
      ePriceToUse priceToUse = (ePriceToUse)Convert.ToByte(this.ddlPriceToUse.SelectedValue);
      // Lists with no selected item are skipped, so the array may hold fewer than three entries.
      // Its order is the priority used by GetArticleEntity.
      eEntitySelectionOrder[] entitySelectionOrder = new DropDownList[] { this.ddlEntitySelectionOrder1, this.ddlEntitySelectionOrder2, this.ddlEntitySelectionOrder3 }
        .Where(ddl => ddl.SelectedIndex >= 0).Select(ddl => (eEntitySelectionOrder)Convert.ToByte(ddl.SelectedValue)).ToArray();

      // Only stock rows of the document's source warehouse are considered.
      int warehouseID = this.DocumentHeader.SourceWarehouseID;
      // Starts from active articles whose stock control is anything other than No, then narrows
      // them by the typed code ranges.
      IQueryable<DorneTia.Article> articles = DocumentIssueImportStock.FilterArticles(this.CompanyDatabase.Articles.Where(a => a.IsActive && a.ShouldDoStockControl != (byte)eShouldDoStockControl.No),
        this.txtFromArticleCode.Text, this.txtToArticleCode.Text, this.txtFromFamilyCode.Text, this.txtToFamilyCode.Text, this.txtFromSubFamilyCode.Text, this.txtToSubFamilyCode.Text,
        this.txtFromSubSubFamilyCode.Text, this.txtToSubSubFamilyCode.Text, "", "");

      // The join keeps only stock rows whose article passed the filter.
      IQueryable<DorneTia.ArticleStock> stocks = from stock in this.CompanyDatabase.ArticleStocks
                                                 join article in articles on stock.ArticleID equals article.ID
                                                 where stock.WarehouseID == warehouseID
                                                 select stock;

      BusinessFunctions.BFDocument bfDocument = new BusinessFunctions.BFDocument(this.CompanyDatabase, this.generalConfiguration);
      BusinessFunctions.BFUnit bfUnit = new BusinessFunctions.BFUnit(this.CompanyDatabase);
      this.ImportArticles = new cImportArticles();
      // Running counter that numbers each kept line in turn: "0", "1" and so on.
      int uniqueID = 0;

      // Lines come out ordered by article code. ToList loads the rows before the loop makes its
      // per-row database calls.
      foreach(DorneTia.ArticleStock stock in stocks.OrderBy(s => s.Article.ArticleCode).ToList()) {
        double available = stock.Current;
        // Worked example: Current 10, OrderedFromCustomers 4, OrderedToSuppliers 3 with
        // YesFromBoth gives available 10 - 4 + 3 = 9. With No, available stays 10.
        if(accountCurrentOrders == eAccountCurrentOrders.YesFromCustomers || accountCurrentOrders == eAccountCurrentOrders.YesFromBoth) available -= stock.OrderedFromCustomers;
        if(accountCurrentOrders == eAccountCurrentOrders.YesFromSuppliers || accountCurrentOrders == eAccountCurrentOrders.YesFromBoth) available += stock.OrderedToSuppliers;

        // The target is Maximum when it is above Minimum, else Minimum. With available 9, Minimum
        // 12 and Maximum 20, quantity is 11; with Maximum 0 it is 3. Stock already at or above
        // Minimum is skipped.
        double quantity = (stock.Maximum > stock.Minimum ? stock.Maximum : stock.Minimum) - available;
        if(available >= stock.Minimum || quantity <= 0) continue;

        // The quantity is in the stock base, so it is divided by the unit's absolute value to
        // express it in the article's stock unit. For example, 12 with an absolute value of 6
        // gives 2.
        double unitAbsoluteValue = bfUnit.GetAbsoluteValueFromUnitID(stock.Article.StockUnitID);
        // Post-increment gives the first line ID "0".
        cImportArticle importArticle = new cImportArticle((uniqueID++).ToString());
        // Fills the detail from the article, with overrides for user, matrix, stock unit and the
        // computed quantity.
        bfDocument.SetDocumentDetailWithArticleInformation(this.CurrentSession.CompanyCertificationCountry, ref this.DocumentHeader, this.DocumentForeign.DocumentCurrency, ref importArticle.EditingDocumentDetail, stock.Article,
          new BusinessFunctions.BFDocument.cSetDocumentDetailOverwriteInformation() { UserAccountID = this.CurrentSession.UserAccount.ID, ArticleMatrix = stock.ArticleMatrix, UnitID = stock.Article.StockUnitID, UnitAbsoluteValue = unitAbsoluteValue, Quantity = quantity / unitAbsoluteValue });

        // Searches for a supplier in the selection order, given the document's entity. When none
        // is found, the line is still added, with a null Entity and no supplier price.
        int? entityID = bfDocument.GetArticleEntity(stock.ArticleID, this.DocumentHeader.EntityID, eEntityType.Supplier, entitySelectionOrder);
        if(entityID.HasValue) {
          // Single requires exactly one entity with that ID.
          importArticle.Entity = this.CompanyDatabase.Entities.Where(e => e.ID == entityID.Value).Single();
          // The last argument is true only when the price should come from the supplier.
          bfDocument.SetEntityInDocumentDetail(this.DocumentHeader, ref importArticle.EditingDocumentDetail, entityID.Value, priceToUse == ePriceToUse.FromEntity);
        }

        this.ImportArticles.List.Add(importArticle);
      }

      // When no stock row needs replenishment, a warning is shown, nothing is stored in session
      // and no window opens.
      if(!this.ImportArticles.List.Any()) {
        this.wucMessagePanel1.ShowMessage(WebUserControls.wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueImportAutomaticNoArticlesFromFilter"), false);
        return;
      }

      // Stored before the window opens, so the preview finds the list when it loads. The parent
      // window ID is passed in the query string.
      this.Session[SESSION_NAME_DOCUMENT_IMPORT_AUTOMATIC] = this.ImportArticles;
      this.Window.Open("DocumentIssueImportAutomaticPreview", "|DocumentIssueImportAutomaticPreview", string.Format("{0}DocumentIssueImportAutomaticPreview.aspx?DocumentsWindowID={1}", this.CurrentSession.Path.HTTP.MTransactions, this.Window.ParentID),
        DocumentIssue.WINDOW_SIZE_WIDTH, DocumentIssue.WINDOW_SIZE_HEIGHT, WebUserControls.cWindow.DefaultProperties | WebUserControls.cWindow.eWindowProperties.Dialog);
    }

  }
}
