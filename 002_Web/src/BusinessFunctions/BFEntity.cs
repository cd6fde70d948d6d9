/*
 * Works out an entity's credit status (blocked, over its limit, near its limit or fine) and shows
 * it as an icon. Keeps each entity's running debit and credit totals in step as current-account
 * rows are added or removed. Also looks up entity names, email recipients and stored-procedure
 * details, and checks which entity types a document's entity type accepts. Every instance shares
 * one data context and one general configuration row, so its database reads and writes go through
 * that context and its transactions. AddCurrentAccountTransaction and
 * RemoveCurrentAccountTransaction are the paths that change TotalDebit and TotalCredit, which the
 * status and percentage methods read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Web.UI.WebControls;
using Web.ReportTools;
using static Web.ResourceTools;

namespace Web.BusinessFunctions
{
    /// <summary>
    /// Wraps one company data context; create it per context so SubmitChanges and transactions stay
    /// scoped to that context.
    /// </summary>
    public class BFEntity
    {
        /// <summary>
        /// Shared by every query and write below, including the explicit transaction that
        /// AddCurrentAccountTransaction sets on it.
        /// </summary>
        DorneTia.DorneTiaDataContext CompanyDatabase;
        /// <summary>
        /// Supplies the warning percentages and the automatic block and unblock flags used when
        /// status is computed or balances change.
        /// </summary>
        DorneTia.GeneralConfiguration generalConfiguration;
        public BFEntity(DorneTia.DorneTiaDataContext Database, DorneTia.GeneralConfiguration generalConfiguration = null)
        {
            CompanyDatabase = Database;
            // With no configuration passed in, the first GeneralConfigurations row is read, and
            // First throws if that table is empty.
            if (generalConfiguration == null)
                this.generalConfiguration = CompanyDatabase.GeneralConfigurations.First();
            else
                this.generalConfiguration = generalConfiguration;
        }

        public eEntityIconColor GetEntityStatusColor(DorneTia.Entity entity)
        {
            // Instance shortcut that feeds the static overload the percentages from the stored
            // configuration.
            return GetEntityStatusColor(entity, generalConfiguration.SupplierLimitPercentage, generalConfiguration.CustomerLimitPercentage);
        }

        /// <summary>
        /// Checks run in priority order: blocked gives Black, then, only when a credit limit is
        /// set, an over-limit balance gives Red and a balance at or above the type's warning
        /// percentage gives Yellow. Example: limit 1000, debit 950, credit 100 gives balance 850,
        /// not over, so percentage 85; with a threshold of 80 the result is Yellow. With debit 1200
        /// the balance of 1100 gives Red.
        /// </summary>
        public static eEntityIconColor GetEntityStatusColor(DorneTia.Entity entity, float supplierLimitPercentage, float customerLimitPercentage)
        {
            eEntityIconColor IconColor = eEntityIconColor.Green;
            if (entity.IsBlocked)
            {
                IconColor = eEntityIconColor.Black;
            }
            else if (entity.CreditLimit > 0)
            {
                if (entity.TotalDebit - entity.TotalCredit > entity.CreditLimit)
                {
                    IconColor = eEntityIconColor.Red;
                }
                else
                {
                    decimal Percentage = 100;
                    // Only Supplier uses the supplier threshold; every other type,
                    // CustomerAndSupplier included, uses the customer one.
                    if (entity.EntityType == (byte)eEntityType.Supplier)
                        Percentage = (decimal)supplierLimitPercentage;
                    else
                        Percentage = (decimal)customerLimitPercentage;

                    if (GetEntityBalancePercentage(entity.CreditLimit, entity.TotalDebit, entity.TotalCredit) >= Percentage)
                    {
                        IconColor = eEntityIconColor.Yellow;
                    }
                }
            }
            return IconColor;
        }

        public void SetImageFromStatus(WebUIBasePage Page, DorneTia.Entity entity, ref System.Web.UI.WebControls.Image Image)
        {
            eEntityIconColor IconColor = GetEntityStatusColor(entity);
            // Builds the path from the session style's image folder, e.g. "EntityRedSmall.png"; an
            // unmapped color gives "EntitySmall.png".
            Image.ImageUrl = String.Format("{0}Entity{1}Small.png", Page.CurrentSession.Style.ImagesPath, GetColorName(IconColor));
            // The tooltip is first set to a key such as "EntityIconYellow" and then passed to
            // ResourceTools.UpdateTooltip.
            Image.ToolTip = String.Format("EntityIcon{0}", GetColorName(IconColor));
            ResourceTools.UpdateTooltip(Image);

        }

        public decimal GetEntityBalancePercentage(DorneTia.Entity entity)
        {
            return GetEntityBalancePercentage(entity.CreditLimit, entity.TotalDebit, entity.TotalCredit);
        }

        /// <summary>
        /// Returns the outstanding balance (debit minus credit) as a percentage of the limit.
        /// Example: debit 300, credit 50, limit 500 gives 25000 / 500 = 50. A zero limit returns 0
        /// rather than dividing by zero, and a credit surplus gives a negative value.
        /// </summary>
        public static decimal GetEntityBalancePercentage(decimal creditLimit, decimal totalDebit, decimal totalCredit)
        {
            if (creditLimit == 0)
                return 0;

            decimal EntityBalance = (totalDebit - totalCredit) * 100;
            return EntityBalance / creditLimit;
        }

        /// <summary>
        /// Maps the enum to the word used in icon file names and tooltip keys; any other value maps
        /// to the empty string.
        /// </summary>
        public string GetColorName(eEntityIconColor EntityIconColor)
        {
            switch (EntityIconColor)
            {
                case eEntityIconColor.Green:
                    return "Green";
                case eEntityIconColor.Yellow:
                    return "Yellow";
                case eEntityIconColor.Red:
                    return "Red";
                case eEntityIconColor.Black:
                    return "Black";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Adds a Current Account transaction to the database
        /// </summary>
        /// <param name="Description">Description that will be logged</param>
        /// <param name="Date">Date of the operation</param>
        /// <param name="Remarks">Remarks</param>        
        /// <param name="UpdateEntityBalance">Flag to mark if we want to update the Entity.</param>
        public void AddCurrentAccountTransaction(cResource Resource, int EntityID, string Description, decimal Debit, decimal Credit, DateTime Date, int DocumentHeaderID, int UserAccountID, string Remarks, string BlockReason, bool UpdateEntityBalance)
        {
            // The row is inserted and submitted on its own, before and outside the balance
            // transaction, so it is already saved if the balance update later throws.
            CompanyDatabase.EntityCurrentAccounts.InsertOnSubmit(new DorneTia.EntityCurrentAccount()
            {
                EntityID = EntityID,
                Description = Description,
                UserAccountID = UserAccountID,
                ValueDate = Date,
                Remarks = Remarks,
                Debit = Debit,
                Credit = Credit,
                CreatedDate = Date,
                DocumentHeaderID = DocumentHeaderID
            });
            CompanyDatabase.SubmitChanges();

            if (UpdateEntityBalance)
            {
                bool UnblockedByClient = false;
                string Name = "";

                // ConnectionState.Closed is the only state below Open, so this opens the
                // connection only when it is closed, which BeginTransaction needs.
                if (CompanyDatabase.Connection.State < System.Data.ConnectionState.Open)
                    CompanyDatabase.Connection.Open();

                //http://forums.asp.net/p/1430177/3268649.aspx#3268649
                //Here for a given IQueryable<Employee> object, if we try the second iteration, it throws the exception
                //“The data context is in read-only mode. An operation that could modify objects was performed without first opening a transaction.”

                //So to do this operation more than once, you would need to have the database connection open and create a new transaction for the second iteration.
                bool Complete = false;
                // Retries until one pass commits: a pass whose SubmitChanges reports a change
                // conflict is rolled back and the whole read-modify-write is repeated with a fresh
                // transaction. Any other failure is rolled back and rethrown to the caller.
                while (!Complete)
                {
                    // Each pass gets a new transaction, since a rolled-back one cannot be reused.
                    CompanyDatabase.Transaction = CompanyDatabase.Connection.BeginTransaction();

                    DorneTia.Entity Entity = CompanyDatabase.Entities.Where(e => e.ID == EntityID).First();

                    // Overwrites any cached copy with the database values read inside this
                    // transaction, so the increments below build on current totals and not on
                    // stale ones.
                    CompanyDatabase.Refresh(System.Data.Linq.RefreshMode.OverwriteCurrentValues, Entity);
                    Name = string.Format("{0} - {1}", Entity.Code, Entity.Name);

                    Entity.TotalCredit += Credit;
                    Entity.TotalDebit += Debit;

                    // Blocking happens only when the new totals put the balance over the limit;
                    // the reason passed by the caller is stored.
                    if (generalConfiguration.AutomaticCustomerBlocking && GetEntityStatusColor(Entity) == eEntityIconColor.Red)
                    {
                        Entity.IsBlocked = true;
                        Entity.BlockReason = BlockReason;
                    }

                    // Unblocking needs a positive limit and a balance at or below it, which the
                    // Red case just above cannot meet, so a single pass never both blocks and
                    // unblocks.
                    if (Entity.IsBlocked && Entity.CreditLimit > 0 && generalConfiguration.AutomaticCustomerUnblock && Entity.TotalDebit - Entity.TotalCredit <= Entity.CreditLimit)
                    {
                        Entity.IsBlocked = false;
                        Entity.BlockReason = "";
                        UnblockedByClient = true;
                    }

                    try
                    {
                        // A concurrent change to the entity row makes SubmitChanges raise a
                        // ChangeConflictException, which sends the loop round again.
                        CompanyDatabase.SubmitChanges();
                        CompanyDatabase.Transaction.Commit();
                        Complete = true;
                    }
                    catch (Exception ex)
                    {
                        CompanyDatabase.Transaction.Rollback();
                        if (!(ex is System.Data.Linq.ChangeConflictException))
                            throw;
                    }
                }                

                // The warning is logged only after the loop has committed, using the code and name
                // captured on the last pass.
                if (UnblockedByClient)
                {
                    // Single throws unless exactly one header and one document type match, so
                    // DocumentHeaderID must point to an existing document here.
                    DorneTia.DocumentHeader DocumentHeader = CompanyDatabase.DocumentHeaders.Single(dh => dh.ID == DocumentHeaderID);
                    DorneTia.DocumentType DocumentType = CompanyDatabase.DocumentTypes.Single(dt => dt.ID == DocumentHeader.DocumentTypeID);
                    LogTools NewLog = new LogTools(CompanyDatabase);
                    NewLog.Add(LogTools.eType.Warning, Resource.GetString("EntityUnblockedAutomaticallySubject"), Resource.GetFormatedString("EntityUnblockedAutomaticallyBody", new Object[] { Name, DocumentType.Code, DocumentHeader.DocumentNumber, DocumentHeader.DocumentDate.ToShortDateString() }), null, UserAccountID);
                }
            }
        }

        /// <summary>
        /// Reverses one row's amounts on its entity's totals and deletes the row in one submit. It
        /// returns false, changing nothing, when either the row or its entity is missing. Block
        /// state is not re-checked here.
        /// </summary>
        public bool RemoveCurrentAccountTransaction(int EntityCurrentAccountID)
        {
            var EntityCurrentAccounts = CompanyDatabase.EntityCurrentAccounts.Where(ecc => ecc.ID == EntityCurrentAccountID);
            if (EntityCurrentAccounts.Any())
            {
                DorneTia.EntityCurrentAccount EntityCurrentAccount = EntityCurrentAccounts.First();

                var EntityExists = CompanyDatabase.Entities.Where(e => e.ID == EntityCurrentAccount.EntityID);
                if (EntityExists.Any())
                {
                    var Entity = EntityExists.First();
                    Entity.TotalCredit = Entity.TotalCredit - EntityCurrentAccount.Credit;
                    Entity.TotalDebit = Entity.TotalDebit - EntityCurrentAccount.Debit;
                    // Delete the entry in the Current Account
                    CompanyDatabase.EntityCurrentAccounts.DeleteOnSubmit(EntityCurrentAccount);
                    CompanyDatabase.SubmitChanges();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns true if at least one of the document's rows was removed, and false when the
        /// document has none.
        /// </summary>
        public bool RemoveEntityCurrentAccountFromDocument(int DocumentHeaderID)
        {
            bool LogMessage = false;

            foreach (DorneTia.EntityCurrentAccount EntityCurrentAccount in CompanyDatabase.EntityCurrentAccounts.Where(ecc => ecc.DocumentHeaderID == DocumentHeaderID))
            {
                if (RemoveCurrentAccountTransaction(EntityCurrentAccount.ID))
                    LogMessage = true;
            }
            return LogMessage;
        }

        public DorneTia.Entity GetEntityFromCode(int EntityCode)
        {
            // Returns null when no entity has that code.
            return CompanyDatabase.Entities.Where(e => e.Code == EntityCode).FirstOrDefault();
        }

        /// <summary>
        /// Puts the name of the entity with the given code into the label and reports whether the
        /// code was acceptable.
        /// </summary>
        public bool SetEntityNameFromCode(string Code, ref System.Web.UI.WebControls.Label lblName, string CustomQuery)
        {
            // The label is cleared first, so a failed lookup leaves it empty.
            lblName.Text = "";
            // An empty code or "0" counts as no selection and returns true with an empty label.
            if (!string.IsNullOrEmpty(Code) && Code != "0")
            {
                int EntityCode = 0;
                // Text that does not parse leaves EntityCode at 0, so only an entity with code 0
                // would match.
                int.TryParse(Code, out EntityCode);
                var Query = CompanyDatabase.Entities.Where(e => e.Code == EntityCode);
                if (!string.IsNullOrEmpty(CustomQuery))
                    Query = Query.Where(CustomQuery);

                if (Query.Any())
                {
                    lblName.Text = Query.First().Name;
                    return true;
                }
                else
                    return false;
            }
            else
                return true;
        }

        /// <summary>
        /// Returns the empty string for an unknown ID; otherwise uses the same logic as the
        /// overloads below.
        /// </summary>
        public string GetEntityEmailAddressesForReceivingIssuedDocuments(int entityID)
        {
            DorneTia.Entity Entity = CompanyDatabase.Entities.Where(e => e.ID == entityID).SingleOrDefault();
            if (Entity != null)
                return GetEntityEmailAddressesForReceivingIssuedDocuments(Entity);
            else
                return "";
        }

        public string GetEntityEmailAddressesForReceivingIssuedDocuments(DorneTia.Entity Entity)
        {
            string emails;
            GetEntityEmailAddressesForReceivingIssuedDocuments(Entity, out emails);
            return emails;
        }

        public void GetEntityEmailAddressesForReceivingIssuedDocuments(DorneTia.Entity Entity, out string emails)
        {
            emails = "";
            List<string> listEmails;
            GetEntityEmailAddressesForReceivingIssuedDocuments(Entity, out listEmails);
            if (listEmails.Any())
            {
                emails = string.Join(",", listEmails);
            }
        }

        /// <summary>
        /// Collects the entity's own address when it opts in, then the addresses of contacts marked
        /// to receive documents. A null entity gives an empty list.
        /// </summary>
        public void GetEntityEmailAddressesForReceivingIssuedDocuments(DorneTia.Entity Entity, out List<string> listEmails)
        {
            List<string> emails = new List<string>();

            if (Entity != null)
            {
                //ENTIDADE PRINCIPAL

                //só ira buscar o email da entidade principal se a flag 'Enviar por Email' estiver ativa e se tiver preenchido um email
                if (Entity.SendDocumentsByEmail && !string.IsNullOrEmpty(Entity.Email))
                {
                    // The stored address goes through GenericDecryptWithKey before being
                    // lower-cased.
                    emails.Add(Encryption.GenericDecryptWithKey(Entity.Email).ToLower());
                }

                //CONTACTOS DA ENTIDADE                
                //Contactos das entidades de emitem documentos que tem a flag a TRUE
                foreach (string ecsEmail in CompanyDatabase.EntityContacts.Where(ec => ec.EntityID == Entity.ID && ec.ReceiveDocumentsByEmail == true).Select(ec => ec.Email))
                {
                    // A contact whose address decrypts to null or empty is skipped.
                    if (!string.IsNullOrEmpty(Encryption.GenericDecryptWithKey(ecsEmail)))
                        emails.Add(Encryption.GenericDecryptWithKey(ecsEmail).ToLower());
                }
            }
            // Distinct runs on the lower-cased values, so addresses that differ only in case
            // appear once.
            listEmails = emails.Distinct().ToList();
        }

        /// <summary>
        /// Reads one entity through the procGetEntity stored procedure, whose values come back
        /// through the ref arguments.
        /// </summary>
        public DorneTia.Entity GetEntityInfo(int EntityID)
        {
            int? EntityCode = default(int?);
            string Name = null;
            bool? IsActive = default(bool?);
            byte? EntityType = default(byte?);
            string TaxPayerID = null;
            string Address = null;
            string ZipCode = null;
            string Location = null;
            int? CountryID = default(int?);
            float? DiscountPercentage1 = default(float?);
            float? DiscountPercentage2 = default(float?);
            byte? DiscountLevel = default(byte?);
            int? TaxExemptionReasonID = default(int?);
            bool? CanAffectRetemptionAtSource = default(bool?);
            bool? SendDocumentsByEmail = default(bool?);
            byte? ElectronicDocumentsType = default(byte?);
            int? AreaID = default(int?);
            // A positive return value is taken to mean the entity was found.
            if (CompanyDatabase.procGetEntity(EntityID, ref EntityCode, ref Name, ref IsActive, ref EntityType, ref TaxPayerID, ref Address, ref ZipCode, ref Location, ref CountryID, ref DiscountPercentage1, ref DiscountPercentage2, ref DiscountLevel, ref TaxExemptionReasonID, ref CanAffectRetemptionAtSource, ref SendDocumentsByEmail, ref ElectronicDocumentsType, ref AreaID) > 0)
            {
                // Builds a detached Entity holding only these fields; the others keep their
                // defaults. Each .Value throws if the procedure left that value null, while the
                // tax exemption reason, electronic documents type and area stay nullable.
                return new DorneTia.Entity()
                {
                    ID = EntityID,
                    Code = EntityCode.Value,
                    Name = Name,
                    IsActive = IsActive.Value,
                    EntityType = EntityType.Value,
                    TaxPayerID = TaxPayerID,
                    Address = Encryption.GenericDecryptWithKey(Address),
                    ZipCode = Encryption.GenericDecryptWithKey(ZipCode),
                    Location = Encryption.GenericDecryptWithKey(Location),
                    CountryID = CountryID.Value,
                    DiscountPercentage1 = DiscountPercentage1.Value,
                    DiscountPercentage2 = DiscountPercentage2.Value,
                    DiscountLevel = DiscountLevel.Value,
                    TaxExemptionReasonID = TaxExemptionReasonID,
                    CanAffectRetemptionAtSource = CanAffectRetemptionAtSource.Value,
                    SendDocumentsByEmail = SendDocumentsByEmail.Value,
                    ElectronicDocumentsType = ElectronicDocumentsType,
                    AreaID = AreaID
                };
            }
            // Zero or a negative return value from the procedure gives null.
            return null;
        }

        /// <summary>
        /// Customer and Other documents accept Customer, CustomerAndSupplier or Other entities.
        /// Supplier documents accept Supplier or CustomerAndSupplier. Any other document entity
        /// type accepts none.
        /// </summary>
        public bool IsEntityTypeValidForDocument(eEntityType entityType, DorneTia.DocumentHeader documentHeader)
        {
            switch ((eEntityType)documentHeader.EntityType)
            {
                case eEntityType.Customer:
                case eEntityType.Other:
                    switch (entityType)
                    {
                        case eEntityType.Customer:
                        case eEntityType.CustomerAndSupplier:
                            return true;
                    }
                    // Reached only for Customer or Other documents when the entity is neither
                    // Customer nor CustomerAndSupplier.
                    return entityType == eEntityType.Other;
                case eEntityType.Supplier:
                    return entityType == eEntityType.Supplier || entityType == eEntityType.CustomerAndSupplier;
            }
            return false;
        }
    }
}
