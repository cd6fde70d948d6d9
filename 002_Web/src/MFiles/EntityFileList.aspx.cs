/*
 * Builds the entity list on top of the shared file-list control and sends its select, clone,
 * insert and delete commands to popup edit windows or to a cascading delete. OnInit compares the
 * terminal's configured row count with the control's default page size and, when they differ, sets
 * a flag and a pixel height that Page_Load later reuses for the page size and a client-side table
 * height. Page_Load declares columns, filters and paging only on the first request. Deletion
 * removes digital-archive records first, then queues deletes for dependent tables and the entity,
 * and submits them in one call. Under a demo licence, PreRender enforces a 20-entity cap by
 * redirecting to set or clear the DemoLimitReached query flag, which Page_Load reads to switch off
 * the insert options.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using Web.WebUserControls;
using Web.BusinessFunctions;
using DorneTia;
using Unit = System.Web.UI.WebControls.Unit;

namespace Web.MFiles
{
    public partial class EntityFileList : WebUIBasePage
    {
        /// <summary>
        /// Pixel height of one list row, multiplied by the configured row count: 10 rows give 220
        /// px, so the window becomes 190 + 220 = 410 px tall and the table 230 px.
        /// </summary>
        const int ListLineHeight = 22;
        const int WindowWidth = 740;
        const int WindowHeight = 190;
        /// <summary>
        /// Instance fields are rebuilt on every request, so OnInit recomputes this value and the
        /// flag below on postbacks too, and Page_Load relies on that.
        /// </summary>
        int RowsHeight;
        int FileListPageSize;
        /// <summary>
        /// True only when a visual interface exists and its row count is nonzero and differs from
        /// the control's default page size.
        /// </summary>
        bool UseVisualInterfaceFileListNumberOfRows;

        #region WebUIBasePage Methods
        public override string PageOptionID
        {
            get { return "fileEntity"; }
        }
        #endregion

        #region Page & Controls Events
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // Stops before CurrentSession is read, so the row-count flag stays false.
            if (SessionLost) return;

            // Hooked on every request because event subscriptions are not kept across postbacks.
            wucFileList1.OnCommand += new Func<wucFileList.eCommandType, string, bool>(wucFileList1_ControlCommand);

            //when visual interface defines a number of rows, we must adjust the wucFilelist properly
            UseVisualInterfaceFileListNumberOfRows = false;
            if ((CurrentSession.TerminalConfiguration.VisualInterface != null) &&
                (CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != 0) &&
                (CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != wucFileList1.iPageSize))
            {
                UseVisualInterfaceFileListNumberOfRows = true;
                RowsHeight = (CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows * ListLineHeight);
                // The window is resized only on the first request, and postbacks keep the size the
                // client already has.
                if (!IsPostBack)
                {
                    Window.Resize(WindowWidth, WindowHeight + RowsHeight, true);
                }
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (SessionLost) return;

            // Cleared first so that only messages from this request's delete handler or demo check
            // are shown, since both run after Page_Load.
            wucMessagePanel1.ClearMessage();

            if (!IsPostBack)
            {
                //Num versões anteriores do WINMAX3, as entidades identificavam-se por um código numerico na BD. Neste momento,  
                //o WINMAX3, determina o codigo da entidade por um algoritmo que concatena o NIF da mesma com digitos de controlo 
                bool ShowWinmax3EntityCodeOnEntityList = false;

                // The extra code column appears only when the setting is exactly "1", a data
                // conversion start date exists and the conversion status is above 67. This resize
                // runs after any resize OnInit made on the same request.
                if (Global.GetConfigAppSettings("ShowWinmax3EntityCodeOnEntityList", null) != null && Global.GetConfigAppSettings("ShowWinmax3EntityCodeOnEntityList", null) == "1")
                {
                    if (generalConfiguration.DataConvertionStartDate.HasValue && generalConfiguration.DataConvertionStatus > 67)
                    {
                        ShowWinmax3EntityCodeOnEntityList = true;
                        Window.Resize(800, 410);
                    }
                }

                // Entity type is filtered by choosing from a list whose item values are the byte
                // values of eEntityType as strings. The supplier choices are added only when the
                // licence allows suppliers.
                cListField listField = new cListField
                {
                    DataField = "EntityType",
                    HeaderText = Resource.GetString("EntityType"),
                    Sortable = false,
                    FieldType = typeof(int),
                    InFilter = true,
                    HAlign = HorizontalAlign.Center,
                    Width = new Unit(140, UnitType.Pixel)
                };
                listField.EnumItems = new ListItemCollection();
                listField.EnumItems.Add(new ListItem(Resource.GetString("EntityTypeCustomer"), ((byte)Entity.eEntityType.Customer).ToString()));
                if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.EntitiesSuppliers))
                {
                    listField.EnumItems.Add(new ListItem(Resource.GetString("EntityTypeSupplier"), ((byte)Entity.eEntityType.Supplier).ToString()));
                    listField.EnumItems.Add(new ListItem(Resource.GetString("EntityTypeCustomerAndSupplier"), ((byte)Entity.eEntityType.CustomerAndSupplier).ToString()));
                }
                listField.EnumItems.Add(new ListItem(Resource.GetString("EntityTypeOther"), ((byte)Entity.eEntityType.Other).ToString()));

                // Hidden column that carries the key, which InitList names as "ID".
                wucFileList1.AddField(new cListField
                {
                    DataField = "ID",
                    Visible = false,
                    FieldType = typeof(int)
                });

                wucFileList1.AddField("Code", Resource.GetString("EntityCode"), true, new Unit(60, UnitType.Pixel), HorizontalAlign.Right, "", "", true, typeof(int), true);
                // Passes the flag in both positions that are true for the Code and Name columns,
                // so this column follows the configuration setting.
                wucFileList1.AddField("Winmax3Code", Resource.GetString("Winmax3EntityCode"), true, new Unit(60, UnitType.Pixel), HorizontalAlign.Right, "", "", ShowWinmax3EntityCodeOnEntityList, typeof(int), ShowWinmax3EntityCodeOnEntityList);
                wucFileList1.AddField("Name", Resource.GetString("EntityName"), true, new Unit(250, UnitType.Pixel), HorizontalAlign.Left, "", "", true, typeof(string), true);
                wucFileList1.AddField(listField);
                // Tax payer IDs are matched by exact string equality in the filter.
                wucFileList1.AddField("TaxPayerID", Resource.GetString("EntityTaxPayer"), true, new Unit(140, UnitType.Pixel), HorizontalAlign.Center, "", "", true, typeof(string), true).InFilterStringEqual = true;

                // A filter-only field: a typed phone value is also matched against MobilePhone,
                // and each field has its own encoding flag applied to the search value.
                cListField lfPhone = wucFileList1.AddField("PhoneSearch", Resource.GetString("EntityPhone"), false, Unit.Empty, HorizontalAlign.Center, "", "", false, typeof(string), true);
                //faz a pesquisa usando o Phone substituindo os caracteres por uma 'exp'
                lfPhone.InFilterStringSimpleEncryptedOneWay = true;
                lfPhone.ExtraOrField = "MobilePhone";
                lfPhone.ExtraOrFieldStringGenericEncryptWithKey = true;

                // Adds a switchable extra filter whose condition is IsActive=true.
                wucFileList1.SetExtraFilter(Resource.GetString("FileListOnlyActiveEntities"), "FileListOnlyActiveEntities", "IsActive=true", true);

                // The configured row count replaces the control's default page size only when
                // OnInit set the flag.
                FileListPageSize = wucFileList1.iPageSize;
                if (UseVisualInterfaceFileListNumberOfRows)
                {
                    FileListPageSize = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows;
                }

                // Reads from viewEntityLists with "Name" and "ID" as the named fields. Both
                // insert-related options are false once DemoLimitReached is in the query string.
                // CustomQuery is URL-decoded when present and becomes an empty string when absent.
                wucFileList1.InitList("viewEntityLists", "Name", "ID"
                                     , (PageOptionAccess.CanInsert && Request.QueryString["DemoLimitReached"] == null)
                                     , PageOptionAccess.CanDelete, true, null, FileListPageSize, new Unit(100, UnitType.Percentage),
                                     PageOptionAccess.CanInsert && Request.QueryString["DemoLimitReached"] == null, true,
                                     Request.QueryString["CustomQuery"] != null ? Server.UrlDecode(Request.QueryString["CustomQuery"]) : "");
            }

            // Registered on every request, postbacks included, so each response sets the table
            // height again. The 10 extra px give 230 px for 10 rows.
            if (UseVisualInterfaceFileListNumberOfRows)
            {
                string script = String.Format("$('#wucFileList1_TableFileList').css('height', {0});", RowsHeight + 10);
                ScriptManager.RegisterClientScriptBlock(this.Page, this.GetType(), "ResizePanel", script, true);
            }
        }

        protected void Page_PreRender(object sender, EventArgs e)
        {
            // Runs in PreRender, after any delete command on this request, so the entity count
            // already reflects that deletion.
            SetDemoLimitations();
        }
        #endregion

        #region Private & Protected Methods
        /// <summary>
        /// Always returns true. Select and Clone pass the row ID as id or cloneid to the same
        /// 700x450 edit window that Insert opens with no ID. Exit does nothing, and unknown
        /// commands clear the message panel.
        /// </summary>
        private bool wucFileList1_ControlCommand(wucFileList.eCommandType command, string ItemID)
        {
            switch (command)
            {
                case wucFileList.eCommandType.Select:
                    Window.Open("EntityEdit", "|EntityEditTitle", String.Format("{0}EntityEdit.aspx?id={1}", CurrentSession.Path.HTTP.MFiles, ItemID), 700, 450);
                    break;
                case wucFileList.eCommandType.Clone:
                    Window.Open("EntityEdit", "|EntityCloneTitle", String.Format("{0}EntityEdit.aspx?cloneid={1}", CurrentSession.Path.HTTP.MFiles, ItemID), 700, 450);
                    break;
                case wucFileList.eCommandType.Insert:
                    Window.Open("EntityEdit", "|EntityInsertTitle", String.Format("{0}EntityEdit.aspx", CurrentSession.Path.HTTP.MFiles), 700, 450);
                    break;
                case wucFileList.eCommandType.Delete:
                    RemoveEntity(Convert.ToInt32(ItemID));
                    break;
                case wucFileList.eCommandType.Exit:
                    break;
                default:
                    wucMessagePanel1.ClearMessage();
                    break;
            }
            return true;
        }

        private void RemoveEntity(int ID)
        {
            try
            {
                //first remove entity from digital archive
                var bf = new BFDigitalArchive(CompanyDatabase);
                // Digital-archive records are removed one at a time through the business class
                // before the table deletes are queued.
                foreach (int entityDigitalArchiveID in (from e in CompanyDatabase.EntityDigitalArchives where (e.EntityID == ID) select e.ID))
                {
                    bf.DeleteEntityDigitalArchive(CurrentSession.Company.Number, entityDigitalArchiveID);
                }

                // These deletes are only queued, and nothing reaches the database until
                // SubmitChanges sends the dependent rows and the entity row together.
                CompanyDatabase.EntityAddresses.DeleteAllOnSubmit(from ea in CompanyDatabase.EntityAddresses where (ea.EntityID == ID) select ea);
                CompanyDatabase.EntityBankDetails.DeleteAllOnSubmit(from ebd in CompanyDatabase.EntityBankDetails where (ebd.EntityID == ID) select ebd);
                CompanyDatabase.EntityContacts.DeleteAllOnSubmit(from ec in CompanyDatabase.EntityContacts where (ec.EntityID == ID) select ec);
                CompanyDatabase.EntityTaxFeeExemptions.DeleteAllOnSubmit(from ete in CompanyDatabase.EntityTaxFeeExemptions where (ete.EntityID == ID) select ete);
                CompanyDatabase.EntityTaxFeeReversions.DeleteAllOnSubmit(from etr in CompanyDatabase.EntityTaxFeeReversions where (etr.EntityID == ID) select etr);
                CompanyDatabase.SettlementEntities.DeleteAllOnSubmit(from se in CompanyDatabase.SettlementEntities where (se.EntityID == ID) select se);
                CompanyDatabase.Entities.DeleteAllOnSubmit(from entity in CompanyDatabase.Entities where (entity.ID == ID) select entity);
                CompanyDatabase.SubmitChanges();

                // The list is refreshed only after a successful submit.
                wucFileList1.UpdateFileList(false);
            }
            catch (Exception ex)
            {
                // SQL error number 547 is reported with the in-use message and is not logged.
                // Every other exception is logged as FatalError and reported with the generic
                // removal message.
                bool log = true;
                string errorMessage = Resource.GetString("EntityErrorRemoving");
                if (ex is System.Data.SqlClient.SqlException)
                {
                    if (((System.Data.SqlClient.SqlException)ex).Number.Equals(547))
                    {
                        errorMessage = Resource.GetString("EntityErrorRemovingInUse");
                        log = false;
                    }
                }
                if (log)
                {
                    LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, Request));
                }
                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), errorMessage, false);
            }
        }

        private void SetDemoLimitations()
        {
            // Does nothing when the session is lost or the licence is not a demo.
            if (SessionLost || !CheckDemoLicense()) return;

            // Counts every entity in the company database. 19 entities is under the limit, and 20
            // is not.
            bool underLimit = (from ent in CompanyDatabase.Entities select ent).Count() < 20;
            // Redirects only when the query flag disagrees with the count: at 20 entities without
            // the flag it adds "1", and below 20 with the flag it passes an empty value, so the
            // next render matches the state.
            if ((!underLimit && Request.QueryString["DemoLimitReached"] == null) || (underLimit && Request.QueryString["DemoLimitReached"] != null))
            {
                var lPageArgs = new Dictionary<string, string>();
                lPageArgs.Add("demolimitreached", !underLimit ? "1" : "");
                Response.Redirect(String.Format("EntityFileList.aspx{0}", GetPageURLParameters(lPageArgs)));
            }
            // Reached only when no redirect happened, so the warning shows on each render while
            // the limit holds.
            if (!underLimit)
            {
                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("EntityFileListLimitNumberOfEntitiesReachedInDemoMode"), false);
            }
        }
        #endregion
    }
}
