/*
 * Builds the list of recurring settlement periods that are due on a processing date, for a page
 * where each period can be set to process, postpone or not process. GetSettlementsToProcess reads
 * the postponed periods and the due entity settlements from the company database held by the
 * instance. It walks each entity's dates forward with AddPeriodicity and passes every period
 * through AddSettlementToProcess into a cSettlementsToProcess collection. That collection gives
 * each entry a sequential ID, which also names the entry's status drop-down, and marks entries
 * deleted instead of removing them. GetFormattedDesignation builds the display texts and caps them
 * at 100 characters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using DorneTia;
using System.Web.UI.WebControls;
using System.Linq;

namespace Web.BusinessFunctions
{
    public class BFSettlement
    {

        /// <summary>
        /// One proposed settlement period, with its display texts and status drop-down built once
        /// in the constructor; Processed, EmailSendResult, GeneratedDocumentHeader and ErrorMessage
        /// are left at their defaults there.
        /// </summary>
        public class cSettlementToProcess
        {
            /// <summary>
            /// Stays 0 unless the constructor gets IsOriginalID true; cSettlementsToProcess.Add
            /// passes false, so entries added through it keep 0.
            /// </summary>
            public int OriginalID = 0;
            public int ID;
            public SettlementEntity SettlementEntity;
            public Entity Entity;
            public EntityAddress EntityAddress;
            public EntityAddress EntityUnloadAddress;
            public int EntityCode;
            public string EntityName;
            public DateTime ProcessDate;
            public Settlement Settlement;
            public string SettlementCode;
            public string SettlementDesignation;
            public string SettlementDesignationForList;
            public DocumentHeader BaseDocumentHeader;
            public string BaseDocumentInformation;
            public decimal BaseDocumentTotal;
            public string BaseDocumentCurrencyCode;
            public Currency BaseDocumentCurrency;
            public eSettlementProcessStatus ProcessStatus;
            public DropDownList ddlProcessStatus;
            public DocumentHeader GeneratedDocumentHeader;
            public bool Processed;
            public eEmailSendResult EmailSendResult;
            public eObjectStatus Status;
            public string GeneratedDocumentInformation = "";
            public string ErrorMessage = "";

            /// <summary>
            /// Entity, Settlement, BaseDocumentHeader, BaseDocumentType, BaseDocumentCurrency and
            /// Page are dereferenced at once, so none may be null; either address may be null.
            /// </summary>
            public cSettlementToProcess(WebUIBaseDefinitions Page, int ID, SettlementEntity SettlementEntity, EntityAddress EntityAddress, EntityAddress EntityUnloadAddress, Entity Entity, DateTime ProcessDate, Settlement Settlement, DocumentHeader BaseDocumentHeader, DocumentType BaseDocumentType, Currency BaseDocumentCurrency, eSettlementProcessStatus ProcessStatus, bool IsOriginalID)
            {

                // Used only to render the base document number in the company certification
                // country's visual format for BaseDocumentInformation.
                BFDocument BFDocument = new BFDocument(Page.CompanyDatabase, null);

                this.ID = ID;
                this.SettlementEntity = SettlementEntity;
                this.EntityAddress = EntityAddress;
                this.EntityUnloadAddress = EntityUnloadAddress;
                this.Entity = Entity;
                this.EntityCode = Entity.Code;
                // The entity name gets only the main address appended, e.g. name "Name" with
                // address "Porto" gives "Name (Porto)".
                this.EntityName = BFSettlement.GetFormattedDesignation(Entity.Name, EntityAddress);
                this.ProcessDate = ProcessDate;
                this.Settlement = Settlement;
                this.SettlementCode = Settlement.Code;
                this.SettlementDesignation = Settlement.Designation;
                // The list text also shows the unload address; the resource text fills in for a
                // missing main address, or follows a main address when there is no unload address.
                this.SettlementDesignationForList = BFSettlement.GetFormattedDesignation(Settlement.Designation, EntityAddress, EntityUnloadAddress, Page.Resource.GetString("SettlementEntityAddressGeneralContact"));
                this.BaseDocumentHeader = BaseDocumentHeader;
                this.BaseDocumentInformation = Page.Resource.GetFormatedString("SettlementProcessBaseDocumentInformationFormat", BaseDocumentType.Code, BFDocument.GetDocumentNumberInVisualFormat(Page.CurrentSession.CompanyCertificationCountry, BaseDocumentHeader), BaseDocumentHeader.DocumentDate);
                this.BaseDocumentCurrency = BaseDocumentCurrency;
                this.BaseDocumentCurrencyCode = BaseDocumentCurrency.CurrencyCode;
                this.BaseDocumentTotal = BaseDocumentHeader.Total;
                this.ProcessStatus = ProcessStatus;

                if (IsOriginalID)
                {
                    OriginalID = ID;
                }    

                ddlProcessStatus = new DropDownList();
                // The entry ID goes into the control ID so each row's drop-down is distinct; IDs
                // from Add are unique within one collection.
                ddlProcessStatus.ID = "ddlProcessStatus" + ID.ToString();
                ddlProcessStatus.Width = new System.Web.UI.WebControls.Unit(120, UnitType.Pixel);
                ddlProcessStatus.CssClass = "cFormDropDown";
                // Item values are each status's byte value as text, the same form SelectedValue is
                // given below.
                ddlProcessStatus.Items.Add(new ListItem(Page.Resource.GetString("SettlementProcessStatusDontProcess"), ((byte)eSettlementProcessStatus.DontProcess).ToString()));
                ddlProcessStatus.Items.Add(new ListItem(Page.Resource.GetString("SettlementProcessStatusPostPone"), ((byte)eSettlementProcessStatus.PostPone).ToString())); 
                ddlProcessStatus.Items.Add(new ListItem(Page.Resource.GetString("SettlementProcessStatusProcess"), ((byte)eSettlementProcessStatus.Process).ToString()));
                ddlProcessStatus.SelectedValue = ((byte)ProcessStatus).ToString();
            }

            /// <summary>
            /// True once DeleteFromID has marked the entry; the entry stays in the collection's
            /// dictionary.
            /// </summary>
            public bool Deleted { get { return Status == eObjectStatus.Deleted; } }
        }

        /// <summary>
        /// Holds the entries of one processing list, keyed by an ID that counts up from 1.
        /// </summary>
        public class cSettlementsToProcess
        {
            /// <summary>
            /// Last ID handed out; deleting only changes an entry's status, so IDs are never handed
            /// out twice by Add.
            /// </summary>
            public int LastID = 0;

            public int Add(WebUIBaseDefinitions Page, SettlementEntity SettlementEntity, EntityAddress EntityAddress, EntityAddress EntityUnloadAddress, Entity Entity, DateTime ProcessDate, Settlement Settlement, DocumentHeader BaseDocumentHeader, DocumentType BaseDocumentType, Currency BaseDocumentCurrency, eSettlementProcessStatus ProcessStatus)
            {
                cSettlementToProcess Entry;

                // Incremented before use, so the first entry gets ID 1, the second 2, and so on.
                LastID++;

                Entry = new cSettlementToProcess(Page, LastID, SettlementEntity, EntityAddress, EntityUnloadAddress, Entity, ProcessDate, Settlement, BaseDocumentHeader, BaseDocumentType, BaseDocumentCurrency, ProcessStatus, false);
                // New entries are marked Inserted; DeleteFromID later switches them to Deleted.
                Entry.Status = eObjectStatus.Inserted;

                List.Add(LastID, Entry);

                return LastID;
            }

            public cSettlementToProcess GetFromID(int ID)
            {
                cSettlementToProcess Result;

                // An unknown ID leaves Result null instead of throwing, which DeleteFromID relies
                // on to return false.
                List.TryGetValue(ID, out Result);

                return Result;
            }

            public bool DeleteFromID(int ID)
            {
                cSettlementToProcess Item;

                Item = GetFromID(ID);
                if (Item != null)
                {
                    // The entry is kept in List, so code walking List must check Deleted itself.
                    Item.Status = eObjectStatus.Deleted;
                    return true;
                }

                return false;
            }

            public Dictionary<int, cSettlementToProcess> List = new Dictionary<int, cSettlementToProcess>();
        }

        private DorneTiaDataContext CompanyDatabase;

        public BFSettlement(DorneTiaDataContext Database)
        {
            CompanyDatabase = Database;
        }

        /// <summary>
        /// Only Variable uses Days; AddMonths clamps to the month's end, so 31 Jan with Monthly
        /// gives 28 or 29 Feb. A periodicity not listed here returns the date unchanged, which ends
        /// the loop in GetSettlementsToProcess after one entry.
        /// </summary>
        public DateTime AddPeriodicity(DateTime Date, eSettlementPeriodicity Periodicity, int Days)
        {
            switch (Periodicity)
            {
                case eSettlementPeriodicity.Variable:
                    Date = Date.AddDays(Days);
                    break;
                case eSettlementPeriodicity.Monthly:
                    Date = Date.AddMonths(1);
                    break;
                case eSettlementPeriodicity.Every2Months:
                    Date = Date.AddMonths(2);
                    break;
                case eSettlementPeriodicity.Every3Months:
                    Date = Date.AddMonths(3);
                    break;
                case eSettlementPeriodicity.Every6Months:
                    Date = Date.AddMonths(6);
                    break;
                case eSettlementPeriodicity.Anual:
                    Date = Date.AddYears(1);
                    break;
            }

            return Date;
        }

        public static string GetFormattedDesignation(string Designation, EntityAddress EntityAddress)
        {
            return GetFormattedDesignation(Designation, EntityAddress, null, "");
        }

        /// <summary>
        /// Examples with designation "X", main "A", unload "B" and text "G": both give "X (A/B)",
        /// unload only "X (G/B)", main only "X (A/G)", main only with empty text "X (A)", neither
        /// gives "X".
        /// </summary>
        public static string GetFormattedDesignation(string Designation, EntityAddress EntityAddress, EntityAddress EntityUnloadAddress, string GeneralAddressText)
        {
            if (EntityAddress != null || EntityUnloadAddress !=null)
            {
                Designation += " (";
                if (EntityAddress != null)
                {
                    Designation += EntityAddress.Designation;
                }
                if (EntityUnloadAddress != null)
                {
                    if (EntityAddress == null)
                    {
                        Designation += GeneralAddressText;
                    }
                    Designation += "/" + EntityUnloadAddress.Designation;
                }
                else if (!String.IsNullOrEmpty(GeneralAddressText))
                {
                    Designation += "/" + GeneralAddressText;
                }
                Designation += ")";
            }

            // The limit applies to the whole text, so a long designation can lose part or all of
            // the bracketed address part.
            if (Designation.Length > 100)
            {
                Designation = Designation.Substring(0, 100);
            }

            return Designation;
        }

        /// <summary>
        /// Entity settlements of active settlements whose next date is due on the given date and
        /// still inside the entity's begin/end period.
        /// </summary>
        private IQueryable<SettlementEntity> GetDueSettlementEntities(DateTime ProcessDate)
        {
            // Returns a query, not a list, so each caller runs it against the database when
            // enumerating; a null DateBegin or DateEnd leaves that side of the period open.
            return CompanyDatabase.SettlementEntities.Where(se => se.Settlement.IsActive && se.DateNext != null && se.DateNext <= ProcessDate
                                                                && (se.DateBegin == null || se.DateNext >= se.DateBegin)
                                                                && (se.DateEnd == null || se.DateNext <= se.DateEnd));
        }

        public bool HasSettlementsToProcess(DateTime ProcessDate)
        {
            // Checks the same two sources GetSettlementsToProcess lists, so it is true exactly
            // when that list would have at least one entry.
            return GetDueSettlementEntities(ProcessDate).Any() || CompanyDatabase.SettlementPostPones.Any(spp => spp.ProcessDate <= ProcessDate && spp.SettlementEntity.Settlement.IsActive);
        }

        /// <summary>
        /// Lists every period due up to ProcessDate: the postponed ones first (proposed as postponed
        /// again), then each period from the entity's next date on (proposed for processing).
        /// </summary>
        public cSettlementsToProcess GetSettlementsToProcess(WebUIBaseDefinitions Page, DateTime ProcessDate)
        {
            cSettlementsToProcess settlementsToProcess = new cSettlementsToProcess();

            // Each postponed period keeps its stored date and, being added first in date order,
            // gets the lowest IDs.
            foreach (SettlementPostPone postPone in CompanyDatabase.SettlementPostPones.Where(spp => spp.ProcessDate <= ProcessDate && spp.SettlementEntity.Settlement.IsActive).OrderBy(spp => spp.ProcessDate))
            {
                AddSettlementToProcess(Page, settlementsToProcess, postPone.SettlementEntity, postPone.ProcessDate, eSettlementProcessStatus.PostPone);
            }

            // ToList runs the query once before the loop, with entity settlements ordered by next
            // date.
            foreach (SettlementEntity settlementEntity in GetDueSettlementEntities(ProcessDate).OrderBy(se => se.DateNext).ToList())
            {
                Settlement settlement = settlementEntity.Settlement;
                // The query excludes a null DateNext, so Value always has a date here.
                DateTime date = settlementEntity.DateNext.Value;
                // Example: DateNext 15 Jan, Monthly, ProcessDate 20 Mar adds 15 Jan, 15 Feb and 15
                // Mar, then 15 Apr ends the loop. DateEnd is checked for every date, DateBegin
                // only by the query for the first.
                while (date <= ProcessDate && (settlementEntity.DateEnd == null || date <= settlementEntity.DateEnd))
                {
                    AddSettlementToProcess(Page, settlementsToProcess, settlementEntity, date, eSettlementProcessStatus.Process);
                    // A null Days becomes 0, so a Variable settlement without days yields the same
                    // date and the check below stops after one entry.
                    DateTime nextDate = AddPeriodicity(date, (eSettlementPeriodicity)settlement.Periodicity, settlement.Days ?? 0);
                    // A periodicity that does not move the date forward is listed once only.
                    if (nextDate <= date)
                        break;
                    date = nextDate;
                }
            }

            return settlementsToProcess;
        }

        /// <summary>
        /// Looks up the base document's currency and the optional unload address, then hands
        /// everything to the collection's Add. Single throws unless exactly one currency matches;
        /// an unload address ID with no matching row gives null.
        /// </summary>
        private void AddSettlementToProcess(WebUIBaseDefinitions Page, cSettlementsToProcess SettlementsToProcess, SettlementEntity SettlementEntity, DateTime ProcessDate, eSettlementProcessStatus ProcessStatus)
        {
            Settlement settlement = SettlementEntity.Settlement;
            DocumentHeader baseDocumentHeader = settlement.DocumentHeader;
            Currency baseDocumentCurrency = CompanyDatabase.Currencies.Single(c => c.ID == baseDocumentHeader.DocumentCurrencyID);
            EntityAddress entityUnloadAddress = SettlementEntity.EntityUnloadAddressID.HasValue ? CompanyDatabase.EntityAddresses.SingleOrDefault(ea => ea.ID == SettlementEntity.EntityUnloadAddressID) : null;

            SettlementsToProcess.Add(Page, SettlementEntity, SettlementEntity.EntityAddress, entityUnloadAddress, SettlementEntity.Entity, ProcessDate, settlement, baseDocumentHeader, baseDocumentHeader.DocumentType, baseDocumentCurrency, ProcessStatus);
        }
    }

}
