/*
 * Backs the list page for menu templates: it builds a wucFileList grid bound to "MenuTemplates",
 * fills the type and download cells of each row, and opens MenuTemplateEdit.aspx in a window for
 * select, clone and insert. It also deletes rows through BFDigitalArchive. On the first request it
 * runs two BFTemplate updates before the list is set up. When the terminal's visual interface asks
 * for a different row count, both the window and the table are resized to fit it.
 */
using System;
using System.IO;
using System.Web.UI;
using System.Web.UI.WebControls;
using DorneTia;
using System.Data.SqlClient;
using Web.WebUserControls;
using Web.BusinessFunctions;
using Unit = System.Web.UI.WebControls.Unit;
using static Web.WebUIBaseDefinitions;

namespace Web.MFiles
{
	public partial class MenuTemplateFileList : WebUIBasePage
	{
		/// <summary>
		/// Message of the exception thrown while a template is still in use; the catch block
		/// compares against it to show the in-use message and skip logging.
		/// </summary>
		private const string EXCEPTION_MENU_TEMPLATE_IN_USE = "ExceptionMenuTemplateInUse";
		private const int ListLineHeight = 22;
		private const int WindowWidth = 630;
		private const int WindowHeight = 190;

		/// <summary>
		/// Cell indices that RowDataBound writes to; they must stay in step with the order of the
		/// fields added in Page_Load.
		/// </summary>
		private enum eColumn
		{
			Designation = 2,
			Type = 3,
			Download = 4,
			IsCustom = 6
		}

		private int RowsHeight;
		private int FileListPageSize;
		private bool UseVisualInterfaceFileListNumberOfRows;

		public override string PageOptionID
		{
			get
			{
				return "fileMenuTemplate";
			}
		}

		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
			wucFileList1.OnCommand += wucFileList1_ControlCommand;

			UseVisualInterfaceFileListNumberOfRows = false;
			// The override applies only when a visual interface exists and its row count is
			// nonzero and differs from the list's own page size. For example, 15 rows gives
			// RowsHeight 15 * 22 = 330 and a window of 630 x 520.
			if (CurrentSession.TerminalConfiguration.VisualInterface != null && CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != 0 && CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != wucFileList1.iPageSize)
			{
				UseVisualInterfaceFileListNumberOfRows = true;
				RowsHeight = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows * ListLineHeight;

				// The window is resized only on the first request; later postbacks leave its size
				// alone.
				if (!IsPostBack)
				{
					Window.Resize(WindowWidth, WindowHeight + RowsHeight);
				}
			}
		}

		protected void Page_Load(object sender, EventArgs e)
		{
			wucMessagePanel1.ClearMessage();

			if (!IsPostBack)
			{
				// Both template updates run before the list is set up, so the first page shown
				// already includes their results.
				new BFTemplate(CompanyDatabase).UpdateExistingTemplatesContent(CurrentSession.Company.Number);
				new BFTemplate(CompanyDatabase).AddNewMenus(Resource, CurrentSession.Company.Number);

				wucFileList1.AddField(new cListField { DataField = "ID", Visible = false, FieldType = typeof(int) });
				wucFileList1.AddField("Designation", Resource.GetString("MenuTemplateDesignation"), true, new Unit(360, UnitType.Pixel), HorizontalAlign.Left, "", "", true, typeof(string), true);
				// The three Filename fields back the type column, the download icon column and the
				// filename column; RowDataBound replaces the text of the first two.
				wucFileList1.AddField("Filename", Resource.GetString("MenuTemplateType"), false, Unit.Empty, HorizontalAlign.Center, "", "", true, typeof(string), false);
				wucFileList1.AddField("Filename", "", false, new Unit(20, UnitType.Pixel), HorizontalAlign.Center, "", "", true, typeof(string), false).ClickEvent = false;
				wucFileList1.AddField("Filename", Resource.GetString("MenuTemplateFilename"), false, Unit.Empty, HorizontalAlign.Center, "", "", false, typeof(string), true);
				wucFileList1.AddField("IsCustom", "", false, Unit.Empty, HorizontalAlign.Left, "", "", false, typeof(bool), false);

				wucFileList1.SetExtraFilter(Resource.GetString("FileListOnlyActiveMenuTemplates"), "FileListOnlyActiveMenuTemplates", "IsActive=true");

				FileListPageSize = wucFileList1.iPageSize;
				if (UseVisualInterfaceFileListNumberOfRows)
				{
					FileListPageSize = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows;
				}
				// Insert and clone permissions both come from CanInsert and deletion from
				// CanDelete; the page size is the terminal's row count when the override is
				// active.
				wucFileList1.InitList("MenuTemplates", "Designation", "ID", PageOptionAccess.CanInsert, PageOptionAccess.CanDelete, true, null, FileListPageSize, new Unit(100, UnitType.Percentage), PageOptionAccess.CanInsert);
			}
			// Attached on every request, because event subscriptions are not kept across
			// postbacks.
			wucFileList1.OnRowDataBound += RowDataBound;

			if (UseVisualInterfaceFileListNumberOfRows)
			{
				// Set again on each request, with 10 pixels added to the row height, e.g. 340 for
				// 15 rows.
				string script = string.Format("$('#wucFileList1_TableFileList').css('height', {0});", RowsHeight + 10);
				ScriptManager.RegisterClientScriptBlock(this.Page, GetType(), "ResizePanel", script, true);
			}
		}

