/*
 * Shows a table of active regular articles where the user enters a unit and a quantity for each
 * article, then asks the parent window to import them. During init the article list is built once
 * per session, filtered by the terminal's service zone and optionally by active categories. It is
 * cached in Session together with each row's controls, and later requests reuse it. On the first
 * load the controls are filled from the current document's details; on every load the rows are
 * re-added to the table, and rows that don't match the designation filter are hidden. Confirming
 * hides the table and calls a script function in the parent window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using DorneTia;
using System.Threading;

namespace Web.MTransactions
{
    public class DocumentIssueImportContinuous : WebUIBasePage
    {
        /// <summary>
        /// Key for the built article list, including its row controls, for the whole session; while
        /// it holds a value LoadDetails reuses the list and never rebuilds it, so later article or
        /// unit changes appear only once the entry is cleared.
        /// </summary>
        public const string SESSION_NAME_IMPORT_CONTINUOUS_DETAILS = "DocumentImportContinuousDetails";

        /// <summary>
        /// All units by ID, refilled on each request in LoadDetails; Add throws if two units share
        /// an ID. Used to find an article's sell unit and the other units of the same type.
        /// </summary>
        Dictionary<int, DorneTia.Unit> dicCacheUnits = new Dictionary<int, DorneTia.Unit>();
        /// <summary>
        /// Read from Session["Document"] in LoadDetails; UpdateValuesInTable uses it only after
        /// checking that this session entry is not null.
        /// </summary>
        DocumentHeader documentHeader;

        /// <summary>
        /// Replaced by the session copy when one exists, so the rows and their controls carry
        /// across postbacks.
        /// </summary>
        public cDetails Details = new cDetails();

        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected HtmlGenericControl DIVAjaxPanel;
        protected HtmlImage AjaxProgress;
        protected Label lblFilterArticleDesignation;
        protected TextBox txtFilterArticleDesignation;
        protected Web.WebUserControls.wucButton wucButtonFilter;
        protected Label lblArticleCode;
        protected Label lblDesignation;
        protected Label lblUnit;
        protected Label lblQuantity;
        protected Panel panelFullRegister;
        protected HtmlTable TABLEDetails;
        protected Web.WebUserControls.wucButton wucButtonConfirm;
        protected Web.WebUserControls.wucButton wucButtonCancel;
        protected HiddenField hfValidationExpression;
        protected HtmlImage imgWarningMessage;
        protected HtmlGenericControl SPANMessageTitle;
        protected Label lblWarningMessageBody;

        private void LoadDetails()
        {
            documentHeader = (DocumentHeader)Session["Document"];

            foreach (var u in CompanyDatabase.Units)
            {
                dicCacheUnits.Add(u.ID, u);
            }

            if (Session[SESSION_NAME_IMPORT_CONTINUOUS_DETAILS] == null)
            {
                var bfArticle = new Web.BusinessFunctions.BFArticle(CompanyDatabase, generalConfiguration);

                // BinarySearch below relies on this list being sorted by article ID; a null list
                // skips the zone check entirely.
                var sortedArticleIDsAvailabeInServiceZones = bfArticle.GetSortedArticleIDsAvailabeInServiceZones(new List<int> { CurrentSession.TerminalConfiguration.ServiceZoneID });

                List<int> articleIDsInCategoriesWithActivatedTerminalNotificationSendingPurchaseRequests = null;

                if (generalConfiguration.InternalRequisitionContinuousEditingOnlyPurchaseArticles)
                {
                    // Article IDs of service zone articles whose category is active, ordered by ID
                    // so BinarySearch works; an article in several zones appears more than once,
                    // which does not change the found or not-found result.
                    articleIDsInCategoriesWithActivatedTerminalNotificationSendingPurchaseRequests = CompanyDatabase.ServiceZoneArticles
                                                                                                                   .Join(CompanyDatabase.Categories,
                                                                                                                         sza => sza.CategoryID,
                                                                                                                         c => c.ID,
                                                                                                                         (sza, c) => new { sza, c })
                                                                                                                   .Where(h => h.c.IsActive)
                                                                                                                   .OrderBy(h => h.sza.ArticleID)
                                                                                                                   .Select(h => h.sza.ArticleID).ToList();

                    if (!articleIDsInCategoriesWithActivatedTerminalNotificationSendingPurchaseRequests.Any())
                    {
                        articleIDsInCategoriesWithActivatedTerminalNotificationSendingPurchaseRequests = null;    //se nao existe nenhuma não validamos quais são as que podemos enviar no sendpurchaserequests
                    }
                }

                // GetValueOrDefault turns an unset setting into the int default for the comparison
                // below.
                var descriptiveArticleID = generalConfiguration.DescriptiveArticleID.GetValueOrDefault();

                // Active regular articles other than the descriptive one, ordered by designation
                // so the rows appear alphabetically; only the four needed columns are selected.
                var irs = CompanyDatabase.Articles
                                         .Where(a => a.IsActive && a.ID != descriptiveArticleID && (a.ArticleType == (int)eArticleType.Regular))
                                         .OrderBy(a => a.Designation)
                                         .Select(a => new { a.ID, a.ArticleCode, a.Designation, a.SellUnitID });

                foreach (var i in irs)
                {
                    // BinarySearch returns a negative number when the ID is not in the list.
                    if (sortedArticleIDsAvailabeInServiceZones != null && sortedArticleIDsAvailabeInServiceZones.BinarySearch(i.ID) < 0)
                    {
                        continue;    //artigo indisponível na Zona de Serviços do Terminal
                    }
                    if (articleIDsInCategoriesWithActivatedTerminalNotificationSendingPurchaseRequests != null && articleIDsInCategoriesWithActivatedTerminalNotificationSendingPurchaseRequests.BinarySearch(i.ID) < 0)
                    {
                        continue;    //se o artigo não tem uma categoria com aviso de compra ativo
                    }

                    // The indexer throws KeyNotFoundException if the sell unit ID is missing from
                    // the cache.
                    var articleUnit = dicCacheUnits[i.SellUnitID];

                    // The row starts at the article's sell unit with zero quantities; real values
                    // are written into its controls later by UpdateValuesInTable.
                    var cd = new cDetail(i.ID, i.ArticleCode, i.Designation, i.SellUnitID, articleUnit.UseXYZQuantity, 0, 0, 0, 0);

                    // The dropdown offers every active unit with the same unit type as the sell
                    // unit, sorted by code; a type with two active units gives two entries, while
                    // a type with one gives a single entry and DrawTable then shows a static
                    // select.
                    var units = dicCacheUnits.Values
                                             .Where(u => u.IsActive && u.UnitType == articleUnit.UnitType)
                                             .OrderBy(u => u.UnitCode);

                    foreach (var u in units)
                    {
                        cd.AddUnit(u.ID, u.UnitCode, u.Designation);
                    }

                    Details.List.Add(cd);
                }

                Session[SESSION_NAME_IMPORT_CONTINUOUS_DETAILS] = Details;
            }
            else
            {
                Details = (cDetails)Session[SESSION_NAME_IMPORT_CONTINUOUS_DETAILS];
            }
        }

        /// <summary>
        /// Wires both buttons to one handler and loads Details during init, so the list and its
        /// controls exist before Page_Load and the click handler run.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            wucButtonFilter.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);
            wucButtonConfirm.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);

            base.OnInit(e);

            AddCSS(CurrentSession.Style.DocumentIssue);
            AddCSS(CurrentSession.Style.FileList);

            LoadDetails();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Defaults and database values are set only on the first request; on postbacks the row
            // controls keep what the user typed.
            if (!IsPostBack)
            {
                wucButtonFilter.InitButton("Filter", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                // On the client, the progress panel is shown only when validContent(true) passes;
                // otherwise the postback is cancelled.
                wucButtonFilter.OnClick = "if(validContent(true)) {document.getElementById('" + DIVAjaxPanel.ClientID + "').style.display='block';} else return false;";
                wucButtonConfirm.InitButton("Confirm", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                wucButtonConfirm.OnClick = "if(validContent(true)) {document.getElementById('" + DIVAjaxPanel.ClientID + "').style.display='block';} else return false;";
                wucButtonCancel.InitButton("Cancel", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                AjaxProgress.Src = String.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
                imgWarningMessage.Src = String.Format("{0}warningSmall.png", CurrentSession.Style.ImagesPath);

                UpdateValuesInTable();

                SetFocusAndSelect(txtFilterArticleDesignation);

                // The hidden field carries to the browser a numeric pattern built from the
                // configured quantity decimals and the current thread.
                hfValidationExpression.Value = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, generalConfiguration.QuantityNumberOfDecimals, true);
            }

            ClientScript.RegisterArrayDeclaration("arrTypeOfElementsToIgnoreFocus", "'select-one'");

            SPANMessageTitle.InnerHtml = Resource.GetString("MessageTitleAttention");

            OverrideFormKeyEnter(txtFilterArticleDesignation, wucButtonFilter.Linkbutton, "validContent(true)", "false");

            // Runs on every request, postbacks included, because the rows are added dynamically
            // and the table does not keep them between requests; the filter text read there is
            // already the posted value.
            DrawTable();
        }

        /// <summary>
        /// Runs after Page_Load, so for Filter the table has already been redrawn with the new text
        /// and only the focus remains to set.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            switch (command)
            {
                case "Filter":
                    {
                        SetFocusAndSelect(txtFilterArticleDesignation);
                    }
                    break;
                case "Confirm":
                    {
                        ConfirmForm();
                        break;
                    }
            }
        }

        private bool ConfirmForm()
        {
            // Hiding the table keeps the rows out of the response; the parent window is then told
            // to run ImportContinuousEditing, with this window's ID passed along. The method
            // always returns true.
            TABLEDetails.Visible = false;

            Window.ExecuteJavascript(Window.ParentID, "ImportContinuousEditing();", Window.ID);

            return true;
        }

        /// <summary>
        /// Lightweight projection of a stored document detail, used to prefill the rows.
        /// </summary>
        public class cSimpleDocumentDetail
        {
            public int ID;
            public int ArticleID;
            public int UnitID;
            public double Quantity;
            public double QuantityX;
            public double QuantityY;
            public double QuantityZ;
            public int SortOrder;
        }

        /// <summary>
        /// One table row: article data plus its own unit dropdown and quantity boxes, which are
        /// kept in the session with it and re-added on every request.
        /// </summary>
        public class cDetail
        {
            public int ArticleID;
            public string ArticleCode;
            public string ArticleDesignation;
            public string ArticleDesignationWithoutAccents;
            public int UnitID;
            public bool UseXYZQuantity;
            /// <summary>
            /// Initial values only; Update writes to the text boxes, not to these fields.
            /// </summary>
            public double Quantity;
            public double QuantityX;
            public double QuantityY;
            public double QuantityZ;
            public DropDownList ddlUnit;
            public TextBox txtQuantity;
            public TextBox txtQuantityX;
            public TextBox txtQuantityY;
            public TextBox txtQuantityZ;

            public cDetail(int articleID, string articleCode, string articleDesignation, int unitID, bool useXYZQuantity, double quantity, double quantityX, double quantityY, double quantityZ)
            {
                this.ArticleID = articleID;
                this.ArticleCode = articleCode;
                this.ArticleDesignation = articleDesignation;
                this.ArticleDesignationWithoutAccents = Global.RemoveAccent(articleDesignation).ToUpper();
                this.UseXYZQuantity = useXYZQuantity;
                this.UnitID = unitID;
                ddlUnit = new DropDownList();
                // Control IDs embed the article ID so each row's controls are distinct and stable
                // across requests; article 42, for example, gets ddlUnit42 and txtQtd42.
                ddlUnit.ID = "ddlUnit" + ArticleID.ToString();
                this.Quantity = quantity;
                txtQuantity = new TextBox();
                txtQuantity.ID = "txtQtd" + ArticleID.ToString();
                txtQuantity.CssClass = "cQtd";
                this.QuantityX = quantityX;
                txtQuantityX = new TextBox();
                txtQuantityX.ID = "txtQtdX" + ArticleID.ToString();
                txtQuantityX.CssClass = "cQtd";
                this.QuantityY = quantityY;
                txtQuantityY = new TextBox();
                txtQuantityY.ID = "txtQtdY" + ArticleID.ToString();
                txtQuantityY.CssClass = "cQtd";
                this.QuantityZ = quantityZ;
                txtQuantityZ = new TextBox();
                txtQuantityZ.ID = "txtQtdZ" + ArticleID.ToString();
                txtQuantityZ.CssClass = "cQtd";
            }

            public void AddUnit(int unitID, string unitCode, string UnitDesignation)
            {
                // Item text shows the unit code and designation; the value is the unit ID that
                // Update selects.
                ddlUnit.Items.Add(new ListItem(String.Format("{0} - {1}", unitCode, UnitDesignation), unitID.ToString()));
            }

            /// <summary>
            /// Formats each quantity with the shared format string; all four boxes are filled,
            /// although DrawTable shows either the single box or the X, Y and Z boxes.
            /// </summary>
            public void Update(int unitID, double quantity, double quantityX, double quantityY, double quantityZ, string quantityFormat)
            {
                ddlUnit.SelectedValue = unitID.ToString();
                txtQuantity.Text = quantity.ToString(quantityFormat);
                txtQuantityX.Text = quantityX.ToString(quantityFormat);
                txtQuantityY.Text = quantityY.ToString(quantityFormat);
                txtQuantityZ.Text = quantityZ.ToString(quantityFormat);
            }

            public bool Match(string designation)
            {
                // String.Contains is case sensitive, so callers must pass text uppercased and run
                // through RemoveAccent, as DrawTable does.
                return ArticleDesignationWithoutAccents.Contains(designation);
            }
        }

        public class cDetails
        {
            public List<cDetail> List = new List<cDetail>();
        }

        /// <summary>
        /// Returns document details keyed by article ID; a header ID of zero or less gives an empty
        /// dictionary without querying.
        /// </summary>
        public static Dictionary<int, cSimpleDocumentDetail> GetSimpleDocumentDetails(DorneTiaDataContext CompanyDatabase, int documentHeaderID)
        {
            var ret = new Dictionary<int, cSimpleDocumentDetail>();

            if (documentHeaderID > 0)
            {
                var dds = CompanyDatabase.DocumentDetails
                                         .Where(dd => dd.DocumentHeaderID == documentHeaderID)
                                         .Select(dd => new cSimpleDocumentDetail { ID = dd.ID, ArticleID = dd.ArticleID, UnitID = dd.UnitID, Quantity = dd.Quantity, QuantityX = dd.QuantityX, QuantityY = dd.QuantityY, QuantityZ = dd.QuantityZ, SortOrder = dd.SortOrder });

                foreach (var d in dds)
                {
                    // When an article has several details, only the first one the query returns is
                    // kept; for two rows for article 7 with quantities 3 and 5, whichever comes
                    // first wins.
                    if (!ret.ContainsKey(d.ArticleID))
                    {
                        ret.Add(d.ArticleID, d);
                    }
                }
            }

            return ret;
        }

        void UpdateValuesInTable()
        {
            // With no document in session there is nothing to prefill, and the rows keep their
            // current control values.
            if (Session["Document"] == null)
            {
                return;
            }

            var quantityFormat = Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals);

            var dicSimpleDocumentDetails = GetSimpleDocumentDetails(CompanyDatabase, documentHeader.ID);

            foreach (var d in Details.List)
            {
                cSimpleDocumentDetail sdd;

                if (dicSimpleDocumentDetails.TryGetValue(d.ArticleID, out sdd))
                {
                    d.Update(sdd.UnitID, sdd.Quantity, sdd.QuantityX, sdd.QuantityY, sdd.QuantityZ, quantityFormat);
                }
                else
                {
                    // Articles absent from the document are reset to their sell unit and zero, so
                    // a row never keeps values from an earlier load.
                    d.Update(d.UnitID, 0, 0, 0, 0, quantityFormat);
                }
            }
        }

        private void DrawTable()
        {
            // Alternates row styling, starting with an odd row.
            var odd = true;

            // The filter text goes through the same RemoveAccent and ToUpper steps as
            // ArticleDesignationWithoutAccents, so typing agua or AGUA gives the same result.
            var designation = Global.RemoveAccent(txtFilterArticleDesignation.Text).ToUpper();

            var filter = !String.IsNullOrEmpty(designation);

            foreach (var d in Details.List)
            {
                // Uses the article's sell unit to choose between one quantity box and the X, Y and
                // Z boxes, whatever unit is later chosen in the dropdown.
                var unit = dicCacheUnits[d.UnitID];

                var row = HTMLTools.CreateNewRow(odd, false, "");
                odd = !odd;

                HTMLTools.AddCell(row, "", "cImpCode", "", new LiteralControl(HttpUtility.HtmlEncode(d.ArticleCode)));

                var designationLabel = new Label();
                designationLabel.CssClass = "sDes";
                designationLabel.Text = HttpUtility.HtmlEncode(d.ArticleDesignation);
                HTMLTools.AddCell(row, "", "cImpDes", "", designationLabel);

                // With a single unit, a static select holding just that text is rendered instead,
                // so the real dropdown is not placed on the page.
                if (d.ddlUnit.Items.Count == 1)
                {
                    HTMLTools.AddCell(row, "", "cImpUn", "", new LiteralControl("<select><option>" + d.ddlUnit.Items[0].Text + "</option></select>"));
                }
                else
                {
                    HTMLTools.AddCell(row, "", "cImpUn", "", d.ddlUnit);
                }
                if (!unit.UseXYZQuantity)
                {
                    HTMLTools.AddCell(row, "cImpQtd", d.txtQuantity);
                }
                else
                {
                    HTMLTools.AddCell(row, "cImpQtd", d.txtQuantityX, d.txtQuantityY, d.txtQuantityZ);
                }

                TABLEDetails.Rows.Add(row);

                // Rows are built for every article, but hidden ones are not rendered; an empty
                // filter shows all of them.
                row.Visible = !filter || d.Match(designation);
            }
        }
    }
}
