/*
 * Shows a paged, filterable list of entities from the "viewEntityLists" view and opens the
 * current-account editor for the row the user selects. OnInit checks the terminal's visual
 * interface settings to decide whether a configured row count replaces the list control's page
 * size, and stores the pixel height that count needs. Page_Load uses that flag and height to set
 * the page size on first load and to resize the list table with a client script on every request.
 * Columns and filters are built only on first load, but the row-bound handler is attached on every
 * request so each row gets a status image.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using DorneTia;
using Web.WebUserControls;
using System.Linq;
using System.ServiceModel.Channels;
using System.Text;
using Web.ReportTools;
using Web.BusinessFunctions;
using Unit = System.Web.UI.WebControls.Unit;

namespace Web.MTransactions
{
	public partial class EntityCurrentAccountList : WebUIBasePage
	{	
		public override string PageOptionID { get { return "transactionEntityCurrentAccount"; } }

		private BusinessFunctions.BFEntity bfEntity;

		/// <summary>
		/// Pixel height of one list row, multiplied by the configured row count to get the extra
		/// window and table height.
		/// </summary>
		private const int ListLineHeight = 22;
		/// <summary>
		/// Base window size before row height is added; for example 15 configured rows give a
		/// height of 190 + 15 * 22 = 520 pixels.
		/// </summary>
		private const int WindowWidth = 670;
		private const int WindowHeight = 190;

		/// <summary>
		/// Set in OnInit and read in Page_Load; stays zero when the terminal's row count is not
		/// used.
		/// </summary>
		private int RowsHeight = 0;
		private int FileListPageSize;
		/// <summary>
		/// True only when the terminal sets a nonzero row count that differs from the list
		/// control's own page size.
		/// </summary>
		private bool UseVisualInterfaceFileListNumberOfRows;

		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
			
			// Subscribed on every request, because event handlers are not kept across postbacks.
			wucFileList1.OnCommand += wucFileList1_ControlCommand;
			bfEntity = new BusinessFunctions.BFEntity(CompanyDatabase, generalConfiguration);
			
			UseVisualInterfaceFileListNumberOfRows = false;
			if (CurrentSession.TerminalConfiguration.VisualInterface != null)
			{
                if (CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != 0 && CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != wucFileList1.iPageSize)
                {
                    UseVisualInterfaceFileListNumberOfRows = true;
                    RowsHeight = (CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows * ListLineHeight);
                    // Resizes only on first load, so postbacks keep the window size.
                    if (!IsPostBack)
                    {
                        Window.Resize(WindowWidth, WindowHeight + RowsHeight, true);
                    }
                }
			}
		}

		protected void Page_Load(object sender, EventArgs e)
		{
			wucMessagePanel1.ClearMessage();

			if (!IsPostBack)
			{
				bool showWinmax3Column = false;
				// The extra code column is shown only when this app setting is "1" and the data
				// conversion has a start date and a status above 67. In that case the window gets
				// a fixed size of 730 by 410.
				if (Global.GetConfigAppSettings("ShowWinmax3EntityCodeOnEntityList", null) != null && Global.GetConfigAppSettings("ShowWinmax3EntityCodeOnEntityList", null) == "1")
				{
					if (generalConfiguration.DataConvertionStartDate != null && generalConfiguration.DataConvertionStatus > 67)
					{
						showWinmax3Column = true;
						Window.Resize(730, 410);
					}
				}

				// Unbound, not sortable and not in the filter, because its content comes from
				// RowDataBound.
				cListField lfStatus = new cListField()
				{
					HeaderText = Resource.GetString("EntityCurrentAccountListStatusHeader"),
					DataField = "Status",
					Sortable = false,
					CellDrawEvent = true,
					FieldType = typeof(int),
					Bounded = false,
					InFilter = false,
					HAlign = HorizontalAlign.Center,
					Width = Unit.Pixel(40)
				};

				cListField lfEntityType = new cListField()
				{
					DataField = "EntityType",
					HeaderText = Resource.GetString("EntityCurrentAccountListEntityTypeHeader"),
					Sortable = false,
					FieldType = typeof(int),
					InFilter = true,
					HAlign = HorizontalAlign.Center,
					Width = Unit.Pixel(140)
				};
				// Filter values 0 (customer) and 3 (other) are always offered; 1 and 2 are added
				// only when the supplier license options are available.
				lfEntityType.EnumItems = new ListItemCollection();
				lfEntityType.EnumItems.Add(new ListItem(Resource.GetString("EntityTypeCustomer"), ((byte)0).ToString()));
				if (CurrentSession.ApplicationInfo.Registration.AreLicenseOptionsAvailable(cApplicationInfo.eLicenseOptionType.EntitiesSuppliers,
					cApplicationInfo.eLicenseOptionType.CurrentAccountsSuppliers))
				{
					lfEntityType.EnumItems.Add(new ListItem(Resource.GetString("EntityTypeSupplier"), ((byte)1).ToString()));
					lfEntityType.EnumItems.Add(new ListItem(Resource.GetString("EntityTypeCustomerAndSupplier"), ((byte)2).ToString()));
				}
				lfEntityType.EnumItems.Add(new ListItem(Resource.GetString("EntityTypeOther"), ((byte)3).ToString()));

				// The hidden ID column carries the key used by RowDataBound and by the Select
				// command.
				wucFileList1.AddField(new cListField() { DataField = "ID", Visible = false, FieldType = typeof(int) });
				wucFileList1.AddField("Code", Resource.GetString("EntityCurrentAccountListEntityCodeHeader"), true, Unit.Pixel(50), HorizontalAlign.Right, "", "", true, typeof(int), true);
				// The visibility and filter flags both follow showWinmax3Column, so a hidden
				// column cannot be filtered on.
				wucFileList1.AddField("Winmax3Code", Resource.GetString("Winmax3EntityCode"), true, Unit.Pixel(60), HorizontalAlign.Right, "", "", showWinmax3Column, typeof(int), showWinmax3Column);
				wucFileList1.AddField("Name", Resource.GetString("EntityCurrentAccountListEntityNameHeader"), true, Unit.Pixel(250), HorizontalAlign.Left, "", "", true, typeof(string), true);
				wucFileList1.AddField(lfEntityType);
				wucFileList1.AddField("TaxPayerID", Resource.GetString("EntityCurrentAccountListEntityTaxPayerHeader"), true, Unit.Pixel(140), HorizontalAlign.Center, "", "", true, typeof(string), true).InFilterStringEqual = true;
				wucFileList1.AddField(lfStatus);

				wucFileList1.SetExtraFilter(Resource.GetString("FileListOnlyActiveEntities"), "FileListOnlyActiveEntities", "IsActive=true", true);

				// Uses the control's default page size unless OnInit chose the terminal's row
				// count.
				FileListPageSize = wucFileList1.iPageSize;
				if (UseVisualInterfaceFileListNumberOfRows)
				{
					FileListPageSize = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows;
				}

				// Reads viewEntityLists, sorted by Name and keyed by ID, with the chosen page
				// size.
				wucFileList1.InitList("viewEntityLists", "Name", "ID", false, false, true, null, FileListPageSize, Unit.Percentage(100), false, true);
			}
			// Attached outside the first-load block so rows bound on postbacks also get their
			// status image.
			wucFileList1.OnRowDataBound += RowDataBound;

			if (UseVisualInterfaceFileListNumberOfRows)
			{
				// The table is 10 pixels taller than the rows; for example 15 rows give 15 * 22 +
				// 10 = 340.
				string scriptBlock = string.Format("$('#wucFileList1_TableFileList').css('height', {0});", RowsHeight + 10);
				ScriptManager.RegisterClientScriptBlock(this.Page, this.GetType(), "ResizePanel", scriptBlock, true);
			}
		}

		private void RowDataBound(object sender, GridViewRowEventArgs e)
		{
			// Loads the full entity for the row, because the status colour is computed from it.
			DorneTia.Entity vwEntity = CompanyDatabase.Entities.Where(en => en.ID == Convert.ToUInt32(DataBinder.Eval(e.Row.DataItem, "ID"))).First();

			// The cell shows the image Entity{colour}Small.png from the style's image path, with a
			// tooltip resource keyed EntityIcon{colour}.
			e.Row.Cells[7].Text = string.Format("<img src='{0}Entity{1}Small.png' {2} />"
				, CurrentSession.Style.ImagesPath
				, bfEntity.GetColorName(bfEntity.GetEntityStatusColor(vwEntity))
				, ResourceTools.GetTooltipHTMLAttributes(string.Format("EntityIcon{0}", bfEntity.GetColorName(bfEntity.GetEntityStatusColor(vwEntity))), this));
		}

		private bool wucFileList1_ControlCommand(wucFileList.eCommandType command, string ItemID)
		{
			switch (command)
			{
				case wucFileList.eCommandType.Exit:
					{
						Window.Close();
						break;
					}
				case wucFileList.eCommandType.Select:
					{
						// Opens the editor only if an entity with this ID exists; its name goes
						// into the window title and the ID into the query string.
						IQueryable<DorneTia.Entity> Entities = CompanyDatabase.Entities.Where(e => e.ID == Convert.ToInt32(ItemID));
						if (Entities.Any())
						{
							Window.Open("EntityCurrentAccountEdit", Resource.GetFormatedString("EntityCurrentAccountEdit", Entities.First().Name), string.Format("{0}EntityCurrentAccountEdit.aspx?id={1}", CurrentSession.Path.HTTP.MTransactions, ItemID), 900, 430);
						}
						break;
					}
				default:
					{
						wucMessagePanel1.ClearMessage();
						break;
					}
			}			
			// Every command returns true.
			return true;
		}
	}
}
