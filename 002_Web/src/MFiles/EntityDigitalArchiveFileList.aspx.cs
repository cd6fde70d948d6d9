/*
 * Lists the digital archive records of one entity in a wucFileList grid and opens the edit page to
 * select or insert records. The entity ID comes from PageOperationID. On the first request the
 * page checks the license option and makes sure the entity's folder exists. It then defines the
 * columns and filters, showing the insert button only when the user can edit and archive space
 * remains. On every request RowDataBound is attached to add a download or URL icon per row, and
 * list commands go to wucFileList1_ControlCommand, with deletes handled through BFDigitalArchive.
 */
using System;
using System.IO;
using System.Data;
using System.Linq;
using System.Data.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Web.WebUserControls;
using DorneTia;
using Web.BusinessFunctions;
using Unit = System.Web.UI.WebControls.Unit;

namespace Web.MFiles
{
	public partial class EntityDigitalArchiveFileList : WebUIBasePage
	{
		public override string PageOptionID { get { return "fileEntity"; } }

		/// <summary>
		/// Cell index that RowDataBound writes the link HTML into; it must match the grid position
		/// of the Link field if the AddField order changes.
		/// </summary>
		const byte ColumnLink = 5;

		#region InitPage
		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
			if (SessionLost)
				return;

			// The command handler is attached only while the session is still valid.
			this.wucFileList1.OnCommand += new Func<wucFileList.eCommandType, string, bool>(wucFileList1_ControlCommand);
		}
		#endregion
		#region PageLoad
		protected void Page_Load(object sender, EventArgs e)
		{
			if (SessionLost)
				return;

			wucMessagePanel1.ClearMessage();

			if (!IsPostBack)
			{
				if (!CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.DigitalArchive))
				{
					Window.Close();
					return;
				}

				// This is the same per-entity folder the edit page saves uploads into; it is
				// created here, and if creation fails the error is logged and the window closes.
				string diskPath = PathTools.GetDynamicContentDiskPath(PathTools.eContentType.EntityDigitalArchive, CurrentSession.Company.Number, new string[] { string.Format("{0}", PageOperationID.Value) }, "", true);

				if (!Directory.Exists(diskPath))
					try { Directory.CreateDirectory(diskPath); }
					catch (Exception ex)
					{
						this.LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, Request));
						Window.Close();
						return;
					}

				// Computed before InitList because it decides whether the insert button is shown;
				// when space is used up it also shows the warning.
				bool unlimitedSpace = CheckDigitalArchiveSpace();

				//
				//Create fields:
				//
				cListField columnType = new cListField()
				{
					DataField = "Type",
					HeaderText = this.Resource.GetString("EntityDigitalArchiveType"),
					Sortable = false,
					FieldType = typeof(short),
					InFilter = true,
					HAlign = HorizontalAlign.Center,
					Width = new Unit(90, UnitType.Pixel),
				};
				// The enum items map stored type bytes to labels for display and filtering.
				columnType.EnumItems = new ListItemCollection();
				columnType.EnumItems.Add(new ListItem(Resource.GetString("EntityDigitalArchiveTypeFile"), ((byte)eEntityDigitalArchiveType.File).ToString()));
				columnType.EnumItems.Add(new ListItem(Resource.GetString("EntityDigitalArchiveTypeURL"), ((byte)eEntityDigitalArchiveType.URL).ToString()));
				columnType.EnumItems.Add(new ListItem(Resource.GetString("EntityDigitalArchiveTypeRemarks"), ((byte)eEntityDigitalArchiveType.Remarks).ToString()));

				cListField columnCategory = new cListField()
				{
					DataField = "Category",
					HeaderText = this.Resource.GetString("EntityDigitalArchiveCategory"),
					Sortable = false,
					FieldType = typeof(string),
					InFilter = true,
					HAlign = HorizontalAlign.Left,
					Width = new Unit(200, UnitType.Pixel),
				};
				columnCategory.EnumItems = new ListItemCollection();
				// Filter choices are the distinct categories of active rows across all entities;
				// unlike the edit page, no condition drops empty categories here.
				foreach (string category in CompanyDatabase.EntityDigitalArchives.Where(c => c.IsActive).OrderBy(c => c.Category).Select(c => c.Category).Distinct())
					columnCategory.EnumItems.Add(new ListItem(category, category));
				//
				//Add fields:
				//
				wucFileList1.AddField(new cListField() { DataField = "ID", Visible = false, FieldType = typeof(int) });
				wucFileList1.AddField(columnType);
				wucFileList1.AddField("Designation", Resource.GetString("EntityDigitalArchiveDesignation"), true, new Unit(350, UnitType.Pixel), HorizontalAlign.Left, "", "", true, typeof(string), true);
				wucFileList1.AddField(columnCategory);
				cListField columnLink = wucFileList1.AddField("Link", "", false, Unit.Empty, HorizontalAlign.Center, "", "", true, typeof(string));
				// The Link column is neither bound to data nor clickable; RowDataBound fills its
				// cell instead.
				columnLink.Bounded = false;
				columnLink.ClickEvent = false;
				wucFileList1.SetExtraFilter(Resource.GetString("FileListOnlyActiveDigitalArchive"), "FileListOnlyActiveDigitalArchive", "IsActive=true", true);
				//
				//Bind buttons and grid:
				//
				wucFileList1.InitList("EntityDigitalArchives", "Designation", "ID", false, PageOptionAccess.CanEdit, true, null, 10, new Unit(100, UnitType.Percentage), (PageOptionAccess.CanEdit && unlimitedSpace), true, "EntityID=" + PageOperationID.ToString());
			}

			// Attached on every request, postbacks included, because event handlers are not kept
			// between requests.
			wucFileList1.OnRowDataBound += new Action<object, GridViewRowEventArgs>(RowDataBound);
		}

		bool CheckDigitalArchiveSpace()
		{
			BFDigitalArchive BFDigitalArchive = new BFDigitalArchive(CompanyDatabase);
			// Also called after a delete, so its warning and its result reflect the space that was
			// freed.
			if (!BFDigitalArchive.CanAddMoreContent(Database, CurrentSession.ApplicationInfo.Registration))
			{
				wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("DigitalArchiveNoMoreSpaceAvailable"), false);
				return false;
			}
			return true;
		}

		void RowDataBound(object sender, GridViewRowEventArgs e)
		{
			string sLinks = "&nbsp;";
			// Reloads the full row by the ID bound to the grid, one query per row; Single throws
			// if no row matches.
			EntityDigitalArchive entityDigitalArchive = CompanyDatabase.EntityDigitalArchives.Single(eda => eda.ID == Convert.ToUInt32(DataBinder.Eval(e.Row.DataItem, "ID")));

			switch ((eEntityDigitalArchiveType)entityDigitalArchive.Type)
			{
				case eEntityDigitalArchiveType.File:
					string sFileSize = "";
					// File rows with a stored size show it after the file name in the tooltip;
					// remarks rows keep the &nbsp; placeholder.
					if (entityDigitalArchive.FileSizeInBytes != null)
						sFileSize = string.Format(" ({0})", Global.GetFormatedMemorySize(Resource, (long)entityDigitalArchive.FileSizeInBytes, eMemorySizeUnit.Default));
					sLinks = string.Format("<a href='{0}?type={1}&id={2}' target='_blank' title='{3}'><img src='{4}download.png' border='0' /></a>", CurrentSession.Path.HTTP.DownloadPage, (byte)eDownloadType.EntityDigitalArchive, entityDigitalArchive.ID, HttpUtility.HtmlEncode(entityDigitalArchive.Filename + sFileSize), CurrentSession.Style.ImagesPath);
					break;
				case eEntityDigitalArchiveType.URL:
					// The href passes through SafeLinkUrl, and both values are HTML-encoded
					// because they go into attribute text.
					sLinks = string.Format("<a href='{0}' target='_blank' title='{1}'><img src='{2}url.png' border='0' /></a>", HttpUtility.HtmlEncode(SafeLinkUrl(entityDigitalArchive.URL)), HttpUtility.HtmlEncode(entityDigitalArchive.URL), CurrentSession.Style.ImagesPath);
					break;
			}

			e.Row.Cells[ColumnLink].Text = sLinks;
		}

		private static string SafeLinkUrl(string url)
		{
			if (string.IsNullOrEmpty(url))
				return url;
			// Browsers skip blanks and control characters in a scheme, so they are dropped before
			// it is compared; only schemes that run script are left out of the link.
			string link = new string(url.Where(c => c > ' ').ToArray()).ToLowerInvariant();
			// For " Java\tScript:x" the filtered text is "javascript:x", so the link gets an empty
			// href while its title still shows the full URL.
			if (link.StartsWith("javascript:") || link.StartsWith("vbscript:") || link.StartsWith("data:"))
				return "";
			return url;
		}

		bool wucFileList1_ControlCommand(wucFileList.eCommandType command, string ItemID)
		{
			switch (command)
			{
				case wucFileList.eCommandType.Select:
					// Select passes both the record id and the entity id; Insert passes only the
					// entity id.
					Window.Open("EntityDigitalArchiveEdit", "|EntityDigitalArchiveEditTitle", string.Format("{0}EntityDigitalArchiveEdit.aspx?id={1}&entityID={2}", CurrentSession.Path.HTTP.MFiles, ItemID, this.PageOperationID), 580, 180);
					break;
				case wucFileList.eCommandType.Insert:
					Window.Open("EntityDigitalArchiveEdit", "|EntityDigitalArchiveInsertTitle", string.Format("{0}EntityDigitalArchiveEdit.aspx?entityID={1}", CurrentSession.Path.HTTP.MFiles, this.PageOperationID), 580, 180);
					break;
				case wucFileList.eCommandType.Delete:
					this.RemoveEntityDigitalArchive(Convert.ToInt32(ItemID));
					break;
				default:
					wucMessagePanel1.ClearMessage();
					break;
			}
			return true;
		}

		void RemoveEntityDigitalArchive(int ID)
		{
			try
			{
				BFDigitalArchive BFDigitalArchive = new BFDigitalArchive(CompanyDatabase);
				// After a successful delete with the insert button hidden, a full refresh runs if
				// space is now available, so the page is rebuilt with the insert button; any other
				// outcome only rebinds the list.
				if (BFDigitalArchive.DeleteEntityDigitalArchive(CurrentSession.Company.Number, ID) && !wucFileList1.ShowInsertButton && CheckDigitalArchiveSpace())
					Window.Refresh();
				else
					wucFileList1.UpdateFileList(false);
			}
			catch (Exception ex)
			{
				// Failures are logged and shown to the user, and the list is not rebound.
				this.LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, Request));
				wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("EntityDigitalArchiveErrorRemoving"), false);
			}
		}
		#endregion
	}
}
