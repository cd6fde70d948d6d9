/*
 * Hosts a pop-up editor for the table-number ranges of one service zone, with one row per range
 * for its bounds, price type, table type, promotions, preparation-center printing, tip suggestion
 * and tax use. OnInit builds or restores the row controls through LoadTables, Page_Load adds them
 * to the HTML table through DrawTable, and the Confirm button runs ConfirmForm. The saved ranges
 * and the row controls are kept in session under separate keys so they survive postbacks.
 * ConfirmForm validates every filled row, writes the result back to session sorted by lower bound,
 * and closes the window.
 */
using static Web.ResourceTools;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Web.BusinessFunctions;
using Web.WebUserControls;
using DorneTia;
using Unit = System.Web.UI.WebControls.Unit;

namespace Web.MFiles
{
    public partial class ServiceZoneTableList : WebUIBasePage
    {
        /// <summary>
        /// Session key for the list of ServiceZoneTable ranges; LoadTables reads it and ConfirmForm
        /// overwrites it with the confirmed ranges.
        /// </summary>
        public const string SESSION_NAME_SERVICE_ZONE_TABLE_LIST = "ServiceZoneTableList";
        /// <summary>
        /// Session key for a copy of the stored ranges, written once in LoadTables on Add when
        /// still empty; this class never reads it back.
        /// </summary>
        public const string SESSION_NAME_SERVICE_ZONE_TABLE_LIST_BACKUP = "ServiceZoneTableListBackup";
        /// <summary>
        /// Session key for the cTables rows, so a postback reuses the same controls and their
        /// posted values instead of rebuilding them from the ranges.
        /// </summary>
        private const string SESSION_NAME_SERVICE_ZONE_TABLE_LIST_TEMPORARY = "ServiceZoneTableListTemporary";

        /// <summary>
        /// Row controls shown in the grid: one per stored range, then 15 empty rows for new
        /// entries.
        /// </summary>
        private List<cTables> listTables = new List<cTables>();
        private List<ServiceZoneTable> listServiceZoneTables = new List<ServiceZoneTable>();
        /// <summary>
        /// Delivery licence flag; it selects a three-way type dropdown over a balcony checkbox in
        /// DrawTable and ConfirmForm, and picks the type column label.
        /// </summary>
        private bool hasDelivery;

        public override string PageOptionID => "fileServiceZones";

        protected override void OnInit(EventArgs e)
        {            
            wucButtonConfirm.OnButtonClick += wucButton_OnCommand;            
            base.OnInit(e);

            AddCSS(CurrentSession.Style.DocumentIssue);
            AddCSS(CurrentSession.Style.FileList);
            // Computed before LoadTables, which passes it to each cTables and uses it to pick the
            // type label.
            hasDelivery = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.Delivery);

            LoadTables();
        }

