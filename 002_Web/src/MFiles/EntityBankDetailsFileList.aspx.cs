/*
 * Lists the bank details of one entity from a cBankDetails collection kept in the session under
 * the key shared with EntityBankDetailEdit. On the first load, the collection is built from the
 * database rows whose EntityID equals PageOperationID and then stored. Later requests, and the
 * edit page, use the stored collection, so inserts, edits and deletes stay in that collection
 * between requests. The list control reads the rows through the BankDetailsListValues property by
 * name. Its commands open the edit page as a dialog with an id, a cloneid or no ID, or remove an
 * item from the collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using static Web.WebUIBaseDefinitions;
using Web.WebUserControls;

namespace Web.MFiles
{
    public partial class EntityBankDetailsFileList : WebUIBasePage
    {

        #region Public Properties

        public override string PageOptionID
        {
            get
            {
                return "fileEntity";
            }
        }

        /// <summary>
        /// The list control reads this property by name, as passed to InitList. Each read reloads
        /// BankDetails from the session, so the rows show changes made by the edit page before the
        /// list refreshes.
        /// </summary>
        public Dictionary<int, EntityEdit.cBankDetail>.ValueCollection BankDetailsListValues
        {
            get 
            { 
                LoadBankDetails(); 
                return BankDetails.List.Values;
            }
        }

        #endregion Public Properties

        /// <summary>
        /// Starts empty; LoadBankDetails fills it from the database or replaces it with the
        /// collection stored in the session.
        /// </summary>
        public EntityEdit.cBankDetails BankDetails = new EntityEdit.cBankDetails();

        #region Public Methods

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            wucFileList1.OnCommand += wucFileList1_ControlCommand;

            // Check for Deleted Entities
            if (PageOperationID.HasValue)
            {
                // Applies only when PageOperationID has a value; without one, no database check is
                // made and the list starts empty.
                if (!CompanyDatabase.Entities.Any(et => et.ID == PageOperationID))
                {
                    Window.Close();
                    return;
                }
            }
            // Runs on every request, postbacks included, so BankDetails is always the session
            // instance before any command handler uses it.
            LoadBankDetails();
            
        }

        private void LoadBankDetails()
        {
            // A missing session entry marks the first load. Once it is set, the stored collection
            // is reused and the database is not read again.
            if (Session[EntityEdit.SESSION_NAME_BANK_DETAILS] == null)
                {
                    if (PageOperationID.HasValue)
                    {
                        foreach(DorneTia.EntityBankDetail entityBankDetail in CompanyDatabase.EntityBankDetails.Where(ebd => ebd.EntityID == PageOperationID))
                        {
                            // Entries are keyed by the database row ID. ID and OriginalID both
                            // start as that row ID.
                            BankDetails.Add(entityBankDetail.ID, new EntityEdit.cBankDetail()
                            {
                                ID = entityBankDetail.ID, 
                                OriginalID = entityBankDetail.ID,
                                Code = entityBankDetail.Code, 
                                Designation = entityBankDetail.Designation,
                                AccountNumber = entityBankDetail.AccountNumber,
                                Balcony = entityBankDetail.Balcony,
                                BIN = entityBankDetail.BIN,
                                IBAN = entityBankDetail.IBAN,
                                SWIFT = entityBankDetail.SWIFT
                            });
                        }
                    }
                    // Stored even when empty, for example when there is no PageOperationID, so the
                    // edit page always finds a collection to add new entries to.
                    Session[EntityEdit.SESSION_NAME_BANK_DETAILS] = BankDetails;
                }
                else
                {
                    BankDetails = (EntityEdit.cBankDetails)Session[EntityEdit.SESSION_NAME_BANK_DETAILS];
                }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // Any message from a previous request is cleared on every request.
            wucMessagePanel1.ClearMessage();
            if (!IsPostBack)
            {
                // A hidden int ID column; "ID" is also given to InitList as its third argument.
                wucFileList1.AddField(new cListField
                {
                    DataField = "ID",
                    Visible = false,
                    FieldType = typeof(int)
                });
                wucFileList1.AddField("Code", Resource.GetString("EntityBankDetailCode"), true, Unit.Empty, HorizontalAlign.Left, "", "", true, typeof(string), true);
                wucFileList1.AddField("Designation", Resource.GetString("EntityBankDetailDesignation"), true, Unit.Empty, HorizontalAlign.Left, "", "", true, typeof(string), true);
                wucFileList1.AddField("AccountNumber", Resource.GetString("EntityBankDetailAccountNumber"), true, Unit.Empty, HorizontalAlign.Center, "", "", true, typeof(string), true);
                wucFileList1.AddField("Balcony", Resource.GetString("EntityBankDetailBalcony"), true, Unit.Empty, HorizontalAlign.Center, "", "", true, typeof(string), true);

                // ASP.NET runs the page as a generated subclass of this code-behind class, so
                // BaseType gives this class's full name, which holds BankDetailsListValues.
                wucFileList1.strContextTypeName = this.GetType().BaseType.FullName;
                // Data source by property name, then "Designation" and "ID", then several flags
                // that follow the user's edit right, a page size of 10, a width of 100%, and the
                // filter string "!Deleted".
                wucFileList1.InitList(
                    "BankDetailsListValues", 
                    "Designation", 
                    "ID", 
                    PageOptionAccess.CanEdit, 
                    PageOptionAccess.CanEdit, 
                    true, 
                    null, // No OrderBy applied
                    10,  //PageSize
                    Unit.Percentage(100), 
                    PageOptionAccess.CanEdit, 
                    true, 
                    "!Deleted");  
            }
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Returns true for every command, including the default case.
        /// </summary>
        private bool wucFileList1_ControlCommand(wucFileList.eCommandType command, string ItemID)
        {
            switch (command)
            {
                case (wucFileList.eCommandType.Select):
                    // Select opens the edit page with id=ItemID. The title is formatted with the
                    // URL-decoded EntityName from this page's query string.
                    Window.Open(
                        "EntityBankDetailEdit",
                        Resource.GetFormatedString("EntityBankDetailEditTitle", Server.UrlDecode(Request.QueryString["EntityName"])),
                        string.Format("{0}EntityBankDetailEdit.aspx?id={1}", CurrentSession.Path.HTTP.MFiles, ItemID),
                        420, 260, (cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog)
                    );
                    break;
                // Clone passes the item as cloneid instead of id.
                case (wucFileList.eCommandType.Clone):
                    Window.Open(
                        "EntityBankDetailEdit",
                        Resource.GetFormatedString("EntityBankDetailCloneTitle", Server.UrlDecode(Request.QueryString["EntityName"])),
                        string.Format("{0}EntityBankDetailEdit.aspx?cloneid={1}", CurrentSession.Path.HTTP.MFiles, ItemID),
                        420, 260, (cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog)
                    );
                    break;
                case (wucFileList.eCommandType.Insert):
                    // Insert opens the edit page with no ID in the URL.
                    Window.Open(
                        "EntityBankDetailEdit",
                        Resource.GetFormatedString("EntityBankDetailInsertTitle", Server.UrlDecode(Request.QueryString["EntityName"])),
                        string.Format("{0}EntityBankDetailEdit.aspx", CurrentSession.Path.HTTP.MFiles),
                        420, 260, (cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog)
                    );
                    break;
                case (wucFileList.eCommandType.Delete):
                    // Convert.ToInt32 throws a FormatException if ItemID is not a whole number.
                    RemoveBankDetail(Convert.ToInt32(ItemID));
                    break;
                case (wucFileList.eCommandType.Exit):
                    Window.Close();
                    break;
                default:
                    wucMessagePanel1.ClearMessage();
                    break;
            }
            return true;
        }

        private void RemoveBankDetail(int ID)
        {
            BankDetails.DeleteFromID(ID);

            // Refreshes the grid after the removal so the list shows the changed collection.
            wucFileList1.UpdateFileList(false);
        }

        #endregion Private Methods
    }
}
