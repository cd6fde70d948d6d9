/*
 * Edits or inserts one digital archive record of an entity, which holds an uploaded file, a URL or
 * free remarks. OnInit reads the entity ID from the query string and loads the record, or prepares
 * a new active one, so the record is set on the first render and on every postback. On the first
 * request Page_Load validates the request, fills the type and category dropdowns, then calls
 * BindForm and UpdateFieldsVisibilityAndWindowSize. Later postbacks from the type dropdown, the
 * category dialog and the confirm button re-run the visibility logic, add a category or save
 * through ConfirmForm, which writes via CompanyDatabase and closes the window.
 */
using System;
using System.IO;
using System.Linq;
using System.Data;
using System.Data.Linq;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DorneTia;
using Web.WebUserControls;
using Web.BusinessFunctions;
using Web;

namespace Web.MFiles
{
	public partial class EntityDigitalArchiveEdit : WebUIBasePage
	{
		public override string PageOptionID { get { return "fileEntity"; } }

		#region Private Declarations
		/// <summary>
		/// Entity the record belongs to, read from the entityID query value; it stays 0 when the
		/// value is missing or not numeric, which Page_Load rejects on the first request.
		/// </summary>
		int EntityID;

		/// <summary>
		/// Starts as a new object so Insert has something to bind; in Edit mode LoadDigitalArchive
		/// replaces it with the stored row, or with null when no row matches.
		/// </summary>
		EntityDigitalArchive EntityDigitalArchive = new EntityDigitalArchive();
		#endregion
		#region InitPage
		protected override void OnInit(EventArgs e)
		{
			// Confirm clicks go to wucButton_OnCommand, the same dispatcher that
			// ibAddCategory_Click uses.
			this.wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);
			base.OnInit(e);

			int.TryParse(Request.QueryString["entityID"], out EntityID);

			// Loading here rather than in Page_Load sets the record on every request, including
			// the postback where ConfirmForm updates it.
			LoadDigitalArchive();
		}

		void LoadDigitalArchive()
		{
			// SingleOrDefault yields null for an unknown id, and Page_Load then closes the window;
			// for Insert the new object is only marked active, so the checkbox starts checked.
			if (PageOperation == ePageOperation.Edit)
				EntityDigitalArchive = CompanyDatabase.EntityDigitalArchives.Where(eda => eda.ID == PageOperationID).SingleOrDefault();
			else
				EntityDigitalArchive.IsActive = true;
		}
		#endregion
		#region Page and Fields Events
		protected void Page_Load(object sender, EventArgs e)
		{
			wucMessagePanel1.ClearMessage();

			// This check runs on postbacks too, so a record that has gone missing closes the
			// window before ConfirmForm can touch it.
			if (PageOperation == ePageOperation.Edit && EntityDigitalArchive == null)
			{
				Window.Close();
				return;
			}

			if (!IsPostBack)
			{
				//
				//Validate data:
				//
				if (EntityID <= 0)
				{
					Window.Close();
					return;
				}

				if (!CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.DigitalArchive))
				{
					Window.Close();
					return;
				}
				//
				//Initialize buttons:
				//
				wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
				// Client script shows the AJAX progress panel while the confirm postback runs.
				wucButtonConfirm.OnClick = "document.getElementById('" + DIVAjaxPanel.ClientID + "').style.display='block';";
				wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
				wucButtonCancel.OnClick = Window.GetCloseScript();
				// Users who cannot edit keep only the cancel button, relabelled Exit, and lose the
				// add-category image.
				if (!PageOptionAccess.CanEdit)
				{
					wucButtonConfirm.Visible = false;
					wucButtonCancel.Text = this.Resource.GetString("Exit");
					ibAddCategory.Visible = false;
				}
				//
				//Initialize ajax progress image:
				//
				AjaxProgress.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
				//
				//Initialize types dropdown:
				//
				ddlType.Items.Add(new ListItem(Resource.GetString("EntityDigitalArchiveTypeFile"), ((byte)eEntityDigitalArchiveType.File).ToString()));
				// Each item's value is the type's byte value as text, which BindForm,
				// UpdateFieldsVisibilityAndWindowSize and ConfirmForm turn back into the type with
				// Convert.ToByte.
				ddlType.Items.Add(new ListItem(Resource.GetString("EntityDigitalArchiveTypeURL"), ((byte)eEntityDigitalArchiveType.URL).ToString()));
				ddlType.Items.Add(new ListItem(Resource.GetString("EntityDigitalArchiveTypeRemarks"), ((byte)eEntityDigitalArchiveType.Remarks).ToString()));
				//
				//Initialize categories dropdown:
				//
				ddlCategory.Items.Add(new ListItem("", ""));
				// Lists distinct non-empty categories of active rows, plus the edited row's own
				// category even when that row is inactive, so BindForm can still select it. The
				// query spans every row, not only this entity's, and the blank item before it
				// stands for no category.
				foreach (string category in CompanyDatabase.EntityDigitalArchives.Where(c => (c.IsActive || c.ID == PageOperationID) && c.Category.Length > 0).OrderBy(c => c.Category).Select(c => c.Category).Distinct())
					ddlCategory.Items.Add(new ListItem(category, category));
				ibAddCategory.ImageUrl = string.Format("{0}addnew.png", CurrentSession.Style.ImagesPath);
				//
				//Bind data:
				//
				ddlType.Enabled = (PageOperation == ePageOperation.Insert);
				// Only Insert lets the user change the type. BindForm must run before the
				// visibility update, because both read ddlType.SelectedValue.
				BindForm();
				UpdateFieldsVisibilityAndWindowSize();
			}

