/*
 * Shows the entity rows of one settlement and opens SettlementEntityEdit dialogs to select, clone
 * or insert a row, working on a collection kept in session. OnInit closes the window when the
 * operation ID names no settlement, then LoadSettlementEntities builds the collection from the
 * database only when session has none and stores it, so later postbacks and the edit dialog share
 * the same object. The list control reads its rows through the SettlementEntitiesListValues
 * property, named by string in InitList, with the filter "!Deleted". Deleting a row changes only
 * the session collection; nothing here writes to the database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DorneTia;
using Web.WebUserControls;
using Unit = System.Web.UI.WebControls.Unit;

namespace Web.MFiles
{
    public partial class SettlementEntityList : WebUIBasePage
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected wucFileList wucFileList1;
        protected wucMessagePanel wucMessagePanel1;

        public override string PageOptionID { get { return "fileSettlement"; } }

        /// <summary>
        /// Public field that LoadSettlementEntities replaces with the collection stored in session.
        /// </summary>
        public Web.MFiles.SettlementEdit.cSettlementEntities SettlementEntities = new Web.MFiles.SettlementEdit.cSettlementEntities();
        /// <summary>
        /// Each read reloads from session first, so the list also shows rows that the edit dialog
        /// has added to the same collection since the last request.
        /// </summary>
        public Dictionary<int, Web.MFiles.SettlementEdit.cSettlementEntity>.ValueCollection SettlementEntitiesListValues
        {
            get
            {
                this.LoadSettlementEntities();
                return (Dictionary<int, Web.MFiles.SettlementEdit.cSettlementEntity>.ValueCollection)
                    this.SettlementEntities.List.Values;
            }
        }

        /// <summary>
        /// Takes the entity collection that the settlement's edit page keeps in session. The first
        /// time it is built from the stored entities of the settlement and kept in session, so the
        /// changes made here are saved with the settlement; for a clone the source's entities are
        /// added as new ones.
        /// </summary>
        private void LoadSettlementEntities()
        {
            // Once the collection is in session it is reused as it is, keeping every edit made
            // during the dialogs.
            if (Session[SettlementEdit.SESSION_NAME_ENTITIES] != null)
            {
                this.SettlementEntities = (SettlementEdit.cSettlementEntities)Session[SettlementEdit.SESSION_NAME_ENTITIES];
                return;
            }

            // Without an operation ID, for a new settlement, the collection starts empty.
            this.SettlementEntities = new SettlementEdit.cSettlementEntities();
            if (PageOperationID.HasValue)
            {
                string generalAddressText = Resource.GetString("SettlementEntityAddressGeneralContact");
                foreach (SettlementEntity settlementEntity in CompanyDatabase.SettlementEntities.Where(se => se.SettlementID == PageOperationID.Value).ToList())
                {
                    // The unload address is looked up by ID, while the entity address comes
                    // through the row's EntityAddress property; a missing ID gives null.
                    EntityAddress unloadAddress = settlementEntity.EntityUnloadAddressID.HasValue ? CompanyDatabase.EntityAddresses.SingleOrDefault(ea => ea.ID == settlementEntity.EntityUnloadAddressID.Value) : null;
                    // Builds the list label with the same text for the general contact as the edit
                    // dialog, so loaded rows and edited rows look alike.
                    string nameOnList = Web.BusinessFunctions.BFSettlement.GetFormattedDesignation(settlementEntity.Entity.Name, settlementEntity.EntityAddress, unloadAddress, generalAddressText);

                    if (PageOperation == ePageOperation.Clone)
                    {
                        // The clone path leaves out settlementEntity.ID, so the copied rows are
                        // not tied to the source settlement's database rows.
                        this.SettlementEntities.Add(settlementEntity.EntityID, settlementEntity.Entity.Code, settlementEntity.Entity.Name, settlementEntity.DateBegin, settlementEntity.DateEnd, settlementEntity.DateNext,
                            settlementEntity.EntityAddressID, settlementEntity.EntityUnloadAddressID, nameOnList);
                    }
                    else
                    {
                        // Keeps the stored row ID, which the list uses as its key and passes to
                        // the edit dialog as its id.
                        this.SettlementEntities.Add(settlementEntity.ID, settlementEntity.EntityID, settlementEntity.Entity.Code, settlementEntity.Entity.Name, settlementEntity.DateBegin, settlementEntity.DateEnd, settlementEntity.DateNext,
                            settlementEntity.EntityAddressID, settlementEntity.EntityUnloadAddressID, nameOnList);
                    }
                }
            }

            // Stored even when empty, so the edit dialog's session check finds a collection to add
            // rows to.
            Session[SettlementEdit.SESSION_NAME_ENTITIES] = this.SettlementEntities;
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // The handler is attached on every request, since list commands arrive on postbacks.
            wucFileList1.OnCommand += wucFileList1_ControlCommand;

            if (PageOperationID != null)
            {
                // Closes the window when the ID names no settlement, before any rows are loaded.
                var lstSettlements = CompanyDatabase.Settlements.Where(s => s.ID == PageOperationID);
                if (!lstSettlements.Any())
                {
                    this.Window.Close();
                    return;
                }
            }

            // Loaded in OnInit so the collection is ready before the list reads
            // SettlementEntitiesListValues.
            this.LoadSettlementEntities();
        }
        
        protected void Page_Load(object sender, EventArgs e)
        {
            wucMessagePanel1.ClearMessage();

            if (!IsPostBack)
            {
                // The hidden ID field holds the key that InitList names and that commands pass on
                // as ItemID.
                wucFileList1.AddField(new cListField { DataField = "ID", Visible = false, FieldType = typeof(int) });
                wucFileList1.AddField("EntityCode", Resource.GetString("SettlementEntityCode"), true, Unit.Pixel(70), HorizontalAlign.Right, "", "", true, typeof(int), true);
                wucFileList1.AddField("EntityNameOnList", Resource.GetString("SettlementEntityName"), true, Unit.Pixel(210), HorizontalAlign.Left, "", "", true, typeof(string), true);
                wucFileList1.AddField("DateBegin", Resource.GetString("SettlementEntityDateBegin"), true, Unit.Pixel(80), HorizontalAlign.Center, "{0:d}", "", true, typeof(DateTime), true);
                wucFileList1.AddField("DateEnd", Resource.GetString("SettlementEntityDateEnd"), true, Unit.Pixel(80), HorizontalAlign.Center, "{0:d}", "", true, typeof(DateTime), true);
                wucFileList1.AddField("DateNext", Resource.GetString("SettlementEntityDateNext"), true, Unit.Pixel(80), HorizontalAlign.Center, "{0:d}", "", true, typeof(DateTime), true);

                // At run time the page object is a subclass that ASP.NET builds from the markup,
                // so BaseType names SettlementEntityList, the type that declares
                // SettlementEntitiesListValues.
                wucFileList1.strContextTypeName = this.GetType().BaseType.FullName;
                // Rows are shown ten per page, and three of InitList's flags follow the edit
                // right.
                wucFileList1.InitList("SettlementEntitiesListValues", "EntityNameOnList", "ID", PageOptionAccess.CanEdit, PageOptionAccess.CanEdit, true,
                    null, 10, Unit.Percentage(100), PageOptionAccess.CanEdit, true, "!Deleted");
            }
        }

        private bool wucFileList1_ControlCommand(wucFileList.eCommandType command, string ItemID)
        {
            switch (command)
            {
                case wucFileList.eCommandType.Select:
                    // The settlement designation comes from the query string; it is decoded for
                    // the title and passed on unchanged in the dialog URL. Select sends id, clone
                    // sends cloneid, and insert sends neither.
                    this.Window.Open("SettlementEntityEdit", Resource.GetFormatedString("SettlementEntityEditTitle", new object[] { Server.UrlDecode(Request.QueryString["SettlementDesignation"]) }),
                        string.Format("{0}SettlementEntityEdit.aspx?id={1}&SettlementDesignation={2}", CurrentSession.Path.HTTP.MFiles, ItemID, Request.QueryString["SettlementDesignation"]), 450, 235,
                        cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog);
                    break;

                case wucFileList.eCommandType.Clone:
                    this.Window.Open("SettlementEntityEdit", Resource.GetFormatedString("SettlementEntityCloneTitle", new object[] { Server.UrlDecode(Request.QueryString["SettlementDesignation"]) }),
                        string.Format("{0}SettlementEntityEdit.aspx?cloneid={1}&SettlementDesignation={2}", CurrentSession.Path.HTTP.MFiles, ItemID, Request.QueryString["SettlementDesignation"]), 450, 235,
                        cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog);
                    break;

                case wucFileList.eCommandType.Insert:
                    this.Window.Open("SettlementEntityEdit", Resource.GetFormatedString("SettlementEntityInsertTitle", new object[] { Server.UrlDecode(Request.QueryString["SettlementDesignation"]) }),
                        string.Format("{0}SettlementEntityEdit.aspx?SettlementDesignation={1}", CurrentSession.Path.HTTP.MFiles, Request.QueryString["SettlementDesignation"]), 450, 235,
                        cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog);
                    break;

                case wucFileList.eCommandType.Delete:
                    // Removes the row from the session collection only and redraws the list.
                    this.RemoveSettlemntEntity(Convert.ToInt32(ItemID));
                    break;

                case wucFileList.eCommandType.Exit:
                    // Unlike the settlement list, Exit here closes this window.
                    this.Window.Close();
                    break;

                default:
                    wucMessagePanel1.ClearMessage();
                    break;
            }

            // Returns true for every command.
            return true;
        }

        private void RemoveSettlemntEntity(int ID)
        {
            this.SettlementEntities.DeleteFromID(ID);

            wucFileList1.UpdateFileList(false);
        }
    }
}
