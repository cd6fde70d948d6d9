/*
 * Adds a vehicle, clones one or edits one in the warehouse vehicle list kept in
 * Session["WarehouseVehicles"], the same list the vehicle list page shows. OnInit picks up that
 * list and selects the vehicle, Page_Load fills the form on the first request only, and
 * ConfirmForm writes the form back. Before saving, ConfirmForm checks the country code and rejects
 * a licence plate already used by another vehicle. Changes stay in the session list; nothing here
 * writes to the database.
 */
using Web.WebUserControls;
using System;
using System.Collections.Generic;
using System.Linq;

using System.Web.UI;
using System.Web.UI.WebControls;

namespace Web.MFiles
{
	public partial class WarehouseVehicleEdit : WebUIBasePage
	{
		/// <summary>
		/// For an edit this becomes the very object held in the session list, so ConfirmForm
		/// setting its properties changes that list entry in place.
		/// </summary>
		WarehouseEdit.cVehicle Vehicle = new WarehouseEdit.cVehicle();
		/// <summary>
		/// Same list object that the list page stores in the session, so adding to it here is what
		/// the list shows once it refreshes.
		/// </summary>
		List<WarehouseEdit.cVehicle> Vehicles = new List<WarehouseEdit.cVehicle>();

		public override string PageOptionID
		{
			get
			{
				return "fileWarehouses";
			}
		}


		protected override void OnInit(EventArgs e)
		{
			wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);

			base.OnInit(e);


			// Without the session list there is nothing to add to or edit, so the window closes
			// and LoadVehicle is skipped.
			if (Session["WarehouseVehicles"] == null)
			{
				Window.Close();
				return;
			}

			Vehicles = (List<WarehouseEdit.cVehicle>)Session["WarehouseVehicles"];

			LoadVehicle();
		}


		protected void Page_Load(object sender, EventArgs e)
		{
			WebServiceCall.UpdateOnChange(ScriptManager1, txtLoadCountryCode, lblLoadCountryDesignation, "GetCountryDesignationFromCode", cvLoadCountryCode);
			RegisterTextboxHelp(txtLoadCountryCode, wucHLLoadCountryCode);

			// The form is filled only on the first request, so values the user typed are not
			// overwritten by Vehicle on postback.
			if (IsPostBack == false)
			{
				wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
				wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
				wucButtonCancel.OnClick = Window.GetCloseScript();

				if (PageOptionAccess.CanEdit == false)
				{
					wucButtonConfirm.Visible = false;
					wucButtonCancel.Text = Resource.GetString("Exit");
				}

				BindForm();
			}


			// Runs on every request, so the country label and validator follow whatever code is
			// currently in the box.
			UpdateDesignationsFromCode();

			OverrideFormKeyEscape(Window.GetCloseScript());
		}

		private void UpdateDesignationsFromCode()
		{
			// Empty text leaves the label and validator as they are; otherwise the code must match
			// a country code exactly, or the validator is set invalid with a blank label.
			if (string.IsNullOrEmpty(txtLoadCountryCode.Text) == false)
			{
				lblLoadCountryDesignation.Text = "";
				cvLoadCountryCode.IsValid = true;

				var cntry = from c in CompanyDatabase.Countries where c.Code == txtLoadCountryCode.Text select c;

				if (cntry.Any() == true)
				{

					lblLoadCountryDesignation.Text = cntry.First().Designation;
				}
				else
					cvLoadCountryCode.IsValid = false;
			}
		}

		private void LoadVehicle()
		{
			// An operation ID matching no vehicle leaves the blank Vehicle; no ID means a new
			// vehicle, pre-set to the company's country.
			if (PageOperationID != null)
			{
				var vehicle = Vehicles.Where(v => v.UniqueID == PageOperationID).SingleOrDefault();
				if (vehicle != null)
				{
					Vehicle = vehicle;
				}
			}
			else
			{
				Vehicle.LoadCountryID = CurrentSession.Company.CountryID;
			}
		}

