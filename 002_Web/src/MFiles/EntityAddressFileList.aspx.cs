using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using DorneTia;
using Web.WebUserControls;
using Unit = System.Web.UI.WebControls.Unit;

namespace Web.MFiles
{
    public partial class EntityAddressFileList : WebUIBasePage
    {
        /// <summary>
        /// Override the option ID property.
        /// </summary>
        public override string PageOptionID
        {
            get { return ("fileEntity"); }
        }

        #region Variables

        /// <summary>
        /// The entity editing temporary addresses.
        /// </summary>
        public EntityEdit.cAddresses Addresses = new EntityEdit.cAddresses();

        #endregion

        #region Events

        /// <summary>
        /// The address list page values.
        /// </summary>
        public Dictionary<int, EntityEdit.cAddress>.ValueCollection AddressListValues
        {
            // Reloads from the session on each read so the file list shows changes made by the
            // address edit window.
            get
            {
                LoadAddresses();
                return Addresses.List.Values;
            }
        }

        /// <summary>
        /// Whenever the page initializes.
        /// </summary>
        /// <param name="e">The event arguments.</param>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            //Add the file list control event.
            wucFileList1.OnCommand += new Func<wucFileList.eCommandType, string, bool>(wucFileList1_ControlCommand);

            if (PageOperationID != null)
            {
                // An entity ID that does not exist in the database closes the window before the
                // address list is loaded.
                if (!CompanyDatabase.Entities.Where(et => et.ID == PageOperationID).Any())
                {
                    Window.Close();
                    return;
                }
            }

            LoadAddresses();
        }

        /// <summary>
        /// Loads the entity addresses.
        /// </summary>
        private void LoadAddresses()
        {
            //Load the addresses from the databse if that is the first time the page loads.
            if (Session[EntityEdit.SESSION_NAME_ADDRESSES] == null)
            {
                // Addresses are read from the database only when no list is in the session yet;
                // after that the session copy is used until the entity is saved, so unsaved edits
                // survive reloads.
                if (PageOperationID != null)
                {
                    foreach (EntityAddress entityAddress in CompanyDatabase.EntityAddresses.Where(ec => ec.EntityID == PageOperationID))
                    {
                        Addresses.Add(entityAddress);
                    }
                }
                // Stored in the session even when empty, so the edit window finds a list when
                // adding an address to a new entity.
                Session[EntityEdit.SESSION_NAME_ADDRESSES] = Addresses;
            }
            else
            {
                Addresses = (EntityEdit.cAddresses)Session[EntityEdit.SESSION_NAME_ADDRESSES];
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

            //On the first page load configure elements.
            if (!IsPostBack)
            {
                //Set the file list columns.
                wucFileList1.AddField(new cListField() { DataField = "ID", Visible = false, FieldType = typeof(int) });
                wucFileList1.AddField("Designation", Resource.GetString("EntityAddressDesignation"), true, Unit.Empty, HorizontalAlign.Left, "", "", true, typeof(string), true);
                wucFileList1.AddField("Phone", Resource.GetString("EntityAddressPhone"), true, Unit.Empty, HorizontalAlign.Center, "", "", true, typeof(string), true);

                //Set the context type name.
                wucFileList1.strContextTypeName = this.GetType().BaseType.FullName;

                //Initiate the file list. The expression status cannot have parenthesis.
                wucFileList1.InitList("AddressListValues", "Designation", "ID", PageOptionAccess.CanEdit, PageOptionAccess.CanEdit, true, null, 10, new Unit(100, UnitType.Percentage), PageOptionAccess.CanEdit, true, "!Deleted");
            }
        }

        /// <summary>
        /// Whenever the file list user control start comands.
        /// </summary>
        /// <param name="command">The event command.</param>
        /// <param name="ItemID">For commands that need and ID.</param>
        /// <returns>TRUE if the command succeeded.</returns>
        private bool wucFileList1_ControlCommand(wucFileList.eCommandType command, string ItemID)
        {
            switch (command)
            {
                //Select an item.
                case wucFileList.eCommandType.Select:
                    Window.Open("EntityAddressEdit", Resource.GetFormatedString("EntityAddressEditTitle", Server.UrlDecode(Request.QueryString["EntityName"])), String.Format("{0}EntityAddressEdit.aspx?id={1}", CurrentSession.Path.HTTP.MFiles, ItemID), 420, 240, cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog);
                    break;
                //Clone an item.
                case wucFileList.eCommandType.Clone:
                    Window.Open("EntityAddressEdit", Resource.GetFormatedString("EntityAddressCloneTitle", Server.UrlDecode(Request.QueryString["EntityName"])), String.Format("{0}EntityAddressEdit.aspx?cloneid={1}", CurrentSession.Path.HTTP.MFiles, ItemID), 420, 240, cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog);
                    break;
                //Insert an item.
                case wucFileList.eCommandType.Insert:
                    Window.Open("EntityAddressEdit", Resource.GetFormatedString("EntityAddressInsertTitle", Server.UrlDecode(Request.QueryString["EntityName"])), String.Format("{0}EntityAddressEdit.aspx", CurrentSession.Path.HTTP.MFiles), 420, 240, cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog);
                    break;
                //Delete an item.
                case wucFileList.eCommandType.Delete:
                    // Only the session list is changed here; nothing is written to the database
                    // until the entity is saved.
                    RemoveAddress(Convert.ToInt32(ItemID));
                    break;
                //Exit the file list.
                case wucFileList.eCommandType.Exit:
                    Window.Close();
                    break;
                default:
                    wucMessagePanel1.ClearMessage();
                    break;
            }

            return (true);
        }

        #endregion

        #region Methods
        
        /// <summary>
        /// Removes the address with a given ID.
        /// </summary>
        /// <param name="ID">The addres ID.</param>
        private void RemoveAddress(int ID)
        {
            Addresses.DeleteFromID(ID);

            //Update the file list.
            wucFileList1.UpdateFileList(false);
        }

        #endregion

    }
}
