/*
 * Backs the popup that creates, edits or clones one shipping type and writes it through the LINQ
 * to SQL company database. OnInit loads the record, or a blank one with IsActive set, into the
 * shippingType field before any event runs. Both the first-request BindForm and the postback
 * Confirm handler therefore work on the same entity instance for that request. Page_Load fills the
 * dropdowns and, for Cape Verde companies, shows the transport mode and service provider rows,
 * plus the contact and address rows when the provider is Other. On Confirm, ConfirmForm copies the
 * controls back onto the entity, inserts it when it has no ID, and submits; SQL key violations
 * become a user message.
 */
#region Imports

using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Script.Serialization;

using System.Transactions;
using System.Data.Linq;
using System.Data.Linq.SqlClient;
using System.Data.SqlClient;
using DorneTia;
using Web.BusinessFunctions;

#endregion

namespace Web.MFiles
{
    #region ShippingTypeEdit Class
    public partial class ShippingTypeEdit : WebUIBasePage
    {
        /// <summary>
        /// Starts as a new unsaved entity. LoadShippingType replaces it with the stored row when
        /// one matches, and ConfirmForm replaces it again for clones, so the copy is inserted
        /// rather than overwriting the source.
        /// </summary>
        private ShippingType shippingType = new ShippingType();

        protected override void OnInit(EventArgs e)
        {
            wucButtonConfirm.OnButtonClick +=
                new Web.WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);

            base.OnInit(e);

            // The local currency must be loaded before BindForm, which formats the
            // handling/shipping value with this currency's DocumentDecimals.
            localCurrency = new BFCurrency(CompanyDatabase).GetCurrencyInfo(generalConfiguration.LocalCurrencyID);
            // Runs on every request, postbacks included, because ConfirmForm changes this entity
            // and relies on CompanyDatabase tracking it so that SubmitChanges updates it.
            LoadShippingType();
        }

        public override string PageOptionID
        {
            get { return "fileShippingTypes"; }
        }