        private void LoadTables()
        {
            // Runs on every request, so ConfirmForm fills the list object that is already stored
            // in session.
            if (Session[SESSION_NAME_SERVICE_ZONE_TABLE_LIST] != null)
            {
                listServiceZoneTables = (List<ServiceZoneTable>)Session[SESSION_NAME_SERVICE_ZONE_TABLE_LIST];
            }

            if (!IsPostBack)
            {
                // The order of entries here becomes the order of every price-type dropdown:
                // default, the sale prices added by FillWithPriceTypes, then average, gross and
                // net cost.
                List<ListItem> ListPriceTypes = new List<ListItem>();

                ListPriceTypes.Add(new ListItem(Resource.GetString("PriceTypeDefault"), ((byte)ePriceType.Default).ToString()));
                FillWithPriceTypes<ePriceType>(generalConfiguration.VisibleSalePrices, ref ListPriceTypes, "SalesPrice{0}", "PriceTypeSalesPrice{0}");
                ListPriceTypes.Add(new ListItem(Resource.GetString("PriceTypeAverageCostPrice"), ((byte)ePriceType.AverageCost).ToString()));
                ListPriceTypes.Add(new ListItem(Resource.GetString("PriceTypeGrossCostPrice"), ((byte)ePriceType.GrossCost).ToString()));
                ListPriceTypes.Add(new ListItem(Resource.GetString("PriceTypeNetCostPrice"), ((byte)ePriceType.NetCost).ToString()));

                // Ranges come from the database only when session holds none and the page is in
                // Add or Clone mode; otherwise the list is the session one or stays empty.
                if (Session[SESSION_NAME_SERVICE_ZONE_TABLE_LIST] == null)
                    if (PageOperation == WebUIBaseDefinitions.ePageOperation.Add || PageOperation == WebUIBaseDefinitions.ePageOperation.Clone)
                        listServiceZoneTables = new BFDocument(CompanyDatabase, generalConfiguration).GetTablesConfiguration(PageOperationID.Value).ToList();

                foreach (ServiceZoneTable table in listServiceZoneTables)
                {
                    // Row IDs are 1-based and sequential (listTables.Count + 1), which ConfirmForm
                    // relies on to find the rows above a given row; stored byte values are cast
                    // back to eTableType and eTaxUse.
                    listTables.Add(new cTables(Resource, listTables.Count + 1, ListPriceTypes, hasDelivery, table.LowerBound, table.UpperBound, table.PriceType, (eTableType)table.Type, table.AffectedByPromotions, table.PrintOnPreparationCenter, table.UseTipSuggestion, (eTaxUse)table.TaxUse));
                }

                // Fifteen blank rows follow the stored ones, so with two stored ranges the grid
                // has rows 1–2 filled and 3–17 empty; this also keeps listTables non-empty for
                // First() in DrawTable.
                for (int i = 0; i < 15; i++)
                    listTables.Add(new cTables(Resource, listTables.Count + 1, ListPriceTypes, hasDelivery));

                if (Session[SESSION_NAME_SERVICE_ZONE_TABLE_LIST_BACKUP] == null)
                    if (PageOperation == WebUIBaseDefinitions.ePageOperation.Add)
                        Session[SESSION_NAME_SERVICE_ZONE_TABLE_LIST_BACKUP] = new BFDocument(CompanyDatabase, generalConfiguration).GetTablesConfiguration(PageOperationID.Value).ToList();

                // Saving even an empty list marks the ranges as loaded, so later requests skip the
                // database query at the check above.
                Session[SESSION_NAME_SERVICE_ZONE_TABLE_LIST] = listServiceZoneTables;
                Session[SESSION_NAME_SERVICE_ZONE_TABLE_LIST_TEMPORARY] = listTables;

                if (!hasDelivery)                
                    lblTableType.Text = Resource.GetString("ServiceZoneTableWorkAsBalcony");                
                else
                    lblTableType.Text = Resource.GetString("ServiceZoneTableType");                
            }
            else            
                listTables = (List<cTables>)Session[SESSION_NAME_SERVICE_ZONE_TABLE_LIST_TEMPORARY];

            // Set on every request because the label text depends on the configured tip
            // designation.
            lblUseTipSuggestion.Text = string.Format(Resource.GetString("ServiceZoneTableUseTipSuggestion"), generalConfiguration.POSTipDesignationText);            
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            wucMessagePanel1.ClearMessage();

            if (!IsPostBack)
            {
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);

                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                // Cancel only closes the window with a client script, so nothing posts back and
                // the session ranges stay as they were.
                wucButtonCancel.OnClick = Window.GetCloseScript();

                wucButtonClose.InitButton("Close", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonClose.OnClick = Window.GetCloseScript();

                // Users who can edit get Confirm and Cancel; others get only Close, so ConfirmForm
                // is unreachable for them.
                wucButtonConfirm.Visible = PageOptionAccess.CanEdit;
                wucButtonCancel.Visible = PageOptionAccess.CanEdit;
                wucButtonClose.Visible = !PageOptionAccess.CanEdit;

                AjaxProgress.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
                imgWarning.ImageUrl = string.Format("{0}warningSmall.png", CurrentSession.Style.ImagesPath);

                // The global-configuration warning appears only when table numbers are shared
                // across all service zones.
                DIVWarningGlobalConfiguration.Visible = generalConfiguration.TableNumbersSharedInAllServiceZones;
            }

            // Runs on every request because the row controls are added in code and must be added
            // to the page again each time.
            DrawTable();
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        private void DrawTable()
        {
            // Starts true so the first row gets the alternate style and rows then switch style one
            // by one.
            bool alternate = true;

            foreach (cTables t in listTables)
            {
                HtmlTableRow tr = HTMLTools.CreateNewRow(alternate, false);
                alternate = !alternate;

                HTMLTools.AddCell(tr, "cServiceZoneTableLowerBound", "center", t.txtLowerBound, t.rvLowerBound);
                HTMLTools.AddCell(tr, "cServiceZoneTableUpperBound", "center", t.txtUpperBound, t.rvUpperBound);
                HTMLTools.AddCell(tr, "cServiceZoneTablePriceType", "center", t.ddlPriceType);
                // Only one of the two type controls is shown per row; both exist in every cTables,
                // and ConfirmForm reads the one matching hasDelivery.
                if (!hasDelivery)
                {
                    HTMLTools.AddCell(tr, "cServiceZoneTableWorkAsBalcony", "center", t.cbWorkAsBalcony);
                }
                else
                {                    
                    HTMLTools.AddCell(tr, "cServiceZoneTableWorkAsBalcony", "center", t.ddlType);
                }
                HTMLTools.AddCell(tr, "cServiceZoneTableAffectedByPromotions", "center", t.cbAffectedByPromotions);
                HTMLTools.AddCell(tr, "cServiceZoneTablePrintOnPreparationCenter", "center", t.cbPrintOnPreparationCenter);
                HTMLTools.AddCell(tr, "cServiceZoneTableUseTipSuggestion", "center", t.cbUseTipSuggestion);                
                HTMLTools.AddCell(tr, "cServiceZoneTableTaxUse", "center", t.ddlTaxUse);

                TABLEServiceZoneTableList.Rows.Add(tr);
            }

            if (!IsPostBack)
            {
                // Focus goes to the first lower bound only on first load; after a failed Confirm,
                // ConfirmForm sets focus on the field at fault instead.
                listTables.First().txtLowerBound.Focus();
            }
        }

        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm")
            {
                ConfirmForm();
            }
        }

