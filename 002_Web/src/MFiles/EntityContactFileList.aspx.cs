/*
 * Lists the contacts of one entity and opens the contact edit dialog for select, clone and insert.
 * The contacts live in a collection kept in the session. The first load fills it from the
 * database, decrypting the address and contact fields. Later requests, and the edit dialog, work
 * on that same object. Delete and the edit dialog change only that collection, and nothing in this
 * file writes contacts back to the database.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

using DorneTia;
using Web;
using Web.WebUserControls;
using Unit = System.Web.UI.WebControls.Unit;

namespace Web.MFiles
{
    public partial class EntityContactFileList : WebUIBasePage
    {
        /// <summary>
        /// LoadContacts replaces this with the session instance after the first load, so changes
        /// made here reach every page that reads the same session key.
        /// </summary>
        public EntityEdit.cContacts Contacts = new EntityEdit.cContacts();

        #region Methods

        public override string PageOptionID
        {
            get { return "fileEntity"; }
        }

        /// <summary>
        /// The list control reads this through the name passed to InitList. It reloads first, so
        /// the rows include contacts the edit dialog added to the session collection.
        /// </summary>
        public Dictionary<int, EntityEdit.cContact>.ValueCollection ContactListValues
        {
            get { LoadContacts(); return Contacts.List.Values; }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            this.wucFileList1.OnCommand += new Func<wucFileList.eCommandType, string, bool>(wucFileList1_ControlCommand);

            // An ID that matches no entity closes the window before anything is loaded. Without an
            // ID, the session collection starts empty.
            if (PageOperationID != null)
            {
                if (!CompanyDatabase.Entities.Where(et => et.ID == PageOperationID).Any())
                {
                    Window.Close();
                    return;
                }
            }
            LoadContacts();
        }

        /// <summary>
        /// Fills the collection only when the session has none. Entries are keyed by database ID,
        /// with OriginalID set to the same ID, which the edit page checks before offering
        /// anonymisation. Name, job function and remarks are copied as stored, while the other text
        /// fields go through GenericDecryptWithKey.
        /// </summary>
        private void LoadContacts()
        {
            if (Session[EntityEdit.SESSION_NAME_CONTACTS] == null)
            {
                if (PageOperationID != null)
                {
                    // Load cContacts from DB
                    foreach (EntityContact con in CompanyDatabase.EntityContacts.Where(ec => ec.EntityID == PageOperationID))
                    {
                        Contacts.Add(con.ID, new EntityEdit.cContact()
                            {
                                ID = con.ID,
                                OriginalID = con.ID,
                                Name = con.Name,
                                JobFunction = con.JobFunction,
                                ReceiveDocumentsByEmail = con.ReceiveDocumentsByEmail,
                                ReceiveReportsDocumentsDue = con.ReceiveReportsDocumentsDue,
                                Remarks = con.Remarks,
                                Address = Encryption.GenericDecryptWithKey(con.Address),
                                ZipCode = Encryption.GenericDecryptWithKey(con.ZipCode),
                                Location = Encryption.GenericDecryptWithKey(con.Location),
                                CountryID = con.CountryID,
                                Phone = Encryption.GenericDecryptWithKey(con.Phone),
                                Fax = Encryption.GenericDecryptWithKey(con.Fax),
                                MobilePhone = Encryption.GenericDecryptWithKey(con.MobilePhone),
                                Email = Encryption.GenericDecryptWithKey(con.Email),
                                GDPRAllowAccessToPersonalInformation = con.GDPRAllowAccessToPersonalInformation,
                                GDPRPersonalInformationAccessExpirationDate = con.GDPRPersonalInformationAccessExpirationDate,
                                IsAnonymised = con.IsAnonymised
                            });
                    }
                }
                // Stored even when empty, so the edit dialog's session check passes when no entity
                // ID was given.
                Session[EntityEdit.SESSION_NAME_CONTACTS] = this.Contacts;
            }
            else
            {
                this.Contacts = (EntityEdit.cContacts)Session[EntityEdit.SESSION_NAME_CONTACTS];
            }
        }

        #endregion

        #region Event Handler

        protected void Page_Load(object sender, EventArgs e)
        {
            this.wucMessagePanel1.ClearMessage();
            if (!IsPostBack)
            {
                this.wucFileList1.AddField(new cListField() { DataField = "ID", Visible = false, FieldType = typeof(int) });
                this.wucFileList1.AddField("Name", Resource.GetString("EntityContactName"), true, Unit.Empty, HorizontalAlign.Left, "", "", true, typeof(string), true);
                this.wucFileList1.AddField("JobFunction", Resource.GetString("EntityContactJobFunction"), true, Unit.Empty, HorizontalAlign.Left, "", "", true, typeof(string), true);
                this.wucFileList1.AddField("Phone", Resource.GetString("EntityContactPhone"), true, Unit.Empty, HorizontalAlign.Center, "", "", true, typeof(string), true);
                this.wucFileList1.AddField("ZipCode", Resource.GetString("EntityContactZipCode"), true, Unit.Empty, HorizontalAlign.Center, "", "", true, typeof(string), true);
                this.wucFileList1.AddField("Location", Resource.GetString("EntityContactLocation"), true, Unit.Empty, HorizontalAlign.Center, "", "", true, typeof(string), true);

                // GetType() returns the generated page class, so BaseType gives this code-behind
                // class, which declares the ContactListValues property named in InitList.
                this.wucFileList1.strContextTypeName = this.GetType().BaseType.FullName;
                this.wucFileList1.InitList("ContactListValues", "Name", "ID", this.PageOptionAccess.CanEdit, this.PageOptionAccess.CanEdit, true, null, 10, new Unit(100, UnitType.Percentage), this.PageOptionAccess.CanEdit, true, "!Deleted");
            }
        }

        /// <summary>
        /// Maps list commands to actions. Select opens the dialog with id, Clone with cloneid, and
        /// Insert with neither, each titled with the entity name from the query string. Always
        /// returns true.
        /// </summary>
        private bool wucFileList1_ControlCommand(wucFileList.eCommandType command, string ItemID)
        {
            switch (command)
            {
                case wucFileList.eCommandType.Select:
                    Window.Open("EntityContactEdit", Resource.GetFormatedString("EntityContactEditTitle", Server.UrlDecode(Request.QueryString["EntityName"])), String.Format("{0}EntityContactEdit.aspx?id={1}", CurrentSession.Path.HTTP.MFiles, ItemID), 600, 465, cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog);
                    break;
                case wucFileList.eCommandType.Clone:
                    Window.Open("EntityContactEdit", Resource.GetFormatedString("EntityContactCloneTitle", Server.UrlDecode(Request.QueryString["EntityName"])), String.Format("{0}EntityContactEdit.aspx?cloneid={1}", CurrentSession.Path.HTTP.MFiles, ItemID), 600, 465, cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog);
                    break;
                case wucFileList.eCommandType.Insert:
                    Window.Open("EntityContactEdit", Resource.GetFormatedString("EntityContactInsertTitle", Server.UrlDecode(Request.QueryString["EntityName"])), String.Format("{0}EntityContactEdit.aspx", CurrentSession.Path.HTTP.MFiles), 600, 465, cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog);
                    break;
                case wucFileList.eCommandType.Delete:
                    RemoveContact(Convert.ToInt32(ItemID));
                    break;
                case wucFileList.eCommandType.Exit:
                    Window.Close();
                    break;
                default:
                    this.wucMessagePanel1.ClearMessage();
                    break;
            }
            return true;
        }

        #endregion

        #region Functions
        /// <summary>
        /// Removes the contact by ID from the session collection and redraws the list.
        /// </summary>
        void RemoveContact(int ID)
        {
            this.Contacts.DeleteFromID(ID);
            this.wucFileList1.UpdateFileList(false);
        }
        #endregion
    }
}