        private Currency localCurrency;
        protected void Page_Load(object sender, EventArgs e)
        {
            WebServiceCall.UpdateOnChange(ScriptManager1, txtCountryCode, lblCountryDesignation, "GetCountryDesignationFromCode", cvCountryCode);
            RegisterTextboxHelp(txtCountryCode, wucHLCountryCode);
            if (!IsPostBack)
            {
                #region Botões

                wucButtonConfirm.InitButton("Confirm", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();
                // Without edit rights the page is read-only: Confirm is hidden, and Cancel, which
                // only closes the window, is relabelled Exit.
                if (!PageOptionAccess.CanEdit)
                {
                    wucButtonConfirm.Visible = false;
                    wucButtonCancel.Text = Resource.GetString("Exit");
                }
                
                // The handling/shipping row shows only when the configuration enables those costs,
                // but ConfirmForm still saves the text box value either way.
                TRHandlingShipping.Visible = generalConfiguration.UseHandlingShipCosts;
                
                #endregion
                #region Cabo Verde
                /*############## Cabo Verde ################*/
                TRCVTransportModeCode.Visible = CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.CapeVerde;
                TRServiceProvider.Visible = CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.CapeVerde;

                // Each option's text comes from a resource key built from the enum's AsByte value.
                // Its value is the AsValuedString form, which ConfirmForm reads back with
                // Convert.ToByte.
                ddlCVTransportModeCode.Items.Add(new ListItem(Resource.GetString("CVTransportModeCode" + eCVTransportModeCode.NotDefined.AsByte()), eCVTransportModeCode.NotDefined.AsValuedString()));
                ddlCVTransportModeCode.Items.Add(new ListItem(Resource.GetString("CVTransportModeCode" + eCVTransportModeCode.Sea.AsByte()), eCVTransportModeCode.Sea.AsValuedString()));
                ddlCVTransportModeCode.Items.Add(new ListItem(Resource.GetString("CVTransportModeCode" + eCVTransportModeCode.Rail.AsByte()), eCVTransportModeCode.Rail.AsValuedString()));
                ddlCVTransportModeCode.Items.Add(new ListItem(Resource.GetString("CVTransportModeCode" + eCVTransportModeCode.Road.AsByte()), eCVTransportModeCode.Road.AsValuedString()));
                ddlCVTransportModeCode.Items.Add(new ListItem(Resource.GetString("CVTransportModeCode" + eCVTransportModeCode.Air.AsByte()), eCVTransportModeCode.Air.AsValuedString()));
                ddlCVTransportModeCode.Items.Add(new ListItem(Resource.GetString("CVTransportModeCode" + eCVTransportModeCode.Mail.AsByte()), eCVTransportModeCode.Mail.AsValuedString()));
                ddlCVTransportModeCode.Items.Add(new ListItem(Resource.GetString("CVTransportModeCode" + eCVTransportModeCode.Multimodal.AsByte()), eCVTransportModeCode.Multimodal.AsValuedString()));
                ddlCVTransportModeCode.Items.Add(new ListItem(Resource.GetString("CVTransportModeCode" + eCVTransportModeCode.FixedInstallations.AsByte()), eCVTransportModeCode.FixedInstallations.AsValuedString()));
                ddlCVTransportModeCode.Items.Add(new ListItem(Resource.GetString("CVTransportModeCode" + eCVTransportModeCode.River.AsByte()), eCVTransportModeCode.River.AsValuedString()));

                // Unlike the transport modes, these keys are built from the enum name, because
                // concatenating an enum to a string gives its name, e.g.
                // ShippingTypeServiceProviderEmitter.
                ddlServiceProvider.Items.Add(new ListItem(Resource.GetString("ShippingTypeServiceProvider" + eShippingTypeServiceProvider.Emitter), eShippingTypeServiceProvider.Emitter.AsValuedString()));
                ddlServiceProvider.Items.Add(new ListItem(Resource.GetString("ShippingTypeServiceProvider" + eShippingTypeServiceProvider.Receiver), eShippingTypeServiceProvider.Receiver.AsValuedString()));
                ddlServiceProvider.Items.Add(new ListItem(Resource.GetString("ShippingTypeServiceProvider" + eShippingTypeServiceProvider.Other), eShippingTypeServiceProvider.Other.AsValuedString()));
                #endregion
                #region Resto
                /*################# Rest ###################*/
                if (generalConfiguration.UseTaxIncludedHandlingShipCosts)
                {
                    // The tooltip is set to a resource key chosen by whether handling/shipping
                    // costs include taxes, and ResourceTools.UpdateTooltip then processes it.
                    lblHandlingShipping.ToolTip = "ShippingTypeHandlingShippingWithTaxesIncluded";
                }
                else
                {
                    lblHandlingShipping.ToolTip = "ShippingTypeHandlingShippingWithoutTaxesIncluded";
                }
                ResourceTools.UpdateTooltip(lblHandlingShipping);

                hlCVAddressCode.NavigateUrl = CertificationTools.GetCVAddressURL("..");
                imgCVAddressCode.ImageUrl = CurrentSession.Style.ImagesPath + "url.png";

                #endregion

                // BindForm must run after the dropdowns are filled, since it selects their stored
                // values, and before the provider handler below, which reads the selected
                // provider.
                BindForm();

                if (CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.CapeVerde)
                {
                    // Called directly with null arguments to apply the visibility and window size
                    // for the stored provider; the handler reads neither argument.
                    ddlServiceProvider_SelectedIndexChanged(null, null);
                }
                else
                {
                    // Outside Cape Verde these rows and the whole contact/address block stay
                    // hidden, whatever provider is stored.
                    TRCVTransportModeCode.Visible = false;
                    TRServiceProvider.Visible = false;
                    /*### CVFields ###*/
                    CVFieldsVisibility(false);
                }
            }
            //Escape deve funcionar em qualquer controlo da página
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        #region Private Methods

        /// <summary>
        /// Leaves shippingType as a new entity when PageOperationID is null or when no row has that
        /// ID. Only the null case defaults IsActive to true.
        /// </summary>
        private void LoadShippingType()
        {
            if (PageOperationID != null)
            {
                IQueryable<ShippingType> shippingTypeQuery = from shippingtype in CompanyDatabase.ShippingTypes
                                                             where shippingtype.ID == PageOperationID
                                                             select shippingtype;

                // A missing ID is not an error: the form binds the blank entity instead.
                if (shippingTypeQuery.Any())
                    shippingType = shippingTypeQuery.First();
            }
            else
            {
                //Defaults
                shippingType.IsActive = true;
            }
        }

        /// <summary>
        /// Runs on the first request only. Edit locks the code field. Insert may prefill the code
        /// from the defaultCode query value. Operations other than Clone default the provider to
        /// Other and the country to the company's, while clones keep the source record's values.
        /// </summary>
        private void BindForm()
        {
            if (PageOperation == WebUIBaseDefinitions.ePageOperation.Edit)
            {
                txtCode.Text = shippingType.ShippingTypeCode.ToString();
                txtCode.Enabled = false;
                txtDesignation.Focus();
            }
            else
            {
                if (PageOperation == WebUIBaseDefinitions.ePageOperation.Insert && Request.QueryString["defaultCode"] != null)
                {
                    txtCode.Text = Request.QueryString["defaultCode"];
                    // Codes are capped at three characters here, e.g. defaultCode=ABCDE gives ABC.
                    if (txtCode.Text.Length > 3)
                    {
                        txtCode.Text = txtCode.Text.Substring(0, 3);
                    }
                }
                if (PageOperation != WebUIBaseDefinitions.ePageOperation.Clone)
                {
                    shippingType.ServiceProvider = eShippingTypeServiceProvider.Other.AsByte(); //add default
                    shippingType.CountryID = CurrentSession.Company.CountryID;//add default
                }
                txtCode.Focus();
            }

            txtDesignation.Text = shippingType.Designation;
            cbIsActive.Checked = shippingType.IsActive;

            // A null value shows as 0, using the format string built from the local currency's
            // DocumentDecimals.
            txtHandlingShipping.Text = ((shippingType.HandlingShippingValue != null) ? shippingType.HandlingShippingValue.Value : 0).ToString(Global.GetValueStringFormat(localCurrency.DocumentDecimals));

            // Selects the stored byte values in the lists that Page_Load filled just before.
            Global.SetSafeDropdownValue(ref ddlServiceProvider, shippingType.ServiceProvider);
            Global.SetSafeDropdownValue(ref ddlCVTransportModeCode, shippingType.CVTransportModeCode);

            txtCompanyName.Text = shippingType.CompanyName;
            txtTaxPayerID.Text = shippingType.TaxPayerID;
            txtAddress.Text = shippingType.Address;
            txtCVAddressCode.Text = shippingType.CVAddressCode;
            txtPhone.Text = shippingType.Phone;
            txtFax.Text = shippingType.Fax;
            txtMobilePhone.Text = shippingType.MobilePhone;
            txtEmail.Text = shippingType.Email;
            txtWebPage.Text = shippingType.WebPage;

            // CountryID is turned back into a code for display; when no country matches, the code
            // box stays empty.
            Country country = CompanyDatabase.Countries.SingleOrDefault(c => c.ID == shippingType.CountryID);
            if (country != null)
            {
                txtCountryCode.Text = country.Code;
            }
                
                

        }

        #endregion

        /// <summary>
        /// Only the Other provider shows the contact/address rows. The window is made taller for
        /// Emitter (490x400) than for Receiver or Other (490x200).
        /// </summary>
        protected void ddlServiceProvider_SelectedIndexChanged(object sender, EventArgs e)
        {
            var ServiceProvider = (eShippingTypeServiceProvider)Convert.ToByte(ddlServiceProvider.SelectedValue);

            CVFieldsVisibility(ServiceProvider == eShippingTypeServiceProvider.Other);

            if (ServiceProvider == eShippingTypeServiceProvider.Emitter)
            {
                Window.Resize(490, 400);
            }
            else
            {
                Window.Resize(490, 200);
            }
        }

        /// <summary>
        /// Toggles every row of the contact/address block together; ConfirmForm saves these fields
        /// whether or not the rows are visible.
        /// </summary>
        private void CVFieldsVisibility(bool visible)
        {
            TRCompanyName.Visible = visible;
            TRTaxPayerID.Visible = visible;
            TRAddress.Visible = visible;
            TRZipCode.Visible = visible;
            TRCountry.Visible = visible;
            TRCVAddressCode.Visible = visible;
            TRPhone.Visible = visible;
            TRFax.Visible = visible;
            TRMobilePhone.Visible = visible;
            TREmail.Visible = visible;
            TRWebPage.Visible = visible;
        }

        #region WebControls Events

        /// <summary>
        /// Only the Confirm command is handled. A successful save refreshes the parent list and
        /// closes this popup. Any exception, including a failed number conversion in ConfirmForm,
        /// lands in the catch and is shown in the message panel.
        /// </summary>
        void wucButton_OnCommand(string command, string argument)
        {
            if (command.Equals("Confirm"))
            {
                try
                {
                    if (ConfirmForm())
                    {
                        Window.RefreshParentListAndCloseCurrentWindow(PageOperation == WebUIBaseDefinitions.ePageOperation.Edit);
                    }
                }
                catch (Exception exc)
                {
                    bool unexpectedError = true;

                    string strError = Resource.GetString("ShippingTypeUpdateError");
                    if (exc is SqlException)
                    {
                        int code = ((SqlException)exc).Number;
                        if (code == 2601 || //Violating unique index
                            code == 2627)   //Violating unique constraint
                        {
                            strError = Resource.GetString("ShippingTypeUpdateErrorCodeInUse");
                            unexpectedError = false;
                        }
                    }

                    // Duplicate-code violations are expected user errors and are not logged. Every
                    // other exception is logged as a fatal error before the generic message is
                    // shown.
                    if (unexpectedError)
                    {
                        LogTools.Add(Web.LogTools.eType.FatalError, exc.Message, Global.GetFormatedException(exc, Request));
                    }

                    wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), strError);
                }
            }
        }

