/*
 * Lists supplier receipts paid by bank transfer in a selectable grid and passes the chosen ones on
 * to a per-supplier totals page for building a SEPA file. LoadReceipts reads the receipts once and
 * caches them in the session, and each request reloads them from there in OnInit. Later code uses
 * the cached list, whose CheckBox objects and Filtered flags carry the user's selection and the
 * grid filter between postbacks. On Confirm, the checked receipts are converted to the local
 * currency and grouped into one total per supplier. That list is stored in the session before the
 * totals window is opened.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Linq;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Unit = System.Web.UI.WebControls.Unit;
using System.Web.UI.WebControls.WebParts;
using Web;
using Web.BusinessFunctions;
using Web.ReportTools;
using Web.WebUserControls;
using DorneTia;
using ValleBex;
using System.Linq.Dynamic.Core;

namespace Web.LanriVik
{
    /// <summary>
    /// ### Geração do ficheiro SEPA relativamente a faturas recibo em meio de pagamento de transferência bancária.
    /// </summary>
    public partial class GenerateSEPAFile : WebUIBasePage
    {
        #region File's global variables and types
        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected wucFileList wucFileList1;
        protected wucMessagePanel wucMessagePanel1;
        public override string PageOptionID { get { return "utilsGenerateSEPAFile"; } }
        public const string SESSION_NAME_SUPPLIER_RECEIPTS = "SupplierReceipts";
        public const string SESSION_NAME_TOTAL_BY_SUPPLIER_LIST = "TotalBySupplierList";
        public const string SESSION_NAME_ALL_RECEIPTS_FILTERED = "AllReceiptsFiltered";
        /// <summary>
        /// Cell positions in a rendered grid row that RowDataBound writes into; they have to match
        /// where the list control places the fields added in Page_Load, or the checkbox and texts
        /// land in the wrong cells.
        /// </summary>
        private class eColumn
        {
            public const int isChecked = 2;
            public const int DocumentTypeDesignation = 4;
            public const int DocumentTotal = 8;
        }
        public List<cReceipt> listReceipts = new List<cReceipt>();//primeira vez com todas as receitas(pedido via getReceipts)
        /// <summary>
        /// Data source the list control asks for by name ("GetReceipts" in InitList). When there
        /// are no receipts, the cached list holds a single null placeholder, which is cleared here
        /// so the grid gets an empty list.
        /// </summary>
        public List<cReceipt> GetReceipts
        {
            get
            {
                LoadReceipts();
                if (listReceipts.ElementAt(0) == null)
                {
                    listReceipts.Clear();
                }
                return listReceipts;
            }
        }
        /// <summary>
        /// One cached receipt row: document and supplier data copied from the query, plus the
        /// user's selection and filter state for that row.
        /// </summary>
        public class cReceipt
        {
            public int? EntityID;//key
            public int EntityCode;//key + columns
            public string EntityName;//column
            public byte EntityType;//column
            public string EntityAddress;//column
            public string EntityZipCode;//column
            public string EntityLocation;//column
            public int EntityCountryID;//column
            public int DocumentHeaderID;//data field ID
            public int DocumentTypeID;//key
            public string DocumentTypeCode;//column
            public string DocumentTypeDesignation;//column
            public string DocumentNumber;//column
            public int DocumentCurrencyID;//key
            public string DocumentCurrencyCode;//column
            public DateTime DocumentDate;//column
            public decimal DocumentTotal;//column

            /// <summary>
            /// The CheckBox instance is kept inside the session-cached object, so its Checked value
            /// survives postbacks and is what the commands read and toggle.
            /// </summary>
            public CheckBox cbSelectReceipt;
            /// <summary>
            /// Set by wucFileList1_GetFilterParameters when the row matches the grid's current
            /// filter; CheckAll, UncheckAll and Confirm use it only while a filter is active.
            /// </summary>
            public bool Filtered;

            public cReceipt(int ID, bool isChecked)
            {
                cbSelectReceipt = new CheckBox();
                // The ID includes the document header ID so every row's checkbox has a distinct
                // control ID.
                cbSelectReceipt.ID = string.Format("cbSelectReceipt_{0}", ID);
                cbSelectReceipt.Checked = isChecked;
            }
        }

        #endregion
        #region Form manipulation

        protected override void OnInit(EventArgs e)
        {
            // Handlers are attached on every request, before base.OnInit, because event
            // subscriptions are not kept between requests.
            this.wucFileList1.OnCommand += wucFileList1_ControlCommand;
            this.wucFileList1.OnGetFilterParameters += wucFileList1_GetFilterParameters;
            this.wucFileList1.GridFixedHeight = Unit.Pixel(230);

            base.OnInit(e);

            if (!IsPostBack)
            {
                // A fresh open drops the cached receipts so they are queried again. A "reopened"
                // query value keeps the cached list, and with it the earlier checkbox choices.
                if (this.Request.QueryString["reopened"] == null)
                {
                    Session.Remove(SESSION_NAME_SUPPLIER_RECEIPTS);
                }
                // Starts each fresh open in the state of having no filter applied.
                Session[SESSION_NAME_ALL_RECEIPTS_FILTERED] = true;

                wucFileList1.AddExtraButton(Resource.GetString("GenerateSEPAFileCheckAll"), "CheckAll", Unit.Pixel(120), 1, wucFileList.eExtraButtonAlign.Left);
                wucFileList1.AddExtraButton(Resource.GetString("GenerateSEPAFileUncheckAll"), "UncheckAll", Unit.Pixel(120), 1, wucFileList.eExtraButtonAlign.Left);
                wucFileList1.AddExtraButton(Resource.GetString("ButtonConfirm"), "Confirm", Unit.Pixel(70), 0, wucFileList.eExtraButtonAlign.Right);
            }
            // Runs on every request so listReceipts is filled before Page_Load, row binding and
            // command handlers use it.
            LoadReceipts();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            wucMessagePanel1.ClearMessage();
            if (!this.IsPostBack)
            {
                // Unbound column that only hosts the row's checkbox, which RowDataBound inserts as
                // custom content.
                cListField colListReceiptIsChecked = new cListField()
                {
                    HeaderText = "",
                    DataField = "isChecked",
                    Sortable = false,
                    Visible = true,
                    CellDrawEvent = false,
                    FieldType = typeof(int),
                    Bounded = false,
                    InFilter = false,
                    HAlign = HorizontalAlign.Center,
                    Width = Unit.Pixel(20),
                    HasCustomContent = true
                };

                // Hidden column used only as a filter on document type. Its choices are the
                // distinct type ID, code and designation triples of the loaded receipts, shown as
                // "code - designation" with the ID as value.
                cListField colListDocumentType = new cListField()
                {
                    DataField = "DocumentTypeID",
                    HeaderText = Resource.GetString("GenerateSEPAFileDocumentType"),
                    Sortable = false,
                    FieldType = typeof(int),
                    InFilter = true,
                    Width = Unit.Pixel(0),
                    Visible = false
                };
                colListDocumentType.EnumItems = new ListItemCollection();

                // Skipped when the list only holds the null placeholder, so the filter gets no
                // choices.
                if (listReceipts.ElementAt(0) != null)
                {
                    foreach (var a in listReceipts.Select(lr => new { lr.DocumentTypeID, lr.DocumentTypeCode, lr.DocumentTypeDesignation }).Distinct())
                    {
                        colListDocumentType.EnumItems.Add(new ListItem(String.Format("{0} - {1}", a.DocumentTypeCode, a.DocumentTypeDesignation), a.DocumentTypeID.ToString()));
                    }
                }

                wucFileList1.AddField(new cListField()
                {
                    DataField = "DocumentHeaderID",
                    Visible = false,
                    FieldType = typeof(int)
                });
                wucFileList1.AddField(colListReceiptIsChecked);
                wucFileList1.AddField(colListDocumentType);
                wucFileList1.AddField("DocumentTypeDesignation", Resource.GetString("GenerateSEPAFileDocumentType"), true, Unit.Pixel(120), HorizontalAlign.Left, "", "", true, typeof(string), false);
                wucFileList1.AddField("DocumentNumber", Resource.GetString("GenerateSEPAFileDocumentNumber"), true, Unit.Pixel(100), HorizontalAlign.Right, "", "", true, typeof(string), true).InFilterStringEqual = true;
                wucFileList1.AddField("DocumentDate", Resource.GetString("GenerateSEPAFileDocumentIssueDate"), true, Unit.Pixel(120), HorizontalAlign.Center, "{0:d} {0:t}", "", true, typeof(System.DateTime), true);
                wucFileList1.AddField("DocumentCurrencyCode", Resource.GetString("GenerateSEPAFileDocumentCurrency"), true, Unit.Pixel(50), HorizontalAlign.Center, "", "", true, typeof(string), false);
                wucFileList1.AddField("DocumentTotal", Resource.GetString("GenerateSEPAFileDocumentTotal"), true, Unit.Pixel(100), HorizontalAlign.Right, "", "", true, typeof(double), false);
                wucFileList1.AddField("EntityCode", Resource.GetString("GenerateSEPAFileDocumentEntity"), true, Unit.Pixel(50), HorizontalAlign.Right, "", "", true, typeof(int), true);
                wucFileList1.AddField("EntityName", Resource.GetString("GenerateSEPAFileDocumentEntityName"), true, Unit.Pixel(140), HorizontalAlign.Left, "", "", true, typeof(string), true);
                wucFileList1.AddField("DocumentTypeCode", "", false, Unit.Empty, HorizontalAlign.Center, "", "", false, typeof(string), false);

                // The list control looks up the "GetReceipts" data source on this type name, with
                // DocumentDate descending as the default order and DocumentHeaderID as the row
                // key.
                wucFileList1.strContextTypeName = this.GetType().BaseType.FullName;
                wucFileList1.DefaultFilterField = "DocumentDate";
                wucFileList1.InitList("GetReceipts", "DocumentDate desc", "DocumentHeaderID", false, false, false, null, 10, Unit.Percentage(100), false, true, "");
            }

            OverrideFormKeyEscape(Window.GetCloseScript());

            // Subscribed outside the IsPostBack check because the row handler is needed each time
            // the grid is bound again.
            wucFileList1.OnRowDataBound += RowDataBound;
        }

        private void RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Finds the cached receipt for this row by header ID so the row shows that receipt's
            // persistent checkbox.
            cReceipt crm = listReceipts.Where(lr => lr.DocumentHeaderID == Convert.ToUInt32(DataBinder.Eval(e.Row.DataItem, "DocumentHeaderID"))).SingleOrDefault();
            if (crm != null)
            {
                e.Row.Cells[eColumn.isChecked].Controls.Add(crm.cbSelectReceipt);
            }
            e.Row.Cells[eColumn.DocumentTypeDesignation].Text = String.Format("{0} - {1}", DataBinder.Eval(e.Row.DataItem, "DocumentTypeCode"), DataBinder.Eval(e.Row.DataItem, "DocumentTypeDesignation"));
            decimal decDocumentTotal = Convert.ToDecimal(DataBinder.Eval(e.Row.DataItem, "DocumentTotal"));
            // The total is formatted with the decimals of the document's currency. If no currency
            // matches the code, the cell keeps its default text.
            IQueryable<Currency> documentCurrency = CompanyDatabase.Currencies.Where(c => c.CurrencyCode == DataBinder.Eval(e.Row.DataItem, "DocumentCurrencyCode").ToString());
            if (documentCurrency.Any())
            {
                e.Row.Cells[eColumn.DocumentTotal].Text = decDocumentTotal.ToString(Global.GetValueStringFormat(documentCurrency.First().DocumentDecimals, true));
            }
        }
        #endregion File Manipulation

        #region FileList Commands and Auxiliary Methods

        private bool wucFileList1_ControlCommand(wucFileList.eCommandType command, string ItemID)
        {
            // Only read by the ExtraButton cases. When no filter is set, the stored flag is true
            // and CheckAll, UncheckAll and Confirm act on every receipt. Otherwise they act only
            // on rows marked Filtered.
            bool AllReceiptsFiltered = true; //se todos os elementos foram filtrados então nenhum filtro foi aplicado e é possivel alterar todos os checkboxes

            if (Session[SESSION_NAME_ALL_RECEIPTS_FILTERED] != null)
            {
                AllReceiptsFiltered = (bool)Session[SESSION_NAME_ALL_RECEIPTS_FILTERED];
            }
            switch (command)
            {
                case wucFileList.eCommandType.Select:
                    // Toggles the clicked row. Comparing by header ID means a second click
                    // restores the earlier state.
                    foreach (var lr in listReceipts.Where(lr => lr.DocumentHeaderID == Convert.ToInt32(ItemID)))
                    {
                        lr.cbSelectReceipt.Checked = !lr.cbSelectReceipt.Checked;
                    }
                    break;
                case wucFileList.eCommandType.Exit:
                    Window.Close();
                    break;
                case wucFileList.eCommandType.ExtraButton:
                    
                    if (ItemID == "CheckAll")
                    {
                        foreach (var ri in listReceipts.Where(ri => ri.Filtered || AllReceiptsFiltered != false))
                        {
                            ri.cbSelectReceipt.Checked = true;
                        }
                    }
                    else if (ItemID == "UncheckAll")
                    {
                        foreach (var ri in listReceipts.Where(ri => ri.Filtered || AllReceiptsFiltered != false))
                        {
                            ri.cbSelectReceipt.Checked = false;
                        }
                    }
                    else if (ItemID == "Confirm")
                    {
                        // Confirm goes ahead only if at least one checked receipt is also within
                        // the current filter scope; otherwise a warning asks the user to select
                        // receipts.
                        if (listReceipts.Where(lr => lr.cbSelectReceipt.Checked && (lr.Filtered || AllReceiptsFiltered != false)).Any()) //Ver se a receita foi selecionada
                        {
                            // Works on converted copies, so the cached receipts keep their
                            // original totals and currencies.
                            List<GenerateSEPAFile.cReceipt> listReceiptsConverted = ConvertReceiptListCurrenciesToLocalCurrency();

                            // Each converted receipt is joined to its supplier entity and filtered
                            // to the checked receipts in scope. After conversion every receipt
                            // carries the local currency, so the group key yields one group per
                            // supplier. For example, two checked receipts for one supplier of type
                            // A, numbers 12 and 15, with totals 100 and 50, give additional
                            // information "A-12,A-15" and a total of 150. Address, location and
                            // zip code are read from the entity and passed through
                            // Encryption.GenericDecryptWithKey.
                            List<GenerateSEPAFileTotalBySupplierList.cSupplier> listTotalBySupplier = listReceiptsConverted.Join(CompanyDatabase.Entities, (lr) => lr.EntityID, (e) => (int?)e.ID, (lr, e) => new { lr, e })
                                                           .Where(a => a.lr.cbSelectReceipt.Checked && (a.lr.Filtered || AllReceiptsFiltered != false)) //Ver se a receita foi selecionada
                                                           .GroupBy(a => new { a.lr.EntityID, a.lr.EntityCode, a.lr.DocumentCurrencyCode, a.lr.DocumentCurrencyID }, a => new { a.lr, a.e })
                                                           .Select(g => new GenerateSEPAFileTotalBySupplierList.cSupplier(Convert.ToInt32(g.Key.EntityID), false)
                                                           {

                                                               SupplierID = g.Key.EntityID,
                                                               SupplierCode = g.Key.EntityCode,
                                                               SupplierName = g.Select(a => a.e.Name).FirstOrDefault(),
                                                               SupplierAddress = Encryption.GenericDecryptWithKey(g.Select(a => a.e.Address).FirstOrDefault()),
                                                               SupplierLocation = Encryption.GenericDecryptWithKey(g.Select(a => a.e.Location).FirstOrDefault()),
                                                               SupplierZipCode = Encryption.GenericDecryptWithKey(g.Select(a => a.e.ZipCode).FirstOrDefault()),
                                                               SupplierCountryID = g.Select(a => a.e.CountryID).FirstOrDefault(),
                                                               SupplierCurrency = g.Key.DocumentCurrencyCode,
                                                               SupplierAdditionalInformation = String.Join(",", g.Select(a => a.lr.DocumentTypeCode + "-" + a.lr.DocumentNumber)),
                                                               SupplierTotal = g.Where(a => a.lr.cbSelectReceipt.Checked).Sum(a => a.lr.DocumentTotal)
                                                           }).ToList();

                            if (listTotalBySupplier.Any())
                            {
                                // The totals page receives the supplier list through this session
                                // entry, so the entry must be stored before the window opens.
                                Session[SESSION_NAME_TOTAL_BY_SUPPLIER_LIST] = listTotalBySupplier;
                                Window.Close();
                                // Opens the totals page as a draggable modal window of 670 by 380
                                // in place of this one.
                                Window.Open("utilsGenerateSEPAFileTotalBySupplierList",
                                    string.Format(Resource.GetString("GenerateSEPAFileSupplierTotalWindowTitle")),
                                    string.Format("{0}GenerateSEPAFileTotalBySupplierList.aspx", CurrentSession.Path.HTTP.LanriVik),
                                    670, 380, cWindow.DefaultPropertiesModal | cWindow.eWindowProperties.Draggable
                                );
                            }
                        }
                        else
                        {
                            wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("GenerateSEPAFileReceiptsNoneSelected"), false);
                        }
                    }
                    break;
                // Limpa as mensagens de MessageBox, caso apareçam
                default:
                    wucMessagePanel1.ClearMessage();
                    break;
            }
            // Every handled command refreshes the grid so checkbox and filter changes become
            // visible; returning true reports the command as handled.
            wucFileList1.UpdateFileList(false);
            return true;
        }
        /// <summary>
        /// The supplier receipts paid by bank transfer (a payment whose type has the SAF-T code
        /// TB), newest first, kept in the session between requests. With none, the list holds a
        /// single null, which the other members read as "no receipts".
        /// </summary>
        private void LoadReceipts()
        {
            // A cached list, including the null placeholder, is reused as is; the query runs only
            // when the session entry is missing.
            if (Session[SESSION_NAME_SUPPLIER_RECEIPTS] != null)
            {
                listReceipts = (List<cReceipt>)Session[SESSION_NAME_SUPPLIER_RECEIPTS];
                return;
            }

            // Receipts that are deleted, cancelled, not for a supplier or without an entity ID are
            // excluded. A receipt qualifies if at least one of its payments has a payment type
            // with SAF-T code "TB".
            var receipts = (from dh in CompanyDatabase.DocumentHeaders
                            where dh.IsReceipt && !dh.IsDeleted && !dh.IsCanceled && dh.EntityType == (byte)eEntityType.Supplier && dh.EntityID != null
                               && CompanyDatabase.DocumentHeaderPayments.Any(p => p.DocumentHeaderID == dh.ID && p.PaymentType.SAFTCode == "TB")
                            orderby dh.DocumentDate descending
                            select new
                            {
                                dh.ID, dh.EntityID, EntityCode = dh.Entity.Code, dh.EntityName, EntityType = dh.Entity.EntityType, dh.EntityAddress, dh.EntityZipCode, dh.EntityLocation, dh.EntityCountryID,
                                dh.DocumentTypeID, DocumentTypeCode = dh.DocumentType.Code, DocumentTypeDesignation = dh.DocumentType.Designation, dh.DocumentNumber,
                                dh.DocumentCurrencyID, DocumentCurrencyCode = dh.Currency.CurrencyCode, dh.DocumentDate, dh.Total
                            }).ToList();

            // Each receipt starts unchecked, with a checkbox keyed by its document header ID.
            listReceipts = receipts.Select(r => new cReceipt(r.ID, false)
            {
                EntityID = r.EntityID,
                EntityCode = r.EntityCode,
                EntityName = r.EntityName,
                EntityType = r.EntityType,
                EntityAddress = r.EntityAddress,
                EntityZipCode = r.EntityZipCode,
                EntityLocation = r.EntityLocation,
                EntityCountryID = r.EntityCountryID,
                DocumentHeaderID = r.ID,
                DocumentTypeID = r.DocumentTypeID,
                DocumentTypeCode = r.DocumentTypeCode,
                DocumentTypeDesignation = r.DocumentTypeDesignation,
                DocumentNumber = r.DocumentNumber,
                DocumentCurrencyID = r.DocumentCurrencyID,
                DocumentCurrencyCode = r.DocumentCurrencyCode,
                DocumentDate = r.DocumentDate,
                DocumentTotal = r.Total
            }).ToList();

            // The null placeholder keeps the list non-empty, so the ElementAt(0) checks elsewhere
            // have an element to read.
            if (!listReceipts.Any())
            {
                listReceipts.Add(null);
            }

            // The same list object is cached, so later changes to checkboxes and Filtered flags
            // stay in the session.
            Session[SESSION_NAME_SUPPLIER_RECEIPTS] = listReceipts;
        }

        /// <summary>
        /// Builds new cReceipt copies that keep each receipt's checkbox state and Filtered flag.
        /// Totals in a currency other than the company's local one are converted and relabelled
        /// with the local currency.
        /// </summary>
        private List<cReceipt> ConvertReceiptListCurrenciesToLocalCurrency()
        {
            // Reads the first general configuration row for the local currency and for the
            // calculation helper.
            DorneTia.GeneralConfiguration gc = CompanyDatabase.GeneralConfigurations.First();
            BFCalculation BF_Calculation = new BFCalculation(this.CompanyDatabase, gc);
            Currency localCurrency = CompanyDatabase.Currencies.Where(c => c.ID == gc.LocalCurrencyID).FirstOrDefault();
            List<GenerateSEPAFile.cReceipt> listReceiptsConverted = new List<GenerateSEPAFile.cReceipt>();

            foreach (cReceipt receipt in listReceipts)
            {
                // A new cReceipt creates a new CheckBox, seeded with the original's Checked value,
                // so the copy can be filtered on selection.
                cReceipt rec = new cReceipt(receipt.DocumentHeaderID, receipt.cbSelectReceipt.Checked);
                rec.DocumentDate = receipt.DocumentDate;
                rec.DocumentHeaderID = receipt.DocumentHeaderID;
                rec.DocumentNumber = receipt.DocumentNumber;
                rec.DocumentTypeCode = receipt.DocumentTypeCode;
                rec.DocumentTypeDesignation = receipt.DocumentTypeDesignation;
                rec.DocumentTypeID = receipt.DocumentTypeID;
                rec.EntityID = receipt.EntityID;
                rec.EntityName = receipt.EntityName;
                rec.EntityType = receipt.EntityType;
                rec.EntityAddress = receipt.EntityAddress;
                rec.EntityLocation = receipt.EntityLocation;
                rec.EntityZipCode = receipt.EntityZipCode;
                rec.EntityCountryID = receipt.EntityCountryID;
                rec.Filtered = receipt.Filtered;
                rec.EntityCode = receipt.EntityCode;

                // Foreign totals are converted with document rounding and purchase prices. Totals
                // already in the local currency are copied unchanged.
                if (receipt.DocumentCurrencyID != localCurrency.ID) //Guardar em moeda local caso em moeda diferente
                {
                    Currency fromCurrency = CompanyDatabase.Currencies.Where(c => c.ID == receipt.DocumentCurrencyID).FirstOrDefault();
                    //DocumentTotal em moeda estrangeira convertido em moeda local
                    rec.DocumentTotal = BF_Calculation.ConvertCurrency(fromCurrency, receipt.DocumentTotal, localCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Purchase);

                    rec.DocumentCurrencyID = localCurrency.ID;
                    rec.DocumentCurrencyCode = localCurrency.CurrencyCode;
                }
                else //Caso não seja preciso converter moedas
                {
                    rec.DocumentTotal = receipt.DocumentTotal;
                    rec.DocumentCurrencyCode = receipt.DocumentCurrencyCode;
                    rec.DocumentCurrencyID = receipt.DocumentCurrencyID;
                }
                listReceiptsConverted.Add(rec);
            }
            return listReceiptsConverted;
        }

        /// <summary>
        /// Receives the grid's filter as a Dynamic LINQ where-clause and evaluates it against the
        /// cached receipts in memory. Rows that match are marked Filtered, and the session flag
        /// records whether any filter is active.
        /// </summary>
        private void wucFileList1_GetFilterParameters(string where)
        {
            // Clears earlier marks first, so only rows matching the new filter stay marked.
            SetReceiptsAsNotFiltered();
            // An empty clause means no filter, so the flag is set to true and later commands act
            // on all receipts.
            if (where != "")
            {
                IQueryable<GenerateSEPAFile.cReceipt> qReceipts = listReceipts.AsQueryable();
                foreach (GenerateSEPAFile.cReceipt ri in qReceipts.Where(where))
                {
                    ri.Filtered = true;
                }
                Session[SESSION_NAME_ALL_RECEIPTS_FILTERED] = false;
            }
            else
            {
                Session[SESSION_NAME_ALL_RECEIPTS_FILTERED] = true;
            }
        }
        /// <summary>
        /// Clears every receipt's Filtered flag. When the list only holds the null placeholder
        /// there are no flags to clear, so the loop is skipped.
        /// </summary>
        private void SetReceiptsAsNotFiltered()
        {
            if (listReceipts.ElementAt(0) != null)
            {
                foreach (var lr in listReceipts)
                {
                    lr.Filtered = false;
                }
            }
        }
        #endregion
    }
}