        private void ConfirmForm()
        {
            // Collects the distinct table numbers of open POS documents on terminals of this
            // service zone; each must stay inside some confirmed range, or saving is refused.
            List<int> tablesOpensInPOS = CompanyDatabase.DocumentHeaders.Join(CompanyDatabase.TerminalConfigurations, dh => dh.TerminalConfigurationID, tc => tc.ID, (dh, tc) => new { dh, tc })
                                                                        .Where(h => h.dh.IsPOS == true && h.dh.IsClosed == false && h.tc.ServiceZoneID == PageOperationID && h.dh.TableNumber != null)
                                                                        .Select(h => (int)h.dh.TableNumber)
                                                                        .Distinct().ToList();

            // Every open table starts unverified; Distinct above keeps Add from meeting a
            // duplicate key.
            Dictionary<int, bool> tablesOpensInServiceZoneVerified = new Dictionary<int, bool>();
            foreach (int t in tablesOpensInPOS)
                tablesOpensInServiceZoneVerified.Add(t, false);

            foreach (cTables t in listTables)
            {
                // Rows with both bounds empty are skipped, so blank rows are ignored; a row with
                // only one bound is rejected below.
                if (!string.IsNullOrEmpty(t.txtLowerBound.Text) || !string.IsNullOrEmpty(t.txtUpperBound.Text))
                {
                    if (!string.IsNullOrEmpty(t.txtLowerBound.Text) && string.IsNullOrEmpty(t.txtUpperBound.Text))
                    {
                        wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ServiceZoneTableListErrorMustDefineAnUpperBoundTable"), false);
                        t.txtUpperBound.Focus();
                        return;
                    }

                    if (!string.IsNullOrEmpty(t.txtUpperBound.Text) && string.IsNullOrEmpty(t.txtLowerBound.Text))
                    {
                        wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ServiceZoneTableListErrorMustDefineAnLowerBoundTable"), false);
                        t.txtLowerBound.Focus();
                        return;
                    }

                    // Validation stops at the first bad row and focuses its field; checks run in
                    // order: missing bound, non-numeric bound, lower above upper, overlap with an
                    // earlier row.
                    int LowerBound, UpperBound;
                    if (!int.TryParse(t.txtLowerBound.Text, out LowerBound))
                    {
                        wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ServiceZoneTableListErrorInvalidLowerBoundTable"), false);
                        t.txtLowerBound.Focus();
                        return;
                    }

                    if (!int.TryParse(t.txtUpperBound.Text, out UpperBound))
                    {
                        wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ServiceZoneTableListErrorInvalidUpperBoundTable"), false);
                        t.txtUpperBound.Focus();
                        return;
                    }

                    // Equal bounds are allowed, so 7–7 is a single table.
                    if (LowerBound > UpperBound)
                    {
                        wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ServiceZoneTableListErrorUpperBoundTableMustBeGreaterOrEqualToLowerBoundTable"), false);
                        t.txtUpperBound.Focus();
                        return;
                    }

                    // Row 1 has no earlier rows, so the overlap check starts from row 2.
                    if (t.ID > 1)
                    {
                        // Walks listTables from the top and stops at the current row, comparing
                        // only rows above it; those rows already passed the checks above, so their
                        // text converts to int.
                        foreach (cTables tPrev in listTables)
                        {
                            if (tPrev.ID == t.ID)
                                break;

                            if (!string.IsNullOrEmpty(tPrev.txtLowerBound.Text) || !string.IsNullOrEmpty(tPrev.txtUpperBound.Text))
                            {
                                // Overlap holds if the earlier row's lower or upper bound falls
                                // inside the new range, or the new range lies inside the earlier
                                // one. Example: earlier 8–12 and new 5–10 meet the first test (5 ≤
                                // 8 ≤ 10); earlier 1–20 and new 5–10 meet the third. Ranges 1–4
                                // and 5–9 pass.
                                if ((LowerBound <= Convert.ToInt32(tPrev.txtLowerBound.Text) && UpperBound >= Convert.ToInt32(tPrev.txtLowerBound.Text)) ||
                                    (LowerBound <= Convert.ToInt32(tPrev.txtUpperBound.Text) && UpperBound >= Convert.ToInt32(tPrev.txtUpperBound.Text)) ||
                                    (LowerBound >= Convert.ToInt32(tPrev.txtLowerBound.Text) && UpperBound <= Convert.ToInt32(tPrev.txtUpperBound.Text)))
                                {
                                    wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ServiceZoneTableListErrorDefinedTablesIntersectWithPreviousDefined"), false);
                                    t.txtLowerBound.Focus();
                                    return;
                                }
                            }
                        }
                    }

                    // Marks every open table that this row's range covers; a table only needs to
                    // be covered by one row.
                    foreach (int tableOpen in tablesOpensInPOS)
                    {
                        if (!tablesOpensInServiceZoneVerified[tableOpen] && tableOpen >= LowerBound && tableOpen <= UpperBound)
                        {
                            tablesOpensInServiceZoneVerified[tableOpen] = true;
                        }
                    }
                }
            }

            // Reached only when all rows are valid; the first open table left uncovered blocks
            // saving, since removing its range would strand an open document.
            foreach (KeyValuePair<int, bool> tableOpenVerify in tablesOpensInServiceZoneVerified)
            {
                if (!tableOpenVerify.Value)
                {
                    wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("ServiceZoneTableListErrorRemovingOpenTable"), false);
                    if (listTables.Any())
                    {
                        listTables.First().txtLowerBound.Focus();
                    }
                    return;
                }
            }

