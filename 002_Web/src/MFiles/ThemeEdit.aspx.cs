/*
 * Edits, clones or inserts a theme, whose only field is its designation. OnInit loads the theme
 * named by the page operation ID. On first load, Page_Load fills the form and hides Confirm for
 * users without edit rights. Confirm saves the designation and closes the window, refreshing the
 * parent list.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Web.WebUserControls;
using DorneTia;

namespace Web.MFiles
{
	public partial class ThemeEdit : WebUIBasePage
	{
		/// <summary>
		/// Stays a new, unsaved theme when no ID is given or no row matches, which makes Confirm
		/// insert it.
		/// </summary>
		private Theme theme = new Theme();

		public override string PageOptionID { get { return "fileTheme"; } }

		#region Page Events

		protected override void OnInit(EventArgs e)
		{
			wucButtonConfirm.OnButtonClick += wucButton_OnCommand;
			// LoadTheme runs on every request, so the confirm handler has the stored theme to
			// update on a postback.
			base.OnInit(e);
			LoadTheme();
		}

		protected void Page_Load(object sender, EventArgs e)
		{
			if(!IsPostBack)
			{
				wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal);
				wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal);
				wucButtonCancel.OnClick = Window.GetCloseScript();

				if(!PageOptionAccess.CanEdit)
				{
					wucButtonConfirm.Visible = false;
					wucButtonCancel.Text = Resource.GetString("Exit");
				}

				BindForm();
			}

			OverrideFormKeyEscape(Window.GetCloseScript());
		}

		private void LoadTheme()
		{
			if(PageOperationID.HasValue)
			{
				var themes = from t in CompanyDatabase.Themes where t.ID == PageOperationID select t;
				if(themes.Any())
					theme = themes.First();
			}
		}

		private void BindForm()
		{
			txtDesignation.Focus();

			txtDesignation.Text = theme.Designation;
		}

		#endregion Page Events

		#region wucButton Events

		private void wucButton_OnCommand(String command, String argument)
		{
			if(command == "Confirm")
			{
				try
				{
					// A clone starts from a new Theme, so it is inserted as a separate row and the
					// source row is not changed.
					if(PageOperation == WebUIBaseDefinitions.ePageOperation.Clone)
						theme = new Theme();

					theme.Designation = txtDesignation.Text;

					// Only a theme whose ID is zero or negative is queued for insert; a loaded
					// theme is already tracked by the data context and is saved by SubmitChanges.
					if(theme.ID <= 0)
						CompanyDatabase.Themes.InsertOnSubmit(theme);
					CompanyDatabase.SubmitChanges();

					Window.RefreshParentListAndCloseCurrentWindow((PageOperation == WebUIBaseDefinitions.ePageOperation.Edit));
				}
				catch(Exception ex)
				{
					bool bLog = true;
					string sMessage = Resource.GetString("ThemeUpdateError");
					if(ex is System.Data.SqlClient.SqlException)
					{
						int siException = ((System.Data.SqlClient.SqlException)ex).Number;
						// SQL error numbers 2627 and 2601 are shown as a designation already in
						// use and are not logged.
						if(siException == 2627 || siException == 2601)
						{
							sMessage = Resource.GetString("ThemeUpdateErrorDesignationInUse");
							bLog = false;
						}
					}
					if(bLog)
						LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, Request));
					wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), sMessage, false);
				}
			}
		}

		#endregion wucButton Events
	}
}
