using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using DorneTia;
using System.Linq;
using Web.WebUserControls;
using System.Collections.Generic;
using System.Data.Linq;
using Web.BusinessFunctions;

namespace Web.MFiles
{
    public partial class ElectronicPaymentsEdit : WebUIBasePage
    {
        /// <summary>
        /// Override the option ID property.
        /// </summary>
        public override string PageOptionID
        {
            get { return ("fileElectronicPaymentsConfiguration"); }
        }

        #region Variables

        /// <summary>
        /// The electronic payments configuration being used.
        /// </summary>
        DorneTia.ElectronicPaymentsConfiguration ElectronicPaymentsConfiguration = new ElectronicPaymentsConfiguration();

        /// <summary>
        /// The list of tabs in the user control view.
        /// </summary>
        private enum eTab
        {
            /// <summary>
            /// The Reference tab.
            /// </summary>
            Reference,
            /// <summary>
            /// The MBWay tab.
            /// </summary>
            MBWay
        };

        #endregion

        #region Events

        /// <summary>
        /// Whenever the page initializes.
        /// </summary>
        /// <param name="e">The event arguments.</param>
        protected override void OnInit(EventArgs e)
        {
            // The confirm handler is attached before base.OnInit so it is in place before the base
            // page runs its own initialisation.
            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);
            
            base.OnInit(e);
            
            // Loading here, before Page_Load, means both the first render and the confirm postback
            // work on the same configuration row.
            LoadConfiguration();
        }

        /// <summary>
        /// Loads the electronic payments configuration.
        /// </summary>
        private void LoadConfiguration()
        {
            //Get the current configurations, or instantiate a new one with default values.
            ElectronicPaymentsConfiguration = CompanyDatabase.ElectronicPaymentsConfigurations.SingleOrDefault();
            // When no configuration row exists yet, an unsaved object is used; its ID stays below
            // 1, which makes ConfirmForm insert it rather than update it.
            if (ElectronicPaymentsConfiguration == null)
            {
                ElectronicPaymentsConfiguration = new ElectronicPaymentsConfiguration()
                {
                    Provider = (byte)eElectronicPaymentsProvider.None,
                    ExpiringDays = 0
                };
            }
        }

        /// <summary>
        /// On page load.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event arguments.</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            wucMessagePanel1.ClearMessage();
            // The tabs are rebuilt on every request, postbacks included, so the tab view must be
            // given its multiview and tabs before any tab event is handled.
            wucTabView1.multiview = MultiView1;
            List<wucTabView.cTab> tabs = new List<wucTabView.cTab>();
            tabs.Add(new wucTabView.cTab("|ElectronicPaymentsTabReference", eTab.Reference.AsByte()));
            tabs.Add(new wucTabView.cTab("|ElectronicPaymentsTabMBWay", eTab.MBWay.AsByte()));
            wucTabView1.AddTabs(tabs.ToArray());

            //On the first page load configure elements.
            if (!IsPostBack)
            {
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                // Shows the AJAX progress panel on the client as soon as confirm is clicked, while
                // the save postback runs.
                wucButtonConfirm.OnClick = "document.getElementById('" + DIVAjaxPanel.ClientID + "').style.display='block';";
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                //Close the window if there is no rights to edit.
                if (!PageOptionAccess.CanEdit) { wucButtonConfirm.Visible = false; wucButtonCancel.Text = Resource.GetString("Exit"); }

                //Set the link to the progress image in AJAX.
                AjaxProgress.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);

                //Configure providers dropdown list.
                ddlProvider.Items.Add(new ListItem(Resource.GetString("ElectronicPaymentsProviderNone"), eElectronicPaymentsProvider.None.AsValuedString()));
                ddlProvider.Items.Add(new ListItem(Resource.GetString("ElectronicPaymentsProviderIfThenPay"), eElectronicPaymentsProvider.IfThenPay.AsValuedString()));

                //Configure reference type dropdown list.
                ddlReferenceType.Items.Add(new ListItem(Resource.GetString("ElectronicPaymentsReferenceTypeOffline"), eElectronicPaymentsReferenceType.Offline.AsValuedString()));
                ddlReferenceType.Items.Add(new ListItem(Resource.GetString("ElectronicPaymentsReferenceTypeOnline"), eElectronicPaymentsReferenceType.Online.AsValuedString()));

                //Configure Procedure After Payment Reference dropdown list.
                ddlProcedureAfterReferencePayment.Items.Add(new ListItem(Resource.GetString("ElectronicPaymentsProcedureAfterReferencePaymentNone"), eElectronicPaymentsProcedureAfterReferencePayment.None.AsValuedString()));
                ddlProcedureAfterReferencePayment.Items.Add(new ListItem(Resource.GetString("ElectronicPaymentsProcedureAfterReferencePaymentIssueReceipt"), eElectronicPaymentsProcedureAfterReferencePayment.IssueReceipt.AsValuedString()));