            // Clears the list object that is also held in session, then refills it from rows with
            // both bounds set.
            listServiceZoneTables.Clear();
            foreach (cTables t in listTables)
            {
                if (!string.IsNullOrEmpty(t.txtLowerBound.Text) && !string.IsNullOrEmpty(t.txtUpperBound.Text))
                {
                    eTableType Type = eTableType.Table;

                    if (!hasDelivery)
                    {
                        Type = t.cbWorkAsBalcony.Checked ? eTableType.Balcony : eTableType.Table;
                    }
                    else
                    {
                        // With delivery the dropdown value is the byte of eTableType, as set in
                        // cTables, so Delivery can be chosen; without it only Table or Balcony is
                        // possible.
                        Type = (eTableType)Convert.ToByte(t.ddlType.SelectedValue);
                    }
                        
                    listServiceZoneTables.Add(new ServiceZoneTable()
                    {
                        LowerBound = Convert.ToInt32(t.txtLowerBound.Text),
                        UpperBound = Convert.ToInt32(t.txtUpperBound.Text),
                        PriceType = Convert.ToByte(t.ddlPriceType.SelectedValue),
                        Type = (byte)Type,
                        AffectedByPromotions = t.cbAffectedByPromotions.Checked,
                        PrintOnPreparationCenter = t.cbPrintOnPreparationCenter.Checked,
                        TaxUse = Convert.ToByte(t.ddlTaxUse.SelectedValue),
                        UseTipSuggestion = t.cbUseTipSuggestion.Checked
                    });
                }                    
            }

