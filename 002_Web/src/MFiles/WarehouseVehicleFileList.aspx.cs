/*
 * Shows the vehicles of one warehouse from the list kept in Session["WarehouseVehicles"] and opens
 * the edit page to insert, clone or edit a vehicle. OnInit creates or reuses the session list and
 * may resize the window from the terminal's row setting. Page_Load defines the columns and binds
 * the list by the name of VehiclesListValues. Commands from the list open the edit window or mark
 * a vehicle deleted. The edit page writes into this same list, so the rows reflect its changes
 * after a refresh.
 */
using Web.WebUserControls;
using System;
using System.Collections.Generic;
using System.Linq;

using System.Web.UI;
using System.Web.UI.WebControls;

namespace Web.MFiles
{
	public partial class WarehouseVehicleFileList : WebUIBasePage
	{
		/// <summary>
		/// Pixels per row, used to size the window; e.g. 10 rows give 220.
		/// </summary>
		const int ListLineHeight = 22;
		const int WindowWidth = 500;
		const int WindowHeight = 190;
		int RowsHeight;
		int FileListPageSize;
		/// <summary>
		/// True only when the terminal gives a non-zero row count that differs from the list's
		/// default page size.
		/// </summary>
		bool UseVisualInterfaceFileListNumberOfRows;


		/// <summary>
		/// Re-reads the session list on each get; InitList receives this property's name as text,
		/// so a rename must change that string too.
		/// </summary>
		public List<WarehouseEdit.cVehicle> VehiclesListValues
		{
			get
			{
				LoadVehicles();
				return Vehicles;
			}
		}
		public List<WarehouseEdit.cVehicle> Vehicles = new List<WarehouseEdit.cVehicle>();

		public override string PageOptionID
		{
			get
			{
				return "fileWarehouses";
			}
		}


		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);

			wucFileList1.OnCommand += new Func<wucFileList.eCommandType, string, bool>(wucFileList1_ControlCommand);

			// With an operation ID, the window closes unless a warehouse has that ID.
			if (PageOperationID != null)
			{
				if (CompanyDatabase.Warehouses.Where(w => w.ID == PageOperationID).Any() == false)
				{
					Window.Close();
					return;
				}
			}

			// Loaded before Page_Load, so Vehicles and the session refer to the same list from the
			// start of the request.
			LoadVehicles();


			UseVisualInterfaceFileListNumberOfRows = false;

