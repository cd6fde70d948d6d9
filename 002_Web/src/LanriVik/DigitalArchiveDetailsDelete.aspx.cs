/*
 * Deletes the digital archive entries of one category whose date falls in a range the user picks,
 * with progress shown in a cancellable box. OnInit reads the category (detailsType) and the
 * calling window (parentID) from the query string; these two fields are used by every later step.
 * Page_Load fills in a default range. The Confirm button only opens a Yes/No warning box, whose
 * progress script is tied to lbConfirmDelete. That link's click handler logs the request and
 * starts DigitalArchiveDelete on a new thread. DigitalArchiveDelete gets the matching rows from
 * GetRecordsToDelete and removes each one through Delete, updating the progress after every row.
 */
using System;
using System.Data.Linq;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Threading;
using System.Web.UI.WebControls;
using Web.BusinessFunctions;
using DorneTia;

namespace Web.LanriVik
{
    /// <summary>
    /// Classe para eliminar arquivo digital de uma tabela respectiva
    /// </summary>
    public partial class DigitalArchiveDetailsDelete : WebUIBasePage 
    {
		#region Fields
		/// <summary>
		/// Starts empty. OnInit replaces it with the window's parent, or with the parentID query
		/// value when one is given; the refresh and close scripts use it to target that window.
		/// </summary>
		private string parentID = "";
		/// <summary>
		/// Set from the numeric detailsType query value. It picks the view queried in
		/// GetRecordsToDelete and the category label shown in messages and the log.
		/// </summary>
		private DigitalArchiveDetails.eDetailsType detailsType;
		#endregion

		#region Properties
		public override string PageOptionID { get { return "utilsDigitalArchive"; } }
		#endregion

