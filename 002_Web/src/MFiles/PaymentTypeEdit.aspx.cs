/*
 * Edits a single payment type record in an ASP.NET Web Forms popup. OnInit attaches the confirm
 * handler and loads the record into the shared paymentType field, either the stored row or a new
 * one with defaults. On the first request, Page_Load fills each dropdown according to license
 * options, certification country and database configuration, then BindForm copies the record into
 * the controls. The change handlers only show or hide rows. Confirm checks the PMS rule, copies
 * the controls back into paymentType, inserts it if new, submits through the LINQ to SQL context,
 * then refreshes the parent list and closes the window.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Web.BusinessFunctions;
using Web.ReportTools;
using Web.WebUserControls;
using DorneTia;
using static Web.WebUIBaseDefinitions;
using static Web.CertificationTools;

namespace Web.MFiles
{
    public partial class PaymentTypeEdit : WebUIBasePage
    {
        #region "Private vars"

        /// <summary>
        /// Record shared by every step: LoadPaymentType fills it during OnInit, BindForm reads it,
        /// and the confirm handler writes the controls back into it. A Clone replaces it with a new
        /// instance.
        /// </summary>
        PaymentType paymentType = new PaymentType();
        /// <summary>
        /// Fetched on each request from the configured local currency. Its DocumentDecimals value
        /// sets both the limit validation pattern and the limit text format in BindForm.
        /// </summary>
        Currency localCurrency = null;

        #endregion

        public override string PageOptionID { get { return "filePaymentTypes"; } }

        #region "Page Events"

        protected override void OnInit(EventArgs e)
        {
            // Attached in OnInit so the handler exists before postback events are raised. The
            // button reports its command name, which the handler compares with "Confirm".
            wucButtonConfirm.OnButtonClick += wucButton_OnCommand;

            base.OnInit(e);

            // Runs after base.OnInit and before Page_Load, so paymentType is ready when Page_Load
            // filters the PMS interface list by paymentType.PMSInterfaceID.
            LoadPaymentType();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            localCurrency = (new BFCurrency(CompanyDatabase)).GetCurrencyInfo(generalConfiguration.LocalCurrencyID);

            if (!IsPostBack)
            {
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                // Cancel only runs the client-side close script. It never posts back to
                // wucButton_OnCommand.
                wucButtonCancel.OnClick = Window.GetCloseScript();
                // Without edit rights the page is read-only in practice: Confirm is hidden, so
                // nothing can be saved, and Cancel becomes Exit.
                if (!PageOptionAccess.CanEdit)
                {
                    wucButtonConfirm.Visible = false;
                    wucButtonCancel.Text = Resource.GetString("Exit");
                }

                ibImagePreview.ImageUrl = string.Format("{0}imagepreview.png", CurrentSession.Style.ImagesPath);
                hlCVCode.NavigateUrl = GetCVPaymentTypeURL();
                imgCVCode.ImageUrl = CurrentSession.Style.ImagesPath + "url.png";

                // Built from the current thread's culture and the local currency decimals, and set
                // only on the first request. The commission pattern, by contrast, is set on every
                // request.
                revLimit.ValidationExpression = Global.GetValidationExpressionForNumericField(System.Threading.Thread.CurrentThread, localCurrency.DocumentDecimals, true);

                // PMS interfaces are listed only when the Food and Beverage option is licensed and
                // at least one PMS interface is registered. The filter also keeps an inactive
                // interface if it is the one already assigned, so an existing record can still
                // show its value.
                if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.FoodAndBeverage) && CurrentSession.ApplicationInfo.Registration.PMSInterfaceCount > 0)
                {
                    foreach (PMSInterface pmsi in CompanyDatabase.PMSInterfaces.Where(pmsi => pmsi.IsActive || pmsi.ID == paymentType.PMSInterfaceID).OrderBy(pmsi => pmsi.Designation))
                    {
                        ddlPMSInterface.Items.Add(new ListItem(pmsi.Designation, pmsi.ID.ToString()));
                    }
                }

                // Transfer types are stored as byte strings. The handlers compare SelectedValue
                // with the byte values of PaymentType.eCurrentAccountTransferType, so these
                // literals must match that enum.
                ddlCurrentAccountTransferType.Items.Add(new ListItem(Resource.GetString("PaymentTypeCurrentAccountTransferTypeNone"), ((byte)0).ToString()));
                ddlCurrentAccountTransferType.Items.Add(new ListItem(Resource.GetString("PaymentTypeCurrentAccountTransferTypeEntity"), ((byte)1).ToString()));
                // The PMS transfer option is offered only when the interface list got at least one
                // item, so PMS cannot be chosen with nothing to select.
                if (ddlPMSInterface.Items.Count > 0)
                {
                    ddlCurrentAccountTransferType.Items.Add(new ListItem(Resource.GetString("PaymentTypeCurrentAccountTransferTypePMS"), ((byte)2).ToString()));
                }

                // D, C and B are the stored transaction codes. "N", stored when the transfer type
                // is None, is never offered in either list.
                ddlCurrentAccountTransactionType.Items.Add(new ListItem(Resource.GetString("CurrentAccountTransactionTypeDebit"), "D"));
                ddlCurrentAccountTransactionType.Items.Add(new ListItem(Resource.GetString("CurrentAccountTransactionTypeCredit"), "C"));
                ddlCurrentAccountTransactionType.Items.Add(new ListItem(Resource.GetString("CurrentAccountTransactionTypeBoth"), "B"));

                // The list used for PMS transfers offers only debit and credit, not both.
                ddlCurrentAccountTransactionTypePMS.Items.Add(new ListItem(Resource.GetString("CurrentAccountTransactionTypeDebit"), "D"));
                ddlCurrentAccountTransactionTypePMS.Items.Add(new ListItem(Resource.GetString("CurrentAccountTransactionTypeCredit"), "C"));

                var bfDT = new BFDocumentType(CompanyDatabase);
                // Starts from the receipt document types. The ID list passed at the end of the
                // fill call below limits which types the forced document type list may offer.
                List<int> paymentTypeDocumentTypeIDs = bfDT.GetReceiptDocumentTypeIDs();
                if (CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry))
                {
                    // In SAF-T countries the candidate list also gets every document type (all of
                    // them are in SAF-T), plus those whose SAF-T code is outside the commercial and
                    // check groups. Union drops duplicate IDs.
                    paymentTypeDocumentTypeIDs = paymentTypeDocumentTypeIDs.Union(
                        CompanyDatabase.DocumentTypes.Select(dt => dt.ID)
                    ).ToList<int>();
                    // SAF-T codes of the commercial and check groups, used to exclude those
                    // document types in the next union.
                    var SAFTDocumentCodes = CertificationTools.GetSAFTDocumentsCodeFromGroup(CurrentSession.CompanyCertificationCountry, new[] { eDocumentTypeSAFTGroup.ComercialDocument, eDocumentTypeSAFTGroup.CheckDocument });
                    paymentTypeDocumentTypeIDs = paymentTypeDocumentTypeIDs.Union(
                        CompanyDatabase.DocumentTypes.Where(dt => dt.SAFTCode != "" && !SAFTDocumentCodes.Contains(dt.SAFTCode)).Select(dt => dt.ID)
                    ).ToList<int>();
                }
                // Filled for customer and other entities and for standard or internal consumption
                // types. The save code treats value "0" as no forced type, and the recalculation
                // row treats index 0 as none, so the first entry is expected to be that empty
                // choice.
                bfDT.FillListWithAvailableDocumentTypes(ref ddlForceDocumentType, null, true, new[] { eEntityType.Customer, eEntityType.Other }, new eTransactionType[1], null, new[] { eDocumentTypeApplicationType.Standard, eDocumentTypeApplicationType.InternalConsumption }, null, null, null, paymentTypeDocumentTypeIDs);

                // The empty entry lets a record carry no SAF-T code; in that case "" is saved.
                ddlSAFTCode.Items.Add(new ListItem("", ""));
                foreach (var saftCodeInfo in CertificationTools.GetPaymentTypeSAFTCodes(CurrentSession.CompanyCertificationCountry))
                {
                    // Item1 is a resource key used for the visible text, and Item2 is the code
                    // that is stored.
                    ddlSAFTCode.Items.Add(new ListItem(Resource.GetString(saftCodeInfo.Item1), saftCodeInfo.Item2));
                }

                ddlCreditDocumentUseType.Items.Add(new ListItem(Resource.GetString("PaymentTypeCreditDocumentUseOneTime"), ePaymentTypeCreditDocumentUse.OneTimeOnly.AsValuedString()));
                ddlCreditDocumentUseType.Items.Add(new ListItem(Resource.GetString("PaymentTypeCreditDocumentUseUntilDocumentValue"), ePaymentTypeCreditDocumentUse.UntilCreditValue.AsValuedString()));

                ddlElectronicPaymentType.Items.Add(new ListItem(Resource.GetString("PaymentTypeElectronicPaymentTypeNone"), ePaymentTypeElectronicPaymentType.None.AsValuedString()));
                ddlElectronicPaymentType.Items.Add(new ListItem(Resource.GetString("PaymentTypeElectronicPaymentTypeMBWay"), ePaymentTypeElectronicPaymentType.MBWay.AsValuedString()));

                // None is always offered. The cash management and card terminal entries are added
                // only when licensed and when at least one terminal configuration has that kind of
                // hardware model set.
                ddlPaymentPeripheralType.Items.Add(new ListItem(Resource.GetString("PaymentPeripheralTypeNone"), ((byte)ePaymentPeripheralType.None).ToString()));

                if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.CashPaymentManagementSystem))
                {
                    if (CompanyDatabase.TerminalConfigurations.Any(tc => tc.CashPaymentManagementSystemModelType != TerminalConfiguration.eCashPaymentManagementSystemModelType.None))
                    {
                        ddlPaymentPeripheralType.Items.Add(new ListItem(Resource.GetString("PaymentPeripheralTypeCashPaymentManagementSystem"), ((byte)ePaymentPeripheralType.CashPaymentManagementSystem).ToString()));
                    }
                }
                if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.CardPaymentTerminal))
                {
                    if (CompanyDatabase.TerminalConfigurations.Any(tc => tc.CardPaymentTerminalModelType != TerminalConfiguration.eCardPaymentTerminalModelType.None))
                    {
                        ddlPaymentPeripheralType.Items.Add(new ListItem(Resource.GetString("PaymentPeripheralTypeCardPaymentTerminal"), ((byte)ePaymentPeripheralType.CardPaymentTerminal).ToString()));
                    }
                }
                TRSAFTCode.Visible = CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry);
                // The peripheral row appears only when something beyond None was added.
                TRPaymentPeripheralType.Visible = ddlPaymentPeripheralType.Items.Count > 1;

                TRCVCode.Visible = CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.CapeVerde;

                bool showMBWayUse = false;
                if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ElectronicPayments) )
                {
                    // Shows MB Way only when the electronic payments option is licensed and the
                    // configuration row has an MBWay key. SingleOrDefault throws if more than one
                    // configuration row exists; no row yields false through the null checks.
                    showMBWayUse = CompanyDatabase.ElectronicPaymentsConfigurations.SingleOrDefault()?.MBWayKey.HasContent() ?? false;
                }
                TRElectronicPaymentType.Visible = showMBWayUse;

                // Called after every list is filled, so the stored values can be matched against
                // the list items.
                BindForm();
            }

            revCommissionPercentage.ValidationExpression = Global.GetValidationExpressionForNumericField(System.Threading.Thread.CurrentThread, Global.GetPercentageDecimalCount(), false);

            // The Escape key runs the same close script as Cancel.
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        #endregion
        #region "Methods"

        /// <summary>
        /// With PageOperationID set, loads the matching row. If no row matches, the field keeps the
        /// blank instance without the defaults below. Without an ID, it sets defaults for a new
        /// record.
        /// </summary>
        private void LoadPaymentType()
        {
            if (PageOperationID != null)
            {
                var qry = CompanyDatabase.PaymentTypes.Where(pt => pt.ID == PageOperationID);
                if (qry.Any())
                {
                    paymentType = qry.First();
                }
            }
            else
            {
                paymentType.IsActive = true;
                paymentType.AfectTurnover = true;
                paymentType.AllowExchange = true;
                paymentType.PrintCheque = false;
                paymentType.AskRemarks = false;
                paymentType.CashOut = false;
                paymentType.CurrentAccountTransferType = ((byte)PaymentType.eCurrentAccountTransferType.None);
                // "N" is the same code the confirm handler stores when the transfer type is None.
                paymentType.CurrentAccountTransactionType = "N";
            }
        }

        /// <summary>
        /// Runs only on the first request. On later requests the controls keep their posted values.
        /// </summary>
        private void BindForm()
        {
            txtDesignation.Focus();

            txtDesignation.Text = paymentType.Designation;
            cbIsActive.Checked = paymentType.IsActive;
            cbAfectTurnover.Checked = paymentType.AfectTurnover;
            cbAllowExchange.Checked = paymentType.AllowExchange;
            cbPrintCheque.Checked = paymentType.PrintCheque;
            cbAskRemarks.Checked = paymentType.AskRemarks;
            cbCashOut.Checked = paymentType.CashOut;
            // The limit uses the local currency decimals, while the commission always shows two
            // decimals; for example, 5 becomes "5.00" under a culture with a dot separator.
            txtLimit.Text = paymentType.Limit.ToString(Global.GetValueStringFormat(localCurrency.DocumentDecimals));
            txtCommissionPercentage.Text = paymentType.CommissionPercentage.ToString("#0.00");

            Global.SetSafeDropdownValue(ref ddlCurrentAccountTransferType, paymentType.CurrentAccountTransferType);
            Global.SetSafeDropdownValue(ref ddlPMSInterface, paymentType.PMSInterfaceID);
            // Both transaction type lists receive the same stored code. Only one is visible and
            // read back on save, chosen by whether a PMS interface is set.
            Global.SetSafeDropdownValue(ref ddlCurrentAccountTransactionType, paymentType.CurrentAccountTransactionType);
            Global.SetSafeDropdownValue(ref ddlCurrentAccountTransactionTypePMS, paymentType.CurrentAccountTransactionType);
            Global.SetSafeDropdownValue(ref ddlForceDocumentType, paymentType.ForceDocumentTypeID);
            cbRecalculateDetailsPriceWithForceDocumentTypePriceType.Checked = paymentType.RecalculateDetailsPriceWithForceDocumentTypePriceType;
            Global.SetSafeDropdownValue(ref ddlSAFTCode, paymentType.SAFTCode);
            Global.SetSafeDropdownValue(ref ddlPaymentPeripheralType, paymentType.PaymentPeripheralType);
            cbAskForCreditDocument.Checked = paymentType.AskForCreditDocument;
            Global.SetSafeDropdownValue(ref ddlCreditDocumentUseType, paymentType.CreditDocumentUse);
            Global.SetSafeDropdownValue(ref ddlElectronicPaymentType, paymentType.ElectronicPaymentType);
            txtCVCode.Text = paymentType.CVCode;
            cbOpenDrawer.Checked = paymentType.OpenDrawer;

            TRCreditDocumentUseType.Visible = cbAskForCreditDocument.Checked;

            // Preview and remove appear only when editing an existing record that has a picture.
            // New and cloned records hide them even if the source has a picture.
            if (paymentType.Picture != null && PageOperation == ePageOperation.Edit)
            {
                TRPictureRemove.Visible = true;
                TRPicturePreview.Visible = true;
                Global.SetImageButtonToPreviewImage(ibImagePreview, Resource.GetFormatedString("PaymentTypePicturePreview", paymentType.Designation), "PaymentTypePicture", paymentType.ID);
            }
            else
            {
                TRPictureRemove.Visible = false;
                TRPicturePreview.Visible = false;
            }

            // Called directly with null arguments so the dependent rows match the values just
            // bound. Neither handler reads its arguments.
            ddlCurrentAccountTransferType_SelectedIndexChanged(null, null);
            ddlForceDocumentType_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Same lookup with no extra filter, matching on the code alone.
        /// </summary>
        private bool SetDocumentTypeDesignationFromCode(string Code, ref Label lblDesignation)
        {
            return SetDocumentTypeDesignationFromCode(Code, ref lblDesignation, "");
        }

        /// <summary>
        /// Clears the label, then returns true for an empty code. For a code with a match, it shows
        /// the first match's designation and returns true. For a code with no match, it returns
        /// false and leaves the label empty. CustomQuery is a System.Linq.Dynamic.Core predicate
        /// string added as an extra Where.
        /// </summary>
        private bool SetDocumentTypeDesignationFromCode(string Code, ref Label lblDesignation, string CustomQuery)
        {
            var QRY = CompanyDatabase.DocumentTypes.Where(dt => dt.Code == Code);

            lblDesignation.Text = "";
            if (!string.IsNullOrEmpty(Code))
            {
                if (!string.IsNullOrEmpty(CustomQuery))
                {
                    QRY = QRY.Where(CustomQuery);
                }

                if (QRY.Any())
                {
                    lblDesignation.Text = QRY.First().Designation;
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return true;
            }
        }

        #endregion

        #region "Events"

        /// <summary>
        /// Transfer None hides the transaction type row. PMS shows the PMS list (debit or credit
        /// only); any other type shows the general list. When the row is hidden, the inner lists
        /// keep their last visibility.
        /// </summary>
        protected void ddlCurrentAccountTransferType_SelectedIndexChanged(object sender, EventArgs e)
        {
            TRCurrentAccountTransactionType.Visible = (ddlCurrentAccountTransferType.SelectedValue != ((byte)PaymentType.eCurrentAccountTransferType.None).ToString());
            TRPMSInterface.Visible = (ddlCurrentAccountTransferType.SelectedValue == ((byte)PaymentType.eCurrentAccountTransferType.PMS).ToString());

            if (TRCurrentAccountTransactionType.Visible)
            {
                if (TRPMSInterface.Visible)
                {
                    ddlCurrentAccountTransactionType.Visible = false;
                    ddlCurrentAccountTransactionTypePMS.Visible = true;
                }
                else
                {
                    ddlCurrentAccountTransactionType.Visible = true;
                    ddlCurrentAccountTransactionTypePMS.Visible = false;
                }
            }
        }

        protected void ddlForceDocumentType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is the no-forced-type entry, so the price recalculation option appears only
            // for a real document type.
            TRRecalculateDetailsPriceWithForceDocumentTypePriceType.Visible = (ddlForceDocumentType.SelectedIndex > 0);
        }

        protected void cbAskForCreditDocument_CheckedChanged(object sender, EventArgs e)
        {
            // The credit document use choice matters only when a credit document is requested.
            TRCreditDocumentUseType.Visible = cbAskForCreditDocument.Checked;
        }

        #endregion "Events"

        #region "Commands"

        /// <summary>
        /// Handles only the "Confirm" command. It validates, copies the controls into paymentType,
        /// saves, and closes; any failure while saving leaves the window open with an error.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm")
            {
                if (ddlCurrentAccountTransferType.SelectedIndex >= 0)
                {
                    // When PMS is chosen and PMS interfaces are licensed, a forced document type
                    // must allow PMS. Otherwise a warning is shown and nothing is saved. Single
                    // expects exactly one document type with that ID.
                    if (ddlCurrentAccountTransferType.SelectedValue == ((byte)PaymentType.eCurrentAccountTransferType.PMS).ToString() && CurrentSession.ApplicationInfo.Registration.PMSInterfaceCount > 0)
                    {
                        if (ddlForceDocumentType.SelectedIndex >= 0)
                        {
                            if (Convert.ToInt32(ddlForceDocumentType.SelectedValue) > 0)
                            {
                                if (!CompanyDatabase.DocumentTypes.Where(dt => dt.ID == Convert.ToInt32(ddlForceDocumentType.SelectedValue)).Single().CanUsePMS)
                                {
                                    wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("SelectedDocumentTypeCantBeUsedInPMS"), false);
                                    return;
                                }                                                               
                            }
                        }                       
                    }
                }

                try
                {
                    // A clone writes into a new instance, so the loaded row is left unchanged. The
                    // ID check further down then treats the clone as new.
                    if (PageOperation == ePageOperation.Clone)
                    {
                        paymentType = new PaymentType();
                    }

                    paymentType.Designation = txtDesignation.Text;
                    paymentType.IsActive = cbIsActive.Checked;
                    paymentType.AfectTurnover = cbAfectTurnover.Checked;
                    paymentType.AllowExchange = cbAllowExchange.Checked;
                    paymentType.PrintCheque = cbPrintCheque.Checked;
                    paymentType.AskRemarks = cbAskRemarks.Checked;
                    paymentType.CashOut = cbCashOut.Checked;
                    // Text is parsed with the base helpers. The commission is passed through Limit
                    // with the bounds 0 and 100.
                    paymentType.Limit = WebUIBaseDefinitions.ConvertToDecimal(txtLimit.Text);
                    paymentType.CommissionPercentage = WebUIBaseDefinitions.Limit<float>(WebUIBaseDefinitions.ConvertToFloat(txtCommissionPercentage.Text), 0.0f, 100.0f);
                    paymentType.CurrentAccountTransferType = Convert.ToByte(ddlCurrentAccountTransferType.SelectedValue);
                    // An interface ID is kept only for the PMS transfer type. If no interface is
                    // selected, it is cleared as well.
                    if (ddlCurrentAccountTransferType.SelectedValue == ((byte)PaymentType.eCurrentAccountTransferType.PMS).ToString())
                    {
                        if (ddlPMSInterface.SelectedIndex >= 0)
                        {
                            paymentType.PMSInterfaceID = Convert.ToInt32(ddlPMSInterface.SelectedValue);
                        }
                        else
                        {
                            paymentType.PMSInterfaceID = null;
                        }
                    }
                    else
                    {
                        paymentType.PMSInterfaceID = null;
                    }
                    // The code is read from the PMS list when an interface is set and from the
                    // general list otherwise, with "N" for transfer None. For example, transfer 1
                    // with no interface gives a null PMSInterfaceID, so a general list choice of
                    // "B" is stored.
                    if (paymentType.PMSInterfaceID == null)
                    {
                        if (ddlCurrentAccountTransferType.SelectedValue != ((byte)PaymentType.eCurrentAccountTransferType.None).ToString())
                        {
                            paymentType.CurrentAccountTransactionType = ddlCurrentAccountTransactionType.SelectedValue;
                        }
                        else
                        {
                            paymentType.CurrentAccountTransactionType = "N";
                        }
                    }
                    else
                    {
                        if (ddlCurrentAccountTransferType.SelectedValue != ((byte)PaymentType.eCurrentAccountTransferType.None).ToString())
                        {
                            paymentType.CurrentAccountTransactionType = ddlCurrentAccountTransactionTypePMS.SelectedValue;
                        }
                        else
                        {
                            paymentType.CurrentAccountTransactionType = "N";
                        }
                    }

                    // "0" is the no-forced-type entry and is stored as null.
                    if (ddlForceDocumentType.SelectedValue != "0")
                    {
                        paymentType.ForceDocumentTypeID = Convert.ToInt32(ddlForceDocumentType.SelectedValue);
                    }
                    else
                    {
                        paymentType.ForceDocumentTypeID = null;
                    }
                    paymentType.RecalculateDetailsPriceWithForceDocumentTypePriceType = cbRecalculateDetailsPriceWithForceDocumentTypePriceType.Checked;
                    paymentType.SAFTCode = ddlSAFTCode.SelectedValue;

                    paymentType.PaymentPeripheralType = Convert.ToByte(ddlPaymentPeripheralType.SelectedValue);

                    paymentType.AskForCreditDocument = cbAskForCreditDocument.Checked;

                    // Both values come from AsValuedString in Page_Load and are converted back to
                    // bytes here.
                    paymentType.CreditDocumentUse = Convert.ToByte(ddlCreditDocumentUseType.SelectedValue);

                    paymentType.ElectronicPaymentType = Convert.ToByte(ddlElectronicPaymentType.SelectedValue);

                    paymentType.CVCode = txtCVCode.Text;
                    paymentType.OpenDrawer = cbOpenDrawer.Checked;

                    // Removal is applied before the upload, so a new file in the same post
                    // replaces the picture even if remove is ticked.
                    if (cbPictureRemove.Checked)
                    {
                        paymentType.Picture = null;
                    }
                    if (fuPicture.HasFile)
                    {
                        paymentType.Picture = Global.GetUploadedFileContent(fuPicture);
                    }

                    // Uses server local time.
                    paymentType.LastChangeDate = DateTime.Now;

                    // Only new records need InsertOnSubmit. A row loaded from CompanyDatabase is
                    // already tracked, so SubmitChanges writes its edits.
                    if (paymentType.ID <= 0)
                    {
                        CompanyDatabase.PaymentTypes.InsertOnSubmit(paymentType);
                    }
                    CompanyDatabase.SubmitChanges();

                    // Tells the parent list whether this was an edit, then closes the popup.
                    Window.RefreshParentListAndCloseCurrentWindow((PageOperation == ePageOperation.Edit));
                }
                catch (Exception ex)
                {
                    // Any exception in the copy or save step is logged as a fatal error with
                    // request details, and a generic update error is shown.
                    this.LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, Request));
                    wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("PaymentTypeUpdateError"), false);
                }
            }
        }

        #endregion
    }
}
