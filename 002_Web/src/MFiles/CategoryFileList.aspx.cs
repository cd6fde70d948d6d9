/*
 * Lists categories from the company database in a paged file list, opens the category edit window
 * for select, clone and insert, and deletes categories together with their service zone article
 * links. OnInit decides whether the terminal's configured row count should override the list's
 * page size, and Page_Load then uses that flag to size the list and its client-side table. On a
 * first load with no categories at all, a Yes/No box offers an import. Its Yes action runs the
 * progress script built for lbImportFromFamilies, whose click passes ImportCategoriesFromFamilies
 * to Global.CallMethodInANewThread, and the import reports back through ProgressBox.SetInfo.
 */
using System;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using DorneTia;
using Unit = System.Web.UI.WebControls.Unit;
using WebUIBaseDefinitions = Web.WebUIBaseDefinitions;
using MessageBox = Web.MessageBox;
using WebUserControls = Web.WebUserControls;
using cListField = Web.WebUserControls.cListField;

namespace Web.MFiles
{
	public partial class CategoryFileList : WebUIBasePage
	{
		private const int ListLineHeight = 22;
		private const int WindowWidth = 531;
		private const int WindowHeight = 190;
		/// <summary>
		/// These fields are recomputed in OnInit on every request, because page fields do not
		/// survive between requests, and Page_Load reads them afterwards.
		/// </summary>
		private int RowsHeight;
		private int FileListPageSize;
		private bool UseVisualInterfaceFileListNumberOfRows;

		public override string PageOptionID
		{
			get { return "fileCategories"; }
		}

		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);

			wucFileList1.OnCommand += wucFileList1_ControlCommand;