                //Get active payment types.
                ddlPaymentType.Items.Add(new ListItem("", ""));
                // Payment types are listed by designation, after an empty first item that lets the
                // payment type be left unset.
                foreach (PaymentType pt in CompanyDatabase.PaymentTypes.OrderBy(pt => pt.Designation))
                {
                    //Unless it is the value currently saved in the configuration, skip inactive payment types and those that have an electronic payment type.
                    if (pt.ID != ElectronicPaymentsConfiguration.PaymentTypeID)
                    {
                        if (!pt.IsActive)
                            continue;
                        // A payment type that already has an electronic payment type other than
                        // None is left out, so it cannot also be picked as the receipt payment
                        // type here.
                        if (pt.ElectronicPaymentType.HasValue && (int)pt.ElectronicPaymentType.Value != ePaymentTypeElectronicPaymentType.None.AsByte())
                            continue;
                    }

                    // The item value is the ID as text; BindForm selects by it and ConfirmForm
                    // parses it back with Convert.ToInt32.
                    ddlPaymentType.Items.Add(new ListItem(pt.Designation, pt.ID.ToString()));
                }

                //Configure expiring days dropdown list.
                List<int> expiringDaysValues = new List<int>();
                // Offers every value from 0 to 31, then the longer periods below; a stored value
                // outside this list cannot be selected in the dropdown when the form is bound.
                for (int i = 0; i <= 31; i++) { expiringDaysValues.Add(i); }
                expiringDaysValues.AddRange(new int[] { 45, 60, 90, 120, 180, 365, 730 });
                foreach (int expiringDays in expiringDaysValues)
                {
                    ddlExpiringDays.Items.Add(new ListItem(expiringDays.ToString(), expiringDays.ToString()));
                }