		private void RowDataBound(object sender, GridViewRowEventArgs e)
		{
			// Copies the designation cell's text into its title attribute so it shows as a
			// tooltip, decoding it first because the cell text is HTML-encoded.
			e.Row.Cells[(int)eColumn.Designation].Attributes.Add("title", Server.HtmlDecode(e.Row.Cells[(int)eColumn.Designation].Text));

			string filename = DataBinder.Eval(e.Row.DataItem, "Filename").ToString();
			// A row counts as custom when IsCustom is set or its filename has a company folder.
			// For example, "0007\Menu.DOCX" shows the MenuTemplateTypeCustom text with "(.docx)",
			// and "menu.docx" with IsCustom false shows the MenuTemplateTypeInternal text.
			bool isInternalType = Convert.ToBoolean(DataBinder.Eval(e.Row.DataItem, "IsCustom")) || !(filename.IndexOf("\\") < 0);

			e.Row.Cells[(int)eColumn.Type].Text = string.Format("{0} ({1})", Resource.GetString(isInternalType ? "MenuTemplateTypeCustom" : "MenuTemplateTypeInternal"), Path.GetExtension(filename).ToLower());

			string title = filename;
			int indexOfSlash = filename.IndexOf("\\");
			if (indexOfSlash >= 0)
			{
				title = filename.Substring(indexOfSlash + 1);
			}

			// The download link passes the download type as its byte value and the row ID; the
			// tooltip shows the filename without its company folder.
			e.Row.Cells[(int)eColumn.Download].Text = string.Format("<a href='{0}' target='_blank' title='{2}'><img src='{1}download.png' border='0' /></a>", CurrentSession.Path.HTTP.DownloadPage + "?type=" + ((byte)eDownloadType.MenuTemplates).ToString() + "&ID=" + Convert.ToUInt32(DataBinder.Eval(e.Row.DataItem, "ID")), CurrentSession.Style.ImagesPath, Server.HtmlEncode(title));
		}

		private bool wucFileList1_ControlCommand(wucFileList.eCommandType command, string ItemID)
		{
			switch (command)
			{
				case wucFileList.eCommandType.Select:
					// The query string tells MenuTemplateEdit which record to load: "id" for edit,
					// "cloneid" for clone, and none for insert.
					Window.Open("MenuTemplateEdit", "|MenuTemplateEditTitle", "MFiles/MenuTemplateEdit.aspx?id=" + ItemID, 580, 300);
					break;
				case wucFileList.eCommandType.Clone:
					Window.Open("MenuTemplateEdit", "|MenuTemplateCloneTitle", "MFiles/MenuTemplateEdit.aspx?cloneid=" + ItemID, 580, 300);
					break;
				case wucFileList.eCommandType.Insert:
					Window.Open("MenuTemplateEdit", "|MenuTemplateInsertTitle", "MFiles/MenuTemplateEdit.aspx", 580, 300);
					break;
				case wucFileList.eCommandType.Exit:
					Window.Close();
					break;
				case wucFileList.eCommandType.Delete:
					RemoveMenuTemplate(Convert.ToInt32(ItemID));
					break;
				default:
					wucMessagePanel1.ClearMessage();
					break;
			}
			// Returns true for every command.
			return true;
		}

		private void RemoveMenuTemplate(int ID)
		{
			try
			{
				BFDigitalArchive digitalArchive = new BFDigitalArchive(CompanyDatabase);
				int canRemoveMenus;
				bool removeOnlyDigitalArchiveLog;
				// When the delete fails, a positive canRemoveMenus is turned into the in-use
				// exception so it is reported through the same catch path. A failure that affects
				// more than the archive log shows a cannot-remove message instead.
				if (!digitalArchive.DeleteMenuTemplate(CurrentSession.Company.Number, ID, out canRemoveMenus, out removeOnlyDigitalArchiveLog))
				{
					if (canRemoveMenus > 0)
					{
						throw new Exception(EXCEPTION_MENU_TEMPLATE_IN_USE);
					}
					else if (!removeOnlyDigitalArchiveLog)
					{
						wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("MenuTemplateErrorCantRemoveMenuTemplates"), false);
					}
				}
				// Reached after a delete that did not throw, including a refused one, so the grid
				// is reloaded either way.
				wucFileList1.UpdateFileList(false);
			}
			catch (Exception ex)
			{
				bool logException = true;
				string message = Resource.GetString("MenuTemplateErrorRemoving");
				// In-use cases, from either the thrown marker or a SQL constraint failure, show a
				// specific message and are not logged; every other error is logged as fatal.
				if (ex is SqlException || ex.Message == EXCEPTION_MENU_TEMPLATE_IN_USE)
				{
					if (ex.Message == EXCEPTION_MENU_TEMPLATE_IN_USE || (ex as SqlException).Number.Equals(547)) // 547 = Constraint Failure
					{
						message = Resource.GetString("MenuTemplateErrorRemovingInUse");
						logException = false;
					}
				}

				if (logException)
				{
					LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, Request));
				}
				wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), message, false);
			}
		}
	}
}
