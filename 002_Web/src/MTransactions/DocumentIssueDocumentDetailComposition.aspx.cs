/*
 * Shows and edits the component list (composition) of one document line, or of one component of a
 * line, inside a dialog window. OnInit reads the editing type and presented-values mode from the
 * query string. LoadDocument then loads the edited object from session or the database, and
 * LoadArticleComponents builds or restores a working cArticleComponents list kept in session under
 * a per-window key. Page_Load and each command handler redraw the table from that list. Insert,
 * select, composition, serial-number and batch actions open child windows that share objects
 * through session keys and call back RefreshList. Confirm validates the list, copies the
 * non-deleted components back onto the edited object in sort order, saves through BFDocument when
 * the line already exists, and then notifies the parent window or closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Web.BusinessFunctions;
using static Web.MFiles.ArticleCompositionList;
using Web.WebUserControls;
using DorneTia;

namespace Web.MTransactions
{
    /// <summary>
    /// Fields are rebuilt from the query string and session on every request in OnInit. Only the
    /// working component list and the ID picked for removal persist across postbacks, in session
    /// entries whose keys end with Window.ID, so that two open dialogs of this page use separate
    /// entries.
    /// </summary>
    public class DocumentIssueDocumentDetailComposition : WebUIBasePage
    {
        /// <summary>
        /// Document being issued, read from session key Document. When it is missing, LoadDocument
        /// returns false, the window is closed, and Page_Load returns early.
        /// </summary>
        private DocumentHeader DocumentHeader;
        /// <summary>
        /// Line whose composition is edited in every editing type except
        /// EditingDocumentDetailComponent. ConfirmForm refills its DocumentDetailCompositions and,
        /// when PageOperationID is positive, passes it by ref to ReplaceDocumentDetail.
        /// </summary>
        private cEditingDocumentDetail EditingDocumentDetail = null;
        /// <summary>
        /// Parent component when EditingType is EditingDocumentDetailComponent. Its
        /// editingDocumentDetailComponent supplies the starting list and receives the confirmed
        /// one. Local variables named articleComponent in several methods hide this field.
        /// </summary>
        private cArticleComponent articleComponent = null;

        /// <summary>
        /// Working list shown in the table. On postbacks LoadArticleComponents replaces this new
        /// instance with the one stored in session, so changes that the edit dialog makes to that
        /// session object appear after RefreshList.
        /// </summary>
        private cArticleComponents ArticleComponents = new cArticleComponents();
        /// <summary>
        /// Production type of the top-level line, forwarded to child windows in the query string.
        /// ValidateComposition skips all checks when it is Fabrication and the header's transaction
        /// type is not 3.
        /// </summary>
        private eArticleProductionType? mainProductionType = null;

        //Flag to know if this form is editable
        private bool isEditable = false;

        /// <summary>
        /// Defaults to Updated. In that mode, budgeting lists display quantities raised by the
        /// header's PercentageToAdd.
        /// </summary>
        private eDocumentIssuePresentedValues documentIssuePresentedValues = eDocumentIssuePresentedValues.Updated;

        /// <summary>
        /// The numeric values travel as the type query-string parameter. ShowComponentComposition
        /// opens this same page with type=1 to edit a nested component's list.
        /// </summary>
        private enum eEditingType : int
        {
            EditingDocumentDetail = 0,
            EditingDocumentDetailComponent = 1,
            OrderImportArticle = 2,
            StockImportArticle = 3,
            DocumentImportArticle = 4
        }

        /// <summary>
        /// Set in OnInit before LoadDocument runs, because LoadDocument, LoadArticleComponents,
        /// ListImageButtons and ConfirmForm all branch on it.
        /// </summary>
        private eEditingType EditingType = eEditingType.EditingDocumentDetail; //EditingType option

        /// <summary>
        /// Key prefix for the working list. Window.ID is appended, and the full key is passed as
        /// SessionName to the edit dialog so that the dialog works on the same object.
        /// </summary>
        public static string SESSION_NAME_DOCUMENT_ISSUE_ARTICLECOMPOSITION = "dicDocumentIssueArticleComposition";
        /// <summary>
        /// Key prefix, also suffixed with Window.ID. It holds the component ID chosen for deletion
        /// between the confirmation message and lbConfirmDelete_Command.
        /// </summary>
        public static string SESSION_NAME_DOCUMENT_ISSUE_ARTICLECOMPOSITION_ID_TO_REMOVE = "DocumentIssueArticleCompositionIDToRemove";

        /// <summary>
        /// Controls declared in the markup. The table body rows are not declared here;
        /// DrawArticleComponentsList builds them in code on every request.
        /// </summary>
        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected Label lblArticleCompositionListCode;
        protected HtmlTableCell TDDesignation;
        protected Label lblArticleCompositionListDesignation;
        protected Label lblArticleCompositionListUnity;
        protected Label lblArticleCompositionListQuantity;
        protected Label lblArticleCompositionListTotalQuantity;
        protected HtmlTableCell TDCurrentAvailableStock;
        protected Label lblCurrentAvailableStock;
        protected HtmlTableCell TDQuantityRequiredToPurchase;
        protected Label lblQuantityRequiredToPurchase;
        protected Label lblArticleCompositionListWarehouse;
        protected HtmlTableCell TDPrint;
        protected Label lblArticleCompositionListPrint;
        protected Label lblArticleCompositionListProperties;
        protected Label lblArticleCompositionListOrder;
        protected Label lblArticleCompositionListRemove;
        protected Panel panel2;
        protected HtmlTable TABLEArticleCompositionList;
        protected wucButton wucButtonInsert;
        protected wucButton wucButtonConfirm;
        protected wucButton wucButtonCancel;
        protected wucButton wucButtonClose;
        protected wucMessagePanel wucMessagePanel1;
        protected LinkButton lbConfirmDelete;
        protected LinkButton lbRefreshList;

        /// <summary>
        /// All loading happens during init, so Page_Load and the postback command handlers that
        /// follow find the document, the edited object and the list already in place.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            // Insert and Confirm are routed into ListImageButtons through wucButton_OnCommand.
            // Cancel and Close get client-side close scripts in Page_Load instead.
            wucButtonInsert.OnButtonClick += wucButton_OnCommand;
            wucButtonConfirm.OnButtonClick += wucButton_OnCommand;
            base.OnInit(e);

            AddCSS(CurrentSession.Style.FileList);
            AddCSS(CurrentSession.Style.DocumentIssue);

            //Check for the EditingType
            if (Request.QueryString["type"] != null)
                EditingType = (eEditingType)Convert.ToByte(Request.QueryString["type"]);

            // The type parameter above and presentedValues here are read the same way:
            // Convert.ToByte, then a cast to the enum. Convert.ToByte throws on text that is not a
            // number from 0 to 255. A type value outside eEditingType matches no branch in
            // LoadDocument, which then returns false.
            if (Request.QueryString["presentedValues"] != null)
                documentIssuePresentedValues = (eDocumentIssuePresentedValues)Convert.ToByte(Request.QueryString["presentedValues"]);

            // LoadDocument must run first because LoadArticleComponents reads
            // EditingDocumentDetail or articleComponent, which LoadDocument sets. The ||
            // short-circuits, so a failed document load skips the list load.
            if ((!LoadDocument()) || (!LoadArticleComponents()))
            {
                // Returning here leaves isEditable false and mainProductionType possibly unset.
                Window.Close();
                return;
            }

            // For the line-based editing types, LoadDocument has already taken the value from the
            // line. For the other types it comes from the query string, and Online is used when no
            // value is passed.
            if (!mainProductionType.HasValue)
            {
                if (Request.QueryString["mainProductionType"] != null)
                {
                    mainProductionType = (eArticleProductionType)Convert.ToByte(Request.QueryString["mainProductionType"]);
                }
                else
                {
                    mainProductionType = eArticleProductionType.Online;
                }
            }


            // Closed documents are read-only. Page_Load then hides Insert, Confirm and Cancel and
            // shows Close, and the rows get no move, select or remove controls.
            isEditable = (!DocumentHeader.IsClosed);
        }

        /// <summary>
        /// Loads the Document and EditingDocumentDetail
        /// </summary>
        private bool LoadDocument()
        {
            //Load Session Object
            if (Session["Document"] != null)
                DocumentHeader = (DocumentHeader)Session["Document"];

            // Each branch returns whether its target object was found. With no document in
            // session, or an EditingType that matches no branch, the method falls through to
            // false.
            if (DocumentHeader != null)
            {
                //Editing the DocumentDetail         
                if ((EditingType == eEditingType.EditingDocumentDetail) || (EditingType == eEditingType.DocumentImportArticle))
                {
                    // A nonzero PageOperationID means the line is saved, so it is reloaded through
                    // BFDocument. Otherwise the unsaved line held in session DocumentDetail is
                    // used.
                    if ((PageOperationID.HasValue) &&
                        (PageOperationID.Value != 0))
                    {
                        if (!new BFDocument(CompanyDatabase, generalConfiguration).LoadFromDocumentDetailID(PageOperationID.Value, out EditingDocumentDetail))
                        {
                            // Clears whatever the failed call left in the out parameter, so the
                            // method returns false.
                            EditingDocumentDetail = null;
                        }
                    }
                    else
                    {
                        EditingDocumentDetail = (cEditingDocumentDetail)Session["DocumentDetail"];
                    }

                    // The line's own production type wins, because OnInit reads mainProductionType
                    // from the query string only while it is still null.
                    if (EditingDocumentDetail != null)
                        mainProductionType = EditingDocumentDetail.ProductionType;

                    return (EditingDocumentDetail != null);
                }
                //Editing the DocumentDetailComponent
                else if (EditingType == eEditingType.EditingDocumentDetailComponent)
                {
                    // A nested dialog opened by ShowComponentComposition passes its own key
                    // (DocumentDetailComponentEditing plus the opener's Window.ID). Without
                    // SessionName, the shared DocumentDetailComponentEditing key is read, as set
                    // by the serial-number and batch actions.
                    if (Request.QueryString["SessionName"] != null)
                        articleComponent = (cArticleComponent)Session[Request.QueryString["SessionName"]];
                    else
                        articleComponent = (cArticleComponent)Session["DocumentDetailComponentEditing"];

                    return (articleComponent != null);
                }
                //Call for the Order Import Pre-Initialization. Called from DocumentIssueImportOrders       
                else if (EditingType == eEditingType.OrderImportArticle)
                {
                    // Only the EditingOrderDocumentDetail of the import entry stored in session
                    // DocumentImportOrdersDetail is used.
                    DocumentIssueImportOrders.cImportArticle importArticle = (DocumentIssueImportOrders.cImportArticle)Session["DocumentImportOrdersDetail"];

                    if (importArticle != null)
                    {
                        EditingDocumentDetail = importArticle.EditingOrderDocumentDetail;
                    }

                    return (EditingDocumentDetail != null);
                }
                //Call for the Stock Import Pre-Initialization
                else if (EditingType == eEditingType.StockImportArticle)
                {
                    // Stock-import counterpart of the branch above. It reads session
                    // DocumentImportStockDetail and uses its EditingDocumentDetail.
                    DocumentIssueImportStock.cImportArticle importArticle = (DocumentIssueImportStock.cImportArticle)Session["DocumentImportStockDetail"];

                    if (importArticle != null)
                    {
                        EditingDocumentDetail = importArticle.EditingDocumentDetail;
                    }

                    return (EditingDocumentDetail != null);
                }
            }

            // Reached when no document is in session or the editing type matches no branch.
            return false;
        }

        /// <summary>
        /// Builds the working list once per window: on the first request, or on a postback whose
        /// session entry is gone, it copies the source components into fresh cArticleComponent
        /// objects. Otherwise it reuses the stored instance, so reorders, deletions and dialog
        /// edits survive postbacks until ConfirmForm copies them back.
        /// </summary>
        private bool LoadArticleComponents()
        {
            if (!IsPostBack || Session[SESSION_NAME_DOCUMENT_ISSUE_ARTICLECOMPOSITION + Window.ID] == null)
            {
                List<cEditingDocumentDetailComponent> editingArticleComponents = null;
                if ((EditingType == eEditingType.EditingDocumentDetail) || (EditingType == eEditingType.OrderImportArticle) || (EditingType == eEditingType.StockImportArticle) || (EditingType == eEditingType.DocumentImportArticle))
                {
                    editingArticleComponents = EditingDocumentDetail.DocumentDetailCompositions;
                    // Main article's total quantity in absolute units. For example, quantity 4 in
                    // a unit whose UnitAbsoluteValue is 12 gives 48.
                    ArticleComponents.MainArticleTotalQuantity = (EditingDocumentDetail.Quantity * EditingDocumentDetail.UnitAbsoluteValue);
                }
                else if (EditingType == eEditingType.EditingDocumentDetailComponent)
                {
                    editingArticleComponents = articleComponent.editingDocumentDetailComponent.DocumentDetailCompositionComponents;
                    ArticleComponents.MainArticleTotalQuantity = (articleComponent.editingDocumentDetailComponent.Quantity * articleComponent.editingDocumentDetailComponent.UnitAbsoluteValue);
                }

                // Each component gets List.Count() + 1 as its UniqueID at the moment it is added,
                // so the IDs follow the source order.
                foreach (var editingArticleComponent in editingArticleComponents)
                {
                    ArticleComponents.Add(LoadArticleComponent(ArticleComponents.List.Count() + 1, editingArticleComponent));
                }

                // Stored under the window-specific key. The edit dialog receives this key as
                // SessionName, and later postbacks read the same object.
                Session[SESSION_NAME_DOCUMENT_ISSUE_ARTICLECOMPOSITION + Window.ID] = ArticleComponents;
            }
            else
            {
                ArticleComponents = (cArticleComponents)Session[SESSION_NAME_DOCUMENT_ISSUE_ARTICLECOMPOSITION + Window.ID];
            }

            return (ArticleComponents != null);
        }

        /// <summary>
        /// Copies one stored component into a new cArticleComponent and resolves its article, unit
        /// and source warehouse from the company database. Nested components are copied by
        /// recursion, and each level numbers its entries from 1.
        /// </summary>
        private cArticleComponent LoadArticleComponent(int UniqueID, cEditingDocumentDetailComponent editingArticleComponent)
        {
            // First() throws when no article matches ArticleComponentID. The unit lookup below
            // behaves the same way, while a missing warehouse is allowed.
            Article articleComponent = CompanyDatabase.Articles.Where(a => a.ID == editingArticleComponent.ArticleComponentID).First();
            Warehouse articleComponentSourceWarehouse = null;

            // The warehouse is optional. When none matches, SourceWarehouseID becomes 0 and
            // WarehouseID and WarehouseCode stay null, which the warehouse cell shows as blank.
            IQueryable<Warehouse> sourceWarehouses = CompanyDatabase.Warehouses.Where(w => w.ID == editingArticleComponent.SourceWarehouseID);
            if (sourceWarehouses.Any())
                articleComponentSourceWarehouse = sourceWarehouses.First();

            DorneTia.Unit componentUnit = CompanyDatabase.Units.Where(u => u.ID == editingArticleComponent.UnitID).First();
            cArticleComponent newArticleComponent = null;

            // UnitID and UnitAbsoluteValue are taken from the unit record just loaded, not from
            // the stored component. The other fields are copied as they are.
            newArticleComponent = new cArticleComponent(UniqueID)
            {
                Article = articleComponent,
                editingDocumentDetailComponent = new cEditingDocumentDetailComponent()
                {
                    ID = editingArticleComponent.ID,
                    ArticleComponentID = editingArticleComponent.ArticleComponentID,
                    ArticleID = editingArticleComponent.ArticleID,
                    Designation = editingArticleComponent.Designation,
                    ArticleType = editingArticleComponent.ArticleType,
                    ProductionType = editingArticleComponent.ProductionType,
                    FamilyID = editingArticleComponent.FamilyID,
                    SubFamilyID = editingArticleComponent.SubFamilyID,
                    SubSubFamilyID = editingArticleComponent.SubSubFamilyID,
                    UnitID = componentUnit.ID,
                    UnitAbsoluteValue = componentUnit.AbsoluteValue,
                    Print = editingArticleComponent.Print,
                    Quantity = editingArticleComponent.Quantity,
                    QuantityX = editingArticleComponent.QuantityX,
                    QuantityY = editingArticleComponent.QuantityY,
                    QuantityZ = editingArticleComponent.QuantityZ,
                    ParentTotalQuantity = editingArticleComponent.ParentTotalQuantity,
                    UnitaryPriceWithoutTaxes = editingArticleComponent.UnitaryPriceWithoutTaxes,
                    TotalWithoutTaxes = editingArticleComponent.TotalWithoutTaxes,
                    SortOrder = editingArticleComponent.SortOrder,
                    SourceWarehouseID = (articleComponentSourceWarehouse != null) ? articleComponentSourceWarehouse.ID : 0,
                    QuantityInStock = editingArticleComponent.QuantityInStock
                },
                Unit = componentUnit,
                UnitCode = componentUnit.UnitCode,
                UnitDesignation = componentUnit.Designation,
                WarehouseID = (articleComponentSourceWarehouse != null) ? articleComponentSourceWarehouse.ID : (int?)null,
                WarehouseCode = (articleComponentSourceWarehouse != null) ? (short?)articleComponentSourceWarehouse.WarehouseCode : null
            };

            //Add the cArticleComponent serial numbers
            if (editingArticleComponent.DocumentDetailCompositionSerialNumbers != null)
            {
                // Serial numbers get new IDs equal to their position (0, 1, 2, ...), because Count
                // is read while the new object is built, before Add runs.
                foreach (DocumentDetailCompositionSerialNumber editingDocumentDetailComponentSerialNumber in editingArticleComponent.DocumentDetailCompositionSerialNumbers)
                {
                    newArticleComponent.editingDocumentDetailComponent.DocumentDetailCompositionSerialNumbers.Add(new DocumentDetailCompositionSerialNumber()
                    {
                        ID = newArticleComponent.editingDocumentDetailComponent.DocumentDetailCompositionSerialNumbers.Count,
                        SerialNumber = editingDocumentDetailComponentSerialNumber.SerialNumber,
                    });
                }
            }

            //Add the cArticleComponent Batches
            if (editingArticleComponent.DocumentDetailCompositionBatches != null)
            {
                // Batches get the same position-based IDs as serial numbers. ArticleBatchID keeps
                // the link to the actual batch.
                foreach (cEditingDocumentDetailComponentBatch editingDocumentDetailComponentBatch in editingArticleComponent.DocumentDetailCompositionBatches)
                {
                    newArticleComponent.editingDocumentDetailComponent.DocumentDetailCompositionBatches.Add(new cEditingDocumentDetailComponentBatch()
                    {
                        ID = newArticleComponent.editingDocumentDetailComponent.DocumentDetailCompositionBatches.Count,
                        ArticleBatchID = editingDocumentDetailComponentBatch.ArticleBatchID,
                        Quantity = editingDocumentDetailComponentBatch.Quantity,
                        QuantityX = editingDocumentDetailComponentBatch.QuantityX,
                        QuantityY = editingDocumentDetailComponentBatch.QuantityY,
                        QuantityZ = editingDocumentDetailComponentBatch.QuantityZ
                    });
                }
            }

            //Add the cArticleComponent components
            if (editingArticleComponent.DocumentDetailCompositionComponents != null)
            {
                // Recurses into sub-components and keeps only the editingDocumentDetailComponent
                // of each returned wrapper. The UniqueID passed is the 1-based position within
                // this parent.
                foreach (cEditingDocumentDetailComponent editingDocumentDetailComponentComponent in editingArticleComponent.DocumentDetailCompositionComponents)
                {
                    newArticleComponent.editingDocumentDetailComponent.DocumentDetailCompositionComponents.Add(
                        LoadArticleComponent(newArticleComponent.editingDocumentDetailComponent.DocumentDetailCompositionComponents.Count() + 1, editingDocumentDetailComponentComponent).editingDocumentDetailComponent);
                }
            }

            return newArticleComponent;
        }


        /// <summary>
        /// Runs after OnInit. A null DocumentHeader means the document load failed and OnInit
        /// closed the window, so nothing is set up or drawn.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (DocumentHeader == null)
                return;

            // Button setup, header column visibility and focus run only on the first request. On
            // postbacks, view state carries these settings.
            if (!IsPostBack)
            {
                wucButtonInsert.InitButton("Insert", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonClose.InitButton("Close", "", wucButton.eType.Normal, wucButton.eState.Enable);

                wucButtonInsert.Visible = isEditable;
                wucButtonConfirm.Visible = isEditable;
                wucButtonCancel.Visible = isEditable;
                wucButtonClose.Visible = !isEditable;

                // ShowComponentComposition sets DoValidation, so a nested composition marks its
                // invalid components as soon as it opens.
                if (Request.QueryString["DoValidation"] != null)
                {
                    ValidateComposition();
                }


                // Budgeting lists swap the Print header cell for the stock and
                // quantity-to-purchase header cells. DrawArticleComponentsList adds the matching
                // body cells under the same condition, so the two places must change together.
                if (DocumentHeader.TransactionType == (byte)eTransactionType.Budgeting)
                {
                    TDCurrentAvailableStock.Visible = true;
                    TDQuantityRequiredToPurchase.Visible = true;
                    TDPrint.Visible = false;
                    TDDesignation.Attributes["class"] = "cDocumentIssueArticleCompositionDesignationBudgeting";
                }
                else
                {
                    TDCurrentAvailableStock.Visible = false;
                    TDQuantityRequiredToPurchase.Visible = false;
                    TDPrint.Visible = true;
                    TDDesignation.Attributes["class"] = "cDocumentIssueArticleCompositionDesignation";
                }

                if (isEditable)
                    wucButtonConfirm.Linkbutton.Focus();
                else
                    wucButtonClose.Linkbutton.Focus();
            }

            // Defines a client function RefreshList that posts back through lbRefreshList. Child
            // windows opened with OnConfirmFunction=RefreshList call it on this window; the
            // postback redraws the rows and lbRefreshList_Command revalidates them.
            Page.ClientScript.RegisterClientScriptBlock(GetType(), "RefreshList",
                string.Format("RefreshList=function tmpRefreshList() {{ {0}; }};\n", Page.ClientScript.GetPostBackEventReference(lbRefreshList, "")), true); // register refresh list function

            // Rows, and the dynamic buttons in them, are rebuilt on every request including
            // postbacks, so the buttons exist with the same IDs when their command events are
            // raised.
            DrawArticleComponentsList();
            // Cancel and Close only run the window's close script. Copying the list back onto the
            // edited object happens only in ConfirmForm.
            wucButtonCancel.OnClick = Window.GetCloseScript();
            wucButtonClose.OnClick = Window.GetCloseScript();

            // Escape closes the window in both cases. The Insert-key shortcut is mapped only for
            // editable documents.
            if (isEditable)
            {
                OverrideFormKeyInsert(wucButtonInsert);
                OverrideFormKeyEscape(Window.GetCloseScript());
            }
            else
            {
                OverrideFormKeyEscape(Window.GetCloseScript());
            }
        }

        /// <summary>
        /// Rebuilds the table body from the non-deleted components in SortOrder, one row per
        /// component, with cells in the order of the header row. It runs on every load and again
        /// after each command, so it clears the existing rows first.
        /// </summary>
        private void DrawArticleComponentsList()
        {
            bool evenLine = true;

            // For budgeting, the stock figures come from calculation dictionaries kept in session,
            // which are handed to this BFDocument instance. This page only reads them.
            BFDocument businessDocument = new BFDocument(CompanyDatabase, generalConfiguration);
            if ((DocumentHeader.TransactionType == (byte)eTransactionType.Budgeting) &&
                (Session["DocumentIssueBudgetingCalculationDictionaries"] != null))
            {
                businessDocument.SetBudgetingCalculationDictionaries((BFDocument.cBudgetingCalculationDictionaries)Session["DocumentIssueBudgetingCalculationDictionaries"]);
            }

            // Stock values need both stock accounting in the configuration and the stock-control
            // license option.
            bool showStock = generalConfiguration.AccountStock && CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.StockControlExistencesAndInventory);

            TABLEArticleCompositionList.Rows.Clear();
            foreach (cArticleComponent cArticleComponement in ArticleComponents.List.Values.Where(ac => !ac.Deleted).OrderBy(ac => ac.editingDocumentDetailComponent.SortOrder))
            {
                // evenLine alternates the row style, starting with an even row.
                HtmlTableRow TR = HTMLTools.CreateNewRow(evenLine, true, "");
                evenLine = !evenLine;

                HTMLTools.AddCell(TR, "cDocumentIssueArticleCompositionCode", cArticleComponement.Article.ArticleCode, "");

                Label lblArticleComponementDesignation = new Label();
                lblArticleComponementDesignation.Text = cArticleComponement.editingDocumentDetailComponent.Designation;

                if (DocumentHeader.TransactionType == (byte)eTransactionType.Budgeting)
                {
                    lblArticleComponementDesignation.CssClass = "spanStyle cDocumentIssueArticleCompositionDesignationLabelBudgeting";
                    HTMLTools.AddCell(TR, "cDocumentIssueArticleCompositionDesignationBudgeting", "left", lblArticleComponementDesignation);
                }
                else
                {
                    lblArticleComponementDesignation.CssClass = "spanStyle cDocumentIssueArticleCompositionDesignationLabel";
                    HTMLTools.AddCell(TR, "cDocumentIssueArticleCompositionDesignation", "left", lblArticleComponementDesignation);
                }

                HTMLTools.AddCell(TR, "cDocumentIssueArticleCompositionUnit", cArticleComponement.UnitCode, "center");

                // Only the displayed value may change below; the stored quantity stays as it is.
                double quantity = cArticleComponement.editingDocumentDetailComponent.Quantity;

                if ((documentIssuePresentedValues == eDocumentIssuePresentedValues.Updated) && (DocumentHeader.TransactionType == (byte)eTransactionType.Budgeting))
                {
                    // The percentage applies only when FieldToAddPercentage is 0 and
                    // PercentageToAdd has a value. For example, quantity 2 with PercentageToAdd 15
                    // displays as 2.3.
                    if (DocumentHeader.FieldToAddPercentage == 0)
                    {
                        if (DocumentHeader.PercentageToAdd.HasValue)
                            quantity = (quantity + (quantity * DocumentHeader.PercentageToAdd.Value / 100));
                    }
                }

                HTMLTools.AddCell(TR, "cDocumentIssueArticleCompositionQuantity", quantity.ToString(Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals)), "right");
                // The total column is the displayed quantity times ParentTotalQuantity. For
                // example, 2.3 with a parent total of 10 shows 23.
                HTMLTools.AddCell(TR, "cDocumentIssueArticleCompositionTotalQuantity", (quantity * cArticleComponement.editingDocumentDetailComponent.ParentTotalQuantity).ToString(Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals)), "right");

                if (DocumentHeader.TransactionType == (byte)eTransactionType.Budgeting)
                {
                    // Stock is shown only when stock display is on, the article has stock control,
                    // a stock quantity is recorded, and the component is not a Composition with
                    // ProductionType 0. Otherwise an empty cell keeps the columns aligned with the
                    // header.
                    if ((showStock) && 
                        (cArticleComponement.Article.ShouldDoStockControl != 0) &&
                        (cArticleComponement.editingDocumentDetailComponent.QuantityInStock.HasValue) &&
                        !((cArticleComponement.editingDocumentDetailComponent.ArticleType == eArticleType.Composition) && ((int)cArticleComponement.editingDocumentDetailComponent.ProductionType == 0)))
                    {
                        HTMLTools.AddCell(TR, "cDocumentIssueArticleCompositionCurrentAvailableStock", businessDocument.GetBudgetingDocumentDetailCompositionQuantityInStock(cArticleComponement.editingDocumentDetailComponent.ID).ToString(Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals)), "right");
                    }
                    else
                    {
                        HTMLTools.AddCell(TR, "cDocumentIssueArticleCompositionCurrentAvailableStock", "", "right");
                    }
                }

                // Same condition as the stock cell above. The value is looked up in the budgeting
                // dictionaries by component ID.
                if (DocumentHeader.TransactionType == (byte)eTransactionType.Budgeting)
                {
                    if ((showStock) &&
                        (cArticleComponement.Article.ShouldDoStockControl != 0) &&
                        (cArticleComponement.editingDocumentDetailComponent.QuantityInStock.HasValue) &&
                        !((cArticleComponement.editingDocumentDetailComponent.ArticleType == eArticleType.Composition) && ((int)cArticleComponement.editingDocumentDetailComponent.ProductionType == 0)))
                    {
                        HTMLTools.AddCell(TR, "cDocumentIssueArticleCompositionQuantityRequiredToPurchase", businessDocument.GetBudgetingDocumentDetailCompositionQuantityRequiredToPurchase(cArticleComponement.editingDocumentDetailComponent.ID).ToString(Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals)), "right");
                    }
                    else
                    {
                        HTMLTools.AddCell(TR, "cDocumentIssueArticleCompositionQuantityRequiredToPurchase", "", "right");
                    }
                }

                // The warehouse code is left blank when it is null or not positive.
                HTMLTools.AddCell(TR, "cDocumentIssueArticleCompositionWarehouse", ((cArticleComponement.WarehouseCode != null) && (cArticleComponement.WarehouseCode > 0)) ? cArticleComponement.WarehouseCode.ToString()
                                                                                                                                                               : "", "right");

                // The Print cell appears only outside budgeting, matching the visibility of the
                // TDPrint header. It shows a check-mark entity when Print is set.
                if (DocumentHeader.TransactionType != (byte)eTransactionType.Budgeting)
                {
                    HTMLTools.AddCell(TR, "cDocumentIssueArticleCompositionPrint", ((cArticleComponement.editingDocumentDetailComponent.Print) ? "&radic;" : "&nbsp;"), "center");
                }

                AddCellProperties(TR, "cDocumentIssueArticleCompositionProperties", cArticleComponement, "center");

                if (isEditable)
                {
                    //Create the move up image button 
                    ImageButton ibMoveUp = new ImageButton();
                    // Control IDs include the component ID, so each dynamic button is unique and
                    // gets the same ID when the row is recreated on postback.
                    ibMoveUp.ID = "MoveCompoundUp" + cArticleComponement.ID;

                    // The first visible component (lowest SortOrder) gets a disabled gray up arrow
                    // with no command, and the last gets a disabled down arrow. With a single
                    // component, both arrows are disabled. The ordering query runs again for each
                    // row.
                    if (cArticleComponement == ArticleComponents.List.Values.Where(ac => !ac.Deleted).OrderBy(ac => ac.editingDocumentDetailComponent.SortOrder).First())
                    {
                        ibMoveUp.Enabled = false;
                        ibMoveUp.ImageUrl = string.Format("{0}up2gray.png", ((WebUIBasePage)Page).CurrentSession.Style.ImagesPath);
                    }
                    else
                    {
                        ibMoveUp.ImageUrl = string.Format("{0}up2.png", ((WebUIBasePage)Page).CurrentSession.Style.ImagesPath);
                        ibMoveUp.CommandName = "ShowOrderUp";
                        ibMoveUp.CommandArgument = cArticleComponement.ID.ToString();
                        ibMoveUp.Command += new CommandEventHandler(this.ListImageButtons);
                    }

                    //Create the move down image button 
                    ImageButton ibMoveDown = new ImageButton();
                    ibMoveDown.ID = "MoveCompoundDown" + cArticleComponement.ID;

                    if (cArticleComponement == ArticleComponents.List.Values.Where(ac => !ac.Deleted).OrderBy(ac => ac.editingDocumentDetailComponent.SortOrder).Last())
                    {
                        ibMoveDown.Enabled = false;
                        ibMoveDown.ImageUrl = string.Format("{0}down2gray.png", ((WebUIBasePage)Page).CurrentSession.Style.ImagesPath);
                    }
                    else
                    {
                        ibMoveDown.ImageUrl = string.Format("{0}down2.png", ((WebUIBasePage)Page).CurrentSession.Style.ImagesPath);
                        ibMoveDown.CommandName = "ShowOrderDown";
                        ibMoveDown.CommandArgument = cArticleComponement.ID.ToString();
                        ibMoveDown.Command += new CommandEventHandler(this.ListImageButtons);
                    }

                    HtmlTableCell cellOrder = HTMLTools.AddCell(TR, "cDocumentIssueArticleCompositionOrder", "center", ibMoveUp, ibMoveDown);
                    // Marks the order cell so that the row-wide select click added below skips it.
                    HTMLTools.AddSkipOnClickAttribute(ref cellOrder);
                }
                else
                {
                    // Read-only rows still get empty order and remove cells, so the columns line
                    // up with the header.
                    HTMLTools.AddCell(TR, "cDocumentIssueArticleCompositionOrder", "", "");
                }

                if (isEditable)
                {
                    AddCellRemoveRow(TR, "cDocumentIssueArticleCompositionRemove", cArticleComponement.ID, "center");

                    // Hidden link button in a HideComponent cell. Each other cell without an
                    // onclick and not marked to skip gets this button's postback, so clicking the
                    // row sends Select with the component ID.
                    LinkButton lbSelect = new LinkButton();
                    lbSelect.ID = "lbSelect" + cArticleComponement.ID;
                    lbSelect.CommandName = "Select";
                    lbSelect.CommandArgument = cArticleComponement.ID.ToString();
                    lbSelect.Command += new CommandEventHandler(this.ListImageButtons);
                    HtmlTableCell cell = new HtmlTableCell();
                    cell.Attributes.Add("class", "HideComponent");
                    cell.Controls.Add(lbSelect);

                    foreach (HtmlTableCell tableCell in TR.Cells)
                    {
                        // The remove cell already has an onclick from AddCellRemoveRow, so it
                        // keeps its delete behavior.
                        if (string.IsNullOrEmpty(tableCell.Attributes["onclick"]))
                        {
                            if (!HTMLTools.SkipOnClickAttribute(tableCell))
                                tableCell.Attributes["onclick"] = Page.ClientScript.GetPostBackEventReference(lbSelect, "");
                        }
                    }

                    // Added after the loop, so the hidden cell itself gets no onclick.
                    TR.Cells.Add(cell);
                }
                else
                {
                    HTMLTools.AddCell(TR, "cDocumentIssueArticleCompositionRemove", "", "");
                }

                TABLEArticleCompositionList.Rows.Add(TR);
            }
        }

        /// <summary>
        /// Add the cell with clickable properties icons
        /// </summary>
        private void AddCellProperties(HtmlTableRow TR, string CSSClass, cArticleComponent articlecomponent, string ContentAlignment)
        {
            //Create the properties cell
            HtmlTableCell cell = new HtmlTableCell();
            // The non-breaking space keeps the cell from rendering empty when no icon is added.
            cell.Controls.Add(new LiteralControl("&nbsp;"));
            cell.Attributes.Add("class", CSSClass);
            cell.Attributes.Add("align", ContentAlignment);
            // Keeps clicks on property icons from also triggering the row's select postback.
            HTMLTools.AddSkipOnClickAttribute(ref cell);

            // Only Composition articles get an icon from this switch. The Magazine, Book and
            // Matrix branches add nothing.
            switch (articlecomponent.editingDocumentDetailComponent.ArticleType)
            {
                case eArticleType.Composition:
                    {
                        // Each icon's ID prefix differs by kind, so a component with several icons
                        // still has unique control IDs.
                        AddDocumentDetailProperty("Composition" + articlecomponent.ID, cell, "DocumentIssueComposition.png", "DetailPropertyComposition", articlecomponent.ID.ToString(), "DocumentIssuePropertyComposition");
                    }
                    break;
                case eArticleType.Magazine:
                    {
                    }
                    break;
                case eArticleType.Book:
                    {
                    }
                    break;
                case eArticleType.Matrix:
                    {
                    }
                    break;
            }

            // Serial numbers are not offered on budgeting lists, and only
            // when the article tracks serial numbers and the license allows it.
            if ((DocumentHeader.TransactionType != (byte)eTransactionType.Budgeting) &&
                (articlecomponent.Article.TypeOfSerialNumber != 0) &&
                CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesSerialNumbersAndBatches))
            {
                AddDocumentDetailProperty("SerialNumber" + articlecomponent.ID, cell, "DocumentIssueSerialNumber.png", "DetailPropertySerialNumber", articlecomponent.ID.ToString(), "DocumentIssuePropertySerialNumber");
            }

            // Batches apply only to articles whose ShouldDoStockControl is 2, again not on
            // budgeting lists.
            if ((DocumentHeader.TransactionType != (byte)eTransactionType.Budgeting) &&
                (articlecomponent.Article.ShouldDoStockControl == 2))
            {
                AddDocumentDetailProperty("Batches" + articlecomponent.ID, cell, "DocumentIssueBatches.png", "DetailPropertyBatches", articlecomponent.ID.ToString(), "DocumentIssuePropertyBatches");
            }

            //Add the validator
            cell.Controls.Add(articlecomponent.lblValidator);

            // The cell ends with the component's lblValidator, whose Visible flag
            // ValidateComposition sets. The label belongs to the component object, so its state
            // survives the table being rebuilt.
            TR.Cells.Add(cell);
        }

        /// <summary>
        /// Adds one icon button whose command, with the component ID as argument, is handled by
        /// ListImageButtons.
        /// </summary>
        private void AddDocumentDetailProperty(string UniqueID, HtmlTableCell Cell, string ImageName, string CommandName, string CommandArgument, string TooltipResourceID)
        {
            ImageButton ibEditProperty = new ImageButton();
            ibEditProperty.ID = "DetailProperty" + UniqueID;
            ibEditProperty.ImageUrl = string.Format("{0}{1}", CurrentSession.Style.ImagesPath, ImageName);
            // event.cancelBubble stops the click from reaching the row's onclick, so only this
            // button's postback runs.
            ibEditProperty.OnClientClick = string.Format("event.cancelBubble = true; {0};", Page.ClientScript.GetPostBackEventReference(ibEditProperty, ""));
            ibEditProperty.CommandName = CommandName;
            ibEditProperty.CommandArgument = CommandArgument;
            ibEditProperty.ToolTip = Resource.GetString(TooltipResourceID); ;
            // This postback skips page validation.
            ibEditProperty.CausesValidation = false;
            ibEditProperty.Command += new CommandEventHandler(this.ListImageButtons);

            Cell.Controls.Add(ibEditProperty);
        }

        /// <summary>
        /// Add the cell with the remove row button
        /// </summary>
        private void AddCellRemoveRow(HtmlTableRow TR, string CSSClass, int ID, string ContentAlignment)
        {
            // This button only asks for confirmation. The component is removed in
            // lbConfirmDelete_Command after the user answers Yes.
            ImageButton btnDeleteLine = new ImageButton();
            btnDeleteLine.ID = "DeleteCompound" + ID;
            btnDeleteLine.ImageUrl = string.Format("{0}ListDelete.gif", ((WebUIBasePage)Page).CurrentSession.Style.ImagesPath);
            btnDeleteLine.CommandName = "AskConfirmationForDelete";
            btnDeleteLine.CommandArgument = ID.ToString();
            btnDeleteLine.CausesValidation = false;
            btnDeleteLine.Command += new CommandEventHandler(this.ListImageButtons);

            HtmlTableCell cell = new HtmlTableCell();
            cell.Attributes.Add("class", CSSClass);
            cell.Attributes.Add("align", ContentAlignment);
            cell.Controls.Add(btnDeleteLine);
            // A click anywhere in the cell posts back as the delete button. Because this onclick
            // is set, DrawArticleComponentsList leaves the cell out of the row select.
            cell.Attributes["onclick"] = Page.ClientScript.GetPostBackEventReference(btnDeleteLine, "", false);

            TR.Cells.Add(cell);
        }

        /// <summary>
        /// Proccess the events f wucButton
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            // Passes a null sender; ListImageButtons does not read it.
            ListImageButtons(null, new CommandEventArgs(command, argument));
        }


        /// <summary>
        /// Proccess the ListImageButtons events
        /// </summary>
        protected void ListImageButtons(object sender, CommandEventArgs e)
        {
            // ArticleID is the parent article. It is the edited line's ArticleID for the
            // line-based types, the ArticleID query parameter for a nested component, and stays 0
            // otherwise.
            int ArticleID = 0;

            //Fill the ArticleID value
            if ((EditingType == eEditingType.EditingDocumentDetail) || (EditingType == eEditingType.OrderImportArticle) || (EditingType == eEditingType.StockImportArticle) || (EditingType == eEditingType.DocumentImportArticle))
            {
                ArticleID = EditingDocumentDetail.ArticleID;
            }
            else if (EditingType == eEditingType.EditingDocumentDetailComponent)
            {
                ArticleID = Convert.ToInt32(Request.QueryString["ArticleID"]);
            }

            // Every command falls through to the redraw at the end, so reordering and other list
            // changes show on the same postback.
            switch (e.CommandName)
            {
                //Insert very first Time any article composition
                case "Insert":
                    {
                        // Opens the edit dialog without an id to insert a new component into the
                        // session list named by SessionName. presentedValues is forwarded as its
                        // byte value.
                        Window.Open("ArticleCompositionEdit", "|ArticleCompositionInsertArticle",
                            string.Format("{0}DocumentIssueDocumentDetailCompositionEdit.aspx?ArticleID={1}&ArticleDesignation={2}&SessionName={3}&presentedValues={4}", CurrentSession.Path.HTTP.MTransactions, ArticleID, Server.UrlEncode(Request.QueryString["ArticleDesignation"]), SESSION_NAME_DOCUMENT_ISSUE_ARTICLECOMPOSITION + Window.ID, (byte)documentIssuePresentedValues),
                            550, 240, cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog);
                    }

                    break;

                case "Select":
                    {
                        // Opens the same dialog with id set to the component ID from the clicked
                        // row, to edit that component in the shared list.
                        Window.Open("ArticleCompositionEdit", "|ArticleCompositionEditArticle",
                            string.Format("{0}DocumentIssueDocumentDetailCompositionEdit.aspx?id={1}&ArticleID={2}&ArticleDesignation={3}&SessionName={4}", CurrentSession.Path.HTTP.MTransactions, e.CommandArgument, ArticleID, Server.UrlEncode(Request.QueryString["ArticleDesignation"]), SESSION_NAME_DOCUMENT_ISSUE_ARTICLECOMPOSITION + Window.ID),
                            550, 240, cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog);
                    }

                    break;

                case "AskConfirmationForDelete":
                    {
                        // The ID is kept in session because the answer to the confirmation arrives
                        // on a later postback, through lbConfirmDelete.
                        Session[SESSION_NAME_DOCUMENT_ISSUE_ARTICLECOMPOSITION_ID_TO_REMOVE + Window.ID] = Convert.ToInt32(e.CommandArgument);
                        MessageBox.Show(this, "FileListDeleteAskConfirmation", "", Resource.GetString("FileListDeleteConfirmationMessage"), "",
                                                    MessageBox.eButtons.YesNo, MessageBox.eIcon.Warning, false, new List<MessageBox.cResponseAction>() { new MessageBox.cResponseAction(MessageBox.eButton.Yes, lbConfirmDelete) }, false, true);
                    }

                    break;

                case "ShowOrderUp":
                    {
                        // Moves the component within the session list's SortOrder; the redraw
                        // below shows the new position.
                        ArticleComponents.ShowOrderUpFromID(Convert.ToInt32(e.CommandArgument));
                    }

                    break;

                case "ShowOrderDown":
                    {
                        // Counterpart of ShowOrderUp.
                        ArticleComponents.ShowOrderDownFromID(Convert.ToInt32(e.CommandArgument));
                    }

                    break;

                case "DetailPropertyComposition":
                    {
                        // The remaining property commands open child windows for the component
                        // whose ID is the command argument.
                        ShowComponentComposition(Convert.ToInt32(e.CommandArgument));
                    }

                    break;

                case "DetailPropertySerialNumber":
                    {
                        ShowComponentSerialNumbers(Convert.ToInt32(e.CommandArgument));
                    }

                    break;
                case "DetailPropertyBatches":
                    {
                        ShowComponentBatches(Convert.ToInt32(e.CommandArgument));
                    }

                    break;

                case "Confirm":
                    {
                        // ConfirmForm may close the window or call into the parent window; the
                        // list is still redrawn afterwards.
                        ConfirmForm();
                    }

                    break;
            }

            DrawArticleComponentsList();
        }

        /// <summary>
        /// Opens this same page for one component with type=1 and DoValidation=1. The component is
        /// stored under a key holding this window's ID, and that key is passed as SessionName. The
        /// child's ConfirmForm writes its list into that object's nested components and then calls
        /// RefreshList here.
        /// </summary>
        private void ShowComponentComposition(int ComponentID)
        {
            cArticleComponent articleComponent = ArticleComponents.GetFromID(ComponentID);

            string sessionName = "DocumentDetailComponentEditing" + Window.ID;
            Session[sessionName] = articleComponent;

            Window.Open(Window.ID + "Child",
                    Resource.GetFormatedString("DocumentIssueDocumentDetailComposition", articleComponent.editingDocumentDetailComponent.Designation),
                    string.Format("{0}DocumentIssueDocumentDetailComposition.aspx?type=1&ArticleID={1}&DoValidation=1&OnConfirmFunction=RefreshList&SessionName={2}&mainProductionType={3}", CurrentSession.Path.HTTP.MTransactions, articleComponent.editingDocumentDetailComponent.ArticleComponentID, sessionName, (byte)mainProductionType),
                    970, 380, cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog);
        }

        /// <summary>
        /// Hands the component over through the shared DocumentDetailComponentEditing key. The id
        /// in the URL is this page's PageOperationID.
        /// </summary>
        private void ShowComponentSerialNumbers(int ComponentID)
        {
            cArticleComponent articleComponent = ArticleComponents.GetFromID(ComponentID);

            Session["DocumentDetailComponentEditing"] = articleComponent;
            Window.Open("DocumentIssueDocumentDetailSerialNumber", Resource.GetFormatedString("DocumentIssueDocumentDetailSerialNumbers", articleComponent.editingDocumentDetailComponent.Designation),
            string.Format("{0}DocumentIssueDocumentDetailSerialnumbers.aspx?type=1&id={1}&OnConfirmFunction=RefreshList&mainProductionType={2}", CurrentSession.Path.HTTP.MTransactions, PageOperationID, ((byte)mainProductionType)),
            450, 350, cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog);
        }

        private void ShowComponentBatches(int ComponentID)
        {
            cArticleComponent articleComponent = ArticleComponents.GetFromID(ComponentID);

            // Removing DocumentDetailBatches first means the batches dialog finds no list left
            // under that key from an earlier call.
            Session.Remove("DocumentDetailBatches");
            Session["DocumentDetailComponentEditing"] = articleComponent;
            Window.Open("DocumentIssueDocumentDetailBatches", Resource.GetFormatedString("DocumentIssueDocumentDetailBatches", articleComponent.editingDocumentDetailComponent.Designation),
            string.Format("{0}DocumentIssueDocumentDetailBatches.aspx?type=1&OnConfirmFunction=RefreshList", CurrentSession.Path.HTTP.MTransactions),
            700, 300, cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog);
        }

        /// <summary>
        /// Confirms the Delete form.
        /// </summary>
        protected void lbConfirmDelete_Command(object sender, CommandEventArgs e)
        {
            // Does nothing when no ID is in session. After deletion, lists everywhere skip the
            // component, because they filter on the Deleted flag.
            if (Session[SESSION_NAME_DOCUMENT_ISSUE_ARTICLECOMPOSITION_ID_TO_REMOVE + Window.ID] != null)
            {
                //Remove the ID
                ArticleComponents.DeleteFromID(Convert.ToInt32(Session[SESSION_NAME_DOCUMENT_ISSUE_ARTICLECOMPOSITION_ID_TO_REMOVE + Window.ID]));

                //Refresh the contents of the ArticleComposition
                DrawArticleComponentsList();
            }
        }

        /// <summary>
        /// Saves the composition and close the form
        /// </summary>
        private void ConfirmForm()
        {
            // Nothing is written back while any component is invalid. ValidateComposition shows
            // the error message instead.
            if (ValidateComposition())
            {
                if ((EditingType == eEditingType.EditingDocumentDetail) || (EditingType == eEditingType.OrderImportArticle) || (EditingType == eEditingType.StockImportArticle) || (EditingType == eEditingType.DocumentImportArticle))
                {
                    // The target list is cleared and refilled below with fresh copies in
                    // SortOrder. Deleted components drop out, and the stored order becomes the
                    // displayed order.
                    EditingDocumentDetail.DocumentDetailCompositions.Clear();
                }
                else if (EditingType == eEditingType.EditingDocumentDetailComponent)
                {
                    articleComponent.editingDocumentDetailComponent.DocumentDetailCompositionComponents.Clear();
                }

                //Put all the list into the editing components
                foreach (cArticleComponent cArticleComponement in ArticleComponents.List.Values.Where(ac => !ac.Deleted).OrderBy(ac => ac.editingDocumentDetailComponent.SortOrder))
                {
                    //Load the new EditingDocumentDetailComponent
                    cEditingDocumentDetailComponent documentDetailComponent = LoadDocumentDetailComposition(cArticleComponement.editingDocumentDetailComponent);

                    // Same target choice as the clearing step above, one component at a time.
                    if ((EditingType == eEditingType.EditingDocumentDetail) || (EditingType == eEditingType.OrderImportArticle) || (EditingType == eEditingType.StockImportArticle) || (EditingType == eEditingType.DocumentImportArticle))
                    {
                        EditingDocumentDetail.DocumentDetailCompositions.Add(documentDetailComponent);
                    }
                    else if (EditingType == eEditingType.EditingDocumentDetailComponent)
                    {
                        articleComponent.editingDocumentDetailComponent.DocumentDetailCompositionComponents.Add(documentDetailComponent);
                    }
                }

                //Update the DocumentDetail if the update option is set
                if ((PageOperationID.HasValue) && (PageOperationID > 0))
                {
                    // Only a line that already exists in the database (positive PageOperationID)
                    // is saved here. Otherwise the updated in-memory line is left for the opening
                    // page.
                    BFDocument BussinessDocument = new BFDocument(CompanyDatabase, generalConfiguration);

                    bool stockControl = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.StockControlExistencesAndInventory);

                    // On failure the error is logged and shown, and the method returns before
                    // notifying the parent, so the window stays open.
                    if (!BussinessDocument.ReplaceDocumentDetail(stockControl, DocumentHeader, EditingDocumentDetail.ID, ref EditingDocumentDetail, Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company)))
                    {
                        LogTools.Add(LogTools.eType.FatalError, BussinessDocument.LastException.Message, Global.GetFormatedException(BussinessDocument.LastException, Request));
                        wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueErrorSavingChangesInComposition"), false);
                        return;
                    }
                }

                // There are three ways to finish. CallDetailConfirmation=1 runs ConfirmDetails in
                // the parent; an accepted OnConfirmFunction name is called in the parent;
                // otherwise the window just closes.
                if (Request.QueryString["CallDetailConfirmation"] == "1")
                {
                    Window.ExecuteJavascript(Window.ParentID, "ConfirmDetails()", Window.ID);
                }
                else if (IsScriptFunctionName(Request.QueryString["OnConfirmFunction"]))
                {
                    // The query-string name reaches the script only after IsScriptFunctionName has
                    // accepted it.
                    Window.ExecuteJavascript(Window.ParentID, string.Format("{0}();", Request.QueryString["OnConfirmFunction"]), Window.ID);
                }
                else
                {
                    Window.Close();
                }
            }
        }

        /// <summary>
        /// Accepts a non-empty name that does not start with a digit and contains only letters,
        /// digits, underscore, dollar or dot. For example, RefreshList and parent.Refresh pass,
        /// while Refresh() and 1abc fail.
        /// </summary>
        private static bool IsScriptFunctionName(string name)
        {
            if (string.IsNullOrEmpty(name) || char.IsDigit(name[0]))
                return false;

            return name.All(c => char.IsLetterOrDigit(c) || c == '_' || c == '$' || c == '.');
        }

        /// <summary>
        /// Deep-copies a component for saving, including its serial numbers, batches and nested
        /// components (by recursion). The component ID is not copied. A SourceWarehouseID of 0 or
        /// less is replaced by the header's SourceWarehouseID, so a component loaded without a
        /// matching warehouse gets the document's warehouse.
        /// </summary>
        private cEditingDocumentDetailComponent LoadDocumentDetailComposition(cEditingDocumentDetailComponent editingDocumentDetailComposition)
        {
            //Load the new EditingDocumentDetailComponent
            cEditingDocumentDetailComponent extEditingDocumentDetailComposition = new cEditingDocumentDetailComponent()
            {
                ArticleID = editingDocumentDetailComposition.ArticleID,
                ArticleComponentID = editingDocumentDetailComposition.ArticleComponentID,
                ArticleType = editingDocumentDetailComposition.ArticleType,
                ProductionType = editingDocumentDetailComposition.ProductionType,
                Designation = editingDocumentDetailComposition.Designation,
                FamilyID = editingDocumentDetailComposition.FamilyID,
                SubFamilyID = editingDocumentDetailComposition.SubFamilyID,
                SubSubFamilyID = editingDocumentDetailComposition.SubSubFamilyID,
                Print = editingDocumentDetailComposition.Print,
                Quantity = editingDocumentDetailComposition.Quantity,
                QuantityX = editingDocumentDetailComposition.QuantityX,
                QuantityY = editingDocumentDetailComposition.QuantityY,
                QuantityZ = editingDocumentDetailComposition.QuantityZ,
                ParentTotalQuantity = editingDocumentDetailComposition.ParentTotalQuantity,
                UnitaryPriceWithoutTaxes = editingDocumentDetailComposition.UnitaryPriceWithoutTaxes,
                TotalWithoutTaxes = editingDocumentDetailComposition.TotalWithoutTaxes,
                SortOrder = editingDocumentDetailComposition.SortOrder,
                SourceWarehouseID = (editingDocumentDetailComposition.SourceWarehouseID > 0) ? editingDocumentDetailComposition.SourceWarehouseID : DocumentHeader.SourceWarehouseID,
                UnitID = editingDocumentDetailComposition.UnitID,
                UnitAbsoluteValue = editingDocumentDetailComposition.UnitAbsoluteValue,
                QuantityInStock = editingDocumentDetailComposition.QuantityInStock
            };

            //Create Document Serial Numbers
            foreach (DocumentDetailCompositionSerialNumber documentDetailComponentSerialNumber in editingDocumentDetailComposition.DocumentDetailCompositionSerialNumbers)
            {
                // Serial numbers keep their ID and ArticleSerialNumberID; batches below keep
                // ArticleBatchID but not their ID.
                extEditingDocumentDetailComposition.DocumentDetailCompositionSerialNumbers.Add(new DocumentDetailCompositionSerialNumber()
                {
                    ID = documentDetailComponentSerialNumber.ID,
                    SerialNumber = documentDetailComponentSerialNumber.SerialNumber,
                    ArticleSerialNumberID = documentDetailComponentSerialNumber.ArticleSerialNumberID
                });
            }

            //Create Document Detail Composition Batches
            foreach (cEditingDocumentDetailComponentBatch editingDocumentDetailComponentBatch in editingDocumentDetailComposition.DocumentDetailCompositionBatches)
            {
                extEditingDocumentDetailComposition.DocumentDetailCompositionBatches.Add(new cEditingDocumentDetailComponentBatch()
                {
                    ArticleBatchID = editingDocumentDetailComponentBatch.ArticleBatchID,
                    Quantity = editingDocumentDetailComponentBatch.Quantity,
                    QuantityX = editingDocumentDetailComponentBatch.QuantityX,
                    QuantityY = editingDocumentDetailComponentBatch.QuantityY,
                    QuantityZ = editingDocumentDetailComponentBatch.QuantityZ
                });
            }

            //Create and load components compositions
            foreach (cEditingDocumentDetailComponent componentcomposition in editingDocumentDetailComposition.DocumentDetailCompositionComponents)
            {
                // Each nested component goes through the same copy, including the warehouse
                // fallback.
                extEditingDocumentDetailComposition.DocumentDetailCompositionComponents.Add(LoadDocumentDetailComposition(componentcomposition));
            }

            return extEditingDocumentDetailComposition;
        }

        /// <summary>
        /// Called by the RefreshList client function after a child dialog confirms. Page_Load has
        /// already redrawn the rows from the session list, and revalidating updates their marker
        /// labels before rendering.
        /// </summary>
        protected void lbRefreshList_Command(object sender, CommandEventArgs e)
        {
            ValidateComposition();
        }

        private bool ValidateComposition()
        {

            // Reports success without checking when the main line is produced by Fabrication and
            // the transaction type is not 3.
            if ((DocumentHeader.TransactionType != 3) &&
                (mainProductionType.HasValue) &&
                (mainProductionType.Value == eArticleProductionType.Fabrication))
            {
                return true;
            }
            BFArticle articleBussinessLogic = new BFArticle(CompanyDatabase, generalConfiguration);
            DateTime currentWorkingDate = Global.GetCurrentWorkingDate(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
            bool validComposition = true;

            // Clears any earlier message, so a list that is now valid shows none.
            wucMessagePanel1.ClearMessage();

            foreach (cArticleComponent cArticleComponement in ArticleComponents.List.Values.Where(ac => !ac.Deleted).OrderBy(ac => ac.editingDocumentDetailComponent.SortOrder))
            {
                // BFArticle checks each component against the document, the line ID (0 when
                // absent) and the working date. Every component is checked, so all invalid ones
                // get their marker rather than only the first.
                cArticleComponement.lblValidator.Visible = !(articleBussinessLogic.IsValidComponent(DocumentHeader, PageOperationID.GetValueOrDefault(), cArticleComponement.editingDocumentDetailComponent, CurrentSession.ApplicationInfo, currentWorkingDate));

                if ((validComposition) && (cArticleComponement.lblValidator.Visible))
                    validComposition = false;
            }

            // A single message covers all invalid components; the individual ones are shown by
            // their visible lblValidator labels.
            if (!validComposition)
                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("DocumentIssueDocumentDetailCompositionWithInvalidComponents"), false);

            return validComposition;
        }
    }
}