                //Bind the form with values.
                BindForm();
            }

            #region Override form escape key with cancel action

            OverrideFormKeyEscape(Window.GetCloseScript());

            #endregion
        }

        /// <summary>
        /// Binds current configuration to the form controls.
        /// </summary>
        private void BindForm()
        {
            // The dropdowns must already be filled before this runs, so BindForm is only called
            // after the lists are built on the first load.
            Global.SetSafeDropdownValue(ref ddlProvider, ElectronicPaymentsConfiguration.Provider);
            Global.SetSafeDropdownValue(ref ddlReferenceType, ElectronicPaymentsConfiguration.ReferenceType);
            Global.SetSafeDropdownValue(ref ddlProcedureAfterReferencePayment, ElectronicPaymentsConfiguration.ProcedureAfterReferencePayment);
            txtEntity.Text = ElectronicPaymentsConfiguration.Entity;
            txtSubEntity.Text = ElectronicPaymentsConfiguration.SubEntity;
            txtBackOfficeKey.Text = ElectronicPaymentsConfiguration.BackOfficeKey;
            txtMBKey.Text = ElectronicPaymentsConfiguration.MBKey;
            txtMBWayKey.Text = ElectronicPaymentsConfiguration.MBWayKey;
            Global.SetSafeDropdownValue(ref ddlExpiringDays, ElectronicPaymentsConfiguration.ExpiringDays);
            Global.SetSafeDropdownValue(ref ddlPaymentType, ElectronicPaymentsConfiguration.PaymentTypeID);
            txtPaymentNotificationEmail.Text = ElectronicPaymentsConfiguration.PaymentNotificationEmail;

            //Call the controls events that depend on these controls value.
            ddlProvider_SelectedIndexChanged(null, null);
            // The handlers are called by hand with null arguments so the row visibility matches
            // the stored values on the first render; they must not use sender or e.
            ddlReferenceType_SelectedIndexChanged(null, null);
            ddlProcedureAfterReferencePayment_SelectedIndexChanged(null, null);

            ddlProvider.Focus();
        }

        /// <summary>
        /// On the provider dropdown list selection change.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event arguments.</param>
        protected void ddlProvider_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedValue is converted to a byte, so every provider item value must be a byte
            // number written as text.
            eElectronicPaymentsProvider provider = (eElectronicPaymentsProvider)Convert.ToByte(ddlProvider.SelectedValue);

            switch (provider)
            {
                case eElectronicPaymentsProvider.None:
                    break;
            }
        }

        /// <summary>
        /// On the reference type dropdown list selection change.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event arguments.</param>
        protected void ddlReferenceType_SelectedIndexChanged(object sender, EventArgs e)
        {
            eElectronicPaymentsReferenceType referenceType = (eElectronicPaymentsReferenceType)Convert.ToByte(ddlReferenceType.SelectedValue);

            // Entity and sub-entity are shown only for offline references; the MB key and expiring
            // days only for online ones. Hidden rows are still read and saved by ConfirmForm.
            TREntity.Visible = (referenceType == eElectronicPaymentsReferenceType.Offline);
            TRSubEntity.Visible = (referenceType == eElectronicPaymentsReferenceType.Offline);
            TRMBKey.Visible = (referenceType == eElectronicPaymentsReferenceType.Online);
            TRExpiringDays.Visible = (referenceType == eElectronicPaymentsReferenceType.Online);
        }

        /// <summary>
        /// On the procedure after payment reference dropdown list selection change.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event arguments.</param>
        protected void ddlProcedureAfterReferencePayment_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Parsed the same way as the provider; a non-numeric item value would throw here.
            eElectronicPaymentsProcedureAfterReferencePayment procedure = (eElectronicPaymentsProcedureAfterReferencePayment)Convert.ToByte(ddlProcedureAfterReferencePayment.SelectedValue);

            //Show the payment type only if there is a procedure for after the reference is paid.
            TRPaymentType.Visible = (procedure != eElectronicPaymentsProcedureAfterReferencePayment.None);
        }

        /// <summary>
        /// Whenever the a user control event occurs.
        /// </summary>
        /// <param name="command">The event command.</param>
        /// <param name="argument">The command argument.</param>
        private void wucButton_OnCommand(string command, string argument)
        {
            //On a confirm command.
            if (command == "Confirm")
            {
                if (ConfirmForm())
                {
                    // The window closes only when ConfirmForm returns true; any exception from the
                    // save leaves it open.
                    Window.Close();
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Confirms the form.
        /// </summary>
        /// <returns>True if the form was confirmed, false otherwise.</returns>
        private bool ConfirmForm()
        {
            //Get general configurations.
            ElectronicPaymentsConfiguration.Provider = Convert.ToByte(ddlProvider.SelectedValue);
            // Every value is read from the controls, including those in hidden rows, so switching
            // the reference type does not clear the settings of the other type.
            ElectronicPaymentsConfiguration.ReferenceType = Convert.ToByte(ddlReferenceType.SelectedValue);
            ElectronicPaymentsConfiguration.ProcedureAfterReferencePayment = Convert.ToByte(ddlProcedureAfterReferencePayment.SelectedValue);

            //Get offline configurations.
            if (txtEntity.Text.HasContent())
                ElectronicPaymentsConfiguration.Entity = txtEntity.Text.Trim().PadLeft(5, '0');
            else
                ElectronicPaymentsConfiguration.Entity = "";
            // The entity is left-padded with zeros to 5 characters, e.g. "123" becomes "00123";
            // the sub-entity to 3, e.g. "7" becomes "007". Text already longer is kept as it is,
            // and blank text is saved as an empty string.
            if (txtSubEntity.Text.HasContent())
                ElectronicPaymentsConfiguration.SubEntity = txtSubEntity.Text.Trim().PadLeft(3, '0');
            else
                ElectronicPaymentsConfiguration.SubEntity = "";

            //Get online configurations.
            ElectronicPaymentsConfiguration.BackOfficeKey = txtBackOfficeKey.Text;
            ElectronicPaymentsConfiguration.MBKey = txtMBKey.Text;
            ElectronicPaymentsConfiguration.MBWayKey = txtMBWayKey.Text;
            // The key fields are saved untrimmed, just as typed.
            ElectronicPaymentsConfiguration.ExpiringDays = Convert.ToInt32(ddlExpiringDays.SelectedValue);

            //Get the procedure after payment reference configurations.
            if (ddlPaymentType.SelectedValue.HasContent())
                ElectronicPaymentsConfiguration.PaymentTypeID = Convert.ToInt32(ddlPaymentType.SelectedValue);
            else
                ElectronicPaymentsConfiguration.PaymentTypeID = null;
            ElectronicPaymentsConfiguration.PaymentNotificationEmail = txtPaymentNotificationEmail.Text;

            //Apply updates.
            if (ElectronicPaymentsConfiguration.ID < 1)
                CompanyDatabase.ElectronicPaymentsConfigurations.InsertOnSubmit(ElectronicPaymentsConfiguration);
            // One SubmitChanges writes the insert or the update; it must run before the background
            // work is queued so the other company databases get the saved values.
            CompanyDatabase.SubmitChanges();

            //Send the work to background to update other company databases
            new BFCompany(this, Database).UpdateBackgroundWork(CurrentSession.Company.ID, CompanyDatabase);

            // Returns true on every path that reaches this line; failures surface only as
            // exceptions.
            return true;
        }

        #endregion
    }
}
