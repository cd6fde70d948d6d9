/*
 * Edits one settlement line of an entity inside a collection that the entity edit page keeps in
 * Session, not in the database. OnInit closes the window when that collection is missing.
 * Otherwise it selects the line by PageOperationID or, for a new line, fills default dates from
 * the working date. Page_Load sets up the code lookup, fills both address lists from the session
 * address list, then BindForm copies the line into the controls. On Confirm, ConfirmForm checks
 * the code against the Settlements table and the date order, updates or adds the line in the
 * session collection, and asks the parent to refresh before closing.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using DorneTia;

using Web.BusinessFunctions;
using Web.WebUserControls;

namespace Web.MFiles
{
    public partial class EntitySettlementsEdit : WebUIBasePage
    {
        /// <summary>
        /// Both start as empty objects, so BindForm can read a new line's fields. OnInit replaces
        /// them.
        /// </summary>
        EntityEdit.cSettlements entitySettlements = new EntityEdit.cSettlements();
        EntityEdit.cSettlement entitySettlement = new EntityEdit.cSettlement();

        #region WebUIBasePage Methods
        public override string PageOptionID
        {
            get { return "fileEntity"; }
        }
        #endregion

        #region Page & Controls Events
        protected override void OnInit(EventArgs e)
        {
            // The confirm handler is hooked before the session check, on every request.
            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);
            base.OnInit(e);

            // The edit page must have stored the settlement collection first, and without it the
            // window closes.
            if (Session[EntityEdit.SESSION_NAME_SETTLEMENT] == null)
            {
                Window.Close();
                return;
            }

            // The collection is read from Session on every request, and ConfirmForm changes it in
            // place without storing it back.
            entitySettlements = (EntityEdit.cSettlements)Session[EntityEdit.SESSION_NAME_SETTLEMENT];
            LoadEntitySettlement();
        }

        private void LoadEntitySettlement()
        {
            // With an ID that is not found, entitySettlement stays empty and no default dates are
            // set. With no ID, begin and next default to the working date and end to 31 December
            // of the same year.
            if (PageOperationID.HasValue)
            {
                var es = entitySettlements.GetFromID(PageOperationID.Value);
                if (es != null)
                {
                    entitySettlement = es;
                    return;
                }
            }
            else
            {
                var lDate = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
                // Dates are written with the current culture's short format, which
                // Convert.ToDateTime in ConfirmForm reads back with the same culture.
                this.txtDateBegin.Text = lDate.ToShortDateString();
                this.txtDateEnd.Text = new DateTime(lDate.Year, 12, 31).ToShortDateString();
                this.txtDateNext.Text = lDate.ToShortDateString();
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            wucMessagePanel1.ClearMessage();

            // The code lookup and help link are registered on every request.
            WebServiceCall.UpdateOnChange(ScriptManager1, txtSettlementCode, lblSettlementDesignation, "GetSettlementDesignationFromCode", rfvSettlementCode);
            RegisterTextboxHelp(txtSettlementCode, wucHLSettlementCode);

            if (!IsPostBack)
            {
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                // Cancel closes the window on the client without a postback.
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // Without edit rights the form is read-only in effect: Confirm is hidden and
                // Cancel is relabelled Exit.
                if (!PageOptionAccess.CanEdit)
                {
                    wucButtonConfirm.Visible = false;
                    wucButtonCancel.Text = Resource.GetString("Exit");
                }

                // Value "0" is the general contact entry, which ConfirmForm turns into a null
                // address.
                ddlEntityAddress.Items.Add(new ListItem(Resource.GetString("SettlementEntityAddressGeneralContact"), "0"));
                ddlEntityUnloadAddress.Items.Add(new ListItem(Resource.GetString("SettlementEntityAddressGeneralContact"), "0"));
                foreach (EntityEdit.cAddress ea in ((EntityEdit.cAddresses)Session[EntityEdit.SESSION_NAME_ADDRESSES]).List.Values)
                {
                    // Addresses flagged as deleted in the session list are left out. Item values
                    // are address IDs.
                    if (!ea.Deleted)
                    {
                        this.ddlEntityAddress.Items.Add(new ListItem(ea.Designation, ea.ID.ToString()));
                        this.ddlEntityUnloadAddress.Items.Add(new ListItem(ea.Designation, ea.ID.ToString()));
                    }
                }

                BindForm();
            }
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        private void BindForm()
        {
            // When editing, the settlement code is locked and its lookup help hidden. Focus goes
            // to the first address list holding more than the "0" entry, or else to the begin
            // date.
            if (PageOperation == ePageOperation.Edit)
            {
                this.txtSettlementCode.Text = entitySettlement.SettlementCode;
                this.txtSettlementCode.Enabled = false;
                this.wucHLSettlementCode.Visible = false;
                this.lblSettlementDesignation.Text = entitySettlement.SettlementDesignation;
                if (this.ddlEntityAddress.Items.Count > 1)
                {
                    this.ddlEntityAddress.Focus();
                }
                else if (this.ddlEntityUnloadAddress.Items.Count > 1)
                {
                    this.ddlEntityUnloadAddress.Focus();
                }
                else
                {
                    this.txtDateBegin.Focus();
                }
            }
            else
            {
                this.txtSettlementCode.Focus();
            }
            // Must run after Page_Load has filled the lists, so the stored address IDs can be
            // selected.
            Global.SetSafeDropdownValue(ref ddlEntityAddress, entitySettlement.EntityAddressID);
            Global.SetSafeDropdownValue(ref ddlEntityUnloadAddress, entitySettlement.EntityUnloadAddressID);
            // Only dates the line actually has overwrite the controls, so a new line keeps its
            // defaults.
            if (entitySettlement.DateBegin.HasValue) { this.txtDateBegin.Text = entitySettlement.DateBegin.Value.ToShortDateString(); }
            if (entitySettlement.DateEnd.HasValue) { this.txtDateEnd.Text = entitySettlement.DateEnd.Value.ToShortDateString(); }
            if (entitySettlement.DateNext.HasValue) { this.txtDateNext.Text = entitySettlement.DateNext.Value.ToShortDateString(); }
        }
        #endregion

        #region Private & Protected Methods
        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm")
            {
                ConfirmForm();
            }
        }

        private void ConfirmForm()
        {
            Settlement settlement = null;
            // Uses the first settlement whose code matches. With no match, a message is shown and
            // nothing changes.
            var sett = from s in CompanyDatabase.Settlements
                       where (s.Code == txtSettlementCode.Text)
                       select s;
            if (sett.Any()) { settlement = sett.First(); }
            if (settlement == null)
            {
                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("EntitySettlementNotFound"), false);
                return;
            }

            DateTime dateBegin = Convert.ToDateTime(this.txtDateBegin.Text);
            DateTime dateEnd = Convert.ToDateTime(this.txtDateEnd.Text);
            DateTime dateNext = Convert.ToDateTime(this.txtDateNext.Text);
            // An end or next date equal to the begin date is accepted, and only earlier dates are
            // rejected.
            if (dateEnd < dateBegin)
            {
                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("SettlementDateEndMustBeAfterDateBegin"), false);
                this.SetFocusAndSelect(this.txtDateEnd);
                return;
            }
            if (dateNext < dateBegin)
            {
                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("SettlementDateNextMustBeAfterDateBegin"), false);
                this.SetFocusAndSelect(this.txtDateNext);
                return;
            }

            EntityAddress entityAddress = null;
            // Builds an in-memory address holding just the ID and list text, which are used for
            // the line's ID and formatted designation.
            if (ddlEntityAddress.SelectedValue != "0")
            {
                entityAddress = new EntityAddress
                    {
                        ID = Convert.ToInt32(ddlEntityAddress.SelectedValue),
                        Designation = ddlEntityAddress.SelectedItem.Text
                    };
            }
            EntityAddress entityUnloadAddress = null;
            if (ddlEntityUnloadAddress.SelectedValue != "0")
            {
                entityUnloadAddress = new EntityAddress
                {
                    ID = Convert.ToInt32(ddlEntityUnloadAddress.SelectedValue),
                    Designation = ddlEntityUnloadAddress.SelectedItem.Text
                };
            }

            // Editing keeps the settlement code and designation, replaces the dates and addresses,
            // rebuilds the list text and marks the line Updated. A new line copies ID, code and
            // designation from the matched Settlements row.
            if (PageOperation == ePageOperation.Edit)
            {
                entitySettlement.DateBegin = dateBegin;
                entitySettlement.DateEnd = dateEnd;
                entitySettlement.DateNext = dateNext;
                if (entityAddress != null) { entitySettlement.EntityAddressID = entityAddress.ID; }
                else { entitySettlement.EntityAddressID = null; }
                if (entityUnloadAddress != null) { entitySettlement.EntityUnloadAddressID = entityUnloadAddress.ID; }
                else { entitySettlement.EntityUnloadAddressID = null; }
                entitySettlement.SettlementDesignationOnList = BFSettlement.GetFormattedDesignation(entitySettlement.SettlementDesignation, entityAddress, entityUnloadAddress, Resource.GetString("SettlementEntityAddressGeneralContact"));
                entitySettlement.Status = eObjectStatus.Updated;
            }
            else
            {
                entitySettlements.Add(new EntityEdit.cSettlement
                {
                    SettlementID = settlement.ID,
                    SettlementCode = settlement.Code,
                    SettlementDesignation = settlement.Designation,
                    DateBegin = dateBegin,
                    DateEnd = dateEnd,
                    DateNext = dateNext,
                    EntityAddressID = (entityAddress == null ? null : (int?)entityAddress.ID),
                    EntityUnloadAddressID = (entityUnloadAddress == null ? null : (int?)entityUnloadAddress.ID),
                    SettlementDesignationOnList = BFSettlement.GetFormattedDesignation(settlement.Designation, entityAddress, entityUnloadAddress, Resource.GetString("SettlementEntityAddressGeneralContact"))
                });
            }
            // Passes true only when editing.
            Window.RefreshParentListAndCloseCurrentWindow(PageOperation == ePageOperation.Edit);
        }
        #endregion
    }
}
