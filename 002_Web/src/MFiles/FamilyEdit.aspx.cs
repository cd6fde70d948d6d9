/*
 * Drives the page that creates, clones or edits a product family: its per-price-type discount and
 * profit percentages, its default taxes, its POS button colours and an optional three-level
 * sub-family tree. OnInit loads the local currency decimals and the assignable taxes, both cached
 * in session, then the family and its tax rows. Page_Load then builds the tabs, binds the fields
 * on the first request and re-adds the dynamic tax drop-downs on every request. A changed tax list
 * reaches its row through dicFamilyTaxesReferences. Confirm saves the family, then its taxes, then
 * the sub-family lists kept in session under the three SESSION_NAME keys, and finally either opens
 * the price update window or refreshes the parent list.
 */
#region USING DIRECTIVES

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Threading;
using System.Drawing;

using DorneTia;
using Web;
using Web.WebUserControls;
using Web.BusinessFunctions;

#endregion USING DIRECTIVES

namespace Web.MFiles
{
    public partial class FamilyEdit : WebUIBasePage
    {
        #region CONSTRUCTORS

        public FamilyEdit() { }

        #endregion

        #region CONSTANTS

        /// <summary>
        /// Pixel height of one price-list row. Every panel height below is a multiple of it plus a
        /// fixed margin; for example, 5 rows give 110 px.
        /// </summary>
        public const int PriceListLineHeight = 22;

        #endregion

        #region INTERNAL DEFINITIONS

        /// <summary>
        /// Session keys for the three sub-family levels. Page_Load clears them on the first
        /// request, the Subfamilies button seeds the first level, and SaveSubFamilies reads all
        /// three and then removes them.
        /// </summary>
        public static String SESSION_NAME_SUBFAMILIES = "SubFamilies";
        public static String SESSION_NAME_SUBSUBFAMILIES = "SubSubFamilies";
        public static String SESSION_NAME_SUBSUBSUBFAMILIES = "SubSubSubFamilies";

        #endregion

        #region VARIABLES & PROPERTIES

        /// <summary>
        /// Family being edited. It is a fresh entity for Insert and the loaded row for Edit and
        /// Clone. ConfirmForm replaces it with a new entity when cloning, so the source row is left
        /// as it was.
        /// </summary>
        Family family = new Family();
        /// <summary>
        /// Article decimals of the local currency, cached in session across postbacks and used only
        /// to format fixed-amount tax rates in the rate lists.
        /// </summary>
        private byte LocalCurrencyArticleDecimals;
        /// <summary>
        /// Set in OnInit from the FoodAndBeverage license option. It shows the Extra and Hold price
        /// rows and the tax use column, and adds two rows to the panel height.
        /// </summary>
        private bool isFBLicensed;
        /// <summary>
        /// Assignable taxes as ID to designation. Built on the first request and kept in session,
        /// so each postback gives every row's tax list the same items it had when rendered.
        /// </summary>
        Dictionary<int, string> dicAvailableTaxes = new Dictionary<int, string>();
        /// <summary>
        /// Maps each tax drop-down's control ID (ddlTaxFee0, ddlTaxFee1, ...) to its row, so the
        /// change handler, which only gets the sender, can reach the row's rate, applies-to and use
        /// lists.
        /// </summary>
        Dictionary<String, cEditingFamilyTax> dicFamilyTaxesReferences = new Dictionary<string, cEditingFamilyTax>();
        /// <summary>
        /// Tax rows, rebuilt on every request in the same order. Row position becomes part of every
        /// control ID, so the IDs match the ones posted back and the posted selections land on the
        /// right lists.
        /// </summary>
        List<cEditingFamilyTax> EditingFamilyTaxList = new List<cEditingFamilyTax>();

        public override string PageOptionID
        {
            get { return "fileFamilies"; }
        }

        #endregion

        #region INTERNAL DATA

        /// <summary>
        /// One editable tax row: four drop-downs whose IDs end in the row position, plus the ID of
        /// the FamilyTaxFee it was loaded from, or 0 for a new or cloned row.
        /// </summary>
        public class cEditingFamilyTax
        {
            public int ID;
            public DropDownList ddlTaxFee = new DropDownList();
            public DropDownList ddlTaxFeeRate = new DropDownList();
            public DropDownList ddlTaxAppliesTo = new DropDownList();
            public DropDownList ddlTaxFeeUse = new DropDownList();

            /// <summary>
            /// Fills the tax list with a blank item of value 0 followed by every available tax,
            /// preselects TaxFeeID when it is positive, wires the change handler and registers the
            /// row under its control ID. The other three lists stay empty and disabled until
            /// FillWithTaxRatesAndApplyTo fills them. Count must be unique per page, because
            /// Dictionary.Add throws on a repeated key.
            /// </summary>
            public cEditingFamilyTax(int ID, int TaxFeeID, int TaxFeeRateID, int Count, ref Dictionary<int, string> AvailableTaxes, EventHandler EventH, ref Dictionary<string, cEditingFamilyTax> dicFamilyTaxesReferences)
            {
                // Init has to run first, because the control ID it assigns is the dictionary key
                // used a few lines below.
                this.Init(Count);
                //Fill TaxFee drop down list
                ddlTaxFee.Items.Add(new ListItem("", "0"));
                foreach (int AvailableTaxID in AvailableTaxes.Keys)
                {
                    ddlTaxFee.Items.Add(new ListItem(AvailableTaxes[AvailableTaxID], AvailableTaxID.ToString()));
                }

                // A TaxFeeID of 0 means no tax, so the blank first item stays selected.
                if (TaxFeeID > 0)
                {
                    ddlTaxFee.SelectedValue = TaxFeeID.ToString();
                }

                // Only this list has AutoPostBack, so a change here posts back and raises
                // ddlTaxFee_SelectedIndexChanged for this row.
                ddlTaxFee.SelectedIndexChanged += new EventHandler(EventH);

                dicFamilyTaxesReferences.Add(this.ddlTaxFee.ID, this);

                this.ID = ID;
            }

            /// <summary>
            /// Gives the four lists row-specific IDs and styles. The tax list posts back on change,
            /// and the other three start disabled.
            /// </summary>
            private void Init(int Count)
            {
                ddlTaxFee.ID = string.Format("ddlTaxFee{0}", Count);
                ddlTaxFee.CssClass = "cFormDropDown cFamilyTaxFeeDropDown";
                ddlTaxFee.AutoPostBack = true;

                ddlTaxFeeRate.ID = string.Format("ddlTaxFeeRate{0}", Count);
                ddlTaxFeeRate.CssClass = "cFormDropDown cFamilyTaxFeeRateDropDown";
                ddlTaxFeeRate.Enabled = false;

                ddlTaxAppliesTo.ID = string.Format("ddlTaxAppliesTo{0}", Count);
                ddlTaxAppliesTo.CssClass = "cFormDropDown cFamilyTaxFeeAppliesToDropDown";
                ddlTaxAppliesTo.Enabled = false;

                ddlTaxFeeUse.ID = string.Format("ddlTaxUse{0}", Count);
                ddlTaxFeeUse.CssClass = "cFormDropDown cFamilyTaxFeeUseDropDown";
                ddlTaxFeeUse.Enabled = false;
            }
        }

        /// <summary>
        /// One node of a sub-family level. UniqueID is its key in the session list. ParentUniqueID
        /// points to a node key in the level above; at the first level, the Subfamilies button
        /// passes the family ID instead. OriginalID is the database ID, or 0 until the node is
        /// saved.
        /// </summary>
        public class cSubFamily
        {
            private int parentUniqueID;
            public int OriginalID;
            public int UniqueID;
            public int Code;
            public String Designation;
            public eObjectStatus Status;

            public int ParentUniqueID
            {
                get { return parentUniqueID; }
            }

            public cSubFamily() { }

            /// <summary>
            /// A node with originalID 0 is new and is marked Inserted. Any other node keeps the
            /// enum's default status until other code changes it.
            /// </summary>
            public cSubFamily(int originalID, int parentUniqueID, int uniqueID, int code, String designation)
            {
                this.OriginalID = originalID;
                this.UniqueID = uniqueID;
                this.parentUniqueID = parentUniqueID;
                this.Code = code;
                this.Designation = designation;

                if (originalID == 0)
                {
                    this.Status = eObjectStatus.Inserted;
                }
            }

            /// <summary>
            /// Deletion is only a status flag. The node stays in its list, and SaveSubFamilies
            /// removes the database row later.
            /// </summary>
            public bool Deleted
            {
                get { return this.Status == eObjectStatus.Deleted; }
            }
        }

        /// <summary>
        /// Session-held list for one sub-family level. Keys come from a counter, so new nodes can
        /// be referenced as parents before they have a database ID.
        /// </summary>
        public class cSubFamilies
        {
            /// <summary>
            /// Nodes by unique key. Deleted nodes remain in it with Deleted status.
            /// </summary>
            public Dictionary<int, cSubFamily> List = new Dictionary<int, cSubFamily>();
            /// <summary>
            /// Last key issued. Keys start at 1 and are never reused, even after a deletion.
            /// </summary>
            public int LastUniqueID = 0;

