/*
 * Handles the tax and fee rules for documents. It turns stored tax rows on document details into
 * editable trees of taxes-on-tax, looks up and validates tax rates, and fills rate drop-downs. It
 * also decides whether a detail is exempt or carries a reverted tax, and builds tax summaries and
 * SAF-T style detail lists. Every query, stored-procedure call and save goes through the single
 * data context given to the constructor, and the BFCalculation, BFCurrency and BFArticle helpers
 * are created on that same context. Taxes form trees, either through ParentDocumentDetailTaxFeeID
 * on stored rows or through configured TaxesOnFees rates, so most methods walk them depth-first by
 * recursion. Rates that have no stored row travel as pipe-separated strings, built and parsed by
 * the Unbound methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using DorneTia;

namespace Web.BusinessFunctions
{
    public class BFTax
    {
        /// <summary>
        /// Data context used for every lookup, stored-procedure call and SubmitChanges in this
        /// class, and passed on to the helper objects it creates.
        /// </summary>
        private DorneTiaDataContext CompanyDatabase;
        /// <summary>
        /// Stays null when the constructor receives none. Both GetDocumentTaxesSummary overloads
        /// read LocalCurrencyID and QuantityNumberOfDecimals from it, so callers of those methods
        /// must supply it.
        /// </summary>
        private GeneralConfiguration generalConfiguration;

        public BFTax(DorneTiaDataContext CompanyDatabase, GeneralConfiguration generalConfiguration = null)
        {
            this.CompanyDatabase = CompanyDatabase;
            if (generalConfiguration != null)
            {
                this.generalConfiguration = generalConfiguration;
            }
        }

        /// <summary>
        /// Converts each row independently, in input order, through the single-row converter. Each
        /// element comes back with its own subtree of taxes-on-tax loaded from the database. An
        /// empty input gives an empty list.
        /// </summary>
        public List<MTransactions.cEditingDocumentDetailTax> GetEditingDocumentDetailTaxesFromDocumentDetailTaxFees(List<DocumentDetailTaxFee> documentDetailTaxFees)
        {
            List<MTransactions.cEditingDocumentDetailTax> listEditingDocumentDetailTax = new List<MTransactions.cEditingDocumentDetailTax>();
            foreach (DocumentDetailTaxFee documentDetailTaxFee in documentDetailTaxFees)
            {
                listEditingDocumentDetailTax.Add(GetEditingDocumentDetailTaxFromDocumentDetailTaxFee(documentDetailTaxFee));
            }
            return listEditingDocumentDetailTax;
        }

        public MTransactions.cEditingDocumentDetailTax GetEditingDocumentDetailTaxFromDocumentDetailTaxFee(DocumentDetailTaxFee documentDetailTaxFee)
        {
            // Copies the stored values and casts the byte columns Type and CalculationType to
            // their enums. The EDI code type stays null when its column is null.
            MTransactions.cEditingDocumentDetailTax editingDocumentDetailTax = new MTransactions.cEditingDocumentDetailTax()
            {
                TaxFeeID = documentDetailTaxFee.TaxFeeID,
                Type = (eTaxFeeType)documentDetailTaxFee.Type,
                TaxablePercentageOfPrice = documentDetailTaxFee.TaxablePercentageOfPrice,
                ApplyOrder = documentDetailTaxFee.ApplyOrder,
                IncludePreviousTaxesFees = documentDetailTaxFee.IncludePreviousTaxesFees,
                Percentage = documentDetailTaxFee.Percentage,
                FixedAmount = documentDetailTaxFee.FixedAmount,
                SAFTDesignationID = documentDetailTaxFee.SAFTDesignationID,
                SAFTLocation = documentDetailTaxFee.SAFTLocation,
                CalculationType = (eTaxFeeRateCalculationType)documentDetailTaxFee.CalculationType,
                Designation = documentDetailTaxFee.Designation,
                UnitDesignation = documentDetailTaxFee.UnitDesignation,
                TaxFeeRateEDICodeType = documentDetailTaxFee.EDICodeType.HasValue ? (eTaxFeeRateEDICodeType?)documentDetailTaxFee.EDICodeType : null
            };

            // Children are the rows whose ParentDocumentDetailTaxFeeID equals this row's ID.
            // Converting each one by recursion yields the whole subtree below the row, at the cost
            // of one database query per node.
            IQueryable<DocumentDetailTaxFee> documentDetailTaxFees = CompanyDatabase.DocumentDetailTaxFees.Where(ddt => ddt.ParentDocumentDetailTaxFeeID == documentDetailTaxFee.ID);
            if (documentDetailTaxFees.Any())
            {
                foreach (DocumentDetailTaxFee ddt in documentDetailTaxFees)
                {
                    editingDocumentDetailTax.TaxesOnTax.Add(GetEditingDocumentDetailTaxFromDocumentDetailTaxFee(ddt));
                }
            }

            return editingDocumentDetailTax;
        }

        public TaxFee GetTaxFeeFromCode(string Code)
        {
            // Matches Code exactly. Any followed by First runs the query twice, and the method
            // returns null when no tax fee has the code.
            IQueryable<TaxFee> taxFees = CompanyDatabase.TaxFees.Where(tf => tf.Code == Code);
            if (taxFees.Any())
            {
                return taxFees.First();
            }
            return null;
        }

        /// <summary>
        /// Finds a stored rate of the given tax by its value. FixedAmount taxes match on
        /// FixedAmount, and every other type matches on Percentage with exact float equality, so a
        /// requested 23 does not match a stored 22.999. TaxFee must not be null, and the result is
        /// null when nothing matches.
        /// </summary>
        public TaxFeeRate GetTaxFeeRateFromValue(TaxFee TaxFee, decimal FixedAmount, float Percentage)
        {
            if (TaxFee.Type == (byte)eTaxFeeType.FixedAmount)
            {
                IQueryable<TaxFeeRate> taxFeeRates = CompanyDatabase.TaxFeeRates.Where(tfr => tfr.TaxFeeID == TaxFee.ID && tfr.FixedAmount == FixedAmount);
                if (taxFeeRates.Any())
                {
                    return taxFeeRates.First();
                }
            }
            else
            {
                IQueryable<TaxFeeRate> taxFeeRates = CompanyDatabase.TaxFeeRates.Where(tfr => tfr.TaxFeeID == TaxFee.ID && tfr.Percentage == Percentage);
                if (taxFeeRates.Any())
                {
                    return taxFeeRates.First();
                }
            }
            return null;
        }

        /// <summary>
        /// Single-day form: a rate is active on a day when that day falls inside its optional
        /// bounds.
        /// </summary>
        public bool IsActive(DateTime CurrentDate, TaxFeeRate taxFeeRate)
        {
            return IsActive(CurrentDate, CurrentDate, taxFeeRate);
        }

        public bool IsActive(DateTime StartDate, DateTime EndDate, TaxFeeRate taxFeeRate)
        {
            return this.IsActive(StartDate, EndDate, taxFeeRate.DateBegin, taxFeeRate.DateEnd);
        }

        /// <summary>
        /// Treats a null bound as open and tests overlap with the inclusive range StartDate to
        /// EndDate. The rate is inactive only if it starts after EndDate or ends before StartDate.
        /// Example in days: a rate from day 10 with no end, tested against day 1 to day 5, gives 10
        /// &gt; 5 and so false. The same rate tested against day 5 to day 12 gives true. Bounds
        /// equal to the range ends count as active.
        /// </summary>
        public bool IsActive(DateTime StartDate, DateTime EndDate, DateTime? taxFeeRateDateBegin, DateTime? taxFeeRateDateEnd)
        {
            bool active = true;
            if (active && taxFeeRateDateBegin.HasValue && taxFeeRateDateBegin > EndDate)
            {
                active = false;
            }
            if (active && taxFeeRateDateEnd.HasValue && taxFeeRateDateEnd < StartDate)
            {
                active = false;
            }
            return active;
        }

        public void FillTaxFeeRatesForTaxFee(ref System.Web.UI.WebControls.DropDownList ddlTaxFeeRates, TaxFee taxFee, DateTime Date, eEntityType EntityType, Currency LocalCurrency, Currency DocumentCurrency, int? SelectID, float? SelectPercentage, decimal? SelectAmount, byte? SAFTDesignationID, byte? SAFTLocation, eTaxFeeRateEDICodeType? EDICodeType = null)
        {
            // Splits the optional TaxFee into its ID and type. With a null tax fee, the other
            // overload only clears the list.
            this.FillTaxFeeRatesForTaxFee(ref ddlTaxFeeRates, (taxFee == null) ? (int?)null : taxFee.ID, ((taxFee == null) ? (eTaxFeeType?)null : (eTaxFeeType?)taxFee.Type), Date, EntityType, LocalCurrency, DocumentCurrency, SelectID, SelectPercentage, SelectAmount, SAFTDesignationID, SAFTLocation, EDICodeType);
        }

        /// <summary>
        /// Rebuilds the drop-down for one tax fee. Each item's value is a rate ID, or an encoded
        /// string for a value that has no stored rate. Rates are listed by percentage and then by
        /// fixed amount. Rates inactive on Date are skipped unless their ID is SelectID; such a
        /// rate is kept and its text starts with '*'. Types other than Percentage and FixedAmount
        /// add no rate items, and a null taxFeeID leaves the list empty.
        /// </summary>
        public void FillTaxFeeRatesForTaxFee(ref System.Web.UI.WebControls.DropDownList ddlTaxFeeRates, int? taxFeeID, eTaxFeeType? taxFeeType, DateTime Date, eEntityType EntityType, Currency LocalCurrency, Currency DocumentCurrency, int? SelectID, float? SelectPercentage, decimal? SelectAmount, byte? SAFTDesignationID, byte? SAFTLocation, eTaxFeeRateEDICodeType? EDICodeType)
        {
            BFCalculation bFCalculation = new BFCalculation(CompanyDatabase, generalConfiguration);

            // Index of the item to select. It stays -1 when nothing matches, and the control's
            // selection is then left as it is.
            int SelectedIndex = -1;

            ddlTaxFeeRates.Items.Clear();

            if (taxFeeID != null)
            {
                foreach (TaxFeeRate taxFeeRate in CompanyDatabase.TaxFeeRates.Where(tfr => tfr.TaxFeeID == taxFeeID).OrderBy(tfr => tfr.Percentage).ThenBy(tfr => tfr.FixedAmount))
                {
                    bool Active = this.IsActive(Date, taxFeeRate);
                    // The SelectID exception keeps a detail's already chosen rate visible after
                    // that rate has expired.
                    if (Active || (SelectID != null && taxFeeRate.ID == SelectID))
                    {
                        if (taxFeeType == eTaxFeeType.Percentage)
                        {
                            ddlTaxFeeRates.Items.Add(new System.Web.UI.WebControls.ListItem(string.Format("{0}{1}%", Active ? "" : "*", taxFeeRate.Percentage.ToString(Global.GetPercentageStringFormat())), taxFeeRate.ID.ToString()));

                            // A SelectID match always takes the index, even over an earlier value
                            // match. A percentage match counts only while nothing is selected yet,
                            // so the first equal rate wins. Example: for rates 6, 13 and 23 with
                            // SelectPercentage 13 and no SelectID, the index becomes 1.
                            if ((SelectID != null && taxFeeRate.ID == SelectID) || (SelectPercentage != null && SelectedIndex < 0 && taxFeeRate.Percentage == SelectPercentage))
                            {
                                SelectedIndex = ddlTaxFeeRates.Items.Count - 1;
                            }
                        }
                        else if (taxFeeType == eTaxFeeType.FixedAmount)
                        {
                            // Stored fixed amounts are in local currency. The displayed amount is
                            // converted to the document currency with article rounding, at sale
                            // prices for customers and purchase prices for every other entity
                            // type. SelectAmount is compared against this converted value, not the
                            // stored one.
                            decimal Amount = 0;

                            if (EntityType == eEntityType.Customer)
                            {
                                Amount = bFCalculation.ConvertCurrency(LocalCurrency, taxFeeRate.FixedAmount, DocumentCurrency, eCurrencyRoundType.Article, eCurrencyPriceType.Sale);
                            }
                            else
                            {
                                Amount = bFCalculation.ConvertCurrency(LocalCurrency, taxFeeRate.FixedAmount, DocumentCurrency, eCurrencyRoundType.Article, eCurrencyPriceType.Purchase);
                            }

                            // DocumentCurrency must be non-null here, because its ArticleDecimals
                            // sets the displayed decimals.
                            ddlTaxFeeRates.Items.Add(new System.Web.UI.WebControls.ListItem(string.Format("{0}{1}", Active ? "" : "*", Amount.ToString(Global.GetValueStringFormat(DocumentCurrency.ArticleDecimals))), taxFeeRate.ID.ToString()));

                            if ((SelectID != null && taxFeeRate.ID == SelectID) || (SelectAmount != null && SelectedIndex < 0 && Amount == SelectAmount))
                            {
                                SelectedIndex = ddlTaxFeeRates.Items.Count - 1;
                            }
                        }
                    }
                }
                // Reached when no stored rate matched the requested value. That value is added as
                // an unbound item whose text starts with '*' and whose value is the pipe-encoded
                // string, and it is selected. Example: rates 6, 13 and 23 with SelectPercentage 18
                // append a formatted '*18%' at index 3. SAFTDesignationID must have a value, since
                // its byte cast throws on null.
                if (SelectedIndex < 0 && ((taxFeeType == eTaxFeeType.Percentage && SelectPercentage != null) || (taxFeeType == eTaxFeeType.FixedAmount && SelectAmount != null)))
                {
                    if (taxFeeType == eTaxFeeType.Percentage)
                    {
                        ddlTaxFeeRates.Items.Add(new System.Web.UI.WebControls.ListItem(this.GetUnboundTaxFeeRateDesignation((float)SelectPercentage), this.GetUnboundTaxFeeRateEncodedValue(SelectID, (float)SelectPercentage, (byte)SAFTDesignationID, SAFTLocation, EDICodeType)));
                    }
                    else if (taxFeeType == eTaxFeeType.FixedAmount)
                    {
                        ddlTaxFeeRates.Items.Add(new System.Web.UI.WebControls.ListItem(this.GetUnboundTaxFeeRateDesignation((decimal)SelectAmount, DocumentCurrency.ArticleDecimals), this.GetUnboundTaxFeeRateEncodedValue(SelectID, (decimal)SelectAmount, (byte)SAFTDesignationID, SAFTLocation, EDICodeType)));
                    }
                    SelectedIndex = ddlTaxFeeRates.Items.Count - 1;
                }
                // Set only when something matched or was appended, so an empty list never receives
                // an index.
                if (SelectedIndex >= 0)
                {
                    ddlTaxFeeRates.SelectedIndex = SelectedIndex;
                }
            }
        }

        /// <summary>
        /// Builds the configured taxes-on-tax beneath a tax fee. The TaxesOnFees rows for
        /// ParentTaxFeeID supply rate IDs, and each rate is loaded through
        /// GetEditingDocumentDetailTax. Rates not found, or inactive on availableDate, are skipped.
        /// When availableDate is null, every found rate is kept.
        /// </summary>
        public void LoadTaxesOnTax(ref List<MTransactions.cEditingDocumentDetailTax> TaxesOnTax, int ParentTaxFeeID, DateTime? availableDate = null)
        {
            BFTax bFTax = new BFTax(CompanyDatabase, generalConfiguration);

            foreach (int taxFeeRateID in CompanyDatabase.TaxesOnFees.Where(tof => tof.TaxFeeID == ParentTaxFeeID).Select(tof => tof.TaxFeeRateID))
            {
                MTransactions.cEditingDocumentDetailTax editingDocumentDetailTax = bFTax.GetEditingDocumentDetailTax(taxFeeRateID);
                if (editingDocumentDetailTax != null && (availableDate == null || bFTax.IsActive(availableDate.Value, availableDate.Value, editingDocumentDetailTax.DateBegin, editingDocumentDetailTax.DateEnd)))
                {
                    // Fills the child's own subtree, keyed by the child's TaxFeeID, before adding
                    // the child. The list therefore only ever receives finished nodes, built
                    // depth-first.
                    this.LoadTaxesOnTax(ref editingDocumentDetailTax.TaxesOnTax, editingDocumentDetailTax.TaxFeeID, availableDate);
                    TaxesOnTax.Add(editingDocumentDetailTax);
                }
            }
        }

        /// <summary>
        /// Drop-down text for a percentage that has no stored rate: '*' followed by the percentage,
        /// formatted like the listed rates.
        /// </summary>
        public string GetUnboundTaxFeeRateDesignation(float Percentage)
        {
            return string.Format("{0}{1}%", "*", ((float)Percentage).ToString(Global.GetPercentageStringFormat()));
        }

        /// <summary>
        /// Packs an unbound rate into five pipe-separated fields: the ID (0 when null), the value,
        /// the SAFT designation, the SAFT location (0 when null) and the EDI type byte (0 when
        /// null). Example: a null ID, 23, 1, null and null give "0|23|1|0|0". The value is written
        /// with the current culture and read back with the current culture, so writing and reading
        /// must run under the same culture.
        /// </summary>
        public string GetUnboundTaxFeeRateEncodedValue(int? ID, float Percentage, byte SAFTDesignationID, byte? SAFTLocation, eTaxFeeRateEDICodeType? EDICodeType)
        {
            return string.Format("{0}{1}{2}{3}{4}{5}{6}{7}{8}", ID == null ? 0 : ID, '|', Percentage, '|', SAFTDesignationID, '|', SAFTLocation.GetValueOrDefault(), '|', (byte)EDICodeType.GetValueOrDefault());
        }

        /// <summary>
        /// Fixed-amount text: '*' followed by the amount with Decimals decimal places.
        /// </summary>
        public string GetUnboundTaxFeeRateDesignation(decimal Amount, byte Decimals)
        {
            return string.Format("{0}{1}", "*", Amount.ToString(Global.GetValueStringFormat(Decimals)));
        }

        /// <summary>
        /// Uses the same five-field layout as the percentage form, with the amount in the second
        /// field.
        /// </summary>
        public string GetUnboundTaxFeeRateEncodedValue(int? ID, decimal Amount, byte SAFTDesignationID, byte? SAFTLocation, eTaxFeeRateEDICodeType? EDICodeType)
        {
            return string.Format("{0}{1}{2}{3}{4}{5}{6}{7}{8}", ID == null ? 0 : ID, '|', Amount, '|', SAFTDesignationID, '|', SAFTLocation.GetValueOrDefault(), '|', (byte)EDICodeType.GetValueOrDefault());
        }

        public bool HasUnboundedTaxFeeRate(string Value)
        {
            // Stored rate values are plain integer IDs and never contain '|', so any '|' marks an
            // encoded unbound value. Value must not be null.
            return (Value.IndexOf('|') >= 0);
        }

        public int GetUnboundTaxFeeRateID(string EncodedValue)
        {
            // Each reader splits on '|' and uses the parts only when there are exactly five;
            // otherwise it returns 0, or NotDefined for the EDI type. For "0|23|1|0|0" this reader
            // returns 0.
            string[] sValues = EncodedValue.Split('|');
            if (sValues.Length == 5)
            {
                return Convert.ToInt32(sValues[0]);
            }
            return 0;
        }

        public byte GetUnboundTaxFeeRateSAFTDesignationID(string EncodedValue)
        {
            string[] sValues = EncodedValue.Split('|');
            if (sValues.Length == 5)
            {
                // Reads the third field, the SAFT designation; for "0|23|1|0|0" that is 1.
                return Convert.ToByte(sValues[2]);
            }
            return 0;
        }

        public byte GetUnboundTaxFeeRateSAFTLocation(string EncodedValue)
        {
            string[] sValues = EncodedValue.Split('|');
            if (sValues.Length == 5)
            {
                // Reads the fourth field, the SAFT location.
                return Convert.ToByte(sValues[3]);
            }
            return 0;
        }

        public float GetUnboundTaxFeeRatePercentage(string EncodedValue)
        {
            string[] sValues = EncodedValue.Split('|');
            if (sValues.Length == 5)
            {
                // Reads the second field, parsed as a double and narrowed to float. For
                // fixed-amount values the same field holds an amount, which the decimal reader
                // below parses instead.
                return (float)Convert.ToDouble(sValues[1]);
            }
            return 0;
        }

        public decimal GetUnboundTaxFeeRateAmount(string EncodedValue)
        {
            string[] sValues = EncodedValue.Split('|');
            if (sValues.Length == 5)
            {
                // Parses the second field as a decimal, for values built by the fixed-amount
                // encoder.
                return Convert.ToDecimal(sValues[1]);
            }
            return decimal.Zero;
        }

        public eTaxFeeRateEDICodeType GetUnboundTaxFeeRateEDICodeType(string EncodedValue)
        {
            string[] sValues = EncodedValue.Split('|');
            if (sValues.Length == 5)
            {
                // Casts the fifth field's byte back to the enum.
                return (eTaxFeeRateEDICodeType)Convert.ToByte(sValues[4]);
            }
            return eTaxFeeRateEDICodeType.NotDefined;
        }

        public bool RequiresTaxExemptionReason(DocumentHeader DocumentHeader, MTransactions.cEditingDocumentDetail EditingDocumentDetail)
        {
            // A detail needs an exemption reason when it counts as exempt, or when any of its
            // taxes, at any depth, is reverted in the document header.
            return (this.HasTaxExemption(DocumentHeader, EditingDocumentDetail) || this.GetTaxReverted(DocumentHeader, EditingDocumentDetail) != null);
        }

        public bool RequiresTaxExemptionReason(DocumentHeader DocumentHeader, DocumentDetail DocumentDetail, bool CanAffectTaxReversion)
        {
            // Stored-detail form. The caller supplies whether the detail's article can affect tax
            // reversion.
            return (this.HasTaxExemption(DocumentHeader, DocumentDetail) || this.GetTaxReverted(DocumentHeader, DocumentDetail, CanAffectTaxReversion) != null);
        }

        public bool RequiresTaxExemptionReason(DocumentHeader DocumentHeader, List<DocumentDetailTaxFee> DocumentDetailTaxFees, bool CanAffectTaxReversion)
        {
            // Same test, applied to a list of stored tax rows that the caller has already
            // gathered.
            return (this.HasTaxExemption(DocumentHeader, DocumentDetailTaxFees) || this.GetTaxReverted(DocumentHeader, DocumentDetailTaxFees, CanAffectTaxReversion) != null);
        }

        #region Tax Revert

        public TaxFee GetTaxReverted(DocumentHeader DocumentHeader, MTransactions.cEditingDocumentDetail EditingDocumentDetail)
        {
            // Descriptive details, and details whose article cannot affect tax reversion, never
            // report a reverted tax.
            if (EditingDocumentDetail.IsDescriptive || !EditingDocumentDetail.Article.CanAffectTaxReversion)
            {
                return null;
            }
            return this.GetTaxReverted(DocumentHeader, EditingDocumentDetail.DocumentDetailTaxFees);
        }

        /// <summary>
        /// Depth-first search over the in-memory tree. It returns the TaxFee of the first node
        /// whose TaxFeeID appears in the header's reversions, checking each node before its
        /// taxes-on-tax and before the next sibling. It returns null when nothing matches or the
        /// list is empty.
        /// </summary>
        private TaxFee GetTaxReverted(DocumentHeader DocumentHeader, List<MTransactions.cEditingDocumentDetailTax> DocumentDetailTaxFees)
        {
            if (DocumentDetailTaxFees.Any())
            {
                foreach (MTransactions.cEditingDocumentDetailTax editingDocumentDetailTax in DocumentDetailTaxFees)
                {
                    if (this.IsTaxRevertedInDocument(DocumentHeader, editingDocumentDetailTax.TaxFeeID))
                    {
                        // SingleOrDefault yields null if the tax fee row is absent, and the search
                        // then stops with null rather than trying the remaining siblings.
                        return CompanyDatabase.TaxFees.Where(tf => tf.ID == editingDocumentDetailTax.TaxFeeID).SingleOrDefault();
                    }
                    else if (editingDocumentDetailTax.TaxesOnTax.Any())
                    {
                        TaxFee taxFee = GetTaxReverted(DocumentHeader, editingDocumentDetailTax.TaxesOnTax);
                        if (taxFee != null)
                        {
                            return taxFee;
                        }
                    }
                }
            }

            return null;
        }

        public TaxFee GetTaxReverted(DocumentHeader DocumentHeader, DocumentDetail DocumentDetail, bool CanAffectTaxReversion)
        {
            // Unsaved details (ID 0), descriptive details and details whose article cannot affect
            // reversion all return null at once.
            if (DocumentDetail.IsDescriptive || DocumentDetail.ID == 0 || !CanAffectTaxReversion)
            {
                return null;
            }

            List<DocumentDetailTaxFee> documentDetailTaxFees = null;
            // Uses the entity set when it already holds loaded or assigned rows; otherwise it
            // queries the detail's rows by DocumentDetailID.
            if (DocumentDetail.DocumentDetailTaxFees.HasLoadedOrAssignedValues)
            {
                documentDetailTaxFees = DocumentDetail.DocumentDetailTaxFees.ToList();
            }
            else
            {
                documentDetailTaxFees = CompanyDatabase.DocumentDetailTaxFees.Where(ddtf => ddtf.DocumentDetailID == DocumentDetail.ID).ToList();
            }

            return GetTaxReverted(DocumentHeader, documentDetailTaxFees, CanAffectTaxReversion);
        }

        /// <summary>
        /// The same depth-first search over stored rows, reading each row's children from the
        /// database. A false CanAffectTaxReversion or an empty list returns null.
        /// </summary>
        public TaxFee GetTaxReverted(DocumentHeader DocumentHeader, List<DocumentDetailTaxFee> DocumentDetailTaxFees, bool CanAffectTaxReversion)
        {
            if (CanAffectTaxReversion && DocumentDetailTaxFees.Any())
            {
                foreach (DocumentDetailTaxFee documentDetailTax in DocumentDetailTaxFees)
                {
                    if (this.IsTaxRevertedInDocument(DocumentHeader, documentDetailTax.TaxFeeID))
                    {
                        // Prefers the row's loaded TaxFee reference. Otherwise it falls back to
                        // Single, which throws if the tax fee row is missing.
                        return (documentDetailTax.TaxFee != null ? documentDetailTax.TaxFee : CompanyDatabase.TaxFees.Single(tf => tf.ID == documentDetailTax.TaxFeeID));
                    }
                    else
                    {
                        IQueryable<DocumentDetailTaxFee> documentDetailTaxOnTaxs = CompanyDatabase.DocumentDetailTaxFees.Where(ddtf => ddtf.ParentDocumentDetailTaxFeeID == documentDetailTax.ID);
                        if (documentDetailTaxOnTaxs.Any())
                        {
                            TaxFee taxFee = GetTaxReverted(DocumentHeader, documentDetailTaxOnTaxs.ToList(), CanAffectTaxReversion);
                            if (taxFee != null)
                            {
                                return taxFee;
                            }
                        }
                    }
                }
            }

            return null;
        }

        private bool IsTaxRevertedInDocument(DocumentHeader DocumentHeader, int TaxFeeID)
        {
            // Matches TaxFeeID against the header's reversion entries.
            return DocumentHeader.DocumentHeaderTaxFeeReversions.Where(dhtfe => dhtfe.TaxFeeID == TaxFeeID).Any();
        }

        #endregion

        #region Tax Exemption

        public bool HasTaxExemption(DocumentHeader DocumentHeader, MTransactions.cEditingDocumentDetail EditingDocumentDetail)
        {
            // Descriptive details are never exempt; other details are judged through their tax
            // tree.
            if (EditingDocumentDetail.IsDescriptive)
            {
                return false;
            }

            return this.HasTaxExemption(DocumentHeader, EditingDocumentDetail.DocumentDetailTaxFees);
        }

        /// <summary>
        /// Exemption rule over the in-memory tree. A level is exempt when its list is empty, or
        /// when any node, at any depth, is listed in the header's exemptions or has a zero value
        /// for its type. Example: [VAT 0%] is exempt, while [VAT 23%] with no exemption entry is
        /// not.
        /// </summary>
        private bool HasTaxExemption(DocumentHeader DocumentHeader, List<MTransactions.cEditingDocumentDetailTax> DocumentDetailTaxFees)
        {
            bool hasTaxExemption = false;

            if (DocumentDetailTaxFees.Any())
            {
                hasTaxExemption = false;
                foreach (MTransactions.cEditingDocumentDetailTax editingDocumentDetailTax in DocumentDetailTaxFees)
                {
                    if (this.IsTaxExemptedInDocument(DocumentHeader, editingDocumentDetailTax.TaxFeeID))
                    {
                        hasTaxExemption = true;
                        break;
                    }
                    else if (editingDocumentDetailTax.Type == eTaxFeeType.Percentage && editingDocumentDetailTax.Percentage == 0 || editingDocumentDetailTax.Type == eTaxFeeType.FixedAmount && editingDocumentDetailTax.FixedAmount == 0)
                    {
                        // && binds before ||, so this branch covers a Percentage tax at 0 or a
                        // FixedAmount tax at 0. Other types never count as zero-valued.
                        hasTaxExemption = true;
                        break;
                    }
                    else if (editingDocumentDetailTax.TaxesOnTax.Any() && this.HasTaxExemption(DocumentHeader, editingDocumentDetailTax.TaxesOnTax))
                    {
                        // The recursive call runs only when children exist, so a node without
                        // taxes-on-tax is not made exempt by the empty-list rule.
                        hasTaxExemption = true;
                        break;
                    }
                }
            }
            else
            {
                hasTaxExemption = true;
            }

            return hasTaxExemption;
        }

        private bool IsTaxExemptedInDocument(DocumentHeader DocumentHeader, int TaxFeeID)
        {
            // Matches TaxFeeID against the header's exemption entries.
            return DocumentHeader.DocumentHeaderTaxFeeExemptions.Where(dhtfe => dhtfe.TaxFeeID == TaxFeeID).Any();
        }

        /// <summary>
        /// Chooses its rows the same way as GetTaxReverted: the entity set when it holds values,
        /// otherwise a query. Unlike that overload, it does not stop early for an unsaved detail.
        /// </summary>
        public bool HasTaxExemption(DocumentHeader DocumentHeader, DocumentDetail DocumentDetail)
        {
            if (DocumentDetail.IsDescriptive)
            {
                return false;
            }

            List<DocumentDetailTaxFee> documentDetailTaxFees = null;
            if (DocumentDetail.DocumentDetailTaxFees.HasLoadedOrAssignedValues)
            {
                documentDetailTaxFees = DocumentDetail.DocumentDetailTaxFees.ToList();
            }
            else
            {
                documentDetailTaxFees = CompanyDatabase.DocumentDetailTaxFees.Where(ddtf => ddtf.DocumentDetailID == DocumentDetail.ID).ToList();
            }

            return this.HasTaxExemption(DocumentHeader, documentDetailTaxFees);
        }

        /// <summary>
        /// Stored-row version of the exemption rule. It reads each row's children by
        /// ParentDocumentDetailTaxFeeID, and casts the enums to byte to match the Type column.
        /// </summary>
        private bool HasTaxExemption(DocumentHeader DocumentHeader, List<DocumentDetailTaxFee> DocumentDetailTaxFees)
        {
            bool hasTaxExemption = false;

            if (DocumentDetailTaxFees.Any())
            {
                hasTaxExemption = false;
                foreach (DocumentDetailTaxFee documentDetailTax in DocumentDetailTaxFees)
                {
                    if (this.IsTaxExemptedInDocument(DocumentHeader, documentDetailTax.TaxFeeID))
                    {
                        hasTaxExemption = true;
                        break;
                    }
                    else if (documentDetailTax.Type == (byte)eTaxFeeType.Percentage && documentDetailTax.Percentage == 0 || documentDetailTax.Type == (byte)eTaxFeeType.FixedAmount && documentDetailTax.FixedAmount == 0)
                    {
                        // Same operator precedence as the in-memory version: zero percentage on a
                        // Percentage row, or zero amount on a FixedAmount row.
                        hasTaxExemption = true;
                        break;
                    }
                    else
                    {
                        // Children are queried only for rows that are neither listed as exempt nor
                        // zero-valued.
                        IQueryable<DocumentDetailTaxFee> documentDetailTaxOnTaxs = CompanyDatabase.DocumentDetailTaxFees.Where(ddtf => ddtf.ParentDocumentDetailTaxFeeID == documentDetailTax.ID);
                        if (documentDetailTaxOnTaxs.Any() && this.HasTaxExemption(DocumentHeader, documentDetailTaxOnTaxs.ToList()))
                        {
                            hasTaxExemption = true;
                            break;
                        }
                    }
                }
            }
            else
            {
                hasTaxExemption = true;
            }

            return hasTaxExemption;
        }

        /// <summary>
        /// Handling and shipping taxes count as exempt when there are none, or when any has a zero
        /// value for its type. The header's exemption entries are not consulted here.
        /// </summary>
        public bool HasTaxExemption(System.Data.Linq.EntitySet<DocumentHeaderHandlingShippingTaxFee> DocumentHeaderHandlingShippingTaxFees)
        {
            bool hasTaxExemption = false;

            if (DocumentHeaderHandlingShippingTaxFees.Any())
            {
                hasTaxExemption = false;
                foreach (DocumentHeaderHandlingShippingTaxFee documentHeaderHandlingShippingTaxFee in DocumentHeaderHandlingShippingTaxFees)
                {
                    if (documentHeaderHandlingShippingTaxFee.Type == (byte)eTaxFeeType.Percentage && documentHeaderHandlingShippingTaxFee.Percentage == 0 || documentHeaderHandlingShippingTaxFee.Type == (byte)eTaxFeeType.FixedAmount && documentHeaderHandlingShippingTaxFee.FixedAmount == 0)
                    {
                        hasTaxExemption = true;
                        break;
                    }
                }
            }
            else
            {
                hasTaxExemption = true;
            }

            return hasTaxExemption;
        }
        #endregion

        /// <summary>
        /// For each rate whose validity window excludes CurrentDate, finds a rate of the same tax
        /// fee, with the same SAFT designation and location, that is valid on CurrentDate. It then
        /// moves references from the outdated rate to that rate in the purchase, sale, family,
        /// handling/shipping and taxes-on-fee settings. Rates with no valid counterpart keep their
        /// references. When several counterparts are valid, the first one the query returns is
        /// used.
        /// </summary>
        public void CheckOutdatedTaxes(DateTime CurrentDate, bool CalculateFromPricesWithoutTaxes, int userAccountID)
        {
            // Reads as (starts after CurrentDate) or (ended before CurrentDate), so rates not yet
            // in force are redirected as well as expired ones.
            foreach (TaxFeeRate outdatedTaxFeeRate in CompanyDatabase.TaxFeeRates.Where(tfr => tfr.DateBegin.HasValue && tfr.DateBegin > CurrentDate || tfr.DateEnd.HasValue && tfr.DateEnd < CurrentDate))
            {
                IQueryable<TaxFeeRate> taxFeeRates = CompanyDatabase.TaxFeeRates.Where(tfr => tfr.TaxFeeID == outdatedTaxFeeRate.TaxFeeID && tfr.SAFTDesignationID == outdatedTaxFeeRate.SAFTDesignationID && tfr.SAFTLocation == outdatedTaxFeeRate.SAFTLocation && (!tfr.DateBegin.HasValue || tfr.DateBegin <= CurrentDate) && (!tfr.DateEnd.HasValue || tfr.DateEnd >= CurrentDate));
                if (taxFeeRates.Any())
                {
                    TaxFeeRate currentTaxFeeRate = taxFeeRates.First();

                    IQueryable<ArticlePurchaseTaxFee> articlePurchaseTaxFees = this.CompanyDatabase.ArticlePurchaseTaxFees.Where(aptf => aptf.TaxFeeRateID == outdatedTaxFeeRate.ID);
                    if (articlePurchaseTaxFees.Any())
                    {
                        foreach (ArticlePurchaseTaxFee articlePurchaseTaxFee in articlePurchaseTaxFees)
                        {
                            articlePurchaseTaxFee.TaxFeeRateID = currentTaxFeeRate.ID;
                        }
                        // Each group is saved as soon as its references change. A failure in a
                        // later group therefore leaves the earlier groups already saved.
                        this.CompanyDatabase.SubmitChanges();
                    }

                    IQueryable<ArticleSaleTaxFee> articleSaleTaxFees = this.CompanyDatabase.ArticleSaleTaxFees.Where(astf => astf.TaxFeeRateID == outdatedTaxFeeRate.ID);
                    if (articleSaleTaxFees.Any())
                    {
                        // Article IDs are collected while repointing, and prices are recalculated
                        // only after the sale tax changes are saved. RecalculateSalePrices is
                        // called once per collected entry.
                        List<int> updatedArticleIDs = new List<int>();
                        foreach (ArticleSaleTaxFee articleSaleTaxFee in articleSaleTaxFees)
                        {
                            articleSaleTaxFee.TaxFeeRateID = currentTaxFeeRate.ID;
                            updatedArticleIDs.Add(articleSaleTaxFee.ArticleID);
                        }
                        this.CompanyDatabase.SubmitChanges();

                        BFArticle bfArticle = new BFArticle(CompanyDatabase, generalConfiguration);
                        foreach (int articleID in updatedArticleIDs)
                        {
                            // The flag chooses whether new sale prices are derived from the stored
                            // prices without taxes or with taxes.
                            bfArticle.RecalculateSalePrices(
                                CurrentDate,
                                articleID,
                                userAccountID,
                                BFArticle.eArticlePriceChangeLocation.AutomaticTaxUpdate,
                                CalculateFromPricesWithoutTaxes ? BFArticle.eSalePriceCalculationSource.SalePriceWithoutTaxes : BFArticle.eSalePriceCalculationSource.SalePriceWithTaxes);
                        }
                    }

                    IQueryable<FamilyTaxFee> familyTaxFees = this.CompanyDatabase.FamilyTaxFees.Where(ftf => ftf.TaxFeeRateID == outdatedTaxFeeRate.ID);
                    if (familyTaxFees.Any())
                    {
                        foreach (FamilyTaxFee familyTaxFee in familyTaxFees)
                        {
                            familyTaxFee.TaxFeeRateID = currentTaxFeeRate.ID;
                        }
                        this.CompanyDatabase.SubmitChanges();
                    }

                    IQueryable<ServiceZoneHandlingShippingTaxRate> serviceZoneHandlingShippingTaxRates = this.CompanyDatabase.ServiceZoneHandlingShippingTaxRates.Where(szhstf => szhstf.TaxFeeRateID == outdatedTaxFeeRate.ID);
                    if (serviceZoneHandlingShippingTaxRates.Any())
                    {
                        foreach (ServiceZoneHandlingShippingTaxRate serviceZoneHandlingShippingTaxRate in serviceZoneHandlingShippingTaxRates)
                        {
                            serviceZoneHandlingShippingTaxRate.TaxFeeRateID = currentTaxFeeRate.ID;
                        }
                        this.CompanyDatabase.SubmitChanges();
                    }

                    IQueryable<TaxesOnFee> taxesOnFees = this.CompanyDatabase.TaxesOnFees.Where(tof => tof.TaxFeeRateID == outdatedTaxFeeRate.ID);
                    if (taxesOnFees.Any())
                    {
                        foreach (TaxesOnFee taxesOnFee in taxesOnFees)
                        {
                            taxesOnFee.TaxFeeRateID = currentTaxFeeRate.ID;
                        }
                        this.CompanyDatabase.SubmitChanges();
                    }
                }
            }
        }

        /// <summary>
        /// Loads one rate together with its tax fee through procGetTaxFeeRate, and returns null
        /// when the procedure returns 0 or less. TaxesOnTax is not filled here; LoadTaxesOnTax does
        /// that.
        /// </summary>
        public MTransactions.cEditingDocumentDetailTax GetEditingDocumentDetailTax(int TaxFeeRateID)
        {
            MTransactions.cEditingDocumentDetailTax editingDocumentDetailTax = new MTransactions.cEditingDocumentDetailTax();

            float? Percentage = null;
            decimal? FixedAmount = null;
            byte? SAFTDesignationID = null;
            byte? SAFTLocation = null;
            int? TaxFeeID = null;
            string TaxFeeCode = null;
            string TaxFeeDesignation = null;
            byte? Type = null;
            float? TaxablePercentageOfPrice = null;
            byte? ApplyOrder = null;
            bool? IncludePreviousTaxesFees = null;
            bool? ExtraFlagA = null;
            string ExtraTextA = null;
            bool? ExtraFlagB = null;
            string ExtraTextB = null;
            DateTime? DateBegin = null;
            DateTime? DateEnd = null;
            string Designation = null;
            string UnitDesignation = null;
            byte? CalculationType = null;
            byte? EDICodeType = null;
            string EDICodeTypeDesignation = null;


            if (CompanyDatabase.procGetTaxFeeRate(TaxFeeRateID, ref TaxFeeID, ref Percentage, ref FixedAmount, ref SAFTDesignationID, ref SAFTLocation, ref DateBegin, ref DateEnd, ref TaxFeeCode, ref TaxFeeDesignation, ref Type, ref TaxablePercentageOfPrice, ref ApplyOrder, ref IncludePreviousTaxesFees, ref ExtraFlagA, ref ExtraTextA, ref ExtraFlagB, ref ExtraTextB, ref Designation, ref UnitDesignation, ref CalculationType, ref EDICodeType, ref EDICodeTypeDesignation) > 0)
            {
                // On success the nullable outputs are cast directly, so the procedure must fill
                // each of them. Only SAFTLocation, the dates and the EDI type may stay null.
                editingDocumentDetailTax.Percentage = (float)Percentage;
                editingDocumentDetailTax.FixedAmount = (decimal)FixedAmount;
                editingDocumentDetailTax.SAFTDesignationID = (byte)SAFTDesignationID;
                editingDocumentDetailTax.SAFTLocation = SAFTLocation;
                editingDocumentDetailTax.TaxFeeID = (int)TaxFeeID;
                editingDocumentDetailTax.Type = (eTaxFeeType)Type;
                editingDocumentDetailTax.TaxablePercentageOfPrice = (float)TaxablePercentageOfPrice;
                editingDocumentDetailTax.ApplyOrder = (byte)ApplyOrder;
                editingDocumentDetailTax.IncludePreviousTaxesFees = (bool)IncludePreviousTaxesFees;
                editingDocumentDetailTax.Designation = Designation;
                editingDocumentDetailTax.UnitDesignation = UnitDesignation;
                // A null calculation type becomes the enum value 0.
                editingDocumentDetailTax.CalculationType = (eTaxFeeRateCalculationType)CalculationType.GetValueOrDefault();
                editingDocumentDetailTax.TaxFeeRateEDICodeType = EDICodeType.HasValue ? (eTaxFeeRateEDICodeType?)EDICodeType : null;
                editingDocumentDetailTax.DateBegin = DateBegin;
                editingDocumentDetailTax.DateEnd = DateEnd;
            }
            else
            {
                editingDocumentDetailTax = null;
            }

            return editingDocumentDetailTax;
        }

        /// <summary>
        /// Appends copies of the detail's percentage tax rows at one level, ordered by ApplyOrder.
        /// Each copy is followed at once by its own percentage children, in pre-order. The copies
        /// are new objects carrying only TaxFeeID, Percentage and the SAFT fields. Because of the
        /// type filter, rows beneath a fixed-amount row are reached only when that row's ID is
        /// passed in as the parent.
        /// </summary>
        public void GetSAFTPTPercentageTaxRatesFromDocumentDetail(DocumentDetail documentDetail, ref List<DocumentDetailTaxFee> listDocumentDetailTaxFee, int? ParentDocumentDetailTaxFeeID)
        {
            IEnumerable<DocumentDetailTaxFee> documentDetailTaxFees = null;
            // Saved details (ID > 0) are read from the database. Unsaved ones use their in-memory
            // set, whose rows have no database IDs yet.
            if (documentDetail.ID > 0)
            {
                documentDetailTaxFees = CompanyDatabase.DocumentDetailTaxFees.Where(ddtf => ddtf.DocumentDetailID == documentDetail.ID && ddtf.Type == (byte)eTaxFeeType.Percentage);
            }
            else
            {
                documentDetailTaxFees = documentDetail.DocumentDetailTaxFees.Where(ddtf => ddtf.Type == (byte)eTaxFeeType.Percentage);
            }

            // A null parent selects top-level rows only.
            if (ParentDocumentDetailTaxFeeID != null)
            {
                documentDetailTaxFees = documentDetailTaxFees.Where(ddtf => ddtf.ParentDocumentDetailTaxFeeID == ParentDocumentDetailTaxFeeID);
            }
            else
            {
                documentDetailTaxFees = documentDetailTaxFees.Where(ddtf => ddtf.ParentDocumentDetailTaxFeeID == null);
            }
            foreach (DocumentDetailTaxFee documentDetailTaxFee in documentDetailTaxFees.OrderBy(ddtf => ddtf.ApplyOrder))
            {
                listDocumentDetailTaxFee.Add(new DocumentDetailTaxFee
                {
                    TaxFeeID = documentDetailTaxFee.TaxFeeID,
                    Percentage = documentDetailTaxFee.Percentage,
                    SAFTDesignationID = documentDetailTaxFee.SAFTDesignationID,
                    SAFTLocation = documentDetailTaxFee.SAFTLocation
                });

                this.GetSAFTPTPercentageTaxRatesFromDocumentDetail(documentDetail, ref listDocumentDetailTaxFee, documentDetailTaxFee.ID);
            }
        }

        /// <summary>
        /// Turns every fixed-amount tax in the document into an extra detail, following the
        /// details' SortOrder. Fixed-amount taxes whose TaxFeeID is exempted in the header are left
        /// out, at every depth.
        /// </summary>
        public void GetSAFTPTFixedAmountTaxRatesFromDocument(DocumentHeader documentHeader, ref List<DocumentDetail> listDocumentDetails)
        {
            List<int> ListTaxFeeExemption = documentHeader.DocumentHeaderTaxFeeExemptions.Select(dhtxe => dhtxe.TaxFeeID).ToList();
            foreach (DocumentDetail documentDetail in documentHeader.DocumentDetails.OrderBy(dd => dd.SortOrder))
            {
                this.GetSAFTPTFixedAmountTaxRatesFromDocumentDetail(documentDetail, ref listDocumentDetails, null, ListTaxFeeExemption);
            }
        }

        private void GetSAFTPTFixedAmountTaxRatesFromDocumentDetail(DocumentDetail documentDetail, ref List<DocumentDetail> listDocumentDetails, int? ParentDocumentDetailTaxFeeID, List<int> ListTaxFeeExemption)
        {
            // Reads the detail's in-memory tax rows and each row's TaxFee reference, taking one
            // level at a time in ApplyOrder.
            foreach (DocumentDetailTaxFee documentDetailTaxFee in documentDetail.DocumentDetailTaxFees.Where(ddtf => ddtf.Type == (byte)eTaxFeeType.FixedAmount && ddtf.ParentDocumentDetailTaxFeeID == ParentDocumentDetailTaxFeeID && !ListTaxFeeExemption.Contains(ddtf.TaxFeeID)).OrderBy(ddtf => ddtf.ApplyOrder))
            {
                // The new detail is priced at the fixed amount and totalled over QuantityForTotal:
                // an amount of 0.50 on a quantity of 4 gives 2.00. Quantity, unit and exemption
                // reason are copied from the source detail.
                DocumentDetail fixedAmountDocumentDetail = new DocumentDetail
                {
                    Designation = documentDetailTaxFee.TaxFee.Designation,
                    UnitaryPriceWithoutTaxesAfterDiscounts = documentDetailTaxFee.FixedAmount,
                    TotalWithoutTaxes = documentDetailTaxFee.FixedAmount * (decimal)documentDetail.QuantityForTotal,
                    Quantity = documentDetail.Quantity,
                    UnitID = documentDetail.UnitID,
                    UnitAbsoluteValue = documentDetail.UnitAbsoluteValue,
                    QuantityForTotal = documentDetail.QuantityForTotal,
                    TaxExemptionReasonID = documentDetail.TaxExemptionReasonID
                };

                List<DocumentDetailTaxFee> listDocumentDetailTaxFee = new List<DocumentDetailTaxFee>();
                // The percentage taxes stacked on this fixed-amount row become the new detail's
                // taxes.
                this.GetSAFTPTPercentageTaxRatesFromDocumentDetail(documentDetail, ref listDocumentDetailTaxFee, documentDetailTaxFee.ID);
                foreach (DocumentDetailTaxFee newDocumentDetailTaxFee in listDocumentDetailTaxFee)
                {
                    fixedAmountDocumentDetail.DocumentDetailTaxFees.Add(newDocumentDetailTaxFee);
                }
                listDocumentDetails.Add(fixedAmountDocumentDetail);

                // Fixed-amount rows nested under this one are emitted after it, as further
                // details.
                this.GetSAFTPTFixedAmountTaxRatesFromDocumentDetail(documentDetail, ref listDocumentDetails, documentDetailTaxFee.ID, ListTaxFeeExemption);
            }
        }

        /// <summary>
        /// Null or empty designations return null. Otherwise it returns the first reason with
        /// exactly this designation. If there is none and the flag is set, it inserts an active
        /// reason and saves it immediately, then returns that object.
        /// </summary>
        public TaxExemptionReason GetTaxExemptionReasonFromDesignation(string Designation, bool CreateIfNotEmptyAndDoesntExist = false)
        {
            if (!string.IsNullOrEmpty(Designation))
            {
                IQueryable<TaxExemptionReason> taxExemptionReasons = this.CompanyDatabase.TaxExemptionReasons.Where(ter => ter.Designation == Designation);
                if (taxExemptionReasons.Any())
                {
                    return taxExemptionReasons.First();
                }
                else if (CreateIfNotEmptyAndDoesntExist)
                {
                    TaxExemptionReason taxExemptionReason = new TaxExemptionReason
                    {
                        Designation = Designation,
                        IsActive = true
                    };

                    this.CompanyDatabase.TaxExemptionReasons.InsertOnSubmit(taxExemptionReason);
                    this.CompanyDatabase.SubmitChanges();

                    return taxExemptionReason;
                }
            }

            return null;
        }

        public eHasCorrectTaxesForDocumentResult DocumentDetailHasCorrectTaxes(CertificationTools.eCertificationCountry certificationCountry, DocumentHeader DocumentHeader, DocumentDetail documentDetail)
        {
            // Validation happens only when the country has certification, the detail is not
            // descriptive, the header's entity is a customer, and the transaction is an invoice,
            // invoice notes or consignment stock invoice. Everything else is AllOk.
            eHasCorrectTaxesForDocumentResult hasCorrectTaxesForDocumentResult = eHasCorrectTaxesForDocumentResult.AllOk;

            if (CertificationTools.HasCertification(certificationCountry) && !documentDetail.IsDescriptive && DocumentHeader.EntityType == (byte)eEntityType.Customer)
            {
                if (DocumentHeader.TransactionType == (byte)eTransactionType.Invoice ||
                    DocumentHeader.TransactionType == (byte)eTransactionType.InvoiceNotes ||
                    DocumentHeader.TransactionType == (byte)eTransactionType.ConsignmentStockInvoice)
                {
                    // Stored rows are first turned into the editable tree, which reads their
                    // children from the database.
                    hasCorrectTaxesForDocumentResult = this.ValidateDocumentDetailTaxFees(
                        certificationCountry,
                        this.GetEditingDocumentDetailTaxesFromDocumentDetailTaxFees(documentDetail.DocumentDetailTaxFees.ToList()),
                        null);
                }
            }

            return hasCorrectTaxesForDocumentResult;
        }

        public eHasCorrectTaxesForDocumentResult DocumentDetailHasCorrectTaxes(CertificationTools.eCertificationCountry certificationCountry, DocumentHeader DocumentHeader, MTransactions.cEditingDocumentDetail editingDocumentDetail)
        {
            // Applies the same gate as the stored-detail overload to the detail being edited.
            eHasCorrectTaxesForDocumentResult hasCorrectTaxesForDocumentResult = eHasCorrectTaxesForDocumentResult.AllOk;

            if (CertificationTools.HasCertification(certificationCountry) && !editingDocumentDetail.IsDescriptive && DocumentHeader.EntityType == (byte)eEntityType.Customer)
            {
                if (DocumentHeader.TransactionType == (byte)eTransactionType.Invoice ||
                    DocumentHeader.TransactionType == (byte)eTransactionType.InvoiceNotes ||
                    DocumentHeader.TransactionType == (byte)eTransactionType.ConsignmentStockInvoice)
                {
                    hasCorrectTaxesForDocumentResult = this.ValidateDocumentDetailTaxFees(
                        certificationCountry,
                        editingDocumentDetail.DocumentDetailTaxFees,
                        null);
                }
            }

            return hasCorrectTaxesForDocumentResult;
        }

        /// <summary>
        /// Validates one level of a tax tree, and its subtrees, stopping at the first error. A
        /// percentage tax may not have children or sit under a percentage parent. Only one
        /// percentage tax is allowed per level. Under SAF-T each percentage tax needs a SAFT
        /// designation. A fixed-amount tax must carry children. Each level must contain exactly one
        /// percentage tax, so an empty list gives ErrorNoTaxesDefined.
        /// </summary>
        public eHasCorrectTaxesForDocumentResult ValidateDocumentDetailTaxFees(CertificationTools.eCertificationCountry certificationCountry, List<MTransactions.cEditingDocumentDetailTax> DocumentDetailTaxFees, MTransactions.cEditingDocumentDetailTax parentDocumentDetailTax)
        {
            eHasCorrectTaxesForDocumentResult hasCorrectTaxesForDocumentResult = eHasCorrectTaxesForDocumentResult.AllOk;

            bool hasOnePercentageTax = false;
            foreach (MTransactions.cEditingDocumentDetailTax editingDocumentDetailTax in DocumentDetailTaxFees)
            {
                if (editingDocumentDetailTax.Type == eTaxFeeType.Percentage)
                {
                    if (editingDocumentDetailTax.TaxesOnTax.Any() || (parentDocumentDetailTax != null && parentDocumentDetailTax.Type == eTaxFeeType.Percentage))
                    {
                        hasCorrectTaxesForDocumentResult = eHasCorrectTaxesForDocumentResult.ErrorNotAllowedOtherTaxesOverPercentageTax;
                        break;
                    }
                    else if (hasOnePercentageTax)
                    {
                        hasCorrectTaxesForDocumentResult = eHasCorrectTaxesForDocumentResult.ErrorOnlyOnePercentageTaxAllowed;
                        break;
                    }
                    else if (CertificationTools.HasSAFT(certificationCountry) && editingDocumentDetailTax.SAFTDesignationID == 0)
                    {
                        // A SAFT designation of 0 counts as missing.
                        hasCorrectTaxesForDocumentResult = eHasCorrectTaxesForDocumentResult.ErrorTaxRateDoesntHaveSAFTDesignation;
                        break;
                    }
                    // Marks the level as having its one percentage tax; any later percentage tax
                    // on the same level then fails.
                    hasOnePercentageTax = true;
                }
                if (editingDocumentDetailTax.Type == eTaxFeeType.FixedAmount)
                {
                    if (!editingDocumentDetailTax.TaxesOnTax.Any())
                    {
                        hasCorrectTaxesForDocumentResult = eHasCorrectTaxesForDocumentResult.ErrorNoTaxesDefined;
                        break;
                    }
                }
                // A subtree error replaces the result and ends the loop; an AllOk subtree leaves
                // the result unchanged.
                if (editingDocumentDetailTax.TaxesOnTax.Any())
                {
                    hasCorrectTaxesForDocumentResult = this.ValidateDocumentDetailTaxFees(certificationCountry, editingDocumentDetailTax.TaxesOnTax, editingDocumentDetailTax);
                    if (hasCorrectTaxesForDocumentResult != eHasCorrectTaxesForDocumentResult.AllOk)
                    {
                        break;
                    }
                }
            }

            // Example: [VAT 23%, fixed 0.50 over [VAT 23%]] is AllOk, since both levels have one
            // percentage tax. [fixed 0.50 over [VAT 23%]] on its own fails here, at the top level.
            if (hasCorrectTaxesForDocumentResult == eHasCorrectTaxesForDocumentResult.AllOk && !hasOnePercentageTax)
            {
                hasCorrectTaxesForDocumentResult = eHasCorrectTaxesForDocumentResult.ErrorNoTaxesDefined;
            }

            return hasCorrectTaxesForDocumentResult;
        }

        /// <summary>
        /// One row of a tax summary, merging every total row that shares TaxUniqueKey. ID and
        /// TaxFeeID come from the first row merged into it.
        /// </summary>
        public class cDocumentTaxSummary
        {
            public int ID;
            public int TaxFeeID;
            public string TaxUniqueKey;
            public char TaxIdentificationLetter;
            public string TaxFeeDesignation;
            public string DesignationWithTaxInformation;
            /// <summary>
            /// TotalAffected and Total are summed only over Percentage and FixedAmount rows.
            /// </summary>
            public decimal TotalAffected;
            public decimal Total;
            public eTaxBehavior TaxBehavior;
            public eTaxFeeType Type;
            public float Percentage;
            public decimal FixedAmount;
            /// <summary>
            /// Summed only over Informative rows that have a quantity; otherwise it stays null.
            /// </summary>
            public double? TotalQuantityInBaseUnit;
            public eTaxFeeRateCalculationType TaxFeeRateCalculationType;
            public eTaxFeeRateEDICodeType? TaxFeeRateEDICodeType;
            public string FormattedPercentage = "";
            public string FormattedFixedAmount = "";
            public string TaxFeeRateDesignation = "";
            public string TaxFeeRateUnitDesignation = "";
            public string FormattedTotalQuantityInBaseUnit = "";

            public cDocumentTaxSummary(int ID, int taxFeeID, string taxUniqueKey, char taxIdentificationLetter = 'A')
            {
                this.ID = ID;
                this.TaxFeeID = taxFeeID;
                this.TaxUniqueKey = taxUniqueKey;
                this.TaxIdentificationLetter = taxIdentificationLetter;
            }
        }

        /// <summary>
        /// Grouping key joined with '_': tax fee ID; percentage (only for the Percentage type, else
        /// "0"); fixed amount (only for FixedAmount or Informative, else "0"); behavior byte; rate
        /// designation; unit designation; calculation type byte; and EDI type byte (0 when null).
        /// Example: tax 3 of Percentage type at 23, behavior byte 1, null designations, calculation
        /// type 0 and no EDI type gives "3_23_0_1___0_0". Numbers are written with the current
        /// culture.
        /// </summary>
        public static string GetUniqueTaxCodeKey(int taxFeeID, eTaxFeeType type, float percentage, decimal fixedAmount, eTaxBehavior taxBehavior, string taxFeeRateDesignation, string taxFeeRateUnitDesignation, eTaxFeeRateCalculationType taxFeeRateCalculationType, eTaxFeeRateEDICodeType? EDICodeType)
        {
            return string.Format("{0}_{1}_{2}_{3}_{4}_{5}_{6}_{7}", taxFeeID, type == eTaxFeeType.Percentage ? percentage.ToString() : "0", type == eTaxFeeType.FixedAmount || type == eTaxFeeType.Informative ? fixedAmount.ToString() : "0", (byte)taxBehavior, taxFeeRateDesignation, taxFeeRateUnitDesignation, (byte)taxFeeRateCalculationType, (byte)EDICodeType.GetValueOrDefault());
        }

        /// <summary>
        /// Builds the summary of a saved document from its stored total rows for one behavior and
        /// the listed types. The rows are ordered by the tax fee's ApplyOrder, then percentage,
        /// then fixed amount. Rows with the same key merge into one entry. LastTaxLetter carries
        /// the last letter used, so a second call, for example for another behavior, continues the
        /// sequence.
        /// </summary>
        public List<cDocumentTaxSummary> GetDocumentTaxesSummary(int DocumentHeaderID, bool useCurrencyFormat, eTaxBehavior TaxBehavior, List<eTaxFeeType> listTaxFeeType, ref char? LastTaxLetter)
        {
            Dictionary<string, cDocumentTaxSummary> dictDocumentTaxesSummary = new Dictionary<string, cDocumentTaxSummary>();

            Currency Currency = new BFCurrency(CompanyDatabase).GetCurrencyInfo(generalConfiguration.LocalCurrencyID);

            if (LastTaxLetter == null)
            {
                // Each new entry adds 1 to the last letter, so the letters run A, B, C as new keys
                // appear.
                LastTaxLetter = (char)64; // Tax summary letter is 'A'
            }

            // The join with TaxFees supplies the tax fee's designation and ApplyOrder for
            // ordering. A total row without a matching tax fee is dropped.
            var TaxesFees = from dhttf in CompanyDatabase.DocumentHeaderTotalTaxesFees
                            join tf in CompanyDatabase.TaxFees on dhttf.TaxFeeID equals tf.ID
                            where
                                dhttf.DocumentHeaderID == DocumentHeaderID
                                && dhttf.TaxBehavior == (byte)TaxBehavior
                                && listTaxFeeType.Contains((eTaxFeeType)dhttf.Type)
                            orderby tf.ApplyOrder, dhttf.Percentage, dhttf.FixedAmount
                            select new
                            {
                                ID = dhttf.ID,
                                TaxFeeID = dhttf.TaxFeeID,
                                Type = dhttf.Type,
                                Percentage = dhttf.Percentage,
                                FixedAmount = dhttf.FixedAmount,
                                TaxBehavior = dhttf.TaxBehavior,
                                TotalAffected = dhttf.TotalAffected,
                                Total = dhttf.Total,
                                TaxFeeDesignation = tf.Designation,
                                TaxFeeRateDesignation = dhttf.Designation,
                                TaxFeeRateUnitDesignation = dhttf.UnitDesignation,
                                TaxFeeRateCalculationType = dhttf.CalculationType,
                                TaxFeeRateTotalQuantityInBaseUnit = dhttf.TotalQuantityInBaseUnit,
                                EDICodeType = dhttf.EDICodeType
                            };

            foreach (var TaxFee in TaxesFees)
            {
                string taxUniqueKey = GetUniqueTaxCodeKey(TaxFee.TaxFeeID, (eTaxFeeType)TaxFee.Type, TaxFee.Percentage, TaxFee.FixedAmount, (eTaxBehavior)TaxFee.TaxBehavior, TaxFee.TaxFeeRateDesignation, TaxFee.TaxFeeRateUnitDesignation, (eTaxFeeRateCalculationType)TaxFee.TaxFeeRateCalculationType, (eTaxFeeRateEDICodeType?)TaxFee.EDICodeType);
                cDocumentTaxSummary documentTaxSummary = null;
                if (!dictDocumentTaxesSummary.TryGetValue(taxUniqueKey, out documentTaxSummary))
                {
                    // Letters advance only for new keys. Rows with keys k1, k2, k1 and a null
                    // start get A and B, and the third row adds into the A entry.
                    char taxIdentificationLetter = (char)(LastTaxLetter + 1);
                    LastTaxLetter = taxIdentificationLetter;

                    documentTaxSummary = new cDocumentTaxSummary(TaxFee.ID, TaxFee.TaxFeeID, taxUniqueKey, taxIdentificationLetter);
                    documentTaxSummary.TaxFeeDesignation = TaxFee.TaxFeeDesignation;
                    documentTaxSummary.TaxBehavior = (eTaxBehavior)TaxFee.TaxBehavior;
                    documentTaxSummary.Type = (eTaxFeeType)TaxFee.Type;
                    documentTaxSummary.Percentage = TaxFee.Percentage;
                    documentTaxSummary.FixedAmount = TaxFee.FixedAmount;
                    // Currency is the local currency taken from generalConfiguration. It is passed
                    // to the formatter only when useCurrencyFormat is set, but its
                    // DocumentDecimals sets the decimals either way.
                    documentTaxSummary.FormattedFixedAmount = Global.GetFormatedValue(useCurrencyFormat ? Currency : null, TaxFee.FixedAmount, Currency.DocumentDecimals, true);
                    documentTaxSummary.FormattedPercentage = Global.GetFormatedPercentage(useCurrencyFormat ? Currency : null, (float)TaxFee.Percentage, "");
                    documentTaxSummary.TaxFeeRateDesignation = TaxFee.TaxFeeRateDesignation;
                    documentTaxSummary.TaxFeeRateUnitDesignation = TaxFee.TaxFeeRateUnitDesignation;
                    documentTaxSummary.TaxFeeRateCalculationType = (eTaxFeeRateCalculationType)TaxFee.TaxFeeRateCalculationType;
                    documentTaxSummary.TaxFeeRateEDICodeType = (eTaxFeeRateEDICodeType?)TaxFee.EDICodeType;
                    dictDocumentTaxesSummary.Add(taxUniqueKey, documentTaxSummary);

                    if (TaxFee.Type == (byte)eTaxFeeType.Percentage) // 1.9 - Adicionar informação da taxa ou encargo no nome da taxa aplicada
                        documentTaxSummary.DesignationWithTaxInformation = string.Format("{0} {1}%", TaxFee.TaxFeeDesignation, documentTaxSummary.FormattedPercentage);
                    else
                        documentTaxSummary.DesignationWithTaxInformation = TaxFee.TaxFeeDesignation;
                }
                // Merging runs for new and existing entries alike. Monetary totals add up for
                // Percentage and FixedAmount rows, while Informative rows add quantities in base
                // unit and refresh the formatted text.
                if (TaxFee.Type == (byte)eTaxFeeType.Percentage || TaxFee.Type == (byte)eTaxFeeType.FixedAmount)
                {
                    documentTaxSummary.TotalAffected += TaxFee.TotalAffected;
                    documentTaxSummary.Total += TaxFee.Total;
                }
                else if (TaxFee.Type == (byte)eTaxFeeType.Informative)
                {
                    if (TaxFee.TaxFeeRateTotalQuantityInBaseUnit != null)
                    {
                        // GetValueOrDefault starts a null sum at zero, so the first quantity
                        // replaces null.
                        documentTaxSummary.TotalQuantityInBaseUnit = documentTaxSummary.TotalQuantityInBaseUnit.GetValueOrDefault() + TaxFee.TaxFeeRateTotalQuantityInBaseUnit;
                        documentTaxSummary.FormattedTotalQuantityInBaseUnit = Global.GetFormatedValue(useCurrencyFormat ? Currency : null, documentTaxSummary.TotalQuantityInBaseUnit, generalConfiguration.QuantityNumberOfDecimals, true);
                    }
                }
            }

            return dictDocumentTaxesSummary.Values.ToList();
        }

        /// <summary>
        /// In-memory version for totals that are not yet saved. It filters and merges the same way,
        /// but applies no ordering, assigns no letters (each entry gets a space), and formats
        /// without a currency.
        /// </summary>
        public List<cDocumentTaxSummary> GetDocumentTaxesSummary(MTransactions.cDocumentTotals documentTotals, eTaxBehavior taxBehavior, List<eTaxFeeType> listTaxFeeType)
        {
            Dictionary<string, cDocumentTaxSummary> dictDocumentTaxesSummary = new Dictionary<string, cDocumentTaxSummary>();

            Currency Currency = new BFCurrency(CompanyDatabase).GetCurrencyInfo(generalConfiguration.LocalCurrencyID);

            foreach (MTransactions.cDocumentHeaderTotalTaxesFee totalTaxesFee in documentTotals.TotalTaxesFees
                 .Where(
                     ttf => ttf.TaxBehavior == (byte)taxBehavior
                         && listTaxFeeType.Contains((eTaxFeeType)ttf.Type)))
            {
                string taxUniqueKey = BFTax.GetUniqueTaxCodeKey(totalTaxesFee.TaxFeeID, (eTaxFeeType)totalTaxesFee.Type, totalTaxesFee.Percentage, totalTaxesFee.FixedAmount, (eTaxBehavior)totalTaxesFee.TaxBehavior, totalTaxesFee.Designation, totalTaxesFee.UnitDesignation, (eTaxFeeRateCalculationType)totalTaxesFee.CalculationType, (eTaxFeeRateEDICodeType?)totalTaxesFee.EDICodeType);
                cDocumentTaxSummary documentTaxSummary = null;
                if (!dictDocumentTaxesSummary.TryGetValue(taxUniqueKey, out documentTaxSummary))
                {
                    // Fetched with Single for each new key, which throws if the tax fee row is
                    // missing.
                    DorneTia.TaxFee taxFee2 = CompanyDatabase.TaxFees.Single(tf => tf.ID == totalTaxesFee.TaxFeeID);
                    documentTaxSummary = new cDocumentTaxSummary(totalTaxesFee.ID, totalTaxesFee.TaxFeeID, taxUniqueKey, ' ');
                    // TaxFeeDesignation comes from the total's TaxFee reference, while the
                    // designation with tax information below uses the tax fee fetched from the
                    // database.
                    documentTaxSummary.TaxFeeDesignation = totalTaxesFee.TaxFee.Designation;
                    documentTaxSummary.TaxBehavior = (eTaxBehavior)totalTaxesFee.TaxBehavior;
                    documentTaxSummary.Type = (eTaxFeeType)totalTaxesFee.Type;
                    documentTaxSummary.Percentage = totalTaxesFee.Percentage;
                    documentTaxSummary.FixedAmount = totalTaxesFee.FixedAmount;
                    documentTaxSummary.FormattedFixedAmount = Global.GetFormatedValue(totalTaxesFee.FixedAmount, Currency.DocumentDecimals, true);
                    documentTaxSummary.FormattedPercentage = totalTaxesFee.Percentage.ToString(Global.GetPercentageStringFormat());
                    documentTaxSummary.TaxFeeRateDesignation = totalTaxesFee.Designation;
                    documentTaxSummary.TaxFeeRateUnitDesignation = totalTaxesFee.UnitDesignation;
                    documentTaxSummary.TaxFeeRateCalculationType = (eTaxFeeRateCalculationType)totalTaxesFee.CalculationType;
                    documentTaxSummary.TaxFeeRateEDICodeType = (eTaxFeeRateEDICodeType?)totalTaxesFee.EDICodeType;
                    dictDocumentTaxesSummary.Add(taxUniqueKey, documentTaxSummary);

                    if (totalTaxesFee.Type == (byte)eTaxFeeType.Percentage) // 1.9 - Adicionar informação da taxa ou encargo no nome da taxa aplicada
                        documentTaxSummary.DesignationWithTaxInformation = String.Format("{0} {1}%", taxFee2.Designation, documentTaxSummary.FormattedPercentage);
                    else
                        documentTaxSummary.DesignationWithTaxInformation = taxFee2.Designation;
                }
                if (totalTaxesFee.Type == (byte)eTaxFeeType.Percentage || totalTaxesFee.Type == (byte)eTaxFeeType.FixedAmount)
                {
                    documentTaxSummary.TotalAffected += totalTaxesFee.TotalAffected;
                    documentTaxSummary.Total += totalTaxesFee.Total;
                }
                else if (totalTaxesFee.Type == (byte)eTaxFeeType.Informative)
                {
                    if (totalTaxesFee.TotalQuantityInBaseUnit != null)
                    {
                        documentTaxSummary.TotalQuantityInBaseUnit = documentTaxSummary.TotalQuantityInBaseUnit.GetValueOrDefault() + totalTaxesFee.TotalQuantityInBaseUnit;
                        documentTaxSummary.FormattedTotalQuantityInBaseUnit = Global.GetFormatedValue(documentTaxSummary.TotalQuantityInBaseUnit, generalConfiguration.QuantityNumberOfDecimals, true);
                    }
                }
            }

            return dictDocumentTaxesSummary.Values.ToList();
        }

        public void UpdateTaxExemptionReasons(CertificationTools.eCertificationCountry certificationCountry, ResourceTools.cResource Resource, bool forceUpdate, int initialTaxExemptionReasonNumber = 1)
        {
            // Runs only when the table is empty or forceUpdate is set.
            if (!this.CompanyDatabase.TaxExemptionReasons.Any() || forceUpdate)
            {
                // Resource key patterns: the default pair, replaced for Angola and Cape Verde. {0}
                // takes the reason number.
                string defaultTaxExemptionReasonDesignation = "DefaultTaxExemptionReason{0}";
                string defaultTaxExemptionReasonExtraInformation = "DefaultTaxExemptionReasonExtraInformation{0}";

                if (certificationCountry == CertificationTools.eCertificationCountry.Angola)
                {
                    defaultTaxExemptionReasonDesignation = "DefaultTaxExemptionReasonAO{0}";
                    defaultTaxExemptionReasonExtraInformation = "DefaultTaxExemptionReasonExtraInformationAO{0}";
                }
                else if (certificationCountry == CertificationTools.eCertificationCountry.CapeVerde)
                {
                    defaultTaxExemptionReasonDesignation = "DefaultTaxExemptionReasonCV{0}";
                    defaultTaxExemptionReasonExtraInformation = "DefaultTaxExemptionReasonExtraInformationCV{0}";
                }

                // Numbering starts at initialTaxExemptionReasonNumber and has no upper bound; the
                // loop ends at the first number whose designation has no content.
                for (int taxExemptionReasonNumber = initialTaxExemptionReasonNumber; ; taxExemptionReasonNumber++)
                {
                    string Designation = Resource.GetString(string.Format(defaultTaxExemptionReasonDesignation, taxExemptionReasonNumber));
                    string ExtraInformation = Resource.GetString(string.Format(defaultTaxExemptionReasonExtraInformation, taxExemptionReasonNumber));

                    if (!Designation.HasContent())
                    {
                        break;
                    }

                    string SAFTCode = "";
                    // For SAF-T countries, a designation of the form "code - text" is split. For
                    // "X1 - text" the dash is at 3; the code is the first 2 characters, trimmed to
                    // "X1", and the trimmed text after the dash becomes the designation. A dash at
                    // position 0, or no dash, leaves the code empty.
                    if (CertificationTools.HasSAFT(certificationCountry))  // separar o código do SAFT da designação da razao isenção
                    {
                        int dashIndex = Designation.IndexOf("-");
                        if (dashIndex > 0)
                        {
                            SAFTCode = Designation.Substring(0, dashIndex - 1).Trim();
                            Designation = Designation.Substring(dashIndex + 1).Trim();
                        }
                    }

                    // Without a SAF-T code, and outside Cape Verde, reasons are matched by
                    // designation.
                    IQueryable<TaxExemptionReason> taxExemptionReasons = this.CompanyDatabase.TaxExemptionReasons.Select(ter => ter);
                    if (CertificationTools.HasSAFT(certificationCountry) && SAFTCode.HasContent())
                    {
                        taxExemptionReasons = taxExemptionReasons.Where(ter => ter.SAFTCode == SAFTCode);
                    }
                    else if (certificationCountry == CertificationTools.eCertificationCountry.CapeVerde)
                    {
                        // Cape Verde reasons are matched on CVCode, the reason's number in the
                        // resource sequence.
                        taxExemptionReasons = taxExemptionReasons.Where(ter => ter.CVCode == taxExemptionReasonNumber);
                    }
                    else
                    {
                        taxExemptionReasons = taxExemptionReasons.Where(ter => ter.Designation == Designation);
                    }

                    // A missing reason is always created and written. An existing one is updated
                    // only when exactly one reason matches, so ambiguous matches are left
                    // untouched.
                    bool UpdateExisting = false;
                    TaxExemptionReason taxExemptionReason = taxExemptionReasons.FirstOrDefault();
                    if (taxExemptionReason == null)
                    {
                        taxExemptionReason = new TaxExemptionReason { IsActive = true };
                        UpdateExisting = true;
                    }
                    else if (taxExemptionReasons.Count() == 1)
                    {
                        UpdateExisting = true;
                    }

                    if (UpdateExisting)
                    {
                        taxExemptionReason.Designation = Designation;
                        taxExemptionReason.ExtraInformation = ExtraInformation;
                        taxExemptionReason.SAFTCode = SAFTCode;
                        if (certificationCountry == CertificationTools.eCertificationCountry.CapeVerde)
                        {
                            taxExemptionReason.CVCode = taxExemptionReasonNumber;
                        }
                        // ID 0 means the reason was created above and still has to be inserted.
                        if (taxExemptionReason.ID == 0)
                        {
                            this.CompanyDatabase.TaxExemptionReasons.InsertOnSubmit(taxExemptionReason);
                        }
                        // Each reason is saved as soon as it is written, so reasons handled before
                        // a failure remain stored.
                        this.CompanyDatabase.SubmitChanges();
                    }
                }

                // For Cape Verde, after the loop, any active reason without a CV code (null or 0)
                // is deactivated, which leaves only the numbered reasons active.
                if (certificationCountry == CertificationTools.eCertificationCountry.CapeVerde)
                {
                    foreach (TaxExemptionReason taxExemptionReason in this.CompanyDatabase.TaxExemptionReasons.Where(cv => cv.IsActive))
                    {
                        if (taxExemptionReason.CVCode == null || taxExemptionReason.CVCode == 0)
                        {
                            taxExemptionReason.IsActive = false;
                        }
                    }
                    this.CompanyDatabase.SubmitChanges();
                }
            }
        }

        /// <summary>
        /// Plain holder for a tax fee ID, its designation and its percentage.
        /// </summary>
        public class cArticleTax
        {
            public int TaxFeeID;
            public string TaxDesignation;
            public float TaxPercentage;

            public cArticleTax()
            {
            }
        }
    }
}
