/*
 * Edits one sales person record. The record, or a new default one, is loaded during init. On the
 * first request its fields, its decrypted contact data and its numbered commission slots are bound
 * into the form, and Confirm writes them all back in two database submissions. A remarks history
 * is browsed with four pager buttons. The selected history entry is kept in a field that is
 * restored from and written to session state, so it survives postbacks, and a null entry means the
 * current, editable remarks are shown. OnPreRender draws that selection after the click handlers
 * have run.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Newtonsoft.Json.Linq;
using Web.WebUserControls;
using DorneTia;
using Web.BusinessFunctions;

#endregion

namespace Web.MFiles {
    public partial class SalesPersonEdit : WebUIBasePage {

        /// <summary>
        /// Session key for the remark history entry being viewed. It is cleared on a first request
        /// and after a successful Confirm, so a stale selection never carries over to a fresh page.
        /// </summary>
        private const string SESSION_NAME_REMARK_HISTORY = "SalesPersonRemarkHistory";

        /// <summary>
        /// Starts as a new object so that an insert has defaults to bind. LoadSalesPerson replaces
        /// it with the stored row when the page has an ID that matches one.
        /// </summary>
        private SalesPerson
            salesPerson = new SalesPerson(); ///< The salesPerson that represents the page information.

        /// <summary>
        /// Null means the live remarks on the sales person are shown for editing. A non-null value
        /// is an older snapshot shown read-only, and the pager moves between these states.
        /// </summary>
        private SalesPersonRemarkHistory salesPersonRemarkHistory;

        public override string PageOptionID {
            get { return "fileSalesPerson"; }
        }
        /// <summary>
        /// The button handlers are wired before base.OnInit. The record and the history selection
        /// are loaded here, ahead of Page_Load and the postback events, so every later handler
        /// works on the same salesPerson instance.
        /// </summary>
        protected override void OnInit(EventArgs e) {
            wucButtonConfirm.OnButtonClick += wucButton_OnCommand;
            wucButtonAnonymise.OnButtonClick += wucButton_OnCommand;

            base.OnInit(e);

            LoadSalesPerson();
            LoadSalesPersonRemarkHistory();
            AddCSS(CurrentSession.Style.FileList);
        }

        /// <summary>
        /// The tab setup, the country lookup wiring and the validation rules run on every request.
        /// The button setup and BindForm run only on the first request, so values typed before a
        /// postback are not overwritten.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e) {
            wucTabView1.multiview = MultiView1;
            wucTabView1.AddTabs(new String[] { "|SalesPersonTabGeneral", "|SalesPersonComissions", "|SalesPersonTabRemarks" });

            WebServiceCall.UpdateOnChange(ScriptManager1, txtCountryCode, lblCountryDesignation, "GetCountryDesignationFromCode", cvCountryCode);

            RegisterTextboxHelp(txtCountryCode, wucHLCountryCode);

            if (!IsPostBack) {
                wucButtonAnonymise.InitButton("Anonymise", "", wucButton.eType.Orange, wucButton.eState.Enable);
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // Without edit rights the Confirm button is hidden, and Cancel is relabelled so
                // that it only closes the window.
                if (!PageOptionAccess.CanEdit) {
                    wucButtonConfirm.Visible = false;
                    wucButtonCancel.Text = Resource.GetString("Exit");
                }

                // Anonymise is offered only when the GDPR setting is on, an existing record is
                // being updated, that record is inactive, and the user has the separate anonymise
                // menu option.
                wucButtonAnonymise.Visible = generalConfiguration.ApplyGDPR
                    && PageOperation == ePageOperation.Update
                    && !salesPerson.IsActive
                    && IsMenuOptionAvailable("fileSalesPersonAnonymise");

                btnFirst.ImageUrl = CurrentSession.Style.ImagesPath + "ListFirst.gif";
                btnPrev.ImageUrl = CurrentSession.Style.ImagesPath + "ListPrev.gif";
                btnNext.ImageUrl = CurrentSession.Style.ImagesPath + "ListNext.gif";
                btnLast.ImageUrl = CurrentSession.Style.ImagesPath + "ListLast.gif";
                BindForm();
            }

            // This runs on postbacks too, so the country label follows whatever code is currently
            // in the textbox.
            UpdateDesignationsFromCode();
            SetValidations();
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        /// <summary>
        /// Looks up the typed country code exactly as entered, without changing its case. A match
        /// puts the country designation in the label, and no match marks the country validator
        /// invalid. An empty code leaves the label and the validator untouched.
        /// </summary>
        private void UpdateDesignationsFromCode() {

            if (!String.IsNullOrEmpty(txtCountryCode.Text)) {
                lblCountryDesignation.Text = "";
                cvCountryCode.IsValid = true;

                var countries = CompanyDatabase.Countries.Where(c => c.Code == txtCountryCode.Text);
                if (countries.Any()) {
                    lblCountryDesignation.Text = countries.First().Designation;
                }
                else {
                    cvCountryCode.IsValid = false;
                }
            }
        }

        /// <summary>
        /// Fills the regular-expression validators for the commission slots. The lower and upper
        /// bounds use the local currency's article decimals, with the flag set to true. The
        /// percentages use the configured percentage decimal count, with the flag set to false.
        /// </summary>
        private void SetValidations() {
            var currencyInfo = new BFCurrency(CompanyDatabase).GetCurrencyInfo(generalConfiguration.LocalCurrencyID);

            revLowerBound1.ValidationExpression = Global.GetValidationExpressionForNumericField(
                        System.Threading.Thread.CurrentThread, currencyInfo.ArticleDecimals, true);
            revLowerBound2.ValidationExpression = Global.GetValidationExpressionForNumericField(
                        System.Threading.Thread.CurrentThread, currencyInfo.ArticleDecimals, true);
            revLowerBound3.ValidationExpression = Global.GetValidationExpressionForNumericField(
                        System.Threading.Thread.CurrentThread, currencyInfo.ArticleDecimals, true);
            revLowerBound4.ValidationExpression = Global.GetValidationExpressionForNumericField(
                        System.Threading.Thread.CurrentThread, currencyInfo.ArticleDecimals, true);
            revLowerBound5.ValidationExpression = Global.GetValidationExpressionForNumericField(
                        System.Threading.Thread.CurrentThread, currencyInfo.ArticleDecimals, true);

            revUpperBound1.ValidationExpression = Global.GetValidationExpressionForNumericField(
                        System.Threading.Thread.CurrentThread, currencyInfo.ArticleDecimals, true);
            revUpperBound2.ValidationExpression = Global.GetValidationExpressionForNumericField(
                        System.Threading.Thread.CurrentThread, currencyInfo.ArticleDecimals, true);
            revUpperBound3.ValidationExpression = Global.GetValidationExpressionForNumericField(
                        System.Threading.Thread.CurrentThread, currencyInfo.ArticleDecimals, true);
            revUpperBound4.ValidationExpression = Global.GetValidationExpressionForNumericField(
                        System.Threading.Thread.CurrentThread, currencyInfo.ArticleDecimals, true);
            revUpperBound5.ValidationExpression = Global.GetValidationExpressionForNumericField(
                        System.Threading.Thread.CurrentThread, currencyInfo.ArticleDecimals, true);

            revPercentage1.ValidationExpression = Global.GetValidationExpressionForNumericField(System.Threading.Thread.CurrentThread, Global.GetPercentageDecimalCount(), false);
            revPercentage2.ValidationExpression = Global.GetValidationExpressionForNumericField(System.Threading.Thread.CurrentThread, Global.GetPercentageDecimalCount(), false);
            revPercentage3.ValidationExpression = Global.GetValidationExpressionForNumericField(System.Threading.Thread.CurrentThread, Global.GetPercentageDecimalCount(), false);
            revPercentage4.ValidationExpression = Global.GetValidationExpressionForNumericField(System.Threading.Thread.CurrentThread, Global.GetPercentageDecimalCount(), false);
            revPercentage5.ValidationExpression = Global.GetValidationExpressionForNumericField(System.Threading.Thread.CurrentThread, Global.GetPercentageDecimalCount(), false);

        }

        /// <summary>
        /// Rendering the remarks here, rather than in Page_Load, lets the pager click handlers
        /// change salesPersonRemarkHistory first.
        /// </summary>
        protected override void OnPreRender(EventArgs e) {

            BindRemarkHistory();

            base.OnPreRender(e);
        }

        /// <summary>
        /// With no page ID, a new record is prepared: it is active and defaults to the company's
        /// country. With an ID that matches no row, the default object is kept.
        /// </summary>
        private void LoadSalesPerson() {
            if (PageOperationID == null) {
                salesPerson.IsActive = true;
                salesPerson.CountryID = CurrentSession.Company.CountryID;
            }
            else {
                var salespersons = CompanyDatabase.SalesPersons
                    .Where(salesperson => salesperson.ID == PageOperationID);

                if (salespersons.Any()) {
                    salesPerson = salespersons.First();
                }
            }
        }

        /// <summary>
        /// The remark history selection is restored from session only for updates and only on
        /// postbacks, because a first request removes it first. The pager buttons are shown only
        /// when the record has at least one history row, so inserts never show them.
        /// </summary>
        private void LoadSalesPersonRemarkHistory() {
            bool remarkHistoryExists = false;

            if (!IsPostBack) {
                Session.Remove(SESSION_NAME_REMARK_HISTORY);
            }

            if (PageOperation == ePageOperation.Update) {
                // Check if current info has already been loaded before (only because of page refresh, f.ex. after a validation postback)
                if (Session[SESSION_NAME_REMARK_HISTORY] != null) {
                    salesPersonRemarkHistory = (SalesPersonRemarkHistory)Session[SESSION_NAME_REMARK_HISTORY];
                }

                if (CompanyDatabase.SalesPersonRemarkHistories.Where(sprh => sprh.SalesPersonID == PageOperationID).Any())
                    remarkHistoryExists = true;
            }

            btnFirst.Visible = remarkHistoryExists;
            btnPrev.Visible = remarkHistoryExists;
            btnNext.Visible = remarkHistoryExists;
            btnLast.Visible = remarkHistoryExists;
        }

        /// <summary>
        /// Only an update shows the stored code, and that code is locked. Other operations leave
        /// the code editable and focus it, and an insert may prefill it from the defaultCode query
        /// value.
        /// </summary>
        private void BindForm() {
            if (PageOperation == ePageOperation.Update) {
                txtCode.Text = salesPerson.SalesPersonCode.ToString();
                txtCode.Enabled = false;
                txtName.Focus();
            }
            else {
                if (PageOperation == ePageOperation.Insert) {
                    if (Request.QueryString["defaultCode"] != null) {
                        txtCode.Text = Request.QueryString["defaultCode"];

                        // The prefilled code is cut to three characters, for example "ABCDE"
                        // becomes "ABC".
                        if (txtCode.Text.Length > 3) txtCode.Text = txtCode.Text.Substring(0, 3);
                    }
                }

                txtCode.Focus();
            }
            
            txtName.Text          = salesPerson.Name;
            cbIsActive.Checked    = salesPerson.IsActive;
            // The contact fields are stored encrypted and are decrypted only for display. Confirm
            // encrypts them again on save.
            txtAddress.Text       = Encryption.GenericDecryptWithKey(salesPerson.Address);
            txtZipCode.Text       = Encryption.GenericDecryptWithKey(salesPerson.ZipCode);
            txtPhone.Text         = Encryption.GenericDecryptWithKey(salesPerson.Phone);
            txtFax.Text           = Encryption.GenericDecryptWithKey(salesPerson.Fax);
            txtMobile.Text        = Encryption.GenericDecryptWithKey(salesPerson.Mobile);
            txtEmail.Text         = Encryption.GenericDecryptWithKey(salesPerson.Email);
            txtTaxPayerID.Text    = salesPerson.TaxPayerID;
            txtRemarks.Text       = salesPerson.Remarks;

            // A CountryID of zero or less leaves the country code box empty. A positive ID must
            // exist in Countries, because First would throw otherwise.
            Country country = null;
            if (salesPerson.CountryID > 0)
                country = CompanyDatabase.Countries.Where(c => c.ID == salesPerson.CountryID).First();

            if (country != null) {
                txtCountryCode.Text = country.Code;
            }

            var currencyInfo = new BFCurrency(CompanyDatabase).GetCurrencyInfo(generalConfiguration.LocalCurrencyID);
            string valueStringFormat = Global.GetValueStringFormat(currencyInfo.ArticleDecimals, true);

            // The commission rows are ordered by ID, so the same row always lands in the same
            // numbered slot.
            List<SalesPersonComission> salesPersonComissions = CompanyDatabase.SalesPersonComissions
                .Where(c => c.SalesPersonID == PageOperationID)
                .OrderBy(c => c.ID)
                .ToList();  // force querying

            // Walks the numbered controls txtLowerBound1, txtLowerBound2 and so on until one is
            // missing. Slot i shows the (i-1)th stored row. For example, with two stored rows,
            // slots 1 and 2 show those rows and slot 3 onward show zeros. Rows beyond the last
            // slot are not shown.
            for (int i=1; true; i++) {
                TextBox txtLowerBound = (TextBox)this.FindControl("txtLowerBound" + i.ToString());
                TextBox txtUpperBound = (TextBox)this.FindControl("txtUpperBound" + i.ToString());
                TextBox txtPercentage = (TextBox)this.FindControl("txtPercentage" + i.ToString());

                if (txtLowerBound == null) break; // NO MORE

                if (salesPersonComissions.Count >= i) {
                    txtLowerBound.Text = salesPersonComissions[i - 1].LowerBound.ToString(valueStringFormat);
                    txtUpperBound.Text = salesPersonComissions[i - 1].UpperBound.ToString(valueStringFormat);
                    txtPercentage.Text = salesPersonComissions[i - 1].Percentage.ToString(Global.GetPercentageStringFormat());
                }
                else {
                    txtLowerBound.Text = 0.ToString(valueStringFormat);
                    txtUpperBound.Text = 0.ToString(valueStringFormat);
                    txtPercentage.Text = 0.ToString(Global.GetPercentageStringFormat());
                }
            }

        }
        /// <summary>
        /// Switches between two views. The history view shows a snapshot as HTML-encoded text with
        /// line breaks turned into br tags. The editing view shows the live remarks. In both views,
        /// the change info label names the user and the time taken from the shown entry, or from
        /// the record's own remark stamp.
        /// </summary>
        private void BindRemarkHistory() {
            lblRemarksChangeInfo.Text = "";
            if (salesPersonRemarkHistory != null) {

                panelRemarksHistory.Controls.Add(new LiteralControl(Server.HtmlEncode(salesPersonRemarkHistory.Remarks).Replace(Environment.NewLine, "<br />")));
                lblRemarksChangeInfo.Text = Resource.GetFormatedString("SalesPersonRemarkHistoryInfo",
                    CompanyDatabase.UserAccounts.Where(ua => ua.ID == salesPersonRemarkHistory.ChangedUserAccountID).First().UserName,
                    salesPersonRemarkHistory.ChangedDateTime);
                DIVEditingRemarks.Visible = false;
                DIVViewingRemarksHistory.Visible = true;

                // btnNext.Visible stands for "history exists". While a snapshot is shown, Next and
                // Last always stay enabled, because the live remarks are newer. First and Previous
                // are enabled only if an even older snapshot exists.
                if (btnNext.Visible) {
                    btnLast.Enabled = true;
                    btnLast.CssClass = "FileListDivInlineOn";
                    btnNext.Enabled = true;
                    btnNext.CssClass = "FileListDivInlineOn";

                    // The check compares timestamps, so two snapshots with the same
                    // ChangedDateTime are not treated as earlier than each other.
                    if (CompanyDatabase.SalesPersonRemarkHistories.Where(sprh => sprh.SalesPersonID == PageOperationID &&
                        sprh.ChangedDateTime < salesPersonRemarkHistory.ChangedDateTime).Any()) {
                        btnFirst.Enabled = true;
                        btnFirst.CssClass = "FileListDivInlineOn";
                        btnPrev.Enabled = true;
                        btnPrev.CssClass = "FileListDivInlineOn";
                    }
                    else {
                        btnFirst.Enabled = false;
                        btnFirst.CssClass = "FileListDivInlineOff";
                        btnPrev.Enabled = false;
                        btnPrev.CssClass = "FileListDivInlineOff";
                    }
                }
            }
            else {
                if (PageOperation == ePageOperation.Update) {
                    // The record's own stamp is shown only when one was saved. Records whose
                    // remarks were never stamped leave the label empty.
                    if (salesPerson.RemarksChangedUserAccountID.HasValue) {
                        lblRemarksChangeInfo.Text = Resource.GetFormatedString("SalesPersonRemarkHistoryInfo",
                        CompanyDatabase.UserAccounts.Where(ua => ua.ID == salesPerson.RemarksChangedUserAccountID).First().UserName,
                        salesPerson.RemarksChangedDateTime);
                    }
                }

                DIVEditingRemarks.Visible = true;
                DIVViewingRemarksHistory.Visible = false;
                // In the editing view the live remarks are the newest item. Next and Last are
                // disabled, and First and Previous lead into the history.
                if (btnNext.Visible) {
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

            // The change info is visible only when the pager is visible, which means only when
            // history rows exist.
            lblRemarksChangeInfo.Visible = btnFirst.Visible;
        }

        #region Commands
        /// <summary>
        /// Anonymise does not change data here. It only opens a Yes/No box, and a Yes answer raises
        /// lbConfirmAnonymise, which does the work on a later postback.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument) {
            switch (command) {
                case "Anonymise":
                    MessageBox.Show(this, "SalesPersonAnonymiseConfirmation", "", Resource.GetString("SalesPersonAnonymiseConfirmation"), "", MessageBox.eButtons.YesNo, MessageBox.eIcon.Warning, false, new List<MessageBox.cResponseAction> { new MessageBox.cResponseAction(MessageBox.eButton.Yes, lbConfirmAnonymise) });
                    break;
                case "Confirm":
                    Confirm();
                    break;
            }
        }
        /// <summary>
        /// Each encrypted field is decrypted, anonymised and encrypted again. Name and TaxPayerID
        /// are stored in plain text, so they are anonymised directly. The change is saved at once,
        /// a warning is logged with the code and the acting user, and the page is refreshed.
        /// </summary>
        protected void lbConfirmAnonymise_Click(object sender, EventArgs e) {
            salesPerson.Name = GDPR.Anonymise(salesPerson.Name);
            salesPerson.TaxPayerID = GDPR.Anonymise(salesPerson.TaxPayerID);
            salesPerson.Address = Encryption.GenericEncryptWithKey(GDPR.Anonymise(Encryption.GenericDecryptWithKey(salesPerson.Address)));
            salesPerson.ZipCode = Encryption.GenericEncryptWithKey(GDPR.Anonymise(Encryption.GenericDecryptWithKey(salesPerson.ZipCode)));
            salesPerson.Phone = Encryption.GenericEncryptWithKey(GDPR.Anonymise(Encryption.GenericDecryptWithKey(salesPerson.Phone)));
            // This runs after Phone has been replaced, so the one-way search value is built from
            // the anonymised number and matches the new Phone.
            salesPerson.PhoneSearch = Encryption.SimpleEncryptOneWay(Encryption.GenericDecryptWithKey(salesPerson.Phone));
            salesPerson.Email = Encryption.GenericEncryptWithKey(GDPR.Anonymise(Encryption.GenericDecryptWithKey(salesPerson.Email)));
            salesPerson.Fax = Encryption.GenericEncryptWithKey(GDPR.Anonymise(Encryption.GenericDecryptWithKey(salesPerson.Fax)));
            salesPerson.Mobile = Encryption.GenericEncryptWithKey(GDPR.Anonymise(Encryption.GenericDecryptWithKey(salesPerson.Mobile)));

            CompanyDatabase.SubmitChanges();
            LogTools.Add(LogTools.eType.Warning, Resource.GetFormatedString("SalesPersonAnonymisedSubject", salesPerson.SalesPersonCode), Resource.GetFormatedString("SalesPersonAnonymisedBody", salesPerson.SalesPersonCode, CurrentSession.UserAccount.UserName, CurrentSession.UserAccount.UserLogin), null);

            Window.Refresh();
        }

        /// <summary>
        /// Saves the form in two submissions. The first writes the sales person, so a new row gets
        /// its ID. The second replaces the commission rows that refer to that ID. Any exception is
        /// caught, and the user sees a message instead of an error page.
        /// </summary>
        private void Confirm() {
            try {
                int countryID = 0;

                // Unlike the live label lookup, this lookup upper-cases the code, so lower-case
                // input still matches here.
                if (!String.IsNullOrEmpty(txtCountryCode.Text)) {
                    var countries = CompanyDatabase.Countries.Where(c => c.Code == txtCountryCode.Text.ToUpper());
                    if (countries.Any()) {
                        countryID = countries.First().ID;
                    }
                }

                // An empty or unknown country code stops the save before any field is changed. The
                // validator and a warning message report the problem.
                if (countryID == 0) {
                    cvCountryCode.IsValid = false;
                    wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning,
                        Resource.GetString("MessageTitleAttention"),
                        Resource.GetString("SalesPersonInvalidCountryCode"),
                        false);
                    lblCountryDesignation.Text = "";
                    return;
                }

                // A clone starts from a fresh object, so the first submission inserts a new row
                // instead of updating the loaded one.
                if (PageOperation == ePageOperation.Clone) {
                    salesPerson = new SalesPerson();
                }

                salesPerson.SalesPersonCode = txtCode.Text.ToUpper();
                salesPerson.Name            = txtName.Text;
                salesPerson.IsActive        = cbIsActive.Checked;
                salesPerson.Address         = Encryption.GenericEncryptWithKey(txtAddress.Text);
                salesPerson.ZipCode         = Encryption.GenericEncryptWithKey(txtZipCode.Text);
                salesPerson.CountryID       = countryID;
                salesPerson.Phone           = Encryption.GenericEncryptWithKey(txtPhone.Text);
                // Phone is stored twice: once with the reversible encryption for display, and once
                // one-way in PhoneSearch, which can be compared without decrypting.
                salesPerson.PhoneSearch     = Encryption.SimpleEncryptOneWay(txtPhone.Text);
                salesPerson.Fax             = Encryption.GenericEncryptWithKey(txtFax.Text);
                salesPerson.Mobile          = Encryption.GenericEncryptWithKey(txtMobile.Text);
                salesPerson.Email           = Encryption.GenericEncryptWithKey(txtEmail.Text);
                salesPerson.TaxPayerID      = txtTaxPayerID.Text;

                // On an update with changed remarks, the old text is moved into a history row with
                // its old stamp before the stamp is replaced. For example, remarks "A" stamped at
                // T1 by user 5, edited to "B", give a history row (A, T1, 5), and the record then
                // holds "B" with the current time and user. Old remarks that were never stamped
                // are not archived.
                if (PageOperation == ePageOperation.Update)
                    if (txtRemarks.Text != salesPerson.Remarks)
                        if (salesPerson.RemarksChangedDateTime != null && salesPerson.RemarksChangedUserAccountID != null)
                            CompanyDatabase.SalesPersonRemarkHistories.InsertOnSubmit(new SalesPersonRemarkHistory() {
                                SalesPersonID = salesPerson.ID,
                                Remarks = salesPerson.Remarks,
                                ChangedDateTime = (DateTime)salesPerson.RemarksChangedDateTime,
                                ChangedUserAccountID = (int)salesPerson.RemarksChangedUserAccountID
                            });
                // The stamp changes only when the text changed, except on insert and clone, which
                // always stamp.
                if (txtRemarks.Text != salesPerson.Remarks || PageOperation != ePageOperation.Update) {
                    salesPerson.RemarksChangedDateTime = DateTime.Now;
                    salesPerson.RemarksChangedUserAccountID = CurrentSession.UserAccount.ID;
                }
                salesPerson.Remarks = txtRemarks.Text;

                // An ID of zero or less marks an object that has not been saved yet, which covers
                // both insert and clone. Only such objects are queued for insertion.
                if(salesPerson.ID <= 0)
                    CompanyDatabase.SalesPersons.InsertOnSubmit(salesPerson);
                CompanyDatabase.SubmitChanges();

                // On an update all existing commission rows are deleted, and every slot is
                // inserted again. Slots that hold zero are stored as rows too.
                if (PageOperation == ePageOperation.Update)
                    CompanyDatabase.SalesPersonComissions
                        .DeleteAllOnSubmit(CompanyDatabase.SalesPersonComissions.Where(spc => spc.SalesPersonID == salesPerson.ID));
                
                for (int i=1; true; i++) {
                    TextBox txtLowerBound = (TextBox)this.FindControl("txtLowerBound" + i.ToString());
                    TextBox txtUpperBound = (TextBox)this.FindControl("txtUpperBound" + i.ToString());
                    TextBox txtPercentage = (TextBox)this.FindControl("txtPercentage" + i.ToString());

                    if (txtLowerBound == null) break; // NO MORE

                    // The percentage goes through Limit with 0 and 100 as the bounds before it is
                    // stored.
                    CompanyDatabase.SalesPersonComissions.InsertOnSubmit(new SalesPersonComission() {
                        SalesPersonID = salesPerson.ID,
                        LowerBound = WebUIBaseDefinitions.ConvertToDecimal(txtLowerBound.Text),
                        UpperBound = WebUIBaseDefinitions.ConvertToDecimal(txtUpperBound.Text),
                        Percentage = WebUIBaseDefinitions.Limit<float>(WebUIBaseDefinitions.ConvertToFloat(txtPercentage.Text), 0, 100)
                    });
                }
                CompanyDatabase.SubmitChanges();

                // A successful save drops the history selection and closes the window. The parent
                // list refresh receives true only for the Edit operation.
                Session.Remove(SESSION_NAME_REMARK_HISTORY);
                Window.RefreshParentListAndCloseCurrentWindow(PageOperation == ePageOperation.Edit);
            }
            catch (Exception ex) {
                bool showUnknownMessage = true;
                string message = Resource.GetString("SalesPersonUpdateError");

                // These two SqlException numbers are shown as a code-in-use message and are not
                // logged. Every other failure is logged as a fatal error and gets the generic
                // update message.
                if (ex is System.Data.SqlClient.SqlException) {
                    int errNumber = ((System.Data.SqlClient.SqlException)ex).Number;
                    if (errNumber == 2601 || errNumber == 2627) {
                        message = Resource.GetString("SalesPersonUpdateErrorCodeInUse");
                        showUnknownMessage = false;
                    }
                }
                
                if (showUnknownMessage) LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, Request), null);

                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), message, false);
            }

        }

        /// <summary>
        /// The CommandArgument of the clicked image button selects the move: First and Previous
        /// search backwards, Next and Last search forwards.
        /// </summary>
        protected void btnPager_Click(Object sender, System.Web.UI.ImageClickEventArgs e) {
            string ButtonCommandArgument = ((ImageButton)sender).CommandArgument;

            switch (ButtonCommandArgument) {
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
        /// When the live remarks are shown, the search starts from the current time, so every
        /// snapshot counts as older. Previous takes the newest of the older snapshots, and First
        /// takes the oldest. If no older snapshot exists, the selection and the session are left
        /// unchanged.
        /// </summary>
        private void ShowRemarkPreviousHistory(bool GotoFirst) {
            DateTime searchDateTime;

            if (salesPersonRemarkHistory != null) {
                searchDateTime = salesPersonRemarkHistory.ChangedDateTime;
            }
            else {
                searchDateTime = DateTime.Now;
            }

            var salesPersonRemarkHistories = CompanyDatabase.SalesPersonRemarkHistories
                .Where(sprh => sprh.SalesPersonID == PageOperationID && sprh.ChangedDateTime < searchDateTime);

            if (salesPersonRemarkHistories.Any()) {
                if (GotoFirst) {
                    salesPersonRemarkHistory = salesPersonRemarkHistories.OrderBy(sprh => sprh.ChangedDateTime).First();
                }
                else {
                    salesPersonRemarkHistory = salesPersonRemarkHistories.OrderByDescending(sprh => sprh.ChangedDateTime).First();
                }
                Session[SESSION_NAME_REMARK_HISTORY] = salesPersonRemarkHistory;
            }
        }

        /// <summary>
        /// Moving forward only makes sense from a snapshot, so nothing happens while the live
        /// remarks are shown. Next takes the oldest newer snapshot. If there is none, or if Last
        /// was asked, the selection is cleared, and the view returns to the editable live remarks.
        /// </summary>
        private void ShowRemarkNextHistory(bool GotoLast) {
            if (salesPersonRemarkHistory != null) {
                // Try to go NEXT
                if (!GotoLast) {
                    var salesPersonRemarkHistories = CompanyDatabase.SalesPersonRemarkHistories
                        .Where(sprh => sprh.SalesPersonID == PageOperationID && sprh.ChangedDateTime > salesPersonRemarkHistory.ChangedDateTime);

                    if (salesPersonRemarkHistories.Any()) {
                        salesPersonRemarkHistory = salesPersonRemarkHistories.OrderBy(sprh => sprh.ChangedDateTime).First();
                        Session[SESSION_NAME_REMARK_HISTORY] = salesPersonRemarkHistory;
                    } else {
                        GotoLast = true;
                    }
                }
                // Actually go to "CURRENT" - Clear them
                if (GotoLast) {
                    salesPersonRemarkHistory = null;
                    Session.Remove(SESSION_NAME_REMARK_HISTORY);
                }
            }
        }
        #endregion

    }
}
