/*
 * Builds and fills the document issue page's form: nested types carry messages, price changes,
 * processing results and cached detail rows, static and instance builders make the cells of a
 * detail row, and the Refresh methods copy DocumentHeader values into the page's controls. A
 * property cell comes from GetCellWithProperties, which asks GetCellProperties for the row's
 * buttons, and GetCellProperties makes each one through GetDocumentDetailProperty. The taxes cell
 * reads tax names from dicCachedTaxFees, and amounts are formatted with the decimals of
 * DocumentForeign.DocumentCurrency. Built rows are kept in session under a key tied to the issue
 * type. Each time they are read back, their controls are detached so this request's page can adopt
 * them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;
using Web.BusinessFunctions;
using Web.WebUserControls;
using DorneTia;

namespace Web.MTransactions
{
    public partial class DocumentIssue : WebUIBasePage
    {
        private string FocusFieldClientID = "";

        /// <summary>
        /// Holds one message for the user; type picks footer or message box display, and Icon
        /// starts as Warning unless set.
        /// </summary>
        public class cGenericMessage
        {
            public eGenericMessageType type;

            public wucMessagePanel.eIcon Icon = wucMessagePanel.eIcon.Warning;

            public string Title;

            public string Message;

            public string Extended;

            /// <summary>
            /// Maps the panel icon onto the matching message box icon, so one message can be shown
            /// either way; any panel icon other than Warning, Information or Error maps to None.
            /// </summary>
            public MessageBox.eIcon GetMessageBoxIcon()
            {
                switch (Icon)
                {
                    case wucMessagePanel.eIcon.Warning:
                        return MessageBox.eIcon.Warning;
                    case wucMessagePanel.eIcon.Information:
                        return MessageBox.eIcon.Information;
                    case wucMessagePanel.eIcon.Error:
                        return MessageBox.eIcon.Error;
                    default:
                        return MessageBox.eIcon.None;
                }
            }
        }

        /// <summary>
        /// Pairs a price before and after a change; the double difference is kept alongside but
        /// HasChanged compares only the two decimals.
        /// </summary>
        private class cPriceChange
        {
            public decimal previousPrice;

            public decimal newPrice;

            public double difference;

            public bool HasChanged()
            {
                return previousPrice != newPrice;
            }
        }

        /// <summary>
        /// Collects one document's processing outcome: header, type, currency and entity, error
        /// texts, client scripts to run after printing or email preview, and a success flag. The
        /// constructor sets the header and entity only, so DocumentType and Currency must be
        /// assigned before DocumentTypeCode, DocumentTypeDesignation or CurrencyCode are read, or
        /// they throw.
        /// </summary>
        public class cProcessDocument
        {
            public DocumentHeader DocumentHeader;

            public DocumentType DocumentType;

            public Currency Currency;

            public Entity Entity;

            public string ErrorMessage;

            public string ErrorMessageExtended;

            public string AfterPrintScript;

            public string EmailPreviewScript;

            public bool Success;

            public BFImportExport.cTACommunicationResult TACommunicationResult;

            /// <summary>
            /// ID and DocumentHeaderID both read the header's ID, so either name gives the same
            /// value.
            /// </summary>
            public int ID => DocumentHeader.ID;

            public int DocumentHeaderID => DocumentHeader.ID;

            public DateTime DocumentDate => DocumentHeader.DocumentDate;

            public string DocumentTypeCode => DocumentType.Code;

            public string DocumentTypeDesignation => DocumentType.Designation;

            public string DocumentNumber => DocumentHeader.DocumentNumber;

            public string CurrencyCode => Currency.CurrencyCode;

            public decimal Total => DocumentHeader.Total;

            /// <summary>
            /// Reads the Entity captured at construction, while EntityName reads the header, so the
            /// two can disagree if the header's entity changes afterwards; a null Entity throws
            /// here.
            /// </summary>
            public int EntityCode => (int)Entity.Code;

            public string EntityName => DocumentHeader.EntityName;

            /// <summary>
            /// Every text starts empty and Success starts false, so a result that is never filled
            /// in reads as a failure with no message.
            /// </summary>
            public cProcessDocument(DocumentHeader documentHeader)
            {
                DocumentHeader = documentHeader;
                Entity = documentHeader.Entity;
                ErrorMessage = "";
                ErrorMessageExtended = "";
                AfterPrintScript = "";
                EmailPreviewScript = "";
                Success = false;
                TACommunicationResult = null;
            }
        }

        /// <summary>
        /// One rendered detail row kept for reuse between requests: the row control, its property
        /// buttons, its default CSS class and the cell indexes of the properties, delete and select
        /// cells.
        /// </summary>
        private class cDetailsTableRow
        {
            public int DocumentDetailID;

            public string DefaultRowClass;

            public System.Web.UI.HtmlControls.HtmlTableRow TableRow;

            public List<ImageButton> Properties;

            public int ProperiesCellPosition;

            public int DeleteCellPosition;

            public int SelectCellPosition;
        }

        protected enum eDetailEventOnExternalWindowConfirmation
        {
            None = 0,
            CallDetailConfirmation = 1,
            CallDetailRefreshStock = 2,
            CallRefreshEditingDetail = 3
        }

        public enum eGenericMessageType
        {
            Footer,
            MessageBox
        }

        private cEditingDocumentDetail EditingDocumentDetail = new cEditingDocumentDetail();

        public cDocumentForeign DocumentForeign = new cDocumentForeign();

        private cDocumentClose DocumentClose = new cDocumentClose();

        public List<int> DocumentDetailsToRemove = new List<int>();

        private List<string> listMenuDisabledOptions = new List<string>();

        private List<string> listMenuHiddenOptions = new List<string>();

        private cExtraInformation ExtraInformation = new cExtraInformation(DefaultLinesPerPageOnOpenedDocuments);

        /// <summary>
        /// Tax fees keyed by TaxFeeID; AddCellTaxes indexes it directly, so it must hold every tax
        /// of the details being drawn before rows are built, or the lookup throws
        /// KeyNotFoundException.
        /// </summary>
        private Dictionary<int, TaxFee> dicCachedTaxFees = new Dictionary<int, TaxFee>();

        /// <summary>
        /// Appends a CSS class by internal type and, for selectable rows, wires a hover highlight.
        /// A Standard row gets the descriptive class if descriptive, else the return article class
        /// if tare, else nothing; descriptive wins when both flags are set. Extra and Hold rows get
        /// their own class and any other type adds none.
        /// </summary>
        public static void SetRowAttributes(ref System.Web.UI.HtmlControls.HtmlTableRow TR, bool isDescriptive, bool isTare, eDocumentDetailInternalType internalType, bool selectable)
        {
            switch (internalType)
            {
                case eDocumentDetailInternalType.Standard:
                    if (isDescriptive)
                    {
                        TR.Attributes["class"] += " cDocumentDetailsDescriptiveTransaction";
                    }
                    else if (isTare)
                    {
                        TR.Attributes["class"] += " cDocumentDetailsReturnArticleTransaction";
                    }
                    break;
                case eDocumentDetailInternalType.Extra:
                    TR.Attributes["class"] += " cDocumentDetailsExtra";
                    break;
                case eDocumentDetailInternalType.Hold:
                    TR.Attributes["class"] += " cDocumentDetailsHold";
                    break;
            }

            if (selectable)
            {
                TR.Attributes["onmouseover"] = "this.className='FileListHighLightRow';";
                // The mouse-out handler captures the class as it stands after the switch above, so
                // a class added to the row later is lost once the pointer leaves the row.
                TR.Attributes["onmouseout"] = "this.className='" + TR.Attributes["class"] + "';";
            }
        }

        /// <summary>
        /// Adds a cell naming the detail's first top-level tax, those with no parent and Type 0 or
        /// 1, ordered by ApplyOrder then ID. Type 0 shows a percentage, any other shows a fixed
        /// amount with the currency's article decimals. With more than one such tax an icon is
        /// added that opens the full list client-side via ShowTaxes; with none the cell holds a
        /// non-breaking space so it keeps its height.
        /// </summary>
        private System.Web.UI.HtmlControls.HtmlTableCell AddCellTaxes(System.Web.UI.HtmlControls.HtmlTableRow TR, string CSSClass, int documentDetailID, string ContentAlignment)
        {
            System.Web.UI.HtmlControls.HtmlTableCell htmlTableCell = new System.Web.UI.HtmlControls.HtmlTableCell();
            htmlTableCell.Attributes.Add("align", ContentAlignment);
            htmlTableCell.Attributes.Add("class", CSSClass);
            IOrderedQueryable<DocumentDetailTaxFee> orderedQueryable = CompanyDatabase.DocumentDetailTaxFees.Where((DocumentDetailTaxFee ddtf) => ddtf.DocumentDetailID == documentDetailID && ddtf.ParentDocumentDetailTaxFeeID == null && (ddtf.Type == 0 || ddtf.Type == 1)).OrderBy((DocumentDetailTaxFee ddtf) => ddtf.ApplyOrder).ThenBy((DocumentDetailTaxFee ddtf) => ddtf.ID);
            if (orderedQueryable.Any())
            {
                string text = "";
                DocumentDetailTaxFee documentDetailTaxFee = orderedQueryable.First();
                text = dicCachedTaxFees[documentDetailTaxFee.TaxFeeID].Designation;
                // Example: a 23 percent tax named with its designation reads as the designation
                // followed by "23%" in the percentage format, while a Type 1 fee of 0.5 reads as
                // the designation followed by 0.5 in the article decimal format.
                text = ((documentDetailTaxFee.Type != 0) ? (text + $" {documentDetailTaxFee.FixedAmount.ToString(Global.GetValueStringFormat(DocumentForeign.DocumentCurrency.ArticleDecimals))}") : (text + $" {documentDetailTaxFee.Percentage.ToString(Global.GetPercentageStringFormat())}%"));
                htmlTableCell.Controls.Add(new System.Web.UI.LiteralControl(text));
                if (orderedQueryable.Count() > 1)
                {
                    // cancelBubble stops the click from reaching the row's own handler, and
                    // returning false stops the postback.
                    htmlTableCell.Controls.Add(new System.Web.UI.LiteralControl($"<img src='{CurrentSession.Style.ImagesPath}DocumentIssueExtraContent.png' class='cDocumentIssueExtraContentImage' onclick='event.cancelBubble = true; ShowTaxes({documentDetailID},1); return(false);' />"));
                }
            }
            else
            {
                htmlTableCell.InnerHtml = "&nbsp;";
            }
            TR.Cells.Add(htmlTableCell);
            return htmlTableCell;
        }

        /// <summary>
        /// Builds, but does not add to any row, a cell holding the detail's property buttons and
        /// hands the button list back through listProperties. Up to four buttons are shown in full.
        /// With five or more only the first three are shown, followed by an icon that opens the
        /// rest client-side; for six buttons that is three buttons plus the icon.
        /// </summary>
        private System.Web.UI.HtmlControls.HtmlTableCell GetCellWithProperties(string CSSClass, DocumentDetail documentDetail, string ContentAlignment, out List<ImageButton> listProperties)
        {
            listProperties = GetCellProperties(this, DocumentIssueType, DocumentHeader, documentDetail, CurrentSession.ApplicationInfo);
            System.Web.UI.HtmlControls.HtmlTableCell htmlTableCell = new System.Web.UI.HtmlControls.HtmlTableCell();
            htmlTableCell.Attributes.Add("class", CSSClass);
            htmlTableCell.Attributes.Add("align", ContentAlignment);
            if (listProperties.Count <= 4)
            {
                foreach (ImageButton listProperty in listProperties)
                {
                    htmlTableCell.Controls.Add(listProperty);
                }
            }
            else
            {
                foreach (ImageButton item in listProperties.Take(3))
                {
                    htmlTableCell.Controls.Add(item);
                }
                System.Web.UI.HtmlControls.HtmlImage htmlImage = new System.Web.UI.HtmlControls.HtmlImage();
                htmlImage.Src = $"{CurrentSession.Style.ImagesPath}DocumentIssueExtraContent.png";
                htmlImage.Attributes.Add("class", "cDocumentIssueExtraContentImage");
                htmlImage.Attributes.Add("onclick", $"event.cancelBubble = true; ShowExtraProperties({documentDetail.ID}); return(false);");
                htmlTableCell.Controls.Add(htmlImage);
            }
            return htmlTableCell;
        }

        /// <summary>
        /// Collects the property buttons that apply to one detail, in a fixed order: article kind
        /// (Magazine, Composition or Matrix), serial numbers, batches, source order, resolve order,
        /// promotion, tax exemption reason, and finally Remarks. Remarks is added unconditionally,
        /// so the list always has at least one entry.
        /// </summary>
        public static List<ImageButton> GetCellProperties(WebUIBasePage Page, eDocumentIssueType DocumentIssueType, DocumentHeader DocumentHeader, DocumentDetail documentDetail, cApplicationInfo ApplicationInfo)
        {
            List<ImageButton> list = new List<ImageButton>();
            switch ((eArticleType)documentDetail.ArticleType)
            {
                case eArticleType.Magazine:
                    list.Add(GetDocumentDetailProperty(Page, "Magazine" + documentDetail.ID, "DocumentIssueIssueNumber.png", "DetailPropertyMagazine", ((int)documentDetail.ID).ToString(), "DocumentIssuePropertyMagazine"));
                    break;
                case eArticleType.Composition:
                    list.Add(GetDocumentDetailProperty(Page, "Composition" + documentDetail.ID, "DocumentIssueComposition.png", "DetailPropertyComposition", ((int)documentDetail.ID).ToString(), "DocumentIssuePropertyComposition"));
                    break;
                case eArticleType.Matrix:
                    list.Add(GetDocumentDetailProperty(Page, "Matrix" + documentDetail.ID, "DocumentIssueMatrix.png", "DetailPropertyMatrix", ((int)documentDetail.ID).ToString(), "DocumentIssuePropertyMatrix"));
                    break;
            }

            // Serial numbers apply only to non-Order, non-Budgeting transactions, and only to
            // articles with a serial number type, and only if the license option is present. The
            // license check comes last, after the cheaper field tests.
            if (DocumentHeader.TransactionType != (byte)eTransactionType.Order && DocumentHeader.TransactionType != (byte)eTransactionType.Budgeting && (eTypeOfControlOfSerialNumber)documentDetail.Article.TypeOfSerialNumber != eTypeOfControlOfSerialNumber.None && ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesSerialNumbersAndBatches))
            {
                list.Add(GetDocumentDetailProperty(Page, "SerialNumber" + documentDetail.ID, "DocumentIssueSerialNumber.png", "DetailPropertySerialNumber", ((int)documentDetail.ID).ToString(), "DocumentIssuePropertySerialNumber"));
            }

            // Batches additionally need batch stock control on the document type, and an article
            // that controls stock by batch.
            if (DocumentHeader.TransactionType != (byte)eTransactionType.Order && DocumentHeader.TransactionType != (byte)eTransactionType.Budgeting && DocumentHeader.DocumentType.StockControlByBatch && (eShouldDoStockControl)documentDetail.Article.ShouldDoStockControl == eShouldDoStockControl.YesByBatch && ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesSerialNumbersAndBatches))
            {
                list.Add(GetDocumentDetailProperty(Page, "Batches" + documentDetail.ID, "DocumentIssueBatches.png", "DetailPropertyBatches", ((int)documentDetail.ID).ToString(), "DocumentIssuePropertyBatches"));
            }

            // The order-source button appears when any relation for this detail is flagged as
            // coming from an order; this check queries the database once per detail.
            if (DocumentHeader.TransactionType != (byte)eTransactionType.Order && DocumentHeader.TransactionType != (byte)eTransactionType.Budgeting && Page.CompanyDatabase.DocumentDetailRelations.Any((DocumentDetailRelation ddor) => ddor.SourceIsFromOrder && ddor.DocumentDetailID == (int)documentDetail.ID))
            {
                list.Add(GetDocumentDetailProperty(Page, "Order" + documentDetail.ID, "DocumentIssueOrders.png", "DetailPropertyOrder", ((int)documentDetail.ID).ToString(), "DocumentIssuePropertyOrder"));
            }

            // Shown only on closed orders where less has been delivered than ordered.
            if (DocumentHeader.IsClosed && DocumentHeader.TransactionType == (byte)eTransactionType.Order && documentDetail.DeliveredQuantity < documentDetail.Quantity)
            {
                list.Add(GetDocumentDetailProperty(Page, "ResolveOrder" + documentDetail.ID, "DocumentIssueResolveOrder.png", "DetailPropertyResolveOrder", ((int)documentDetail.ID).ToString(), "DocumentIssuePropertyResolveOrder"));
            }

            // Promotion and tax exemption buttons are left off for Fabrication; any non-zero
            // promotion type shows the promotion button.
            if (DocumentIssueType != eDocumentIssueType.Fabrication && (ePromotionType)documentDetail.PromotionType != 0)
            {
                list.Add(GetDocumentDetailProperty(Page, "Promotion" + documentDetail.ID, "DocumentIssuePromotion.png", "DetailPropertyPromotion", ((int)documentDetail.ID).ToString(), "DocumentIssuePropertyPromotion"));
            }

            if (DocumentIssueType != eDocumentIssueType.Fabrication && new BFTax(Page.CompanyDatabase, Page.generalConfiguration).RequiresTaxExemptionReason(DocumentHeader, documentDetail, (bool)documentDetail.Article.CanAffectTaxReversion))
            {
                list.Add(GetDocumentDetailProperty(Page, "TaxExemptionReason" + documentDetail.ID, "DocumentIssueTaxExemptionReason.png", "DetailPropertyTaxExemptionReason", ((int)documentDetail.ID).ToString(), "DocumentIssuePropertyTaxExemptionReason"));
            }

            list.Add(GetDocumentDetailProperty(Page, "Remarks" + documentDetail.ID, "DocumentIssueRemarks.png", "DetailPropertyRemarks", ((int)documentDetail.ID).ToString(), "DocumentIssuePropertyRemarks"));
            return list;
        }

        /// <summary>
        /// Creates one property button whose ID is "DetailProperty" plus the kind and detail ID,
        /// for example DetailPropertyRemarks42 for detail 42, so each button on the page has its
        /// own ID. The postback carries CommandName and the detail ID as CommandArgument.
        /// CausesValidation is off, so clicking it does not run the page's validators.
        /// </summary>
        private static ImageButton GetDocumentDetailProperty(WebUIBasePage Page, string UniqueID, string ImageName, string CommandName, string CommandArgument, string TooltipResourceID)
        {
            return new ImageButton
            {
                ID = "DetailProperty" + UniqueID.ToString(),
                ImageUrl = $"{Page.CurrentSession.Style.ImagesPath}{ImageName}",
                CommandName = CommandName,
                CommandArgument = CommandArgument,
                ToolTip = Page.Resource.GetString(TooltipResourceID),
                CausesValidation = false
            };
        }

        /// <summary>
        /// The key appends the issue type as a byte to the base name, so each issue type open in
        /// one session keeps its own cached rows.
        /// </summary>
        private string GetDetailTableRowsSessionName()
        {
            return $"{SESSION_NAME_VISIBLE_DETAILS_ROWS}{(byte)DocumentIssueType}";
        }

        private void RemoveDetailTableRowsSession()
        {
            Session.Remove(GetDetailTableRowsSessionName());
        }

        private void DetailTableRowsSaveToSession(List<cDetailsTableRow> DetailTableRows)
        {
            Session[GetDetailTableRowsSessionName()] = DetailTableRows;
        }

        private List<cDetailsTableRow> DetailTableRowsGetFromSession()
        {
            // Returns null when nothing was saved under this issue type's key, and the caller must
            // handle that.
            List<cDetailsTableRow> DetailTableRows = (List<cDetailsTableRow>)Session[GetDetailTableRowsSessionName()];
            // The cached controls keep the page, naming container and automatic IDs of the request
            // that built them: each is taken out and put back, which clears them, so that this
            // page takes them in again when the rows are added.
            if (DetailTableRows != null)
                DetailTableRows.ForEach(DetailTableRow => DetachControls(DetailTableRow.TableRow));
            return DetailTableRows;
        }

        /// <summary>
        /// Recursively takes the control out of its parent, then removes and re-adds each child
        /// after its own subtree has been processed. The children are copied to a list first
        /// because the loop changes the collection it walks. Afterwards the control has no parent
        /// and its whole tree has been re-added under it.
        /// </summary>
        private static void DetachControls(System.Web.UI.Control control)
        {
            if (control.Parent != null)
                control.Parent.Controls.Remove(control);
            foreach (System.Web.UI.Control child in control.Controls.Cast<System.Web.UI.Control>().ToList())
            {
                DetachControls(child);
                control.Controls.Add(child);
            }
        }

        private void ShowDocumentEditDetails()
        {
            // Entity columns appear only for global orders. Taxes and both discounts are hidden
            // for Fabrication, Budgeting and global orders, while the price and total columns are
            // hidden only for Fabrication. The header cells and the editing cells must follow the
            // same rules, or the columns drift apart.
            TDEditingDetailsHeaderEntityCode.Visible = (eDocumentInternalType)DocumentHeader.InternalType == eDocumentInternalType.GlobalOrder;
            TDEditingDetailsHeaderEntityName.Visible = (eDocumentInternalType)DocumentHeader.InternalType == eDocumentInternalType.GlobalOrder;
            TDEditingDetailsHeaderTaxes.Visible = DocumentIssueType != eDocumentIssueType.Fabrication && DocumentIssueType != eDocumentIssueType.Budgeting && (eDocumentInternalType)DocumentHeader.InternalType != eDocumentInternalType.GlobalOrder;
            TDEditingDetailsHeaderUnitaryPrice.Visible = DocumentIssueType != eDocumentIssueType.Fabrication;
            TDEditingDetailsHeaderDiscount1.Visible = DocumentIssueType != eDocumentIssueType.Fabrication && DocumentIssueType != eDocumentIssueType.Budgeting && (eDocumentInternalType)DocumentHeader.InternalType != eDocumentInternalType.GlobalOrder;
            TDEditingDetailsHeaderDiscount2.Visible = DocumentIssueType != eDocumentIssueType.Fabrication && DocumentIssueType != eDocumentIssueType.Budgeting && (eDocumentInternalType)DocumentHeader.InternalType != eDocumentInternalType.GlobalOrder;
            TDEditingDetailsHeaderTotal.Visible = DocumentIssueType != eDocumentIssueType.Fabrication;
            TDEditingDetailsEntityCode.Visible = (eDocumentInternalType)DocumentHeader.InternalType == eDocumentInternalType.GlobalOrder;
            TDEditingDetailsEntityName.Visible = (eDocumentInternalType)DocumentHeader.InternalType == eDocumentInternalType.GlobalOrder;
            TDEditingDetailsTaxes.Visible = DocumentIssueType != eDocumentIssueType.Fabrication && DocumentIssueType != eDocumentIssueType.Budgeting && (eDocumentInternalType)DocumentHeader.InternalType != eDocumentInternalType.GlobalOrder;
            TDEditingDetailsUnitaryPrice.Visible = DocumentIssueType != eDocumentIssueType.Fabrication;
            TDEditingDetailsDiscount1.Visible = DocumentIssueType != eDocumentIssueType.Fabrication && DocumentIssueType != eDocumentIssueType.Budgeting && (eDocumentInternalType)DocumentHeader.InternalType != eDocumentInternalType.GlobalOrder;
            TDEditingDetailsDiscount2.Visible = DocumentIssueType != eDocumentIssueType.Fabrication && DocumentIssueType != eDocumentIssueType.Budgeting && (eDocumentInternalType)DocumentHeader.InternalType != eDocumentInternalType.GlobalOrder;
            TDEditingDetailsTotal.Visible = DocumentIssueType != eDocumentIssueType.Fabrication;
        }

        /// <summary>
        /// Shows the stored header totals. For an open document whose configuration has
        /// DocumentTotalsRoundingType 1, it shows the totals computed in ExtraInformation instead.
        /// All values use the currency's document decimals.
        /// </summary>
        private void ShowDocumentValues()
        {
            decimal num = DocumentHeader.TotalWithoutTaxesAfterDiscounts;
            decimal num2 = DocumentHeader.TotalTaxesApplied;
            decimal num3 = DocumentHeader.Total;
            if (!DocumentHeader.IsClosed && generalConfiguration.DocumentTotalsRoundingType == 1)
            {
                num = ExtraInformation.DocumentTotals.TotalWithoutTaxesAfterDiscounts;
                num2 = ExtraInformation.DocumentTotals.TotalTaxesApplied;
                num3 = ExtraInformation.DocumentTotals.Total;
            }
            lblDocumentTotalWithoutTaxesValue.Text = num.ToString(Global.GetValueStringFormat(DocumentForeign.DocumentCurrency.DocumentDecimals));
            // For transaction type 4 an extra total is shown, with PercentageToAdd applied when
            // present: a net total of 200 with 10 percent gives 200 + 200 × 10 / 100 = 220;
            // without a percentage it equals the net total.
            if (DocumentHeader.TransactionType == 4)
            {
                decimal num4 = num;
                if (DocumentHeader.PercentageToAdd.HasValue)
                {
                    num4 += (num * (decimal)DocumentHeader.PercentageToAdd.Value) / 100.0m;
                }
                lblDocumentTotalWithoutTaxesAfterAddingPercentageValue.Text = num4.ToString(Global.GetValueStringFormat(DocumentForeign.DocumentCurrency.DocumentDecimals));
            }
            lblDocumentTotalTaxesValue.Text = num2.ToString(Global.GetValueStringFormat(DocumentForeign.DocumentCurrency.DocumentDecimals));
            lblDocumentTotalValue.Text = num3.ToString(Global.GetValueStringFormat(DocumentForeign.DocumentCurrency.DocumentDecimals));
        }

        /// <summary>
        /// Entity code shows the entity's code, or "0" for a saved document with no entity; an
        /// unsaved document with no entity keeps whatever the box already held.
        /// </summary>
        private void RefreshEntityFormFields()
        {
            if (DocumentHeader.Entity != null)
            {
                txtEntityCode.Text = DocumentHeader.Entity.Code.ToString();
            }
            else if (IsDocumentSaved())
            {
                txtEntityCode.Text = "0";
            }
            if (DocumentHeader.EntityName != null)
            {
                // The name is cut to 30 characters, or 22 for Budgeting, so a 35-character name
                // shows its first 30. The tooltip below always carries the full name.
                byte length = 30;
                if (DocumentIssueType == eDocumentIssueType.Budgeting)
                {
                    length = 22;
                }
                lblEntityName.Text = ((DocumentHeader.EntityName.Length > length) ? DocumentHeader.EntityName.Substring(0, length) : DocumentHeader.EntityName);
            }
            else
            {
                lblEntityName.Text = "";
            }
            lblEntityName.ToolTip = DocumentHeader.EntityName;
            RefreshEntityStatusIcon();
        }

        /// <summary>
        /// The icon is hidden first, so a document that loses its entity also loses a previously
        /// shown icon.
        /// </summary>
        private void RefreshEntityStatusIcon()
        {
            imgEntityIcon.Visible = false;
            if (DocumentHeader.Entity != null)
            {
                imgEntityIcon.Visible = true;
                new BFEntity(CompanyDatabase, generalConfiguration).SetImageFromStatus(this, DocumentHeader.Entity, ref imgEntityIcon);
            }
        }

        private void RefreshDocumentTypeFormFields()
        {
            Global.SetSafeDropdownValue(ref ddlDocumentType, DocumentHeader.DocumentTypeID);
            // The electronic document icon appears when the serial signs documents. The warning
            // beside it appears only while the document is open and either the SMTP server or the
            // sender address is blank.
            imgElectronicDocument.Visible = DocumentHeader.DocumentSerial != null && DocumentHeader.DocumentSerial.SignDocumentsType != (eSignDocumentsType.None).AsByte();
            imgElectronicDocumentWarningEmailNotConfigured.Visible = !DocumentHeader.IsClosed && imgElectronicDocument.Visible && (string.IsNullOrEmpty(generalConfiguration.EmailSMTPServer) || string.IsNullOrEmpty(generalConfiguration.EmailFromAddress));
        }

        private void RefreshCurrencyFormFields()
        {
            Global.SetSafeDropdownValue(ref ddlCurrency, DocumentHeader.DocumentCurrencyID);
        }

        private void RefreshDocumentDateFormFields()
        {
            txtDocumentDate.Text = DocumentHeader.DocumentDate.ToShortDateString();
            if (DocumentHeader.DeliveryDate.HasValue)
            {
                txtDeliveryDate.Text = DocumentHeader.DeliveryDate.Value.ToShortDateString();
            }
            else
            {
                txtDeliveryDate.Text = "";
            }
        }

        private void RefreshSourceWarehouseFormFields()
        {
            Global.SetSafeDropdownValue(ref ddlSourceWarehouse, DocumentHeader.SourceWarehouseID);
        }

        private void RefreshDocumentNumberFormFields()
        {
            // Sets the current number in visual form, then refreshes the next-number hint; the
            // hint depends on the header's serial, type, date year, source warehouse and terminal.
            txtDocumentNumber.Text = new BFDocument(CompanyDatabase, generalConfiguration).GetDocumentNumberInVisualFormat(CurrentSession.CompanyCertificationCountry, DocumentHeader);
            ShowNextDocumentNumber();
        }

        private void ShowNextDocumentNumber()
        {
            BFDocument bFDocument = new BFDocument(CompanyDatabase, generalConfiguration);
            if (!DocumentHeader.IsClosed)
            {
                // Asks for the next number in visual form with the PeekFinal processing type; the
                // label shows only when a non-empty string comes back, and closed documents never
                // show it.
                string valueFromInternalFormat = bFDocument.GetNextDocumentNumber(DocumentHeader.DocumentSerial, DocumentHeader.DocumentType, CurrentSession.CompanyCertificationCountry, DocumentHeader.DocumentDate.Year, DocumentForeign.SourceWarehouse, DocumentHeader.TerminalConfiguration, eDocumentNumberingProcessingType.PeekFinal, eDocumentSerialFormatType.Visual, out long nextDocumentNumber, out string resultMessage, out int nextDocumentNumberFormatType);
                lblNextDocumentNumber.Visible = !string.IsNullOrEmpty(valueFromInternalFormat);
                lblNextDocumentNumber.Text = Resource.GetFormatedString("DocumentIssueNextDocumentNumberFormat", valueFromInternalFormat);
            }
            else
            {
                lblNextDocumentNumber.Visible = false;
            }
        }

        private void RefreshTargetWarehouseFormFields()
        {
            Global.SetSafeDropdownValue(ref ddlTargetWarehouse, DocumentHeader.TargetWarehouseID);
        }

        private void RefreshPaymentConditionFormFields()
        {
            Global.SetSafeDropdownValue(ref ddlPaymentCondition, DocumentHeader.PaymentConditionID);
        }

        private void RefreshPriceTypeFormFields()
        {
            // The list is cleared first so repeated calls do not duplicate items. The three
            // cost-price options are offered only when prices exclude tax, and the header's price
            // type is then selected among the rebuilt items.
            ddlPriceType.Items.Clear();
            FillWithPriceTypes<ePriceType>(generalConfiguration.VisibleSalePrices, ref ddlPriceType, "SalesPrice{0}", "PriceTypeSalesPrice{0}");
            if (!DocumentHeader.PricesIncludeTax)
            {
                ddlPriceType.Items.Add(new ListItem(Resource.GetString("PriceTypeAverageCostPrice"), "6"));
                ddlPriceType.Items.Add(new ListItem(Resource.GetString("PriceTypeGrossCostPrice"), "8"));
                ddlPriceType.Items.Add(new ListItem(Resource.GetString("PriceTypeNetCostPrice"), "7"));
            }
            Global.SetSafeDropdownValue(ref ddlPriceType, (int)DocumentHeader.PriceType);
        }

        private void RefreshSalesPersonFormFields()
        {
            Global.SetSafeDropdownValue(ref ddlSalesPerson, DocumentHeader.SalesPersonID);
        }

        private void RefreshDocumentDiscountPercentage()
        {
            // The validator's pattern is rebuilt from the current thread and the percentage
            // decimal count on each refresh, and it rejects negative values.
            revDocumentDiscountPercentage.ValidationExpression = Global.GetValidationExpressionForNumericField(System.Threading.Thread.CurrentThread, Global.GetPercentageDecimalCount(), allowNegative: false);
            txtDocumentDiscountPercentage.Text = DocumentHeader.DocumentDiscountPercentage.ToString(Global.GetPercentageStringFormat());
        }

        private void RefreshRetemptionAtSource()
        {
            revRetemptionAtSourcePercentage.ValidationExpression = Global.GetValidationExpressionForNumericField(System.Threading.Thread.CurrentThread, Global.GetPercentageDecimalCount(), allowNegative: false);
            txtRetemptionAtSourcePercentage.Text = DocumentHeader.RetemptionAtSourcePercentage.ToString(Global.GetPercentageStringFormat());
            lblRetemptionAtSourcePercentage.Text = Resource.GetString("DocumentIssueRetemptionAtSource");
            // For a known tax type outside Cape Verde, the label gets the tax type's resource text
            // in brackets. Only the part before the first hyphen is kept, less the character just
            // before it, then trimmed: "ABC - text" becomes "ABC". A hyphen at position 0 keeps
            // the whole text.
            if (DocumentHeader.RetemptionAtSourceTaxType.HasValue && CurrentSession.CompanyCertificationCountry != CertificationTools.eCertificationCountry.CapeVerde)
            {
                string @string = Resource.GetString($"RetemptionAtSourceTaxType{(eRetemptionAtSourceTaxType)DocumentHeader.RetemptionAtSourceTaxType.Value}");
                if (@string.IndexOf("-") > 0)
                {
                    @string = @string.Substring(0, @string.IndexOf("-") - 1).Trim();
                }
                Label obj = lblRetemptionAtSourcePercentage;
                obj.Text += " (" + @string + ")";
            }
        }

        private void RefreshAuthorizationStatus()
        {
            // SelectedValue must name an item already in the list; a status value with no matching
            // item makes the dropdown throw.
            ddlAuthorizationStatus.SelectedValue = DocumentHeader.AuthorizationStatus.ToString();
        }

        /// <summary>
        /// Colours the digital archive button orange when the document has archived files and
        /// normal otherwise; nothing changes while the button is hidden or no header is loaded.
        /// </summary>
        public void RefreshDigitalArchive()
        {
            if (wucButtonDigitalArchive.Visible && DocumentHeader != null)
            {
                if (DocumentHeader.HasDigitalArchive)
                {
                    wucButtonDigitalArchive.SetType(wucButton.eType.Orange);
                }
                else
                {
                    wucButtonDigitalArchive.SetType(wucButton.eType.Normal);
                }
            }
        }
    }
}
