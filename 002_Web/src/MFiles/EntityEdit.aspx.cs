/*
 * Creates, clones or edits one entity (customer, supplier, both or other) through a tabbed ASP.NET
 * form, and saves it with its tax exemption and reversion rows, contacts, addresses, bank details
 * and settlements. OnInit loads the available taxes, the entity and the remark history, and builds
 * the tax dropdowns early so their posted values are restored; Page_Load fills the lists and binds
 * the form on the first request; OnPreRender draws the remark history view. Contacts, addresses,
 * bank details and settlements live in session collections whose rows carry a local ID, a database
 * ID and a status. ConfirmForm validates the form, stores the entity, then replays those
 * collections into the database, addresses before settlements. When consent to personal
 * information is withdrawn and the balance is zero, saving ends with a prompt to anonymise the
 * entity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;
using System.Collections;
using System.Net.NetworkInformation;
using DorneTia;
using Web;
using Web.BusinessFunctions;
using Web.WebUserControls;
using Web.EDI;

namespace Web.MFiles
{
    public partial class EntityEdit : WebUIBasePage
    {
        /// <summary>
        /// Session key for the snapshot of unsaved form fields written by
        /// KeepEntityInformationOnSession. It is public so code outside this class can use the same
        /// key. The entry is removed on the first request of the page and again after a successful
        /// save.
        /// </summary>
        public const string SESSION_NAME_ENTITY_INFORMATION = "EntityInformation";
        /// <summary>
        /// Session key for the past remark entry being browsed. While it is set, the remarks tab
        /// shows that entry read-only instead of the editable current remarks, and the pager
        /// buttons move from it.
        /// </summary>
        const string SESSION_NAME_REMARK_HISTORY = "EntityRemarkHistory";

        /// <summary>
        /// Session key for the cContacts collection. When the entry exists at confirm time, its
        /// rows are replayed into EntityContacts; when it is missing on a clone, the source
        /// entity's contacts are copied straight from the database.
        /// </summary>
        public static string SESSION_NAME_CONTACTS = "EntityContacts";
        /// <summary>
        /// Session key for the cAddresses collection. ConfirmForm removes it only in its final
        /// cleanup, because settlement saving reads it to turn local address IDs into database IDs.
        /// </summary>
        public static string SESSION_NAME_ADDRESSES = "EntityAddresses";
        /// <summary>
        /// Session key for the cBankDetails collection; it follows the same replay-or-copy rule as
        /// contacts and is removed right after the bank details are saved.
        /// </summary>
        public static string SESSION_NAME_BANK_DETAILS = "EntityBankDetails";
        /// <summary>
        /// Session key for the cSettlements collection; unlike the other collections, ConfirmForm
        /// has no branch that copies settlements from the database when this entry is absent.
        /// </summary>
        public static string SESSION_NAME_SETTLEMENT = "EntitySettlement";

        /// <summary>
        /// For an insert this is a fresh instance with ID 0. For edits and clones it is the row
        /// loaded in LoadEntity; on a clone, ConfirmForm replaces it with a new instance before
        /// writing, so the source row keeps its values.
        /// </summary>
        Entity entity = new Entity();
        /// <summary>
        /// Resolved in Page_Load from the local currency ID. Its DocumentDecimals value sets both
        /// the credit-limit validation expression and the number format of credit limit, debit,
        /// credit and balance.
        /// </summary>
        Currency localCurrency;
        /// <summary>
        /// Past remark entry currently displayed, or null when the current remarks are shown. It is
        /// restored from session in OnInit on edits and moved by ShowRemarkPreviousHistory and
        /// ShowRemarkNextHistory.
        /// </summary>
        EntityRemarkHistory entityRemarkHistory;

        /// <summary>
        /// Taxes offered in every tax dropdown, keyed by tax ID. LoadAvailableTaxes caches this
        /// dictionary in session so postbacks offer the same items.
        /// </summary>
        Dictionary<int, TaxFee> dicAvailableTaxes = new Dictionary<int, TaxFee>();
        /// <summary>
        /// One cTax per exemption row on the Taxes tab. Stored rows carry their database ID; blank
        /// rows carry 0. ConfirmForm walks this list to insert, update or delete
        /// EntityTaxFeeExemptions.
        /// </summary>
        List<cTax> listTaxFeeExemption = new List<cTax>();
        /// <summary>
        /// Built the same way as the other two lists, but LoadEntity adds only blank rows to it.
        /// </summary>
        List<cTax> listTaxFeeRetemptionAtSource = new List<cTax>();
        /// <summary>
        /// One cTax per reversion row. It follows the same ID rules as listTaxFeeExemption and is
        /// saved the same way into EntityTaxFeeReversions.
        /// </summary>
        List<cTax> listTaxFeeReversion = new List<cTax>();
        /// <summary>
        /// Filled only in ConfirmForm from the typed warehouse codes. As instance fields they start
        /// at 0 on each request, and a value of 0 is stored as null.
        /// </summary>
        int SourceWarehouseID, TargetWarehouseID;

        /// <summary>
        /// The numeric values serve as tab identifiers for wucTabView and as MultiView view indexes
        /// when a validation failure jumps to the tab holding the bad field.
        /// </summary>
        private enum eTab
        {
            General = 0,
            FinancialInformation = 1,
            ComercialInformation = 2,
            Automatism = 3,
            Taxes = 4,
            Accounting = 5,
            Remarks = 6
        }

        /// <summary>
        /// One row of the Taxes tab. ID is the stored exemption or reversion row ID, or 0 for a
        /// blank row. ddlTax is the dropdown created for the row in OnInit and drawn by
        /// DrawTaxTable.
        /// </summary>
        private class cTax
        {
            public int ID;
            public System.Web.UI.WebControls.DropDownList ddlTax = new System.Web.UI.WebControls.DropDownList();
        }

        /// <summary>
        /// Session-side contact row. ID is local to cContacts and is the dictionary key. OriginalID
        /// is the database row ID, 0 for rows not yet stored. Status tells ConfirmForm whether to
        /// insert, update or delete the row, or on a clone whether to copy it.
        /// </summary>
        public class cContact
        {
            public int OriginalID;
            public int ID;
            public string Name;
            public string JobFunction;
            public bool ReceiveDocumentsByEmail;
            public bool ReceiveReportsDocumentsDue;
            public string Remarks;
            public string Address;
            public string ZipCode;
            public string Location;
            public int CountryID;
            public string Phone;
            public string Fax;
            public string MobilePhone;
            public string Email;
            public bool IsAnonymised;
            public bool GDPRAllowAccessToPersonalInformation;
            public DateTime? GDPRPersonalInformationAccessExpirationDate;
            public eObjectStatus Status;

            /// <summary>
            /// Deleting only changes the status. The row stays in the collection, so ConfirmForm
            /// can still find the database row through OriginalID and delete it.
            /// </summary>
            public bool Deleted { get { return (Status == eObjectStatus.Deleted); } }
        }

        /// <summary>
        /// Contacts keyed by local ID. LastID tracks the highest key seen, so automatically
        /// assigned IDs never collide with stored keys.
        /// </summary>
        public class cContacts
        {
            public int LastID, LastCode;

            /// <summary>
            /// Registers a contact typed by the user: it gets the next local ID, no database ID and
            /// Inserted status. Example: with LastID 9 the contact becomes ID 10 and LastID becomes
            /// 10.
            /// </summary>
            public int Add(cContact Contact)
            {
                LastID++;

                Contact.ID = LastID;
                Contact.OriginalID = 0;
                Contact.Status = eObjectStatus.Inserted;

                // In the overload below, LastID already equals the ID, so LastID stays unchanged.
                return Add(LastID, Contact);
            }

            /// <summary>
            /// Stores a contact under an ID chosen by the caller and leaves its status as given.
            /// Dictionary.Add throws ArgumentException when that ID is already a key.
            /// </summary>
            public int Add(int ID, cContact Contact)
            {
                List.Add(ID, Contact);

                // Raising LastID keeps later automatic IDs above every stored key. Adding IDs 4
                // and 9 leaves LastID at 9, so the next Add(cContact) hands out 10.
                if (ID > LastID)
                    LastID = ID;

                return ID;
            }

            /// <summary>
            /// Returns null for an unknown ID, because TryGetValue leaves the out value at its
            /// default.
            /// </summary>
            public cContact GetFromID(int ID)
            {
                cContact Result = null;

                List.TryGetValue(ID, out Result);

                return Result;
            }

            /// <summary>
            /// Returns true after marking the contact Deleted, or false when no contact has that
            /// ID.
            /// </summary>
            public bool DeleteFromID(int ID)
            {
                cContact Contact = GetFromID(ID);

                if (Contact != null)
                {
                    Contact.Status = eObjectStatus.Deleted;
                    return true;
                }
                else
                    return false;
            }
            public Dictionary<int, cContact> List = new Dictionary<int, cContact>();
        }

        /// <summary>
        /// Session-side address row with the same ID, OriginalID and Status rules as cContact.
        /// Settlements refer to addresses by this local ID.
        /// </summary>
        public class cAddress
        {
            public int OriginalID;
            public int ID;
            public string Designation;
            public string Address;
            public string ZipCode;
            public string Location;
            public int CountryID;
            public string Phone;
            public string Fax;
            public eObjectStatus Status;

            public bool Deleted { get { return (Status == eObjectStatus.Deleted); } }
        }

        /// <summary>
        /// Addresses keyed by local ID. Both Add overloads take the ID from LastID, so keys are
        /// sequential from 1.
        /// </summary>
        public class cAddresses
        {
            public int LastID, LastCode;

            /// <summary>
            /// Wraps a stored address. OriginalID keeps the database ID and the encrypted fields
            /// are decrypted for editing. Status is not assigned, so it keeps the enum's default
            /// value.
            /// </summary>
            public int Add(EntityAddress dbAddress)
            {
                cAddress Address = new cAddress
                {
                    OriginalID = dbAddress.ID,
                    Designation = dbAddress.Designation,
                    Address = Encryption.GenericDecryptWithKey(dbAddress.Address),
                    ZipCode = Encryption.GenericDecryptWithKey(dbAddress.ZipCode),
                    Location = Encryption.GenericDecryptWithKey(dbAddress.Location),
                    CountryID = dbAddress.CountryID,
                    Phone = Encryption.GenericDecryptWithKey(dbAddress.Phone),
                    Fax = Encryption.GenericDecryptWithKey(dbAddress.Fax)
                };

                // The local ID ignores the database ID. Two stored rows loaded into an empty
                // collection become IDs 1 and 2, whatever their database IDs are.
                LastID++;
                Address.ID = LastID;

                List.Add(LastID, Address);

                return LastID;
            }

            /// <summary>
            /// Registers an address typed by the user: it gets the next local ID, no database ID
            /// and Inserted status.
            /// </summary>
            public int Add(cAddress address)
            {
                LastID++;

                address.ID = LastID;
                address.OriginalID = 0;
                address.Status = eObjectStatus.Inserted;

                List.Add(LastID, address);

                return LastID;
            }

            /// <summary>
            /// Returns null when the local ID is unknown.
            /// </summary>
            public cAddress GetFromID(int ID)
            {
                cAddress Result = null;

                List.TryGetValue(ID, out Result);

                return Result;
            }

            /// <summary>
            /// Marks the address Deleted and returns true, or returns false for an unknown ID.
            /// ConfirmForm later clears settlement references to the stored row before deleting it.
            /// </summary>
            public bool DeleteFromID(int ID)
            {
                cAddress Address = GetFromID(ID);

                if (Address != null)
                {
                    Address.Status = eObjectStatus.Deleted;
                    return true;
                }
                else
                    return false;
            }
            public Dictionary<int, cAddress> List = new Dictionary<int, cAddress>();
        }

        /// <summary>
        /// Session-side bank detail row with the same ID, OriginalID and Status rules as cContact.
        /// </summary>
        public class cBankDetail
        {
            public int OriginalID;
            public int ID;
            public string Code;
            public string Designation;
            public string AccountNumber;
            public string Balcony;
            public string BIN;
            public string IBAN;
            public string SWIFT;
            public eObjectStatus Status;

            public bool Deleted { get { return (Status == eObjectStatus.Deleted); } }
        }

        /// <summary>
        /// Bank details keyed by local ID, with the same two Add overloads as cContacts. The
        /// explicit-ID overload raises LastID so later automatic IDs stay unique.
        /// </summary>
        public class cBankDetails
        {
            public int LastID, LastCode;

            /// <summary>
            /// Registers a new bank detail with the next local ID, no database ID and Inserted
            /// status.
            /// </summary>
            public int Add(cBankDetail BankDetail)
            {
                LastID++;

                BankDetail.ID = LastID;
                BankDetail.OriginalID = 0;
                BankDetail.Status = eObjectStatus.Inserted;

                return Add(LastID, BankDetail);
            }

            /// <summary>
            /// Dictionary.Add throws ArgumentException when the ID is already a key.
            /// </summary>
            public int Add(int ID, cBankDetail BankDetail)
            {
                List.Add(ID, BankDetail);

                if (ID > LastID)
                    LastID = ID;

                return ID;
            }

            public cBankDetail GetFromID(int ID)
            {
                cBankDetail Result = null;

                List.TryGetValue(ID, out Result);

                return Result;
            }

            /// <summary>
            /// Returns true after marking the bank detail Deleted, or false for an unknown ID.
            /// </summary>
            public bool DeleteFromID(int ID)
            {
                cBankDetail BankDetail = GetFromID(ID);

                if (BankDetail != null)
                {
                    BankDetail.Status = eObjectStatus.Deleted;
                    return true;
                }
                else
                    return false;
            }
            public Dictionary<int, cBankDetail> List = new Dictionary<int, cBankDetail>();
        }

        /// <summary>
        /// Session-side settlement link. EntityAddressID and EntityUnloadAddressID hold local
        /// cAddress IDs, not database IDs; ConfirmForm translates them through the session address
        /// collection.
        /// </summary>
        public class cSettlement
        {
            public int OriginalID;
            public int ID;
            public int SettlementID;
            public string SettlementCode;
            public string SettlementDesignation;
            public int? EntityAddressID;
            public int? EntityUnloadAddressID;
            public DateTime? DateBegin;
            public DateTime? DateEnd;
            public DateTime? DateNext;
            public string SettlementDesignationOnList;
            public eObjectStatus Status;
            public bool Deleted { get { return (Status == eObjectStatus.Deleted); } }
        }

        /// <summary>
        /// Settlements keyed by local ID. LastID is raised by the explicit-ID overload, as in
        /// cContacts.
        /// </summary>
        public class cSettlements
        {
            public int LastID;

            /// <summary>
            /// Registers a new settlement with the next local ID, no database ID and Inserted
            /// status.
            /// </summary>
            public int Add(cSettlement Settlement)
            {
                LastID++;

                Settlement.ID = LastID;
                Settlement.OriginalID = 0;
                Settlement.Status = eObjectStatus.Inserted;

                return Add(LastID, Settlement);
            }

            public int Add(int ID, cSettlement Settlement)
            {
                List.Add(ID, Settlement);

                if (ID > LastID)
                    LastID = ID;

                return ID;
            }

            public cSettlement GetFromID(int ID)
            {
                cSettlement Result = null;

                List.TryGetValue(ID, out Result);

                return Result;
            }

            /// <summary>
            /// Returns true after marking the settlement Deleted, or false for an unknown ID.
            /// </summary>
            public bool DeleteFromID(int ID)
            {
                cSettlement Settlement = GetFromID(ID);

                if (Settlement != null)
                {
                    Settlement.Status = eObjectStatus.Deleted;
                    return true;
                }
                else
                    return false;
            }
            public Dictionary<int, cSettlement> List = new Dictionary<int, cSettlement>();
        }
        /// <summary>
        /// Constant option identifier that this page reports to WebUIBasePage.
        /// </summary>
        public override string PageOptionID { get { return ("fileEntity"); } }

        /// <summary>
        /// Loading happens in Init rather than Load because LoadEntity creates the tax dropdowns.
        /// ASP.NET restores posted values only into controls that already exist when postback data
        /// is processed.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            // Every button routes through wucButton_OnCommand, which chooses its action by the
            // command name given to InitButton in Page_Load.
            wucButtonEntityContacts.OnButtonClick += wucButton_OnCommand;
            wucButtonEntityAddresses.OnButtonClick += wucButton_OnCommand;
            wucButtonConfirm.OnButtonClick += wucButton_OnCommand;
            wucButtonEntityCurrentAccount.OnButtonClick += wucButton_OnCommand;
            wucButtonEntityStatistics.OnButtonClick += wucButton_OnCommand;
            wucButtonEntityBankDetails.OnButtonClick += wucButton_OnCommand;
            wucButtonEntitySettlements.OnButtonClick += wucButton_OnCommand;
            wucButtonEntityDigitalArchive.OnButtonClick += wucButton_OnCommand;

            base.OnInit(e);

            // Must run before LoadEntity, because each FillAvailableTaxes call reads
            // dicAvailableTaxes to fill its dropdown.
            LoadAvailableTaxes();
            // Runs before LoadEntityRemarkHistory. The remark loader's first-request session
            // cleanup does not touch anything LoadEntity builds.
            LoadEntity();
            LoadEntityRemarkHistory();

            AddCSS(CurrentSession.Style.FileList);
        }

        /// <summary>
        /// Keeps only TaxFee and IGV types that have at least one rate, ordered by ApplyOrder then
        /// ID. The list is rebuilt only on the first request or when the session copy is missing;
        /// otherwise the session copy is reused.
        /// </summary>
        private void LoadAvailableTaxes()
        {
            // Load available taxes to filter Tax Fees and Tax Fee Rates
            if (!IsPostBack || Session["EntityEditdicAvailableTaxes"] == null)
            {
                // A tax without rates is left out, so it can never be selected as an exemption or
                // a reversion.
                foreach (TaxFee TaxFee in CompanyDatabase.TaxFees.Where(tf => tf.Type == (byte)eTaxFeeType.TaxFee || tf.Type == (byte)eTaxFeeType.IGV).OrderBy(tf => tf.ApplyOrder).ThenBy(tf => tf.ID))
                    if (TaxFee.TaxFeeRates.Any())
                        dicAvailableTaxes.Add(TaxFee.ID, TaxFee);

                // Stored even when empty. A later postback then reads an empty dictionary instead
                // of querying again.
                Session["EntityEditdicAvailableTaxes"] = dicAvailableTaxes;
            }
            else
                dicAvailableTaxes = (Dictionary<int, TaxFee>)Session["EntityEditdicAvailableTaxes"];
        }

        /// <summary>
        /// Loads the entity to edit or clone, or sets defaults for a new one. It then builds the
        /// exemption, retention and reversion dropdown rows that OnInit needs to exist on every
        /// request.
        /// </summary>
        private void LoadEntity()
        {
            // PageOperationID is set for edits and clones. A clone loads its source entity here
            // and becomes a new row only in ConfirmForm.
            if (PageOperationID.HasValue)
            {
                var Query = CompanyDatabase.Entities.Where(e => e.ID == PageOperationID);

                // When no entity has that ID, the fresh instance from the field initialiser is
                // kept without the new-entity defaults below.
                if (Query.Any())
                {
                    entity = Query.First();

                    // Each stored exemption becomes a row that carries its database ID and
                    // preselects its tax. ConfirmForm then updates or deletes that same database
                    // row.
                    foreach (EntityTaxFeeExemption TaxFeeExemption in entity.EntityTaxFeeExemptions)
                        FillAvailableTaxes(TaxFeeExemption.ID, "ddlTaxFeeExemption", ref listTaxFeeExemption, TaxFeeExemption.TaxFeeID);

                    foreach (EntityTaxFeeReversion TaxFeeReversion in entity.EntityTaxFeeReversions)
                        FillAvailableTaxes(TaxFeeReversion.ID, "ddlTaxFeeReversion", ref listTaxFeeReversion, TaxFeeReversion.TaxFeeID);

                    // HasDocuments is computed once and stored, and only for SAFT countries,
                    // non-supplier entities and a flag still null. When no document exists the
                    // flag stays null, so this query runs again on later loads.
                    if (CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry) && entity.EntityType != (byte)eEntityType.Supplier && entity.HasDocuments is null)
                    {
                        if (CompanyDatabase.DocumentHeaders.Where(dh => dh.EntityID == entity.ID).Any())
                        {
                            entity.HasDocuments = true;
                            // Saves at page initialisation, before the user confirms anything. On
                            // a clone this writes to the source entity.
                            CompanyDatabase.SubmitChanges();
                        }
                    }
                }
            }
            else
            {
                // Defaults for a new entity: active, local currency, the company's country, the
                // terminal service zone's payment condition, and not in the mailing list.
                entity.IsActive = true;
                entity.CurrencyID = generalConfiguration.LocalCurrencyID;
                entity.CountryID = CurrentSession.Company.CountryID;
                entity.PaymentConditionID = CurrentSession.TerminalConfiguration.ServiceZone.PaymentConditionID;
                entity.InMailingList = false;
            }

            // Runs while i is below 3 or the list is shorter than 5, so every entity gets at least
            // 3 blank rows and at least 5 rows in all. Traces: no stored rows gives 5 blanks; 2
            // stored rows gives 3 blanks (total 5); 4 stored rows also gives 3 blanks (total 7).
            for (byte i = 0; i < 3 || listTaxFeeExemption.Count < 5; i++)
                FillAvailableTaxes(0, "ddlTaxFeeExemption", ref listTaxFeeExemption);

            // Retention rows come only from this loop, so the list always ends with exactly 5
            // blank rows.
            for (byte i = 0; i < 3 || listTaxFeeRetemptionAtSource.Count < 5; i++)
                FillAvailableTaxes(0, "ddlTaxFeeRetemptionAtSource", ref listTaxFeeRetemptionAtSource);

            // Same rule as the exemption rows: at least 3 blanks, topped up to 5 rows in total.
            for (byte i = 0; i < 3 || listTaxFeeReversion.Count < 5; i++)
                FillAvailableTaxes(0, "ddlTaxFeeReversion", ref listTaxFeeReversion);
        }

        /// <summary>
        /// Overload for blank rows: no tax is preselected, so inactive taxes are left out.
        /// </summary>
        private void FillAvailableTaxes(int ID, string DropDownListMainName, ref List<cTax> listTaxFee)
        {
            FillAvailableTaxes(ID, DropDownListMainName, ref listTaxFee, null);
        }

        /// <summary>
        /// Builds one dropdown row and appends it. The control ID is the base name plus the list's
        /// current count, so the first exemption dropdown is ddlTaxFeeExemption0, the next
        /// ddlTaxFeeExemption1, and so on. Every request creates the rows in the same order, so
        /// each ID receives the value posted for it.
        /// </summary>
        private void FillAvailableTaxes(int ID, string DropDownListMainName, ref List<cTax> listTaxFee, int? defaultTaxFeeID)
        {
            cTax Tax = new cTax
            {
                ID = ID
            };

            // The DropDown list will require a unique ID to allow JavaScript change of it's state
            Tax.ddlTax.ID = string.Format("{0}{1}", DropDownListMainName, listTaxFee.Count);
            // Gives every tax dropdown the same CSS class, which the tax-cell layout in
            // DrawTaxTable relies on.
            Tax.ddlTax.CssClass = "cFormDropDown cTaxFeeDropDown";

            // Fill all available taxes
            Tax.ddlTax.Items.Add(new ListItem("", "0"));
            // Items follow the enumeration order of dicAvailableTaxes, after the leading blank
            // item whose value 0 ConfirmForm reads as "no tax".
            foreach (TaxFee TaxFee in dicAvailableTaxes.Values)
            {
                // An inactive tax appears only in the row that already uses it. Example: inactive
                // tax 7 is offered in a stored row whose default is 7, but not in blank rows,
                // where defaultTaxFeeID is null.
                if (!TaxFee.IsActive && (defaultTaxFeeID == null || TaxFee.ID != defaultTaxFeeID.Value))
                    continue;

                Tax.ddlTax.Items.Add(new ListItem(TaxFee.Designation, TaxFee.ID.ToString()));
            }

            // Define a default value
            if (defaultTaxFeeID != null)
                Global.SetSafeDropdownValue(ref Tax.ddlTax, defaultTaxFeeID);

            // Appending increases the count that the next call uses as the ID suffix.
            listTaxFee.Add(Tax);
        }

        /// <summary>
        /// Resets the session collections on the first request and, on edits, restores the remark
        /// entry being browsed. The pager buttons are shown only when past remarks exist.
        /// </summary>
        private void LoadEntityRemarkHistory()
        {
            bool IsEditing = false;

            if (!IsPostBack)
            {
                // On the first request, data left in session by an earlier use of this page is
                // cleared before it can mix into this entity. Postbacks keep what the sub-windows
                // and the pager have stored.
                Session.Remove(SESSION_NAME_CONTACTS);
                Session.Remove(SESSION_NAME_ADDRESSES);
                Session.Remove(SESSION_NAME_BANK_DETAILS);
                Session.Remove(SESSION_NAME_SETTLEMENT);
                Session.Remove(SESSION_NAME_REMARK_HISTORY);
                Session.Remove(SESSION_NAME_ENTITY_INFORMATION);
            }

            // History is restored only for edits. Inserts and clones always start on the current
            // remarks.
            if (PageOperation == ePageOperation.Edit)
            {
                if (Session[SESSION_NAME_REMARK_HISTORY] != null)
                    entityRemarkHistory = (EntityRemarkHistory)Session[SESSION_NAME_REMARK_HISTORY];

                // Any history row for this entity turns the pager on; BindRemarkHistory later
                // enables or disables each button.
                if (CompanyDatabase.EntityRemarkHistories.Where(erh => erh.EntityID == PageOperationID).Any())
                    IsEditing = true;
            }

            btnFirst.Visible = IsEditing;
            btnPrev.Visible = IsEditing;
            btnNext.Visible = IsEditing;
            btnLast.Visible = IsEditing;
        }

        /// <summary>
        /// Wires the tabs and code lookups on every request. On the first request it also fills the
        /// lists, applies licence and configuration rules and binds the entity. On every request it
        /// draws the tax tables, refreshes code designations and registers client script.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Nothing is built when the base page reports a lost session.
            if (SessionLost)
                return;

            // Clears messages from the previous postback; handlers that run after Load may show
            // new ones.
            wucMessagePanel1.ClearMessage();

            // Needed on every request, because BindForm and the credit-limit validator use its
            // DocumentDecimals.
            localCurrency = new BFCurrency(CompanyDatabase).GetCurrencyInfo(generalConfiguration.LocalCurrencyID);

            // Tabs are added on every request, and each tab carries its eTab value as its
            // identifier.
            wucTabView1.multiview = MultiView1;
            List<wucTabView.cTab> LocalTabs = new List<wucTabView.cTab>();
            LocalTabs.Add(new wucTabView.cTab("|EntityTabGeneral", (int)eTab.General));
            LocalTabs.Add(new wucTabView.cTab("|EntityTabFinancialInformation", (int)eTab.FinancialInformation));
            LocalTabs.Add(new wucTabView.cTab("|EntityTabComercialInformation", (int)eTab.ComercialInformation));
            LocalTabs.Add(new wucTabView.cTab("|EntityTabAutomatism", (int)eTab.Automatism));
            LocalTabs.Add(new wucTabView.cTab("|EntityTabTaxes", (int)eTab.Taxes));
            // The Accounting tab is added only with the accounting interface licence; the other
            // tabs are always present.
            if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.AccountingInterface))
                LocalTabs.Add(new wucTabView.cTab("|EntityTabAccounting", (int)eTab.Accounting));
            LocalTabs.Add(new wucTabView.cTab("|EntityTabRemarks", (int)eTab.Remarks));
            wucTabView1.AddTabs(LocalTabs.ToArray());

            // Each code textbox is tied to its designation label, a named lookup call and a
            // validator, so typing a code refreshes the designation. The help registration next to
            // each one attaches a help lookup to the same textbox.
            WebServiceCall.UpdateOnChange(ScriptManager1, txtPaymentConditionCode, lblPaymentConditionDesignation, "GetPaymentConditionDesignationFromCode", cvPaymentConditionCode, false);

            WebServiceCall.UpdateOnChange(ScriptManager1, txtSalesPersonCode, lblSalesPersonDesignation, "GetSalesPersonNameFromCode", cvSalesPersonCode, false);
            WebServiceCall.UpdateOnChange(ScriptManager1, txtCurrencyCode, lblCurrencyDesignation, "GetCurrencyDesignationFromCode", rfvCurrencyCode);
            WebServiceCall.UpdateOnChange(ScriptManager1, txtShippingTypeCode, lblShippingTypeDesignation, "GetShippingTypeDesignationFromCode", cvShippingTypeCode, false);
            WebServiceCall.UpdateOnChange(ScriptManager1, txtAreaCode, lblAreaDesignation, "GetAreaDesignationFromCode", cvAreaCode, false);
            WebServiceCall.UpdateOnChange(ScriptManager1, txtCountryCode, lblCountryDesignation, "GetCountryDesignationFromCode", cvCountryCode);

            RegisterTextboxHelp(txtCountryCode, wucHLCountryCode);
            RegisterTextboxHelp(txtPaymentConditionCode, wucHLPaymentConditionCode);
            RegisterTextboxHelp(txtSalesPersonCode, wucHLSalesPersonCode);
            RegisterTextboxHelp(txtCurrencyCode, wucHLCurrencyCode);
            RegisterTextboxHelp(txtShippingTypeCode, wucHLShippingTypeCode);
            RegisterTextboxHelp(txtAreaCode, wucHLAreaCode);

            // The numeric up-down and the range validator get the same maximum, so the control
            // cannot offer a discount level the validator rejects.
            wucNUDDiscountLevel.MaximumValue = generalConfiguration.MaximumEntityDiscountLevel;
            rvDiscountLevel.MaximumValue = generalConfiguration.MaximumEntityDiscountLevel.ToString();

            // Source and target warehouse codes use the same lookup call, each with its own label
            // and validator.
            WebServiceCall.UpdateOnChange(ScriptManager1, txtSourceWarehouseCode, lblSourceWarehouseDesignation, "GetWarehouseDesignationFromCode", rvSourceWarehouseCode, false);
            WebServiceCall.UpdateOnChange(ScriptManager1, txtTargetWarehouseCode, lblTargetWarehouseDesignation, "GetWarehouseDesignationFromCode", rvTargetWarehouseCode, false);
            RegisterTextboxHelp(txtSourceWarehouseCode, wucHLSourceWarehouseCode);
            RegisterTextboxHelp(txtTargetWarehouseCode, wucHLTargetWarehouseCode);

            // Lists and bound values are set only on the first request and survive postbacks
            // through view state.
            if (!IsPostBack)
            {
                // Initialize the buttons
                wucButtonEntityContacts.InitButton("EntityContacts", "", wucButton.eType.Orange, wucButton.eState.Enable);
                wucButtonEntityAddresses.InitButton("EntityAddresses", "", wucButton.eType.Orange, wucButton.eState.Enable);
                wucButtonEntityBankDetails.InitButton("EntityBankDetails", "", wucButton.eType.Orange, wucButton.eState.Enable);
                wucButtonEntitySettlements.InitButton("EntitySettlements", "", wucButton.eType.Orange, wucButton.eState.Enable);
                wucButtonEntityDigitalArchive.InitButton("EntityDigitalArchive", "", wucButton.eType.Orange, wucButton.eState.Enable);
                // Digital archive, current account and statistics need a stored entity, so they
                // are visible only for edits.
                wucButtonEntityDigitalArchive.Visible = PageOperation == ePageOperation.Edit;

                wucButtonEntityCurrentAccount.InitButton("EntityCurrentAccount", "", wucButton.eType.Orange, wucButton.eState.Enable);
                wucButtonEntityStatistics.InitButton("EntityStatistics", "", wucButton.eType.Orange, wucButton.eState.Enable);
                wucButtonEntityCurrentAccount.Visible = PageOperation == ePageOperation.Edit;
                wucButtonEntityStatistics.Visible = PageOperation == ePageOperation.Edit;

                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);

                // Cancel runs the window's close script on the client, with no postback.
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // Without edit rights the page is read-only: no Confirm, Cancel relabelled as
                // Exit, and no tax ID check.
                if(!PageOptionAccess.CanEdit)
                {
                    wucButtonConfirm.Visible = false;
                    wucButtonCancel.Text = Resource.GetString("Exit");
                    ibCheckTaxPayerID.Visible = false;
                }

                ibCheckTaxPayerID.ImageUrl = String.Format("{0}checkTaxPayerID.png", CurrentSession.Style.ImagesPath);
                btnFirst.ImageUrl = CurrentSession.Style.ImagesPath + "ListFirst.gif";
                btnPrev.ImageUrl = CurrentSession.Style.ImagesPath + "ListPrev.gif";
                btnNext.ImageUrl = CurrentSession.Style.ImagesPath + "ListNext.gif";
                btnLast.ImageUrl = CurrentSession.Style.ImagesPath + "ListLast.gif";

                // When opened from document issue, every sub-window button and the tax ID check
                // are hidden, and the email-document settings are locked.
                // cbSendDocumentsByEmail_CheckedChanged keeps the type dropdown disabled because
                // the checkbox is disabled.
                if (Request.QueryString["calledFromDocumentIssue"] != null)
                {
                    ibCheckTaxPayerID.Visible = false;
                    wucButtonEntityContacts.Visible = false;
                    wucButtonEntityAddresses.Visible = false;
                    wucButtonEntityBankDetails.Visible = false;
                    wucButtonEntitySettlements.Visible = false;
                    wucButtonEntityDigitalArchive.Visible = false;
                    wucButtonEntityCurrentAccount.Visible = false;
                    wucButtonEntityStatistics.Visible = false;
                    cbSendDocumentsByEmail.Enabled = false;
                    ddlElectronicDocumentsType.Enabled = false;
                }

                // Entity Type DropDownList loading
                ddlEntityType.Items.Add(new ListItem(Resource.GetString("EntityTypeCustomer"), ((byte)eEntityType.Customer).ToString()));
                // Supplier and Customer-and-Supplier are offered only with the suppliers licence.
                // Customer and Other are always added first; the branches below may remove them
                // again.
                if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.EntitiesSuppliers))
                {
                    ddlEntityType.Items.Add(new ListItem(Resource.GetString("EntityTypeSupplier"), ((byte)eEntityType.Supplier).ToString()));
                    ddlEntityType.Items.Add(new ListItem(Resource.GetString("EntityTypeCustomerAndSupplier"), ((byte)eEntityType.CustomerAndSupplier).ToString()));
                }
                ddlEntityType.Items.Add(new ListItem(Resource.GetString("EntityTypeOther"), ((byte)eEntityType.Other).ToString()));

                // Receiver type items use the enum's valued string both as the resource key suffix
                // and as the item value, so CheckCVInformationVisibility can compare SelectedValue
                // against AsValuedString.
                ddlCVReceiverTypeCode.Items.Add(new ListItem(Resource.GetString("CapeVerdeReceiverTypeCode" + eCVReceiverTypeCode.NotSpecified.AsValuedString()), eCVReceiverTypeCode.NotSpecified.AsValuedString()));
                ddlCVReceiverTypeCode.Items.Add(new ListItem(Resource.GetString("CapeVerdeReceiverTypeCode" + eCVReceiverTypeCode.PassiveSubject.AsValuedString()), eCVReceiverTypeCode.PassiveSubject.AsValuedString()));
                ddlCVReceiverTypeCode.Items.Add(new ListItem(Resource.GetString("CapeVerdeReceiverTypeCode" + eCVReceiverTypeCode.NonPassiveSubject.AsValuedString()), eCVReceiverTypeCode.NonPassiveSubject.AsValuedString()));

                // Prices with taxes and fees included
                ddlPricesWithTaxesFeesIncluded.Items.Add(new ListItem(Resource.GetString("EntityPricesWithTaxesFeesIncludedUseDocumentDefault"), ((byte)eEntityPricesWithTaxesFeesIncluded.UseDocumentDefault).ToString()));
                ddlPricesWithTaxesFeesIncluded.Items.Add(new ListItem(Resource.GetString("EntityPricesWithTaxesFeesIncludedYes"), ((byte)eEntityPricesWithTaxesFeesIncluded.Yes).ToString()));
                ddlPricesWithTaxesFeesIncluded.Items.Add(new ListItem(Resource.GetString("EntityPricesWithTaxesFeesIncludedNo"), ((byte)eEntityPricesWithTaxesFeesIncluded.No).ToString()));

                // Electronic Documents
                ddlElectronicDocumentsType.Items.Add(new ListItem(Resource.GetString("EntityElectronicDocumentsTypeNone"), ((byte)eEntityElectronicDocumentsType.None).ToString()));
                // Each electronic document channel is offered only when Communication reports it
                // available. None is always present, and its value 0 is the one
                // cbSendDocumentsByEmail_CheckedChanged forces.
                if (Communication.IsAvailable(CurrentSession.ApplicationInfo, CompanyDatabase, cApplicationInfo.eLicenseOptionType.ElectronicDocumentsEDI))
                {
                    ddlElectronicDocumentsType.Items.Add(new ListItem(Resource.GetString("EntityElectronicDocumentsTypeEDI"), ((byte)eEntityElectronicDocumentsType.EDI).ToString()));
                }
                if (Communication.IsAvailable(CurrentSession.ApplicationInfo, CompanyDatabase, eEntityElectronicDocumentsType.EmailPDFsWithAttachment))
                {
                    ddlElectronicDocumentsType.Items.Add(new ListItem(Resource.GetString("EntityElectronicDocumentsTypeEmailPDFsWithAttachment"), ((byte)eEntityElectronicDocumentsType.EmailPDFsWithAttachment).ToString()));
                }
                if (Communication.IsAvailable(CurrentSession.ApplicationInfo, CompanyDatabase, eEntityElectronicDocumentsType.EmailPDFsWithoutAttachment))
                {
                    ddlElectronicDocumentsType.Items.Add(new ListItem(Resource.GetString("EntityElectronicDocumentsTypeEmailPDFsWithoutAttachment"), ((byte)eEntityElectronicDocumentsType.EmailPDFsWithoutAttachment).ToString()));
                }

                // Electronic Payments
                ddlElectronicPaymentGenerateReferenceType.Items.Add(new ListItem(Resource.GetString("ElectronicPaymentGenerateReferenceTypeNo"), eElectronicPaymentGenerateReferenceType.No.AsValuedString()));
                ddlElectronicPaymentGenerateReferenceType.Items.Add(new ListItem(Resource.GetString("ElectronicPaymentGenerateReferenceTypeYes"), eElectronicPaymentGenerateReferenceType.Yes.AsValuedString()));
                ddlElectronicPaymentGenerateReferenceType.Items.Add(new ListItem(Resource.GetString("ElectronicPaymentGenerateReferenceTypeDefinedByDocumentType"), eElectronicPaymentGenerateReferenceType.DefinedByDocumentType.AsValuedString()));

                // Credit-limit input is validated with the local currency's document decimals,
                // unlike the percentage validators set in SetDecimalValidationExpression.
                revCreditLimit.ValidationExpression = Global.GetValidationExpressionForNumericField(System.Threading.Thread.CurrentThread, localCurrency.DocumentDecimals, true);

                // Blank first item with value 0. ConfirmForm stores null for it, and
                // CheckTaxExemptionReasonField selects index 0 to clear the reason.
                ddlTaxExemptionReason.Items.Add(new ListItem("", "0"));

                // Reasons are ordered by SAFT code, then by designation.
                foreach (TaxExemptionReason TaxExemptionReason in CompanyDatabase.TaxExemptionReasons
                        .OrderBy(t => t.SAFTCode)
                        .ThenBy(t => t.Designation))
                {
                    // An inactive reason is listed only when it is the entity's current reason, so
                    // an edit does not lose the stored value.
                    if (!TaxExemptionReason.IsActive && entity.TaxExemptionReasonID != TaxExemptionReason.ID)
                        continue;

                    string taxText;

                    // With a SAFT code the item reads "(code) designation"; without one it is the
                    // designation alone.
                    if (!string.IsNullOrEmpty(TaxExemptionReason.SAFTCode))
                        taxText = $"({TaxExemptionReason.SAFTCode}) {TaxExemptionReason.Designation}";
                    else
                        taxText = TaxExemptionReason.Designation;

                    ddlTaxExemptionReason.Items.Add(new ListItem(taxText, TaxExemptionReason.ID.ToString()));
                }

                // Only entities without documents or with all documents of the same type can edit EntityType
                if (PageOperation == ePageOperation.Edit)
                {
                    // On edits, the types of existing documents and article links decide which
                    // entity types are still allowed.
                    bool hasCustomersDocuments = false;
                    bool hasSuppliersDocuments = false;

                    // Only Customer and Supplier document types set a flag; any other stored type
                    // is ignored.
                    foreach (byte type in CompanyDatabase.DocumentHeaders.Where(dh => dh.EntityID == PageOperationID).Select(dh => dh.EntityType).Distinct())
                    {
                        switch ((eEntityType)type)
                        {
                            case eEntityType.Customer:
                                hasCustomersDocuments = true;
                                break;
                            case eEntityType.Supplier:
                                hasSuppliersDocuments = true;
                                break;
                        }
                    }

                    // Check also entity type from articles
                    if (!hasCustomersDocuments || !hasSuppliersDocuments)
                    {
                        // Article links are read only when the documents have not already set both
                        // flags. A CustomerAndSupplier link sets both flags.
                        foreach (byte type in CompanyDatabase.ArticleEntities.Where(ae => ae.EntityID == PageOperationID).Select(ae => ae.Type).Distinct())
                        {
                            // Article type cannot be Service
                            switch (type)
                            {
                                case (byte)eArticleEntityType.Customer:
                                    {
                                        hasCustomersDocuments = true;
                                        break;
                                    }
                                case (byte)eArticleEntityType.Supplier:
                                    {
                                        hasSuppliersDocuments = true;
                                        break;
                                    }
                                case (byte)eArticleEntityType.CustomerAndSupplier:
                                    {
                                        hasCustomersDocuments = true;
                                        hasSuppliersDocuments = true;
                                        break;
                                    }
                            }
                        }
                    }

                    // Removals trace: customer documents only remove Supplier, leaving Customer,
                    // Customer-and-Supplier and Other. Both kinds remove Supplier and Customer,
                    // leaving Customer-and-Supplier and Other. No documents or links remove
                    // nothing.
                    if (hasCustomersDocuments)
                        Global.RemoveItemFromDropdownValue(ref ddlEntityType, (byte)eEntityType.Supplier);

                    if (hasSuppliersDocuments)
                        Global.RemoveItemFromDropdownValue(ref ddlEntityType, (byte)eEntityType.Customer);
                }
                else
                {
                    // For inserts and clones the licences decide: without the customers licence,
                    // Customer and Customer-and-Supplier are removed; without the suppliers
                    // licence, Supplier and Customer-and-Supplier are removed.
                    if (!CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.EntitiesCustomers))
                    {
                        Global.RemoveItemFromDropdownValue(ref ddlEntityType, (byte)eEntityType.Customer);
                        Global.RemoveItemFromDropdownValue(ref ddlEntityType, (byte)eEntityType.CustomerAndSupplier);
                    }

                    if (!CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.EntitiesSuppliers))
                    {
                        Global.RemoveItemFromDropdownValue(ref ddlEntityType, (byte)eEntityType.Supplier);
                        Global.RemoveItemFromDropdownValue(ref ddlEntityType, (byte)eEntityType.CustomerAndSupplier);
                    }
                }
                // With a single option left the dropdown is disabled. ConfirmForm then keeps the
                // stored EntityType, because it writes the type only while the dropdown is
                // enabled.
                ddlEntityType.Enabled = (ddlEntityType.Items.Count > 1);

                // Retention rows follow the configuration switch; when the switch is off they are
                // hidden but still created in OnInit.
                TRTaxFeeRetemptionAtSource.Visible = generalConfiguration.WorksWithRetemptionAtSource;
                TRRetemptionAtSourcePercentage.Visible = generalConfiguration.WorksWithRetemptionAtSource;

                // The tax ID is required only when the configuration says every entity must have
                // one.
                rfvTaxPayerID.Enabled = generalConfiguration.EntityMustHaveTaxPayerID;

                TRGDPRAllowAccessToPersonalInformation.Visible = generalConfiguration.ApplyGDPR;
                TRGDPRPersonalInformationAccessExpirationDate.Visible = generalConfiguration.ApplyGDPR;

                TRDiscountLevel.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.EntitiesDiscountPolicies);

                TRCurrency.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies);

                if (!CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionSettlements))
                    wucButtonEntitySettlements.Visible = false;

                TRSalesPerson.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionSalesPerson);

                wucButtonEntityDigitalArchive.Visible = wucButtonEntityDigitalArchive.Visible && CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.DigitalArchive);

                // The credit limit is editable only with the matching menu option. ConfirmForm
                // checks the same option before writing the value, so a disabled field never
                // overwrites it.
                txtCreditLimit.Enabled = IsMenuOptionAvailable("fileEntityChangeCreditLimit", null, eOptionCheck.CanRead);

                // Binding must precede the checks below, because they read the bound entity type,
                // country and checkbox states.
                BindForm();

                CheckCashAccountingSchemeFields();
                // Handlers are called with null arguments to bring dependent controls in line with
                // the bound values. cbCanAffectRetemptionAtSource_CheckedChanged relies on the
                // null sender to leave the stored percentage alone.
                cbSendDocumentsByEmail_CheckedChanged(null, null);
                CheckCVInformationVisibility();
                // Applies every rule that depends on the entity type, exactly as a user change of
                // the dropdown would.
                ddlEntityType_SelectedIndexChanged(null, null);
                // For Cape Verde companies the phone fields allow 20 characters. ConfirmForm also
                // strips them to digits.
                if (CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.CapeVerde)
                {
                    txtPhone.MaxLength = 20;
                    txtMobilePhone.MaxLength = 20;
                    txtFax.MaxLength = 20;

                }

                // When cloning an entity that has settlements, a Yes/No box asks about them; Yes
                // posts back through lbConfirmCloneSettlements.
                if (PageOperation == ePageOperation.Clone)
                {
                    if (entity.SettlementEntities.Any())
                    {
                        MessageBox.Show(this, "EntityConfirmCloneSettlements", "", Resource.GetString("EntityConfirmCloneSettlements"), "", MessageBox.eButtons.YesNo, MessageBox.eIcon.Question, false, new List<MessageBox.cResponseAction> { new MessageBox.cResponseAction(MessageBox.eButton.Yes, lbConfirmCloneSettlements) }, false);
                    }
                }

                hlCVAddressCode.NavigateUrl = CertificationTools.GetCVAddressURL("..");
                imgCVAddressCode.ImageUrl = CurrentSession.Style.ImagesPath + "url.png";
                // The address validator is shown only for Cape Verde companies.
                rfvAddress.Visible = CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.CapeVerde;
            }

            // Runs on every request, because rows added to an HtmlTable at run time are not
            // restored by view state and must be added again.
            DrawEntityTaxes();

            // Runs on every request, after any binding, so the designation labels and validators
            // match the codes currently in the textboxes.
            UpdateDesignationsFromCode();

            // Client function that fills the name field and posts back. Address fields are filled
            // unless the country code is CV with an empty address. Example: for 'PT' every field
            // is written; for 'CV' with no address only the name changes.
            ClientScript.RegisterClientScriptBlock(this.GetType(), "ImportEntityInformation",
                "function ImportEntityInformation(EntityName, EntityAddress, EntityZipCode, EntityLocation, EntityCountryCode)\n" +
                "{\n" +
                String.Format("   document.getElementById('{0}').value=EntityName;\n", txtName.ClientID) +
                "   if(EntityCountryCode!='CV' || (EntityAddress && EntityAddress.length>0))\n   {\n" +
                String.Format("   document.getElementById('{0}').value=EntityAddress;\n", txtAddress.ClientID) +
                String.Format("   document.getElementById('{0}').value=EntityZipCode;\n", txtZipCode.ClientID) +
                String.Format("   document.getElementById('{0}').value=EntityLocation;\n", txtLocation.ClientID) +
                String.Format("   document.getElementById('{0}').value=EntityCountryCode;\n", txtCountryCode.ClientID) +
                "   }\n   __doPostBack('','');\n" +
                "}\n", true);

            // The tooltip is a pipe-separated string, set only when the tax ID check is visible,
            // which ResourceTools.UpdateTooltip then processes.
            if (ibCheckTaxPayerID.Visible)
            {
                lblTaxPayerID.ToolTip = String.Format("EntityTaxPayerIDWithExtraInformation{0}{1}checkTaxPayerID.png", '|', "IMG:");
                ResourceTools.UpdateTooltip(lblTaxPayerID);
            }
            // The web page field calls CheckWebsiteProtocol on the client whenever its value
            // changes.
            txtWebPage.Attributes.Add("onchange", "CheckWebsiteProtocol(this, true);");

            // Set on every request, so the three percentage validators always use the current
            // percentage decimal count.
            SetDecimalValidationExpression();

            // Pressing Escape runs the same close script as Cancel.
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        /// <summary>
        /// All three percentage fields use the percentage decimal count and the same false flag, so
        /// they accept identical formats.
        /// </summary>
        private void SetDecimalValidationExpression()
        {
            revDiscountPercentage1.ValidationExpression = Global.GetValidationExpressionForNumericField(System.Threading.Thread.CurrentThread, Global.GetPercentageDecimalCount(), false);
            revDiscountPercentage2.ValidationExpression = Global.GetValidationExpressionForNumericField(System.Threading.Thread.CurrentThread, Global.GetPercentageDecimalCount(), false);
            revRetemptionAtSourcePercentage.ValidationExpression = Global.GetValidationExpressionForNumericField(System.Threading.Thread.CurrentThread, Global.GetPercentageDecimalCount(), false);
        }

        /// <summary>
        /// Rebuilds the price type list while trying to keep the current selection. Cost-based
        /// types are offered only when prices with taxes and fees included is not Yes.
        /// </summary>
        private void RefreshAvailablePriceTypes()
        {
            ePriceType? LastSelectedPriceType = null;

            // SelectedIndex is -1 when the list is still empty, as on the first call from
            // BindForm, so nothing is remembered then.
            if (ddlPriceType.SelectedIndex >= 0)
                LastSelectedPriceType = (ePriceType)Convert.ToByte(ddlPriceType.SelectedValue);

            ddlPriceType.Items.Clear();
            ddlPriceType.Items.Add(new ListItem(Resource.GetString("PriceTypeDefault"), ((byte)ePriceType.Default).ToString()));

            // PriceTypeSalesPrice1 to PriceTypeSalesPrice5 (numeral)
            FillWithPriceTypes<ePriceType>(generalConfiguration.VisibleSalePrices, ref ddlPriceType, "SalesPrice{0}", "PriceTypeSalesPrice{0}");

            // Example: switching to Yes removes Average, Net and Gross cost, so a previously
            // chosen Net cost is no longer among the items when the selection is restored.
            if (Convert.ToByte(ddlPricesWithTaxesFeesIncluded.SelectedValue) != (byte)eEntityPricesWithTaxesFeesIncluded.Yes)
            {
                ddlPriceType.Items.Add(new ListItem(Resource.GetString("PriceTypeAverageCostPrice"), ((byte)ePriceType.AverageCost).ToString()));
                ddlPriceType.Items.Add(new ListItem(Resource.GetString("PriceTypeNetCostPrice"), ((byte)ePriceType.NetCost).ToString()));
                ddlPriceType.Items.Add(new ListItem(Resource.GetString("PriceTypeGrossCostPrice"), ((byte)ePriceType.GrossCost).ToString()));
            }

            ddlPriceType.Items.Add(new ListItem(Resource.GetString("PriceTypeDefinedOnDocumentType"), ((byte)ePriceType.DefinedOnDocumentType).ToString()));

            // Default and Defined-on-document-type are always in the list, so a remembered value
            // of either of them is always present.
            if (LastSelectedPriceType != null)
                Global.SetSafeDropdownValue(ref ddlPriceType, ((byte)LastSelectedPriceType.Value));
        }

        /// <summary>
        /// Only the exemption and reversion tables are drawn; both dropdown lists were built in
        /// OnInit.
        /// </summary>
        private void DrawEntityTaxes()
        {
            DrawTaxTable(listTaxFeeExemption, ref TABLETaxFeeExemption);
            DrawTaxTable(listTaxFeeReversion, ref TABLETaxReversion);
        }

        /// <summary>
        /// Adds one row and one cell per tax dropdown. Row classes alternate, starting with
        /// FileListRow: rows 1, 3, 5 get FileListRow and rows 2, 4 get FileListAlternateRow.
        /// </summary>
        private void DrawTaxTable(List<cTax> listTax, ref System.Web.UI.HtmlControls.HtmlTable Table)
        {
            bool RowClass = true;
            foreach (cTax Tax in listTax)
            {
                System.Web.UI.HtmlControls.HtmlTableRow Row = new System.Web.UI.HtmlControls.HtmlTableRow();
                if (RowClass)
                {
                    Row.Attributes["class"] = "FileListRow";
                }
                else
                {
                    Row.Attributes["class"] = "FileListAlternateRow";
                }
                RowClass = !RowClass;

                System.Web.UI.HtmlControls.HtmlTableCell Cell = new System.Web.UI.HtmlControls.HtmlTableCell();
                Cell.Attributes.Add("class", "cTaxFeeCell");
                Cell.Controls.Add(Tax.ddlTax);
                Row.Cells.Add(Cell);

                Table.Rows.Add(Row);
            }
        }

        /// <summary>
        /// For each non-empty code the label and validator are reset and then filled from the
        /// database. Empty codes leave their label and validator untouched.
        /// </summary>
        private void UpdateDesignationsFromCode()
        {
            if (!String.IsNullOrEmpty(txtPaymentConditionCode.Text))
            {
                lblPaymentConditionDesignation.Text = "";
                cvPaymentConditionCode.IsValid = true;
                // Codes are compared exactly as typed here, while ConfirmForm uppercases them, so
                // a lowercase code can fail here and still pass on confirm.
                var Query = CompanyDatabase.PaymentConditions.Where(pc => pc.PaymentConditionCode == txtPaymentConditionCode.Text);
                if (Query.Any())
                    lblPaymentConditionDesignation.Text = Query.First().Designation;
                else
                    cvPaymentConditionCode.IsValid = false;
            }
            if (!String.IsNullOrEmpty(txtSalesPersonCode.Text))
            {
                lblSalesPersonDesignation.Text = "";
                cvSalesPersonCode.IsValid = true;
                var Query = CompanyDatabase.SalesPersons.Where(sp => sp.SalesPersonCode == txtSalesPersonCode.Text);
                if (Query.Any())
                    lblSalesPersonDesignation.Text = Query.First().Name;
                else
                    cvSalesPersonCode.IsValid = false;
            }

            // Currency reports through its required-field validator because ConfirmForm treats the
            // currency as mandatory.
            if (!String.IsNullOrEmpty(txtCurrencyCode.Text))
            {
                lblCurrencyDesignation.Text = "";
                rfvCurrencyCode.IsValid = true;
                var Query = CompanyDatabase.Currencies.Where(c => c.CurrencyCode == txtCurrencyCode.Text);
                if (Query.Any())
                    lblCurrencyDesignation.Text = Query.First().Designation;
                else
                    rfvCurrencyCode.IsValid = false;
            }

            if (!String.IsNullOrEmpty(txtShippingTypeCode.Text))
            {
                lblShippingTypeDesignation.Text = "";
                cvShippingTypeCode.IsValid = true;
                var Query = CompanyDatabase.ShippingTypes.Where(st => st.ShippingTypeCode == txtShippingTypeCode.Text);
                if (Query.Any())
                    lblShippingTypeDesignation.Text = Query.First().Designation;
                else
                    cvShippingTypeCode.IsValid = false;
            }

            if (!String.IsNullOrEmpty(txtAreaCode.Text))
            {
                lblAreaDesignation.Text = "";
                cvAreaCode.IsValid = true;
                var Query = CompanyDatabase.Areas.Where(a => a.AreaCode == txtAreaCode.Text);
                if (Query.Any())
                    lblAreaDesignation.Text = Query.First().Designation;
                else
                    cvAreaCode.IsValid = false;
            }

            if (!String.IsNullOrEmpty(txtCountryCode.Text))
            {
                lblCountryDesignation.Text = "";
                cvCountryCode.IsValid = true;
                var Query = CompanyDatabase.Countries.Where(c => c.Code == txtCountryCode.Text);
                if (Query.Any())
                    lblCountryDesignation.Text = Query.First().Designation;
                else
                    cvCountryCode.IsValid = false;
            }

            // Non-numeric or empty warehouse text parses to 0, which
            // SetWarehouseDesignationFromCode treats as "no warehouse" and reports as valid.
            int intSourceWarehouseCode, intTargetWarehouseCode;

            int.TryParse(txtSourceWarehouseCode.Text, out intSourceWarehouseCode);
            int.TryParse(txtTargetWarehouseCode.Text, out intTargetWarehouseCode);

            rvSourceWarehouseCode.IsValid = SetWarehouseDesignationFromCode(intSourceWarehouseCode, ref lblSourceWarehouseDesignation);
            rvTargetWarehouseCode.IsValid = SetWarehouseDesignationFromCode(intTargetWarehouseCode, ref lblTargetWarehouseDesignation);
        }

        /// <summary>
        /// Clears the label, then returns true for codes of 0 or below and for known codes (filling
        /// the designation), and false for a positive code with no warehouse.
        /// </summary>
        private bool SetWarehouseDesignationFromCode(int Code, ref Label lblDesignation)
        {
            lblDesignation.Text = "";

            if (Code > 0)
            {
                var Query = CompanyDatabase.Warehouses.Where(w => w.WarehouseCode == Code);

                if (Query.Any())
                {
                    lblDesignation.Text = Query.First().Designation;
                    return true;
                }
                else
                    return false;
            }
            else
                return true;
        }

        /// <summary>
        /// Remark history is bound here, after the pager click handlers have moved
        /// entityRemarkHistory during event handling.
        /// </summary>
        protected override void OnPreRender(EventArgs e)
        {
            BindRemarkHistory();

            base.OnPreRender(e);
        }

        #region BindForm

        /// <summary>
        /// Copies the entity into the controls: encrypted fields are decrypted, IDs become the
        /// codes users type, and money values use the local currency format. It ends with the
        /// entity icon and the legacy-code tooltip.
        /// </summary>
        private void BindForm()
        {
            Warehouse SourceWarehouse = null, TargetWarehouse = null;

            // Each related record is read with First, which expects the stored ID to exist.
            if (entity.SourceWarehouseID != null && entity.SourceWarehouseID > 0)
                SourceWarehouse = CompanyDatabase.Warehouses.Where(w => w.ID == entity.SourceWarehouseID).First();
            if (entity.TargetWarehouseID != null && entity.TargetWarehouseID > 0)
                TargetWarehouse = CompanyDatabase.Warehouses.Where(w => w.ID == entity.TargetWarehouseID).First();

            string ValueStringFormat = Global.GetValueStringFormat(localCurrency.DocumentDecimals);

            // New and cloned entities get the highest existing Code plus one, or 1 when there are
            // no entities. Example: highest code 41 gives 42.
            if (PageOperation == ePageOperation.Insert || PageOperation == ePageOperation.Clone)
            {
                txtCode.Text = "1";

                var Query = CompanyDatabase.Entities.OrderByDescending(e => e.Code).Take(1);

                if (Query.Any())
                    txtCode.Text = (Query.First().Code + 1).ToString();

                txtCode.Focus();
            }
            else
            {
                // Stored entities keep their code. Whether the tax ID and name can change depends
                // on the certification country, the tax ID and whether documents exist.
                txtCode.Text = entity.Code.ToString();
                txtCode.Enabled = false;

                txtTaxPayerID.Enabled = CertificationTools.CanChangeEntityTaxPayerID(CurrentSession.CompanyCertificationCountry, entity.TaxPayerID, entity.HasDocuments.GetValueOrDefault());
                // The tax ID check button appears only when the tax ID can still change.
                ibCheckTaxPayerID.Visible = txtTaxPayerID.Enabled;

                txtName.Enabled = CertificationTools.CanChangeEntityName(CurrentSession.CompanyCertificationCountry, entity.TaxPayerID, entity.HasDocuments.GetValueOrDefault());

                // Focus goes to the name when it is editable, otherwise to the address.
                if (txtName.Enabled)
                    txtName.Focus();
                else
                    txtAddress.Focus();
            }
            txtName.Text = entity.Name;
            Global.SetSafeDropdownValue(ref ddlEntityType, (int)entity.EntityType);
            cbIsActive.Checked = entity.IsActive;
            txtTaxPayerID.Text = entity.TaxPayerID;
            txtAddress.Text = Encryption.GenericDecryptWithKey(entity.Address);
            txtZipCode.Text = Encryption.GenericDecryptWithKey(entity.ZipCode);
            txtLocation.Text = Encryption.GenericDecryptWithKey(entity.Location);
            txtPhone.Text = Encryption.GenericDecryptWithKey(entity.Phone);
            txtFax.Text = Encryption.GenericDecryptWithKey(entity.Fax);
            txtMobilePhone.Text = Encryption.GenericDecryptWithKey(entity.MobilePhone);
            txtEmail.Text = Encryption.GenericDecryptWithKey(entity.Email);
            txtWebPage.Text = Encryption.GenericDecryptWithKey(entity.WebPage);

            // A clone does not copy consent or its expiry date, so the new entity starts from the
            // page's defaults.
            if (PageOperation != ePageOperation.Clone)
            {
                cbGDPRAllowAccessToPersonalInformation.Checked = entity.GDPRAllowAccessToPersonalInformation;
                if (entity.GDPRPersonalInformationAccessExpirationDate != null)
                    txtGDPRPersonalInformationAccessExpirationDate.Text = entity.GDPRPersonalInformationAccessExpirationDate.Value.ToShortDateString();
                else
                    txtGDPRPersonalInformationAccessExpirationDate.Text = "";
            }

            // CountryID 0 leaves the country code empty; the new-entity defaults supply the
            // company's country.
            Country Country = null;
            if (entity.CountryID > 0)
                Country = CompanyDatabase.Countries.Where(c => c.ID == entity.CountryID).First();
            if (Country != null)
                txtCountryCode.Text = Country.Code;
            txtCVAddressCode.Text = entity.CVAddressCode;
            // The receiver type is derived from the tax ID, the country code just written and the
            // stored code, so the country code must be filled first.
            Global.SetSafeDropdownValue(ref ddlCVReceiverTypeCode, (int)BFImportExport.GetReceiverTypeCode(entity.TaxPayerID, txtCountryCode.Text, (eCVReceiverTypeCode?)entity.CVReceiverTypeCode).AsByte());
            // Runs after the tax ID and country are set, because the collective-person check reads
            // both fields.
            cbGDPRAllowAccessToPersonalInformation_CheckedChanged(null, null);

            PaymentCondition PaymentCondition = null;
            if (entity.PaymentConditionID != null && entity.PaymentConditionID > 0)
                PaymentCondition = CompanyDatabase.PaymentConditions.Where(pc => pc.ID == entity.PaymentConditionID).First();
            if (PaymentCondition != null)
                txtPaymentConditionCode.Text = PaymentCondition.PaymentConditionCode;

            txtCreditLimit.Text = entity.CreditLimit.ToString(ValueStringFormat);
            txtTotalDebit.Text = entity.TotalDebit.ToString(ValueStringFormat);
            txtTotalCredit.Text = entity.TotalCredit.ToString(ValueStringFormat);
            // Balance is total debit minus total credit. Example: 150.00 debit and 100.00 credit
            // shows 50.00, formatted with the local currency decimals.
            txtBalance.Text = (entity.TotalDebit - entity.TotalCredit).ToString(ValueStringFormat);

            SalesPerson SalesPerson = null;
            if (entity.SalesPersonID != null && entity.SalesPersonID > 0)
                SalesPerson = CompanyDatabase.SalesPersons.Where(sp => sp.ID == entity.SalesPersonID).First();
            if (SalesPerson != null)
                txtSalesPersonCode.Text = SalesPerson.SalesPersonCode;

            Currency Currency = null;
            if (entity.CurrencyID > 0)
                Currency = CompanyDatabase.Currencies.Where(c => c.ID == entity.CurrencyID).First();
            if (Currency != null)
                txtCurrencyCode.Text = Currency.CurrencyCode;

            ShippingType ShippingType = null;
            if (entity.ShippingTypeID != null && entity.ShippingTypeID > 0)
                ShippingType = CompanyDatabase.ShippingTypes.Where(st => st.ID == entity.ShippingTypeID).First();
            if (ShippingType != null)
                txtShippingTypeCode.Text = ShippingType.ShippingTypeCode;

            Area Area = null;
            if (entity.AreaID != null && entity.AreaID > 0)
                Area = CompanyDatabase.Areas.Where(a => a.ID == entity.AreaID).First();
            if (Area != null)
                txtAreaCode.Text = Area.AreaCode;

            cbPrintLetterOnDocumentPayment.Checked = entity.PrintLetterOnDocumentPayment;

            // The prices-with-taxes value is set and its handler run before the price type, so the
            // price type list is rebuilt for that setting before the stored type is selected.
            Global.SetSafeDropdownValue(ref ddlPricesWithTaxesFeesIncluded, (int)entity.PricesWithTaxesFeesIncluded);
            ddlPricesWithTaxesFeesIncluded_SelectedIndexChanged(null, null);
            Global.SetSafeDropdownValue(ref ddlPriceType, (int)entity.PriceType);
            txtDiscountPercentage1.Text = entity.DiscountPercentage1.ToString(Global.GetPercentageStringFormat());
            txtDiscountPercentage2.Text = entity.DiscountPercentage2.ToString(Global.GetPercentageStringFormat());
            txtDiscountLevel.Text = entity.DiscountLevel.ToString();
            cbCanAffectRetemptionAtSource.Checked = entity.CanAffectRetemptionAtSource;
            // Called with null sender so the handler only enables or disables the percentage field
            // and leaves the stored percentage in place.
            cbCanAffectRetemptionAtSource_CheckedChanged(null, null);
            txtRetemptionAtSourcePercentage.Text = entity.RetemptionAtSourcePercentage.ToString(Global.GetPercentageStringFormat());
            cbIsBlocked.Checked = entity.IsBlocked;
            txtBlockReason.Text = entity.BlockReason;

            cbInMailingList.Checked = entity.InMailingList;
            cbSendDocumentsByEmail.Checked = entity.SendDocumentsByEmail;
            // A null electronic document type is shown as value 0.
            Global.SetSafeDropdownValue(ref ddlElectronicDocumentsType, (int)entity.ElectronicDocumentsType.GetValueOrDefault());
            cbReceiveReportsDocumentsDue.Checked = entity.ReceiveReportsDocumentsDue;

            if (SourceWarehouse != null)
                txtSourceWarehouseCode.Text = SourceWarehouse.WarehouseCode.ToString();
            if (TargetWarehouse != null)
                txtTargetWarehouseCode.Text = TargetWarehouse.WarehouseCode.ToString();

            // A null stored value selects DefinedByDocumentType.
            Global.SetSafeDropdownValue(ref ddlElectronicPaymentGenerateReferenceType, entity.ElectronicPaymentGenerateReferenceType ?? eElectronicPaymentGenerateReferenceType.DefinedByDocumentType.AsByte());

            Global.SetSafeDropdownValue(ref ddlTaxExemptionReason, entity.TaxExemptionReasonID);

            cbUseCashAccountingScheme.Checked = entity.UseCashAccountingScheme;
            txtCashAccountingSchemeFromDate.Text = entity.CashAccountingSchemeFromDate == null ? "" : entity.CashAccountingSchemeFromDate.Value.ToShortDateString();
            txtCashAccountingSchemeToDate.Text = entity.CashAccountingSchemeToDate == null ? "" : entity.CashAccountingSchemeToDate.Value.ToShortDateString();

            txtAccount.Text = entity.Account;
            txtAccountAdvance.Text = entity.AccountAdvance;
            // A null accounting tax type selects the first item instead.
            if (entity.AccountingTaxType != null)
                Global.SetSafeDropdownValue(ref ddlAccountingTaxType, entity.AccountingTaxType == null ? null : (int?)entity.AccountingTaxType.Value);
            else
                ddlAccountingTaxType.SelectedIndex = 0;

            txtAccountingTaxClass.Text = entity.AccountingTaxClass;
            txtAccountingTaxClassReverted.Text = entity.AccountingTaxClassReverted;
            txtCodeForAccountingExport.Text = entity.CodeForAccountingExport;

            txtRemarks.Text = entity.Remarks;

            CheckEntityIcon();

            // The tooltip names the entity's legacy codes. With only one code it shows that code's
            // type and value; with both it lists the supplier code and then the customer code.
            if(entity.Winmax3CustomerCode != null || entity.Winmax3SupplierCode != null)
            {
                eEntityType EntityType;

                if(entity.Winmax3CustomerCode != null && entity.Winmax3SupplierCode != null)
                    EntityType = eEntityType.CustomerAndSupplier;
                else
                    if (entity.Winmax3CustomerCode != null)
                    EntityType = eEntityType.Customer;
                else
                    EntityType = eEntityType.Supplier;

                if(EntityType != eEntityType.CustomerAndSupplier)
                    lblCode.ToolTip = $"EntityCodeWithWinmax3Info|{Resource.GetString("EntityType" + EntityType)}|{(entity.Winmax3CustomerCode ?? entity.Winmax3SupplierCode)}";
                else
                    lblCode.ToolTip = $"EntityCodeWithWinmax3InfoBothTypes|{Resource.GetString("EntityTypeSupplier")}|{entity.Winmax3SupplierCode}|{Resource.GetString("EntityTypeCustomer")}|{entity.Winmax3CustomerCode}|";

                ResourceTools.UpdateTooltip(lblCode);
            }
        }

        /// <summary>
        /// Shows either a read-only past remark with its author and time, or the editable current
        /// remarks with the last change info. It also sets which pager buttons are enabled.
        /// </summary>
        private void BindRemarkHistory()
        {
            lblRemarksChangeInfo.Text = "";

            if (entityRemarkHistory != null)
            {
                // The text is HTML-encoded before line breaks become tags, so markup typed in the
                // remarks is shown as text.
                panelRemarksHistory.Controls.Add(new LiteralControl(Server.HtmlEncode(entityRemarkHistory.Remarks).Replace(Environment.NewLine, "<br />")));

                // First expects the user who made the change to still exist.
                UserAccount UserAccount = (from ua in CompanyDatabase.UserAccounts where ua.ID == entityRemarkHistory.ChangedUserAccountID select ua).First();

                lblRemarksChangeInfo.Text = Resource.GetFormatedString("EntityRemarkHistoryInfo", UserAccount.UserName, entityRemarkHistory.ChangedDateTime);

                DIVEditingRemarks.Visible = false;
                DIVViewingRemarksHistory.Visible = true;

                // While viewing history, Next and Last are always usable; First and Prev are
                // enabled only when an older entry exists. Example: on the oldest entry First and
                // Prev are turned off.
                if (btnNext.Visible)
                {
                    btnLast.Enabled = true;
                    btnLast.CssClass = "FileListDivInlineOn";
                    btnNext.Enabled = true;
                    btnNext.CssClass = "FileListDivInlineOn";

                    if (CompanyDatabase.EntityRemarkHistories.Where(erh => erh.EntityID == PageOperationID && erh.ChangedDateTime < entityRemarkHistory.ChangedDateTime).Any())
                    {
                        btnFirst.Enabled = true;
                        btnFirst.CssClass = "FileListDivInlineOn";
                        btnPrev.Enabled = true;
                        btnPrev.CssClass = "FileListDivInlineOn";
                    }
                    else
                    {
                        btnFirst.Enabled = false;
                        btnFirst.CssClass = "FileListDivInlineOff";
                        btnPrev.Enabled = false;
                        btnPrev.CssClass = "FileListDivInlineOff";
                    }
                }
            }
            else
            {
                // For the current remarks, the change info is shown only on edits that have a
                // recorded author.
                if (PageOperation == ePageOperation.Edit)
                {
                    if (entity.RemarksChangedUserAccountID != null)
                    {
                        UserAccount UserAccount = (from ua in CompanyDatabase.UserAccounts where ua.ID == entity.RemarksChangedUserAccountID select ua).First();

                        lblRemarksChangeInfo.Text = Resource.GetFormatedString("EntityRemarkHistoryInfo", UserAccount.UserName, entity.RemarksChangedDateTime);
                    }
                }

                DIVEditingRemarks.Visible = true;
                DIVViewingRemarksHistory.Visible = false;

                // On the current remarks, only First and Prev can move, backwards into history.
                if (btnNext.Visible)
                {
                    btnFirst.Enabled = true;
                    btnFirst.CssClass = "FileListDivInlineOn";
                    btnPrev.Enabled = true;
                    btnPrev.CssClass = "FileListDivInlineOn";

                    btnLast.Enabled = false;
                    btnLast.CssClass = "FileListDivInlineOff";
                    btnNext.Enabled = false;
                    btnNext.CssClass = "FileListDivInlineOff";
                }
            }

            // The change info label is visible only when the pager is, that is on edits with
            // history.
            lblRemarksChangeInfo.Visible = btnFirst.Visible;
        }


        #endregion

        #region Events

        /// <summary>
        /// Routes the image button through the shared command dispatcher.
        /// </summary>
        protected void ibCheckTaxPayerID_Click(object sender, ImageClickEventArgs e)
        {
            wucButton_OnCommand("CheckTaxPayerID", "");
        }

        /// <summary>
        /// Opens the sub-window for each command, passing the entity name and the page operation
        /// parameters, or runs the tax ID check or the confirm sequence.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            string EntityName = txtName.Text;

            // Names are cut to 30 characters for window titles and URLs. Example: a 45-character
            // name passes only its first 30.
            if (EntityName.Length > 30)
                EntityName = EntityName.Substring(0, 30);


            switch (command)
            {
                case "EntityAddresses":
                    Window.Open("EntityAddresses", String.Format(Resource.GetString("EntityAddressesList"), EntityName),
                        String.Format("{0}EntityAddressFileList.aspx?EntityName={1}{2}", CurrentSession.Path.HTTP.MFiles, Global.GetSafeURLEncode(this, EntityName), GetPageOperationURLParameters("&")), 570, 370);
                    break;
                case "EntityContacts":
                    // Contacts also receive a snapshot of the unsaved main fields, taken just
                    // before the window opens.
                    KeepEntityInformationOnSession();
                    Window.Open("EntityContacts", String.Format(Resource.GetString("EntityContactsList"), EntityName),
                        String.Format("{0}EntityContactFileList.aspx?EntityName={1}{2}", CurrentSession.Path.HTTP.MFiles, Global.GetSafeURLEncode(this, EntityName), GetPageOperationURLParameters("&")), 650, 370);
                    break;
                case "EntityBankDetails":
                    Window.Open("EntityBankDetails", String.Format(Resource.GetString("EntityBankDetailsList"), EntityName),
                        String.Format("{0}EntityBankDetailsFileList.aspx?EntityName={1}{2}", CurrentSession.Path.HTTP.MFiles, Global.GetSafeURLEncode(this, EntityName), GetPageOperationURLParameters("&")), 650, 370);
                    break;
                case "EntitySettlements":
                    Window.Open("EntitySettlements", String.Format(Resource.GetString("EntitySettlementsList"), EntityName),
                        String.Format("{0}EntitySettlementFileList.aspx?EntityName={1}{2}", CurrentSession.Path.HTTP.MFiles, Global.GetSafeURLEncode(this, EntityName), GetPageOperationURLParameters("&")), 760, 370);
                    break;
                case "EntityDigitalArchive":
                    Window.Open("EntityDigitalArchive", String.Format(Resource.GetString("EntityDigitalArchiveList"), EntityName),
                        String.Format("{0}EntityDigitalArchiveFileList.aspx?EntityName={1}{2}", CurrentSession.Path.HTTP.MFiles, Global.GetSafeURLEncode(this, EntityName), GetPageOperationURLParameters("&")), 760, 410);
                    break;
                case "EntityCurrentAccount":
                    Window.Open("EntityCurrentAccount", String.Format(Resource.GetString("EntityCurrentAccountEdit"), EntityName),
                        String.Format("{0}EntityCurrentAccountEdit.aspx?EntityName={1}{2}", CurrentSession.Path.HTTP.MTransactions, Global.GetSafeURLEncode(this, EntityName), GetPageOperationURLParameters("&")), 900, 430);
                    break;
                case "EntityStatistics":
                    // Statistics opens as a dialog and passes only the page operation parameters,
                    // without the name.
                    Window.Open("EntityStatistics", String.Format(Resource.GetString("EntityStatisticsWindowTitle"), EntityName),
                        String.Format("{0}EntityStatistics.aspx{1}", CurrentSession.Path.HTTP.MFiles, GetPageOperationURLParameters()), 480, 220, cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog);
                    break;
                case "CheckTaxPayerID":
                    CheckTaxPayerID();
                    break;
                // Zero duplicates confirms at once. Otherwise EntityCountWithSameTaxPayerID has
                // shown a Yes/No box whose Yes continues in
                // lbConfirmUsingDuplicatedTaxPayerID_Click.
                case "Confirm":
                    // The check for the same TaxPayerID cannot be done on ConfirmForm, because the Confirm window can be closed
                    // with other options (x, timeout)
                    if (EntityCountWithSameTaxPayerID(true) == 0)
                    {
                        CheckRGPDAndConfirmForm();
                    }
                    break;
            }
        }

        /// <summary>
        /// Warns in the message panel, rather than a box, when other entities share the tax ID. It
        /// then refreshes the consent controls, which depend on the tax ID.
        /// </summary>
        protected void txtTaxPayerID_TextChanged(object sender, EventArgs e)
        {
            // Validates the page first, so validators reflect the new value before the warning is
            // shown.
            Page.Validate();

            int CountEntitiesWithSameTaxPayerID = EntityCountWithSameTaxPayerID(false);
            if (CountEntitiesWithSameTaxPayerID > 0)
                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"),
                    Resource.GetString((CountEntitiesWithSameTaxPayerID == 1 ? "EntityWarningUsingTaxPayerIDFromOtherEntity" : "EntityWarningUsingTaxPayerIDFromOtherEntities")), false);

            cbGDPRAllowAccessToPersonalInformation_CheckedChanged(null, null);
        }

        /// <summary>
        /// Re-runs the tax ID checks and cash accounting fields only for a valid country; the Cape
        /// Verde fields refresh in either case.
        /// </summary>
        protected void txtCountryCode_TextChanged(object sender, EventArgs e)
        {
            if (ValidateCountry() != null)
            {
                txtTaxPayerID_TextChanged(null, null);
                CheckCashAccountingSchemeFields();
            }
            CheckCVInformationVisibility();
        }

        /// <summary>
        /// The receiver type row shows only for Cape Verde companies. A PassiveSubject choice is
        /// switched to NonPassiveSubject when the entity's country is not Cape Verde. The address
        /// code row is always hidden.
        /// </summary>
        private void CheckCVInformationVisibility()
        {
            TRCVReceiverTypeCode.Visible = CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.CapeVerde;

            if (CertificationTools.GetCertificationCountry(txtCountryCode.Text) != CertificationTools.eCertificationCountry.CapeVerde 
                && ddlCVReceiverTypeCode.SelectedValue == eCVReceiverTypeCode.PassiveSubject.AsValuedString())
                Global.SetSafeDropdownValue(ref ddlCVReceiverTypeCode, (int)eCVReceiverTypeCode.NonPassiveSubject.AsByte());

            TRCVAddressCode.Visible = false;
        }

        /// <summary>
        /// Uppercases the typed code and returns the matching country. On failure it marks the
        /// validator, warns, switches to the General view, clears the designation and returns null.
        /// </summary>
        private Country ValidateCountry()
        {
            Country Country = null;

            if (!String.IsNullOrEmpty(txtCountryCode.Text))
            {
                txtCountryCode.Text = txtCountryCode.Text.ToUpper();
                var Query = CompanyDatabase.Countries.Where(c => c.Code == txtCountryCode.Text.ToUpper());
                if (Query.Any())
                    Country = Query.First();
            }

            if (Country == null)
            {
                cvCountryCode.IsValid = false;

                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("EntityInvalidCountryCode"), false);

                // View index 0 is the General tab, where the country field is.
                MultiView1.ActiveViewIndex = 0;
                this.lblCountryDesignation.Text = "";

                return null;
            }
            return Country;
        }

        protected void txtCashAccountingSchemeFromDate_TextChanged(object sender, EventArgs e)
        {
            ValidateEntityCashAccountingSchemeDates();
        }

        protected void txtCashAccountingSchemeToDate_TextChanged(object sender, EventArgs e)
        {
            ValidateEntityCashAccountingSchemeDates();
        }

        /// <summary>
        /// Applies only to SAFT countries, a Portuguese entity country and the cash accounting
        /// scheme checked; otherwise both validators are reset and the result is true.
        /// </summary>
        private bool ValidateEntityCashAccountingSchemeDates()
        {
            if (CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry) 
                && CertificationTools.GetCertificationCountry(txtCountryCode.Text) == CertificationTools.eCertificationCountry.Portugal
                && cbUseCashAccountingScheme.Checked)
            {
                // Both dates empty fails. One date alone passes, and so does To on or after From.
                if (string.IsNullOrEmpty(txtCashAccountingSchemeFromDate.Text.Trim()) && String.IsNullOrEmpty(txtCashAccountingSchemeToDate.Text.Trim()))
                {
                    cvEntityCashAccountingSchemeFromDateID.IsValid = false;
                    cvEntityCashAccountingSchemeToDateID.IsValid = false;

                    wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("EntityCashAccountingSchemeFromInvalidDates"), false);
                    MultiView1.ActiveViewIndex = (int)eTab.Taxes;

                    return false;
                }

                // Convert.ToDateTime parses using the current culture.
                if (!string.IsNullOrEmpty(txtCashAccountingSchemeFromDate.Text.Trim()) && !String.IsNullOrEmpty(txtCashAccountingSchemeToDate.Text.Trim()))
                {
                    DateTime FromDate = Convert.ToDateTime(txtCashAccountingSchemeFromDate.Text);

                    if (Convert.ToDateTime(txtCashAccountingSchemeToDate.Text) < FromDate)
                    {
                        cvEntityCashAccountingSchemeFromDateID.IsValid = false;
                        cvEntityCashAccountingSchemeToDateID.IsValid = false;

                        wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("EntityCashAccountingSchemeFromInvalidDatesIntervals"), false);
                        MultiView1.ActiveViewIndex = (int)eTab.Taxes;

                        return false;
                    }
                }
            }

            cvEntityCashAccountingSchemeFromDateID.IsValid = true;
            cvEntityCashAccountingSchemeToDateID.IsValid = true;

            return true;
        }

        /// <summary>
        /// Opens the tax ID check dialog. The country comes from a prefix in the tax ID, then the
        /// country field, then the company's own country.
        /// </summary>
        private void CheckTaxPayerID()
        {
            string CountryCode = "";
            string TaxPayerID = "";

            if (String.IsNullOrEmpty(this.txtTaxPayerID.Text))
            {
                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("EntityTaxPayerIDNotDefined"), false);
                return;
            }

            // Splits a possible country prefix off the tax ID; without a prefix CountryCode comes
            // back empty and the fallbacks below apply.
            Global.ParseVATNumber(this.txtTaxPayerID.Text, out CountryCode, out TaxPayerID);

            if (String.IsNullOrEmpty(CountryCode))
                CountryCode = txtCountryCode.Text;

            if (String.IsNullOrEmpty(CountryCode))
            {
                var Query = CompanyDatabase.Countries.Where(c => c.ID == CurrentSession.Company.CountryID);
                if (Query.Any())
                    CountryCode = Query.First().Code;
            }
            // The dialog opens only when a tax ID number remains after parsing; otherwise an
            // invalid tax ID warning is shown.
            if (!String.IsNullOrEmpty(TaxPayerID))
                Window.Open("EntityCheckTaxPayerID", Resource.GetString("EntityCheckTaxPayerIDWindowTitle"),
                    String.Format("{0}EntityCheckTaxPayerID.aspx?CountryCode={1}&TaxPayerID={2}{3}", CurrentSession.Path.HTTP.MFiles,
                                      Server.UrlEncode(CountryCode), Server.UrlEncode(TaxPayerID), GetPageOperationURLParameters("&"))
                   , 480, 210, cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog);
            else
                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("EntityInvalidTaxPayerID"), false);
        }

        /// <summary>
        /// Counts other entities in the same country with the same tax ID, ignoring spaces, and can
        /// show a Yes/No box listing them. It returns 0 when the country or tax ID is missing.
        /// </summary>
        private int EntityCountWithSameTaxPayerID(bool ShowMessageBox)
        {
            int CountEntitiesWithSameTaxPayerID = 0;

            int CountryID = 0;

            if (!String.IsNullOrEmpty(txtCountryCode.Text))
            {
                var Query = CompanyDatabase.Countries.Where(c => c.Code == txtCountryCode.Text.ToUpper());
                if (Query.Any())
                    CountryID = Query.First().ID;
            }

            if (CountryID > 0 && !String.IsNullOrEmpty(txtTaxPayerID.Text))
            {
                // On edits, an unchanged tax ID and country skips the check, so saving an existing
                // record does not warn again about known duplicates.
                if (PageOperation != ePageOperation.Edit || txtTaxPayerID.Text != entity.TaxPayerID || CountryID != entity.CountryID)
                {
                    // Clean spaces
                    string CleanTaxPayerID = txtTaxPayerID.Text.Replace(" ", "");

                    // Spaces are removed on both sides of the comparison, so "123 456" matches a
                    // stored "123456". Edits exclude the entity itself; inserts and clones compare
                    // against every entity.
                    var Query = CompanyDatabase.Entities.Where(e => (PageOperation != ePageOperation.Edit || e.ID != entity.ID) && e.CountryID == CountryID && e.TaxPayerID.Replace(" ", "") == CleanTaxPayerID);

                    CountEntitiesWithSameTaxPayerID = Query.Count();

                    if (CountEntitiesWithSameTaxPayerID > 0)
                    {
                        if (ShowMessageBox)
                        {
                            StringBuilder EntityInformation = new StringBuilder();
                            // Each duplicate is listed as code, name and entity type.
                            foreach (Entity EntityWithSameTaxPayerID in Query)
                            {
                                EntityInformation.AppendFormat("{0} - {1} ({2})<br />", EntityWithSameTaxPayerID.Code, EntityWithSameTaxPayerID.Name,
                                    Resource.GetString("EntityType" + ((eEntityType)EntityWithSameTaxPayerID.EntityType).ToString()));
                            }

                            // The box text is chosen by count, one entity or several, and Yes
                            // posts back through lbConfirmUsingDuplicatedTaxPayerID.
                            MessageBox.Show(this, "EntityConfirmUsingDuplicatedTaxPayerID", "", Resource.GetString((CountEntitiesWithSameTaxPayerID == 1 ? "EntityConfirmUsingTaxPayerIDFromOtherEntity" : "EntityConfirmUsingTaxPayerIDFromOtherEntities")),
                            EntityInformation.ToString(), MessageBox.eButtons.YesNo, MessageBox.eIcon.Warning, false, new List<MessageBox.cResponseAction> {new MessageBox.cResponseAction(MessageBox.eButton.Yes, lbConfirmUsingDuplicatedTaxPayerID)}, false);
                        }
                    }
                }
            }
            return CountEntitiesWithSameTaxPayerID;
        }

        /// <summary>
        /// The percentage field is editable only while the checkbox is ticked. The value changes
        /// only on a real user click, because calls made during binding pass a null sender.
        /// </summary>
        protected void cbCanAffectRetemptionAtSource_CheckedChanged(object sender, EventArgs e)
        {
            txtRetemptionAtSourcePercentage.Enabled = cbCanAffectRetemptionAtSource.Checked;
            wucNUDRetemptionAtSourcePercentage.Visible = cbCanAffectRetemptionAtSource.Checked;

            if (sender != null)
                if (cbCanAffectRetemptionAtSource.Checked)
                {
                    // Ticking fills in the configured default percentage only when the first
                    // discount percentage is zero; unticking sets the percentage to 0.
                    if (WebUIBaseDefinitions.ConvertToFloat(txtDiscountPercentage1.Text) == 0)
                        txtRetemptionAtSourcePercentage.Text = generalConfiguration.RetemptionAtSourcePercentage.ToString(Global.GetPercentageStringFormat());
                }
                else
                    txtRetemptionAtSourcePercentage.Text = (0).ToString(Global.GetPercentageStringFormat());
        }

        /// <summary>
        /// Checks whether to hide or display the electronic documents fields based on the currently available electronic communication license option
        /// </summary>
        private void CheckElectronicDocumentsAvailability()
        {
            eEntityType EntityType = (eEntityType)Convert.ToByte(ddlEntityType.SelectedValue);
            // Shown only for customer-side types and a valid communication setup.
            TRElectronicDocuments.Visible = (EntityType == eEntityType.Customer || EntityType == eEntityType.CustomerAndSupplier) && Communication.IsValid(CurrentSession.ApplicationInfo, CompanyDatabase);
        }

        /// <summary>
        /// Unticking forces the type to value 0. The dropdown is usable only while the checkbox is
        /// both enabled and ticked.
        /// </summary>
        protected void cbSendDocumentsByEmail_CheckedChanged(object sender, EventArgs e)
        {
            if (!cbSendDocumentsByEmail.Checked)
                Global.SetSafeDropdownValue(ref ddlElectronicDocumentsType, 0);

            ddlElectronicDocumentsType.Enabled = cbSendDocumentsByEmail.Enabled && cbSendDocumentsByEmail.Checked;
        }

        protected void ddlPricesWithTaxesFeesIncluded_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshAvailablePriceTypes();
        }

        /// <summary>
        /// Tax IDs of collective persons force consent on with no expiry date. For other tax IDs
        /// the expiry date and its validator follow the checkbox.
        /// </summary>
        protected void cbGDPRAllowAccessToPersonalInformation_CheckedChanged(object sender, EventArgs e)
        {
            if (GDPR.TaxPayerIDFromCollectivePerson(txtCountryCode.Text, txtTaxPayerID.Text))
            {
                cbGDPRAllowAccessToPersonalInformation.Enabled = false;
                cbGDPRAllowAccessToPersonalInformation.Checked = true;
                txtGDPRPersonalInformationAccessExpirationDate.Text = "";
                txtGDPRPersonalInformationAccessExpirationDate.Enabled = false;
                wucCalendarGDPRPersonalInformationAccessExpirationDate.Visible = false;
                rfvGDPRPersonalInformationAccessExpirationDate.Enabled = false;
            }
            else
            {
                cbGDPRAllowAccessToPersonalInformation.Enabled = true;
                txtGDPRPersonalInformationAccessExpirationDate.Enabled = cbGDPRAllowAccessToPersonalInformation.Checked;
                wucCalendarGDPRPersonalInformationAccessExpirationDate.Visible = cbGDPRAllowAccessToPersonalInformation.Checked;

                rfvGDPRPersonalInformationAccessExpirationDate.Enabled = cbGDPRAllowAccessToPersonalInformation.Checked;

                // Auto setting of the date needs to be done only after post back
                if (IsPostBack && cbGDPRAllowAccessToPersonalInformation.Checked)
                    txtGDPRPersonalInformationAccessExpirationDate.Text = Global.GetCurrentWorkingDate(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company).AddDays(generalConfiguration.GDPRDaysValidityConsent).ToShortDateString();
            }
        }

        /// <summary>
        /// Yes in the duplicate tax ID box continues the same confirm sequence as the Confirm
        /// button.
        /// </summary>
        protected void lbConfirmUsingDuplicatedTaxPayerID_Click(object sender, EventArgs e)
        {
            CheckRGPDAndConfirmForm();
        }

        /// <summary>
        /// For new and cloned entities under GDPR with consent unticked but changeable, a Yes/No
        /// box asks first; Yes goes to
        /// lbConfirmCreatingEntityWithoutAccessToPersonalInformation_Click. Everything else
        /// confirms at once.
        /// </summary>
        private void CheckRGPDAndConfirmForm()
        {
            if (PageOperation == ePageOperation.Insert || PageOperation == ePageOperation.Clone)
            {
                if (generalConfiguration.ApplyGDPR && cbGDPRAllowAccessToPersonalInformation.Enabled && !cbGDPRAllowAccessToPersonalInformation.Checked)
                {
                    MessageBox.Show(this, "EntityNotAllowingAccessToPersonalInformationConfirmation", "", Resource.GetString("EntityNotAllowingAccessToPersonalInformationConfirmation"), "", MessageBox.eButtons.YesNo, MessageBox.eIcon.Warning, false, new List<MessageBox.cResponseAction> { new MessageBox.cResponseAction(MessageBox.eButton.Yes, lbConfirmCreatingEntityWithoutAccessToPersonalInformation) }, false);
                    return;
                }
            }
            ConfirmForm(false);
        }

        /// <summary>
        /// Confirms and asks ConfirmForm to log that the entity was created without consent.
        /// </summary>
        protected void lbConfirmCreatingEntityWithoutAccessToPersonalInformation_Click(object sender, EventArgs e)
        {
            ConfirmForm(true);
        }

        /// <summary>
        /// Validates in a fixed order and returns at the first failure, marking the validator and
        /// switching to the tab that holds the field. It then logs consent changes on edits, writes
        /// the entity, and saves tax rows, contacts, addresses, bank details and settlements. It
        /// ends by closing the window or asking about anonymisation.
        /// </summary>
        private void ConfirmForm(bool logWarningCreatedWithoutConsentGDPR)
        {
            // Captured before the entity is overwritten, so the consent value can be compared
            // after saving. Inserts and clones count as false.
            bool OldGDPRAllowAccessToPersonalInformationValue = (PageOperation == ePageOperation.Edit ? entity.GDPRAllowAccessToPersonalInformation : false);

            try
            {
                // The cleaned name is written back into the field, so the length check and the
                // stored name use the same text.
                txtName.Text = txtName.Text.RemoveExtraSpaces();

                // Cape Verde companies require a name of at least 3 characters after cleanup.
                if (CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.CapeVerde && txtName.Text.Length < 3)
                {
                    SetFocusAndSelect(txtName);
                    rfvName.IsValid = false;
                    return;
                }

                txtAddress.Text = txtAddress.Text.RemoveExtraSpaces();

                // An invalid country stops the save, and ValidateCountry has already shown its
                // message.
                Country CountryCode = ValidateCountry();

                if (CountryCode == null)
                    return;

                txtTaxPayerID.Text = txtTaxPayerID.Text.Trim();

                // Format validation runs only for a non-empty tax ID with validation turned on in
                // the configuration.
                if (!String.IsNullOrEmpty(this.txtTaxPayerID.Text) && generalConfiguration.ValidateTaxPayerID
                    && !CertificationTools.IsValidTaxPayerID(CurrentSession.CompanyCertificationCountry, CountryCode.Code, this.txtTaxPayerID.Text))
                {
                    cvTaxPayerID.IsValid = false;

                    wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("EntityInvalidTaxPayerIDFormat"), false);

                    MultiView1.ActiveViewIndex = (int)eTab.General;
                    this.txtTaxPayerID.Focus();
                    return;
                }

                // Sending documents by email requires an email address.
                if (cbSendDocumentsByEmail.Checked && String.IsNullOrEmpty(txtEmail.Text))
                {
                    revEmail.IsValid = false;

                    wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("EntityRequiresEmailWhenItsConfiguredToSendDocumentsByEmail"), false);

                    MultiView1.ActiveViewIndex = (int)eTab.General;
                    txtEmail.Focus();
                    return;
                }

                // For Cape Verde, the phone fields are reduced to digits and at least one of
                // phone, mobile, fax, email or web page must be present.
                if (CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.CapeVerde)
                {
                    txtPhone.Text = txtPhone.Text.KeepOnlyNumbers();
                    txtMobilePhone.Text = txtMobilePhone.Text.KeepOnlyNumbers();
                    txtFax.Text = txtFax.Text.KeepOnlyNumbers();

                    if (!txtPhone.Text.HasContent() && !txtMobilePhone.Text.HasContent() && !txtFax.Text.HasContent() && !txtEmail.Text.HasContent() && !txtWebPage.Text.HasContent())
                    {
                        wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("CapeVerdeEntityContactIsRequired"), false);

                        MultiView1.ActiveViewIndex = (int)eTab.General;
                        txtPhone.Focus();
                        return;
                    }
                }

                // Optional codes resolve to 0 when empty and are stored as null. A typed code that
                // matches nothing stops the save.
                int PaymentConditionID = 0;

                if (txtPaymentConditionCode.Text.Length > 0)
                {
                    // Codes are uppercased before matching, unlike the live lookup in
                    // UpdateDesignationsFromCode.
                    var Query = CompanyDatabase.PaymentConditions.Where(pc => pc.PaymentConditionCode == txtPaymentConditionCode.Text.ToUpper());

                    if (Query.Any())
                        PaymentConditionID = Query.First().ID;
                    else
                    {
                        cvPaymentConditionCode.IsValid = false;

                        wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("EntityInvalidPaymentConditionCode"), false);

                        MultiView1.ActiveViewIndex = (int)eTab.FinancialInformation;
                        this.lblPaymentConditionDesignation.Text = "";
                        return;
                    }
                }
                int SalesPersonID = 0;
                if (txtSalesPersonCode.Text.Length > 0)
                {
                    var Query = CompanyDatabase.SalesPersons.Where(sp => sp.SalesPersonCode == txtSalesPersonCode.Text.ToUpper());
                    if (Query.Any())
                        SalesPersonID = Query.First().ID;
                    else
                    {
                        cvSalesPersonCode.IsValid = false;

                        wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("EntityInvalidSalesPerson"), false);

                        MultiView1.ActiveViewIndex = (int)eTab.ComercialInformation;
                        this.lblSalesPersonDesignation.Text = "";
                        return;
                    }
                }
                int CurrencyID = 0;
                // Currency has no emptiness check: it is looked up even when the field is empty,
                // so a currency code is required to continue.
                var QueryCurrency = CompanyDatabase.Currencies.Where(c => c.CurrencyCode == txtCurrencyCode.Text.ToUpper());
                if (QueryCurrency.Any())
                    CurrencyID = QueryCurrency.First().ID;
                else
                {
                    rfvCurrencyCode.IsValid = false;

                    wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("EntityInvalidCurrencyCode"), false);

                    MultiView1.ActiveViewIndex = (int)eTab.ComercialInformation;
                    this.lblCurrencyDesignation.Text = "";
                    return;
                }
                int ShippingTypeID = 0;
                if (txtShippingTypeCode.Text.Length > 0)
                {
                    var Query = CompanyDatabase.ShippingTypes.Where(st => st.ShippingTypeCode == txtShippingTypeCode.Text.ToUpper());

                    if (Query.Any())
                        ShippingTypeID = Query.First().ID;
                    else
                    {
                        cvShippingTypeCode.IsValid = false;

                        wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("EntityInvalidShippingTypeCode"), false);

                        MultiView1.ActiveViewIndex = (int)eTab.ComercialInformation;
                        this.lblShippingTypeDesignation.Text = "";
                        return;
                    }
                }
                int AreaID = 0;
                if (txtAreaCode.Text.Length > 0)
                {
                    var Query = CompanyDatabase.Areas.Where(st => st.AreaCode == txtAreaCode.Text.ToUpper());

                    if (Query.Any())
                        AreaID = Query.First().ID;
                    else
                    {
                        cvAreaCode.IsValid = false;

                        wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("EntityInvalidAreaCode"), false);

                        MultiView1.ActiveViewIndex = (int)eTab.ComercialInformation;
                        this.lblAreaDesignation.Text = "";
                        return;
                    }
                }

                // Warehouse codes are converted to numbers inside the query, and the result is
                // kept in the instance fields.
                if (txtSourceWarehouseCode.Text.Length > 0)
                {
                    var Query = CompanyDatabase.Warehouses.Where(w => w.WarehouseCode == Convert.ToInt32(txtSourceWarehouseCode.Text));

                    if (Query.Any())
                        SourceWarehouseID = Query.First().ID;
                    else
                    {
                        rvSourceWarehouseCode.IsValid = false;

                        wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("EntityIvalidSourceWarehouseCode"), false);

                        MultiView1.ActiveViewIndex = (int)eTab.Automatism;
                        this.lblSourceWarehouseDesignation.Text = "";
                        return;
                    }
                }

                if (txtTargetWarehouseCode.Text.Length > 0)
                {
                    var Query = CompanyDatabase.Warehouses.Where(w => w.WarehouseCode == Convert.ToInt32(txtTargetWarehouseCode.Text));

                    if (Query.Any())
                        TargetWarehouseID = Query.First().ID;
                    else
                    {
                        rvTargetWarehouseCode.IsValid = false;

                        wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("EntityIvalidTargetWarehouseCode"), false);

                        MultiView1.ActiveViewIndex = (int)eTab.Automatism;
                        this.lblTargetWarehouseDesignation.Text = "";
                        return;
                    }
                }

                // The same warehouse cannot be both source and target; the target field is the one
                // marked.
                if (SourceWarehouseID != 0 && TargetWarehouseID != 0 && SourceWarehouseID == TargetWarehouseID)
                {
                    rvTargetWarehouseCode.IsValid = false;

                    wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("EntityCantUseSameWarehouses"), false);

                    MultiView1.ActiveViewIndex = (int)eTab.Automatism;
                    this.lblTargetWarehouseDesignation.Text = "";
                    return;
                }

                // Under the cash accounting scheme, any exemption row with a tax selected stops
                // the save.
                if (cbUseCashAccountingScheme.Checked)
                {
                    if (listTaxFeeExemption.Where(tr => tr.ddlTax.SelectedValue != "0").Any())
                    {
                        wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("EntityErrorCantUseTaxExemptionWhenUsingCashAccountingScheme"), false);
                        MultiView1.ActiveViewIndex = (int)eTab.Taxes;
                        return;
                    }
                }

                // The same rule holds for reversion rows.
                if (cbUseCashAccountingScheme.Checked)
                {
                    if (listTaxFeeReversion.Where(tr => tr.ddlTax.SelectedValue != "0").Any())
                    {
                        wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("EntityErrorCantUseTaxReversionWhenUsingCashAccountingScheme"), false);
                        MultiView1.ActiveViewIndex = (int)eTab.Taxes;
                        return;
                    }
                }

                // Validate Cash accounting scheme dates
                if (!ValidateEntityCashAccountingSchemeDates())
                    return;

                // On edits, changes to electronic documents, mailing list, consent and consent
                // expiry, and consent changes in updated session contacts, are collected as old ->
                // new lines for one warning log entry.
                if (PageOperation == ePageOperation.Edit)
                {
                    string Information = "";

                    // A null stored type becomes 999, which no byte value equals, so any selection
                    // counts as a change from null.
                    if (Convert.ToByte(ddlElectronicDocumentsType.SelectedValue) != (entity.ElectronicDocumentsType ?? 999))
                        Information += $"{Resource.GetString("EntityElectronicDocumentsType")}: {(entity.ElectronicDocumentsType == null ? "" : Resource.GetString("EntityElectronicDocumentsType" + (eEntityElectronicDocumentsType)entity.ElectronicDocumentsType.Value))} -> {ddlElectronicDocumentsType.SelectedItem.Text}<br />";

                    if (cbInMailingList.Checked != entity.InMailingList)
                        Information += $"{Resource.GetString("EntityInMailingList")}: {(entity.InMailingList ? Resource.GetString("TextYes") : Resource.GetString("TextNo"))} -> {(cbInMailingList.Checked ? Resource.GetString("TextYes") : Resource.GetString("TextNo"))}<br />";

                    if (cbGDPRAllowAccessToPersonalInformation.Checked != entity.GDPRAllowAccessToPersonalInformation)
                        Information += $"{Resource.GetString("EntityGDPRAllowAccessToPersonalInformation")}: {(entity.GDPRAllowAccessToPersonalInformation ? Resource.GetString("TextYes") : Resource.GetString("TextNo"))} -> {(cbGDPRAllowAccessToPersonalInformation.Checked ? Resource.GetString("TextYes") : Resource.GetString("TextNo"))}<br />";

                    DateTime? txtDateTime = WebUIBaseDefinitions.ConvertToDateTime(this.txtGDPRPersonalInformationAccessExpirationDate.Text);
                    if (txtDateTime != entity.GDPRPersonalInformationAccessExpirationDate)
                        Information += $"{Resource.GetString("EntityGDPRPersonalInformationAccessExpirationDate")}: {(entity.GDPRPersonalInformationAccessExpirationDate == null ? "" : entity.GDPRPersonalInformationAccessExpirationDate.Value.ToShortDateString())} -> {this.txtGDPRPersonalInformationAccessExpirationDate.Text}<br />";

                    // Only contacts marked Updated with a stored row are compared against the
                    // database.
                    if (Session[SESSION_NAME_CONTACTS] != null)
                    {
                        cContacts Contacts = (cContacts)Session[SESSION_NAME_CONTACTS];

                        foreach (cContact contact in Contacts.List.Values)
                        {
                            if (contact.Status == eObjectStatus.Updated && contact.OriginalID > 0)
                            {
                                EntityContact DatabaseContact = CompanyDatabase.EntityContacts.Where(ec => ec.ID == contact.OriginalID).SingleOrDefault();

                                if (DatabaseContact != null)
                                {
                                    string ContactInformation = "";

                                    if (DatabaseContact.GDPRAllowAccessToPersonalInformation != contact.GDPRAllowAccessToPersonalInformation)
                                        ContactInformation += $"{Resource.GetString("EntityContactGDPRAllowAccessToPersonalInformation")}: {(DatabaseContact.GDPRAllowAccessToPersonalInformation ? Resource.GetString("TextYes") : Resource.GetString("TextNo"))} -> {(contact.GDPRAllowAccessToPersonalInformation ? Resource.GetString("TextYes") : Resource.GetString("TextNo"))}<br />";

                                    if (DatabaseContact.GDPRPersonalInformationAccessExpirationDate != contact.GDPRPersonalInformationAccessExpirationDate)
                                        ContactInformation += $"{Resource.GetString("EntityContactGDPRPersonalInformationAccessExpirationDate")}: {(DatabaseContact.GDPRPersonalInformationAccessExpirationDate == null ? "" : DatabaseContact.GDPRPersonalInformationAccessExpirationDate.Value.ToShortDateString())} -> {(contact.GDPRPersonalInformationAccessExpirationDate == null ? "" : contact.GDPRPersonalInformationAccessExpirationDate.Value.ToShortDateString())}<br />";

                                    if (ContactInformation != "")
                                        Information += $"<br />{Resource.GetFormatedString("EntityContactChangeLog", contact.Name)}<br />{ContactInformation}";
                                }
                            }
                        }
                    }

                    // The log is written only when something changed, and it starts with the
                    // user's name and login.
                    if (!String.IsNullOrEmpty(Information))
                    {
                        Information = $"{Resource.GetFormatedString("EntityChangeUserInfo", CurrentSession.UserAccount.UserName, CurrentSession.UserAccount.UserLogin)}<br /><br />{Information}";

                        this.LogTools.Add(LogTools.eType.Warning, 
                            Resource.GetFormatedString("EntityChangeLog", entity.Code), Information, null);
                    }
                }

                // A clone writes into a new instance, so the loaded source row keeps its values
                // and gets no changes.
                if (PageOperation == ePageOperation.Clone)
                    entity = new Entity();

                entity.Code = Convert.ToInt32(txtCode.Text);
                entity.Name = txtName.Text;
                // A disabled type dropdown leaves the stored EntityType unchanged.
                if(ddlEntityType.Enabled)
                    entity.EntityType = Convert.ToByte(ddlEntityType.SelectedValue);
                entity.IsActive = cbIsActive.Checked;
                entity.TaxPayerID = txtTaxPayerID.Text;
                entity.CVReceiverTypeCode = Convert.ToByte(ddlCVReceiverTypeCode.SelectedValue);
                entity.Address = Encryption.GenericEncryptWithKey(txtAddress.Text);
                entity.ZipCode = Encryption.GenericEncryptWithKey(txtZipCode.Text);
                entity.Location = Encryption.GenericEncryptWithKey(txtLocation.Text);
                entity.CountryID = CountryCode.ID;
                entity.CVAddressCode = txtCVAddressCode.Text;
                entity.Phone = Encryption.GenericEncryptWithKey(txtPhone.Text);
                // PhoneSearch holds a one-way value of the phone alongside the reversible
                // encrypted copy.
                entity.PhoneSearch = Encryption.SimpleEncryptOneWay(txtPhone.Text);
                entity.Fax = Encryption.GenericEncryptWithKey(txtFax.Text);
                entity.MobilePhone = Encryption.GenericEncryptWithKey(txtMobilePhone.Text);
                entity.Email = Encryption.GenericEncryptWithKey(txtEmail.Text);
                entity.WebPage = Encryption.GenericEncryptWithKey(txtWebPage.Text);
                entity.GDPRAllowAccessToPersonalInformation = cbGDPRAllowAccessToPersonalInformation.Checked;
                entity.GDPRPersonalInformationAccessExpirationDate = ConvertToDateTime(txtGDPRPersonalInformationAccessExpirationDate.Text);
                // Saving always clears the anonymised flag.
                entity.IsAnonymised = false;
                if (PaymentConditionID > 0)
                    entity.PaymentConditionID = PaymentConditionID;
                else
                    entity.PaymentConditionID = null;
                // Same menu check that enabled the field, so users without it keep the stored
                // credit limit.
                if (IsMenuOptionAvailable("fileEntityChangeCreditLimit", null, eOptionCheck.CanRead))
                    entity.CreditLimit = WebUIBaseDefinitions.ConvertToDecimal(txtCreditLimit.Text);
                if (SalesPersonID > 0)
                    entity.SalesPersonID = SalesPersonID;
                else
                    entity.SalesPersonID = null;
                entity.CurrencyID = CurrencyID;
                if (ShippingTypeID > 0)
                    entity.ShippingTypeID = ShippingTypeID;
                else
                    entity.ShippingTypeID = null;
                if (AreaID > 0)
                    entity.AreaID = AreaID;
                else
                    entity.AreaID = null;
                entity.PriceType = Convert.ToByte(ddlPriceType.SelectedValue);

                entity.InMailingList = cbInMailingList.Checked;
                entity.SendDocumentsByEmail = cbSendDocumentsByEmail.Checked;
                entity.ElectronicDocumentsType = Convert.ToByte(ddlElectronicDocumentsType.SelectedValue);
                entity.ReceiveReportsDocumentsDue = cbReceiveReportsDocumentsDue.Checked;

                entity.PrintLetterOnDocumentPayment = cbPrintLetterOnDocumentPayment.Checked;
                entity.ElectronicPaymentGenerateReferenceType = Convert.ToByte(ddlElectronicPaymentGenerateReferenceType.SelectedValue);

                if (SourceWarehouseID > 0)
                    entity.SourceWarehouseID = SourceWarehouseID;
                else
                    entity.SourceWarehouseID = null;

                if (TargetWarehouseID > 0)
                    entity.TargetWarehouseID = TargetWarehouseID;
                else
                    entity.TargetWarehouseID = null;


                entity.PricesWithTaxesFeesIncluded = Convert.ToByte(ddlPricesWithTaxesFeesIncluded.SelectedValue);
                // Percentages are clamped to the 0 to 100 range. Example: 120 is stored as 100.
                entity.DiscountPercentage1 = WebUIBaseDefinitions.Limit(WebUIBaseDefinitions.ConvertToFloat(txtDiscountPercentage1.Text), 0, 100);
                entity.DiscountPercentage2 = WebUIBaseDefinitions.Limit(WebUIBaseDefinitions.ConvertToFloat(txtDiscountPercentage2.Text), 0, 100);
                entity.DiscountLevel = Convert.ToByte(txtDiscountLevel.Text);
                entity.CanAffectRetemptionAtSource = cbCanAffectRetemptionAtSource.Checked;
                entity.RetemptionAtSourcePercentage = WebUIBaseDefinitions.Limit(WebUIBaseDefinitions.ConvertToFloat(txtRetemptionAtSourcePercentage.Text), 0, 100);
                entity.IsBlocked = cbIsBlocked.Checked;
                entity.BlockReason = txtBlockReason.Text;

                // Reset first, so the blank reason, value 0, stores null.
                entity.TaxExemptionReasonID = null;

                if (Convert.ToByte(ddlTaxExemptionReason.SelectedValue) > 0)
                    entity.TaxExemptionReasonID = Convert.ToByte(ddlTaxExemptionReason.SelectedValue);

                // Cash accounting is kept only for SAFT countries with a Portuguese entity;
                // otherwise the flag and both dates are cleared.
                if (CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry) && CertificationTools.GetCertificationCountry(txtCountryCode.Text) == CertificationTools.eCertificationCountry.Portugal)
                {
                    entity.UseCashAccountingScheme = cbUseCashAccountingScheme.Checked;

                    // SAFT v. 1.04_01:
                    // Campo IndicadorRegimeCaixa só faz sentido definido para o Portugal, caso contrário deve ser deifinido com "0"
                    if (Global.IsValidDate(txtCashAccountingSchemeFromDate.Text.Trim()))
                        entity.CashAccountingSchemeFromDate = Convert.ToDateTime(txtCashAccountingSchemeFromDate.Text);
                    else
                        entity.CashAccountingSchemeFromDate = null;

                    if (Global.IsValidDate(txtCashAccountingSchemeToDate.Text.Trim()))
                        entity.CashAccountingSchemeToDate = Convert.ToDateTime(txtCashAccountingSchemeToDate.Text);
                    else
                        entity.CashAccountingSchemeToDate = null;
                }
                else
                {
                    entity.UseCashAccountingScheme = false;
                    entity.CashAccountingSchemeFromDate = null;
                    entity.CashAccountingSchemeToDate = null;
                }

                entity.Account = txtAccount.Text;
                entity.AccountAdvance = txtAccountAdvance.Text;

                // An empty selected value stores null.
                if (ddlAccountingTaxType.SelectedValue.Length > 0)
                    entity.AccountingTaxType = Convert.ToByte(ddlAccountingTaxType.SelectedValue);
                else
                    entity.AccountingTaxType = null;

                entity.AccountingTaxClass = txtAccountingTaxClass.Text;
                entity.AccountingTaxClassReverted = txtAccountingTaxClassReverted.Text;
                entity.CodeForAccountingExport = txtCodeForAccountingExport.Text;

                // Update history
                if (PageOperation == ePageOperation.Edit && txtRemarks.Text != entity.Remarks)
                {
                    // Save previous remark and changed info
                    if (entity.RemarksChangedDateTime != null && entity.RemarksChangedUserAccountID != null)
                        CompanyDatabase.EntityRemarkHistories.InsertOnSubmit(new EntityRemarkHistory
                        {
                            EntityID = entity.ID,
                            Remarks = entity.Remarks,
                            ChangedDateTime = entity.RemarksChangedDateTime.Value,
                            ChangedUserAccountID = entity.RemarksChangedUserAccountID.Value
                        });
                }

                // Changed remarks, and every insert or clone, stamp the current time and user.
                if (txtRemarks.Text != entity.Remarks || PageOperation != ePageOperation.Edit)
                {
                    // Update remarks info
                    entity.RemarksChangedDateTime = DateTime.Now;
                    entity.RemarksChangedUserAccountID = CurrentSession.UserAccount.ID;
                }
                entity.Remarks = txtRemarks.Text;

                // Remark History
                Session.Remove(SESSION_NAME_REMARK_HISTORY);

                // LastChangeDate is set on every save.
                entity.LastChangeDate = DateTime.Now;

                // ID 0 means a new or cloned entity. The submit that follows gives it the database
                // ID that the child rows below use.
                if (entity.ID <= 0)
                    CompanyDatabase.Entities.InsertOnSubmit(entity);

                CompanyDatabase.SubmitChanges();

                // KeepList records taxes already saved in this pass, so each tax is stored once
                // per list.
                Hashtable KeepList = new Hashtable();
                foreach (cTax Tax in listTaxFeeExemption)
                {
                    EntityTaxFeeExemption TaxFeeExemption = null;
                    if (Tax.ID > 0)
                    {
                        var QueryTFE = CompanyDatabase.EntityTaxFeeExemptions.Where(tfe => tfe.ID == Tax.ID);
                        if (QueryTFE.Any())
                            TaxFeeExemption = QueryTFE.First();
                    }

                    // Blank rows and repeated taxes delete their stored row, if any. Example: rows
                    // with taxes 5, 5 and none and row IDs 10, 11 and 0 leave row 10 on tax 5,
                    // delete row 11, and do nothing for the last row.
                    if (Tax.ddlTax.SelectedValue == "0" || KeepList[Tax.ddlTax.SelectedValue] != null)
                    {
                        if (TaxFeeExemption != null)
                            CompanyDatabase.EntityTaxFeeExemptions.DeleteOnSubmit(TaxFeeExemption);
                    }
                    else
                    {
                        KeepList[Tax.ddlTax.SelectedValue] = true;

                        if (TaxFeeExemption == null)
                        {
                            TaxFeeExemption = new EntityTaxFeeExemption();
                            TaxFeeExemption.EntityID = entity.ID;
                        }

                        // A stored row switched to another tax is updated in place rather than
                        // recreated.
                        TaxFeeExemption.TaxFeeID = Convert.ToInt32(Tax.ddlTax.SelectedValue);

                        if (TaxFeeExemption.ID <= 0)
                            CompanyDatabase.EntityTaxFeeExemptions.InsertOnSubmit(TaxFeeExemption);
                    }
                }
                CompanyDatabase.SubmitChanges();

                // Fresh KeepList, so a tax can appear both as an exemption and as a reversion.
                KeepList = new Hashtable();
                foreach (cTax Tax in listTaxFeeReversion)
                {
                    EntityTaxFeeReversion TaxFeeReversion = null;
                    if (Tax.ID > 0)
                    {
                        var QueryTFR = CompanyDatabase.EntityTaxFeeReversions.Where(tfr => tfr.ID == Tax.ID);
                        if (QueryTFR.Any())
                            TaxFeeReversion = QueryTFR.First();
                    }

                    if (Tax.ddlTax.SelectedValue == "0" || KeepList[Tax.ddlTax.SelectedValue] != null)
                    {
                        if (TaxFeeReversion != null)
                            CompanyDatabase.EntityTaxFeeReversions.DeleteOnSubmit(TaxFeeReversion);
                    }
                    else
                    {
                        KeepList[Tax.ddlTax.SelectedValue] = true;

                        if (TaxFeeReversion == null)
                        {
                            TaxFeeReversion = new EntityTaxFeeReversion();
                            TaxFeeReversion.EntityID = entity.ID;
                        }

                        TaxFeeReversion.TaxFeeID = Convert.ToInt32(Tax.ddlTax.SelectedValue);

                        if (TaxFeeReversion.ID <= 0)
                            CompanyDatabase.EntityTaxFeeReversions.InsertOnSubmit(TaxFeeReversion);
                    }
                }
                // Reversions are saved separately, after the exemptions have been saved.
                CompanyDatabase.SubmitChanges();

                ///
                /// Contacts
                ///

                if (Session[SESSION_NAME_CONTACTS] != null)
                {
                    // Contacts from the session collection: on edits the deleted stored rows go
                    // first, then changed and new rows are written.
                    cContacts Contacts = (cContacts)Session[SESSION_NAME_CONTACTS];

                    // Apagar contactos existentes
                    if (PageOperation == ePageOperation.Edit)
                    {
                        foreach (cContact contact in Contacts.List.Values)
                        {
                            if (contact.OriginalID > 0 && contact.Deleted)
                            {
                                var Query = CompanyDatabase.EntityContacts.Where(ec => ec.ID == contact.OriginalID);

                                if (Query.Any())
                                    CompanyDatabase.EntityContacts.DeleteOnSubmit(Query.First());
                            }
                        }
                        CompanyDatabase.SubmitChanges();
                    }

                    // Actualizar e inserir contactos.
                    foreach (cContact contact in Contacts.List.Values)
                    {
                        // Updated and Inserted rows are written. On a clone, Unchanged rows are
                        // written too, so the clone copies every contact still in the list.
                        if (contact.Status == eObjectStatus.Updated || contact.Status == eObjectStatus.Inserted || (contact.Status == eObjectStatus.Unchanged && PageOperation == ePageOperation.Clone))
                        {
                            EntityContact DatabaseContact = null;
                            // On a clone the stored row is never looked up, so every contact
                            // becomes a new row of the new entity.
                            if (contact.OriginalID > 0 && PageOperation != ePageOperation.Clone)
                            {
                                var Query = CompanyDatabase.EntityContacts.Where(ec => ec.ID == contact.OriginalID);

                                if (Query.Any())
                                    DatabaseContact = Query.First();
                            }

                            if (DatabaseContact == null)
                            {
                                DatabaseContact = new EntityContact();
                                DatabaseContact.EntityID = entity.ID;
                            }

                            DatabaseContact.Name = contact.Name;
                            DatabaseContact.JobFunction = contact.JobFunction;
                            DatabaseContact.Address = Encryption.GenericEncryptWithKey(contact.Address);
                            DatabaseContact.ZipCode = Encryption.GenericEncryptWithKey(contact.ZipCode);
                            DatabaseContact.Location = Encryption.GenericEncryptWithKey(contact.Location);
                            DatabaseContact.CountryID = contact.CountryID;
                            DatabaseContact.Phone = Encryption.GenericEncryptWithKey(contact.Phone);
                            DatabaseContact.PhoneSearch = Encryption.SimpleEncryptOneWay(contact.Phone);
                            DatabaseContact.Fax = Encryption.GenericEncryptWithKey(contact.Fax);
                            DatabaseContact.MobilePhone = Encryption.GenericEncryptWithKey(contact.MobilePhone);
                            DatabaseContact.Email = Encryption.GenericEncryptWithKey(contact.Email);
                            DatabaseContact.ReceiveDocumentsByEmail = contact.ReceiveDocumentsByEmail;
                            DatabaseContact.GDPRAllowAccessToPersonalInformation = contact.GDPRAllowAccessToPersonalInformation;
                            DatabaseContact.GDPRPersonalInformationAccessExpirationDate = contact.GDPRPersonalInformationAccessExpirationDate;
                            DatabaseContact.ReceiveReportsDocumentsDue = contact.ReceiveReportsDocumentsDue;
                            DatabaseContact.Remarks = contact.Remarks;

                            if (DatabaseContact.ID <= 0)
                                CompanyDatabase.EntityContacts.InsertOnSubmit(DatabaseContact);
                        }
                    }
                    CompanyDatabase.SubmitChanges();

                    // Removed after saving, so a later confirm cannot replay the same contacts.
                    Session.Remove(SESSION_NAME_CONTACTS);
                }
                else if (PageOperation == ePageOperation.Clone)
                {
                    // Clone without a session collection: the source contacts are copied with
                    // their encrypted values as stored, without decrypting and re-encrypting.
                    foreach (EntityContact SourceEntityContact in CompanyDatabase.EntityContacts.Where(sec => sec.EntityID == PageOperationID))
                    {
                        CompanyDatabase.EntityContacts.InsertOnSubmit(new EntityContact
                        {
                            Name = SourceEntityContact.Name,
                            JobFunction = SourceEntityContact.JobFunction,
                            Address = SourceEntityContact.Address,
                            ZipCode = SourceEntityContact.ZipCode,
                            Location = SourceEntityContact.Location,
                            Country = SourceEntityContact.Country,
                            Phone = SourceEntityContact.Phone,
                            PhoneSearch = SourceEntityContact.PhoneSearch,
                            Fax = SourceEntityContact.Fax,
                            MobilePhone = SourceEntityContact.MobilePhone,
                            Email = SourceEntityContact.Email,
                            ReceiveDocumentsByEmail = SourceEntityContact.ReceiveDocumentsByEmail,
                            ReceiveReportsDocumentsDue = SourceEntityContact.ReceiveReportsDocumentsDue,
                            Remarks = SourceEntityContact.Remarks,
                            EntityID = entity.ID
                        });
                    }
                    CompanyDatabase.SubmitChanges();
                }

                ///
                /// Addresses
                ///

                if (Session[SESSION_NAME_ADDRESSES] != null)
                {
                    // Addresses follow the contact pattern. Each one is saved on its own because
                    // settlements need its database ID.
                    cAddresses Addresses = (cAddresses)Session[SESSION_NAME_ADDRESSES];
                    // Apagar endereços existentes
                    if (PageOperation == ePageOperation.Edit)
                    {
                        // Settlements referencing a deleted address have that reference cleared
                        // and saved before the address row is deleted.
                        foreach (cAddress address in Addresses.List.Values.Where(a => a.OriginalID > 0 && a.Deleted))
                        {
                            // Settlements need to be updated to remove references of the deleted address
                            var QuerySettlementEntities = CompanyDatabase.SettlementEntities.Where(se => se.EntityAddressID == address.OriginalID);
                            if (QuerySettlementEntities.Any())
                            {
                                foreach (SettlementEntity seQuery in QuerySettlementEntities)
                                    seQuery.EntityAddressID = null;

                                CompanyDatabase.SubmitChanges();
                            }

                            var Query = CompanyDatabase.EntityAddresses.Where(ec => ec.ID == address.OriginalID);
                            if (Query.Any())
                            {
                                CompanyDatabase.EntityAddresses.DeleteOnSubmit(Query.First());
                                CompanyDatabase.SubmitChanges();
                            }
                        }
                    }

                    // Actualizar e inserir Endereços
                    foreach (cAddress address in Addresses.List.Values)
                    {
                        // Updated and Inserted rows are written, plus Unchanged rows on a clone.
                        // Rows added from the database through Add(EntityAddress) keep the enum's
                        // default status.
                        if (address.Status == eObjectStatus.Updated || address.Status == eObjectStatus.Inserted || (address.Status == eObjectStatus.Unchanged && PageOperation == ePageOperation.Clone))
                        {
                            EntityAddress DatabaseAddress = null;

                            if (address.OriginalID > 0 && PageOperation != ePageOperation.Clone)
                            {
                                var Query = CompanyDatabase.EntityAddresses.Where(ec => ec.ID == address.OriginalID);
                                if (Query.Any())
                                    DatabaseAddress = Query.First();
                            }

                            if (DatabaseAddress == null)
                            {
                                DatabaseAddress = new EntityAddress();
                                DatabaseAddress.EntityID = entity.ID;
                            }

                            DatabaseAddress.Designation = address.Designation;
                            DatabaseAddress.Address = Encryption.GenericEncryptWithKey(address.Address);
                            DatabaseAddress.ZipCode = Encryption.GenericEncryptWithKey(address.ZipCode);
                            DatabaseAddress.Location = Encryption.GenericEncryptWithKey(address.Location);
                            DatabaseAddress.CountryID = address.CountryID;
                            DatabaseAddress.Phone = Encryption.GenericEncryptWithKey(address.Phone);
                            DatabaseAddress.PhoneSearch = Encryption.SimpleEncryptOneWay(address.Phone);
                            DatabaseAddress.Fax = Encryption.GenericEncryptWithKey(address.Fax);

                            // ID 0 marks a new row, which is queued for insertion before the
                            // submit below.
                            if (DatabaseAddress.ID <= 0)
                                CompanyDatabase.EntityAddresses.InsertOnSubmit(DatabaseAddress);

                            // In order to have the ID to create Settlements
                            CompanyDatabase.SubmitChanges();

                            // Rows that had no database ID, and every row of a clone, take the new one;
                            // this is what the settlement mapping reads.
                            if (address.OriginalID <= 0 || PageOperation == ePageOperation.Clone)
                                address.OriginalID = DatabaseAddress.ID;
                        }
                    }
                }
                else
                    if (PageOperation == ePageOperation.Clone)
                    {
                        // Clone without a session collection: the source addresses are copied row
                        // for row with their stored values.
                        foreach (EntityAddress SourceEntityAddress in CompanyDatabase.EntityAddresses.Where(sec => sec.EntityID == PageOperationID))
                        {
                            CompanyDatabase.EntityAddresses.InsertOnSubmit(new EntityAddress
                            {
                                Designation = SourceEntityAddress.Designation,
                                Address = SourceEntityAddress.Address,
                                ZipCode = SourceEntityAddress.ZipCode,
                                Location = SourceEntityAddress.Location,
                                Country = SourceEntityAddress.Country,
                                Phone = SourceEntityAddress.Phone,
                                PhoneSearch = SourceEntityAddress.PhoneSearch,
                                Fax = SourceEntityAddress.Fax,
                                EntityID = entity.ID
                            });
                        }
                        CompanyDatabase.SubmitChanges();
                    }

                ///
                /// Bank Details
                ///

                if (Session[SESSION_NAME_BANK_DETAILS] != null)
                {
                    // Bank details follow the contact pattern: deletions first on edits, then a
                    // single submit for all changed and new rows.
                    cBankDetails BankDetails = (cBankDetails)Session[SESSION_NAME_BANK_DETAILS];

                    // Apagar bank details existentes
                    if (PageOperation == ePageOperation.Edit)
                    {
                        foreach (cBankDetail bankDetail in BankDetails.List.Values)
                        {
                            if (bankDetail.OriginalID > 0 && bankDetail.Deleted)
                            {
                                var Query = CompanyDatabase.EntityBankDetails.Where(ebd => ebd.ID == bankDetail.OriginalID);

                                if (Query.Any())
                                    CompanyDatabase.EntityBankDetails.DeleteOnSubmit(Query.First());
                            }
                        }
                        CompanyDatabase.SubmitChanges();
                    }

                    // Actualizar e inserir bank details.
                    foreach (cBankDetail bankDetail in BankDetails.List.Values)
                    {
                        // Same rule as contacts: Updated and Inserted rows, plus Unchanged rows on
                        // a clone.
                        if (bankDetail.Status == eObjectStatus.Updated || bankDetail.Status == eObjectStatus.Inserted || (bankDetail.Status == eObjectStatus.Unchanged && PageOperation == ePageOperation.Clone))
                        {
                            EntityBankDetail DatabaseBankDetail = null;
                            if (bankDetail.OriginalID > 0 && PageOperation != ePageOperation.Clone)
                            {
                                var Query = CompanyDatabase.EntityBankDetails.Where(ebd => ebd.ID == bankDetail.OriginalID);

                                if (Query.Any())
                                    DatabaseBankDetail = Query.First();
                            }

                            if (DatabaseBankDetail == null)
                            {
                                DatabaseBankDetail = new EntityBankDetail();
                                DatabaseBankDetail.EntityID = entity.ID;
                            }

                            DatabaseBankDetail.Code = bankDetail.Code;
                            DatabaseBankDetail.Designation = bankDetail.Designation;
                            DatabaseBankDetail.AccountNumber = bankDetail.AccountNumber;
                            DatabaseBankDetail.Balcony = bankDetail.Balcony;
                            DatabaseBankDetail.BIN = bankDetail.BIN;
                            DatabaseBankDetail.IBAN = bankDetail.IBAN;
                            DatabaseBankDetail.SWIFT = bankDetail.SWIFT;

                            if (DatabaseBankDetail.ID <= 0)
                                CompanyDatabase.EntityBankDetails.InsertOnSubmit(DatabaseBankDetail);
                        }
                    }
                    CompanyDatabase.SubmitChanges();

                    // Removed after saving, so a later confirm cannot replay them.
                    Session.Remove(SESSION_NAME_BANK_DETAILS);
                }
                else
                    if (PageOperation == ePageOperation.Clone)
                    {
                        // Clone without a session collection: the source bank details are copied
                        // field by field.
                        foreach (EntityBankDetail SourceBankDetail in CompanyDatabase.EntityBankDetails.Where(sebd => sebd.EntityID == PageOperationID))
                        {
                            CompanyDatabase.EntityBankDetails.InsertOnSubmit(new EntityBankDetail
                            {
                                Code = SourceBankDetail.Code,
                                Designation = SourceBankDetail.Designation,
                                AccountNumber = SourceBankDetail.AccountNumber,
                                Balcony = SourceBankDetail.Balcony,
                                BIN = SourceBankDetail.BIN,
                                IBAN = SourceBankDetail.IBAN,
                                SWIFT = SourceBankDetail.SWIFT,
                                EntityID = entity.ID
                            });
                        }
                        CompanyDatabase.SubmitChanges();
                    }

                ///
                /// Settlements
                ///

                if (Session[SESSION_NAME_SETTLEMENT] != null)
                {
                    // Settlements are saved after addresses because their address references are
                    // resolved through the address collection updated above.
                    cSettlements Settlements = (cSettlements)Session[SESSION_NAME_SETTLEMENT];

                    // Apagar settlements existentes
                    if (PageOperation == ePageOperation.Edit)
                    {
                        // On edits, settlements marked deleted that have a stored row are deleted
                        // first.
                        foreach (cSettlement settlement in Settlements.List.Values)
                        {
                            if (settlement.OriginalID > 0 && settlement.Deleted)
                            {
                                var Query = CompanyDatabase.SettlementEntities.Where(se => se.ID == settlement.OriginalID);

                                if (Query.Any())
                                    CompanyDatabase.SettlementEntities.DeleteOnSubmit(Query.First());
                            }
                        }
                        CompanyDatabase.SubmitChanges();
                    }

                    // Actualizar e inserir settlements.
                    foreach (cSettlement settlement in Settlements.List.Values)
                    {
                        if (settlement.Status == eObjectStatus.Updated || settlement.Status == eObjectStatus.Inserted || (settlement.Status == eObjectStatus.Unchanged && PageOperation == ePageOperation.Clone))
                        {
                            SettlementEntity DatabaseSettlement = null;
                            // On a clone every settlement becomes a new row of the new entity.
                            if (settlement.OriginalID > 0 && PageOperation != ePageOperation.Clone)
                            {
                                var Query = CompanyDatabase.SettlementEntities.Where(se => se.ID == settlement.OriginalID);

                                if (Query.Any())
                                    DatabaseSettlement = Query.First();
                            }

                            if (DatabaseSettlement == null)
                            {
                                DatabaseSettlement = new SettlementEntity();
                                DatabaseSettlement.EntityID = entity.ID;
                            }

                            DatabaseSettlement.SettlementID = settlement.SettlementID;
                            DatabaseSettlement.DateBegin = settlement.DateBegin;
                            DatabaseSettlement.DateEnd = settlement.DateEnd;
                            DatabaseSettlement.DateNext = settlement.DateNext;

                            // The local address ID becomes a database ID through the address
                            // collection. Example: a settlement pointing at local address 3, whose
                            // new row got database ID 812, stores 812. A deleted or unknown
                            // address stores null.
                            int? EntityAddressID = null;

                            if (settlement.EntityAddressID != null)
                            {
                                // Reads the address collection from session; its OriginalID values
                                // were set while the addresses were saved above.
                                var Query = ((cAddresses)Session[SESSION_NAME_ADDRESSES]).List.Values.Where(ea => ea.ID == settlement.EntityAddressID && !ea.Deleted);

                                if (Query.Any())
                                    EntityAddressID = Query.First().OriginalID;
                            }

                            DatabaseSettlement.EntityAddressID = EntityAddressID;

                            // The unload address is mapped the same way as the main address.
                            int? EntityUnloadAddressID = null;

                            if (settlement.EntityUnloadAddressID != null)
                            {
                                var Query = ((cAddresses)Session[SESSION_NAME_ADDRESSES]).List.Values.Where(ea => ea.ID == settlement.EntityUnloadAddressID && !ea.Deleted);

                                if (Query.Any())
                                    EntityUnloadAddressID = Query.First().OriginalID;
                            }

                            DatabaseSettlement.EntityUnloadAddressID = EntityUnloadAddressID;

                            if (DatabaseSettlement.ID <= 0)
                                CompanyDatabase.SettlementEntities.InsertOnSubmit(DatabaseSettlement);
                        }
                    }
                    // Settlement changes are saved in one submit, after which the collection is
                    // removed from session.
                    CompanyDatabase.SubmitChanges();

                    Session.Remove(SESSION_NAME_SETTLEMENT);
                }

                /*
                 *  CLEANUP
                 */

                Session.Remove(SESSION_NAME_ADDRESSES);
                // Addresses and the form snapshot leave the session only now, after settlements no
                // longer need them.
                Session.Remove(SESSION_NAME_ENTITY_INFORMATION);

                // Set only when the user confirmed creating the entity without consent.
                if (logWarningCreatedWithoutConsentGDPR)
                {
                    this.LogTools.Add(LogTools.eType.Warning, 
                        Resource.GetFormatedString("EntityCreatedWithoutConsentGDPRSubject", entity.Code), Resource.GetFormatedString("EntityCreatedWithoutConsentGDPRBody", entity.Code, CurrentSession.UserAccount.UserName, CurrentSession.UserAccount.UserLogin), null);
                }

                // Consent withdrawn on this save, with debit equal to credit, offers
                // anonymisation. Example: consent was on, is now off, and 200 debit equals 200
                // credit, so the box appears. Inserts start from false, so they never trigger it.
                if (OldGDPRAllowAccessToPersonalInformationValue != entity.GDPRAllowAccessToPersonalInformation && !entity.GDPRAllowAccessToPersonalInformation && entity.TotalDebit == entity.TotalCredit)
                {
                    // No pending documents and does not allow access to personal information
                    MessageBox.Show(this, "EntityAnonymiseConfirmation", "", Resource.GetString("EntityAnonymiseConfirmation"), "", MessageBox.eButtons.YesNo, MessageBox.eIcon.Warning, false, new List<MessageBox.cResponseAction> { new MessageBox.cResponseAction(MessageBox.eButton.Yes, lbConfirmAnonymise), new MessageBox.cResponseAction(MessageBox.eButton.No, lbCancelAnonymise) }, false);
                }
                else
                {
                    // Opened from a list, the window refreshes that list and closes; opened from
                    // document issue, it only closes.
                    if (Request.QueryString["calledFromDocumentIssue"] == null)
                        Window.RefreshParentListAndCloseCurrentWindow(PageOperation == ePageOperation.Edit);
                    else
                        Window.Close();
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a failed submit part way through the saves above, ends
                // here with a message.
                bool ShowMessage = true;
                string Message = Resource.GetString("EntityUpdateError");

                if (ex is System.Data.SqlClient.SqlException)
                {
                    // Primary key/unique index violation

                    int Number = ((System.Data.SqlClient.SqlException)ex).Number;
                    // The existing comment marks these two numbers as key violations; they show
                    // the code-in-use message and are not logged.
                    if (Number == 2601 || Number == 2627)
                    {
                        Message = Resource.GetString("EntityUpdateErrorCodeInUse");
                        ShowMessage = false;
                    }
                }
                // Every other exception is logged as a fatal error with request details.
                if (ShowMessage)
                    this.LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, Request), null);

                // The message is shown in both cases, and the window stays open.
                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Message, false);
            }
        }

        /// <summary>
        /// Yes in the anonymisation box anonymises the saved entity, then each of its addresses,
        /// submitting after each step. It logs the action and closes the window as ConfirmForm
        /// would.
        /// </summary>
        protected void lbConfirmAnonymise_Click(object sender, EventArgs e)
        {
            GDPR.Anonymise(entity);

            CompanyDatabase.SubmitChanges();

            // Addresses are read from the database by the entity's ID, so rows saved in
            // ConfirmForm are included.
            foreach (EntityAddress ea in CompanyDatabase.EntityAddresses.Where(ea => ea.EntityID == entity.ID))
                GDPR.Anonymise(ea);

            CompanyDatabase.SubmitChanges();

            LogTools.Add(LogTools.eType.Warning, Resource.GetFormatedString("EntityAnonymisedSubject", entity.Code), Resource.GetFormatedString("EntityAnonymisedBody", entity.Code, CurrentSession.UserAccount.UserName, CurrentSession.UserAccount.UserLogin), null);

            if (Request.QueryString["calledFromDocumentIssue"] == null)
                Window.RefreshParentListAndCloseCurrentWindow(PageOperation == ePageOperation.Edit);
            else
                Window.Close();
        }

        /// <summary>
        /// No in the anonymisation box logs that the entity was kept as is, then closes the window
        /// the same way.
        /// </summary>
        protected void lbCancelAnonymise_Click(object sender, EventArgs e)
        {
            LogTools.Add(LogTools.eType.Warning, Resource.GetFormatedString("EntityNotAnonymisedSubject", entity.Code), Resource.GetFormatedString("EntityNotAnonymisedBody", entity.Code, CurrentSession.UserAccount.UserName, CurrentSession.UserAccount.UserLogin), null);

            if (Request.QueryString["calledFromDocumentIssue"] == null)
                Window.RefreshParentListAndCloseCurrentWindow(PageOperation == ePageOperation.Edit);
            else
                Window.Close();
        }

        /// <summary>
        /// Re-applies every rule that depends on the entity type. BindForm's caller also runs this
        /// with null arguments on the first request.
        /// </summary>
        protected void ddlEntityType_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.CheckEntityIcon();
            CheckPrintLetterField();
            CheckReceiveReportsDocumentsDueField();
            CheckPriceTypeField();
            CheckTaxExemptionReasonField();
            CheckSettlementsButton();
            CheckCurrentAccountButton();
            CheckCurrentAccountFields();
            CheckElectronicDocumentsAvailability();
            // The electronic payment row needs its licence and a customer-side type.
            TRElectronicPaymentGenerateReferenceType.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ElectronicPayments) && (Convert.ToByte(ddlEntityType.SelectedValue) == ((byte)eEntityType.Customer) || Convert.ToByte(ddlEntityType.SelectedValue) == ((byte)eEntityType.CustomerAndSupplier));
        }

        /// <summary>
        /// Credit limit and blocked state both change the icon colour.
        /// </summary>
        protected void txtCreditLimit_TextChanged(object sender, EventArgs e)
        {
            this.CheckEntityIcon();
        }

        protected void cbIsBlocked_CheckedChanged(object sender, EventArgs e)
        {
            this.CheckEntityIcon();
        }

        /// <summary>
        /// Recomputes the status icon from the form's type, blocked flag and credit limit plus the
        /// stored debit and credit totals. Suppliers without the supplier current-accounts licence
        /// get no icon.
        /// </summary>
        private void CheckEntityIcon()
        {
            if (Convert.ToByte(ddlEntityType.SelectedValue) == (byte)eEntityType.Supplier && !CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.CurrentAccountsSuppliers))
            {
                imgEntityIcon.Visible = false;
                return;
            }

            imgEntityIcon.Visible = true;

            // An unparseable credit limit counts as 0.
            Decimal.TryParse(txtCreditLimit.Text, out decimal CreditLimit);

            BFEntity BFEntity = new BFEntity(CompanyDatabase, generalConfiguration);
            // A temporary Entity carries the form values to the colour rule; it is never inserted
            // into the database.
            eEntityIconColor EntityColor = BFEntity.GetEntityStatusColor(new Entity { IsBlocked = cbIsBlocked.Checked, EntityType = Convert.ToByte(ddlEntityType.SelectedValue), CreditLimit = CreditLimit, TotalCredit = entity.TotalCredit, TotalDebit = entity.TotalDebit });

            imgEntityIcon.ImageUrl = String.Format("{0}Entity{1}.png", CurrentSession.Style.ImagesPath, BFEntity.GetColorName(EntityColor));
            imgEntityIcon.ToolTip = String.Format("EntityIcon{0}", BFEntity.GetColorName(EntityColor));
            ResourceTools.UpdateTooltip(imgEntityIcon);

            // The icon sits in an update panel, which is refreshed so partial postbacks show the
            // new image.
            upEntityIcon.Update();
        }

        /// <summary>
        /// Suppliers and Other have no exemption reason. Index 0 is the blank item, so ConfirmForm
        /// stores null for them.
        /// </summary>
        private void CheckTaxExemptionReasonField()
        {
            TRTaxExemptionReason.Visible = true;

            if (ddlEntityType.SelectedValue == ((byte)eEntityType.Supplier).ToString() || ddlEntityType.SelectedValue == ((byte)eEntityType.Other).ToString())
            {
                ddlTaxExemptionReason.SelectedIndex = 0;
                TRTaxExemptionReason.Visible = false;
            }
        }

        /// <summary>
        /// Visibility changes only when the page is not opened from document issue and the
        /// settlements licence exists; otherwise earlier settings stand.
        /// </summary>
        private void CheckSettlementsButton()
        {
            if (Request.QueryString["calledFromDocumentIssue"] == null && CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionSettlements))
                wucButtonEntitySettlements.Visible = (ddlEntityType.SelectedValue == ((byte)eEntityType.Customer).ToString() || ddlEntityType.SelectedValue == ((byte)eEntityType.CustomerAndSupplier).ToString());
        }

        /// <summary>
        /// Shown only on edits outside document issue, when the licence matching the selected type
        /// exists. Example: Customer-and-Supplier with only the supplier licence shows the button.
        /// </summary>
        private void CheckCurrentAccountButton()
        {
            wucButtonEntityCurrentAccount.Visible = (PageOperation == ePageOperation.Edit && Request.QueryString["calledFromDocumentIssue"] == null)
                                                    && ((CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.CurrentAccountsCustomers) && (ddlEntityType.SelectedValue == ((byte)eEntityType.Customer).ToString() || ddlEntityType.SelectedValue == ((byte)eEntityType.CustomerAndSupplier).ToString()))
                                                       || (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.CurrentAccountsSuppliers) && (ddlEntityType.SelectedValue == ((byte)eEntityType.Supplier).ToString() || ddlEntityType.SelectedValue == ((byte)eEntityType.CustomerAndSupplier).ToString())));
        }

        /// <summary>
        /// Credit limit and account totals are hidden for suppliers without the supplier
        /// current-accounts licence.
        /// </summary>
        private void CheckCurrentAccountFields()
        {
            if (Convert.ToByte(ddlEntityType.SelectedValue) == (byte)eEntityType.Supplier && !CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.CurrentAccountsSuppliers))
            {
                TRCreditLimit.Visible = false;
                TRTotalDebit.Visible = false;
                TRTotalCredit.Visible = false;
                TRBalance.Visible = false;
                return;
            }

            TRCreditLimit.Visible = true;
            TRTotalDebit.Visible = true;
            TRTotalCredit.Visible = true;
            TRBalance.Visible = true;
        }

        /// <summary>
        /// Cash accounting rows show for SAFT countries, a Portuguese entity and any type but
        /// Supplier.
        /// </summary>
        private void CheckCashAccountingSchemeFields()
        {
            if (CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry) 
                && CertificationTools.GetCertificationCountry(txtCountryCode.Text) == CertificationTools.eCertificationCountry.Portugal 
                && (Convert.ToByte(ddlEntityType.SelectedValue) != (byte)eEntityType.Supplier))
            {
                TRUseCashAccountingScheme.Visible = true;
                TRUseCashAccountingSchemeDates.Visible = true;
            }
            else
            {
                TRUseCashAccountingScheme.Visible = false;
                TRUseCashAccountingSchemeDates.Visible = false;
            }
        }

        /// <summary>
        /// Printing a letter on payment applies to supplier-side types only.
        /// </summary>
        private void CheckPrintLetterField()
        {
            TRPrintLetterOnDocumentPayment.Visible = (Convert.ToByte(ddlEntityType.SelectedValue) == ((byte)eEntityType.Supplier) || Convert.ToByte(ddlEntityType.SelectedValue) == ((byte)eEntityType.CustomerAndSupplier));
        }

        /// <summary>
        /// Due-document reports apply to customer-side types only.
        /// </summary>
        private void CheckReceiveReportsDocumentsDueField()
        {
            TRReceiveReportsDocumentsDue.Visible = (Convert.ToByte(ddlEntityType.SelectedValue) == ((byte)eEntityType.Customer) || Convert.ToByte(ddlEntityType.SelectedValue) == ((byte)eEntityType.CustomerAndSupplier));
        }

        /// <summary>
        /// Price type is hidden only for suppliers.
        /// </summary>
        private void CheckPriceTypeField()
        {
            TRPriceType.Visible = (Convert.ToByte(ddlEntityType.SelectedValue) != (byte)eEntityType.Supplier);
        }
        #endregion

        #region Remark Events

        /// <summary>
        /// Each pager button's CommandArgument picks the direction. Unknown arguments do nothing.
        /// </summary>
        protected void btnPager_Click(object sender, ImageClickEventArgs e)
        {
            switch (((ImageButton)sender).CommandArgument)
            {
                case "HistoryFirst":
                    ShowRemarkPreviousHistory(true);
                    break;
                case "HistoryPrevious":
                    ShowRemarkPreviousHistory(false);
                    break;
                case "HistoryNext":
                    ShowRemarkNextHistory(false);
                    break;
                case "HistoryLast":
                    ShowRemarkNextHistory(true);
                    break;
            }
        }

        /// <summary>
        /// Moves to the latest remark older than the one shown, or to the oldest when GotoFirst is
        /// set. Example: with entries at t1 &lt; t2 &lt; t3 and t3 shown, Prev gives t2 and First
        /// gives t1.
        /// </summary>
        private void ShowRemarkPreviousHistory(bool GotoFirst)
        {
            DateTime searchDateTime;

            // From the current remarks the search starts at now, so Prev lands on the most recent
            // history entry.
            if (entityRemarkHistory != null)
                searchDateTime = entityRemarkHistory.ChangedDateTime;
            else
                searchDateTime = DateTime.Now;

            var Query = CompanyDatabase.EntityRemarkHistories.Where(erh => erh.EntityID == PageOperationID && erh.ChangedDateTime < searchDateTime);

            // With no older entry, the view stays where it is.
            if (Query.Any())
            {
                if (!GotoFirst)
                    entityRemarkHistory = Query.OrderByDescending(erh => erh.ChangedDateTime).First();
                else
                    entityRemarkHistory = Query.OrderBy(erh => erh.ChangedDateTime).First();

                // Stored in session so the next postback's OnInit restores the same entry.
                Session[SESSION_NAME_REMARK_HISTORY] = entityRemarkHistory;
            }
        }

        /// <summary>
        /// Moves to the earliest newer entry. When none exists, or for Last, it returns to the
        /// current remarks by clearing the entry and the session key. On the current remarks it
        /// does nothing.
        /// </summary>
        private void ShowRemarkNextHistory(bool GotoLast)
        {
            if (entityRemarkHistory != null)
            {
                if (!GotoLast)
                {
                    var Query = CompanyDatabase.EntityRemarkHistories.Where(erh => erh.EntityID == PageOperationID && erh.ChangedDateTime > entityRemarkHistory.ChangedDateTime);

                    if (Query.Any())
                    {
                        entityRemarkHistory = Query.OrderBy(erh => erh.ChangedDateTime).First();
                        Session[SESSION_NAME_REMARK_HISTORY] = entityRemarkHistory;
                    }
                    else
                        GotoLast = true;
                }

                if (GotoLast)
                {
                    entityRemarkHistory = null;
                    Session.Remove(SESSION_NAME_REMARK_HISTORY);
                }
            }
        }

        #endregion

        /// <summary>
        /// Stores the unsaved main fields in session as plain text, so other code can read them
        /// before the entity is saved. An unknown country code falls back to the stored country.
        /// </summary>
        private void KeepEntityInformationOnSession()
        {
            Country EntityCountry = null;
            if (!String.IsNullOrEmpty(txtCountryCode.Text))
            {
                var Query = CompanyDatabase.Countries.Where(c => c.Code == txtCountryCode.Text.ToUpper());
                if (Query.Any())
                    EntityCountry = Query.First();
            }

            Session[SESSION_NAME_ENTITY_INFORMATION] = new Entity
            {
                ID = entity.ID,
                Code = entity.Code,
                EntityType = Convert.ToByte(ddlEntityType.SelectedValue),
                Address = txtAddress.Text,
                ZipCode = txtZipCode.Text,
                Location = txtLocation.Text,
                CountryID = EntityCountry?.ID ?? entity.CountryID,
                MobilePhone = txtMobilePhone.Text,
                Phone = txtPhone.Text,
                Fax = txtFax.Text,
                Email = txtEmail.Text
            };
        }
    }
}
