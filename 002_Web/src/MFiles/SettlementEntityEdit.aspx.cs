/*
 * Edits one entity row of a settlement, working on the collection of rows kept in session rather
 * than on the database. OnInit takes that collection from session, closing the window when it is
 * missing, and in edit mode picks the row whose ID is the page's operation ID; in insert mode it
 * fills the date boxes from the working date. On the first request Page_Load binds the form, and
 * ShowEntityInformation rebuilds the entity name, icon and both address lists from the entity code
 * each time it runs. ConfirmForm checks the entity, dates and addresses, then updates the chosen
 * row or adds a new one, refreshes the parent list and closes the window; it only reads from the
 * database.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DorneTia;
using Web.WebUserControls;

namespace Web.MFiles
{
    public class SettlementEntityEdit : WebUIBasePage
    {
        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected Label lblEntityCode;
        protected TextBox txtEntityCode;
        protected wucHelpList wucHLEntityCode;
        protected RequiredFieldValidator rfvEntity;
        protected RangeValidator rvEntity;
        protected Label lblEntityName;
        protected System.Web.UI.WebControls.Image imgEntityIcon;
        protected HtmlTableRow TREntityAddress;
        protected Label lblEntityAddress;
        protected DropDownList ddlEntityAddress;
        protected HtmlTableRow TREntityUnloadAddress;
        protected Label lblEntityUnloadAddress;
        protected DropDownList ddlEntityUnloadAddress;
        protected Label lblDateBegin;
        protected TextBox txtDateBegin;
        protected wucCalendar wucDateBegin;
        protected CompareValidator cvDateBegin;
        protected RequiredFieldValidator rfvDateBegin;
        protected Label lblDateEnd;
        protected TextBox txtDateEnd;
        protected wucCalendar wucDateEnd;
        protected CompareValidator cvDateEnd;
        protected RequiredFieldValidator rfvDateEnd;
        protected Label lblDateNext;
        protected TextBox txtDateNext;
        protected wucCalendar wucDateNext;
        protected CompareValidator cvDateNext;
        protected RequiredFieldValidator rfvDateNext;
        protected wucButton wucButtonConfirm;
        protected wucButton wucButtonCancel;
        protected wucMessagePanel wucMessagePanel1;

        /// <summary>
        /// Uses the same option ID as the settlement list pages, so PageOptionAccess gives this
        /// dialog the same rights.
        /// </summary>
        public override string PageOptionID { get { return "fileSettlement"; } }

        /// <summary>
        /// In edit mode this becomes the row returned by GetFromID, and ConfirmForm writes the new
        /// values into it and marks it Updated.
        /// </summary>
        private SettlementEdit.cSettlementEntity settlementEntity = new SettlementEdit.cSettlementEntity();
        /// <summary>
        /// Replaced in OnInit by the collection stored in session under
        /// SettlementEdit.SESSION_NAME_ENTITIES, which the entity list page also reads.
        /// </summary>
        private SettlementEdit.cSettlementEntities settlementEntities = new SettlementEdit.cSettlementEntities();

        protected override void OnInit(EventArgs e)
        {
            // Only the confirm button needs a server handler; cancel closes the window through the
            // client script set in Page_Load.
            wucButtonConfirm.OnButtonClick += wucButton_OnCommand;
            base.OnInit(e);

            // The entity list page stores the collection in session before it opens this dialog,
            // so without it there is no row to edit or add to.
            if (Session[SettlementEdit.SESSION_NAME_ENTITIES] == null)
            {
                this.Window.Close();
                return;
            }
            settlementEntities = (SettlementEdit.cSettlementEntities)Session[SettlementEdit.SESSION_NAME_ENTITIES];

            // Runs in OnInit, before Page_Load, so the first BindForm already sees the chosen row
            // or the default dates.
            LoadSettlementEntity();
        }

        private void LoadSettlementEntity()
        {
            // An operation ID means edit mode; when no row has that ID, this method fills nothing.
            if (this.PageOperationID.HasValue)
            {
                SettlementEdit.cSettlementEntity entity = settlementEntities.GetFromID(this.PageOperationID.Value);

                if (entity != null)
                {
                    settlementEntity = entity;
                    return;
                }
            }
            else //Insert mode
            {
                // The working date comes from the general configuration, the terminal and the
                // company, not from the server clock alone.
                DateTime workDate = Global.GetCurrentWorkingDateTime(generalConfiguration,
                    CurrentSession.TerminalConfiguration, CurrentSession.Company);

                // ToShortDateString uses the current culture, and ConfirmForm parses these boxes
                // back with Convert.ToDateTime in the same culture, so both must stay consistent.
                txtDateBegin.Text = workDate.ToShortDateString();
                // The default end is the last day of the working date's year, so a working date in
                // March gives 31 December of that same year.
                txtDateEnd.Text = new DateTime(workDate.Year, 12, 31).ToShortDateString();
                txtDateNext.Text = workDate.ToShortDateString();
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Cleared on every request so a message from the previous postback does not stay on
            // screen.
            wucMessagePanel1.ClearMessage();
            RegisterTextboxHelp(txtEntityCode, wucHLEntityCode);

            if (!IsPostBack)
            {
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                // Cancel runs the close script in the browser and posts nothing back.
                this.wucButtonCancel.OnClick = this.Window.GetCloseScript();

                // Without the edit right the confirm button is hidden and cancel is relabelled
                // Exit, so the user can only view the row.
                if (!PageOptionAccess.CanEdit)
                {
                    wucButtonConfirm.Visible = false;
                    wucButtonCancel.Text = Resource.GetString("Exit");
                }

                // Bound only on the first request; on postbacks the controls keep their posted
                // values.
                BindForm();
            }

            this.OverrideFormKeyEscape(this.Window.GetCloseScript());
        }

        /// <summary>
        /// The code box must be filled before ShowEntityInformation, which reads it to build the
        /// address lists, and the stored address IDs can be selected only after those lists are
        /// filled.
        /// </summary>
        private void BindForm()
        {
            if (this.PageOperation == WebUIBaseDefinitions.ePageOperation.Edit)
            {
                txtEntityCode.Text = settlementEntity.EntityCode.ToString();
                // In edit mode the code box is locked and its help list hidden, so an existing row
                // cannot be moved to another entity here.
                txtEntityCode.Enabled = false;
                wucHLEntityCode.Visible = false;
            }

            // In insert mode the code box is empty at this point, so no entity is found and
            // rfvEntity is marked invalid.
            this.ShowEntityInformation();

            if (PageOperation == WebUIBaseDefinitions.ePageOperation.Edit)
            {
                // More than one item means the entity has at least one address besides the general
                // contact item, so focus goes to the first list that offers a real choice.
                if (ddlEntityAddress.Items.Count > 1)
                {
                    ddlEntityAddress.Focus();
                }
                else if (ddlEntityUnloadAddress.Items.Count > 1)
                {
                    ddlEntityUnloadAddress.Focus();
                }
                else
                {
                    txtDateBegin.Focus();
                }
            }
            else
            {
                txtEntityCode.Focus();
            }

            // Selects the row's stored address IDs in the lists that ShowEntityInformation has
            // just filled.
            Global.SetSafeDropdownValue(ref ddlEntityAddress, settlementEntity.EntityAddressID);
            Global.SetSafeDropdownValue(ref ddlEntityUnloadAddress, settlementEntity.EntityUnloadAddressID);

            // Each date is overwritten only when the row has one, so in insert mode the defaults
            // from LoadSettlementEntity remain.
            if (settlementEntity.DateBegin.HasValue)
            {
                txtDateBegin.Text = settlementEntity.DateBegin.Value.ToShortDateString();
            }

            if (settlementEntity.DateEnd.HasValue)
            {
                txtDateEnd.Text = settlementEntity.DateEnd.Value.ToShortDateString();
            }

            if (settlementEntity.DateNext.HasValue)
            {
                txtDateNext.Text = settlementEntity.DateNext.Value.ToShortDateString();
            }
        }

        protected void txtEntityCode_TextChanged(object sender, EventArgs e)
        {
            // The address lists are cleared and rebuilt here, so any address chosen for the
            // previous code is lost.
            this.ShowEntityInformation();
        }

        /// <summary>
        /// Returns null when the code is not a number or when no entity with that code is a client
        /// or a supplier-client; the first match is used if several exist. For example, "abc" fails
        /// TryParse and gives null, and a code that belongs only to a supplier also gives null.
        /// </summary>
        private DorneTia.Entity GetSelectedEntity()
        {
            DorneTia.Entity ent = null;
            int EntityCode = 0;

            if (Int32.TryParse(txtEntityCode.Text, out EntityCode))
            {
                var entities = CompanyDatabase.Entities.Where(e => e.Code == EntityCode
                    && (e.EntityType == (byte)WebUIBaseDefinitions.enumEntityType.eClient || e.EntityType == (byte)WebUIBaseDefinitions.enumEntityType.eSupplierClient));

                if (entities.Any())
                {
                    ent = entities.First();
                }
            }

            return ent;
        }

        /// <summary>
        /// Resets the validators, name, icon and both lists before the lookup, so nothing from the
        /// previously typed code is left behind.
        /// </summary>
        private void ShowEntityInformation()
        {
            rfvEntity.IsValid = true;
            rvEntity.IsValid = true;
            lblEntityName.Text = "";
            imgEntityIcon.Visible = false;
            ddlEntityAddress.Items.Clear();
            ddlEntityUnloadAddress.Items.Clear();

            DorneTia.Entity ent = GetSelectedEntity();

            if (ent != null)
            {
                lblEntityName.Text = ent.Name;
                imgEntityIcon.Visible = true;
                new Web.BusinessFunctions.BFEntity(CompanyDatabase, generalConfiguration).SetImageFromStatus(this, ent, ref imgEntityIcon);

                // Entities addresses
                ddlEntityAddress.Items.Add(new ListItem(Resource.GetString("SettlementEntityAddressGeneralContact"), "0"));
                // Both lists always start with the general contact item under value "0";
                // ConfirmForm reads "0" as no address and stores null.
                ddlEntityUnloadAddress.Items.Add(new ListItem(Resource.GetString("SettlementEntityAddressGeneralContact"), "0"));

                foreach (EntityAddress ea in ent.EntityAddresses)
                {
                    ddlEntityAddress.Items.Add(new ListItem(ea.Designation, ea.ID.ToString()));
                    ddlEntityUnloadAddress.Items.Add(new ListItem(ea.Designation, ea.ID.ToString()));
                }
            }
            else
            {
                // Marking the required validator invalid shows the entity error without a separate
                // message.
                rfvEntity.IsValid = false;
            }
            

            // The address rows show only when the lists hold more than the general contact item;
            // an entity with two addresses gives three items and a visible row, one with none
            // gives one item and a hidden row.
            TREntityAddress.Visible = ddlEntityAddress.Items.Count > 1;
            TREntityUnloadAddress.Visible = ddlEntityUnloadAddress.Items.Count > 1;
        }

        private void wucButton_OnCommand(string command, string argument)
        {
            // Only the "Confirm" command does anything; other commands from the button control are
            // ignored.
            if (command == "Confirm")
            {
                ConfirmForm();
            }
        }

        /// <summary>
        /// Checks run in order (entity, then dates, then addresses), and each failing check shows a
        /// message and returns before the row or the collection is changed.
        /// </summary>
        private void ConfirmForm()
        {
            // Check if selected entity is valid
            DorneTia.Entity ent = GetSelectedEntity();

            if (ent == null)
            {
                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("SettlementEntityInvalidOrNotFound"), false);
                return;
            }

            // Check dates
            DateTime dateBegin = Convert.ToDateTime(txtDateBegin.Text);
            // Parsed in the current culture, matching the short date format that BindForm and
            // LoadSettlementEntity write.
            DateTime dateEnd = Convert.ToDateTime(txtDateEnd.Text);
            DateTime dateNext = Convert.ToDateTime(txtDateNext.Text);

            // Only an end strictly before the begin date is rejected, so a period that starts and
            // ends on the same day is accepted.
            if (dateEnd < dateBegin)
            {
                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("SettlementDateEndMustBeAfterDateBegin"), false);
                this.SetFocusAndSelect(this.txtDateEnd);
                return;
            }

            // The next date is compared with the begin date only, never with the end date.
            if (dateNext < dateBegin)
            {
                wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("SettlementDateNextMustBeAfterDateBegin"), false);
                this.SetFocusAndSelect(this.txtDateNext);
                return;
            }

            // Check selected entity address
            DorneTia.EntityAddress entityAddress = null;
            DorneTia.EntityAddress entityUnloadAddress = null;

            // A selected ID is looked up again in the database; if no address has that ID, the
            // variable stays null and the row falls back to the general contact.
            if (ddlEntityAddress.SelectedValue != "0")
            {
                var addresses = CompanyDatabase.EntityAddresses.Where(ea => ea.ID == Convert.ToInt32(ddlEntityAddress.SelectedValue));
                if (addresses.Any())
                {
                    entityAddress = addresses.First();
                }
            }

            if (ddlEntityUnloadAddress.SelectedValue != "0")
            {
                var addresses = CompanyDatabase.EntityAddresses.Where(ea => ea.ID == Convert.ToInt32(ddlEntityUnloadAddress.SelectedValue));
                if (addresses.Any())
                {
                    entityUnloadAddress = addresses.First();
                }
            }

            // Edit mode changes the loaded row in place; insert mode appends a new row to the
            // session collection.
            if (PageOperation == WebUIBaseDefinitions.ePageOperation.Edit)
            {
                settlementEntity.DateBegin = dateBegin;
                settlementEntity.DateEnd = dateEnd;
                settlementEntity.DateNext = dateNext;

                if (entityAddress != null)
                {
                    settlementEntity.EntityAddressID = entityAddress.ID;
                }
                else
                {
                    settlementEntity.EntityAddressID = null;
                }

                if (entityUnloadAddress != null)
                {
                    settlementEntity.EntityUnloadAddressID = entityUnloadAddress.ID;
                }
                else
                {
                    settlementEntity.EntityUnloadAddressID = null;
                }

                // The list label is rebuilt from the new addresses so the entity list shows them
                // after the refresh.
                settlementEntity.EntityNameOnList = Web.BusinessFunctions.BFSettlement.GetFormattedDesignation(ent.Name, entityAddress,
                    entityUnloadAddress, Resource.GetString("SettlementEntityAddressGeneralContact"));

                settlementEntity.Status = eObjectStatus.Updated;
            }
            else
            {
                // This overload takes no row ID, the same one the entity list uses when it copies
                // the rows of a cloned settlement.
                settlementEntities.Add(ent.ID, ent.Code, ent.Name, dateBegin, dateEnd, dateNext,
                    (entityAddress != null ? entityAddress.ID : (int?)null),
                    (entityUnloadAddress != null ? entityUnloadAddress.ID : (int?)null),
                    Web.BusinessFunctions.BFSettlement.GetFormattedDesignation(ent.Name, entityAddress,
                    entityUnloadAddress, Resource.GetString("SettlementEntityAddressGeneralContact")));
            }

            // Refreshes the entity list opened from the parent window and closes this dialog,
            // passing whether the row was edited rather than inserted.
            this.Window.RefreshParentListAndCloseCurrentWindow(PageOperation == WebUIBaseDefinitions.ePageOperation.Edit);
        }
    }
}