		#region Methods
		/// <summary>
		/// Convert.ToByte returns 0 for a missing detailsType value, so that case selects the enum
		/// member whose value is 0; non-numeric text throws instead.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			// Subscribes the Confirm button to wucButton_OnCommand, which reacts only to the
			// "Confirm" command.
			wucButtonConfirm.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);
			ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), lbConfirmDelete.ID, "ButtonYes");
			//
			base.OnInit(e);
			//
			detailsType = (DigitalArchiveDetails.eDetailsType)Convert.ToByte(Request.QueryString["detailsType"]);
			parentID = Window.ParentID;
			if (Request.QueryString["parentID"] != null) parentID = Request.QueryString["parentID"];
		}

		protected void Page_Load(object sender, EventArgs e)
		{
			// Clears the message panel on every request, postbacks included, so old messages do
			// not stay on screen.
			wucMessagePanel1.ClearMessage();
			//
			if (!IsPostBack)
			{
				// The current working date comes from the configuration, terminal and company, not
				// from the server clock.
				DateTime currentDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
				DateTime fromDate = new DateTime(2000, 1, 1);
				// The default upper bound is 31 December of the year eleven years before the
				// working year, so working year Y gives 31 December of Y−11.
				DateTime toDate = new DateTime(currentDateTime.AddYears(-11).Year, 12, 31);
				// If the working year is earlier than 2011, the end date falls before 2000-01-01,
				// so the start date is clamped to the end date and the range is never inverted.
				if (fromDate > toDate) fromDate = toDate;
				txtDigitalArchiveDeleteFromDate.Text = fromDate.ToShortDateString();
				txtDigitalArchiveDeleteToDate.Text = toDate.ToShortDateString();
				//
				wucButtonConfirm.InitButton("Confirm", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
				wucButtonCancel.InitButton("Cancel", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
				// Cancel only runs the window-closing script; it does not post back.
				wucButtonCancel.OnClick = Window.GetCloseScript();
				//
				txtDigitalArchiveDeleteFromDate.Focus();
			}
			//
			OverrideFormKeyEscape(Window.GetCloseScript());
		}

		private void wucButton_OnCommand(string command, string argument)
		{
			// The command string comes from InitButton's first argument, so only the Confirm
			// button gets here.
			if (command == "Confirm")
			{
				DateTime? deleteFromValue = ConvertToDateTime(txtDigitalArchiveDeleteFromDate.Text);
				DateTime? deleteToValue = ConvertToDateTime(txtDigitalArchiveDeleteToDate.Text);
				// When either text box does not convert to a date, no box is shown and nothing is
				// deleted.
				if (deleteFromValue != null && deleteToValue != null)
				{
					// The category label key is "UtilsDigitalArchive" followed by the enum
					// member's name; for example, Entity gives "UtilsDigitalArchiveEntity".
					string message = Resource.GetFormatedString("UtilsDigitalArchiveDeleteConfirmation", Resource.GetString(string.Format("UtilsDigitalArchive{0}", detailsType)), deleteFromValue.Value.ToShortDateString(), deleteToValue.Value.ToShortDateString());

					// Nothing is deleted here. Deleting happens only once lbConfirmDelete_Click
					// runs.
					MessageBox.Show(this, "UtilsDigitalArchiveDeleteConfirmation", "", message, "", MessageBox.eButtons.YesNo, MessageBox.eIcon.Warning,
						false, ProgressBox.GetMessageBoxProgressScript(this.Page, lbConfirmDelete.ClientID));
				}
			}
		}

		/// <summary>
		/// The warning is logged with terminal, user, category and the raw date texts before the
		/// work starts, so the request is recorded even if the deletion later fails.
		/// </summary>
		protected void lbConfirmDelete_Click(object sender, EventArgs e)
		{
			StringBuilder operationMessage = new StringBuilder();
			operationMessage.AppendFormat("{0}: {1}<br />", Resource.GetString("UtilsDigitalArchiveCategory"), Resource.GetString(string.Format("UtilsDigitalArchive{0}", detailsType)));
			operationMessage.AppendFormat("{0}: {1} {2} {3}<br />", Resource.GetString("DigitalArchiveDeleteFromDate"), txtDigitalArchiveDeleteFromDate.Text,
				Resource.GetString("DigitalArchiveDeleteToDate"), txtDigitalArchiveDeleteToDate.Text);
			LogTools.Add(LogTools.eType.Warning, Resource.GetString("MenuUtilsDigitalArchiveDeleteTitle"),
				Resource.GetFormatedString("OperationByTerminal", CurrentSession.TerminalConfiguration.Designation, CurrentSession.TerminalConfiguration.Code) + "<br />" +
				Resource.GetFormatedString("OperationByUser", CurrentSession.UserAccount.UserName, CurrentSession.UserAccount.UserLogin) + "<br /><br />" +
				operationMessage.ToString());
			//
			Global.CallMethodInANewThread(new ThreadStart(DigitalArchiveDelete));
		}

		/// <summary>
		/// Runs on its own thread and reports only through ProgressBox; every failure ends up in
		/// the catch below.
		/// </summary>
		private void DigitalArchiveDelete()
		{
			// The first state is total 1, done 0, with a cancel button, while the query runs; its
			// script does a clean refresh of the parent window.
			ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 1, 0, Resource.GetString("UtilsDigitalArchiveDeleteProgressBoxGettingFiles"), true, true, Window.GetCleanRefreshScript(parentID)).HaveCancelButton = true;
			try
			{
				// Casting a null DateTime? throws InvalidOperationException, so text that no
				// longer parses lands in the catch as an Error state.
				DateTime fromDate = (DateTime)ConvertToDateTime(txtDigitalArchiveDeleteFromDate.Text);
				DateTime toDate = (DateTime)ConvertToDateTime(txtDigitalArchiveDeleteToDate.Text);
				//
				IQueryable<DigitalArchiveRecord> digitalArchiveRecords = GetRecordsToDelete(detailsType, fromDate, toDate);
				// A null query means GetRecordsToDelete has no case for this category, for example
				// ReportTemplates, and that ends as "no records found". Count() runs as its own
				// query, and the foreach below runs the query again.
				int totalToDelete = digitalArchiveRecords != null ? digitalArchiveRecords.Count() : 0;
				if (totalToDelete > 0)
				{
					int currentDeleted = 0;
					//
					ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, totalToDelete, 0, Resource.GetString("UtilsDigitalArchiveDeleteProgressBoxDeleting"), true, true);
					foreach (DigitalArchiveRecord record in digitalArchiveRecords)
					{
						// Delete goes by the type prefix in ExtraID, not by the page's
						// detailsType.
						Delete(record);
						//
						currentDeleted++;
						//
						ProgressBox.cInfo result = ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, currentDeleted);
						// Cancel is checked only after each deletion, so the current row is always
						// finished before the loop stops; the final state reports currentDeleted
						// out of totalToDelete.
						if (result.State == ProgressBox.eStates.Canceled) break;
					}
					//
					ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Ended, totalToDelete, currentDeleted, Resource.GetString("UtilsDigitalArchiveDeleteFinished"), false, true, Window.GetRefreshScript(parentID));
				}
				else
				{
					ProgressBox.SetInfo(this.Page, ProgressBox.eStates.EndedWithWarning, 0, 0, Resource.GetString("UtilsDigitalArchiveDeleteFinishedNoRecordsFound"), false, true, Window.GetRefreshScript(parentID));
				}
			}
			catch (Exception ex)
			{
				// An exception thrown partway through stops the loop; rows already deleted stay
				// deleted, and the box shows -1/-1 with the error text.
				LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex));
				ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("UtilsDigitalArchiveDeleteError"), false, false, Window.GetRefreshScript(parentID));
			}
		}

		/// <summary>
		/// Every case keeps rows with Date &gt;= fromDate and Date &lt; toDate plus one day, so the
		/// whole end day counts even when times are stored. For example, an end date of 31 December
		/// gives an upper bound of midnight on 1 January. Categories without a case return null.
		/// </summary>
		private IQueryable<DigitalArchiveRecord> GetRecordsToDelete(DigitalArchiveDetails.eDetailsType detailsType, DateTime fromDate, DateTime toDate)
		{
			IQueryable<DigitalArchiveRecord> digitalArchiveRecords = null;
			//
			switch (detailsType)
			{
				case DigitalArchiveDetails.eDetailsType.Entity:
					var viewDigitalArchiveEntities01 = from dae in CompanyDatabase.viewDigitalArchiveEntities
													   where dae.Date >= fromDate && dae.Date < toDate.AddDays(1)
													   select new DigitalArchiveRecord() { ID = dae.ID, Type = (DigitalArchiveDetails.eDetailsType)dae.Type, ExtraID = dae.ExtraID };
					//
					digitalArchiveRecords = viewDigitalArchiveEntities01;
					break;
				case DigitalArchiveDetails.eDetailsType.Documents:
					var viewDigitalArchiveDocuments01 = from dad in CompanyDatabase.viewDigitalArchiveDocuments
														where dad.Date >= fromDate && dad.Date < toDate.AddDays(1)
														select new DigitalArchiveRecord() { ID = dad.ID, Type = (DigitalArchiveDetails.eDetailsType)dad.Type, ExtraID = dad.ExtraID };
					//
					digitalArchiveRecords = viewDigitalArchiveDocuments01;
					break;
				case DigitalArchiveDetails.eDetailsType.ElectronicDocuments:
					var viewDigitalArchiveElectronicDocuments01 = from daed in CompanyDatabase.viewDigitalArchiveElectronicDocuments
																  where daed.Date >= fromDate && daed.Date < toDate.AddDays(1)
																  select new DigitalArchiveRecord() { ID = daed.ID, Type = (DigitalArchiveDetails.eDetailsType)daed.Type, ExtraID = daed.ExtraID };
					//
					digitalArchiveRecords = viewDigitalArchiveElectronicDocuments01;
					break;
				case DigitalArchiveDetails.eDetailsType.SAFTExport:
					var viewDigitalArchiveSAFTExports01 = from dase in CompanyDatabase.viewDigitalArchiveSAFTExports
														  where dase.Date >= fromDate && dase.Date < toDate.AddDays(1)
														  select new DigitalArchiveRecord() { ID = dase.ID, Type = (DigitalArchiveDetails.eDetailsType)dase.Type, ExtraID = dase.ExtraID };
					//
					digitalArchiveRecords = viewDigitalArchiveSAFTExports01;
					break;
				case DigitalArchiveDetails.eDetailsType.InventoryExport:
					var viewDigitalArchiveInventoryExports01 = from daie in CompanyDatabase.viewDigitalArchiveInventoryExports
															   where daie.Date >= fromDate && daie.Date < toDate.AddDays(1)
															   select new DigitalArchiveRecord() { ID = daie.ID, Type = (DigitalArchiveDetails.eDetailsType)daie.Type, ExtraID = daie.ExtraID };
					//
					digitalArchiveRecords = viewDigitalArchiveInventoryExports01;
					break;
				case DigitalArchiveDetails.eDetailsType.AccountingExport:
					var viewDigitalArchiveAccountingExports01 = from daae in CompanyDatabase.viewDigitalArchiveAccountingExports
																where daae.Date >= fromDate && daae.Date < toDate.AddDays(1)
																select new DigitalArchiveRecord() { ID = daae.ID, Type = (DigitalArchiveDetails.eDetailsType)daae.Type, ExtraID = daae.ExtraID };
					//
					digitalArchiveRecords = viewDigitalArchiveAccountingExports01;
					break;
				case DigitalArchiveDetails.eDetailsType.CustomTemplates:
					var viewDigitalArchiveCustomTemplates01 = from dact in CompanyDatabase.viewDigitalArchiveCustomTemplates
															  where dact.Date >= fromDate && dact.Date < toDate.AddDays(1)
															  select new DigitalArchiveRecord() { ID = dact.ID.Value, Type = (DigitalArchiveDetails.eDetailsType)dact.Type, ExtraID = dact.ExtraID };
					//
					digitalArchiveRecords = viewDigitalArchiveCustomTemplates01;
					break;
			}
			//
			return digitalArchiveRecords;
		}

		/// <summary>
		/// ExtraID is expected as "&lt;type number&gt;_&lt;integer id&gt;"; for example, "1_42"
		/// gives the type whose value is 1 and extraID 42. Any other number of parts skips the row
		/// silently, but it is still counted as deleted. Conversion errors go up to
		/// DigitalArchiveDelete's catch.
		/// </summary>
		private void Delete(DigitalArchiveRecord record)
		{
			string[] extraIDData = record.ExtraID.Split('_');
			if (extraIDData.Length == 2)
			{
				DigitalArchiveDetails.eDetailsType detailsType = (DigitalArchiveDetails.eDetailsType)Convert.ToByte(extraIDData[0]);
				int extraID = Convert.ToInt32(extraIDData[1]);
				//
				BFDigitalArchive bfDigitalArchive = new BFDigitalArchive(CompanyDatabase);
				//
				switch (detailsType)
				{
					case DigitalArchiveDetails.eDetailsType.Entity:
						bfDigitalArchive.DeleteEntityDigitalArchive(CurrentSession.Company.Number, extraID);
						break;
					case DigitalArchiveDetails.eDetailsType.Documents:
						bfDigitalArchive.DeleteDocumentDigitalArchive(CurrentSession.Company.Number, extraID, false);
						break;
					case DigitalArchiveDetails.eDetailsType.ElectronicDocuments:
						bfDigitalArchive.DeleteElectronicDocumentDigitalArchive(extraID, false);
						break;
					case DigitalArchiveDetails.eDetailsType.SAFTExport:
						bfDigitalArchive.DeleteSAFTExport(CurrentSession.Company.Number, extraID, false);
						break;
					case DigitalArchiveDetails.eDetailsType.InventoryExport:
						bfDigitalArchive.DeleteInventoryExport(CurrentSession.Company.Number, extraID, false);
						break;
					case DigitalArchiveDetails.eDetailsType.AccountingExport:
						bfDigitalArchive.DeleteAccountingExport(extraID, false);
						break;
					// For the template types the out results are thrown away, so the loop goes on
					// whatever they report.
					case DigitalArchiveDetails.eDetailsType.ReportTemplates:
						{
							int deletedFiles;
							bool success;
							bfDigitalArchive.DeleteReportTemplate(CurrentSession.Company.Number, extraID, out deletedFiles, out success);
						}
						break;
					case DigitalArchiveDetails.eDetailsType.LabelTemplates:
						{
							int deletedFiles;
							bool success;
							bfDigitalArchive.DeleteLabelTemplate(CurrentSession.Company.Number, extraID, out deletedFiles, out success);
						}
						break;
					case DigitalArchiveDetails.eDetailsType.MenuTemplates:
						{
							int deletedFiles;
							bool success;
							bfDigitalArchive.DeleteMenuTemplate(CurrentSession.Company.Number, extraID, out deletedFiles, out success);
						}
						break;
					case DigitalArchiveDetails.eDetailsType.RequestsTemplates:
						{
							int deletedRecords;
							int deletedFiles;
							bool success;
							bfDigitalArchive.DeleteRequestTemplate(CurrentSession.Company.Number, extraID, out deletedFiles, out deletedRecords, out success);
						}
						break;
				}
			}
		}
		#endregion

		#region Aux Classes
		/// <summary>
		/// Projection target shared by all the view queries in GetRecordsToDelete. Delete reads
		/// only ExtraID.
		/// </summary>
		private class DigitalArchiveRecord
		{
			public long ID;
			public DigitalArchiveDetails.eDetailsType Type;
			public string ExtraID;
		}
		#endregion
    }
}