			// Set on every request: the tooltip text is a resource key and the valid extensions
			// joined by a pipe, handed to ResourceTools.UpdateTooltip.
			lblNewFile.ToolTip = string.Format("EntityDigitalArchiveNewFilename|{0}", Global.GetValidExtensionsExtended(eDownloadType.EntityDigitalArchive));
			ResourceTools.UpdateTooltip(lblNewFile);

			txtURL.Attributes.Add("onchange", "CheckWebsiteProtocol(this, true);");

			OverrideFormKeyEscape(Window.GetCloseScript());
		}

		void BindForm()
		{
			//
			//Select focused control:
			//
			if (PageOperation == ePageOperation.Insert)
				ddlType.Focus();
			else
				txtDesignation.Focus();

			// The stored type is selected first so the switch below can read it back from the
			// dropdown.
			Global.SetSafeDropdownValue(ref ddlType, EntityDigitalArchive.Type);
			txtDesignation.Text = EntityDigitalArchive.Designation;
			cbIsActive.Checked = EntityDigitalArchive.IsActive;
			Global.SetSafeDropdownValue(ref ddlCategory, EntityDigitalArchive.Category);

			if (PageOperation == ePageOperation.Edit)
				switch ((eEntityDigitalArchiveType)Convert.ToByte(ddlType.SelectedValue))
				{
					case eEntityDigitalArchiveType.File:
						// Stored files sit in a folder per entity under the company's dynamic
						// content path; the link and info labels are filled only when the file
						// exists on disk, and stay empty otherwise.
						string diskPath = PathTools.GetDynamicContentDiskPath(PathTools.eContentType.EntityDigitalArchive, CurrentSession.Company.Number, new string[] { string.Format("{0}", EntityDigitalArchive.EntityID) }, EntityDigitalArchive.Filename, true);
						FileInfo fileInfo = new FileInfo(diskPath);
						if (fileInfo.Exists)
						{
							DateTime lastWriteTime = File.GetLastWriteTime(diskPath);
							hlFilename.Text = EntityDigitalArchive.Filename;
							// The download link goes through the download page by record ID rather
							// than pointing at the disk path, and the anchor reuses the same URL.
							hlFilename.NavigateUrl = string.Format("{0}?type={1}&id={2}", CurrentSession.Path.HTTP.DownloadPage, ((byte)eDownloadType.EntityDigitalArchive).ToString(), EntityDigitalArchive.ID);
							FilenameAnchor.HRef = hlFilename.NavigateUrl;
							hlFilenameImage.Src = string.Format("{0}download.png", CurrentSession.Style.ImagesPath);
							lblFileLastWriteTimeInfo.Text = string.Format("{0} {1}", lastWriteTime.ToShortDateString(), lastWriteTime.ToShortTimeString());
							// TrimStart drops the leading dot, so ".pdf" is shown as "pdf".
							lblFileExtensionInfo.Text = fileInfo.Extension.TrimStart('.');
							lblFileSizeInfo.Text = Global.GetFormatedMemorySize(Resource, fileInfo.Length, eMemorySizeUnit.Default);
						}
						break;
					case eEntityDigitalArchiveType.URL:
						txtURL.Text = EntityDigitalArchive.URL;
						break;
					case eEntityDigitalArchiveType.Remarks:
						txtRemarks.Text = EntityDigitalArchive.Remarks;
						break;
				}
		}

		void UpdateFieldsVisibilityAndWindowSize()
		{
			// Designation is required except when inserting a file, because ConfirmForm then fills
			// a blank designation from the uploaded file's name.
			rfvDesignation.Enabled = ((PageOperation == ePageOperation.Edit) || Convert.ToByte(ddlType.SelectedValue) != (byte)eEntityDigitalArchiveType.File);
			// The upload row is shown only for Insert and the current-file rows only for Edit,
			// matching what BindForm fills in.
			TRNewFile.Visible = (Convert.ToByte(ddlType.SelectedValue) == (byte)eEntityDigitalArchiveType.File && PageOperation == ePageOperation.Insert);
			TRCurrentFilename.Visible = (Convert.ToByte(ddlType.SelectedValue) == (byte)eEntityDigitalArchiveType.File && PageOperation == ePageOperation.Edit);
			TRFileLastWriteTime.Visible = (Convert.ToByte(ddlType.SelectedValue) == (byte)eEntityDigitalArchiveType.File && PageOperation == ePageOperation.Edit);
			TRFileExtension.Visible = (Convert.ToByte(ddlType.SelectedValue) == (byte)eEntityDigitalArchiveType.File && PageOperation == ePageOperation.Edit);
			TRFileSize.Visible = (Convert.ToByte(ddlType.SelectedValue) == (byte)eEntityDigitalArchiveType.File && PageOperation == ePageOperation.Edit);
			TRURL.Visible = (Convert.ToByte(ddlType.SelectedValue) == (byte)eEntityDigitalArchiveType.URL);
			TRRemarks.Visible = (Convert.ToByte(ddlType.SelectedValue) == (byte)eEntityDigitalArchiveType.Remarks);

			switch ((eEntityDigitalArchiveType)Convert.ToByte(ddlType.SelectedValue))
			{
				case eEntityDigitalArchiveType.File:
					// Editing a file needs the taller window for its three info rows; inserting a
					// file shares the small size with URL, and remarks get the tallest window.
					if (PageOperation == ePageOperation.Insert)
						Window.Resize(580, 190);
					else
						Window.Resize(580, 250);
					break;
				case eEntityDigitalArchiveType.URL:
					Window.Resize(580, 190);
					break;
				case eEntityDigitalArchiveType.Remarks:
					Window.Resize(580, 340);
					break;
			}
		}

		protected void ddlType_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateFieldsVisibilityAndWindowSize();
			this.txtDesignation.Focus();
		}

		protected void ibAddCategory_Click(object sender, ImageClickEventArgs e)
		{
			// Goes through the command dispatcher, so opening the category dialog and confirming
			// share one switch.
			wucButton_OnCommand("AddCategory", "");
		}

		/// <summary>
		/// txtCategoryToAdd is the control whose client ID the add-category dialog receives as
		/// ControlToUpdate. A case-insensitive match selects the existing item, so typing
		/// "invoices" selects "Invoices".
		/// </summary>
		protected void txtCategoryToAdd_TextChanged(object sender, EventArgs e)
		{
			foreach (ListItem category in ddlCategory.Items)
				if (category.Value.ToLower() == txtCategoryToAdd.Text.ToLower())
				{
					ddlCategory.SelectedValue = category.Value;
					break;
				}

			// This is also true when no item matched, since the selection is then unchanged; only
			// then is the text added as a new item and selected, for ConfirmForm to save.
			if (ddlCategory.SelectedValue.ToLower() != txtCategoryToAdd.Text.ToLower())
			{
				ddlCategory.Items.Add(new ListItem(txtCategoryToAdd.Text, txtCategoryToAdd.Text));
				Global.SetSafeDropdownValue(ref ddlCategory, txtCategoryToAdd.Text);
			}
		}
		#endregion
		#region wucButton Events
		void wucButton_OnCommand(string command, string argument)
		{
			switch (command)
			{
				case "AddCategory":
					Window.Open("EntityDigitalArchiveAddCategory", this.Resource.GetString("EntityDigitalArchiveAddCategoryTitle"), string.Format("{0}EntityDigitalArchiveAddCategory.aspx?ControlToUpdate={1}", CurrentSession.Path.HTTP.MFiles, Server.UrlEncode(txtCategoryToAdd.ClientID)), 460, 145, cWindow.eWindowProperties.Dialog);
					break;
				case "Confirm":
					ConfirmForm();
					break;
			}
		}

		void ConfirmForm()
		{
			try
			{
				// Insert builds a fresh record with an empty Category and Filename, which are set
				// below; its ID stays unset, so the record is queued for insert at the end.
				if (PageOperation == ePageOperation.Insert)
					EntityDigitalArchive = new EntityDigitalArchive()
					{
						EntityID = EntityID,
						IsActive = cbIsActive.Checked,
						Type = Convert.ToByte(ddlType.SelectedValue),
						Designation = txtDesignation.Text,
						Category = "",
						Filename = "",
						CreationDate = DateTime.Now,
					};

				// The upload checks apply only to new file records; in Edit the stored file is
				// never replaced.
				if (PageOperation == ePageOperation.Insert && Convert.ToByte(ddlType.SelectedValue) == (byte)eEntityDigitalArchiveType.File)
				{
					if (!fuNewFile.HasFile)
					{
						wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("EntityDigitalArchiveRequiresUploadFile"), false);
						return;
					}

					if (!Global.FileHasValidExtension(eDownloadType.EntityDigitalArchive, fuNewFile.FileName.ToLower()))
					{
						wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetFormatedString("EntityDigitalArchiveInvalidFileExtension", Global.GetValidExtensionsExtended(eDownloadType.EntityDigitalArchive)), false);
						return;
					}

					// The file name is compared case-insensitively with every archive row, not
					// only this entity's, so a name already used under another entity is refused
					// too.
					if (CompanyDatabase.EntityDigitalArchives.Where(eda => eda.Filename.ToLower() == fuNewFile.FileName.ToLower()).FirstOrDefault() != null)
					{
						wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetFormatedString("EntityDigitalArchiveFileAlreadyExists", Global.GetValidExtensionsExtended(eDownloadType.EntityDigitalArchive)), false);
						return;
					}

					// A blank designation takes the file name without its extension, cut to 100
					// characters, so "report.pdf" gives "report".
					if (string.IsNullOrEmpty(txtDesignation.Text))
					{
						string filename = Path.GetFileNameWithoutExtension(fuNewFile.FileName);
						if (filename.Length > 100)
							filename = filename.Substring(0, 100);
						txtDesignation.Text = filename;
					}

					// Designation is checked here only for file inserts; other inserts and edits
					// rely on the catch below, which maps SQL errors 2601 and 2627 to the same
					// message.
					if (CompanyDatabase.EntityDigitalArchives.Where(eda => eda.Designation.ToLower() == txtDesignation.Text.ToLower()).FirstOrDefault() != null)
					{
						wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetFormatedString("EntityDigitalArchiveUpdateErrorDesignationInUse", Global.GetValidExtensionsExtended(eDownloadType.EntityDigitalArchive)), false);
						return;
					}

					string newFilename = PathTools.GetDynamicContentDiskPath(PathTools.eContentType.EntityDigitalArchive, CurrentSession.Company.Number, new string[] { string.Format("{0}", EntityID) }, fuNewFile.FileName, true);
					// The file is written before the row is submitted; if submission then throws,
					// the catch reports the error and the written file stays on disk.
					fuNewFile.SaveAs(newFilename);
					EntityDigitalArchive.Filename = fuNewFile.FileName;
					// Only a new upload sets FileSizeInBytes here; the size is used for the space
					// update after saving.
					EntityDigitalArchive.FileSizeInBytes = fuNewFile.PostedFile.ContentLength;
				}

				EntityDigitalArchive.IsActive = cbIsActive.Checked;
				EntityDigitalArchive.Designation = txtDesignation.Text;
				// When the blank item is selected, the category is stored as an empty string.
				EntityDigitalArchive.Category = ddlCategory.SelectedValue;
				if (Convert.ToByte(ddlType.SelectedValue) == (byte)eEntityDigitalArchiveType.URL)
					EntityDigitalArchive.URL = txtURL.Text;
				if (Convert.ToByte(ddlType.SelectedValue) == (byte)eEntityDigitalArchiveType.Remarks)
					EntityDigitalArchive.Remarks = txtRemarks.Text;
				// An unsaved record has no positive ID, so only new records are queued; an edited
				// row is already tracked by the context that loaded it.
				if (EntityDigitalArchive.ID <= 0)
					CompanyDatabase.EntityDigitalArchives.InsertOnSubmit(EntityDigitalArchive);
				CompanyDatabase.SubmitChanges();

				// Runs whenever the record carries a positive size, which includes file rows
				// loaded for editing and not only fresh uploads.
				if (EntityDigitalArchive.FileSizeInBytes != null && EntityDigitalArchive.FileSizeInBytes > 0)
					new BFDigitalArchive(CompanyDatabase).UpdateEntityDigitalArchive(EntityDigitalArchive.FileSizeInBytes.Value);

				Window.ReloadParentListAndCloseCurrentWindow();
			}
			catch (Exception ex)
			{
				bool logError = true;
				string message = Resource.GetString("EntityDigitalArchiveUpdateError");
				// SQL Server errors 2601 and 2627 are duplicate-key violations; they are shown as
				// a designation in use and are not logged.
				if (ex is SqlException)
					switch (((SqlException)ex).Number)
					{
						case 2601:
						case 2627:
							message = Resource.GetString("EntityDigitalArchiveUpdateErrorDesignationInUse");
							logError = false;
							break;
					}

				if (logError)
					this.LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, Request));

				wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), message, false);
			}
		}
		#endregion
	}
}