            // Sorting yields ranges in ascending lower-bound order no matter which grid rows they
            // were entered in, e.g. rows 10–20 then 1–5 are saved as 1–5, 10–20.
            listServiceZoneTables = listServiceZoneTables.OrderBy(t => t.LowerBound).ToList();

            // A new sorted list replaces the session entry, and the window closes only after a
            // successful save.
            Session[SESSION_NAME_SERVICE_ZONE_TABLE_LIST] = listServiceZoneTables;

            Window.Close();
        }

        /// <summary>
        /// One grid row: the editable controls for a single table range, built in code and kept in
        /// session between requests.
        /// </summary>
        public class cTables
        {
            /// <summary>
            /// 1-based row position; it is appended to every control ID and used in ConfirmForm to
            /// tell earlier rows from the current one.
            /// </summary>
            public int ID;
            public TextBox txtLowerBound;
            public RangeValidator rvLowerBound;
            public TextBox txtUpperBound;
            public RangeValidator rvUpperBound;
            public DropDownList ddlPriceType;
            public CheckBox cbWorkAsBalcony;
            public DropDownList ddlType;
            public CheckBox cbAffectedByPromotions;
            public CheckBox cbPrintOnPreparationCenter;
            public CheckBox cbUseTipSuggestion;
            public DropDownList ddlTaxUse;

            /// <summary>
            /// Omitted values give an empty row: blank bounds, first price type, Table type,
            /// affected by promotions, printed on the preparation center, no tip suggestion, first
            /// tax use.
            /// </summary>
            public cTables(cResource Resource, int UniqueID, List<ListItem> ListPriceTypes, bool hasDelivery, int? LowerBound = null, int? UpperBound = null, byte? PriceType = null, eTableType? Type = null, bool? affectedByPromotions = true, bool? PrintOnPreparationCenter = true, bool? UseTipSuggestion = false, eTaxUse? taxUse = null)
            {
                ID = UniqueID;                

                txtLowerBound = new TextBox();
                // Control IDs carry the row number so each row's fields are unique on the page and
                // posted values map back to the same row.
                txtLowerBound.ID = "txtLowerBound" + ID.ToString();
                txtLowerBound.CssClass = "cFormNumericTextBox";
                txtLowerBound.Width = new Unit(70, UnitType.Pixel);
                // Input is capped at five characters, the digit count of 99999, matching the
                // validator's maximum.
                txtLowerBound.MaxLength = 99999.ToString().Length;
                if (LowerBound != null)
                    txtLowerBound.Text = LowerBound.ToString();

                rvLowerBound = new RangeValidator();
                rvLowerBound.ID = "rvLowerBound" + ID.ToString();
                rvLowerBound.CssClass = "cValidators";
                rvLowerBound.ControlToValidate = txtLowerBound.ID;
                // Client-side range check of 0 to 99999 as an integer; ConfirmForm repeats the
                // numeric checks on the server.
                rvLowerBound.MinimumValue = "0";
                rvLowerBound.MaximumValue = 99999.ToString();
                rvLowerBound.Type = ValidationDataType.Integer;
                rvLowerBound.ErrorMessage = "*";

                txtUpperBound = new TextBox();
                txtUpperBound.ID = "txtUpperBound" + ID.ToString();
                txtUpperBound.CssClass = "cFormNumericTextBox";
                txtUpperBound.Width = new Unit(70, UnitType.Pixel);
                txtUpperBound.MaxLength = 99999.ToString().Length;
                if (UpperBound != null)
                    txtUpperBound.Text = UpperBound.ToString();

                rvUpperBound = new RangeValidator();
                rvUpperBound.ID = "rvUpperBound" + ID.ToString();
                rvUpperBound.CssClass = "cValidators";
                rvUpperBound.ControlToValidate = txtUpperBound.ID;
                rvUpperBound.MinimumValue = "0";
                rvUpperBound.MaximumValue = 99999.ToString();
                rvUpperBound.Type = ValidationDataType.Integer;
                rvUpperBound.ErrorMessage = "*";

                ddlPriceType = new DropDownList();
                ddlPriceType.ID = "ddlPriceType" + ID.ToString();
                ddlPriceType.CssClass = "cFormDropDown";
                // New ListItem objects per row, since a ListItem holds its own Selected state;
                // shared items would make every row show the same selection.
                foreach (ListItem li in ListPriceTypes)
                {
                    ddlPriceType.Items.Add(new ListItem(li.Text, li.Value));
                }
                if (PriceType != null)
                    Global.SetSafeDropdownValue(ref ddlPriceType, PriceType);

                cbWorkAsBalcony = new CheckBox();
                cbWorkAsBalcony.ID = "cbWorkAsBalcony" + ID.ToString();                
                cbWorkAsBalcony.CssClass = "cFormGenericCheckBox";
                // The checkbox is ticked only for Balcony, so a stored Delivery range shows as
                // unticked when this control is used.
                if (Type != null)                
                    cbWorkAsBalcony.Checked = (Type == eTableType.Balcony);                

                ddlType = new DropDownList();
                ddlType.ID = "ddlType" + ID.ToString();
                ddlType.CssClass = "cFormDropDown";                
                ddlType.Items.Add(new ListItem(Resource.GetString("TableTypeTable"), ((byte)eTableType.Table).ToString()));
                ddlType.Items.Add(new ListItem(Resource.GetString("TableTypeBalcony"), ((byte)eTableType.Balcony).ToString()));
                ddlType.Items.Add(new ListItem(Resource.GetString("TableTypeDelivery"), ((byte)eTableType.Delivery).ToString()));
                if (Type != null)                
                    Global.SetSafeDropdownValue(ref ddlType, ((byte)Type));                

                cbAffectedByPromotions = new CheckBox();
                cbAffectedByPromotions.ID = "cbAffectedByPromotions" + ID.ToString();
                cbAffectedByPromotions.CssClass = "cFormGenericCheckBox";
                if (affectedByPromotions != null)                
                    cbAffectedByPromotions.Checked = (bool)affectedByPromotions;
                

                cbPrintOnPreparationCenter = new CheckBox();
                cbPrintOnPreparationCenter.ID = "cbPrintOnPreparationCenter" + ID.ToString();
                cbPrintOnPreparationCenter.CssClass = "cFormGenericCheckBox";
                if (affectedByPromotions != null)                    
                    cbPrintOnPreparationCenter.Checked = (bool)PrintOnPreparationCenter;

                cbUseTipSuggestion = new CheckBox();
                cbUseTipSuggestion.ID = "cbUseTipSuggestion" + ID.ToString();
                cbUseTipSuggestion.CssClass = "cFormGenericCheckBox";
                // Defaults to false when no value is given, through the parameter's default.
                cbUseTipSuggestion.Checked = (bool)UseTipSuggestion;

                ddlTaxUse = new DropDownList();
                ddlTaxUse.ID = "ddlTaxUse" + ID.ToString();
                ddlTaxUse.CssClass = "cFormDropDown";
                // Tax-use values are eTaxUse bytes, which ConfirmForm stores back in TaxUse as
                // they are.
                ddlTaxUse.Items.Add(new ListItem(Resource.GetString("TaxUseInternal"), ((byte)eTaxUse.Internal).ToString()));
                ddlTaxUse.Items.Add(new ListItem(Resource.GetString("TaxUseExternal"), ((byte)eTaxUse.External).ToString()));
                if (taxUse != null)
                    Global.SetSafeDropdownValue(ref ddlTaxUse, ((byte)taxUse));

            }
        }
    }
}
