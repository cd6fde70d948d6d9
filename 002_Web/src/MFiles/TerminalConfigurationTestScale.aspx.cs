/*
 * Shows a terminal's scale settings and lets the user test the scale, appending each step to a
 * text log that is displayed in a panel. The terminal configuration comes from the session and is
 * handed to cPeripheralTools, which makes the scale calls. The log is a StringBuilder kept in the
 * session between postbacks. OnInit restores it on postback, AddLog appends to it, and
 * Page_PreRender renders it as HTML and stores it back. Closing the window removes both session
 * entries.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Web.WebUserControls;
using DorneTia;

namespace Web.MFiles
{
	public partial class TerminalConfigurationTestScale : WebUIBasePage
	{
		private const string SESSION_NAME_TERMINAL_CONFIGURATION_TEST_SCALE_LOG = "TerminalConfigurationTestScaleLog";
		private TerminalConfiguration sessionTerminalConfiguration;
		private cPeripheralTools PeripheralTools;
		/// <summary>
		/// Starts empty on every request and stays empty on first load, so a log left by an earlier
		/// visit is not shown.
		/// </summary>
		private System.Text.StringBuilder sbLog = new System.Text.StringBuilder();

		#region Page Events

		protected override void OnInit(EventArgs e)
		{
			wucButtonTest.OnButtonClick += wucButton_OnCommand;
			wucButtonClose.OnButtonClick += wucButton_OnCommand;
			base.OnInit(e);

			sessionTerminalConfiguration = (TerminalConfiguration)Session["TerminalConfigurationScale"];
			// Rebuilt on each request from the session configuration and the request's IP address.
			PeripheralTools = new cPeripheralTools(CompanyDatabase, sessionTerminalConfiguration, Global.GetCurrentIPAddress(Request));

			if(IsPostBack && Session[SESSION_NAME_TERMINAL_CONFIGURATION_TEST_SCALE_LOG] != null)
				// Session variable must be assigned before calling ShowConfiguration()
				sbLog = (System.Text.StringBuilder)Session[SESSION_NAME_TERMINAL_CONFIGURATION_TEST_SCALE_LOG];
		}

		protected void Page_Load(object sender, EventArgs e)
		{
			wucMessagePanel1.ClearMessage();

			if(!IsPostBack)
			{
				wucButtonTest.InitButton("Test", "", wucButton.eType.Orange);
				wucButtonClose.InitButton("Close", "", wucButton.eType.Normal);

				HtmlImage immgPrint = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
				if(immgPrint != null)
					immgPrint.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);

				ShowConfiguration();

				// If the scale is not configured, the Test button is hidden and focus goes to
				// Close; ShowConfiguration has already logged the not-configured message.
				if(!PeripheralTools.Scale.IsConfigured())
				{
					wucButtonTest.Visible = false;
					wucButtonClose.Linkbutton.Focus();
				}
				else
					wucButtonTest.Linkbutton.Focus();
			}

			OverrideFormKeyEscape(wucButtonClose);
		}

		// This method is called after Page_Load method.
		protected void Page_PreRender(object sender, System.EventArgs e)
		{
			// Line breaks become <br /> tags so each AddLog entry shows on its own line. The whole
			// log is added again on every request, because dynamically added controls are not kept
			// across postbacks.
			panelScaleTest.Controls.Add(new System.Web.UI.LiteralControl(sbLog.ToString().Replace(Environment.NewLine, "<br />")));
			// Scroll to bottom.
			ScriptManager.RegisterStartupScript(UpdatePanel1, UpdatePanel1.GetType(), "", "var objDiv = document.getElementById('" + panelScaleTest.ClientID + "');objDiv.scrollTop = objDiv.scrollHeight;", true);

			// Session variable must be assigned in the PreRender method, not in Page_Unload.
			Session[SESSION_NAME_TERMINAL_CONFIGURATION_TEST_SCALE_LOG] = sbLog;
		}

		#endregion Page Events

		#region Private Methods

		private void AddLog(string content)
		{
			sbLog.AppendLine(content);
		}

		private void ShowConfiguration()
		{
			// With no scale configured, only one log line is written and none of the settings
			// below are read.
			if(!PeripheralTools.Scale.IsConfigured())
			{
				AddLog(Resource.GetString("TerminalConfigurationTestScaleNotConfigured"));
				return;
			}

			AddLog(Resource.GetString("TerminalConfigurationScaleConnectionType") + ": " + Resource.GetString("PeripheralConnectionType" + ((ePeripheralConnectionType)sessionTerminalConfiguration.ScaleConnectionType).ToString()));
			// A remote address is shown only for the remote connection types.
			if(sessionTerminalConfiguration.ScaleConnectionType == (int)ePeripheralConnectionType.Remote || sessionTerminalConfiguration.ScaleConnectionType == (int)ePeripheralConnectionType.RemoteTCPIP)
				AddLog(Resource.GetString("TerminalConfigurationScaleAddress") + ": " + PeripheralTools.Scale.GetRemoteAddress());
			AddLog(Resource.GetString("TerminalConfigurationScale") + ": " + PeripheralTools.Scale.GetScale().Designation);
			// Logs port name, baud rate, parity, data bits and stop bits, with parity and stop
			// bits turned into resource text through their enum names. This line is written for
			// every connection type.
			AddLog(Resource.GetString("TerminalConfigurationScaleSerialPortName") + ": " + sessionTerminalConfiguration.ScaleSerialPortName + ", " + sessionTerminalConfiguration.ScaleSerialPortBaudRate + ", " + Resource.GetString("SerialPortParity" + ((eSerialPortParity)sessionTerminalConfiguration.ScaleSerialPortParity).ToString()) + ", " + sessionTerminalConfiguration.ScaleSerialPortDataBits + ", " + Resource.GetString("SerialPortStopBits" + ((eSerialPortStopBits)sessionTerminalConfiguration.ScaleSerialPortStopBits).ToString()));
		}

		#endregion Private Methods

		#region WebUserControls Events

		private void wucButton_OnCommand(String command, String argument)
		{
			// Both session entries are removed before the window closes, so neither the log nor
			// the scale configuration outlives this window.
			if(command == "Close")
			{
				Session.Remove("TerminalConfigurationScale");
				Session.Remove(SESSION_NAME_TERMINAL_CONFIGURATION_TEST_SCALE_LOG);
				Window.Close();
			}
			else
				if(command == "Test")
				TestScale();
		}

		/// <summary>
		/// Runs one test, marked off in the log by a dashed line. For the Remote connection type,
		/// the scale address is pinged first and the test stops there if the ping fails. Other
		/// types go straight to reading the weight.
		/// </summary>
		private void TestScale()
		{
			AddLog("---");
			if(sessionTerminalConfiguration.ScaleConnectionType == (int)ePeripheralConnectionType.Remote)
			{
				if(!PeripheralTools.PingRemote(sessionTerminalConfiguration.ScaleAddress))
				{
					AddLog(Resource.GetString("TerminalConfigurationTestScalePingRemote"));
					AddLog(Resource.GetString("TerminalConfigurationTestScaleRemoteNotFound"));
					return;
				}
				else
					AddLog(Resource.GetString("TerminalConfigurationTestScalePingRemote") + Resource.GetString("TerminalConfigurationTestScalePingRemoteSuccess"));
			}

			double dWeight;
			bool bGetWeight = PeripheralTools.Scale.GetWeight(out dWeight);
			// The outcome is judged by LastException, not only by the return value. With no
			// exception, the sent and received bytes are logged, followed by either the weight or
			// a no-response message depending on bGetWeight. With an exception, only its message
			// is logged.
			if(PeripheralTools.LastException == null)
			{
				AddLog(Resource.GetFormatedString("TerminalConfigurationTestScaleSentContent", cPeripheralTools.ConvertByteArrayToSequence(PeripheralTools.Scale.GetSentContent(), true)));
				AddLog(Resource.GetFormatedString("TerminalConfigurationTestScaleResponseContent", cPeripheralTools.ConvertByteArrayToSequence(PeripheralTools.Scale.GetResponseContent(), true)));
				if(bGetWeight)
					AddLog(Resource.GetFormatedString("TerminalConfigurationTestScaleWeight", dWeight.ToString()));
				else
					AddLog(Resource.GetString("TerminalConfigurationTestScaleErrorNoResponseContent"));
			}
			else
				AddLog(Resource.GetFormatedString("TerminalConfigurationTestScaleErrorException", PeripheralTools.LastException.Message));

			// Focus returns to Test so the test can be repeated at once.
			wucButtonTest.Linkbutton.Focus();
		}

		#endregion WebUserControls Events
	}
}
