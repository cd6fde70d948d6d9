/*
 * Lists the subcategories of one parent category from the session collection that CategoryEdit
 * keeps under SESSION_NAME_SUBCATEGORIES, and opens CategorySubCategoryEdit for select, clone and
 * insert. Deleting works on the session collection only and then refreshes the list, so nothing
 * reaches the database here. The list reads its rows through SubCategoriesListValues, which
 * reloads the collection from session on each access. It shows only rows that are not deleted and
 * whose ParentUniqueID matches the query string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using WebUserControls = Web.WebUserControls;

namespace Web.MFiles
{
	public partial class CategorySubCategoryFileList : WebUIBasePage
	{
		/// <summary>
		/// Row sizing works as in the category list but with a 500 pixel wide window. For example,
		/// 10 configured rows give RowsHeight 220 and a first-load window height of 190 + 220 =
		/// 410.
		/// </summary>
		private const int ListLineHeight = 22;
		private const int WindowWidth = 500;
		private const int WindowHeight = 190;
		private int RowsHeight;
		private int FileListPageSize;
		private bool UseVisualInterfaceFileListNumberOfRows;
        int ParentUniqueID;

		public override string PageOptionID
		{
            get { return "fileCategories"; }
		}


		public CategoryEdit.cSubCategories SubCategories = new CategoryEdit.cSubCategories();
		/// <summary>
		/// Reloading on each read lets the list pick up subcategories that the edit window wrote
		/// back to session.
		/// </summary>
		public Dictionary<int, CategoryEdit.cSubCategory>.ValueCollection SubCategoriesListValues
		{
			get
			{
				LoadSubCategories();
				return SubCategories.GetAll();
			}
		}

		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);

			wucFileList1.OnCommand += wucFileList1_ControlCommand;
			// Convert.ToInt32 turns a missing parentUniqueID into 0.
			ParentUniqueID = Convert.ToInt32(Request.QueryString["parentUniqueID"]);

			LoadSubCategories();

			UseVisualInterfaceFileListNumberOfRows = false;
			if ((CurrentSession.TerminalConfiguration.VisualInterface != null) && (CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != 0) && (CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != wucFileList1.iPageSize))
			{
				UseVisualInterfaceFileListNumberOfRows = true;
				RowsHeight = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows * ListLineHeight;
				if (!IsPostBack)
					Window.Resize(WindowWidth, WindowHeight + RowsHeight, true);
			}
		}
		private void LoadSubCategories()
		{
			// With no session entry, the field keeps its previous value, which at first is an
			// empty collection.
			if (Session[CategoryEdit.SESSION_NAME_SUBCATEGORIES] != null)
			{
				SubCategories = (CategoryEdit.cSubCategories)Session[CategoryEdit.SESSION_NAME_SUBCATEGORIES];
			}
		}

		protected void Page_Load(object sender, EventArgs e)
		{
			wucMessagePanel1.ClearMessage();

			if (!IsPostBack)
			{
				wucFileList1.AddField(new WebUserControls.cListField { DataField = "UniqueID", Visible = false, FieldType = typeof(int) });
				wucFileList1.AddField("Code", Resource.GetString("SubCategoryCode"), true, new Unit(70, UnitType.Pixel), HorizontalAlign.Right, "", "", true, typeof(int), true);
				wucFileList1.AddField("Designation", Resource.GetString("SubCategoryDesignation"), true, Unit.Empty, HorizontalAlign.Left, "", "", true, typeof(string), true);

				// At runtime ASP.NET generates the page type from this class, so BaseType names
				// this class, the one that declares SubCategoriesListValues.
				wucFileList1.strContextTypeName = GetType().BaseType.FullName;

				FileListPageSize = wucFileList1.iPageSize;
				if (UseVisualInterfaceFileListNumberOfRows)
				{
					FileListPageSize = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows;
				}

				// The filter keeps only rows not marked Deleted under the current parent, and all
				// three access arguments come from CanEdit.
				wucFileList1.InitList("SubCategoriesListValues", "Designation", "UniqueID",
					PageOptionAccess.CanEdit, PageOptionAccess.CanEdit, true, null, FileListPageSize, new Unit(100, UnitType.Percentage),
					PageOptionAccess.CanEdit, true, string.Format(@"!Deleted && ParentUniqueID=={0}", ParentUniqueID));
			}

			if (UseVisualInterfaceFileListNumberOfRows)
			{
				string script = String.Format("$('#wucFileList1_TableFileList').css('height', {0});", RowsHeight + 10);
				ScriptManager.RegisterClientScriptBlock(Page, GetType(), "ResizePanel", script, true);
			}
		}

		private bool wucFileList1_ControlCommand(WebUserControls.wucFileList.eCommandType command, string ItemID)
		{
			switch (command)
			{
				case WebUserControls.wucFileList.eCommandType.Select:
					// CategoryDesignation is decoded for the window title but passed on to the
					// child URL as received, together with ParentUniqueID.
					Window.Open("CategorySubCategoryEdit", Resource.GetFormatedString("CategorySubCategoryEditTitle", Server.UrlDecode(Request.QueryString["CategoryDesignation"])),
						string.Format(@"{0}CategorySubCategoryEdit.aspx?id={1}&CategoryDesignation={2}&ParentUniqueID={3}", CurrentSession.Path.HTTP.MFiles, ItemID, Request.QueryString["CategoryDesignation"], ParentUniqueID), 360, 165);
					break;
				case WebUserControls.wucFileList.eCommandType.Clone:
					Window.Open("CategorySubCategoryEdit", Resource.GetFormatedString("CategorySubCategoryCloneTitle", Server.UrlDecode(Request.QueryString["CategoryDesignation"])),
						string.Format(@"{0}CategorySubCategoryEdit.aspx?cloneid={1}&CategoryDesignation={2}&ParentUniqueID={3}", CurrentSession.Path.HTTP.MFiles, ItemID, Request.QueryString["CategoryDesignation"], ParentUniqueID), 360, 165);
					break;
				case WebUserControls.wucFileList.eCommandType.Insert:
					Window.Open("CategorySubCategoryEdit", Resource.GetFormatedString("CategorySubCategoryInsertTitle", Server.UrlDecode(Request.QueryString["CategoryDesignation"])),
						string.Format(@"{0}CategorySubCategoryEdit.aspx?CategoryDesignation={1}&ParentUniqueID={2}", CurrentSession.Path.HTTP.MFiles, Request.QueryString["CategoryDesignation"], ParentUniqueID), 360, 165);
					break;
				case WebUserControls.wucFileList.eCommandType.Delete:
					// DeleteFromID changes only the session collection, and the refresh then
					// rereads it through SubCategoriesListValues.
					SubCategories.DeleteFromID(Convert.ToInt32(ItemID));
					wucFileList1.UpdateFileList(false);
					break;
				case WebUserControls.wucFileList.eCommandType.Exit:
					Window.Close();
					break;
				default:
					wucMessagePanel1.ClearMessage();
					break;
			}
			return true;
		}

	}
}
