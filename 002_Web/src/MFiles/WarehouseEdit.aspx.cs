/*
 * Edits one warehouse record together with its list of vehicles, for the insert, edit and clone
 * operations. OnInit loads the warehouse and builds or restores the vehicle list, which is kept in
 * Session between requests and is the list ConfirmForm saves. Page_Load then sets up the buttons,
 * locks fields where needed and fills the form on the first request. ConfirmForm copies the form
 * into the entity and saves in three SubmitChanges batches: first the warehouse, then the deleted
 * vehicles, then the updated and new vehicles. Database errors become messages in the panel, and
 * when the save completes the parent list is refreshed and the window closes.
 */
using System;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using Web.WebUserControls;
using System.Data.SqlClient;
using System.Collections.Generic;
using DorneTia;
using System.Data.Linq;

namespace Web.MFiles
{
    public partial class WarehouseEdit : WebUIBasePage
    {
        /// <summary>
        /// The key is a constant, so one vehicle list is held per user session. The same string is
        /// used as the window name when the vehicles window is opened.
        /// </summary>
        public const string SESSION_NAME_WAREHOUSE_VEHICLES = "WarehouseVehicles";

        public override string PageOptionID
        {
            get
            {
                return ("fileWarehouses");
            }
        }

        /// <summary>
        /// In-memory copy of a warehouse vehicle. OriginalID holds the database row ID when editing
        /// and 0 otherwise, and 0 makes ConfirmForm insert a new row. Deleted marks a row for
        /// removal on confirm instead of taking it out of the list.
        /// </summary>
        public class cVehicle
        {
            /// <summary>
            /// Numbered 1, 2, 3 and so on in load order, independent of the database ID.
            /// </summary>
            public int UniqueID;
            public int OriginalID;
            public bool IsPreferedVehicle;
            public string VehicleLicensePlate;
            public string LoadAddress;
            public string LoadLocation;
            public string LoadZipCode;
            public int? LoadCountryID;
            public int LoadAddHour;
            public bool Deleted;
        }

        /// <summary>
        /// Stays a new, unsaved Warehouse when no operation ID is given.
        /// </summary>
        private Warehouse warehouse = new Warehouse();
        private List<cVehicle> Vehicles = new List<cVehicle>();