			if (CurrentSession.TerminalConfiguration.VisualInterface != null
			 && CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != 0
			 && CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != wucFileList1.iPageSize)
			{
				UseVisualInterfaceFileListNumberOfRows = true;
				RowsHeight = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows * ListLineHeight;

				if (IsPostBack == false)
				{
					// Resized on the first request only; e.g. 10 rows make the window 500 by 190 +
					// 220 = 410 pixels.
					Window.Resize(WindowWidth, WindowHeight + RowsHeight, true);
				}
			}

		}

		private void LoadVehicles()
		{
			// On the first visit the page's empty list is stored, so the edit page adds to that
			// same object; later requests reuse the stored list.
			if (Session["WarehouseVehicles"] == null)
			{
				Session["WarehouseVehicles"] = Vehicles;
			}
			else
			{
				Vehicles = (List<WarehouseEdit.cVehicle>)Session["WarehouseVehicles"];
			}
		}


		protected void Page_Load(object sender, EventArgs e)
		{
			wucMessagePanel1.ClearMessage();


			// Columns and list settings are given once, on the first request.
			if (IsPostBack == false)
			{
				wucFileList1.AddField(new cListField() { DataField = "UniqueID", Visible = false, FieldType = typeof(int) });
				wucFileList1.AddField("IsPreferedVehicle", Resource.GetString("WarehouseIsPreferedVehicleShort"), true, new Unit(40, UnitType.Pixel), HorizontalAlign.Center, "", "", true, typeof(int), false).CellDrawEvent = true;
				wucFileList1.AddField("VehicleLicensePlate", Resource.GetString("WarehouseLicensePlate"), true, new Unit(120, UnitType.Pixel), HorizontalAlign.Left, "", "", true, typeof(string), true);
				wucFileList1.AddField("LoadLocation", Resource.GetString("WarehouseVehicleLoadLocation"), true, Unit.Empty, HorizontalAlign.Left, "", "", true, typeof(string), true);
				wucFileList1.strContextTypeName = this.GetType().BaseType.FullName;

				FileListPageSize = wucFileList1.iPageSize;

				// Deux paramètres de configs différentes donnent le nombre de lignes
				if (UseVisualInterfaceFileListNumberOfRows == true)
				{
					FileListPageSize = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows;
				}

				// The "!Deleted" filter hides vehicles marked deleted by RemoveVehicle.
				wucFileList1.InitList("VehiclesListValues", "VehicleLicensePlate", "UniqueID",
													  PageOptionAccess.CanEdit,			// Options as specified
													  PageOptionAccess.CanEdit,
													  true, null,						// Default width	
													  FileListPageSize,					// Number of rows to display
													  new Unit(100, UnitType.Percentage),
													  PageOptionAccess.CanEdit,				// Display create line
													  true,
													  "!Deleted");
			}


			if (UseVisualInterfaceFileListNumberOfRows == true)
			{
				// Table height is the rows height plus 10, e.g. 220 + 10 = 230, set again on every
				// request.
				string Script = string.Format("$('#wucFileList1_TableFileList').css('height', {0});", RowsHeight + 10);
				ScriptManager.RegisterClientScriptBlock(this.Page, this.GetType(), "ResizePanel", Script, true);
			}

			// Subscribed on every request, because the page and its controls are rebuilt for each
			// one.
			wucFileList1.OnCellDataBound += CellDataBound;
		}

		private void CellDataBound(object sender, GridViewRowEventArgs e, TableCell cell, string rowID, string columnID, string format, string value)
		{
			switch (columnID)
			{
				case "IsPreferedVehicle":
					{
						// The value is compared with "True"; any other value leaves the cell
						// blank.
						cell.Text = (value == true.ToString()) ? "&radic;" : "";
						break;
					}
			}
		}

		bool wucFileList1_ControlCommand(wucFileList.eCommandType command, string ItemID)
		{
			switch (command)
			{
				case wucFileList.eCommandType.Select:
					{
						// The designation is passed on to the edit page as received and decoded
						// only for the window title.
						Window.Open("WarehouseVehicleEdit", Resource.GetFormatedString("WarehouseVehicleEditTitle", Server.UrlDecode(Request.QueryString["WarehouseDesignation"])),
									 $"{CurrentSession.Path.HTTP.MFiles}WarehouseVehicleEdit.aspx?id={ItemID}&WarehouseDesignation={Request.QueryString["WarehouseDesignation"]}",
							 520, 240);
						break;
					}

				case wucFileList.eCommandType.Clone:
					{
						Window.Open("WarehouseVehicleEdit", Resource.GetFormatedString("WarehouseVehicleCloneTitle", Server.UrlDecode(Request.QueryString["WarehouseDesignation"])),
									 $"{CurrentSession.Path.HTTP.MFiles}WarehouseVehicleEdit.aspx?cloneid={ItemID}&WarehouseDesignation={Request.QueryString["WarehouseDesignation"]}",
							 520, 240);
						break;
					}

				case wucFileList.eCommandType.Insert:
					{
						Window.Open("WarehouseVehicleEdit", Resource.GetFormatedString("WarehouseVehicleInsertTitle", Server.UrlDecode(Request.QueryString["WarehouseDesignation"])),
									 $"{CurrentSession.Path.HTTP.MFiles}WarehouseVehicleEdit.aspx?WarehouseDesignation={Request.QueryString["WarehouseDesignation"]}",
							 520, 240);
						break;
					}
				case wucFileList.eCommandType.Delete:
					{
						// The vehicle is only flagged, so it stays in the list and still counts
						// when the edit page numbers new IDs.
						RemoveVehicle(Convert.ToInt32(ItemID));
						break;
					}
				case wucFileList.eCommandType.Exit:
					{
						Window.Close();
						break;
					}
				default:
					{
						wucMessagePanel1.ClearMessage();
						break;
					}
			}

			// Returns true for every command.
			return true;
		}

		private void RemoveVehicle(int uniqueID)
		{
			// An unknown ID changes nothing, but the list is still refreshed.
			var vehicle = Vehicles.Where(v => v.UniqueID == uniqueID).SingleOrDefault();
			if (vehicle != null)
			{
				vehicle.Deleted = true;
			}

			wucFileList1.UpdateFileList(false);
		}
	}
}
