/*
 * Filters inventory export log entries by application date range, export result and, outside Cape
 * Verde, export format, then deletes each match. OnInit picks the Cape Verde page option id and
 * hides the format row. The first load fills the filter controls. The Confirm handler turns each
 * selection into either a value or a -1 "no filter" sentinel, builds one query of matching IDs and
 * hands each ID to the digital archive business object. On success the parent list is refreshed
 * and this window closes; on any exception the error is logged and shown, and the window stays
 * open.
 */
using System;

using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Web.LanriVik
{
  public partial class ExportInventoryDelete : WebUIBasePage
  {
    /// <summary>
    /// Backs PageOptionID; it starts as the general id and OnInit replaces it for Cape Verde
    /// companies.
    /// </summary>
    private string pageOptionID = "utilsExportInventoryLog";

    public override string PageOptionID
    {
      get { return this.pageOptionID; }
    }

    #region EventHandling
    protected override void OnInit (EventArgs e)
    {
      this.wucButtonConfirm.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent (this.wucButton_OnCommand);
      // The swap happens before base.OnInit, so PageOptionID already reports the Cape Verde id
      // during base initialisation. Hiding TRExportFormat pairs with the handler forcing the
      // format filter to -1 for the same country.
      if (this.CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.CapeVerde)
      {
        this.pageOptionID = "utilsExportInventoryLogCV";
        this.TRExportFormat.Visible = false;
      }      
      base.OnInit (e);
    }

    protected void Page_Load (object sender, EventArgs e)
    {
      // On a postback this runs before the button event, so an error set by the Confirm handler
      // survives its own response and is cleared on the next request.
      this.wucMessagePanel1.ClearMessage ();

      if (!this.IsPostBack)
      {
        // Both bounds default to the current working date, so confirming without edits targets
        // only that day's entries, because the handler makes the To bound inclusive.
        DateTime currentApplicationDate = Global.GetCurrentWorkingDateTime (this.generalConfiguration, this.CurrentSession.TerminalConfiguration, this.CurrentSession.Company);
        this.txtInventoryExportLogFromApplicationDate.Text = currentApplicationDate.ToShortDateString ();
        this.txtInventoryExportLogToApplicationDate.Text = currentApplicationDate.ToShortDateString ();
        
        // Add ExportResult ComboBox items
        this.ddlInventoryExportLogExportResult.Items.Add (new ListItem (Resource.GetString ("InventoryExportRemoveExportResultAll"), ""));
        // Values are the enum members' byte values as strings, parsed back in the handler; the
        // empty-valued item above means no result filter. NoContent is offered only for Cape
        // Verde.
        this.ddlInventoryExportLogExportResult.Items.Add (new ListItem (Resource.GetString ("InventoryExportResultAllOk"), ((byte) eInventoryExportResult.AllOk).ToString ()));
        this.ddlInventoryExportLogExportResult.Items.Add (new ListItem (Resource.GetString ("InventoryExportResultErrorCreatingExportDirectory"), ((byte) eInventoryExportResult.ErrorCreatingExportDirectory).ToString ()));
        this.ddlInventoryExportLogExportResult.Items.Add (new ListItem (Resource.GetString ("InventoryExportResultErrorCreatingFile"), ((byte) eInventoryExportResult.ErrorCreatingFile).ToString ()));
        this.ddlInventoryExportLogExportResult.Items.Add (new ListItem (Resource.GetString ("InventoryExportResultErrorValidatingAgainstSchema"), ((byte) eInventoryExportResult.ErrorValidatingAgainstSchema).ToString ()));
        this.ddlInventoryExportLogExportResult.Items.Add (new ListItem (Resource.GetString ("InventoryExportResultCanceledByUser"), ((byte) eInventoryExportResult.CanceledByUser).ToString ()));
        this.ddlInventoryExportLogExportResult.Items.Add (new ListItem (Resource.GetString ("InventoryExportResultException"), ((byte) eInventoryExportResult.Exception).ToString ()));
        if (this.CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.CapeVerde)
        {
          this.ddlInventoryExportLogExportResult.Items.Add (new ListItem (Resource.GetString ("InventoryExportResultNoContent"), ((byte) eInventoryExportResult.NoContent).ToString ()));
        }
        
        // Add ExportFormat ComboBox items
        this.ddlInventoryExportLogExportFormat.Items.Add (new ListItem (Resource.GetString ("InventoryExportRemoveExportFormatAll"), ""));
        this.ddlInventoryExportLogExportFormat.Items.Add (new ListItem (Resource.GetString ("InventoryExportFormatXML"), ((byte) eInventoryExportFormat.XML).ToString ()));
        this.ddlInventoryExportLogExportFormat.Items.Add (new ListItem (Resource.GetString ("InventoryExportFormatCSV"), ((byte) eInventoryExportFormat.CSV).ToString ()));

        this.wucButtonConfirm.InitButton ("Confirm", "", 0, WebUserControls.wucButton.eState.Enable);
        this.wucButtonCancel.InitButton ("Cancel", "", 0, WebUserControls.wucButton.eState.Enable);
        // Cancel runs the client-side close script instead of posting back.
        this.wucButtonCancel.OnClick = Window.GetCloseScript ();

        this.txtInventoryExportLogFromApplicationDate.Focus ();
      }

      // Set on every request, so Escape still closes the window after postbacks.
      OverrideFormKeyEscape (Window.GetCloseScript ());
    }
    #endregion
    #region Events
    private void wucButton_OnCommand (string command, string argument)
    {
      // Only the Confirm command is acted on; any other command does nothing.
      if (command == "Confirm")
      {
        try
        {
          Int32 tmpRemoveExportResult;
          // An empty value is the "all" item and becomes -1, which the query's "< 0" test treats
          // as no filter; otherwise a value string such as "3" parses to 3.
          if (!String.IsNullOrEmpty (ddlInventoryExportLogExportResult.SelectedValue))
          {
            tmpRemoveExportResult = Convert.ToInt16 (ddlInventoryExportLogExportResult.SelectedValue);
          }
          else
          {
            tmpRemoveExportResult = -1;
          }

          Int32 tmpRemoveExportFormat;
          if (!String.IsNullOrEmpty (ddlInventoryExportLogExportFormat.SelectedValue))
          {
            tmpRemoveExportFormat = Convert.ToInt16 (ddlInventoryExportLogExportFormat.SelectedValue);
          }
          else
          {
            tmpRemoveExportFormat = -1;
          }

          // The format row is hidden for Cape Verde, so whatever the dropdown holds is ignored and
          // no format filter applies.
          if (this.CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.CapeVerde)
          {
            tmpRemoveExportFormat = -1;
          }

          // An empty From or To box becomes MinValue or MaxValue, which the query reads as an open
          // bound. Text is parsed with the current culture, the same one ToShortDateString used to
          // fill the boxes. Unparsable text throws and lands in the catch below.
          DateTime dtFrom = String.IsNullOrEmpty (txtInventoryExportLogFromApplicationDate.Text) ? DateTime.MinValue : Convert.ToDateTime (txtInventoryExportLogFromApplicationDate.Text);
          DateTime dtTo = String.IsNullOrEmpty (txtInventoryExportLogToApplicationDate.Text) ? DateTime.MaxValue : Convert.ToDateTime (txtInventoryExportLogToApplicationDate.Text);
          // The To day is made inclusive by comparing against the following midnight: a To of day
          // D keeps entries up to just before D+1 at 00:00. MaxValue is kept as is, because
          // AddDays(1) on it would throw.
          DateTime dtToNextDay = dtTo == DateTime.MaxValue ? DateTime.MaxValue : dtTo.AddDays (1);

          // The query is deferred and yields only IDs; it runs when the foreach enumerates it.
          // Each sentinel test makes its condition true for every row when that filter is unset.
          IQueryable<int> remove = CompanyDatabase.InventoryExportLogs
            .Where (el => (dtFrom == DateTime.MinValue || el.ApplicationDate >= dtFrom)
                       && (dtTo == DateTime.MaxValue || el.ApplicationDate < dtToNextDay)
                       && (tmpRemoveExportResult < 0 || el.ExportResult == tmpRemoveExportResult)
                       && (tmpRemoveExportFormat < 0 || el.ExportFormat == tmpRemoveExportFormat))
             .Select (el => el.ID);

          BusinessFunctions.BFDigitalArchive dao = new BusinessFunctions.BFDigitalArchive (this.CompanyDatabase);
          // Each matching ID is deleted through its own call, scoped to the current company
          // number. This handler does not restore entries already deleted when a later call
          // throws.
          foreach (int id in remove)
          {
            dao.DeleteInventoryExport (this.CurrentSession.Company.Number, id, true);
          }

          // This is reached only after every delete has returned. The parent list then reloads and
          // this window closes.
          Window.RefreshParentListAndCloseCurrentWindow (false);
        }
        catch (Exception exc)
        {
          // A failure in parsing, querying or deleting is logged as a fatal error with request
          // details. The window then stays open and shows a generic removal message.
          this.LogTools.Add (LogTools.eType.FatalError, exc.Message, Global.GetFormatedException (exc, Request));
          this.wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("InventoryExportLogErrorRemoving"), false);
        }
      }
    }
    #endregion
  }
}