        /// <summary>
        /// Handlers are attached and LoadWarehouse runs during init. This makes warehouse and
        /// Vehicles ready before Page_Load and before the button events raised later in the
        /// postback.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);
            wucButtonVehicles.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);
            base.OnInit(e);
            LoadWarehouse();
            AddCSS(CurrentSession.Style.FileList);
        }

        private void LoadWarehouse()
        {
            if (PageOperationID != null)
            {
                warehouse = CompanyDatabase.Warehouses.Where(w => w.ID == PageOperationID).SingleOrDefault();
            }

            // The list is rebuilt from the database on every first request, replacing any list
            // already in Session, and also when a postback finds no session list. Otherwise the
            // session list is reused, so its changes carry over.
            if ((IsPostBack == false) || (Session[SESSION_NAME_WAREHOUSE_VEHICLES] == null))
            {
                foreach (WarehouseVehicle wv in warehouse.WarehouseVehicles)
                {
                    // Only an edit keeps the database IDs. For a clone OriginalID is 0, so every
                    // copied vehicle is later inserted under the new warehouse and the source rows
                    // are left unchanged.
                    Vehicles.Add(new cVehicle
                    {
                        UniqueID = Vehicles.Count() + 1,
                        OriginalID = (PageOperation == WebUIBaseDefinitions.ePageOperation.Edit ? wv.ID : 0),
                        IsPreferedVehicle = wv.IsPreferedVehicle,
                        VehicleLicensePlate = wv.VehicleLicensePlate,
                        LoadAddress = wv.LoadAddress,
                        LoadLocation = wv.LoadLocation,
                        LoadZipCode = wv.LoadZipCode,
                        LoadCountryID = wv.LoadCountryID,
                        LoadAddHour = wv.LoadAddHour
                    });
                }
                Session[SESSION_NAME_WAREHOUSE_VEHICLES] = Vehicles;
            }
            else
                Vehicles = (List<cVehicle>)Session[SESSION_NAME_WAREHOUSE_VEHICLES];

            // New and cloned warehouses start out active on the first request, and BindForm shows
            // this in the checkbox.
            if ((!IsPostBack) && (PageOperation != WebUIBaseDefinitions.ePageOperation.Edit))
            {
                warehouse.IsActive = true;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (PageOperation == WebUIBaseDefinitions.ePageOperation.Edit)
                {
                    // If any document header names this warehouse as SourceWarehouseID, the suffix
                    // field is locked.
                    bool SuffixInUse = CompanyDatabase.DocumentHeaders.Where(dh => dh.SourceWarehouseID == PageOperationID).Any();
                    if (SuffixInUse)
                    {//pode dar erro por estar a ser usada, apesar de a pesquisa ser por ID
                        txtSuffix.Enabled = false;
                    }
                }

                wucButtonVehicles.InitButton("Vehicles", "", wucButton.eType.Orange);
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal);

                // Cancel runs the close script instead of sending a server command;
                // wucButton_OnCommand has no case for it.
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // Without edit permission the Confirm button is hidden and Cancel is relabelled
                // Exit.
                if (!PageOptionAccess.CanEdit)
                {
                    wucButtonConfirm.Visible = false;
                    wucButtonCancel.Text = Resource.GetString("Exit");
                }

                // The accounting export code row is shown only with the AccountingInterface
                // licence option. ConfirmForm still reads its text box either way.
                TRCodeForAccountingExport.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.AccountingInterface);

                BindForm();
            }

            // Set outside the IsPostBack check, so Escape is overridden on every request.
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        private void BindForm()
        {
            //Preenche os campos do form com os dados da BD

            if (PageOperation == WebUIBaseDefinitions.ePageOperation.Insert || PageOperation == WebUIBaseDefinitions.ePageOperation.Clone)
            {
                // Vai Buscar o ultimo código de armazém e sugere o proximo
                txtCode.Text = "1";
                // Suggests the highest existing WarehouseCode plus one, or 1 when the table is
                // empty; for example, a highest code of 7 gives 8. The code stays editable for
                // insert and clone but is locked on edit.
                IQueryable<Warehouse> LastWarehouse =(from warehouse in CompanyDatabase.Warehouses orderby warehouse.WarehouseCode descending select warehouse).Take(1);
                if (LastWarehouse.Any())
                {
                    txtCode.Text = (LastWarehouse.First().WarehouseCode + 1).ToString();
                }
                
                txtCode.Focus();

            }
            else
            {
                txtCode.Text = this.warehouse.WarehouseCode.ToString();
                txtCode.Enabled = false;
                txtDesignation.Focus();
            }
            txtDesignation.Text = this.warehouse.Designation;
            cbIsActive.Checked = warehouse.IsActive;

            txtSuffix.Text = warehouse.Suffix;
            
            // A null CodeForAccountingExport gives an empty text box, because ToString on a null
            // nullable value returns an empty string.
            txtCodeForAccountingExport.Text = this.warehouse.CodeForAccountingExport.ToString();

        }

        private void wucButton_OnCommand(string command, string argument)
        {
            switch (command)
            {
                case "Vehicles":
                    // The vehicles window receives the current designation, URL-encoded, plus this
                    // page's operation parameters. Its title is formatted with the same
                    // designation.
                    Window.Open(SESSION_NAME_WAREHOUSE_VEHICLES, string.Format(Resource.GetString("WarehouseVehiclesList"), this.txtDesignation.Text),
                    string.Format("{0}WarehouseVehicleFileList.aspx?WarehouseDesignation={1}{2}", CurrentSession.Path.HTTP.MFiles, Global.GetSafeURLEncode(this, this.txtDesignation.Text), GetPageOperationURLParameters("&")), 500, 400);
                    break;
                case "Confirm":
                    ConfirmForm();
                    break;
                default:
                    break;
            }
        }

        private void ConfirmForm()
        {
            try
            {
                if (PageOperation == WebUIBaseDefinitions.ePageOperation.Clone)
                {
                    // A clone is saved into a fresh entity, so the loaded source warehouse is not
                    // changed, and its ID of 0 makes it an insert below.
                    warehouse = new Warehouse();
                }

                // A code that is not a valid short throws here and lands in the catch block with
                // the general update error, before anything is submitted.
                warehouse.WarehouseCode = Convert.ToInt16(txtCode.Text);
                warehouse.Designation = txtDesignation.Text;
                // Without the StockControlWarehouses licence option the warehouse is always saved
                // as active, whatever the checkbox says.
                warehouse.IsActive = cbIsActive.Checked || (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.StockControlWarehouses) == false);
                // The suffix is stored trimmed and upper-cased; for example, " ab " becomes "AB".
                warehouse.Suffix = txtSuffix.Text.Trim().ToUpper();

                short ExportCodeNumber;
                // Empty, non-numeric or out-of-range text sets the export code to null instead of
                // failing.
                if (Int16.TryParse(txtCodeForAccountingExport.Text, out ExportCodeNumber))
                {
                    warehouse.CodeForAccountingExport = ExportCodeNumber;
                }
                else
                {
                    warehouse.CodeForAccountingExport = null;
                }

                // An ID of 0 or less marks a warehouse that is not yet in the database.
                if (warehouse.ID <= 0)
                {
                    CompanyDatabase.Warehouses.InsertOnSubmit(warehouse);
                }
                // Saved first so that the new vehicle rows created below can take warehouse.ID.
                CompanyDatabase.SubmitChanges();

                //Percorrer lista de veiculos e criar os que não foram apagados mas não têm ID
                //Percorrer lista de veiculos e apagar os que foram apagados mas têm ID
                //Percorrer lista de veiculos e alterar os que ainda não foram apagados mas têm ID

                foreach (cVehicle Vehicle in Vehicles)
                {
                    // Only rows that exist in the database and are flagged Deleted are removed.
                    // Deleted rows with an OriginalID of 0 are simply skipped.
                    if (Vehicle.OriginalID > 0 && Vehicle.Deleted)
                    {
                        var VehiclesInDB = from warehousevehicle in CompanyDatabase.WarehouseVehicles where warehousevehicle.ID == Vehicle.OriginalID select warehousevehicle;
                        if (VehiclesInDB.Any())
                        {
                            CompanyDatabase.WarehouseVehicles.DeleteOnSubmit(VehiclesInDB.First());
                        }
                    }
                }

                // Deletions are submitted in their own batch before any vehicle is updated or
                // inserted. A reference conflict here surfaces as error 547 in the catch block.
                CompanyDatabase.SubmitChanges();

                bool FoundFirstPreferredVehicle = false;
                foreach (cVehicle Vehicle in Vehicles)
                {
                    if (Vehicle.Deleted == false)
                    {
                        WarehouseVehicle wv;
                        if (Vehicle.OriginalID > 0)
                        {
                            // Existing rows are loaded and changed in place. The context tracks
                            // them, so only new rows need an insert call.
                            wv = (from warehousevehicle in CompanyDatabase.WarehouseVehicles where warehousevehicle.ID == Vehicle.OriginalID select warehousevehicle).First();
                        }
                        else
                        {
                            wv = new WarehouseVehicle();
                            wv.WarehouseID = warehouse.ID;
                        }

                        // Only the first non-deleted vehicle marked preferred keeps the flag. For
                        // example, with A and B both marked preferred, A is saved as preferred and
                        // B is not; deleted entries do not count.
                        wv.IsPreferedVehicle = Vehicle.IsPreferedVehicle && (FoundFirstPreferredVehicle == false);
                        wv.VehicleLicensePlate = Vehicle.VehicleLicensePlate;
                        wv.LoadAddress = Vehicle.LoadAddress;
                        wv.LoadLocation = Vehicle.LoadLocation;
                        wv.LoadZipCode = Vehicle.LoadZipCode;
                        wv.LoadCountryID = Vehicle.LoadCountryID;
                        wv.LoadAddHour = Vehicle.LoadAddHour;

                        if (wv.IsPreferedVehicle)
                        {
                            FoundFirstPreferredVehicle = true;
                        }

                        // Only vehicles without a database ID are queued for insert.
                        if (Vehicle.OriginalID <= 0)
                        {
                            CompanyDatabase.WarehouseVehicles.InsertOnSubmit(wv);
                        }
                    }
                }

                CompanyDatabase.SubmitChanges();

                // Reached only when every batch has succeeded. The argument tells whether this was
                // an edit.
                Window.RefreshParentListAndCloseCurrentWindow(PageOperation == WebUIBaseDefinitions.ePageOperation.Edit);
            }
            catch (Exception Ex)
            {
                bool LogException = true;
                string ErrorMessage = Resource.GetString("WarehouseUpdateError");

                if (Ex is SqlException)
                {
                    // 2627 and 2601 are SQL Server duplicate key errors, and the constraint name
                    // in the message decides which field is reported. These errors are never
                    // logged, even when neither name matches and the general message stays.
                    switch (((SqlException)Ex).Number)
                    {
                        case 547: //violação da restrição REFERENCE
                            ErrorMessage = Resource.GetString("WarehouseErrorRemovingVehicleInUse");
                            break;
                        case 2627: // Código do Armazém Duplicado
                        case 2601:
                            if (Ex.Message.IndexOf("'WarehouseCodeUniqueConstrain'") > 0)
                            {
                                ErrorMessage = Resource.GetString("WarehouseUpdateErrorCodeInUse");
                            }
                            else if (Ex.Message.IndexOf("'WarehouseSuffixUniqueConstrain'") > 0)
                            {
                                ErrorMessage = Resource.GetString("WarehouseUpdateErrorSuffixInUse");
                            }

                            LogException = false;
                            break;
                    }
                }
                if (LogException)
                {
                    LogTools.Add(LogTools.eType.FatalError, Ex.Message, Global.GetFormatedException(Ex, Request));
                }
                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), ErrorMessage, false);
            }
        }
    }
}