			UseVisualInterfaceFileListNumberOfRows = false;
			// The override applies only when a visual interface exists, its row count is not zero,
			// and that count differs from the list's own page size. For example, 15 rows give
			// RowsHeight 15 * 22 = 330, so the first load resizes the window to 531 by 190 + 330 =
			// 520.
			if ((CurrentSession.TerminalConfiguration.VisualInterface != null) && (CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != 0) && (CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != wucFileList1.iPageSize))
			{
				UseVisualInterfaceFileListNumberOfRows = true;
				RowsHeight = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows * ListLineHeight;
				if (!IsPostBack)
					Window.Resize(WindowWidth, WindowHeight + RowsHeight, true);
			}

			ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), lbImportFromFamilies.ID, "ButtonYes");
		}

		protected void Page_Load(object sender, EventArgs e)
		{
			wucMessagePanel1.ClearMessage();

			if (!IsPostBack)
			{
				// Delete converts ItemID with Convert.ToInt32, so this key field must stay an
				// integer.
				wucFileList1.AddField(new cListField { DataField = "ID", Visible = false, FieldType = typeof(int) });
				wucFileList1.AddField("Code", Resource.GetString("CategoryCode"), true, new Unit(70, UnitType.Pixel), HorizontalAlign.Center, "", "", true, typeof(int), true);
				wucFileList1.AddField("Designation", Resource.GetString("CategoryDesignation"), true, Unit.Empty, HorizontalAlign.Left, "", "", true, typeof(string), true);
				wucFileList1.SetExtraFilter(Resource.GetString("FileListOnlyActiveCategories"), "FileListOnlyActiveCategories", "IsActive=true", true);

				FileListPageSize = wucFileList1.iPageSize;
				if (UseVisualInterfaceFileListNumberOfRows)
				{
					FileListPageSize = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows;
				}

				wucFileList1.InitList("Categories", "Designation", "ID",
					PageOptionAccess.CanInsert, PageOptionAccess.CanDelete, true, null, FileListPageSize, new Unit(100, UnitType.Percentage),
					PageOptionAccess.CanInsert, true);

				// The offer appears only when the Categories table has no rows at all, active or
				// not, and only on the first load.
				if (!CompanyDatabase.Categories.Any())
				{
					MessageBox.Show(this, "CategoriesAskIfShouldImportFromFamilies", "|MessageTitleAttention", Resource.GetString("CategoriesAskIfShouldImportFromFamilies"),
						"", MessageBox.eButtons.YesNo, MessageBox.eIcon.Question, false,
						new System.Collections.Generic.List<MessageBox.cResponseAction>()
						{
							new MessageBox.cResponseAction(MessageBox.eButton.Yes, ProgressBox.GetMessageBoxProgressScript(Page, lbImportFromFamilies.ClientID))
						});
				}

			}

			// This runs on postbacks too, because a registered script block is not kept from one
			// request to the next. The table is made 10 pixels taller than the rows, for example
			// 340 for 15 rows.
			if (UseVisualInterfaceFileListNumberOfRows)
			{
				string script = String.Format("$('#wucFileList1_TableFileList').css('height', {0});", RowsHeight + 10);
				ScriptManager.RegisterClientScriptBlock(Page, GetType(), "ResizePanel", script, true);
			}
		}

		protected void lbImportFromFamilies_Click(object sender, EventArgs e)
		{
			Global.CallMethodInANewThread(ImportCategoriesFromFamilies);
		}

		/// <summary>
		/// Copies every active family into a new category with its code, designation and POS button
		/// colours, and links active articles to the new category in every active service zone.
		/// Changes are submitted family by family. An exception ends the loop with the families
		/// already submitted still saved, and the progress box is set to the Error state.
		/// </summary>
		private void ImportCategoriesFromFamilies()
		{
			try
			{
				// The query is not materialised, so Count and the foreach each run it against the
				// database.
				var totalFamilies = CompanyDatabase.Families.Where(f => f.IsActive);
				var count = totalFamilies.Count();
				ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, count, 0, Resource.GetString("CategoriesImportFromFamiliesProcessing"), false, false);
				var progress = 0;
				foreach (var family in totalFamilies)
				{
					var category = new Category
								  {
									  Code = family.FamilyCode,
									  IsActive = family.IsActive,
									  Designation = family.Designation,
									  ButtonTextColor = family.POSButtonTextColor,
									  ButtonBackgroundColor = family.POSButtonBackgroundColor,
									  LastChangeDate = DateTime.Now
								  };
					CompanyDatabase.Categories.InsertOnSubmit(category);
					// The category is submitted at once so that category.ID holds the generated
					// key before subcategories and zone links use it.
					CompanyDatabase.SubmitChanges();

					if (CurrentSession.TerminalConfiguration.ServiceZone.POSUseSubFamiliesOrSubCategories)
					{
						foreach (SubFamily subfamily in CompanyDatabase.SubFamilies.Where(f => f.FamilyID == family.ID))
						{
							var subCategory = new SubCategory
												  {
													  Code = subfamily.Code,
													  Designation = subfamily.Designation,
													  CategoryID = category.ID
												  };
							CompanyDatabase.SubCategories.InsertOnSubmit(subCategory);
							// This is submitted before the links are built so that subCategory.ID
							// is filled in.
							CompanyDatabase.SubmitChanges();

							// Each active article of the subfamily gets two POS rows per active
							// zone: one with only the category, and one with the category and the
							// subcategory. For example, 3 articles in 2 zones add 12 rows.
							var subFamilyArticles = from a in CompanyDatabase.Articles where a.IsActive && a.FamilyID == family.ID && a.SubFamilyID == subfamily.ID select a.ID;
							foreach (int articleID in subFamilyArticles)
							{
								var serviceZones = from sz in CompanyDatabase.ServiceZones where sz.IsActive select sz.ID;
								foreach (int serviceZoneID in serviceZones)
								{
									CompanyDatabase.ServiceZoneArticles.InsertOnSubmit(new ServiceZoneArticle
																					   {
																						   ServiceZoneID = serviceZoneID,
																						   ArticleID = articleID,
																						   CategoryID = category.ID,
																						   Type = (byte)ServiceZoneArticle.eTypes.POS
																					   });
									CompanyDatabase.ServiceZoneArticles.InsertOnSubmit(new ServiceZoneArticle
																					   {
																						   ServiceZoneID = serviceZoneID,
																						   ArticleID = articleID,
																						   CategoryID = category.ID,
																						   SubCategoryID = subCategory.ID,
																						   Type = (byte)ServiceZoneArticle.eTypes.POS
																					   });
								}
							}
							CompanyDatabase.SubmitChanges();
						}
					}

					// Articles without a subfamily get a single category-only POS row per active
					// zone. Articles with a subfamily get rows only in the branch above, so they
					// get none when subfamilies are not in use.
					var familyArticles = from a in CompanyDatabase.Articles where a.IsActive && a.FamilyID == family.ID && a.SubFamilyID == null select a.ID;
					foreach (int articleID in familyArticles)
					{
						var serviceZones = from sz in CompanyDatabase.ServiceZones where sz.IsActive select sz.ID;
						foreach (int serviceZoneID in serviceZones)
						{
							CompanyDatabase.ServiceZoneArticles.InsertOnSubmit(new ServiceZoneArticle
																			   {
																				   ServiceZoneID = serviceZoneID,
																				   ArticleID = articleID,
																				   CategoryID = category.ID,
																				   Type = (byte)ServiceZoneArticle.eTypes.POS
																			   });
						}
					}
					CompanyDatabase.SubmitChanges();

					++progress;
					ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, progress);
				}
				// On completion, current and total are both count.
				ProgressBox.SetInfo(Page, ProgressBox.eStates.Ended, count, count, Resource.GetString("CategoriesImportFromFamiliesFinished"), false, false, "RefreshList();");
			}
			catch (Exception exc)
			{
				LogTools.Add(LogTools.eType.FatalError, exc.Message, Global.GetFormatedException(exc));
				// Failures are logged as fatal and reported with -1 for both counts, and
				// RefreshList() is still passed so that categories saved before the failure can
				// appear.
				ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("CategoriesImportFromFamiliesProcessingError"), false, false, "RefreshList();");
			}
		}

		/// <summary>
		///Atende os comandos da lista de ficheiros
		/// </summary>
		private bool wucFileList1_ControlCommand(WebUserControls.wucFileList.eCommandType command, string ItemID)
		{
			// Returns true whatever the command. Select and Clone pass ItemID to CategoryEdit.aspx
			// as id or cloneid, Insert passes neither, and any unlisted command only clears the
			// message panel.
			switch (command)
			{
				case WebUserControls.wucFileList.eCommandType.Select:
					Window.Open("CategoryEdit", "|CategoryEditTitle", "MFiles/CategoryEdit.aspx?id=" + ItemID, 500, 220);
					break;
				case WebUserControls.wucFileList.eCommandType.Clone:
					Window.Open("CategoryEdit", "|CategoryCloneTitle", "MFiles/CategoryEdit.aspx?cloneid=" + ItemID, 500, 220);
					break;
				case WebUserControls.wucFileList.eCommandType.Insert:
					Window.Open("CategoryEdit", "|CategoryInsertTitle", "MFiles/CategoryEdit.aspx", 500, 220);
					break;
				case WebUserControls.wucFileList.eCommandType.Delete:
					RemoveCategory(Convert.ToInt32(ItemID));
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

		/// <summary>
		/// Deletes the category and every ServiceZoneArticle row that points to it in one
		/// transaction; an ID with no matching category does nothing. SQL error 547 is shown as the
		/// category being in use and is not logged, while any other exception is logged as fatal.
		/// In both cases a message is shown and the list is not refreshed.
		/// </summary>
		private void RemoveCategory(int ID)
		{
			try
			{
				var categories = CompanyDatabase.Categories.Where(category => category.ID == ID);
				if (categories.Any())
				{
					var categoryArticles = CompanyDatabase.ServiceZoneArticles.Where(sza => sza.CategoryID == ID);
					// Zone links that point to the category are deleted first, in the same
					// transaction, so they do not block deleting the category.
					DatabaseTools.SubmitInOneTransaction(CompanyDatabase, () =>
					{
						CompanyDatabase.ServiceZoneArticles.DeleteAllOnSubmit(categoryArticles);
						CompanyDatabase.SubmitChanges();

						CompanyDatabase.Categories.DeleteOnSubmit(categories.First());
						CompanyDatabase.SubmitChanges();
					});
					// The list is refreshed only after the transaction has succeeded.
					wucFileList1.UpdateFileList(false);
				}
			}
			catch (Exception ex)
			{
				bool log = true;
				string message = Resource.GetString("CategoryErrorRemoving");
				if (ex is System.Data.SqlClient.SqlException)
				{
					if (((System.Data.SqlClient.SqlException)ex).Number.Equals(547))
					{		// referential integrity constraint violation
						message = Resource.GetString("CategoryErrorRemovingInUse");
						log = false;
					}
				}

				if (log)
					LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, Request));
				wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), message, false);
			}
		}
	}
}
