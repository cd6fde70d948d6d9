/*
 * Edits the printer driver of a POS printer configuration that is kept in the session, inside a
 * window. OnInit reads the configuration object from the session. On first load, Page_Load fills
 * the driver dropdown from the database and selects the stored driver. Confirm writes the chosen
 * driver ID back to the same object and session key, then closes the window.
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
	public partial class TerminalConfigurationPrinterPOSConfig : WebUIBasePage
	{
		private TerminalConfigurationEdit.cPOSPrinterConfig POSPrinterConfig;

		public override string PageOptionID { get { return "fileTerminalConfiguration"; } }

		#region Page Events

		protected override void OnInit(EventArgs e)
		{
			// The confirm handler is attached before base.OnInit, and the session object is loaded
			// on every request, so ConfirmForm has the object available on a postback.
			wucButtonConfirm.OnButtonClick += wucButton_OnCommand;
			base.OnInit(e);
			POSPrinterConfig = (TerminalConfigurationEdit.cPOSPrinterConfig)Session["TerminalConfigurationPOSPrinterConfig"];
		}

		protected void Page_Load(object sender, EventArgs e)
		{
			wucMessagePanel1.ClearMessage();

			if(!IsPostBack)
			{
				foreach(var p in from pd in CompanyDatabase.PrinterDrivers
								 select pd)
				{
					ddlPrinterDriver.Items.Add(new ListItem(p.Designation, p.ID.ToString()));
				}

				wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal);
				wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal);
				wucButtonCancel.OnClick = Window.GetCloseScript();

				BindForm();
			}

			OverrideFormKeyEscape(Window.GetCloseScript());
		}

		private void BindForm()
		{
			// Selects the stored driver ID in the dropdown, which must already be filled; this is
			// why BindForm runs after the loop.
			Global.SetSafeDropdownValue(ref ddlPrinterDriver, POSPrinterConfig.PrinterDriverID);
		}

		#endregion Page Events

		#region WebUserControls Events

		private void wucButton_OnCommand(String command, String argument)
		{
			if(command == "Confirm")
				ConfirmForm();
		}

		#endregion WebUserControls Events

		#region Private Methods

		private void ConfirmForm()
		{
			try
			{
				// Any failure here, such as a non-numeric selected value, is logged and shown in
				// the message panel, and the window stays open.
				POSPrinterConfig.PrinterDriverID = Convert.ToInt32(ddlPrinterDriver.SelectedValue);

				Session["TerminalConfigurationPOSPrinterConfig"] = POSPrinterConfig;

				Window.Close();
			}
			catch(Exception ex)
			{
				bool bLog = true;
				string sMessage = Resource.GetString("TerminalConfigurationUpdateError");
				if(bLog)
					LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, Request));
				wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), sMessage, false);
			}
		}

		#endregion Private Methods
	}
}
