/*
 * Adds or edits one component line of a composed article inside a document being issued, working
 * on a component list held in session. OnInit loads the document header and the list, plus the
 * component chosen by the page's operation ID when editing, and closes the window if that fails.
 * Page_Load fills the form on first load, and unit and quantity changes go through updateValues,
 * which recomputes the quantities and the total. Confirm runs ConfirmForm, which validates the
 * input, builds and prices a new component, then SaveAndClose copies it onto the edited entry or
 * appends it to the list and asks the parent window to refresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Web.UI;
using System.Web.UI.WebControls;
using Web.BusinessFunctions;
using static Web.MFiles.ArticleCompositionList;
using Web.WebUserControls;
using DorneTia;

namespace Web.MTransactions
{
    public partial class DocumentIssueDocumentDetailCompositionEdit : WebUIBasePage
    {
        /// <summary>
        /// Session key for a component prepared elsewhere; lbConfirmAndRefreshParentList_Command
        /// reads it and passes it straight to SaveAndClose, without going through ConfirmForm's
        /// checks.
        /// </summary>
        public const string SESSION_NAME_DOCUMENT_DETAIL_COMPONENT_EDITING = "DocumentDetailComponentEditing";

        protected override void OnInit(EventArgs e)
        {
            // Wiring the handler in OnInit puts it in place on every request, postbacks included,
            // before postback events are raised.
            this.wucButtonConfirm.OnButtonClick += wucButton_OnCommand;

            base.OnInit(e);
            this.AddCSS(this.CurrentSession.Style.DocumentIssue);
            
            // LoadInformation runs on every request because the fields it fills are not kept
            // between requests; when it fails, the window is closed and the rest of OnInit is
            // skipped.
            if (!this.LoadInformation())
            {
                this.Window.Close();
                return;
            }
        }

        /// <summary>
        /// Document being issued, read from the "Document" session entry; its transaction type
        /// decides whether the print row is shown and whether stock is looked up.
        /// </summary>
        private DorneTia.DocumentHeader DocumentHeader;
        /// <summary>
        /// Component being edited, taken from articleComponents; null means insert mode.
        /// SaveAndClose writes onto this same object, so an edit changes the list entry in place.
        /// </summary>
        private cArticleComponent articleComponent = null;
        /// <summary>
        /// Component list read from session; new components are appended to it, and its
        /// MainArticleTotalQuantity and next sort order feed new lines.
        /// </summary>
        private cArticleComponents articleComponents = null;

        /// <summary>
        /// Returns true in two cases: the list exists and no operation ID is given (insert), or the
        /// ID matches a component in the list (edit). A missing header, a missing list or an
        /// unknown ID returns false.
        /// </summary>
        private bool LoadInformation()
        {
            if(this.Session["Document"] != null)
            {
                this.DocumentHeader = (DorneTia.DocumentHeader)this.Session["Document"];
            }

            if (this.DocumentHeader == null)
            { return false; }

            // The list's session key defaults to the composition page's constant; a "SessionName"
            // query value replaces it, so a caller can point this page at another list.
            string SessionName = DocumentIssueDocumentDetailComposition.SESSION_NAME_DOCUMENT_ISSUE_ARTICLECOMPOSITION;

            if (this.Request.QueryString["SessionName"] != null)
            {
                SessionName = this.Request.QueryString["SessionName"];
            }

            if (this.Session[SessionName] != null)
            {
                this.articleComponents = (cArticleComponents)this.Session[SessionName];
                // With no operation ID the page is in insert mode and succeeds at once, leaving
                // articleComponent null.
                if (this.PageOperationID.HasValue)
                {
                    cArticleComponent component = this.articleComponents.GetFromID(this.PageOperationID.Value);
                    if (component != null)
                    {
                        this.articleComponent = component;
                    }
                }
                else
                { return true; }
            }

            // Reached when an ID was given but not found, or when the list was missing; in both
            // cases articleComponent is still null and the load fails.
            return( this.articleComponent != null);
        }

        /// <summary>
        /// Runs on every request: resets the message panel and help lists and registers the client
        /// hooks again; control defaults and BindForm run only on the first, non-postback load.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            this.wucMessagePanel1.ClearMessage();
            wucHLArticleCode.HelpWindowProperties = wucFileList.eFileListQueryProperties.None;
            this.WucHLWarehouseCode.HelpWindowProperties = wucFileList.eFileListQueryProperties.None;

            // Se for necessario filtrar os artigos, ex: (artigo.ArticleType == (byte)eArticleType.Regular || artigo.ArticleType == (byte)eArticleType.Composition))
            wucHLArticleCode.CustomQuery = string.Format(
                "(ArticleType=={0} || ArticleType=={1})", ((byte)eArticleType.Regular), ((byte)eArticleType.Composition));

            // Ties the warehouse text box to a web-service call that fills the designation label
            // when the code changes, reporting through cvWarehouseCode.
            WebServiceCall.UpdateOnChange(this.ScriptManager1, this.txtWarehouseCode, this.lblWarehouseDesignation, 
                "GetWarehouseDesignationFromCode", this.cvWarehouseCode, false);
            
            RegisterTextboxHelp(this.txtArticleCode, this.wucHLArticleCode);
            RegisterTextboxHelp(this.txtWarehouseCode, this.WucHLWarehouseCode);

            if (!this.IsPostBack)
            {
                this.wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                this.wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                this.wucButtonCancel.OnClick = Window.GetCloseScript();
                // Defaults for a new line: each quantity starts at 1, formatted with the
                // configured number of quantity decimals; BindForm overwrites them when a
                // component is being edited.
                this.txtQuantity.Text = 1.ToString(Global.GetQuantityStringFormat(this.generalConfiguration.QuantityNumberOfDecimals));
                this.txtQuantityX.Text = 1.ToString(Global.GetQuantityStringFormat(this.generalConfiguration.QuantityNumberOfDecimals));
                this.txtQuantityY.Text = 1.ToString(Global.GetQuantityStringFormat(this.generalConfiguration.QuantityNumberOfDecimals));
                this.txtQuantityZ.Text = 1.ToString(Global.GetQuantityStringFormat(this.generalConfiguration.QuantityNumberOfDecimals));
                this.cbPrint.Checked = false;

                // Each regex validator gets a numeric pattern built from the current thread and
                // the same configured decimal count used for formatting.
                revQuantity.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, this.generalConfiguration.QuantityNumberOfDecimals, true);
                revQuantityX.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, this.generalConfiguration.QuantityNumberOfDecimals, true);
                revQuantityY.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, this.generalConfiguration.QuantityNumberOfDecimals, true);
                revQuantityZ.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, this.generalConfiguration.QuantityNumberOfDecimals, true);

                // The print option is hidden for transfer documents; cbPrint stays false from
                // above unless BindForm sets it.
                this.TRPrint.Visible = (this.DocumentHeader.TransactionType != (int)eTransactionType.Transfer);

                BindForm();
            }


            // Defines a client-side function ConfirmAndRefreshParentList that posts back through
            // the link button, which ends in lbConfirmAndRefreshParentList_Command; it is
            // registered on every request so it exists after each render.
            this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "ConfirmAndRefreshParentList",
                string.Format("ConfirmAndRefreshParentList=function tmpConfirmAndRefreshParentList() {{ {0}; }};\n", this.Page.ClientScript.GetPostBackEventReference( this.lbConfirmAndRefreshParentList, "")), true);

            // Escape in the form runs the same close script as the Cancel button.
            this.OverrideFormKeyEscape(this.Window.GetCloseScript());
        }

        /// <summary>
        /// Fills the form from articleComponent when editing, then calls updateValues so the
        /// quantity rows and total match the selected unit. Edit mode relies on LoadInformation
        /// having found the component.
        /// </summary>
        private void BindForm()
        {
            // In edit mode the article code comes from the component being edited and is locked.
            if (this.PageOperation == ePageOperation.Edit)
            {
                this.txtArticleCode.Text = articleComponent.Article.ArticleCode;
                this.txtArticleCode.Enabled = false;
                this.wucHLArticleCode.Visible = false;
                // RefreshArticle must run after the code is set, because it looks the article up
                // by the text box value to fill the designation and the unit list.
                RefreshArticle();
                this.ddlUnit.Focus();
            }
            else
            {
                this.txtArticleCode.Focus();
            }

            if(this.articleComponent != null)
            {
                this.txtQuantity.Text = articleComponent.editingDocumentDetailComponent.Quantity.ToString(Global.GetQuantityStringFormat(this.generalConfiguration.QuantityNumberOfDecimals));
                this.txtQuantityX.Text = articleComponent.editingDocumentDetailComponent.QuantityX.ToString(Global.GetQuantityStringFormat(this.generalConfiguration.QuantityNumberOfDecimals));
                this.txtQuantityY.Text = articleComponent.editingDocumentDetailComponent.QuantityY.ToString(Global.GetQuantityStringFormat(this.generalConfiguration.QuantityNumberOfDecimals));
                this.txtQuantityZ.Text = articleComponent.editingDocumentDetailComponent.QuantityZ.ToString(Global.GetQuantityStringFormat(this.generalConfiguration.QuantityNumberOfDecimals));
                // The total shown is the component quantity times its parent's total quantity,
                // e.g. 2.5 per parent × 4 parents = 10.
                this.txtTotalQuantity.Text = (articleComponent.editingDocumentDetailComponent.Quantity * articleComponent.editingDocumentDetailComponent.ParentTotalQuantity).ToString(Global.GetQuantityStringFormat(this.generalConfiguration.QuantityNumberOfDecimals));
                this.cbPrint.Checked = articleComponent.editingDocumentDetailComponent.Print;

                int? articleComponentWarehouseCode = articleComponent.WarehouseCode;
                // Only a positive warehouse code is shown; null or zero leaves the warehouse
                // fields empty.
                if((articleComponentWarehouseCode).GetValueOrDefault() > 0 && (articleComponentWarehouseCode).HasValue)
                {
                    var warehouse = this.CompanyDatabase.Warehouses.Where(w => (int)w.WarehouseCode == articleComponent.WarehouseCode);
                    if (warehouse != null)
                    {
                        this.txtWarehouseCode.Text = articleComponent.WarehouseCode.ToString();
                        this.lblWarehouseDesignation.Text = warehouse.First().Designation;
                    }
                }
            }
            // Rewrites the quantity text and shows either the single or the X/Y/Z row for the unit
            // now selected in ddlUnit.
            this.updateValues();

        }

        /// <summary>
        /// Looks the typed article up, shows its designation and refills ddlUnit with the units
        /// sharing its unit type; an unknown code leaves the label and the list as they were.
        /// </summary>
        private void RefreshArticle()
        {
            DorneTia.Article article = this.GetSelectedArticle();
            if (article != null)
            {
                this.lblArticleDesignation.Text = article.Designation;

                this.ddlUnit.Items.Clear();
                foreach (DorneTia.Unit unidade in this.CompanyDatabase.Units.Where(un => un.UnitType == article.UnitType))
                {
                    this.ddlUnit.Items.Add( new System.Web.UI.WebControls.ListItem(unidade.Designation, unidade.ID.ToString()));
                }

                if(this.articleComponent != null)
                {
                    // The list was just rebuilt, so any earlier selection is gone; in edit mode
                    // the stored unit is selected again through SetSafeDropdownValue.
                    Global.SetSafeDropdownValue(ref this.ddlUnit, this.articleComponent.editingDocumentDetailComponent.UnitID);
                }
            }
        }

        /// <summary>
        /// Exact match on the article code in the text box; when several match the first is taken,
        /// and an empty box or unknown code gives null.
        /// </summary>
        private DorneTia.Article GetSelectedArticle()
        {
            if (!string.IsNullOrEmpty(this.txtArticleCode.Text))
            {
                var query = this.CompanyDatabase.Articles.Where(a => a.ArticleCode == this.txtArticleCode.Text);
                if (query.Any())
                {
                    return query.First();
                }
            }

            return null;
        }

        /// <summary>
        /// Changing the article changes the allowed units, so the unit list is rebuilt before
        /// quantities are recalculated.
        /// </summary>
        protected void txtArticleCode_TextChanged(object sender, EventArgs e)
        {
            this.RefreshArticle();
            this.updateValues();
        }

        protected void ddlUnit_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.updateValues();
        }


        protected void txtQuantity_TextChanged(object sender, System.EventArgs e)
        {
            this.updateValues();
        }

        protected void txtQuantityXYZ_TextChanged(object sender, System.EventArgs e)
        {
            this.updateValues();
        }


        /// <summary>
        /// Parses the four quantity boxes, stops if any is invalid, then reads the selected unit.
        /// For a plain unit X takes Quantity and Y and Z become 1; for an X/Y/Z unit Quantity
        /// becomes their product. All four boxes are rewritten in the configured format and the
        /// total is Quantity times the list's MainArticleTotalQuantity.
        /// </summary>
        private void updateValues()
        {
            double Quantity = 0;
            // A value that does not parse marks its regex validator invalid, which flags that box
            // and makes the check below return early.
            if (!double.TryParse(this.txtQuantity.Text, out Quantity))
            {
                this.revQuantity.IsValid = false;
            }

            double QuantityX = 0;
            if (!double.TryParse(this.txtQuantityX.Text, out QuantityX))
            {
                this.revQuantityX.IsValid = false;
            }

            double QuantityY = 0;
            if (!double.TryParse(this.txtQuantityY.Text, out QuantityY))
            {
                this.revQuantityY.IsValid = false;
            }

            double QuantityZ = 0;
            if (!double.TryParse(this.txtQuantityZ.Text, out QuantityZ))
            {
                this.revQuantityZ.IsValid = false;
            }

            // The early return also happens when a validator was already invalid, leaving the text
            // and the total untouched.
            if (!this.revQuantity.IsValid || !this.revQuantityX.IsValid || !this.revQuantityY.IsValid || !this.revQuantityZ.IsValid)
                return;
            Article article = this.GetSelectedArticle();
            if (article != null)
            {
                decimal AbsoluteValue = 1;
                Boolean useXYZ = false;

                // If GetUnitInfo returns null, useXYZ stays false and the single quantity row is
                // shown.
                var UnitObj = new BFUnit(this.CompanyDatabase).GetUnitInfo(Convert.ToInt32(this.ddlUnit.SelectedValue));
                if (UnitObj != null)
                {
                    AbsoluteValue = (decimal) UnitObj.AbsoluteValue;
                    useXYZ = UnitObj.UseXYZQuantity;
                }

                // Only one of the two quantity rows is visible at a time.
                this.TRQuantity.Visible = !useXYZ;
                this.TRQuantityXYZ.Visible = useXYZ;

                if (!useXYZ)
                {
                    // Example: Quantity 5 with a plain unit stores X=5, Y=1, Z=1, so the X/Y/Z
                    // fields stay consistent with the single quantity.
                    QuantityX = Quantity;
                    QuantityY = 1;
                    QuantityZ = 1;
                }
                else
                {
                    // Example: X=2, Y=3, Z=0.5 gives Quantity 3.
                    Quantity = QuantityX * QuantityY * QuantityZ;
                }

                this.txtQuantity.Text = Quantity.ToString(Global.GetQuantityStringFormat(this.generalConfiguration.QuantityNumberOfDecimals));
                this.txtQuantityX.Text = QuantityX.ToString(Global.GetQuantityStringFormat(this.generalConfiguration.QuantityNumberOfDecimals));
                this.txtQuantityY.Text = QuantityY.ToString(Global.GetQuantityStringFormat(this.generalConfiguration.QuantityNumberOfDecimals));
                this.txtQuantityZ.Text = QuantityZ.ToString(Global.GetQuantityStringFormat(this.generalConfiguration.QuantityNumberOfDecimals));

                // Example: Quantity 3 with MainArticleTotalQuantity 4 shows 12; BindForm fills the
                // same box from the component's ParentTotalQuantity instead.
                this.txtTotalQuantity.Text = (Quantity * this.articleComponents.MainArticleTotalQuantity).ToString(Global.GetQuantityStringFormat(this.generalConfiguration.QuantityNumberOfDecimals));
            }
        }

        /// <summary>
        /// Only the "Confirm" command is handled; other commands do nothing.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            switch (command)
            {
                case "Confirm":
                    this.ConfirmForm();
                    break;
            }
        }

        /// <summary>
        /// Checks run in order and stop at the first failure, each marking a validator or showing a
        /// message. The article must exist and be Regular or Composition. It must not be the main
        /// article from the "ArticleID" query value nor, for a composition, contain it. The unit
        /// must exist, and a typed warehouse must exist. A fresh component is then built, priced
        /// and passed to SaveAndClose.
        /// </summary>
        private void ConfirmForm()
        {
            DorneTia.Article articleComponentVerification = null;
            var query = this.CompanyDatabase.Articles.Where(a => a.ArticleCode == this.txtArticleCode.Text);
            if (query.Any())
            {
                articleComponentVerification = query.First();
            }
            if (articleComponentVerification == null)
            {
                this.rfvArticleCode.IsValid = false;
                this.wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("ArticleCompositionEditArticleCodeError"), false);
                return;
            }
            if (articleComponentVerification.ArticleType != (byte)eArticleType.Regular && articleComponentVerification.ArticleType != (byte)eArticleType.Composition)
            {
                this.rfvArticleCode.IsValid = false;
                this.wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("ArticleCompositionEditIncorrectArticleType"), false);
                return;
            }

            int articleCompositionMainArticleID = 0;

            // Without a parsable "ArticleID" in the query, both self-reference checks are skipped.
            if (int.TryParse(this.Request.QueryString["ArticleID"], out articleCompositionMainArticleID))
            {
                if (articleComponentVerification.ID == articleCompositionMainArticleID)
                {
                    this.rfvArticleCode.IsValid = false;
                    this.wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("ArticleCompositionEditArticleCodeInvalid"), false);
                    return;
                }

                // Rejects a composition that already has the main article somewhere below it,
                // which would make the composition contain itself.
                if (articleComponentVerification.ArticleType == (byte)eArticleType.Composition && this.IsArticleIDInArticleComposition(articleCompositionMainArticleID, articleComponentVerification.ID))
                {
                    this.rfvArticleCode.IsValid = false;
                    this.wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("ArticleCompositionEditArticleCodeInvalidRecursive"), false);
                    return;
                }
            }

            // The selected unit must exist among the company's units; SingleOrDefault gives null
            // when it does not.
            DorneTia.Unit unidade = this.CompanyDatabase.Units.Where(u => u.ID == Convert.ToInt32(this.ddlUnit.SelectedValue)).SingleOrDefault();
            if (unidade == null)
            {
                this.wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("ArticleCompositionEditInvalidUnit"), false);
                return;
            }

            DorneTia.Warehouse armazem = null;
            if (!String.IsNullOrEmpty(this.txtWarehouseCode.Text))
            {
                int WarehouseCode;
                // A code that does not parse leaves WarehouseCode at 0, and the lookup then runs
                // with 0.
                int.TryParse(this.txtWarehouseCode.Text, out WarehouseCode);
                var armazemQuery = this.CompanyDatabase.Warehouses.Where(w => w.WarehouseCode == WarehouseCode);

                if(armazemQuery.Any())
                {
                    armazem = armazemQuery.First();
                }
                else
                {
                    this.cvWarehouseCode.IsValid = false;
                    this.wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("ArticleCompositionEditInvalidWarehouse"), false);
                    return;
                }
            }

            // ID of the article originally on the component being edited, 0 on insert; it is
            // compared below to tell whether a composition article was replaced.
            int ArticleID = (this.articleComponent != null)?this.articleComponent.Article.ID:0;

            // Values are built on a separate object and only copied onto articleComponent in
            // SaveAndClose.
            cArticleComponent component = new cArticleComponent(0);

            component.Article = articleComponentVerification;

            if (this.articleComponent == null)
            {
                // A new line goes after the existing ones and takes the list's main-article total
                // as its parent quantity.
                component.editingDocumentDetailComponent.SortOrder = this.articleComponents.GetNextSortOrder();
                component.editingDocumentDetailComponent.ParentTotalQuantity = this.articleComponents.MainArticleTotalQuantity;
                component.Status = eObjectStatus.Inserted;
            }
            else
            {
                // An edit keeps the ID, child collections, parent quantity and unit price of the
                // stored component; only Unchanged is promoted to Updated, so an entry still
                // marked Inserted stays Inserted.
                component.ID = this.articleComponent.ID;
                component.editingDocumentDetailComponent.DocumentDetailCompositionComponents = this.articleComponent.editingDocumentDetailComponent.DocumentDetailCompositionComponents;
                component.editingDocumentDetailComponent.DocumentDetailCompositionSerialNumbers = this.articleComponent.editingDocumentDetailComponent.DocumentDetailCompositionSerialNumbers;
                component.editingDocumentDetailComponent.DocumentDetailCompositionBatches = this.articleComponent.editingDocumentDetailComponent.DocumentDetailCompositionBatches;
                component.editingDocumentDetailComponent.ParentTotalQuantity = this.articleComponent.editingDocumentDetailComponent.ParentTotalQuantity;
                component.editingDocumentDetailComponent.UnitaryPriceWithoutTaxes = this.articleComponent.editingDocumentDetailComponent.UnitaryPriceWithoutTaxes;
                
                component.Status = this.articleComponent.Status;
                if (component.Status == eObjectStatus.Unchanged)
                {
                    component.Status = eObjectStatus.Updated;
                }
            }

            component.editingDocumentDetailComponent.UnitID = unidade.ID;
            component.Unit = unidade;
            component.UnitCode = unidade.UnitCode;
            component.UnitDesignation = unidade.Designation;

            // The owning article ID comes from the query string; Convert.ToInt32 of a missing
            // value gives 0.
            component.editingDocumentDetailComponent.ArticleID = Convert.ToInt32(this.Request.QueryString["ArticleID"]);
            component.editingDocumentDetailComponent.ArticleComponentID = articleComponentVerification.ID;
            component.editingDocumentDetailComponent.ArticleType = (eArticleType)articleComponentVerification.ArticleType;
            component.editingDocumentDetailComponent.ProductionType = (eArticleProductionType)articleComponentVerification.ProductionType;
            component.editingDocumentDetailComponent.Designation = articleComponentVerification.Designation;
            component.editingDocumentDetailComponent.FamilyID = articleComponentVerification.FamilyID;
            component.editingDocumentDetailComponent.SubFamilyID = articleComponentVerification.SubFamilyID;
            component.editingDocumentDetailComponent.SubSubFamilyID = articleComponentVerification.SubSubFamilyID;
            component.editingDocumentDetailComponent.UnitAbsoluteValue = unidade.AbsoluteValue;

            component.editingDocumentDetailComponent.Quantity = Convert.ToDouble(this.txtQuantity.Text);
            component.editingDocumentDetailComponent.QuantityX = Convert.ToDouble(this.txtQuantityX.Text);
            component.editingDocumentDetailComponent.QuantityY = Convert.ToDouble(this.txtQuantityY.Text);
            component.editingDocumentDetailComponent.QuantityZ = Convert.ToDouble(this.txtQuantityZ.Text);

            if (armazem != null)
            {
                component.WarehouseID = armazem.ID;
                component.WarehouseCode = (int)armazem.WarehouseCode;
            }
            else
            {
                component.WarehouseID = null;
                component.WarehouseCode = null;
            }
            component.editingDocumentDetailComponent.Print = this.cbPrint.Checked;

            // For transfers, the stock on hand is read in the selected unit for the chosen
            // warehouse, or for the document's source warehouse when none was typed.
            if (this.DocumentHeader.TransactionType == (int)eTransactionType.Transfer)
            {
                component.editingDocumentDetailComponent.QuantityInStock = new BFArticle(this.CompanyDatabase, this.generalConfiguration).GetStock(armazem != null ? armazem.ID : this.DocumentHeader.SourceWarehouseID, component.editingDocumentDetailComponent.ArticleComponentID,
                    null, null, null, null, component.editingDocumentDetailComponent.UnitID);
            }

            BFDocument bfDocument = new BFDocument(this.CompanyDatabase, this.generalConfiguration);

            // A new line gets its prices from BFDocument using the document currency and the
            // configured composition price type; an edit keeps its unit price and only recomputes
            // the total.
            if (this.articleComponent == null)
            {
                bfDocument.SetDocumentDetailComponentValues(component.editingDocumentDetailComponent, DocumentHeader.DocumentCurrencyID, (ePriceTypeOnComposition)generalConfiguration.CompositionSalePriceType);
            }
            else
            {
                // Total = unit price × parent total × unit absolute value × quantity, e.g. 2.00 ×
                // 4 × 1 × 2.5 = 20.00.
                component.editingDocumentDetailComponent.TotalWithoutTaxes = component.editingDocumentDetailComponent.UnitaryPriceWithoutTaxes * (decimal)(component.editingDocumentDetailComponent.ParentTotalQuantity * component.editingDocumentDetailComponent.UnitAbsoluteValue * component.editingDocumentDetailComponent.Quantity);
            }

            if (component.editingDocumentDetailComponent.ArticleType == eArticleType.Composition)
            {
                // On insert ArticleID is 0, so a composition is compared with 0 here. When its
                // article differs from the one originally on the line, its sub-components are
                // cleared and reloaded for quantity × parent total (e.g. 2.5 × 4 = 10) from the
                // chosen warehouse or 0. Otherwise the existing sub-components only have their
                // parent quantity updated.
                if (component.editingDocumentDetailComponent.ArticleComponentID != ArticleID)
                {
                    component.editingDocumentDetailComponent.DocumentDetailCompositionComponents.Clear();
                    bfDocument.LoadArticleComponents(this.DocumentHeader, ref component.editingDocumentDetailComponent.DocumentDetailCompositionComponents, component.editingDocumentDetailComponent.Quantity * component.editingDocumentDetailComponent.ParentTotalQuantity, articleComponentVerification.ID, (armazem != null)?armazem.ID:0);
                }
                else
                {
                    bfDocument.SetComponentParentQuantity(ref component.editingDocumentDetailComponent);
                }
            }

            this.SaveAndClose(component);
        }

        /// <summary>
        /// Copies the built component onto articleComponent field by field; in edit mode that
        /// object is the entry already in the list, so the list changes in place. Also called with
        /// the session component from the link-button postback.
        /// </summary>
        private void SaveAndClose(cArticleComponent component)
        {
            if (this.articleComponent == null)
            {
                this.articleComponent = new cArticleComponent(0);
                this.articleComponent.Article = component.Article;
                this.articleComponent.editingDocumentDetailComponent.SortOrder = component.editingDocumentDetailComponent.SortOrder;
                // A new entry starts as Inserted with the sort order chosen in ConfirmForm.
                this.articleComponent.Status = eObjectStatus.Inserted;
            }
            else
            {
                // Status is set again here because ConfirmForm's status lives only on the separate
                // component.
                if (this.articleComponent.Status == eObjectStatus.Unchanged)
                {
                    this.articleComponent.Status = eObjectStatus.Updated;
                }
            }

            this.articleComponent.editingDocumentDetailComponent.UnitID = component.editingDocumentDetailComponent.UnitID;
            this.articleComponent.Unit = component.Unit;
            this.articleComponent.UnitCode = component.UnitCode;
            this.articleComponent.UnitDesignation = component.UnitDesignation;

            this.articleComponent.WarehouseID = component.WarehouseID;
            this.articleComponent.WarehouseCode = component.WarehouseCode;

            this.articleComponent.editingDocumentDetailComponent.ArticleID = component.editingDocumentDetailComponent.ArticleID;
            this.articleComponent.editingDocumentDetailComponent.ArticleComponentID = component.editingDocumentDetailComponent.ArticleComponentID;
            this.articleComponent.editingDocumentDetailComponent.ArticleType = component.editingDocumentDetailComponent.ArticleType;
            this.articleComponent.editingDocumentDetailComponent.ProductionType = component.editingDocumentDetailComponent.ProductionType;
            this.articleComponent.editingDocumentDetailComponent.Designation = component.editingDocumentDetailComponent.Designation;
            this.articleComponent.editingDocumentDetailComponent.FamilyID = component.editingDocumentDetailComponent.FamilyID;
            this.articleComponent.editingDocumentDetailComponent.SubFamilyID = component.editingDocumentDetailComponent.SubFamilyID;
            this.articleComponent.editingDocumentDetailComponent.SubSubFamilyID = component.editingDocumentDetailComponent.SubSubFamilyID;
            this.articleComponent.editingDocumentDetailComponent.UnitAbsoluteValue = component.editingDocumentDetailComponent.UnitAbsoluteValue;
            this.articleComponent.editingDocumentDetailComponent.Quantity = component.editingDocumentDetailComponent.Quantity;
            this.articleComponent.editingDocumentDetailComponent.QuantityX = component.editingDocumentDetailComponent.QuantityX;
            this.articleComponent.editingDocumentDetailComponent.QuantityY = component.editingDocumentDetailComponent.QuantityY;
            this.articleComponent.editingDocumentDetailComponent.QuantityZ = component.editingDocumentDetailComponent.QuantityZ;
            this.articleComponent.editingDocumentDetailComponent.ParentTotalQuantity = component.editingDocumentDetailComponent.ParentTotalQuantity;
            this.articleComponent.editingDocumentDetailComponent.UnitaryPriceWithoutTaxes = component.editingDocumentDetailComponent.UnitaryPriceWithoutTaxes;
            this.articleComponent.editingDocumentDetailComponent.TotalWithoutTaxes = component.editingDocumentDetailComponent.TotalWithoutTaxes;
            // A line without a warehouse is stored with source warehouse 0.
            this.articleComponent.editingDocumentDetailComponent.SourceWarehouseID = component.WarehouseID.HasValue ? component.WarehouseID.Value : 0;
            this.articleComponent.editingDocumentDetailComponent.Print = component.editingDocumentDetailComponent.Print;
            this.articleComponent.editingDocumentDetailComponent.DocumentDetailCompositionSerialNumbers = component.editingDocumentDetailComponent.DocumentDetailCompositionSerialNumbers;
            this.articleComponent.editingDocumentDetailComponent.DocumentDetailCompositionBatches = component.editingDocumentDetailComponent.DocumentDetailCompositionBatches;
            this.articleComponent.editingDocumentDetailComponent.DocumentDetailCompositionComponents = component.editingDocumentDetailComponent.DocumentDetailCompositionComponents;
            this.articleComponent.editingDocumentDetailComponent.QuantityInStock = component.editingDocumentDetailComponent.QuantityInStock;


            // Only an entry whose ID is zero or less is appended; an edited entry already sits in
            // the list.
            if (this.articleComponent.ID <= 0)
            {
                this.articleComponents.Add(this.articleComponent);
            }

            // Runs RefreshList() in the parent window so it can redraw the list from the updated
            // components.
            this.Window.ExecuteJavascript(this.Window.ParentID, "RefreshList();", this.Window.ID);
        }

        /// <summary>
        /// Walks compositions that contain the selected article, recursing through nested
        /// compositions, and returns true as soon as the main article is found; an article already
        /// walked is not walked again, so a stored composition cycle ends the descent.
        /// </summary>
        private bool IsArticleIDInArticleComposition(int MainArticleID, int SelectedArticleID, HashSet<int> WalkedArticleIDs = null)
        {
            // One set is shared down the whole recursion; the default null starts a new set on the
            // outer call.
            WalkedArticleIDs = WalkedArticleIDs ?? new HashSet<int>();
            // Add returns false for an ID already walked, which ends that branch.
            if (!WalkedArticleIDs.Add(SelectedArticleID))
            {
                return false;
            }
            // Verificar se o artigo seleciondo está na lista de artigos de alguma composição Detalhadda
            foreach (var objArticleComposition in this.CompanyDatabase.ArticleCompositions.Where(ac => ac.ArticleID == SelectedArticleID))
            {
                // Only rows whose Article is a composition are followed; each row's
                // ArticleComponentID is compared with the main article and then walked in turn.
                // Example: main 10, selected 20, rows 20→30 and 30→10: the walk reaches 30, finds
                // 10 and returns true.
                if(objArticleComposition.Article.ArticleType == (byte)eArticleType.Composition)
                {
                    if(objArticleComposition.ArticleComponentID == MainArticleID)
                    {
                        return true;
                    }

                    if (this.IsArticleIDInArticleComposition(MainArticleID, objArticleComposition.ArticleComponentID, WalkedArticleIDs))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Posted by the client function registered in Page_Load; saves the component that another
        /// page left under the session key.
        /// </summary>
        protected void lbConfirmAndRefreshParentList_Command(object sender, CommandEventArgs e)
        {
            this.SaveAndClose((cArticleComponent)this.Session[SESSION_NAME_DOCUMENT_DETAIL_COMPONENT_EDITING]);
        }
    }
}
