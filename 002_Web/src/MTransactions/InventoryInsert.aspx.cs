/*
 * Creates an inventory header for a chosen warehouse and date, then opens the inventory editor on
 * it. The first load fills in the terminal's warehouse and the current working date. On Confirm,
 * ValidateAndConfirmForm reads both fields and asks BFInventory whether an inventory can be
 * created. Depending on the answer, it shows a message, offers to open the inventory that already
 * exists (a postback through LinkButtonAskForInventory), or warns before creating a future-dated
 * one (a postback through lbCreateInventory). Otherwise it goes straight to ConfirmForm.
 * ConfirmForm inserts the header, and EditInventory opens the editor and closes this window.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Web.WebUserControls;
using DorneTia;
using Web.BusinessFunctions;
using System.Linq;
using System.Data.SqlClient;
using System.Data.Linq;

namespace Web.MTransactions
{
    public partial class InventoryInsert : WebUIBasePage
    {
        #region Initialization

        protected override void OnInit(EventArgs e)
        {
            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);

            base.OnInit(e);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Botões
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // Ajax Progress
                HtmlImage AjaxProgress = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                if (AjaxProgress != null)
                    AjaxProgress.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);

                // By Default Current Terminal Configuration Warehouse
                this.txtWarehouseCode.Text = CurrentSession.TerminalConfiguration.ServiceZone.Warehouse.WarehouseCode.ToString();
                this.lblWarehouseDesignation.Text = CurrentSession.TerminalConfiguration.ServiceZone.Warehouse.Designation;

                this.txtDate.Text = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company).ToShortDateString();

                this.txtWarehouseCode.Focus();
            }

            this.WucHLWarehouseCode.HelpWindowProperties = wucFileList.eFileListQueryProperties.Default;

            // Registered on every request: a change to the warehouse code updates
            // lblWarehouseDesignation through the "GetWarehouseDesignationFromCode" call, with
            // cvWarehouseCode passed along.
            WebServiceCall.UpdateOnChange(this.ScriptManager1, this.txtWarehouseCode, this.lblWarehouseDesignation, "GetWarehouseDesignationFromCode", this.cvWarehouseCode);

            RegisterTextboxHelp(this.txtWarehouseCode, this.WucHLWarehouseCode);

            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        #endregion Initialization

        #region Logic

        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm")
            {
                ValidateAndConfirmForm();
            }
        }

        /// <summary>
        /// Both the Confirm path and lbCreateInventory_Click call this, so each derives the
        /// warehouse and date from the current textbox values in the same way. Convert.ToInt16 and
        /// Convert.ToDateTime throw on text that is not a number or a date.
        /// </summary>
        private void GetDefinedInventorySettings(out Warehouse warehouse, out DateTime inventoryDate)
        {
            warehouse = new BFWarehouse(CompanyDatabase).GetWarehouseFromCode(Convert.ToInt16(txtWarehouseCode.Text));
            inventoryDate = Convert.ToDateTime(txtDate.Text);
            // Moves the date to the last second of the chosen day. For example, a typed date of
            // 10/03 becomes 10/03 at 23:59:59, and this value is stored as both InventoryDate and
            // ValueDate.
            inventoryDate = inventoryDate.AddHours(23);
            inventoryDate = inventoryDate.AddMinutes(59);
            inventoryDate = inventoryDate.AddSeconds(59);
        }

        private void ValidateAndConfirmForm()
        {
            Warehouse warehouse; DateTime inventoryDate;
            // This is called before the try block, so a conversion error here is not caught by the
            // catch below.
            GetDefinedInventorySettings(out warehouse, out inventoryDate);
            DateTime currentWorkingDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
            try
            {
                string documentTransactions;
                // documentTransactions is filled by the validation and is shown only in the
                // open-documents message. Any status not tested below lets creation continue.
                eInventoryCreateStatus validationStatus = new BFInventory(CompanyDatabase, generalConfiguration).ValidateInventoryCreation(currentWorkingDateTime, inventoryDate, warehouse.ID, false, out documentTransactions);
                if (validationStatus == eInventoryCreateStatus.InventoryDateCantBeInTheFuture)
                {
                    wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("InventoryDateCantBeInTheFuture"), false);
                    return;
                }
                else if (validationStatus == eInventoryCreateStatus.InventoryAlreadyExists)
                {
                    // Defines the client function that the message box calls back. Only a
                    // 'ButtonOk' answer fires a postback for LinkButtonAskForInventory, which
                    // opens the existing inventory instead of creating a new one.
                    string javaScript = @"function ProcessResult(command, argument)
{
    if( command=='ButtonOk') " + Page.ClientScript.GetPostBackEventReference(this.LinkButtonAskForInventory, "") + @";
}
";
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "JSAskConfirmationForInventoryEdit ", javaScript, true);

                    MessageBox.Show(this, "JSAskConfirmationForInventoryEditMessageBox", "", Resource.GetString("InventoryInsertEditConfirmation"), "", MessageBox.eButtons.OKCancel, MessageBox.eIcon.Question, false, "ProcessResult('{0}','{1}')", false);

                    return;
                }
                else if (validationStatus == eInventoryCreateStatus.CantBeCreatedHavingOpenDocuments)
                {
                    wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetFormatedString("InventoryCantBeCreatedHavingOpenDocuments", documentTransactions), false);
                    return;
                }
                else if (validationStatus == eInventoryCreateStatus.CantBeCreatedHavingAnotherInventoryAfter)
                {
                    wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("InventoryCantBeCreatedHavingAnotherInventoryAfter"), false);
                    return;
                }
            }
            catch (Exception exc)
            {
                // An exception during validation is logged and creation stops.
                this.LogTools.Add(LogTools.eType.FatalError, exc.Message, Global.GetFormatedException(exc, Request));
                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("InventoryInsertError"), false);
                return;
            }


            // Because the inventory time is 23:59:59, choosing the current working day is usually
            // later than the working time. For example, 23:59:59 is later than 14:00, so the
            // Yes/No warning appears, and creation waits for Yes, which posts back through
            // lbCreateInventory.
            if (inventoryDate > currentWorkingDateTime)
            {
                MessageBox.Show(this, "InventoryInsertWarnAboutCreatingDocumentsForTheSameWarehouse", "|MessageTitleAttention",
                    Resource.GetFormatedString("InventoryInsertWarnAboutCreatingDocumentsForTheSameWarehouse", inventoryDate.ToShortDateString(), inventoryDate.ToShortTimeString(), warehouse.WarehouseCode), "", MessageBox.eButtons.YesNo, MessageBox.eIcon.Warning, false, new List<MessageBox.cResponseAction>() { new MessageBox.cResponseAction(MessageBox.eButton.Yes, lbCreateInventory) });

                return;
            }

            ConfirmForm(warehouse, inventoryDate, currentWorkingDateTime);
        }

        /// <summary>
        /// Handles Yes on the future-date warning. It re-reads the fields, skips
        /// ValidateInventoryCreation and lets ConfirmForm fetch the working time.
        /// </summary>
        protected void lbCreateInventory_Click(object sender, EventArgs e)
        {
            DateTime inventoryDate;
            Warehouse warehouse;
            GetDefinedInventorySettings(out warehouse, out inventoryDate);

            ConfirmForm(warehouse, inventoryDate);
        }

        /// <summary>
        /// When currentWorkingDateTime is null, it is fetched here. That value becomes
        /// LastChangeDate on the new header.
        /// </summary>
        private void ConfirmForm(Warehouse warehouse, DateTime inventoryDateTime, DateTime? currentWorkingDateTime = null)
        {
            try
            {
                if (!currentWorkingDateTime.HasValue)
                {
                    currentWorkingDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
                }

                InventoryHeader NewInventoryHeader = new InventoryHeader
                {
                    InventoryDate = inventoryDateTime,
                    ValueDate = inventoryDateTime,
                    LastChangeDate = currentWorkingDateTime,
                    CreationUserAccountID = CurrentSession.UserAccount.ID,
                    LastChangeUserAccountID = CurrentSession.UserAccount.ID,
                    WarehouseID = warehouse.ID
                };


                this.CompanyDatabase.InventoryHeaders.InsertOnSubmit(NewInventoryHeader);
                // The header is saved before the editor opens, so the editor URL built in
                // EditInventory uses the ID of the saved row.
                this.CompanyDatabase.SubmitChanges();

                this.EditInventory(NewInventoryHeader);
            }
            catch (Exception exc)
            {
                bool Log = true;
                string ErrorMessage = Resource.GetString("InventoryInsertError");
                if (exc is SqlException)
                {
                    int ErrorNumber = ((SqlException)exc).Number;
                    // A duplicate-key error shows the code-in-use message and is not logged; every
                    // other failure is logged with the generic message.
                    if (ErrorNumber == 2601 || ErrorNumber == 2627) // Inserção de duplicados
                    {
                        ErrorMessage = Resource.GetString("InventoryInsertCodeInUse");
                        Log = false;
                    }
                }

                if (Log)
                {
                    this.LogTools.Add(LogTools.eType.FatalError, exc.Message, Global.GetFormatedException(exc, Request));
                }

                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), ErrorMessage, false);
                return;
            }
        }

        protected void LinkButtonAskForInventory_Click(object sender, EventArgs e)
        {
            // Finds the inventory for the typed warehouse code whose date part equals the typed
            // date, so the time of 23:59:59 does not matter. SingleOrDefault throws if more than
            // one inventory matches.
            InventoryHeader inventory = CompanyDatabase.InventoryHeaders.Where(i => i.Warehouse.WarehouseCode == Convert.ToInt16(txtWarehouseCode.Text) && i.InventoryDate.Date == Convert.ToDateTime(txtDate.Text)).SingleOrDefault();

            if (inventory != null)
            {
                EditInventory(inventory);
            }
        }

        /// <summary>
        /// Open inventoryEdit Window
        /// </summary>
        /// <param name="inventory">Header to open the Window</param>
        private void EditInventory(InventoryHeader inventory)
        {
            // The editor's size comes from the terminal's visual interface settings, and its URL
            // carries the header ID.
            Window.Open("InventoryEdit", Resource.GetFormatedString("InventoryEditTitle", inventory.InventoryDate.ToShortDateString(), inventory.Warehouse.Designation), string.Format("{0}InventoryEdit.aspx?id={1}", CurrentSession.Path.HTTP.MTransactions, inventory.ID.ToString()), InventoryEdit.GetInventoryWindowWidth(CurrentSession.TerminalConfiguration.VisualInterface), InventoryEdit.GetInventoryWindowHeight(CurrentSession.TerminalConfiguration.VisualInterface));

            // Runs after the editor is opened, so the list behind this window is refreshed and
            // this insert window closes.
            Window.RefreshParentListAndCloseCurrentWindow();
        }

        #endregion Logic
    }
}