        #endregion

        #region Confirm Methods

        /// <summary>
        /// Returns false only when a Cape Verde company enters a country code that matches no
        /// country; otherwise it saves and returns true, or throws.
        /// </summary>
        private bool ConfirmForm()
        {
            DorneTia.Country country = null;

            // The country is looked up only for Cape Verde companies with a code entered,
            // comparing in upper case. In every other case country stays null, so CountryID is
            // saved as null even when BindForm showed a defaulted country.
            if (CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.CapeVerde && txtCountryCode.Text.HasContent())
            {
                country = (from c in CompanyDatabase.Countries
                           where c.Code == txtCountryCode.Text.ToUpper()
                           select c).SingleOrDefault();

                if (country == null)
                {
                    cvCountryCode.IsValid = false;
                    txtCountryCode.Focus();
                    lblCountryDesignation.Text = "";
                    return false;
                }
            }

            if (PageOperation == WebUIBaseDefinitions.ePageOperation.Clone)
            {
                // For clones, the source row loaded in OnInit only prefilled the form. A new
                // entity with no ID is filled instead, so the check below inserts it and the
                // source row is left unchanged.
                shippingType = new ShippingType();
            }

            // Codes are stored in upper case, e.g. typing ab1 saves AB1. A duplicate code comes
            // back to the caller as SQL error 2601 or 2627.
            shippingType.ShippingTypeCode = txtCode.Text.ToUpper();
            shippingType.Designation = txtDesignation.Text;
            shippingType.IsActive = cbIsActive.Checked;

            // Non-numeric text throws FormatException, and parsing follows the server's current
            // culture number format.
            shippingType.HandlingShippingValue = Convert.ToDecimal(txtHandlingShipping.Text);
            shippingType.ServiceProvider = Convert.ToByte(ddlServiceProvider.SelectedValue);
            shippingType.CVTransportModeCode = Convert.ToByte(ddlCVTransportModeCode.SelectedValue);
            
            shippingType.CompanyName = txtCompanyName.Text;
            shippingType.TaxPayerID = txtTaxPayerID.Text;
            shippingType.Address = txtAddress.Text;
            shippingType.CVAddressCode = txtCVAddressCode.Text;

            shippingType.CountryID = (country != null ? country.ID : (int?)null);
            
            shippingType.Phone = txtPhone.Text;
            shippingType.Fax = txtFax.Text;
            shippingType.MobilePhone = txtMobilePhone.Text;
            shippingType.Email = txtEmail.Text;
            shippingType.WebPage = txtWebPage.Text;

            shippingType.LastChangeDate = DateTime.Now;

            // New and cloned entities have no ID yet and must be attached before SubmitChanges. An
            // edited entity is already tracked, so submitting updates it in place.
            if (shippingType.ID <= 0)
            {
                CompanyDatabase.ShippingTypes.InsertOnSubmit(shippingType);
            }

            CompanyDatabase.SubmitChanges();
            return true;
        }

        #endregion
    }
    #endregion
}
