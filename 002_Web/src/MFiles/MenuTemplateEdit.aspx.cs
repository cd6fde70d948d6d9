/*
 * Backs a pop-up page that inserts, edits or clones a menu template: a record with a designation,
 * active and daily/weekly usability flags, and an uploaded template file stored as bytes with its
 * size. OnInit loads the entity on every request, and Page_Load fills the form from it on the
 * first request only. On a postback, the Confirm button copies the form back into that same
 * entity, or into a fresh one when cloning. It then submits it through CompanyDatabase. Stored
 * filenames may carry a four-digit company folder before a backslash, which the form hides and
 * ConfirmForm adds back.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.Linq;
using System.Linq;
using Web.BusinessFunctions;
using DorneTia;
using Web.WebUserControls;
using static Web.WebUIBaseDefinitions;

namespace Web.MFiles
{
	public partial class MenuTemplateEdit : WebUIBasePage
	{
		/// <summary>
		/// Entity the whole page works on: a new record for Insert, the loaded row for Edit and
		/// Clone, and replaced by a new instance inside ConfirmForm when cloning.
		/// </summary>
		private MenuTemplate MenuTemplate = new MenuTemplate();

		public override string PageOptionID
		{
			get
			{
				return "fileMenuTemplate";
			}
		}

		protected override void OnInit(EventArgs e)
		{
			// The handler is attached on every request, since event subscriptions do not survive
			// between requests; without it a postback from the Confirm button would not reach
			// wucButton_OnCommand.
			wucButtonConfirm.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);
			base.OnInit(e);

			// Runs on postbacks too, so ConfirmForm changes the entity CompanyDatabase fetched in
			// this request, and SubmitChanges then updates that row.
			LoadMenuTemplate();
		}

		private void LoadMenuTemplate()
		{
			if (PageOperation == ePageOperation.Edit || PageOperation == ePageOperation.Clone)
			{
				IQueryable<MenuTemplate> query = from MenuTemplate in CompanyDatabase.MenuTemplates
												 where MenuTemplate.ID == PageOperationID
												 select MenuTemplate;
				if (query.Any())
				{
					// When no row matches the ID, the blank entity from the field initializer is
					// kept, so Confirm would insert a new record.
					MenuTemplate = query.First();
				}
			}
			else
			{
				// Insert defaults: a new template starts active and usable on both daily and
				// weekly menus.
				MenuTemplate.IsActive = true;
				MenuTemplate.UsableOnDaily = true;
				MenuTemplate.UsableOnWeekly = true;
			}
		}

		protected void Page_Load(object sender, EventArgs e)
		{
			wucTabView1.multiview = MultiView1;
			wucTabView1.AddTabs(new string[] { "|MenuTemplateTabUsableOn" });

			if (!IsPostBack)
			{
				wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
				wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
				wucButtonCancel.OnClick = Window.GetCloseScript();
				if (!PageOptionAccess.CanEdit)
				{
					wucButtonConfirm.Visible = false;
					wucButtonCancel.Text = Resource.GetString("Exit");
				}

				BindForm();
			}

			// The tooltips hold resource keys, with the extension list after a '|', and
			// ResourceTools.UpdateTooltip is given each label after its key is set; this runs on
			// every request, not just the first.
			if (Global.ApplicationWorkingModel == eApplicationWorkingModel.SaaS)
				lblType.ToolTip = "MenuTemplateTypeSaaS";
			else
				lblType.ToolTip = "MenuTemplateType";
			ResourceTools.UpdateTooltip(lblType);

			if (PageOperation == ePageOperation.Insert)
				lblNewReport.ToolTip = string.Format("MenuTemplateInsertNewReport|{0}", Global.GetValidExtensionsExtended(eDownloadType.MenuTemplates));
			else if (PageOperation == ePageOperation.Edit || PageOperation == ePageOperation.Clone)
				lblNewReport.ToolTip = string.Format("MenuTemplateEditOrCloneNewReport|{0}", Global.GetValidExtensionsExtended(eDownloadType.MenuTemplates));
			ResourceTools.UpdateTooltip(lblNewReport);
			lblFilename.ToolTip = string.Format("MenuTemplateFilename|{0}", Global.GetValidExtensionsExtended(eDownloadType.MenuTemplates));
			ResourceTools.UpdateTooltip(lblFilename);

			OverrideFormKeyEscape(Window.GetCloseScript());
		}

		private void BindForm()
		{
			txtDesignation.Focus();

			string aFilename = "";
			// Only an Edit of a non-custom template counts as internal; Insert and Clone always
			// show the upload row and allow the filename to be changed.
			bool isInternal = (PageOperation == ePageOperation.Edit) && !MenuTemplate.IsCustom;
			if (MenuTemplate.Filename.HasContent())
			{
				// Shows only the part after the last backslash, e.g. "0007\menu.docx" becomes
				// "menu.docx".
				aFilename = MenuTemplate.Filename.Substring(MenuTemplate.Filename.LastIndexOf("\\") + 1);
			}
			TRNewReport.Visible = !isInternal;
			lblTypeInfo.Text = Resource.GetString(isInternal ? "ReportTemplateTypeInternal" : "ReportTemplateTypeCustom");
			txtFilename.Text = aFilename;
			txtFilename.Enabled = !isInternal;

			txtDesignation.Text = MenuTemplate.Designation;
			cbIsActive.Checked = MenuTemplate.IsActive;
			cbUsableOnDaily.Checked = MenuTemplate.UsableOnDaily;
			cbUsableOnWeekly.Checked = MenuTemplate.UsableOnWeekly;

			if (PageOperation == ePageOperation.Clone)
			{
				SuggestUniqueDesignationAndFilename();
			}

			if (PageOperation == ePageOperation.Insert)
			{
				// On Insert the filename may be left empty, because ConfirmForm copies the
				// uploaded file's name into it.
				rfvFilename.Enabled = false;
			}
		}

		/// <summary>
		/// Bumps the counter in the designation until no template has it, then does the same for
		/// the filename with the company folder added before each lookup, since stored names
		/// include it. For company 7 and "menu.docx" the first try is "0007\menu (1).docx"; only
		/// "menu (1).docx" is shown.
		/// </summary>
		private void SuggestUniqueDesignationAndFilename()
		{
			string newDesignation = txtDesignation.Text;
			do
			{
				newDesignation = SuggestUniqueSimilarContent(newDesignation);
			} while (CompanyDatabase.MenuTemplates.Any(rt => rt.Designation == newDesignation));
			txtDesignation.Text = newDesignation;

			string newFilename = txtFilename.Text;
			do
			{
				newFilename = string.Format("{0:0000}\\{1}", CurrentSession.Company.Number, SuggestUniqueSimilarContent(newFilename.Substring(newFilename.IndexOf("\\") + 1)));
			} while (CompanyDatabase.MenuTemplates.Any(rt => rt.Filename == newFilename));
			txtFilename.Text = newFilename.Substring(newFilename.IndexOf("\\") + 1);
		}

		/// <summary>
		/// Puts a counter in parentheses before the extension, or raises the one already there.
		/// Example: "Menu (2).docx" splits into "Menu (2)" and ".docx", parses 2 and returns "Menu
		/// (3).docx". "Menu" with no dot or parenthesis becomes "Menu (1)". Text inside the
		/// parentheses that does not parse counts as 0, giving "(1)".
		/// </summary>
		private string SuggestUniqueSimilarContent(string content)
		{
			string first = content;
			string second = "";

			int lastPointIndex = content.LastIndexOf(".");
			if (lastPointIndex >= 0)
			{
				first = content.Substring(0, lastPointIndex);
				second = content.Substring(lastPointIndex);
			}

			int counter = 0;
			int lastOpenParenthesesIndex = first.LastIndexOf("(");
			if (lastOpenParenthesesIndex >= 0)
			{
				int.TryParse(first.Substring(lastOpenParenthesesIndex + 1).Replace(")", "").Trim(), out counter);
				first = content.Substring(0, lastOpenParenthesesIndex);
			}

			return string.Format("{0} ({1}){2}", first.Trim(), ++counter, second);
		}

		private void wucButton_OnCommand(string command, string argument)
		{
			if (command == "Confirm")
			{
				ConfirmForm();
			}
		}

		private void ConfirmForm()
		{
			try
			{
				// An uploaded file must have an allowed extension; a new template cannot be saved
				// without one.
				if (fuNewReport.HasFile) //Check If Valid Extension
				{
					if (!Global.FileHasValidExtension(eDownloadType.MenuTemplates, fuNewReport.FileName.ToLower()))
					{
						wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetFormatedString("MenuTemplateInvalidFileNameExtension", Global.GetValidExtensionsExtended(eDownloadType.MenuTemplates)), false);
						return;
					}
					if (string.IsNullOrEmpty(txtFilename.Text))
					{
						txtFilename.Text = fuNewReport.FileName;
					}
				}
				else if (PageOperation == ePageOperation.Insert)
				{
					wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("MenuTemplateRequiresUploadFile"), false);
					return;
				}
				// Runs even without an upload, so a typed filename must also end in an allowed
				// extension.
				if (!Global.FileHasValidExtension(eDownloadType.MenuTemplates, txtFilename.Text.ToLower()))
				{
					wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetFormatedString("MenuTemplateInvalidFileNameExtension", Global.GetValidExtensionsExtended(eDownloadType.MenuTemplates)), false);
					rfvFilename.IsValid = false;
					return;
				}
				txtFilename.Text = Global.GetSafeFilename(txtFilename.Text);

				string oldFilename = MenuTemplate.Filename;
				if (string.IsNullOrEmpty(oldFilename))
				{
					oldFilename = txtFilename.Text;
				}
				// Removes the company folder, if any, from the old stored name so both forms can
				// be compared.
				bool oldHasCompanyFolder = (oldFilename.IndexOf("\\") >= 0);
				if (oldHasCompanyFolder)
				{
					oldFilename = oldFilename.Substring(oldFilename.IndexOf("\\") + 1);
				}

				string filename = "";
				// The company folder is added whenever the old name had one, and on Insert and
				// Clone; only an Edit of a name without a folder keeps the plain name.
				if (oldHasCompanyFolder || PageOperation != ePageOperation.Edit)
				{
					filename = string.Format("{0:0000}\\{1}", CurrentSession.Company.Number, txtFilename.Text);
				}
				else
				{
					filename = txtFilename.Text;
				}

				if (PageOperation == ePageOperation.Clone)
				{
					MenuTemplate = new MenuTemplate();
				}
				MenuTemplate.Designation = txtDesignation.Text;
				MenuTemplate.IsActive = cbIsActive.Checked;
				MenuTemplate.Filename = filename;
				MenuTemplate.UsableOnDaily = cbUsableOnDaily.Checked;
				MenuTemplate.UsableOnWeekly = cbUsableOnWeekly.Checked;

				// Read after a clone's new entity is created, so a clone starts from 0 and the
				// archive log receives the full size of the copied content.
				long oldFileSizeInBytes = MenuTemplate.FileSizeInBytes.GetValueOrDefault();

				// An upload, or a clone, always turns the record into a custom template; a clone
				// copies the original's bytes unless a new file was uploaded.
				if (fuNewReport.HasFile)
				{
					MenuTemplate.FileSizeInBytes = fuNewReport.PostedFile.ContentLength;
					MenuTemplate.Content = fuNewReport.FileBytes;
					MenuTemplate.LastChangeDate = DateTime.Now;

					MenuTemplate.IsCustom = true;
				}
				else if (PageOperation == ePageOperation.Clone)
				{
					// Single throws when the original row is not found; the catch below logs the
					// error and shows the update-error message.
					MenuTemplate currentMenuTemplate = CompanyDatabase.MenuTemplates.Single(rt => rt.ID == PageOperationID);

					MenuTemplate.FileSizeInBytes = currentMenuTemplate.FileSizeInBytes;
					MenuTemplate.Content = currentMenuTemplate.Content;
					MenuTemplate.LastChangeDate = DateTime.Now;

					MenuTemplate.IsCustom = true;
				}

				if (MenuTemplate.ID <= 0)
				{
					CompanyDatabase.MenuTemplates.InsertOnSubmit(MenuTemplate);
				}
				CompanyDatabase.SubmitChanges();
				if (fuNewReport.HasFile || PageOperation == ePageOperation.Clone)
				{
					// Passes only the size change, e.g. replacing 1000 bytes with 1500 passes
					// +500.
					new BFDigitalArchive(CompanyDatabase).UpdateMenuTemplateLogDigitalArchive(MenuTemplate.FileSizeInBytes.GetValueOrDefault() - oldFileSizeInBytes);
				}

				Window.RefreshParentListAndCloseCurrentWindow(PageOperation == ePageOperation.Edit);
			}
			catch (Exception ex)
			{
				LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, Request));
				wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("MenuTemplateUpdateError"), false);
			}
		}
	}
}