            /// <summary>
            /// Issues the next key, stores the node under it and returns the key. For example,
            /// three calls on a new list return 1, 2 and 3.
            /// </summary>
            public int Add(int originalID, int parentUniqueID, int code, String designation)
            {
                this.LastUniqueID++;
                List.Add(this.LastUniqueID, new cSubFamily(originalID, parentUniqueID, this.LastUniqueID, code, designation));
                return this.LastUniqueID;
            }

            /// <summary>
            /// Returns the dictionary's live value view, deleted nodes included, so every caller
            /// filters by status itself.
            /// </summary>
            public Dictionary<int, cSubFamily>.ValueCollection GetAll()
            {
                return List.Values;
            }

            /// <summary>
            /// Returns null when the key is unknown; TryGetValue leaves the out value null in that
            /// case.
            /// </summary>
            public cSubFamily GetFromUniqueID(int uniqueID)
            {
                cSubFamily returnValue;
                List.TryGetValue(uniqueID, out returnValue);
                return returnValue;
            }

            /// <summary>
            /// Finds the live node with this code under a parent. Deleted nodes are ignored, so
            /// their codes can be taken again. SingleOrDefault throws if two live nodes under one
            /// parent share a code.
            /// </summary>
            public cSubFamily GetFromCode(int parentUniqueID, int code)
            {
                return List.Values.SingleOrDefault(s => s.ParentUniqueID == parentUniqueID && !s.Deleted && s.Code == code);
            }

            /// <summary>
            /// Looks up a node by database ID across all nodes, deleted ones included.
            /// </summary>
            public cSubFamily GetFromOriginalID(int originalID)
            {
                return List.Values.SingleOrDefault(s => s.OriginalID == originalID);
            }

            /// <summary>
            /// Soft-deletes by setting the status. Returns false when the key is unknown, and
            /// nothing changes then.
            /// </summary>
            public bool DeleteFromID(int uniqueID)
            {
                cSubFamily found = this.GetFromUniqueID(uniqueID);

                if (found != null)
                {
                    found.Status = eObjectStatus.Deleted;
                    return true;
                }

                return false;
            }

           
            /// <summary>
            /// The next code under a parent is one more than the highest live code, or 1 when there
            /// is none. For example, live codes 1, 2 and 5 give 6; once 5 is deleted, the next call
            /// gives 3.
            /// </summary>
            public int GetNewCode(int parentUniqueID)
            {
                cSubFamily subFamilyWithGreaterCode =
                    List.Values.Where(sf => sf.ParentUniqueID == parentUniqueID && !sf.Deleted).OrderByDescending(sf => sf.Code).FirstOrDefault();

                if (subFamilyWithGreaterCode != null)
                {
                    return subFamilyWithGreaterCode.Code + 1;
                }

                return 1;
            }
        }

        #endregion INTERNAL DATA

        #region FUNCTIONS