		private void BindForm()
		{
			this.cbIsPreferedVehicle.Focus();

			cbIsPreferedVehicle.Checked = Vehicle.IsPreferedVehicle;
			txtVehicleLicensePlate.Text = Vehicle.VehicleLicensePlate;
			txtLoadAddress.Text = Vehicle.LoadAddress;
			txtLoadZipCode.Text = Vehicle.LoadZipCode;
			txtLoadLocation.Text = Vehicle.LoadLocation;

			// LoadCountryID is nullable, so null or 0 skips the lookup and leaves the code box
			// empty.
			if (Vehicle.LoadCountryID > 0)
			{
				var country = CompanyDatabase.Countries.Where(c => c.ID == Vehicle.LoadCountryID).FirstOrDefault();

				if (country != null)
				{
					txtLoadCountryCode.Text = country.Code;
				}
			}

			txtLoadAddHour.Text = Vehicle.LoadAddHour.ToString();
		}

		private void wucButton_OnCommand(string command, string argument)
		{
			switch (command)
			{
				case "Confirm":
					{
						this.ConfirmForm();
						break;
					}
			}
		}

		private void ConfirmForm()
		{
			// 0 means no country was found; it stays 0 for empty text or an unknown code, which
			// stops the save below.
			int? LoadCountryID = 0;

			if (string.IsNullOrEmpty(txtLoadCountryCode.Text) == false)
			{
				var cntry = from c in CompanyDatabase.Countries where c.Code == txtLoadCountryCode.Text.ToUpper() select c;

				if (cntry.Any() == true)
				{
					LoadCountryID = cntry.First().ID;
				}
			}

			if (LoadCountryID == 0)
			{
				cvLoadCountryCode.IsValid = false;

				wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning,
							Resource.GetString("MessageTitleAttention"),
							Resource.GetString("WarehouseInvalidCountryCode"));

				lblLoadCountryDesignation.Text = "";
				return;
			}

			// Gestion Unique ID
			int UniqueID = Vehicle.UniqueID;

			// New and cloned entries get the list count plus one, e.g. 3 vehicles give ID 4;
			// deleted entries stay in the list and still count.
			if (PageOperation == ePageOperation.Insert || PageOperation == ePageOperation.Clone)
			{
				UniqueID = Vehicles.Count() + 1;
			}


			// Vérifie s'il existe déjà une immatriculation identique
			if (Vehicles.Where(v => v.Deleted == false && v.VehicleLicensePlate.ToUpper() == txtVehicleLicensePlate.Text.ToUpper()        // si Immatriculation déjà utilisée
																 && v.UniqueID != UniqueID).Any() == true)                  // et (ajoute SAUF si besoin modif le même)
			{
				// Reached when a non-deleted vehicle has the same plate ignoring case; the
				// vehicle's own ID is excluded, so re-saving an unchanged plate passes.
				wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning,
											Resource.GetString("MessageTitleAttention"),
											Resource.GetString("WarehouseLicensePlateAlreadyInUse"));

				txtVehicleLicensePlate.Focus();
				return;
			}



			if (PageOperation == ePageOperation.Insert || PageOperation == ePageOperation.Clone)
			{
				// A clone starts from a fresh object, so the source vehicle loaded by LoadVehicle
				// is left unchanged.
				Vehicle = new WarehouseEdit.cVehicle();
			}


			Vehicle.IsPreferedVehicle = cbIsPreferedVehicle.Checked;
			Vehicle.VehicleLicensePlate = txtVehicleLicensePlate.Text;
			Vehicle.LoadAddress = txtLoadAddress.Text;
			Vehicle.LoadZipCode = txtLoadZipCode.Text;
			Vehicle.LoadLocation = txtLoadLocation.Text;
			Vehicle.LoadCountryID = LoadCountryID;
			Vehicle.LoadAddHour = ConvertToInt(txtLoadAddHour.Text);

			if (PageOperation == ePageOperation.Insert || PageOperation == ePageOperation.Clone)
			{
				// Only new entries get an ID and are appended; an edited vehicle is already in the
				// list.
				Vehicle.UniqueID = UniqueID;
				Vehicles.Add(Vehicle);
			}

			// Si "Pref" alors réinitialise les autres
			if (Vehicle.IsPreferedVehicle == true)
			{
				// The new entry is already in the list, and excluding its ID keeps it preferred
				// while every other vehicle is cleared.
				foreach (var v in Vehicles.Where(v => v.IsPreferedVehicle == true
																	 && v.UniqueID != Vehicle.UniqueID))
				{
					v.IsPreferedVehicle = false;
				}
			}


			// Passes true only for an edit.
			Window.RefreshParentListAndCloseCurrentWindow(PageOperation == ePageOperation.Edit);
		}
	}
}
