using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using DorneTia;
using Web.WebUserControls;
using System.ServiceModel.Channels;
using Web.BusinessFunctions;

namespace Web.MTransactions
{
	public partial class EntityCurrentAccountRelatedDocuments : WebUIBasePage
	{
		private BFDocument bfDoc;
		/// <summary>
		/// Set by the Close command so PreRender skips redrawing a panel that is being hidden.
		/// </summary>
		private bool closing;

		protected override void OnInit(EventArgs e)
		{
			wucButtonClose.OnButtonClick += wucButton_OnCommand;

			base.OnInit(e);

			bfDoc = new BFDocument(CompanyDatabase, generalConfiguration);
			AddCSS(CurrentSession.Style.FileList);
		}

		protected void Page_Load(object sender, EventArgs e)
		{
			if (!IsPostBack)
			{
				wucButtonClose.InitButton("Close", "", 0, wucButton.eState.Enable);
				wucButtonClose.Linkbutton.Focus();
			}
			OverrideFormKeyEscape(Window.GetCloseScript());
		}
		/// <summary>
		/// Drawn in PreRender so it runs after button events have set the closing flag.
		/// </summary>
		protected void Page_PreRender(object sender, EventArgs e)
		{
			if (!closing)
			{
				DrawRelatedDocuments();
			}
		}

		private void wucButton_OnCommand(string command, string argument)
		{
			switch (command)
			{
				case "Close":
					{
						// The parent page's HideRelatedDocuments function is called to hide this
						// panel.
						ClientScript.RegisterClientScriptBlock(GetType(), "HideWindow", "parent.HideRelatedDocuments();", true);
						closing = true;
						break;
					}
			}
		}
	}
}