        /// <summary>
        /// Wires the two button handlers, then prepares the data the rest of the page needs. The
        /// order matters: LoadFamily builds tax rows that list the available taxes and formats
        /// fixed-amount rates with the currency decimals, so both must be loaded before it runs.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            //Button events
            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);
            wucButtonSubFamilies.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);

            base.OnInit(e);

            this.GetLocalCurrencyArticleDecimals();

            this.LoadAvailableTaxes();

            this.LoadFamily();

            // Recomputed on every request, before the height calculations below and before
            // Page_Load reads it for row and column visibility.
            this.isFBLicensed = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.FoodAndBeverage);

            // All three heights come from one row count N: the price panel is N*22 px, the tab
            // content N*22+50 px and the tax panel N*22+20 px. For example, 6 rows give 132, 182
            // and 152 px.
            panelPriceList.Style["height"] = GetPriceListPanelHeight(CurrentSession.TerminalConfiguration.VisualInterface, generalConfiguration.VisibleSalePrices, this.isFBLicensed).ToString() + "px";
            DIVTabStripContent.Style["height"] = GetTabStripHeight(CurrentSession.TerminalConfiguration.VisualInterface, generalConfiguration.VisibleSalePrices, isFBLicensed).ToString() + "px";
            panelTaxOnFamilyList.Style["height"] = (GetPriceListPanelHeight(CurrentSession.TerminalConfiguration.VisualInterface, generalConfiguration.VisibleSalePrices, this.isFBLicensed) + 20).ToString() + "px";

            AddCSS(CurrentSession.Style.FileList);
        }

        /// <summary>
        /// Saves locally the article Decimals for the local Currency (Euro) configured on generalconfiguration. Later used to convert fixed Tax amounts with the correct currency format
        /// </summary>
        private void GetLocalCurrencyArticleDecimals()
        {
            // Reads the currency on the first request, or whenever the session entry is missing,
            // and stores the byte. Later postbacks unbox the stored byte, which must be a byte for
            // the cast to succeed.
            if (!this.IsPostBack || this.Session["LocalCurrencyArticleDecimals"] == null)
            {
                Currency lcuCur = new BFCurrency(this.CompanyDatabase).GetCurrencyInfo(generalConfiguration.LocalCurrencyID);

                this.LocalCurrencyArticleDecimals = lcuCur.ArticleDecimals;

                this.Session["LocalCurrencyArticleDecimals"] = this.LocalCurrencyArticleDecimals;

            }
            else
            {
                this.LocalCurrencyArticleDecimals = (byte)this.Session["LocalCurrencyArticleDecimals"];
            }
        }

        /// <summary>
        /// The row count is the visible sale prices plus two when F&amp;B prices count, raised to
        /// at least 5. A non-zero ArticleVisibleSalePrices on the visual interface replaces that
        /// count outright, even below 5. Examples: 4 prices with F&amp;B give 6 rows (132 px); 2
        /// prices without F&amp;B give 5 rows (110 px); an interface value of 3 gives 66 px.
        /// </summary>
        public static int GetPriceListPanelHeight(VisualInterface visualInterface, byte visibleSalePrices, bool countWithFBPrices)
        {
            var sizeChangeRatio = (visibleSalePrices + (countWithFBPrices ? 2 : 0));

            if (sizeChangeRatio < 5)
                sizeChangeRatio = 5;

            if (visualInterface != null && visualInterface.ArticleVisibleSalePrices != default(byte))
                sizeChangeRatio = (int)visualInterface.ArticleVisibleSalePrices;

            return (sizeChangeRatio * PriceListLineHeight);
        }

        /// <summary>
        /// The tab strip is the price panel plus 50 px. F&amp;B rows count only when the caller
        /// asks, and the default is not to.
        /// </summary>
        public static int GetTabStripHeight(VisualInterface visualInterface, byte visibleSalePrices, bool countWithFBPrices = false)
        {
            return FamilyEdit.GetPriceListPanelHeight(visualInterface, visibleSalePrices, countWithFBPrices) + 50;
        }

        /// <summary>
        /// The window height adds 175 px to the tab strip. For example, 5 rows give 110 + 50 + 175
        /// = 335 px.
        /// </summary>
        public static int GetWindowHeight(VisualInterface visualInterface, byte visibleSalePrices, bool countWithFBPrices)
        {
            return FamilyEdit.GetTabStripHeight(visualInterface, visibleSalePrices, countWithFBPrices) + 175;
        }

        /// <summary>
        /// Tabs are rebuilt on every request. First-request setup configures the buttons, clears
        /// sub-family session state, sets row visibility and binds the fields. Tax rows, percentage
        /// formats, validators and colour previews are refreshed on every request.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            wucTabView1.multiview = MultiView1;
            List<wucTabView.cTab> Tabs = new List<wucTabView.cTab>();
            Tabs.Add(new wucTabView.cTab("|FamilyTabArticleDefaults", 0));
            Tabs.Add(new wucTabView.cTab("|FamilyTabTaxDefaults", 1));

            // The POS tab is added only when the TransactionDocumentIssuePOS license option is
            // available.
            if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionDocumentIssuePOS))
            {
                Tabs.Add(new wucTabView.cTab("|FamilyTabPOS", 2));
            }

            wucTabView1.AddTabs(Tabs.ToArray());

            if (!this.IsPostBack)
            {
                wucButtonSubFamilies.InitButton("Subfamilies", "", wucButton.eType.Orange, wucButton.eState.Enable);
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                // Cancel runs the window close script on the client, without posting back.
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // Users without edit rights lose the confirm button, and cancel is relabelled as
                // exit.
                if (!PageOptionAccess.CanEdit)
                {
                    wucButtonConfirm.Visible = false;
                    wucButtonCancel.Text = Resource.GetString("Exit");
                }

                // A freshly opened page starts with no sub-family session state, so edits left in
                // session by an earlier page are not saved with this family.
                this.Session.Remove(SESSION_NAME_SUBFAMILIES);
                this.Session.Remove(SESSION_NAME_SUBSUBFAMILIES);
                this.Session.Remove(SESSION_NAME_SUBSUBSUBFAMILIES);

                // Sub-families can be edited only on an existing family, and only when the maximum
                // sub-family level is at least 1. A null setting counts as 2.
                wucButtonSubFamilies.Visible = (PageOperation == WebUIBaseDefinitions.ePageOperation.Edit && (generalConfiguration.MaximumSubFamilyLevel ?? 2) >= 1);

                // Category creation is offered only for new families, whether inserted or cloned.
                TRCreateCategory.Visible = (PageOperation == WebUIBaseDefinitions.ePageOperation.Insert || PageOperation == WebUIBaseDefinitions.ePageOperation.Clone);

                TRSalePriceExtra.Visible = this.isFBLicensed;
                TRSalePriceHold.Visible = this.isFBLicensed;
                TDTaxFeeUseHeader.Visible = this.isFBLicensed;

                HtmlTableRow[] priceTypeRows = new[] { TRPriceType1, TRPriceType2, TRPriceType3, TRPriceType4, TRPriceType5, TRPriceType6, TRPriceType7, TRPriceType8, TRPriceType9 };

                // Shows price rows 1 to N, where N is VisibleSalePrices. For example, 3 shows
                // TRPriceType1 to 3 and hides 4 to 9; a value of 9 or more shows all nine.
                for (int salePriceTypeIndex = 1; salePriceTypeIndex <= priceTypeRows.Length; salePriceTypeIndex++)
                {
                    priceTypeRows[salePriceTypeIndex - 1].Visible = salePriceTypeIndex <= generalConfiguration.VisibleSalePrices;
                }

                this.panelTaxOnFamilyList.CssClass = this.isFBLicensed ? "cTaxOnFamilyListFB" : "cTaxOnFamilyList";

                this.BindForm();
            }

            // Dynamically created rows are not recreated by the page framework, so they are added
            // to the table again on every request, postbacks included.
            this.DrawFamilyTaxList();

            // Percentage fields use the configured percentage decimal count
            this.wucNUDMaximumDiscountPercentage1.DecimalCount = Global.GetPercentageDecimalCount();
            this.wucNUDMaximumDiscountPercentage2.DecimalCount = Global.GetPercentageDecimalCount();
            this.wucNUDMaximumDiscountPercentage3.DecimalCount = Global.GetPercentageDecimalCount();
            this.wucNUDMaximumDiscountPercentage4.DecimalCount = Global.GetPercentageDecimalCount();
            this.wucNUDMaximumDiscountPercentage5.DecimalCount = Global.GetPercentageDecimalCount();
            this.wucNUDMaximumDiscountPercentage6.DecimalCount = Global.GetPercentageDecimalCount();
            this.wucNUDMaximumDiscountPercentage7.DecimalCount = Global.GetPercentageDecimalCount();
            this.wucNUDMaximumDiscountPercentage8.DecimalCount = Global.GetPercentageDecimalCount();
            this.wucNUDMaximumDiscountPercentage9.DecimalCount = Global.GetPercentageDecimalCount();
            this.wucNUDMaximumDiscountPercentageExtra.DecimalCount = Global.GetPercentageDecimalCount();
            this.wucNUDMaximumDiscountPercentageHold.DecimalCount = Global.GetPercentageDecimalCount();
            this.wucNUDProfitPercentage1.DecimalCount = Global.GetPercentageDecimalCount();
            this.wucNUDProfitPercentage2.DecimalCount = Global.GetPercentageDecimalCount();
            this.wucNUDProfitPercentage3.DecimalCount = Global.GetPercentageDecimalCount();
            this.wucNUDProfitPercentage4.DecimalCount = Global.GetPercentageDecimalCount();
            this.wucNUDProfitPercentage5.DecimalCount = Global.GetPercentageDecimalCount();
            this.wucNUDProfitPercentage6.DecimalCount = Global.GetPercentageDecimalCount();
            this.wucNUDProfitPercentage7.DecimalCount = Global.GetPercentageDecimalCount();
            this.wucNUDProfitPercentage8.DecimalCount = Global.GetPercentageDecimalCount();
            this.wucNUDProfitPercentage9.DecimalCount = Global.GetPercentageDecimalCount();
            this.wucNUDProfitPercentageExtra.DecimalCount = Global.GetPercentageDecimalCount();
            this.wucNUDProfitPercentageHold.DecimalCount = Global.GetPercentageDecimalCount();

            // The validators accept numbers in the current thread's culture with the same
            // percentage decimal count as the up-down controls above, so the two stay consistent.
            this.revMaximumDiscountPercentage1.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, Global.GetPercentageDecimalCount(), false);
            this.revMaximumDiscountPercentage2.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, Global.GetPercentageDecimalCount(), false);
            this.revMaximumDiscountPercentage3.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, Global.GetPercentageDecimalCount(), false);
            this.revMaximumDiscountPercentage4.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, Global.GetPercentageDecimalCount(), false);
            this.revMaximumDiscountPercentage5.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, Global.GetPercentageDecimalCount(), false);
            this.revMaximumDiscountPercentage6.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, Global.GetPercentageDecimalCount(), false);
            this.revMaximumDiscountPercentage7.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, Global.GetPercentageDecimalCount(), false);
            this.revMaximumDiscountPercentage8.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, Global.GetPercentageDecimalCount(), false);
            this.revMaximumDiscountPercentage9.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, Global.GetPercentageDecimalCount(), false);
            this.revMaximumDiscountPercentageExtra.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, Global.GetPercentageDecimalCount(), false);
            this.revMaximumDiscountPercentageHold.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, Global.GetPercentageDecimalCount(), false);

            this.revProfitPercentage1.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, Global.GetPercentageDecimalCount(), false);
            this.revProfitPercentage2.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, Global.GetPercentageDecimalCount(), false);
            this.revProfitPercentage3.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, Global.GetPercentageDecimalCount(), false);
            this.revProfitPercentage4.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, Global.GetPercentageDecimalCount(), false);
            this.revProfitPercentage5.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, Global.GetPercentageDecimalCount(), false);
            this.revProfitPercentage6.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, Global.GetPercentageDecimalCount(), false);
            this.revProfitPercentage7.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, Global.GetPercentageDecimalCount(), false);
            this.revProfitPercentage8.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, Global.GetPercentageDecimalCount(), false);
            this.revProfitPercentage9.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, Global.GetPercentageDecimalCount(), false);
            this.revProfitPercentageExtra.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, Global.GetPercentageDecimalCount(), false);
            this.revProfitPercentageHold.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, Global.GetPercentageDecimalCount(), false);

            // Calls the colour handlers directly with null arguments. This keeps the pickers, the
            // preview label and the normalised hex text in step with the textboxes on every
            // request, including the first after BindForm.
            this.txtPOSButtonTextColor_TextChanged(null, null);
            this.txtPOSButtonBackgroundColor_TextChanged(null, null);

            // Escape runs the same close script as the cancel button.
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        /// <summary>
        /// Draws the family taxes table, one row of drop down lists per editing family tax
        /// </summary>
        private void DrawFamilyTaxList()
        {
            // Adds one table row per tax entry, in list order. The use cell is hidden without the
            // F&B license, but its drop-down is still created and posted.
            foreach (cEditingFamilyTax editingFamilyTax in EditingFamilyTaxList)
            {
                HtmlTableRow tr = new HtmlTableRow();

                HtmlTableCell tdTaxFee = new HtmlTableCell();
                tdTaxFee.Attributes.Add("class", "cFamilyTaxFeeCell");
                tdTaxFee.Controls.Add(editingFamilyTax.ddlTaxFee);
                tr.Cells.Add(tdTaxFee);

                HtmlTableCell tdTaxRate = new HtmlTableCell();
                tdTaxRate.Attributes.Add("class", "cFamilyTaxFeeRateCell");
                tdTaxRate.Controls.Add(editingFamilyTax.ddlTaxFeeRate);
                tr.Cells.Add(tdTaxRate);

                HtmlTableCell tdApplyTo = new HtmlTableCell();
                tdApplyTo.Attributes.Add("class", "cFamilyTaxFeeAppliesToCell");
                tdApplyTo.Controls.Add(editingFamilyTax.ddlTaxAppliesTo);
                tr.Cells.Add(tdApplyTo);

                HtmlTableCell tdTaxFeeUse = new HtmlTableCell();
                tdTaxFeeUse.Attributes.Add("class", "cFamilyTaxFeeUseCell");
                tdTaxFeeUse.Controls.Add(editingFamilyTax.ddlTaxFeeUse);
                tdTaxFeeUse.Visible = this.isFBLicensed;
                tr.Cells.Add(tdTaxFeeUse);

                TABLETaxOnFamilyList.Rows.Add(tr);
            }
        }

        /// <summary>
        /// Loads all available/enabled Taxes. Only Tax Fees can be assigned to a Family, not Retentions
        /// </summary>
        private void LoadAvailableTaxes()
        {
            // Offers only active taxes of Type 0 or 1 that have at least one rate, ordered by
            // ApplyOrder and then by ID. The result is cached in session under a key specific to
            // this page.
            if (!this.IsPostBack || this.Session["FamilyEditdicAvailableTaxes"] == null)
            {
                foreach (TaxFee tf in CompanyDatabase.TaxFees.Where(tf => (tf.IsActive && (tf.Type == 0 || tf.Type == 1))).OrderBy(tf => tf.ApplyOrder).ThenBy(tf => tf.ID))
                {
                    //Do not load taxes that have no rates
                    if (tf.TaxFeeRates.Any())
                    {
                        dicAvailableTaxes.Add(tf.ID, tf.Designation);
                    }
                }

                this.Session["FamilyEditdicAvailableTaxes"] = dicAvailableTaxes;
            }
            else
            {
                // Postbacks reuse the cached dictionary, so rebuilt rows list the same taxes as
                // when they were rendered.
                dicAvailableTaxes = (Dictionary<int, string>)this.Session["FamilyEditdicAvailableTaxes"];
            }
        }

        /// <summary>
        /// Loads a family, given a valid ID from the Query String
        /// </summary>
        private void LoadFamily()
        {
            // With an ID, loads the family and its tax rows. Without one, a new family starts
            // active with every maximum discount at 100 and the other fields at their defaults.
            if (PageOperationID.HasValue)
            {
                var families = CompanyDatabase.Families.Where(family => (family.ID == PageOperationID));

                if (families.Any())
                {
                    this.family = families.First();
                    foreach (FamilyTaxFee familyTaxFee in this.family.FamilyTaxFees)
                    {
                        // A stored tax whose rate no longer exists gets no row, so the page
                        // neither shows it nor touches it on save.
                        var taxFeeRate = CompanyDatabase.TaxFeeRates.SingleOrDefault(tfr => (tfr.ID == familyTaxFee.TaxFeeRateID));

                        if (taxFeeRate != null)
                        {
                            //It has a rate defined. If this page operation is to clone and a new family, the family tax fee ID should be 0
                            cEditingFamilyTax newEditingFamilyTax = new cEditingFamilyTax((PageOperation == WebUIBaseDefinitions.ePageOperation.Edit) ? familyTaxFee.ID : 0, taxFeeRate.TaxFeeID, familyTaxFee.TaxFeeRateID, EditingFamilyTaxList.Count, ref dicAvailableTaxes, new EventHandler(ddlTaxFee_SelectedIndexChanged), ref dicFamilyTaxesReferences);

                            // Fills the rate, applies-to and use lists for the stored tax and
                            // preselects the saved rate, applies-to value and tax use.
                            FillWithTaxRatesAndApplyTo(taxFeeRate.TaxFeeID, ref newEditingFamilyTax.ddlTaxFeeRate, ref newEditingFamilyTax.ddlTaxAppliesTo, ref newEditingFamilyTax.ddlTaxFeeUse, familyTaxFee.TaxFeeRateID, familyTaxFee.AppliesTo, (eTaxUse)familyTaxFee.TaxUse);

                            EditingFamilyTaxList.Add(newEditingFamilyTax);
                        }
                    }
                }
            }
            else
            {
                this.family.IsActive = true;
                this.family.MaximumDiscountPercentage1 = 100;
                this.family.MaximumDiscountPercentage2 = 100;
                this.family.MaximumDiscountPercentage3 = 100;
                this.family.MaximumDiscountPercentage4 = 100;
                this.family.MaximumDiscountPercentage5 = 100;
                this.family.MaximumDiscountPercentage6 = 100;
                this.family.MaximumDiscountPercentage7 = 100;
                this.family.MaximumDiscountPercentage8 = 100;
                this.family.MaximumDiscountPercentage9 = 100;
                this.family.MaximumDiscountPercentageExtra = 100;
                this.family.MaximumDiscountPercentageHold = 100;

            }

            // Add at least 5 empty rows, and at least 10 rows in total
            for (byte i = 0; i < 5 || EditingFamilyTaxList.Count() < 10; i++)
            {
                // The loop adds blank rows until at least five have been added and the list holds
                // ten. For example, 3 loaded taxes give 10 rows and 8 give 13. List Count doubles
                // as the row number in control IDs, which keeps each ID unique.
                EditingFamilyTaxList.Add(new cEditingFamilyTax(0, 0, 0, EditingFamilyTaxList.Count, ref dicAvailableTaxes, new EventHandler(ddlTaxFee_SelectedIndexChanged), ref dicFamilyTaxesReferences));
            }
        }

        /// <summary>
        /// Copies the family into the form on the first request. New and cloned families get the
        /// highest existing family code plus one (41 gives 42, and 1 when the table is empty) in an
        /// editable box that takes focus. Edited families show their code locked, and the
        /// designation takes focus.
        /// </summary>
        private void BindForm()
        {
            if (PageOperation == WebUIBaseDefinitions.ePageOperation.Insert || PageOperation == WebUIBaseDefinitions.ePageOperation.Clone)
            {
                txtCode.Text = "1";
                var familyQuery = CompanyDatabase.Families.OrderByDescending(family => family.FamilyCode).Take(1);

                if (familyQuery.Any())
                {
                    txtCode.Text = (familyQuery.First().FamilyCode + 1).ToString();
                }

                txtCode.Focus();
            }
            else
            {
                txtCode.Text = this.family.FamilyCode.ToString();
                txtCode.Enabled = false;

                txtDesignation.Focus();
            }

            txtDesignation.Text = this.family.Designation;
            cbIsActive.Checked = this.family.IsActive;

            Global.SetSafeDropdownValue(ref ddlSAFTType, this.family.SAFTType);

            // Percentages are written in the shared percentage format, and the up-down controls
            // and validators use the matching decimal count.
            this.txtMaximumDiscountPercentage1.Text = this.family.MaximumDiscountPercentage1.ToString(Global.GetPercentageStringFormat());
            this.txtMaximumDiscountPercentage2.Text = this.family.MaximumDiscountPercentage2.ToString(Global.GetPercentageStringFormat());
            this.txtMaximumDiscountPercentage3.Text = this.family.MaximumDiscountPercentage3.ToString(Global.GetPercentageStringFormat());
            this.txtMaximumDiscountPercentage4.Text = this.family.MaximumDiscountPercentage4.ToString(Global.GetPercentageStringFormat());
            this.txtMaximumDiscountPercentage5.Text = this.family.MaximumDiscountPercentage5.ToString(Global.GetPercentageStringFormat());
            this.txtMaximumDiscountPercentage6.Text = this.family.MaximumDiscountPercentage6.ToString(Global.GetPercentageStringFormat());
            this.txtMaximumDiscountPercentage7.Text = this.family.MaximumDiscountPercentage7.ToString(Global.GetPercentageStringFormat());
            this.txtMaximumDiscountPercentage8.Text = this.family.MaximumDiscountPercentage8.ToString(Global.GetPercentageStringFormat());
            this.txtMaximumDiscountPercentage9.Text = this.family.MaximumDiscountPercentage9.ToString(Global.GetPercentageStringFormat());
            this.txtMaximumDiscountPercentageExtra.Text = this.family.MaximumDiscountPercentageExtra.ToString(Global.GetPercentageStringFormat());
            this.txtMaximumDiscountPercentageHold.Text = this.family.MaximumDiscountPercentageHold.ToString(Global.GetPercentageStringFormat());

            this.txtProfitPercentage1.Text = this.family.ProfitPercentage1.ToString(Global.GetPercentageStringFormat());
            this.txtProfitPercentage2.Text = this.family.ProfitPercentage2.ToString(Global.GetPercentageStringFormat());
            this.txtProfitPercentage3.Text = this.family.ProfitPercentage3.ToString(Global.GetPercentageStringFormat());
            this.txtProfitPercentage4.Text = this.family.ProfitPercentage4.ToString(Global.GetPercentageStringFormat());
            this.txtProfitPercentage5.Text = this.family.ProfitPercentage5.ToString(Global.GetPercentageStringFormat());
            this.txtProfitPercentage6.Text = this.family.ProfitPercentage6.ToString(Global.GetPercentageStringFormat());
            this.txtProfitPercentage7.Text = this.family.ProfitPercentage7.ToString(Global.GetPercentageStringFormat());
            this.txtProfitPercentage8.Text = this.family.ProfitPercentage8.ToString(Global.GetPercentageStringFormat());
            this.txtProfitPercentage9.Text = this.family.ProfitPercentage9.ToString(Global.GetPercentageStringFormat());
            this.txtProfitPercentageExtra.Text = this.family.ProfitPercentageExtra.ToString(Global.GetPercentageStringFormat());
            this.txtProfitPercentageHold.Text = this.family.ProfitPercentageHold.ToString(Global.GetPercentageStringFormat());

            // Colours are copied as stored. The TextChanged handlers that Page_Load calls after
            // this method rewrite them as six hex digits.
            this.txtPOSButtonTextColor.Text = this.family.POSButtonTextColor;
            this.txtPOSButtonBackgroundColor.Text = this.family.POSButtonBackgroundColor;
        }

        /// <summary>
        /// Finds the row of the changed tax list by its control ID and refills its other three
        /// lists for the new tax, with default selections. The blank item passes 0; when no rate
        /// has that tax ID, the three lists are emptied and disabled.
        /// </summary>
        protected void ddlTaxFee_SelectedIndexChanged(object sender, EventArgs e)
        {
            DropDownList currentDDLTaxFee = (DropDownList)sender;

            DropDownList ddlTaxRate = dicFamilyTaxesReferences[currentDDLTaxFee.ID].ddlTaxFeeRate;
            DropDownList ddlApplyTo = dicFamilyTaxesReferences[currentDDLTaxFee.ID].ddlTaxAppliesTo;
            DropDownList ddlTaxFeeUse = dicFamilyTaxesReferences[currentDDLTaxFee.ID].ddlTaxFeeUse;

            this.FillWithTaxRatesAndApplyTo(Convert.ToInt32(currentDDLTaxFee.SelectedValue), ref ddlTaxRate, ref ddlApplyTo, ref ddlTaxFeeUse);
        }

        /// <summary>
        /// Overload with no saved selections, so the first rate, the first applies-to option and
        /// Internal use are chosen.
        /// </summary>
        private void FillWithTaxRatesAndApplyTo(int TaxFeeID, ref DropDownList ddlTaxRate, ref DropDownList ddlApplyTo, ref DropDownList ddlTaxFeeUse)
        {
            this.FillWithTaxRatesAndApplyTo(TaxFeeID, ref ddlTaxRate, ref ddlApplyTo, ref ddlTaxFeeUse, null, null, null);
        }

        /// <summary>
        /// Clears the three lists. If the tax has rates, it lists them with the saved rate or the
        /// first one selected, then adds the three applies-to options and the two use options. Each
        /// list is enabled only when it has items. An empty rate list reports SelectedIndex -1,
        /// which HasValidTaxes and ConfirmForm read as a row with no tax.
        /// </summary>
        private void FillWithTaxRatesAndApplyTo(int TaxFeeID, ref DropDownList ddlTaxRate, ref DropDownList ddlApplyTo, ref DropDownList ddlTaxFeeUse, int? DefaultTaxRateID, int? DefaultApplyTo, eTaxUse? defaultTaxUse)
        {
            ddlTaxRate.Items.Clear();
            ddlApplyTo.Items.Clear();
            ddlTaxFeeUse.Items.Clear();

            // Load tax rates
            var taxFeeRates = CompanyDatabase.TaxFeeRates.Where(tr => tr.TaxFeeID == TaxFeeID);

            if (taxFeeRates.Any())
            {
                TaxFee currentTaxFee = CompanyDatabase.TaxFees.Where(tf => (tf.ID == TaxFeeID)).First();
                ListItem item;
                string stringFormat;

                // Type 0 rates are shown as percentages. Any other type is shown as a fixed amount
                // using the local currency's article decimals.
                if (currentTaxFee.Type == 0)
                {
                    stringFormat = Global.GetPercentageStringFormat();
                }
                else
                {
                    //Get the format related to the local Currency Article Decimals (Euro)
                    stringFormat = Global.GetValueStringFormat(LocalCurrencyArticleDecimals);
                }

                foreach (TaxFeeRate tr in taxFeeRates)
                {
                    // The fixed amount is cast to float so both branches share one type before
                    // formatting. Each item's value is the rate ID, which is what gets saved.
                    item = new ListItem(((currentTaxFee.Type == 0) ? tr.Percentage : (float)tr.FixedAmount).ToString(stringFormat), tr.ID.ToString());
                    
                    ddlTaxRate.Items.Add(item);
                }

                if (ddlTaxRate.Items.Count > 0)
                {
                    if (!DefaultTaxRateID.HasValue)
                    {
                        ddlTaxRate.SelectedIndex = 0;
                    }
                    else
                    {
                        Global.SetSafeDropdownValue(ref ddlTaxRate, DefaultTaxRateID);
                    }
                }

                // Load apply to values
                ddlApplyTo.Items.Add(new ListItem(Resource.GetString("FamilyTaxAppliesToSalesAndPurchases"), ((byte)eTaxAppliesTo.Both).ToString()));
                // The items carry the byte values of eTaxAppliesTo, so the selected value converts
                // straight back with Convert.ToByte on save.
                ddlApplyTo.Items.Add(new ListItem(Resource.GetString("FamilyTaxAppliesToSalesOnly"), ((byte)eTaxAppliesTo.SalesOnly).ToString()));
                ddlApplyTo.Items.Add(new ListItem(Resource.GetString("FamilyTaxAppliesToPurchasesOnly"), ((byte)eTaxAppliesTo.PurchasesOnly).ToString()));

                if (!DefaultApplyTo.HasValue)
                {
                    ddlApplyTo.SelectedIndex = 0;
                }
                else
                {
                    Global.SetSafeDropdownValue(ref ddlApplyTo, DefaultApplyTo);
                }

                ddlTaxFeeUse.Items.Add(new ListItem(Resource.GetString("TaxUseInternal"), ((byte)eTaxUse.Internal).ToString()));
                ddlTaxFeeUse.Items.Add(new ListItem(Resource.GetString("TaxUseExternal"), ((byte)eTaxUse.External).ToString()));

                // Rows without a saved use default to Internal.
                if (!defaultTaxUse.HasValue)
                {
                    Global.SetSafeDropdownValue(ref ddlTaxFeeUse, (int)eTaxUse.Internal);
                }
                else
                {
                    Global.SetSafeDropdownValue(ref ddlTaxFeeUse, (int)defaultTaxUse.Value);
                }
            }

            // A tax with no rates leaves all three lists empty and disabled, so the row counts as
            // having no tax.
            ddlTaxRate.Enabled = ddlTaxRate.Items.Count > 0;
            ddlApplyTo.Enabled = ddlApplyTo.Items.Count > 0;
            ddlTaxFeeUse.Enabled = ddlTaxFeeUse.Items.Count > 0;
        }

        /// <summary>
        /// Handles both buttons by command name. Cancel is client-side and never reaches this
        /// method.
        /// </summary>
        private void wucButton_OnCommand(String command, String argument)
        {
            switch (command)
            {
                case "Subfamilies":
                    // The first level is seeded only once per page; later clicks reuse the session
                    // list and keep the edits made so far. On Edit and Clone it is filled from the
                    // database with the family ID as parent. On Insert it starts empty.
                    if (Session[SESSION_NAME_SUBFAMILIES] == null)
                    {
                        cSubFamilies subFamilies = new cSubFamilies();

                        if (PageOperation == WebUIBaseDefinitions.ePageOperation.Edit || PageOperation == WebUIBaseDefinitions.ePageOperation.Clone)
                        {
                            var query = CompanyDatabase.SubFamilies.Where(sf => sf.FamilyID == PageOperationID);

                            foreach (SubFamily subFamily in query)
                            {
                                // Stored rows pass their database ID as OriginalID, so the
                                // constructor does not mark them Inserted.
                                subFamilies.Add(subFamily.ID, PageOperationID.Value, subFamily.Code, subFamily.Designation);
                            }
                        }

                        Session[SESSION_NAME_SUBFAMILIES] = subFamilies;
                    }

                    // The window receives the family ID as parentUniqueID (0 for a new family),
                    // the URL-encoded designation and the current page operation parameters.
                    Window.Open("FamilySubFamilies", String.Format(Resource.GetString("FamilySubFamiliesEdit"), this.txtDesignation.Text), String.Format("{0}FamilySubFamilyFileList.aspx?parentUniqueID={1}&FamilyDesignation={2}{3}",
                                CurrentSession.Path.HTTP.MFiles, PageOperationID.GetValueOrDefault(), Global.GetSafeURLEncode(this, this.txtDesignation.Text), GetPageOperationURLParameters("&")), 500, 400);
                    break;

                case "Confirm":
                    // A failed tax check has already shown a confirmation box, so saving stops
                    // here. Confirming the box saves through lbConfirmWithoutDefiningTaxes_Click
                    // instead.
                    if (!HasValidTaxes())
                    {
                        return;
                    }
                    ConfirmForm();
                    break;
            }
        }

        /// <summary>
        /// Returns true on Edit, or when any row has a rate selected. Otherwise it shows a Yes/No
        /// warning whose Yes action triggers the link button, and returns false.
        /// </summary>
        private bool HasValidTaxes()
        {
            //Check if the user has assigned any tax
            if ((PageOperation != WebUIBaseDefinitions.ePageOperation.Edit && !EditingFamilyTaxList.Where(eftl => eftl.ddlTaxFeeRate.SelectedIndex >= 0).Any()))
            {
                List<MessageBox.cResponseAction> actions = new List<MessageBox.cResponseAction>();
                actions.Add(new MessageBox.cResponseAction(MessageBox.eButton.Yes, lbConfirmWithoutDefiningTaxes));

                MessageBox.Show(this, "FamilyConfirmWithoutDefiningTaxes", "", Resource.GetString("FamilyConfirmWithoutDefiningTaxes"), "", MessageBox.eButtons.YesNo, MessageBox.eIcon.Warning, false, actions, false, true, 0, 0);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Confirming the warning saves without repeating the tax check.
        /// </summary>
        protected void lbConfirmWithoutDefiningTaxes_Click(object sender, EventArgs e)
        {
            ConfirmForm();
        }

        /// <summary>
        /// Saves in stages, each with its own SubmitChanges: the family first so a new one gets its
        /// ID, then the tax rows, then the sub-families, then an optional category. On Edit it also
        /// tracks whether price-affecting data changed. Any exception is caught and shown in the
        /// message panel, and stages submitted before the failure stay saved.
        /// </summary>
        private void ConfirmForm()
        {
            try
            {
                bool forceSalePriceRecalculationOnArticles = false;

                // Cloning saves the form values as a new family instead of changing the source
                // row.
                if (PageOperation == WebUIBaseDefinitions.ePageOperation.Clone)
                {
                    this.family = new Family();
                }

                this.family.FamilyCode = Convert.ToInt32(this.txtCode.Text);
                this.family.Designation = this.txtDesignation.Text;

                if (PageOperation == WebUIBaseDefinitions.ePageOperation.Edit)
                {
                    // Switching the active flag on Edit stamps every article of the family with
                    // the current time and user, and those changes go out in the next submit.
                    if(this.family.IsActive != this.cbIsActive.Checked)
                    {
                        IQueryable<Article> familyArticles = this.CompanyDatabase.Articles.Where(fa => fa.FamilyID == this.family.ID);

                        foreach (Article fa in familyArticles)
                        {
                            fa.LastChangeDate = DateTime.Now;
                            fa.LastChangeUserAccountID = CurrentSession.UserAccount.ID;
                        }
                    }
                }

                this.family.IsActive = this.cbIsActive.Checked;

                // On Edit, the SAFT type and all 22 percentages are compared with the stored
                // values before being overwritten. Any difference sets the flag that opens the
                // price update window.
                if (PageOperation == WebUIBaseDefinitions.ePageOperation.Edit)
                {
                    if (this.family.SAFTType != Convert.ToByte(this.ddlSAFTType.SelectedValue) ||
                        this.family.MaximumDiscountPercentage1 != ConvertToFloat(this.txtMaximumDiscountPercentage1.Text) ||
                        this.family.MaximumDiscountPercentage2 != ConvertToFloat(this.txtMaximumDiscountPercentage2.Text) ||
                        this.family.MaximumDiscountPercentage3 != ConvertToFloat(this.txtMaximumDiscountPercentage3.Text) ||
                        this.family.MaximumDiscountPercentage4 != ConvertToFloat(this.txtMaximumDiscountPercentage4.Text) ||
                        this.family.MaximumDiscountPercentage5 != ConvertToFloat(this.txtMaximumDiscountPercentage5.Text) ||
                        this.family.MaximumDiscountPercentage6 != ConvertToFloat(this.txtMaximumDiscountPercentage6.Text) ||
                        this.family.MaximumDiscountPercentage7 != ConvertToFloat(this.txtMaximumDiscountPercentage7.Text) ||
                        this.family.MaximumDiscountPercentage8 != ConvertToFloat(this.txtMaximumDiscountPercentage8.Text) ||
                        this.family.MaximumDiscountPercentage9 != ConvertToFloat(this.txtMaximumDiscountPercentage9.Text) ||
                        this.family.MaximumDiscountPercentageExtra != ConvertToFloat(this.txtMaximumDiscountPercentageExtra.Text) ||
                        this.family.MaximumDiscountPercentageHold != ConvertToFloat(this.txtMaximumDiscountPercentageHold.Text) ||
                        this.family.ProfitPercentage1 != ConvertToFloat(this.txtProfitPercentage1.Text) ||
                        this.family.ProfitPercentage2 != ConvertToFloat(this.txtProfitPercentage2.Text) ||
                        this.family.ProfitPercentage3 != ConvertToFloat(this.txtProfitPercentage3.Text) ||
                        this.family.ProfitPercentage4 != ConvertToFloat(this.txtProfitPercentage4.Text) ||
                        this.family.ProfitPercentage5 != ConvertToFloat(this.txtProfitPercentage5.Text) ||
                        this.family.ProfitPercentage6 != ConvertToFloat(this.txtProfitPercentage6.Text) ||
                        this.family.ProfitPercentage7 != ConvertToFloat(this.txtProfitPercentage7.Text) ||
                        this.family.ProfitPercentage8 != ConvertToFloat(this.txtProfitPercentage8.Text) ||
                        this.family.ProfitPercentage9 != ConvertToFloat(this.txtProfitPercentage9.Text) ||
                        this.family.ProfitPercentageExtra != ConvertToFloat(this.txtProfitPercentageExtra.Text) ||
                        this.family.ProfitPercentageHold != ConvertToFloat(this.txtProfitPercentageHold.Text)
                        )
                    {
                        forceSalePriceRecalculationOnArticles = true;
                    }
                }

                this.family.SAFTType = Convert.ToByte(this.ddlSAFTType.SelectedValue);
                this.family.MaximumDiscountPercentage1 = Limit(ConvertToFloat(this.txtMaximumDiscountPercentage1.Text), 0, 100);
                this.family.MaximumDiscountPercentage2 = Limit(ConvertToFloat(this.txtMaximumDiscountPercentage2.Text), 0, 100);
                this.family.MaximumDiscountPercentage3 = Limit(ConvertToFloat(this.txtMaximumDiscountPercentage3.Text), 0, 100);
                this.family.MaximumDiscountPercentage4 = Limit(ConvertToFloat(this.txtMaximumDiscountPercentage4.Text), 0, 100);
                this.family.MaximumDiscountPercentage5 = Limit(ConvertToFloat(this.txtMaximumDiscountPercentage5.Text), 0, 100);
                this.family.MaximumDiscountPercentage6 = Limit(ConvertToFloat(this.txtMaximumDiscountPercentage6.Text), 0, 100);
                this.family.MaximumDiscountPercentage7 = Limit(ConvertToFloat(this.txtMaximumDiscountPercentage7.Text), 0, 100);
                this.family.MaximumDiscountPercentage8 = Limit(ConvertToFloat(this.txtMaximumDiscountPercentage8.Text), 0, 100);
                this.family.MaximumDiscountPercentage9 = Limit(ConvertToFloat(this.txtMaximumDiscountPercentage9.Text), 0, 100);
                this.family.MaximumDiscountPercentageExtra = Limit(ConvertToFloat(this.txtMaximumDiscountPercentageExtra.Text), 0, 100);
                this.family.MaximumDiscountPercentageHold = Limit(ConvertToFloat(this.txtMaximumDiscountPercentageHold.Text), 0, 100);
                this.family.ProfitPercentage1 = Limit(ConvertToFloat(this.txtProfitPercentage1.Text), 0, 100);
                this.family.ProfitPercentage2 = Limit(ConvertToFloat(this.txtProfitPercentage2.Text), 0, 100);
                this.family.ProfitPercentage3 = Limit(ConvertToFloat(this.txtProfitPercentage3.Text), 0, 100);
                this.family.ProfitPercentage4 = Limit(ConvertToFloat(this.txtProfitPercentage4.Text), 0, 100);
                this.family.ProfitPercentage5 = Limit(ConvertToFloat(this.txtProfitPercentage5.Text), 0, 100);
                this.family.ProfitPercentage6 = Limit(ConvertToFloat(this.txtProfitPercentage6.Text), 0, 100);
                this.family.ProfitPercentage7 = Limit(ConvertToFloat(this.txtProfitPercentage7.Text), 0, 100);
                this.family.ProfitPercentage8 = Limit(ConvertToFloat(this.txtProfitPercentage8.Text), 0, 100);
                this.family.ProfitPercentage9 = Limit(ConvertToFloat(this.txtProfitPercentage9.Text), 0, 100);
                this.family.ProfitPercentageExtra = Limit(ConvertToFloat(this.txtProfitPercentageExtra.Text), 0, 100);
                this.family.ProfitPercentageHold = Limit(ConvertToFloat(this.txtProfitPercentageHold.Text), 0, 100);

                // Colours are stored in upper case, the same case the handlers below produce.
                this.family.POSButtonTextColor = this.txtPOSButtonTextColor.Text.ToUpper();
                this.family.POSButtonBackgroundColor = this.txtPOSButtonBackgroundColor.Text.ToUpper();

                this.family.LastChangeDate = DateTime.Now;

                // Only a family without an ID, meaning new or cloned, is inserted; an edited
                // family is already tracked by the context.
                if (this.family.ID <= 0)
                {
                    this.CompanyDatabase.Families.InsertOnSubmit(this.family);
                }

                // This submit gives a new family its ID, which the tax records and sub-families
                // below need.
                this.CompanyDatabase.SubmitChanges();

                // Save the current editing tax list
                foreach (cEditingFamilyTax editingFamilyTax in EditingFamilyTaxList)
                {
                    // Each row is matched to its stored FamilyTaxFee by ID. Cloned and blank rows
                    // have ID 0, so they always create new records.
                    FamilyTaxFee newOrUpdatedFamilyTax = null;

                    if (editingFamilyTax.ID > 0)
                    {
                        var query = CompanyDatabase.FamilyTaxFees.Where(ftf => ftf.ID == editingFamilyTax.ID);

                        if (query.Any())
                        {
                            newOrUpdatedFamilyTax = query.First();
                        }
                    }

                    // A row with a rate selected is inserted or updated, and a row without one
                    // deletes its stored record if it has one. On Edit, adding, changing or
                    // removing a tax sets the recalculation flag.
                    if (editingFamilyTax.ddlTaxFeeRate.SelectedIndex >= 0)
                    {
                        if (newOrUpdatedFamilyTax == null)
                        {
                            newOrUpdatedFamilyTax = new FamilyTaxFee();

                            newOrUpdatedFamilyTax.FamilyID = this.family.ID;

                            if (PageOperation == WebUIBaseDefinitions.ePageOperation.Edit)
                            {
                                forceSalePriceRecalculationOnArticles = true;
                            }
                        }

                        if (PageOperation == WebUIBaseDefinitions.ePageOperation.Edit)
                        {
                            if (newOrUpdatedFamilyTax.TaxFeeRateID != Convert.ToInt32(editingFamilyTax.ddlTaxFeeRate.SelectedValue) ||
                                newOrUpdatedFamilyTax.AppliesTo != Convert.ToByte(editingFamilyTax.ddlTaxAppliesTo.SelectedValue) ||
                                newOrUpdatedFamilyTax.TaxUse != Convert.ToByte(editingFamilyTax.ddlTaxFeeUse.SelectedValue))
                            {
                                forceSalePriceRecalculationOnArticles = true;
                            }
                        }

                        newOrUpdatedFamilyTax.TaxFeeRateID = Convert.ToInt32(editingFamilyTax.ddlTaxFeeRate.SelectedValue);
                        newOrUpdatedFamilyTax.AppliesTo = Convert.ToByte(editingFamilyTax.ddlTaxAppliesTo.SelectedValue);
                        newOrUpdatedFamilyTax.TaxUse = Convert.ToByte(editingFamilyTax.ddlTaxFeeUse.SelectedValue);

                        // Only records that have no database ID yet are queued for insert; loaded
                        // ones are already tracked.
                        if (newOrUpdatedFamilyTax.ID <= 0)
                        {
                            this.CompanyDatabase.FamilyTaxFees.InsertOnSubmit(newOrUpdatedFamilyTax);
                        }
                    }
                    else if (newOrUpdatedFamilyTax != null)
                    {
                        this.CompanyDatabase.FamilyTaxFees.DeleteOnSubmit(newOrUpdatedFamilyTax);

                        if (PageOperation == WebUIBaseDefinitions.ePageOperation.Edit)
                        {
                            forceSalePriceRecalculationOnArticles = true;
                        }
                    }
                }

                // Sends all tax inserts, updates and deletes in one submit.
                this.CompanyDatabase.SubmitChanges();

                // Sub-families are saved only after the family has its ID, because new first-level
                // rows take it as their FamilyID.
                this.SaveSubFamilies(this.family);

                // The new category reuses the family code unless that code is taken, in which case
                // it gets the highest category code plus one. For example, family code 7 with
                // categories 1 to 12 gives 13. It copies the designation, colours and active
                // state.
                if (cbCreateCategory.Checked)
                {
                    int code = this.family.FamilyCode;

                    //If code already exists, use max+1
                    if (this.CompanyDatabase.Categories.Where(c => c.Code == code).Any())
                    {
                        var query = this.CompanyDatabase.Categories.OrderByDescending(category => category.Code).Select(category => category.Code);
                        int newCode = query.FirstOrDefault();

                        newCode++;
                        code = newCode;
                    }

                    Category category = new Category() { Code = code, Designation = this.family.Designation, ButtonTextColor = this.family.POSButtonTextColor, ButtonBackgroundColor = this.family.POSButtonBackgroundColor, IsActive = this.family.IsActive, LastChangeDate = DateTime.Now };
                    this.CompanyDatabase.Categories.InsertOnSubmit(category);
                    this.CompanyDatabase.SubmitChanges();
                }

                // When price-affecting data changed, opens the price update window with the
                // FromFamilyChange type and closes this one. Otherwise it refreshes the parent
                // list, selecting the edited item on Edit, and closes.
                if (forceSalePriceRecalculationOnArticles == true)
                {

                    this.Window.Open("FamilyEditUpdateArticlesPrice",
                                Resource.GetString("FamilyEditTitle"),
                                String.Format("{0}ArticleUpdatePrices.aspx?type={1}{2}",
                                CurrentSession.Path.HTTP.MFiles, (byte)eArticleUpdatePricesType.FromFamilyChange, GetPageOperationURLParameters("&")), 430, 180, cWindow.DefaultPropertiesModal | cWindow.eWindowProperties.Draggable);


                    this.Window.Close();
                }
                else
                {
                    this.Window.RefreshParentListAndCloseCurrentWindow(PageOperation == WebUIBaseDefinitions.ePageOperation.Edit); // on edit must be true, to identify the edited item on the list
                }
            }
            catch (Exception ex)
            {
                bool logError = true;

                String errorMessage = Resource.GetString("FamilyUpdateError");

                // The two SQL error numbers tested below are reported with the code-in-use message
                // and are not logged. Any other error is logged as fatal and shown with the
                // general update message.
                if (ex is System.Data.SqlClient.SqlException)
                {
                    int number = ((System.Data.SqlClient.SqlException)ex).Number;

                    if (number == 2601 || number == 2627)
                    {
                        errorMessage = Resource.GetString("FamilyUpdateErrorCodeInUse");
                        logError = false;
                    }
                }

                if (logError) { LogTools.Add(Web.LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, Request)); }

                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), errorMessage, false);
            }
        }

        /// <summary>
        /// Writes the three session levels to the database in two passes: deletions first, deepest
        /// level first, then inserts and updates from the top level down, so each new child can
        /// take its parent's fresh database ID through ParentUniqueID. When no first-level list
        /// exists and the page is cloning, the source family's tree is copied instead. All three
        /// session keys are removed at the end.
        /// </summary>
        private void SaveSubFamilies(Family family)
        {
            //First delete to avoid errors
            if (this.Session[SESSION_NAME_SUBSUBSUBFAMILIES] != null)
            {
                // Only deleted nodes that have a database ID need a delete. Deleted nodes that
                // were never saved are simply not written.
                foreach (cSubFamily subSubSubFamily in ((cSubFamilies)this.Session[SESSION_NAME_SUBSUBSUBFAMILIES]).GetAll().Where(sf => sf.OriginalID != 0 && sf.Deleted))
                {
                    SubSubSubFamily deleteSubSubSubFamily = this.CompanyDatabase.SubSubSubFamilies.SingleOrDefault(sssf => sssf.ID == subSubSubFamily.OriginalID);

                    if (deleteSubSubSubFamily != null)
                    {
                        this.CompanyDatabase.SubSubSubFamilies.DeleteOnSubmit(deleteSubSubSubFamily);
                    }
                }

                this.CompanyDatabase.SubmitChanges();
            }

            if (this.Session[SESSION_NAME_SUBSUBFAMILIES] != null)
            {
                foreach (cSubFamily subSubFamily in ((cSubFamilies)this.Session[SESSION_NAME_SUBSUBFAMILIES]).GetAll().Where(sf => sf.OriginalID != 0 && sf.Deleted))
                {
                    SubSubFamily deleteSubSubFamily = this.CompanyDatabase.SubSubFamilies.SingleOrDefault(ssf => ssf.ID == subSubFamily.OriginalID);

                    if (deleteSubSubFamily != null)
                    {
                        this.CompanyDatabase.SubSubFamilies.DeleteOnSubmit(deleteSubSubFamily);
                    }
                }

                this.CompanyDatabase.SubmitChanges();
            }

            if (this.Session[SESSION_NAME_SUBFAMILIES] != null)
            {
                foreach (cSubFamily subFamily in ((cSubFamilies)this.Session[SESSION_NAME_SUBFAMILIES]).GetAll().Where(sf => sf.OriginalID != 0 && sf.Deleted))
                {
                    SubFamily deleteSubFamily = this.CompanyDatabase.SubFamilies.SingleOrDefault(sf => sf.ID == subFamily.OriginalID);

                    if (deleteSubFamily != null)
                    {
                        this.CompanyDatabase.SubFamilies.DeleteOnSubmit(deleteSubFamily);
                    }
                }

                this.CompanyDatabase.SubmitChanges();
            }

            //Then insert and update
            if (this.Session[SESSION_NAME_SUBFAMILIES] != null)
            {
                cSubFamilies subFamilies = (cSubFamilies)this.Session[SESSION_NAME_SUBFAMILIES];

                // Only nodes marked Inserted or Updated are written; other statuses are left
                // alone.
                foreach (cSubFamily subFamily in subFamilies.GetAll().Where(sf => sf.Status == eObjectStatus.Updated || sf.Status == eObjectStatus.Inserted))
                {
                    SubFamily newOrUpdatedSubFamily = new SubFamily();

                    // On Edit, a node with a database ID loads that row, and the node is skipped
                    // if the row has gone. On Clone the loaded nodes still become new rows, so the
                    // copies attach to the new family.
                    if (subFamily.OriginalID > 0 && PageOperation == WebUIBaseDefinitions.ePageOperation.Edit)
                    {
                        newOrUpdatedSubFamily = this.CompanyDatabase.SubFamilies.SingleOrDefault(sf => sf.ID == subFamily.OriginalID);

                        if (newOrUpdatedSubFamily == null)
                        {
                            continue;
                        }
                    }

                    newOrUpdatedSubFamily.Designation = subFamily.Designation;

                    // A new row is submitted at once so its generated ID can be stored in
                    // OriginalID, where the next level finds it.
                    if (newOrUpdatedSubFamily.ID == 0)
                    {
                        newOrUpdatedSubFamily.FamilyID = family.ID;
                        newOrUpdatedSubFamily.Code = subFamily.Code;
                        this.CompanyDatabase.SubFamilies.InsertOnSubmit(newOrUpdatedSubFamily);

                        this.CompanyDatabase.SubmitChanges();
                        subFamily.OriginalID = newOrUpdatedSubFamily.ID;
                    }
                    else
                    {
                        this.CompanyDatabase.SubmitChanges();
                    }
                }

                // Deeper levels are processed only inside this branch, so they are saved only when
                // the first-level list exists in session.
                if (this.Session[SESSION_NAME_SUBSUBFAMILIES] != null)
                {
                    cSubFamilies subSubFamilies = (cSubFamilies)this.Session[SESSION_NAME_SUBSUBFAMILIES];

                    foreach (cSubFamily subSubFamily in subSubFamilies.GetAll().Where(ssf => ssf.Status == eObjectStatus.Updated || ssf.Status == eObjectStatus.Inserted))
                    {
                        SubSubFamily newOrUpdatedSubSubFamily = new SubSubFamily();

                        if (subSubFamily.OriginalID > 0 && PageOperation == WebUIBaseDefinitions.ePageOperation.Edit)
                        {
                            newOrUpdatedSubSubFamily = this.CompanyDatabase.SubSubFamilies.SingleOrDefault(ssf => ssf.ID == subSubFamily.OriginalID);

                            if (newOrUpdatedSubSubFamily == null)
                            {
                                continue;
                            }
                        }

                        newOrUpdatedSubSubFamily.Designation = subSubFamily.Designation;

                        if (newOrUpdatedSubSubFamily.ID == 0)
                        {
                            // The parent node must be in the first-level list. It was saved in the
                            // loop above, so its OriginalID is already a database ID.
                            int subFamilyID = subFamilies.GetFromUniqueID(subSubFamily.ParentUniqueID).OriginalID;
                            newOrUpdatedSubSubFamily.SubFamilyID = subFamilyID;
                            newOrUpdatedSubSubFamily.Code = subSubFamily.Code;
                            this.CompanyDatabase.SubSubFamilies.InsertOnSubmit(newOrUpdatedSubSubFamily);

                            this.CompanyDatabase.SubmitChanges();
                            subSubFamily.OriginalID = newOrUpdatedSubSubFamily.ID;
                        }
                        else
                        {
                            this.CompanyDatabase.SubmitChanges();
                        }
                    }

                    if (this.Session[SESSION_NAME_SUBSUBSUBFAMILIES] != null)
                    {
                        foreach (cSubFamily subSubSubFamily in ((cSubFamilies)this.Session[SESSION_NAME_SUBSUBSUBFAMILIES]).GetAll().Where(sssf => sssf.Status == eObjectStatus.Updated || sssf.Status == eObjectStatus.Inserted))
                        {
                            SubSubSubFamily newOrUpdatedSubSubSubFamily = new SubSubSubFamily();

                            if (subSubSubFamily.OriginalID > 0 && PageOperation == WebUIBaseDefinitions.ePageOperation.Edit)
                            {
                                newOrUpdatedSubSubSubFamily = this.CompanyDatabase.SubSubSubFamilies.SingleOrDefault(sssf => sssf.ID == subSubSubFamily.OriginalID);

                                if (newOrUpdatedSubSubSubFamily == null)
                                {
                                    continue;
                                }
                            }

                            newOrUpdatedSubSubSubFamily.Designation = subSubSubFamily.Designation;

                            if (newOrUpdatedSubSubSubFamily.ID == 0)
                            {
                                // The parent is looked up in the second-level list, whose new
                                // nodes received their IDs in the previous loop.
                                int subSubFamilyID = subSubFamilies.GetFromUniqueID(subSubSubFamily.ParentUniqueID).OriginalID;
                                newOrUpdatedSubSubSubFamily.SubSubFamilyID = subSubFamilyID;
                                newOrUpdatedSubSubSubFamily.Code = subSubSubFamily.Code;
                                this.CompanyDatabase.SubSubSubFamilies.InsertOnSubmit(newOrUpdatedSubSubSubFamily);

                                this.CompanyDatabase.SubmitChanges();
                                subSubSubFamily.OriginalID = newOrUpdatedSubSubSubFamily.ID;
                            }
                            else
                            {
                                this.CompanyDatabase.SubmitChanges();
                            }
                        }
                    }
                }
            }

            //Clone Operation
            else if (PageOperation == WebUIBaseDefinitions.ePageOperation.Clone)
            {
                foreach (SubFamily subfamily in CompanyDatabase.SubFamilies.Where(sf => sf.FamilyID == PageOperationID))
                {
                    var newSubFamily = new SubFamily() { FamilyID = family.ID, Code = subfamily.Code, Designation = subfamily.Designation };
                    CompanyDatabase.SubFamilies.InsertOnSubmit(newSubFamily);
                    CompanyDatabase.SubmitChanges();

                    foreach (SubSubFamily subSubfamily in CompanyDatabase.SubSubFamilies.Where(ssf => ssf.SubFamilyID == subfamily.ID))
                    {
                        var newSubSubFamily = new SubSubFamily() { SubFamilyID = newSubFamily.ID, Code = subSubfamily.Code, Designation = subSubfamily.Designation };
                        CompanyDatabase.SubSubFamilies.InsertOnSubmit(newSubSubFamily);
                        CompanyDatabase.SubmitChanges();

                        foreach (SubSubSubFamily subSubSubFamily in CompanyDatabase.SubSubSubFamilies.Where(sssf => sssf.SubSubFamilyID == subSubfamily.ID))
                        {
                            var newSubSubSubFamily = new SubSubSubFamily() { SubSubFamilyID = newSubSubFamily.ID, Code = subSubSubFamily.Code, Designation = subSubSubFamily.Designation };
                            CompanyDatabase.SubSubSubFamilies.InsertOnSubmit(newSubSubSubFamily);
                            CompanyDatabase.SubmitChanges();
                        }
                    }
                }
            }

            // Clearing the keys ends the sub-family session state, so the next page for any family
            // starts fresh.
            this.Session.Remove(SESSION_NAME_SUBFAMILIES);
            this.Session.Remove(SESSION_NAME_SUBSUBFAMILIES);
            this.Session.Remove(SESSION_NAME_SUBSUBSUBFAMILIES);
        }

        /// <summary>
        /// Passes the typed colour to the picker, then parses it as hex RGB and rewrites the box as
        /// six upper-case hex digits from the parsed colour. For example, a parse giving R=255,
        /// G=0, B=10 is written back as FF000A. An empty box clears the preview's text colour.
        /// </summary>
        protected void txtPOSButtonTextColor_TextChanged(object sender, EventArgs e)
        {
            wucCPPOSButtonTextColor.ColorCode = txtPOSButtonTextColor.Text;

            if (txtPOSButtonTextColor.Text.Length > 0)
            {
                lblPOSButtonExampleText.ForeColor = Global.GetColorFromHexRGB(txtPOSButtonTextColor.Text);
                txtPOSButtonTextColor.Text = lblPOSButtonExampleText.ForeColor.R.ToString("X2") + lblPOSButtonExampleText.ForeColor.G.ToString("X2") + lblPOSButtonExampleText.ForeColor.B.ToString("X2");
            }
            else
            {
                lblPOSButtonExampleText.ForeColor = System.Drawing.Color.Empty;
            }
        }

        /// <summary>
        /// Same steps as the text colour handler, applied to the preview's background colour and
        /// its picker.
        /// </summary>
        protected void txtPOSButtonBackgroundColor_TextChanged(object sender, EventArgs e)
        {
            wucCPPOSButtonBackgroundColor.ColorCode = txtPOSButtonBackgroundColor.Text;

            if (txtPOSButtonBackgroundColor.Text.Length > 0)
            {
                lblPOSButtonExampleText.BackColor = Global.GetColorFromHexRGB(txtPOSButtonBackgroundColor.Text);
                txtPOSButtonBackgroundColor.Text = lblPOSButtonExampleText.BackColor.R.ToString("X2") + lblPOSButtonExampleText.BackColor.G.ToString("X2") + lblPOSButtonExampleText.BackColor.B.ToString("X2");
            }
            else
            {
                lblPOSButtonExampleText.BackColor = System.Drawing.Color.Empty;
            }
        }

        #endregion FUNCTION
    }
}
