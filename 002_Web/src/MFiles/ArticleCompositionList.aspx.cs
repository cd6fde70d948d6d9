/*
 * Edits an article's composition in an ASP.NET Web Forms window: its component articles,
 * production and dose settings, preparation texts and images. Two cArticleComponents objects live
 * in session: a committed copy that other windows can read, and a working copy that every handler
 * here changes. OnInit loads both before any other step, and Confirm copies the working copy back
 * over the committed one. Each request, UpdatePanels rebuilds the component table from the working
 * copy. It prices each line from the ArticlePrices table, sums a total and compares it with the
 * sale prices cached in Session["dicPrices"] to show profit. Toolbar buttons, row buttons and
 * message-box answers all feed into ListImageButtons or the lbConfirm handlers, which change the
 * working copy and redraw.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using DorneTia;
using Web.BusinessFunctions;
using Web.MTransactions;
using Web.WebUserControls;

#endregion

namespace Web.MFiles
{
   public partial class ArticleCompositionList : WebUIBasePage
   {
      /// <summary>
      /// Resolved once in OnInit from the configured local currency; it supplies the currency label
      /// and the decimal count used for every formatted value. Page_Load and all event handlers run
      /// after OnInit, so it is set before they use it.
      /// </summary>
      private Currency localCurrency;

      /// <summary>
      /// One component line of the composition. ID is its key in cArticleComponents.List,
      /// OriginalID is the ArticleComposition row it was loaded from (0 for lines added in this
      /// session), and Status records what has happened to it since loading.
      /// </summary>
      public class cArticleComponent
      {
         public int ID {
            get { return _id; }
            // Rebuilding the validator label keeps its control ID tied to the new key: setting ID
            // to 7 produces "lblValidator7". Add(cArticleComponent) reassigns IDs through this
            // setter, so the label follows the renumbering.
            set {
               _id = value;
               lblValidator = new Label();
               lblValidator.ID = "lblValidator" + _id.ToString();
               lblValidator.CssClass = "cValidators";
               lblValidator.Text = "*";
               lblValidator.Visible = false;
            }
         }
         /// <summary>
         /// Copied from ArticleComposition.ID when the line comes from the database;
         /// Add(cArticleComponent) resets it to 0 for new lines.
         /// </summary>
         public int OriginalID;
         public DorneTia.Article Article;
         public string UnitCode;
         public string UnitDesignation;
         public cEditingDocumentDetailComponent editingDocumentDetailComponent;
         public DorneTia.Unit Unit;
         public int? WarehouseID;
         public int? WarehouseCode;
         public Label lblValidator;
         /// <summary>
         /// Starts as Unchanged. Add(cArticleComponent) sets it to Inserted, the reorder methods
         /// move Unchanged to Updated, and DeleteFromID sets Deleted.
         /// </summary>
         public eObjectStatus Status;

         private int _id;

         /// <summary>
         /// Assigns _id directly instead of going through the ID setter, so the validator label is
         /// built here with the same ID, CSS class and hidden state that the setter would give it.
         /// </summary>
         public cArticleComponent(int UniqueID)
         {
            _id = UniqueID;
            OriginalID = 0;
            Article = null;
            UnitCode = "";
            UnitDesignation = "";
            editingDocumentDetailComponent = new cEditingDocumentDetailComponent();
            Unit = null;
            WarehouseID = null;
            WarehouseCode = null;
            lblValidator = new Label();
            lblValidator.ID = "lblValidator" + _id.ToString();
            lblValidator.CssClass = "cValidators";
            lblValidator.Text = "*";
            lblValidator.Visible = false;
            Status = eObjectStatus.Unchanged;
         }

         /// <summary>
         /// Deleted lines stay in the dictionary with this status; every listing, lookup,
         /// sort-order and pricing query in this page filters them out with !Deleted.
         /// </summary>
         public bool Deleted
         {
            get { return Status == eObjectStatus.Deleted; }
         }
      }

      /// <summary>
      /// Wraps the image entity with IsNew and IsDeleted flags so that images can be added and
      /// removed in session without writing to the database at once.
      /// </summary>
      public class cArticleCompositionImage : ArticleCompositionImage
      {
         public bool IsNew;
         public bool IsDeleted;

         public cArticleCompositionImage()
         {
         }

         /// <summary>
         /// Copies the entity's fields one by one into a new object. LoadArticleComponents uses it
         /// to wrap database rows, and CopyComposition uses it to duplicate images between the two
         /// session copies.
         /// </summary>
         public cArticleCompositionImage(ArticleCompositionImage ArticleCompositionImage, bool IsNew, bool IsDeleted)
         {
            this.ArticleID = ArticleCompositionImage.ArticleID;
            this.Filename = ArticleCompositionImage.Filename;
            this.ID = ArticleCompositionImage.ID;
            this.Picture = ArticleCompositionImage.Picture;
            this.SortOrder = ArticleCompositionImage.SortOrder;
            this.IsNew = IsNew;
            this.IsDeleted = IsDeleted;
         }

         /// <summary>
         /// Builds a fresh entity for the given article instead of attaching this object, so this
         /// object's own ID and ArticleID are not used. Each call submits at once; it returns true
         /// whenever SubmitChanges does not throw.
         /// </summary>
         public bool InsertIntoDatabase(DorneTiaDataContext CompanyDatabase, int articleID)
         {
            ArticleCompositionImage tmpArticleCompositionImage = new ArticleCompositionImage
            {
               ArticleID = articleID,
               Filename = this.Filename,
               Picture = this.Picture,
               SortOrder = this.SortOrder
            };
            CompanyDatabase.ArticleCompositionImages.InsertOnSubmit(tmpArticleCompositionImage);
            CompanyDatabase.SubmitChanges();
            return true;
         }

         /// <summary>
         /// Only images that already exist in the database (not new, positive ID) are looked up and
         /// removed. It returns false for new images and for IDs no longer found. Clones load their
         /// images with IsNew set, so this call never removes the source article's rows for them.
         /// </summary>
         public bool DeleteFromDatabase(DorneTiaDataContext CompanyDatabase)
         {
            if (!IsNew && this.ID > 0)
            {
               ArticleCompositionImage tmpArticleCompositionImage = CompanyDatabase.ArticleCompositionImages.Where(aci => aci.ID == this.ID).SingleOrDefault();
               if (tmpArticleCompositionImage != null)
               {
                  CompanyDatabase.ArticleCompositionImages.DeleteOnSubmit(tmpArticleCompositionImage);
                  CompanyDatabase.SubmitChanges();
                  return true;
               }
            }
            return false;
         }

      }

      /// <summary>
      /// Holds a whole composition: the component lines keyed by ID, the images, and the header
      /// fields that LoadArticleComponents reads from the Article row. The page keeps two
      /// instances, the committed and the working copy, and CopyComposition copies one into the
      /// other.
      /// </summary>
      public class cArticleComponents
      {
         /// <summary>
         /// Highest key seen so far. Add(cArticleComponent) hands out LastID + 1, so if lines were
         /// loaded with database IDs 12 and 15, the next new line gets 16 and cannot clash with a
         /// loaded key.
         /// </summary>
         public int LastID;

         public eArticleProductionType ArticleProductionType;
         public ePriceTypeOnComposition ArticleCompositionPriceType;
         public int MinimumDoses;
         public double CompositionDoses;
         public int? CompositionDosesUnitID;
         public int ConfectionTimeInSeconds;
         public string HowToPrepare;
         public string HowToServe;
         /// <summary>
         /// Set to true when the production type changes or a line is deleted, and carried across
         /// by CopyComposition.
         /// </summary>
         public bool Changed;

         public double MainArticleTotalQuantity;

         public cArticleComponents()
         {
         }

         /// <summary>
         /// Adds a new line: assigns the next free key, marks it as not coming from the database
         /// and as Inserted, and then stores it through the keyed overload.
         /// </summary>
         public int Add(cArticleComponent ArticleComponent)
         {
            LastID++;
            ArticleComponent.ID = LastID;
            ArticleComponent.OriginalID = 0;
            ArticleComponent.Status = eObjectStatus.Inserted;
            return Add(LastID, ArticleComponent);
         }

         /// <summary>
         /// Used directly when loading rows with their database IDs. Dictionary.Add throws if the
         /// key already exists. Raising LastID here keeps later new keys above every loaded one.
         /// </summary>
         public int Add(int ID, cArticleComponent ArticleComponent)
         {
            List.Add(ID, ArticleComponent);
            if (ID > LastID)
               LastID = ID;
            return ID;
         }

         /// <summary>
         /// Returns null when the key is absent; it also returns lines already marked Deleted.
         /// </summary>
         public cArticleComponent GetFromID(int ID)
         {
            cArticleComponent tmpArticleComponent = null;
            List.TryGetValue(ID, out tmpArticleComponent);
            return tmpArticleComponent;
         }

         /// <summary>
         /// Returns the first non-deleted line for that article in dictionary enumeration order,
         /// which is not the display SortOrder; returns null when none matches.
         /// </summary>
         public cArticleComponent GetFromArticleID(int ArticleID)
         {
            IEnumerable<cArticleComponent> matchingArticle = List.Values.Where(ac => ac.Article.ID == ArticleID && !ac.Deleted);
            if (matchingArticle.Any())
               return matchingArticle.First();

            return null;
         }

         /// <summary>
         /// Marks the line Deleted instead of removing it, then closes the gap it leaves in the
         /// sort order. With orders 0,1,2,3, deleting the line at 1 moves 2 to 1 and 3 to 2, giving
         /// 0,1,2. GetNextSortOrder and the move-up and move-down methods rely on orders staying
         /// contiguous like this.
         /// </summary>
         public bool DeleteFromID(int ID)
         {
            cArticleComponent tmpArticleComponent = GetFromID(ID);
            if (tmpArticleComponent != null)
            {
               tmpArticleComponent.Status = eObjectStatus.Deleted;

               foreach (cArticleComponent otmpArticleComponent in List.Values.Where(tmp => !tmp.Deleted && tmp.editingDocumentDetailComponent.SortOrder > tmpArticleComponent.editingDocumentDetailComponent.SortOrder).OrderBy(tmp => tmp.editingDocumentDetailComponent.SortOrder))
                  otmpArticleComponent.editingDocumentDetailComponent.SortOrder--;

               return true;
            }
            return false;
         }

         /// <summary>
         /// Returns one past the highest SortOrder among non-deleted lines, or 0 when there are
         /// none. For orders 0,1,2 the result is 3.
         /// </summary>
         public int GetNextSortOrder()
         {
            IOrderedEnumerable<cArticleComponent> tmpAux = List.Values.Where(tmp => !tmp.Deleted).OrderByDescending(tmp => tmp.editingDocumentDetailComponent.SortOrder);
            if (tmpAux.Any())
               return tmpAux.First().editingDocumentDetailComponent.SortOrder + 1;
            else
               return 0;
         }

         /// <summary>
         /// Swaps the line with the non-deleted neighbour whose SortOrder is one lower. For A at 2
         /// and B at 1, B becomes 2 and A becomes 1. Nothing happens at order 0 or when no
         /// neighbour matches. Only lines still Unchanged become Updated, so an Inserted line keeps
         /// its Inserted status.
         /// </summary>
         public void ShowOrderUpFromID(int ID)
         {
            cArticleComponent artcomponent = GetFromID(ID);
            if (artcomponent != null)
            {
               if (artcomponent.editingDocumentDetailComponent.SortOrder > 0)
               {
                  IEnumerable<cArticleComponent> component = List.Values.Where(tmp => !tmp.Deleted && tmp.editingDocumentDetailComponent.SortOrder == artcomponent.editingDocumentDetailComponent.SortOrder - 1);
                  if (component.Any())
                  {
                     cArticleComponent tmp = component.First();
                     tmp.editingDocumentDetailComponent.SortOrder++;
                     if (tmp.Status == eObjectStatus.Unchanged)
                        tmp.Status = eObjectStatus.Updated;
                     artcomponent.editingDocumentDetailComponent.SortOrder--;
                     if (artcomponent.Status == eObjectStatus.Unchanged)
                        artcomponent.Status = eObjectStatus.Updated;
                  }
               }
            }
         }

         /// <summary>
         /// Mirror of ShowOrderUpFromID. The upper bound GetNextSortOrder() - 1 is the current last
         /// position, so with orders 0..3 a line at 3 stays where it is, while a line at 2 swaps
         /// with the line at 3.
         /// </summary>
         public void ShowOrderDownFromID(int ID)
         {
            cArticleComponent artcomponent = GetFromID(ID);
            if (artcomponent != null)
            {
               if (artcomponent.editingDocumentDetailComponent.SortOrder < GetNextSortOrder() - 1)
               {
                  IEnumerable<cArticleComponent> component = List.Values.Where(tmp => !tmp.Deleted && tmp.editingDocumentDetailComponent.SortOrder == artcomponent.editingDocumentDetailComponent.SortOrder + 1);
                  if (component.Any())
                  {
                     cArticleComponent tmp = component.First();
                     tmp.editingDocumentDetailComponent.SortOrder--;
                     if (tmp.Status == eObjectStatus.Unchanged)
                        tmp.Status = eObjectStatus.Updated;
                     artcomponent.editingDocumentDetailComponent.SortOrder++;
                     if (artcomponent.Status == eObjectStatus.Unchanged)
                        artcomponent.Status = eObjectStatus.Updated;
                  }
               }
            }
         }

         /// <summary>
         /// Keyed by component ID. Enumeration order is unrelated to SortOrder, which is why every
         /// display path sorts explicitly.
         /// </summary>
         public Dictionary<int, cArticleComponent> List = new Dictionary<int, cArticleComponent>();
         /// <summary>
         /// Images are never removed from this list in the page; removal only sets IsDeleted, and
         /// ShowImages skips those.
         /// </summary>
         public List<cArticleCompositionImage> Images = new List<cArticleCompositionImage>();
      }

      /// <summary>
      /// Key of the committed composition. Confirm writes into the object stored under it.
      /// </summary>
      public static string SESSION_NAME_ARTICLECOMPOSITION = "dicArticleComposition";
      /// <summary>
      /// Key of the working copy that every handler in this window edits.
      /// </summary>
      public static string SESSION_NAME_ARTICLE_TEMPORARY_COMPOSITION = "dicArticleTemporaryComposition";
      /// <summary>
      /// Holds the component ID between the delete click and the later postback that carries the
      /// user's answer to the confirmation box.
      /// </summary>
      public static string SESSION_NAME_ARTICLECOMPOSITION_ID_TO_REMOVE = "ArticleCompositionIDToRemove";
      /// <summary>
      /// Receives the recalculated total text when the user accepts a price correction; the
      /// ArticleEdit window is then told to run CompositionPriceChange().
      /// </summary>
      public static string SESSION_NAME_ARTICLECOMPOSITION_NEWPRICE = "ArticleCompositionNewPrice";
      /// <summary>
      /// LoadArticleComponents replaces both fields with the instances stored in session. Handlers
      /// then change those objects in place and never assign them back to Session.
      /// </summary>
      public cArticleComponents ArticleComponents = new cArticleComponents();
      public cArticleComponents TemporaryArticleComponents = new cArticleComponents();

      public override string PageOptionID { get { return "fileArticles"; } }

      /// <summary>
      /// Wires the toolbar buttons on every request, before postback events fire. The cancel button
      /// is left out because it closes the window with client script. Components load here so that
      /// Page_Load and every event handler see the session copies.
      /// </summary>
      protected override void OnInit(EventArgs e)
      {
         base.OnInit(e);
         this.wucButtonPrintTechnicalFile.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);
         this.wucButtonAllergenics.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);
         this.wucButtonAddImages.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);
         this.wucButtonRemoveSelected.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);
         this.wucButtonConfirm.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);
         this.wucButtonInsert.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);

         // Initial height of the profit panel, based on the terminal's visual interface.
         // UpdatePanels may later shrink it to the number of price rows actually shown.
         panelProfit.Style["height"] = GetProfitPanelHeight(CurrentSession.TerminalConfiguration.VisualInterface ).ToString() + "px";

         LoadArticleComponents();
         localCurrency = new BFCurrency(CompanyDatabase).GetCurrencyInfo(this.generalConfiguration.LocalCurrencyID);
         ArticleCompositionListCurrencyDesignation.Text = localCurrency.Designation;

         // Emits a client function UpdatePanels() that posts back with ddlArticleProductionType as
         // the event target. Any such postback reruns Page_Load, which rebuilds the list and
         // images from session.
         string tmpAux = string.
             Format("function UpdatePanels()\n" +
                        "{{\n " +
                        "{0};\n" +
                     "}}\n",
                     this.Page.ClientScript.GetPostBackEventReference(ddlArticleProductionType, ""));
         this.Page.ClientScript.RegisterStartupScript(this.GetType(), "JSUpdatePanels ", tmpAux, true);
         AddCSS( CurrentSession.Style.FileList );
      }

      /// <summary>
      /// Tabs are added on every request, postbacks included. Their IDs are the eMainTab values
      /// cast to byte, and the food-and-beverage tab appears only with that license option.
      /// </summary>
      protected void Page_Load(object sender, EventArgs e)
      {
         List<wucTabView.cTab> tabs = new List<wucTabView.cTab>();
         tabs.Add(new wucTabView.cTab("|ArticleCompositionListTabQuantities", (byte)eMainTab.Quantities));
         if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.FoodAndBeverage))
         {
            tabs.Add(new wucTabView.cTab("|ArticleCompositionListTabFoodAndBeverage", (byte)eMainTab.FoodAndBeverage));
         }
         wucTVMain.multiview = MVMain;
         wucTVMain.AddTabs(tabs.ToArray());
         // Button setup, dropdown filling and form binding happen only on the first request; on
         // postbacks the controls keep their view state.
         if (!this.IsPostBack)
         {
            this.wucButtonPrintTechnicalFile.InitButton("PrintTechnicalFile", "", Web.WebUserControls.wucButton.eType.Orange, Web.WebUserControls.wucButton.eState.Enable);
            this.wucButtonAllergenics.InitButton("Allergenics", "", Web.WebUserControls.wucButton.eType.Orange, Web.WebUserControls.wucButton.eState.Enable);
            this.wucButtonAddImages.InitButton("CompositionAddImages", "", Web.WebUserControls.wucButton.eType.Orange, Web.WebUserControls.wucButton.eState.Enable);
            this.wucButtonRemoveSelected.InitButton("CompositionRemoveSelectedImages", "", Web.WebUserControls.wucButton.eType.Orange, Web.WebUserControls.wucButton.eState.Enable);
            this.wucButtonCancel.InitButton("Exit", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
            this.wucButtonConfirm.InitButton("Confirm", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
            this.wucButtonInsert.InitButton("Insert", "", Web.WebUserControls.wucButton.eType.Orange, Web.WebUserControls.wucButton.eState.Enable);

            wucButtonCancel.OnClick = Window.GetCloseScript();

            // Users who cannot edit lose Insert and Confirm; the same check hides the reorder and
            // delete buttons in each row.
            if (!this.PageOptionAccess.CanEdit)
            {
               this.wucButtonInsert.Visible = false;
               this.wucButtonConfirm.Visible = false;
               this.wucButtonCancel.Text = Resource.GetString("Exit");
            }

            this.wucButtonAllergenics.Visible = this.CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.Labels);

            // The sale price types come first, limited to the visible sale prices, followed by
            // four cost and average types. Each item value is the byte value of the enum, which is
            // what the SelectedIndexChanged handler converts back.
            this.FillWithPriceTypes<ePriceTypeOnComposition>(generalConfiguration.VisibleSalePrices, ref ddlArticleCompositionPriceType, "SalesPrice{0}", "PriceTypeOnCompositionSalesPrice{0}");
            this.ddlArticleCompositionPriceType.Items.Add(new ListItem(
                                            Resource.GetString("PriceTypeOnCompositionAverageCostPrice"),
                                            ((byte)ePriceTypeOnComposition.AverageCostPrice).ToString()));
            this.ddlArticleCompositionPriceType.Items.Add(new ListItem(
                                            Resource.GetString("PriceTypeOnCompositionAverageSalePrice"),
                                            ((byte)ePriceTypeOnComposition.AverageSalePrice).ToString()));
            this.ddlArticleCompositionPriceType.Items.Add(new ListItem(
                                            Resource.GetString("PriceTypeOnCompositionGrossCostPrice"),
                                            ((byte)ePriceTypeOnComposition.GrossCostPrice).ToString()));
            this.ddlArticleCompositionPriceType.Items.Add(new ListItem(
                                            Resource.GetString("PriceTypeOnCompositionNetCostPrice"),
                                            ((byte)ePriceTypeOnComposition.NetCostPrice).ToString()));

            ddlArticleProductionType.Items.Add(new ListItem(
                                            Resource.GetString("CompositionDefaultStockTypeOnline"),
                                            ((byte)eArticleProductionType.Online).ToString()));
            ddlArticleProductionType.Items.Add(new ListItem(Resource.GetString("CompositionDefaultStockTypeFabrication"),
                                            ((byte)eArticleProductionType.Fabrication).ToString()));

            // Convert.ToByte returns 0 when UnitType is missing from the query string and throws
            // if it is not a byte value.
            int unitType = Convert.ToByte(Request.QueryString["UnitType"]);
            // Inactive units stay selectable when they are the composition's current dose unit, so
            // an existing choice can still be bound. When no unit is set, every unit of the type
            // is listed, inactive ones included.
            foreach (DorneTia.Unit unit in CompanyDatabase.Units.Where(u => u.UnitType == unitType &&
                                                         (u.IsActive || TemporaryArticleComponents.CompositionDosesUnitID == null || u.ID == TemporaryArticleComponents.CompositionDosesUnitID)).
                                                         OrderBy(u => u.UnitCode))
            {
               ddlCompositionDosesUnit.Items.Add(new ListItem(string.Format("{0} - {1}", unit.UnitCode, unit.Designation),
                                                              unit.ID.ToString()));
            }

            // Confection time is chosen as hours (0 to 50), minutes and seconds (0 to 59). Confirm
            // turns them back into seconds: 1 h 2 min 3 s gives 3723.
            for (int h = 0; (h <= 50); h++)
            {
               ddlConfectionTimeHours.Items.Add(new ListItem(h.ToString(), h.ToString()));
            }
            for (int m = 0; (m <= 59); m++)
            {
               ddlConfectionTimeMinutes.Items.Add(new ListItem(m.ToString(), m.ToString()));
            }
            for (int s = 0; (s <= 59); s++)
            {
               ddlConfectionTimeSeconds.Items.Add(new ListItem(s.ToString(), s.ToString()));
            }

            // Must run after the dropdowns are filled, because it selects values inside them.
            BindForm();

            // GetWindowHeight adds the sale price panel height to 405. The text areas shrink by
            // half of any shortfall below 515, using integer division: for winHeight 475 they get
            // 100 - 40/2 = 80 pixels, and at 515 they get 100.
            int winHeight = GetWindowHeight(CurrentSession.TerminalConfiguration.VisualInterface, this.generalConfiguration);
            DIVTabStripContent.Style.Add("height", (winHeight - 80).ToString() + "px");
            txtHowToPrepare.Height = new System.Web.UI.WebControls.Unit(100 - (515 - winHeight) / 2, System.Web.UI.WebControls.UnitType.Pixel);
            txtHowToServe.Height = new System.Web.UI.WebControls.Unit(100 - (515 - winHeight) / 2, System.Web.UI.WebControls.UnitType.Pixel); ;
         }
         // Runs on every request. The row buttons are created dynamically, so they must exist
         // again on each postback before their Command events can be raised. ListImageButtons
         // redraws afterwards to show any change.
         UpdatePanels();
         ShowImages();

         // With the food-and-beverage license the two profit columns are relabelled; UpdatePanels
         // swaps the ShowProfit arguments to match.
         if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.FoodAndBeverage))
         {
            lblArticleCompositionTotal.Text = Resource.GetString("ArticleCompositionTotalFoodCost");
            lblColumn1.Text = Resource.GetString("ArticleCompositionUnitaryContributionMargin");
            lblColumn2.Text = Resource.GetString("ArticleCompositionCostRatioPercentage");

            TDProfitTableLabel.Visible = false;
            TDProfitTable.Attributes.Add("colspan", "2");
         }

         OverrideFormKeyEscape(Window.GetCloseScript());
      }

      /// <summary>
      /// Copies the working copy's header fields into the form controls. Confirm and
      /// PrintTechnicalFile read them back the other way.
      /// </summary>
      private void BindForm()
      {
         Global.SetSafeDropdownValue(ref ddlArticleProductionType, (int)TemporaryArticleComponents.ArticleProductionType);
         Global.SetSafeDropdownValue(ref ddlArticleCompositionPriceType, (int)TemporaryArticleComponents.ArticleCompositionPriceType);
         // Splits the stored seconds for the three dropdowns: 3723 gives (int)TotalHours 1,
         // Minutes 2 and Seconds 3.
         TimeSpan ts = new TimeSpan(0, 0, TemporaryArticleComponents.ConfectionTimeInSeconds);
         this.txtMinimumDoses.Text = TemporaryArticleComponents.MinimumDoses.ToString();
         this.txtCompositionDoses.Text = TemporaryArticleComponents.CompositionDoses.ToString(Global.GetValueStringFormat(generalConfiguration.QuantityNumberOfDecimals, false));
         Web.Global.SetSafeDropdownValue(ref ddlCompositionDosesUnit, TemporaryArticleComponents.CompositionDosesUnitID);
         Global.SetSafeDropdownValue(ref ddlConfectionTimeHours, (int)ts.TotalHours);
         Global.SetSafeDropdownValue(ref ddlConfectionTimeMinutes, ts.Minutes);
         Global.SetSafeDropdownValue(ref ddlConfectionTimeSeconds, ts.Seconds);
         this.txtHowToPrepare.Text = TemporaryArticleComponents.HowToPrepare;
         this.txtHowToServe.Text = TemporaryArticleComponents.HowToServe;
         SetFocus(ddlArticleProductionType);
      }

      /// <summary>
      /// Loads the composition kept in session by the article edit page (SESSION_NAME_ARTICLECOMPOSITION).
      /// The first time it is read from the stored components, images and production settings of
      /// the article (the source article for a clone) and kept in session. The working copy this
      /// window edits (SESSION_NAME_ARTICLE_TEMPORARY_COMPOSITION) starts as a copy of it.
      /// </summary>
      private void LoadArticleComponents()
      {
         // On later requests the session object is reused as it is, with any changes already made
         // to it.
         if (Session[SESSION_NAME_ARTICLECOMPOSITION] != null)
         {
            ArticleComponents = (cArticleComponents)Session[SESSION_NAME_ARTICLECOMPOSITION];
         }
         else
         {
            ArticleComponents = new cArticleComponents();
            // The price type always starts from the configured cost calculation type, even when no
            // article is loaded.
            ArticleComponents.ArticleCompositionPriceType = (ePriceTypeOnComposition)generalConfiguration.CompositionPriceCostCalculationType;

            // Without a PageOperationID the composition starts empty, with only the price type
            // set.
            if (PageOperationID.HasValue)
            {
               // If the article row is missing, the header fields keep their defaults, but
               // compositions and images are still queried by the same ID.
               Article article = CompanyDatabase.Articles.SingleOrDefault(a => a.ID == PageOperationID.Value);
               if (article != null)
               {
                  ArticleComponents.ArticleProductionType = (eArticleProductionType)article.ProductionType;
                  ArticleComponents.MinimumDoses = article.MinimumDoses;
                  ArticleComponents.CompositionDoses = article.CompositionDoses.GetValueOrDefault();
                  ArticleComponents.CompositionDosesUnitID = article.CompositionDosesUnitID;
                  ArticleComponents.ConfectionTimeInSeconds = article.ConfectionTimeInSeconds;
                  ArticleComponents.HowToPrepare = article.HowToPrepare;
                  ArticleComponents.HowToServe = article.HowToServe;
               }

               // Loaded lines use their database ID both as dictionary key and as OriginalID, and
               // keep the Unchanged status set by the constructor.
               foreach (ArticleComposition articleComposition in CompanyDatabase.ArticleCompositions.Where(ac => ac.ArticleID == PageOperationID.Value).OrderBy(ac => ac.SortOrder).ToList())
               {
                  cArticleComponent articleComponent = new cArticleComponent(articleComposition.ID);
                  articleComponent.OriginalID = articleComposition.ID;
                  articleComponent.Article = articleComposition.Article1;
                  articleComponent.editingDocumentDetailComponent.SortOrder = articleComposition.SortOrder;
                  articleComponent.editingDocumentDetailComponent.Quantity = articleComposition.Quantity;
                  articleComponent.editingDocumentDetailComponent.QuantityX = articleComposition.QuantityX;
                  articleComponent.editingDocumentDetailComponent.QuantityY = articleComposition.QuantityY;
                  articleComponent.editingDocumentDetailComponent.QuantityZ = articleComposition.QuantityZ;
                  articleComponent.editingDocumentDetailComponent.Print = articleComposition.Print;
                  // A composition row without a unit leaves UnitCode and UnitDesignation empty and
                  // the unit fields of the detail object at their defaults.
                  if (articleComposition.Unit != null)
                  {
                     articleComponent.Unit = articleComposition.Unit;
                     articleComponent.UnitCode = articleComposition.Unit.UnitCode;
                     articleComponent.UnitDesignation = articleComposition.Unit.Designation;
                     articleComponent.editingDocumentDetailComponent.UnitID = articleComposition.Unit.ID;
                     articleComponent.editingDocumentDetailComponent.UnitAbsoluteValue = articleComposition.Unit.AbsoluteValue;
                  }
                  if (articleComposition.Warehouse != null)
                  {
                     articleComponent.WarehouseID = articleComposition.Warehouse.ID;
                     articleComponent.WarehouseCode = articleComposition.Warehouse.WarehouseCode;
                  }
                  // The keyed overload keeps the database ID and raises LastID, so new lines added
                  // later get higher keys.
                  ArticleComponents.Add(articleComposition.ID, articleComponent);
               }

               foreach (ArticleCompositionImage image in CompanyDatabase.ArticleCompositionImages.Where(aci => aci.ArticleID == PageOperationID.Value).OrderBy(aci => aci.SortOrder).ToList())
               {
                  // When cloning, images are flagged new, so DeleteFromDatabase will not touch the
                  // source article's rows through them.
                  ArticleComponents.Images.Add(new cArticleCompositionImage(image, PageOperation == ePageOperation.Clone, false));
               }
            }

            Session[SESSION_NAME_ARTICLECOMPOSITION] = ArticleComponents;
         }

         // The working copy survives across postbacks of this window; it is created from the
         // committed copy only when absent.
         if (Session[SESSION_NAME_ARTICLE_TEMPORARY_COMPOSITION] != null)
         {
            TemporaryArticleComponents = (cArticleComponents)Session[SESSION_NAME_ARTICLE_TEMPORARY_COMPOSITION];
         }
         else
         {
            TemporaryArticleComponents = new cArticleComponents();
            CopyComposition(ArticleComponents, TemporaryArticleComponents);
            Session[SESSION_NAME_ARTICLE_TEMPORARY_COMPOSITION] = TemporaryArticleComponents;
         }
      }

      /// <summary>
      /// Copies header fields, lines and images into new objects, so later edits to one copy do not
      /// change the other. Article entities are shared by reference, and only the listed detail
      /// fields are carried over. Dictionary keys are kept, so IDs and LastID match in both copies.
      /// It runs in both directions: committed to working when editing starts, and working to
      /// committed on Confirm.
      /// </summary>
      private void CopyComposition(cArticleComponents Source, cArticleComponents Destination)
      {
         Destination.List.Clear();
         Destination.LastID = Source.LastID;
         Destination.ArticleProductionType = Source.ArticleProductionType;
         Destination.ArticleCompositionPriceType = Source.ArticleCompositionPriceType;
         Destination.MinimumDoses = Source.MinimumDoses;
         Destination.CompositionDoses = Source.CompositionDoses;
         Destination.CompositionDosesUnitID = Source.CompositionDosesUnitID;
         Destination.ConfectionTimeInSeconds = Source.ConfectionTimeInSeconds;
         Destination.HowToPrepare = Source.HowToPrepare;
         Destination.HowToServe = Source.HowToServe;
         Destination.Changed = Source.Changed;
         foreach (int key in Source.List.Keys)
         {
            cArticleComponent tmpArticleComponent = Source.List[key];
            // The object initializer runs after the constructor, so the new validator label is
            // built from the copied ID and the fields below then overwrite the constructor's
            // defaults.
            Destination.List.Add(key, new cArticleComponent(tmpArticleComponent.ID) { OriginalID = tmpArticleComponent.OriginalID, 
                                                                                      Article = tmpArticleComponent.Article,
                                                                                      editingDocumentDetailComponent = new cEditingDocumentDetailComponent
                                                                                      {
                                                                                         SortOrder = tmpArticleComponent.editingDocumentDetailComponent.SortOrder,
                                                                                         UnitID = tmpArticleComponent.editingDocumentDetailComponent.UnitID,
                                                                                         UnitAbsoluteValue = tmpArticleComponent.editingDocumentDetailComponent.UnitAbsoluteValue,
                                                                                         Quantity = tmpArticleComponent.editingDocumentDetailComponent.Quantity,
                                                                                         QuantityX = tmpArticleComponent.editingDocumentDetailComponent.QuantityX,
                                                                                         QuantityY = tmpArticleComponent.editingDocumentDetailComponent.QuantityY,
                                                                                         QuantityZ = tmpArticleComponent.editingDocumentDetailComponent.QuantityZ,
                                                                                         ParentTotalQuantity = tmpArticleComponent.editingDocumentDetailComponent.ParentTotalQuantity,
                                                                                         Print = tmpArticleComponent.editingDocumentDetailComponent.Print,
                                                                                         UnitaryPriceWithoutTaxes = tmpArticleComponent.editingDocumentDetailComponent.UnitaryPriceWithoutTaxes,
                                                                                         TotalWithoutTaxes = tmpArticleComponent.editingDocumentDetailComponent.TotalWithoutTaxes
                                                                                      },
                                                                                      UnitCode = tmpArticleComponent.UnitCode,
                                                                                      UnitDesignation = tmpArticleComponent.UnitDesignation,
                                                                                      WarehouseID = tmpArticleComponent.WarehouseID,
                                                                                      WarehouseCode = tmpArticleComponent.WarehouseCode,
                                                                                      Status = tmpArticleComponent.Status });
         }
         // Images are re-created with their IsNew and IsDeleted flags, so an image removal is
         // carried over only through Confirm.
         Destination.Images.Clear();
         foreach (cArticleCompositionImage tmpImage in Source.Images)
         {
            Destination.Images.Add(new cArticleCompositionImage(tmpImage, tmpImage.IsNew, tmpImage.IsDeleted));
         }
      }

      /// <summary>
      /// Changing the production type marks the composition as changed, unlike a change of the
      /// display price type below.
      /// </summary>
      protected void ddlArticleProductionType_SelectedIndexChanged(object sender, EventArgs e)
      {
         TemporaryArticleComponents.ArticleProductionType = (eArticleProductionType)Convert.ToByte(ddlArticleProductionType.SelectedValue);
         TemporaryArticleComponents.Changed = true;
         UpdatePanels();
      }

      /// <summary>
      /// Only changes which price each line is valued at for display; Changed is left as it was.
      /// </summary>
      protected void ddlArticleCompositionPriceType_SelectedIndexChanged(object sender, EventArgs e)
      {
         TemporaryArticleComponents.ArticleCompositionPriceType = (ePriceTypeOnComposition)Convert.ToByte(ddlArticleCompositionPriceType.SelectedValue);
         UpdatePanels();
      }

      /// <summary>
      /// Sums price × quantity × unit absolute value over non-deleted lines, rounding each line
      /// total to the currency's article decimals. With price 2.50, quantity 3 and absolute value
      /// 0.5 a line adds 3.75. UpdatePanels instead rounds the unit price before multiplying by
      /// quantity. Confirm compares this value with the cached cost prices.
      /// </summary>
      private decimal GetComponentsValue()
      {
         decimal tmpAux, tmpPriceValue;
         tmpAux = default(decimal);
         BFCalculation bfCalculation = new BFCalculation(CompanyDatabase, this.generalConfiguration);
         Currency tmpLocalCurrency = new BFCurrency(CompanyDatabase).GetCurrencyInfo(this.generalConfiguration.LocalCurrencyID);
         foreach (cArticleComponent info in TemporaryArticleComponents.List.Values.Where(ac => !ac.Deleted))
         {
            tmpPriceValue = GetArticlePriceValue(info.Article.ID, TemporaryArticleComponents.ArticleCompositionPriceType);
            tmpPriceValue *= (decimal)info.editingDocumentDetailComponent.Quantity;
            tmpPriceValue *= (decimal)info.editingDocumentDetailComponent.UnitAbsoluteValue;
            tmpAux += bfCalculation.Round(tmpPriceValue, tmpLocalCurrency.ArticleDecimals);
         }
         return tmpAux;
      }

      /// <summary>
      /// Clears the table and rebuilds one row per non-deleted line in SortOrder, with alternating
      /// row styles. It fills the total field, and if sale prices for the local currency are cached
      /// in session, it fills the profit rows too.
      /// </summary>
      private void UpdatePanels()
      {
         BFCalculation bfCalculation = new BFCalculation(CompanyDatabase, this.generalConfiguration);
         Currency tmpLocalCurrency = new BFCurrency(CompanyDatabase).GetCurrencyInfo(this.generalConfiguration.LocalCurrencyID);

         decimal tmpTotal = default(decimal);
         decimal tmpPriceValue;
         bool tmpStyle = true;
         TABLEArticleCompositionList.Rows.Clear();
         //----//
         foreach (cArticleComponent info in TemporaryArticleComponents.List.Values.Where(ac => !ac.Deleted).OrderBy(ac => ac.editingDocumentDetailComponent.SortOrder))
         {
            //---- INFOARTIGO ----//
            tmpPriceValue = default(decimal);
            if (info != null)
            {
               tmpPriceValue = GetArticlePriceValue(info.Article.ID, TemporaryArticleComponents.ArticleCompositionPriceType);
            }
            // The unit price shown is the article price scaled by the unit's absolute value and
            // rounded. The line total is that rounded unit price times the quantity. Price 4.00
            // with absolute value 0.25 shows 1.00, and quantity 3 gives 3.00.
            tmpPriceValue *= (decimal)info.editingDocumentDetailComponent.UnitAbsoluteValue;
            tmpPriceValue = bfCalculation.Round(tmpPriceValue, tmpLocalCurrency.ArticleDecimals);
            //----//
            HtmlTableRow tmpTableRow = new HtmlTableRow();
            tmpTableRow.Attributes["onmouseover"] = "this.className='FileListHighLightRow';";
            if (tmpStyle)
            {
               tmpTableRow.Attributes["class"] = "FileListRow";
               tmpTableRow.Attributes["onmouseout"] = "this.className='FileListRow';";
            }
            else
            {
               tmpTableRow.Attributes["class"] = "FileListAlternateRow";
               tmpTableRow.Attributes["onmouseout"] = "this.className='FileListAlternateRow';";
            }
            // Flips after each row so that consecutive rows alternate between the two CSS classes.
            tmpStyle = !tmpStyle;
            //----//
            HtmlTableCell tmpTableCell = new HtmlTableCell();
            tmpTableCell.Attributes.Add("class", "cArticleCompositionCodeCell");
            Label tmpLabel = new Label();
            tmpLabel.CssClass = "spanStyle";
            tmpLabel.Text = info.Article.ArticleCode;
            tmpTableCell.Controls.Add(tmpLabel);
            tmpTableRow.Cells.Add(tmpTableCell);
            //----//
            tmpTableCell = new HtmlTableCell();
            tmpTableCell.Attributes.Add("class", "cArticleCompositionDesignationCell");
            tmpLabel = new Label();
            tmpLabel.CssClass = "spanStyle cArticleCompositionDesignationLabel";
            tmpLabel.Text = info.Article.Designation;
            tmpTableCell.Controls.Add(tmpLabel);
            tmpTableRow.Cells.Add(tmpTableCell);
            //----//
            tmpTableCell = new HtmlTableCell();
            tmpTableCell.Attributes.Add("class", "cArticleCompositionUnitCell");
            tmpLabel = new Label();
            tmpLabel.CssClass = "spanStyle";
            tmpLabel.Text = info.UnitCode;
            tmpLabel.ToolTip = string.Format("{0} - {1}", info.UnitCode, info.UnitDesignation);
            tmpTableCell.Controls.Add(tmpLabel);
            tmpTableRow.Cells.Add(tmpTableCell);
            //----//
            tmpTableCell = new HtmlTableCell();
            tmpTableCell.Attributes.Add("class", "cArticleCompositionUnitaryPriceCell");
            tmpLabel = new Label();
            tmpLabel.Text = tmpPriceValue.ToString(Global.GetValueStringFormat(localCurrency.ArticleDecimals));
            tmpLabel.CssClass = "spanStyle";
            tmpTableCell.Controls.Add(tmpLabel);
            tmpTableRow.Cells.Add(tmpTableCell);
            //----//
            tmpTableCell = new HtmlTableCell();
            tmpTableCell.Attributes.Add("class", "cArticleCompositionQuantityCell");
            tmpLabel = new Label();
            tmpLabel.Text = info.editingDocumentDetailComponent.Quantity.ToString(Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));
            tmpLabel.CssClass = "spanStyle";
            tmpTableCell.Controls.Add(tmpLabel);
            tmpTableRow.Cells.Add(tmpTableCell);
            //----//
            tmpTableCell = new HtmlTableCell();
            tmpTableCell.Attributes.Add("class", "cArticleCompositionTotalValueCell");
            tmpLabel = new Label();
            tmpTotal += (tmpPriceValue * (decimal)info.editingDocumentDetailComponent.Quantity);
            tmpLabel.Text = (tmpPriceValue * (decimal)info.editingDocumentDetailComponent.Quantity).ToString(Global.GetValueStringFormat(localCurrency.ArticleDecimals));
            tmpLabel.CssClass = "spanStyle";
            tmpTableCell.Controls.Add(tmpLabel);
            tmpTableRow.Cells.Add(tmpTableCell);
            //----//

            tmpTableCell = new HtmlTableCell();
            tmpTableCell.Attributes.Add("class", "cArticleCompositionWarehouseCell");
            tmpLabel = new Label();
            // The warehouse code is shown only when it is set and positive; otherwise the cell
            // stays empty.
            if (info.WarehouseCode != null && info.WarehouseCode > 0)
            {
               tmpLabel.Text = info.WarehouseCode.ToString();
            }
            else tmpLabel.Text = "";
            tmpLabel.CssClass = "spanStyle";
            tmpTableCell.Controls.Add(tmpLabel);
            tmpTableRow.Cells.Add(tmpTableCell);

            tmpTableCell = new HtmlTableCell();
            tmpTableCell.Attributes.Add("class", "cArticleCompositionPrintCell");
            tmpLabel = new Label();
            // Label text is not HTML-encoded, so the entity renders as a check mark for lines
            // marked to print.
            tmpLabel.Text = info.editingDocumentDetailComponent.Print ? "&radic;" : "";
            tmpLabel.CssClass = "spanStyle";
            tmpTableCell.Controls.Add(tmpLabel);
            tmpTableRow.Cells.Add(tmpTableCell);
            //----//
            tmpTableCell = new HtmlTableCell();
            tmpTableCell.Attributes["class"] = "cArticleCompositionOrderCell";

            ImageButton tmpUpButton = new ImageButton();
            // Control IDs built from the component key stay the same between the render and the
            // next postback, which lets the Command event find its button.
            tmpUpButton.ID = "MoveCompoundUp" + info.ID;
            // The first line in sort order gets a disabled grey up arrow; the last line gets a
            // disabled grey down arrow below. Only enabled arrows carry a command.
            if (info == TemporaryArticleComponents.List.Values.Where(ac => !ac.Deleted).OrderBy(ac => ac.editingDocumentDetailComponent.SortOrder).First())
            {
               tmpUpButton.Enabled = false;
               tmpUpButton.ImageUrl = string.Format("{0}up2gray.png", this.CurrentSession.Style.ImagesPath);
            }
            else
            {
               tmpUpButton.ImageUrl = string.Format("{0}up2.png", this.CurrentSession.Style.ImagesPath);
               tmpUpButton.CommandName = "ShowOrderUp";
               tmpUpButton.CommandArgument = info.ID.ToString();
               tmpUpButton.Command += new CommandEventHandler(this.ListImageButtons);
            }
            ImageButton tmpDownButton = new ImageButton();
            tmpDownButton.ID = "MoveCompoundDown" + info.ID;
            if (info == TemporaryArticleComponents.List.Values.Where(ac => !ac.Deleted).OrderBy(ac => ac.editingDocumentDetailComponent.SortOrder).Last())
            {
               tmpDownButton.Enabled = false;
               tmpDownButton.ImageUrl = string.Format("{0}down2gray.png", this.CurrentSession.Style.ImagesPath);
            }
            else
            {
               tmpDownButton.ImageUrl = string.Format("{0}down2.png", this.CurrentSession.Style.ImagesPath);
               tmpDownButton.CommandName = "ShowOrderDown";
               tmpDownButton.CommandArgument = info.ID.ToString();
               tmpDownButton.Command += new CommandEventHandler(this.ListImageButtons);
            }

            // For read-only users the arrows are still created but hidden, so no reorder command
            // can be posted from them.
            if (!this.PageOptionAccess.CanEdit)
            {
               tmpUpButton.Visible = false;
               tmpDownButton.Visible = false;
            }

            tmpTableCell.Controls.Add(tmpUpButton);
            tmpTableCell.Controls.Add(tmpDownButton);
            tmpTableRow.Cells.Add(tmpTableCell);
            //----//
            tmpTableCell = new HtmlTableCell();
            tmpTableCell.Attributes["class"] = "cArticleCompositionRemoveCell";
            // The delete button exists only for users who can edit. Its whole cell posts back as
            // that button, which asks for confirmation before anything is deleted.
            if (this.PageOptionAccess.CanEdit)
            {
               ImageButton tmpButtonDelete = new ImageButton();
               tmpButtonDelete.ID = "DeleteCompound" + info.ID;
               tmpButtonDelete.ImageUrl = string.Format("{0}ListDelete.gif", this.CurrentSession.Style.ImagesPath);
               tmpButtonDelete.CommandName = "AskConfirmationForDelete";
               tmpButtonDelete.CommandArgument = info.ID.ToString();
               tmpButtonDelete.Command += new CommandEventHandler(this.ListImageButtons);
               tmpTableCell.Attributes["onclick"] = Page.ClientScript.GetPostBackEventReference(tmpButtonDelete, "");

               tmpTableCell.Controls.Add(tmpButtonDelete);
            }
            // A LinkButton with no text that exists only as a postback target. The first eight
            // cells (code through print) post back as it to open the line editor, while the order
            // and remove cells keep their own actions.
            LinkButton tmpButtonSelect = new LinkButton();
            tmpButtonSelect.ID = "lbSelect" + info.ID;
            tmpButtonSelect.CommandName = "Select";
            tmpButtonSelect.CommandArgument = info.ID.ToString();
            tmpButtonSelect.Command += new CommandEventHandler(this.ListImageButtons);
            tmpTableCell.Controls.Add(tmpButtonSelect);
            tmpTableRow.Cells.Add(tmpTableCell);
            //----//
            tmpTableRow.Cells[0].Attributes["onclick"] = Page.ClientScript.GetPostBackEventReference(tmpButtonSelect, "");
            tmpTableRow.Cells[1].Attributes["onclick"] = Page.ClientScript.GetPostBackEventReference(tmpButtonSelect, "");
            tmpTableRow.Cells[2].Attributes["onclick"] = Page.ClientScript.GetPostBackEventReference(tmpButtonSelect, "");
            tmpTableRow.Cells[3].Attributes["onclick"] = Page.ClientScript.GetPostBackEventReference(tmpButtonSelect, "");
            tmpTableRow.Cells[4].Attributes["onclick"] = Page.ClientScript.GetPostBackEventReference(tmpButtonSelect, "");
            tmpTableRow.Cells[5].Attributes["onclick"] = Page.ClientScript.GetPostBackEventReference(tmpButtonSelect, "");
            tmpTableRow.Cells[6].Attributes["onclick"] = Page.ClientScript.GetPostBackEventReference(tmpButtonSelect, "");
            tmpTableRow.Cells[7].Attributes["onclick"] = Page.ClientScript.GetPostBackEventReference(tmpButtonSelect, "");
            TABLEArticleCompositionList.Rows.Add(tmpTableRow);
         }
         this.txtArticleCompositionTotal.Text = tmpTotal.ToString(Global.GetValueStringFormat(localCurrency.ArticleDecimals));
         // Session["dicPrices"] maps currency ID to price group to prices. Only group "A" in the
         // local currency is read, the same group GetArticlePriceValue reads from the database.
         if (Session["dicPrices"] != null)
         {
            Dictionary<string, Web.BusinessFunctions.BFArticle.cArticlePrice> tmpTablePrices;
            ((Dictionary<int, Dictionary<string, Web.BusinessFunctions.BFArticle.cArticlePrice>>)Session["dicPrices"]).TryGetValue(generalConfiguration.LocalCurrencyID, out tmpTablePrices);
            if (tmpTablePrices != null)
            {
               Web.BusinessFunctions.BFArticle.cArticlePrice tmpValues;
               tmpTablePrices.TryGetValue("A", out tmpValues);
               if (tmpValues != null)
               {
                  HtmlTableRow[] tr = { TRPriceType1, TRPriceType2, TRPriceType3, TRPriceType4, TRPriceType5, TRPriceType6, TRPriceType7, TRPriceType8, TRPriceType9 };
                  Label[] lblPriceType = { lblPriceType1, lblPriceType2, lblPriceType3, lblPriceType4, lblPriceType5, lblPriceType6, lblPriceType7, lblPriceType8, lblPriceType9 };
                  Label[] lblColumn1 = { lblColumn1ValueForPrice1, lblColumn1ValueForPrice2, lblColumn1ValueForPrice3, lblColumn1ValueForPrice4, lblColumn1ValueForPrice5, lblColumn1ValueForPrice6, lblColumn1ValueForPrice7, lblColumn1ValueForPrice8, lblColumn1ValueForPrice9 };
                  Label[] lblColumn2 = { lblColumn2ValueForPrice1, lblColumn2ValueForPrice2, lblColumn2ValueForPrice3, lblColumn2ValueForPrice4, lblColumn2ValueForPrice5, lblColumn2ValueForPrice6, lblColumn2ValueForPrice7, lblColumn2ValueForPrice8, lblColumn2ValueForPrice9 };
                  Label[] lblSalePrice = { lblSalePrice1, lblSalePrice2, lblSalePrice3, lblSalePrice4, lblSalePrice5, lblSalePrice6, lblSalePrice7, lblSalePrice8, lblSalePrice9 };
                  decimal[] val = { tmpValues.SalesPrice1WithoutTaxesFees, tmpValues.SalesPrice2WithoutTaxesFees, tmpValues.SalesPrice3WithoutTaxesFees, tmpValues.SalesPrice4WithoutTaxesFees, tmpValues.SalesPrice5WithoutTaxesFees, tmpValues.SalesPrice6WithoutTaxesFees, tmpValues.SalesPrice7WithoutTaxesFees, tmpValues.SalesPrice8WithoutTaxesFees, tmpValues.SalesPrice9WithoutTaxesFees };
                  byte p = 0;
                  // Walks up to min(9, VisibleSalePrices) sale prices and skips zero prices,
                  // packing shown prices into consecutive rows through p. With prices 10, 0 and
                  // 12, rows 0 and 1 show price types 1 and 3.
                  for (byte i = 1; i <= Math.Min(val.Length, this.generalConfiguration.VisibleSalePrices); i++)
                  {
                     if (val[i - 1] != 0)
                     {
                        tr[p].Visible = true;
                        lblPriceType[p].Text = Resource.GetString(string.Format("ArticleCompositionPriceType{0}", i));
                        // With the food-and-beverage license the two column labels are passed
                        // swapped, so column 1 gets the margin and column 2 the cost percentage,
                        // matching the labels set in Page_Load.
                        if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.FoodAndBeverage))
                        {
                           ShowProfit(ref lblColumn2[p], ref lblColumn1[p], ref lblSalePrice[p], val[i - 1], tmpTotal);
                        }
                        else
                        {
                           ShowProfit(ref lblColumn1[p], ref lblColumn2[p], ref lblSalePrice[p], val[i - 1], tmpTotal);
                        }
                        p++;
                     }
                  }

                  // Shrinks the panel to the rows actually filled (22 px each, so 3 rows give 66
                  // px) unless the visual interface asks for no more rows than were filled.
                  if (this.CurrentSession.TerminalConfiguration.VisualInterface == null || this.CurrentSession.TerminalConfiguration.VisualInterface.ArticleVisibleSalePrices == 0 || p < this.CurrentSession.TerminalConfiguration.VisualInterface.ArticleVisibleSalePrices)
                  {
                     this.panelProfit.Style["height"] = this.GetProfitPanelHeight(p).ToString() + "px";
                  }
               }
            }
         }
      }

      /// <summary>
      /// The percentage is composition cost as a share of the sale price, and the second value is
      /// the margin. For price 10 and cost 3 that gives 30% and 7.00. A price of zero or less
      /// leaves the percentage at 0. Both values get the negative style when cost exceeds price.
      /// </summary>
      private void ShowProfit(ref Label lblColumn1Value, ref Label lblColumn2Value, ref Label lblSalePrice, decimal PriceValue, decimal TotalValue)
      {
         BFCalculation bfCalculation = new BFCalculation(CompanyDatabase, this.generalConfiguration);
         decimal tmpPercentageValue = default(decimal);
         if (PriceValue > decimal.Zero)
         {
            tmpPercentageValue = (TotalValue / PriceValue) * 100;
         }
         lblColumn1Value.Text = tmpPercentageValue.ToString(Global.GetPercentageStringFormat());
         lblColumn2Value.Text = (PriceValue - TotalValue).ToString(Global.GetValueStringFormat(localCurrency.ArticleDecimals));
         lblSalePrice.Text = PriceValue.ToString(Global.GetValueStringFormat(localCurrency.ArticleDecimals));

         if (TotalValue > PriceValue)
         {
            lblColumn1Value.CssClass = "spanStyleNumeric cArticleCompositionNegativeProfit";
            lblColumn2Value.CssClass = "spanStyleNumeric cArticleCompositionNegativeProfit";
         }
         else
         {
            lblColumn1Value.CssClass = "spanStyleNumeric";
            lblColumn2Value.CssClass = "spanStyleNumeric";
         }
      }

      /// <summary>
      /// Runs one query per call for the group "A" row in the local currency and maps the price
      /// type to one of its columns. It returns 0 when no row exists or the type is not listed.
      /// SingleOrDefault throws if several rows match.
      /// </summary>
      private decimal GetArticlePriceValue(int articleID, ePriceTypeOnComposition priceTypeOnComposition)
      {
         decimal tmpPriceValue = default(decimal);
         ArticlePrice tmpArticlePrices = CompanyDatabase.ArticlePrices.Where(ap => ap.ArticleID == articleID && ap.GroupPrice == "A" && ap.CurrencyID == this.generalConfiguration.LocalCurrencyID).SingleOrDefault();
         if (tmpArticlePrices != null)
         {
            switch (priceTypeOnComposition)
            {
               case ePriceTypeOnComposition.SalesPrice1: tmpPriceValue = tmpArticlePrices.SalesPrice1WithoutTaxesFees; break;
               case ePriceTypeOnComposition.SalesPrice2: tmpPriceValue = tmpArticlePrices.SalesPrice2WithoutTaxesFees; break;
               case ePriceTypeOnComposition.SalesPrice3: tmpPriceValue = tmpArticlePrices.SalesPrice3WithoutTaxesFees; break;
               case ePriceTypeOnComposition.SalesPrice4: tmpPriceValue = tmpArticlePrices.SalesPrice4WithoutTaxesFees; break;
               case ePriceTypeOnComposition.SalesPrice5: tmpPriceValue = tmpArticlePrices.SalesPrice5WithoutTaxesFees; break;
               case ePriceTypeOnComposition.SalesPrice6: tmpPriceValue = tmpArticlePrices.SalesPrice6WithoutTaxesFees; break;
               case ePriceTypeOnComposition.SalesPrice7: tmpPriceValue = tmpArticlePrices.SalesPrice7WithoutTaxesFees; break;
               case ePriceTypeOnComposition.SalesPrice8: tmpPriceValue = tmpArticlePrices.SalesPrice8WithoutTaxesFees; break;
               case ePriceTypeOnComposition.SalesPrice9: tmpPriceValue = tmpArticlePrices.SalesPrice9WithoutTaxesFees; break;
               case ePriceTypeOnComposition.AverageCostPrice: tmpPriceValue = tmpArticlePrices.AverageCostPrice; break;
               case ePriceTypeOnComposition.AverageSalePrice: tmpPriceValue = tmpArticlePrices.AverageSalePrice; break;
               case ePriceTypeOnComposition.GrossCostPrice: tmpPriceValue = tmpArticlePrices.GrossCostPrice; break;
               case ePriceTypeOnComposition.NetCostPrice: tmpPriceValue = tmpArticlePrices.NetCostPrice; break;
               default: break;
            }
         }
         return tmpPriceValue;
      }

      /// <summary>
      /// Rebuilds the image panel from non-deleted images in SortOrder. Each block has a checkbox,
      /// the HTML-encoded file name and a thumbnail served by ShowImageFile with type
      /// CompositionImageSession and the image ID.
      /// </summary>
      private void ShowImages()
      {
         panelImages.Controls.Clear();

         if (TemporaryArticleComponents.Images.Any())
            foreach (cArticleCompositionImage image in TemporaryArticleComponents.Images.Where(i => !i.IsDeleted).OrderBy(i => i.SortOrder))
            {
               string popupScript = Global.GetImagePreviewScript(this, image.Filename, "CompositionImageSession", image.ID);

               // Wrapping both sides in commas makes the test an exact ID match: for the hidden
               // value "3,12", image 12 matches ",12," inside ",3,12,", while image 1 does not
               // match.
               bool selected = ("," + this.hfSelectedImages.Value + ",").IndexOf("," + image.ID.ToString() + ",") >= 0;

               // The checkbox calls the client function selectImage with the hidden field's client
               // ID and the image ID; the stored selection is restored from that field on each
               // redraw.
               string divImage = "<div class='cImagePreviewBlock'>" +
                                 "    <div class='cImagePreviewTitleBlock'>" +
                                 "       <div class='cImagePreviewTitleCheckbox'>" +
                                 "          <input type='checkbox' " + (selected? "checked='checked' " : "") + " onclick='selectImage(this, \"" + hfSelectedImages.ClientID + "\", " + image.ID.ToString() + ")' />" +
                                 "       </div>" +
                                 "       <div class='cImagePreviewTitle'>" + Server.HtmlEncode(image.Filename) + "</div>" +
                                 "    </div>" +
                                 "    <div class='cImagePreviewPicture'>" +
                                 "       <img src='" + this.CurrentSession.Path.HTTP.UI.ShowImageFile + "?type=CompositionImageSession&id=" + image.ID.ToString() + "' onclick=\"" + popupScript + "\" style='width:145px;height:100px' />" +
                                 "    </div>" +
                                 "</div>";
               panelImages.Controls.Add(new LiteralControl(divImage));
            }
      }

      /// <summary>
      /// Sends wucButton clicks into the same dispatcher as the row buttons, with no sender.
      /// </summary>
      private void wucButton_OnCommand(string command, string argument)
      {
         ListImageButtons(null, new CommandEventArgs(command, argument));
      }

      /// <summary>
      /// Single dispatcher for toolbar and row commands. After every branch except Confirm's early
      /// return, the list is redrawn so that reorders and form reads show up in the same response.
      /// </summary>
      protected void ListImageButtons(object sender, CommandEventArgs e)
      {
         switch (e.CommandName)
         {
            // For a new article the ArticleID parameter is written empty, because null formats as
            // an empty string.
            case "Insert":
               Window.Open("ArticleCompositionEdit",
                           "|ArticleCompositionInsertArticle",
                           string.Format("{0}ArticleCompositionEdit.aspx?ArticleID={1}&ArticleDesignation={2}",
                           this.CurrentSession.Path.HTTP.MFiles,
                           this.PageOperation == ePageOperation.New ? null : this.PageOperationID,
                           Server.UrlEncode(Request.QueryString["ArticleDesignation"])),
                           450, 270);
               break;
            // The component key from CommandArgument tells the editor window which line to open.
            case "Select":
               Window.Open("ArticleCompositionEdit", 
                           "|ArticleCompositionEditArticle", 
                           String.Format("{0}ArticleCompositionEdit.aspx?id={1}&ArticleID={2}&ArticleDesignation={3}",
                           this.CurrentSession.Path.HTTP.MFiles, 
                           e.CommandArgument, 
                           this.PageOperationID, 
                           Server.UrlEncode(Request.QueryString["ArticleDesignation"])),
                           450, 270);
               break;
            // The ID is kept in session because the Yes answer arrives on a later postback,
            // handled by lbConfirmDelete_Command.
            case "AskConfirmationForDelete":
               Session[SESSION_NAME_ARTICLECOMPOSITION_ID_TO_REMOVE] = Convert.ToInt32(e.CommandArgument);
               MessageBox.Show(this, "FileListDeleteAskConfirmation", "",
                               Resource.GetString("FileListDeleteConfirmationMessage"),
                               "", MessageBox.eButtons.YesNo, MessageBox.eIcon.Warning,
                               false, new List<MessageBox.cResponseAction> { new MessageBox.cResponseAction(MessageBox.eButton.Yes, lbConfirmDelete) }, false, true);
               break;
            case "ShowOrderUp":
               TemporaryArticleComponents.ShowOrderUpFromID(Convert.ToInt32(e.CommandArgument));
               break;
            case "ShowOrderDown":
               TemporaryArticleComponents.ShowOrderDownFromID(Convert.ToInt32(e.CommandArgument));
               break;
            // Reads the form into the working copy, then copies it over the committed one.
            // Convert.ToInt32 throws on a non-numeric minimum dose. When price updates are
            // configured, the composition is revalued at the configured cost type. The window
            // closes at once when the cached gross and net cost prices both already equal
            // GetComponentsValue(); otherwise the user is asked whether to correct them.
            case "Confirm":
               TemporaryArticleComponents.MinimumDoses = Convert.ToInt32(txtMinimumDoses.Text);
               TemporaryArticleComponents.CompositionDoses = ConvertToDouble(txtCompositionDoses.Text);
               if(ddlCompositionDosesUnit.SelectedIndex >= 0)
                  TemporaryArticleComponents.CompositionDosesUnitID = Convert.ToInt32(ddlCompositionDosesUnit.SelectedValue);
               else
                  TemporaryArticleComponents.CompositionDosesUnitID = null;
               TemporaryArticleComponents.ConfectionTimeInSeconds = (int)new TimeSpan(Convert.ToInt32(ddlConfectionTimeHours.SelectedValue),
                                                                                      Convert.ToInt32(ddlConfectionTimeMinutes.SelectedValue),
                                                                                      Convert.ToInt32(ddlConfectionTimeSeconds.SelectedValue)).TotalSeconds;
               TemporaryArticleComponents.HowToPrepare = txtHowToPrepare.Text;
               TemporaryArticleComponents.HowToServe = txtHowToServe.Text;

               CopyComposition(TemporaryArticleComponents, ArticleComponents);

               if (generalConfiguration.CompositionUpdateProductPricesType != (byte)eCompositionUpdateProductPricesType.None)
               {
                  // Forces the configured cost type before recalculating, so the total compared
                  // and offered is a cost value, not whatever display price type was chosen.
                  TemporaryArticleComponents.ArticleCompositionPriceType = (ePriceTypeOnComposition)generalConfiguration.CompositionPriceCostCalculationType;
                  UpdatePanels();
                  Dictionary<string, Web.BusinessFunctions.BFArticle.cArticlePrice> tmpTablePrices;
                  ((Dictionary<int, Dictionary<string, Web.BusinessFunctions.BFArticle.cArticlePrice>>)Session["dicPrices"]).TryGetValue(generalConfiguration.LocalCurrencyID, out tmpTablePrices);
                  Web.BusinessFunctions.BFArticle.cArticlePrice tmpValues = null;
                  if (tmpTablePrices != null)
                  {
                     tmpTablePrices.TryGetValue("A", out tmpValues);
                     decimal tmpAux = GetComponentsValue();
                     if (tmpValues != null && tmpValues.GrossCostPrice == tmpAux && tmpValues.NetCostPrice == tmpAux)
                     {
                        Window.Close();
                        return;
                     }
                  }
                  if (tmpValues != null)
                  {
                     string tmpAuxString = "ArticleCompositionEditChangeCostPricesConfirmationMessage";
                     // When sale prices are updated as well as cost prices, the confirmation text
                     // says so.
                     if (generalConfiguration.CompositionUpdateProductPricesType == ((byte)eCompositionUpdateProductPricesType.CostAndSalePrices))
                     {
                        tmpAuxString = "ArticleCompositionEditChangeCostAndSalePricesConfirmationMessage";
                     }
                     // Yes goes to lbConfirmPriceCorrection and No to lbExit; Cancel leaves the
                     // window open with the composition already committed.
                     MessageBox.Show(this, "ChangePriceConfirmationMessage", "",
                                    Resource.GetFormatedString(tmpAuxString,
                                                                tmpValues.NetCostPrice.ToString(Global.GetValueStringFormat(localCurrency.ArticleDecimals)),
                                                                localCurrency.Designation,
                                                                tmpValues.GrossCostPrice.ToString(Global.GetValueStringFormat(localCurrency.ArticleDecimals)),
                                                                localCurrency.Designation,
                                                                this.txtArticleCompositionTotal.Text,
                                                                localCurrency.Designation),
                                    "", MessageBox.eButtons.YesNoCancel, MessageBox.eIcon.Warning,
                                    false, new List<MessageBox.cResponseAction> { new MessageBox.cResponseAction(MessageBox.eButton.Yes, lbConfirmPriceCorrection), new MessageBox.cResponseAction(MessageBox.eButton.No, lbExit) }, false,true);
                  }
               }
               else
               {
                  Window.Close();
               }
               break;
            // Reads the same form fields into the working copy as Confirm, but leaves the
            // committed copy as it was, then opens the technical file window with the selected
            // price type.
            case "PrintTechnicalFile":
               TemporaryArticleComponents.MinimumDoses = Convert.ToInt32(txtMinimumDoses.Text);
               TemporaryArticleComponents.CompositionDoses = ConvertToDouble(txtCompositionDoses.Text);
               if (ddlCompositionDosesUnit.SelectedIndex >= 0)
                  TemporaryArticleComponents.CompositionDosesUnitID = Convert.ToInt32(ddlCompositionDosesUnit.SelectedValue);
               else
                  TemporaryArticleComponents.CompositionDosesUnitID = null;
               TemporaryArticleComponents.ConfectionTimeInSeconds = (int)new TimeSpan(Convert.ToInt32(ddlConfectionTimeHours.SelectedValue),
                                                                                        Convert.ToInt32(ddlConfectionTimeMinutes.SelectedValue),
                                                                                        Convert.ToInt32(ddlConfectionTimeSeconds.SelectedValue)).TotalSeconds;
               TemporaryArticleComponents.HowToPrepare = txtHowToPrepare.Text;
               TemporaryArticleComponents.HowToServe = txtHowToServe.Text;
               Window.Open("ArticleCompositionPrintTechnicalFile",
                           "|ArticleCompositionPrintTechnicalFile",
                           string.Format("{0}ArticleCompositionPrintTechnicalFile.aspx?PriceTypeOnComposition={1}{2}",
                                          this.CurrentSession.Path.HTTP.MFiles,
                                          this.ddlArticleCompositionPriceType.SelectedValue,
                                          this.GetPageOperationURLParameters("&")),
                           350, 160,
                           cWindow.DefaultPropertiesModal | cWindow.eWindowProperties.Draggable);
               break;
            case "CompositionAddImages":
               Window.Open("ArticleCompositionAddImages",
               "|ArticleCompositionAddImagesWindowTitle",
               string.Format("{0}ArticleCompositionAddImages.aspx{1}",
                              this.CurrentSession.Path.HTTP.MFiles,
                              this.GetPageOperationURLParameters("?")),
               350, 140,
               cWindow.DefaultPropertiesModal | cWindow.eWindowProperties.Draggable);
               break;

            // Nothing is removed until the user answers Yes, which is handled by
            // lbConfirmRemoveSelectedImages_Command.
            case "CompositionRemoveSelectedImages":
               MessageBox.Show(this, "ArticleCompositionConfirmToRemoveSelectedImages", "",
                      Resource.GetString("ArticleCompositionConfirmToRemoveSelectedImages"),
                               "", MessageBox.eButtons.YesNo, MessageBox.eIcon.Warning,
                               false, new List<MessageBox.cResponseAction> { new MessageBox.cResponseAction(MessageBox.eButton.Yes, lbConfirmRemoveSelectedImages) },false,true);
               break;

            // The "ArticleAllergenics" session entry is removed before the allergens window opens,
            // with fromComposition=1 in its query string.
            case "Allergenics":
               Session.Remove("ArticleAllergenics");
               Window.Open("ArticleAllergenics",
                           string.Format(Resource.GetString("ArticleAllergenicsTitle"), Request.QueryString["ArticleDesignation"]),
                           string.Format("{0}ArticleAllergenics.aspx?fromComposition=1{1}",
                                          this.CurrentSession.Path.HTTP.MFiles,
                                          this.GetPageOperationURLParameters("&")),
                           650, 330,
                           cWindow.DefaultPropertiesModal | cWindow.eWindowProperties.Draggable);
               break;

            case "Exit":
               Window.Close();
               break;
         }
         UpdatePanels();
      }

      /// <summary>
      /// Uses the ID stored when the delete was requested; DeleteFromID marks the line and
      /// renumbers the lines after it.
      /// </summary>
      protected void lbConfirmDelete_Command(object sender, CommandEventArgs e)
      {
         if (Session[SESSION_NAME_ARTICLECOMPOSITION_ID_TO_REMOVE] != null)
         {
            TemporaryArticleComponents.DeleteFromID(Convert.ToInt32(Session[SESSION_NAME_ARTICLECOMPOSITION_ID_TO_REMOVE]));
            TemporaryArticleComponents.Changed = true;
            UpdatePanels();
         }
      }

      /// <summary>
      /// Splits the comma-separated selection and marks matching images as deleted in the working
      /// copy only. Entries that do not parse or are not positive are skipped, and nothing is
      /// written to the database here.
      /// </summary>
      protected void lbConfirmRemoveSelectedImages_Command(object sender, CommandEventArgs e)
      {
         foreach (string sid in this.hfSelectedImages.Value.Split(new char [] { ',' }))
         {
            int ID;
            if (int.TryParse(sid, out ID) && ID>0)
            {
               cArticleCompositionImage image = TemporaryArticleComponents.Images.Where(i => i.ID == ID).SingleOrDefault();
               if (image != null)
               {
                  image.IsDeleted = true;
               }
            }
         }
         ShowImages();
      }

      /// <summary>
      /// Revalues at the configured cost type, stores the new total text in session and asks the
      /// ArticleEdit window to run CompositionPriceChange(). The composition itself was already
      /// committed by Confirm.
      /// </summary>
      protected void lbConfirmPriceCorrection_Command(object sender, CommandEventArgs e)
      {
         TemporaryArticleComponents.ArticleCompositionPriceType = (ePriceTypeOnComposition)generalConfiguration.CompositionPriceCostCalculationType;
         UpdatePanels();
         Session[SESSION_NAME_ARTICLECOMPOSITION_NEWPRICE] = this.txtArticleCompositionTotal.Text;
         Window.ExecuteJavascript("ArticleEdit", "CompositionPriceChange();", Window.ID);
      }

      protected void lbExit_Command(object sender, CommandEventArgs e)
      {
         Window.Close();
      }

      /// <summary>
      /// Public and static, so it can be used without a page instance; the height is 405 plus the
      /// sale price panel height computed by ArticleEdit.
      /// </summary>
      public static int GetWindowHeight(VisualInterface VisualInterface,DorneTia.GeneralConfiguration generalConfiguration)
      {
         return 405 + ArticleEdit.GetSalePricePanelHeight(VisualInterface, generalConfiguration, false);
      }

      /// <summary>
      /// 22 pixels per price row: 9 visible prices give 198.
      /// </summary>
      private int GetProfitPanelHeight(byte SalePriceListVisiblePrices)
      {
         return SalePriceListVisiblePrices * 22;
      }

      /// <summary>
      /// The terminal's visual interface overrides the configured count of visible sale prices only
      /// when it exists and its value is not zero.
      /// </summary>
      private int GetProfitPanelHeight(VisualInterface VisualInterface)
      {
         byte tmpValue = this.generalConfiguration.VisibleSalePrices;
         if (VisualInterface != null && VisualInterface.ArticleVisibleSalePrices != 0)
         {
            tmpValue = VisualInterface.ArticleVisibleSalePrices;
         }
         return GetProfitPanelHeight(tmpValue);
      }

      #region TABS LOGIC

      /// <summary>
      /// Values are cast to byte as tab IDs in Page_Load: Quantities is 0 and FoodAndBeverage is 1.
      /// </summary>
      private enum eMainTab
      {
         Quantities,
         FoodAndBeverage
      }
      #endregion
   }
}
