/*
 * Edits one fire reason record, creating, changing or cloning it, on a page whose mode comes from
 * PageOperation and PageOperationID. OnInit loads the record into the FireReason field on every
 * request, so Page_Load (which fills the form only on first load) and the button handler both use
 * the same loaded row. On Confirm, ConfirmForm checks that the designation is unique and saves the
 * reason. It then applies any preparation centre selection held in session, keyed by service zone,
 * or, when cloning without one, copies the source's centre links.
 */
using System;
using System.Data;
using System.Data.Linq;
using System.Linq;
using System.Collections.Generic;

using Web.WebUserControls;

namespace Web.MFiles
{
    public partial class FireReasonEdit : WebUIBasePage
    {
        /// <summary>
        /// Starts as a fresh instance for inserts; LoadFireReason replaces it with the stored row
        /// when an ID is given, and ConfirmForm replaces it again in Clone mode.
        /// </summary>
        private DorneTia.FireReason FireReason = new DorneTia.FireReason();

        public override string PageOptionID
        {
            get
            {
                return "fileFireReasons";
            }
        }

        protected override void OnInit(EventArgs e)
        {
            wucButtonConfirm.OnButtonClick += wucButton_OnCommand;
            wucButtonPreparationCenters.OnButtonClick += wucButton_OnCommand;
            base.OnInit(e);

            // Runs before Page_Load and before postback handlers, so ConfirmForm works on a row
            // the data context already tracks.
            LoadFireReason();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Drops any selection left in session from an earlier edit, so ConfirmForm only
                // applies centres chosen in this window.
                Session.Remove(PreparationCenterSelection.SESSION_NAME_PREPARATION_CENTERS_SELECTION);

                wucButtonPreparationCenters.InitButton("PreparationCenters", "", wucButton.eType.Orange, wucButton.eState.Enable);
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                // Cancel closes the window on the client, with no postback and no save.
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // Without edit rights the page is read-only: Confirm is hidden and Cancel is
                // relabelled as Exit.
                if (!PageOptionAccess.CanEdit)
                {
                    wucButtonConfirm.Visible = false;
                    wucButtonCancel.Text = Resource.GetString("Exit");
                }

                BindForm();
            }

            // Registered on every request so Escape keeps closing the window after postbacks too.
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        /// <summary>
        /// Carrega o FireReason
        /// </summary>
        private void LoadFireReason()
        {
            // With no ID this is an insert and the new reason defaults to active. If an ID matches
            // no row, the fresh instance is kept and IsActive is not set here.
            if (PageOperationID != null)
            {
                IQueryable<DorneTia.FireReason> query;

                query = from t in CompanyDatabase.FireReasons where t.ID == PageOperationID select t;

                if (query.Any())
                {
                    FireReason = query.First();
                }
            }
            else
            {
                FireReason.IsActive = true;
            }
        }

        /// <summary>
        /// Coloca as informações nos campos do form.
        /// </summary>
        private void BindForm()
        {
            txtDesignation.Focus();

            cbIsActive.Checked = FireReason.IsActive;
            txtDesignation.Text = FireReason.Designation;
        }

        #region Form
        private void wucButton_OnCommand(string command, string argument)
        {
            switch (command)
            {
                case "PreparationCenters":
                    // Sends the ID (0 when there is none) and the current, possibly unsaved,
                    // designation URL-encoded, plus the page's operation parameters.
                    Window.Open("FireReasonServiceZones", Resource.GetString("FireReasonPreparationCentersServiceZones"),
                        string.Format("{0}ServiceZoneSelection.aspx?editType={1}&fireReasonID={2}&fireReasonDesignation={3}{4}", CurrentSession.Path.HTTP.MFiles, (byte)ServiceZoneSelection.eEditType.FireReasons, PageOperationID.GetValueOrDefault(), Server.UrlEncode(txtDesignation.Text), GetPageOperationURLParameters("&")),
                        650, 330);
                    break;

                case "Confirm":
                    ConfirmForm();
                    break;
            }
        }

        /// <summary>
        /// Confirma os dados do formulário.
        /// </summary>
        private void ConfirmForm()
        {
            try
            {
                // Exact-match designation check. In Edit the record's own row is excluded, so
                // saving an unchanged name passes. In Insert and Clone any row with that name
                // blocks the save, so a clone must be renamed.
                IQueryable<DorneTia.FireReason> fireReason = from fr in
                                                                               CompanyDatabase.FireReasons
                                                                           where fr.Designation == txtDesignation.Text
                                                                           select fr;
                if (PageOperation == WebUIBaseDefinitions.ePageOperation.Edit)
                {
                    fireReason = from fr in fireReason
                                 where fr.ID != PageOperationID
                                 select fr;
                }

                if (fireReason.Any())
                {
                    wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Warning, Resource.GetString("MessageTitleAttention"), Resource.GetString("FireReasonUpdateErrorAlreadyExists"), false);
                }
                else
                {
                    if (PageOperation == WebUIBaseDefinitions.ePageOperation.Clone)
                    {
                        // A new instance keeps the loaded source row unchanged; the source is
                        // still reached later through PageOperationID.
                        FireReason = new DorneTia.FireReason();
                    }

                    FireReason.IsActive = cbIsActive.Checked;
                    FireReason.Designation = txtDesignation.Text;

                    // An ID of 0 or less means the row is not stored yet. An edited row is already
                    // tracked, so SubmitChanges alone updates it. Submitting here, before the
                    // links, lets the link rows below use FireReason.ID.
                    if (FireReason.ID <= 0)
                    {
                        CompanyDatabase.FireReasons.InsertOnSubmit(FireReason);
                    }
                    CompanyDatabase.SubmitChanges();

                    // Insere os centros de preparação
                    if (Session[PreparationCenterSelection.SESSION_NAME_PREPARATION_CENTERS_SELECTION] != null)
                    {
                        // Outer key is the service zone ID; each inner dictionary holds the
                        // centres offered for that zone.
                        Dictionary<int, Dictionary<int, PreparationCenterSelection.cPreparationCenter>> selections = (Dictionary<int, Dictionary<int, PreparationCenterSelection.cPreparationCenter>>)Session[PreparationCenterSelection.SESSION_NAME_PREPARATION_CENTERS_SELECTION];

                        // Remove os centros de preparação
                        if (PageOperation == WebUIBaseDefinitions.ePageOperation.Edit)
                        {
                            // Only in Edit: a centre that was linked (OriginalID above 0) and is
                            // now unselected loses its link row. First() throws if that row is
                            // gone, which ends in the catch below.
                            foreach (int GenericServiceZoneID in selections.Keys)
                            {
                                foreach (PreparationCenterSelection.cPreparationCenter preparationCenter in selections[GenericServiceZoneID].Values)
                                {
                                    if (!preparationCenter.Selected && preparationCenter.OriginalID > 0)
                                    {
                                        CompanyDatabase.FireReasonPreparationCenters.DeleteOnSubmit((from frpc in CompanyDatabase.FireReasonPreparationCenters where frpc.FireReasonID == PageOperationID && frpc.ID == preparationCenter.OriginalID select frpc).First());
                                    }
                                }
                            }
                        }

                        foreach (int GenericServiceZoneID in selections.Keys)
                        {
                            foreach (PreparationCenterSelection.cPreparationCenter preparationCenter in selections[GenericServiceZoneID].Values)
                            {
                                if (preparationCenter.Selected)
                                {
                                    // A new link is made for a newly selected centre, or for every
                                    // selected centre in Clone. For example, a selected centre
                                    // with OriginalID 12 gets a new row for the clone but is left
                                    // as it is in Edit.
                                    if (preparationCenter.OriginalID == 0 || PageOperation == WebUIBaseDefinitions.ePageOperation.Clone)
                                    {
                                        CompanyDatabase.FireReasonPreparationCenters.InsertOnSubmit(new global::DorneTia.FireReasonPreparationCenter() { FireReasonID = FireReason.ID, ServiceZoneID = GenericServiceZoneID, PreparationCenterID = preparationCenter.PreparationCenterID });
                                    }
                                }
                            }
                        }
                        // One submit sends the deletes and inserts queued above.
                        CompanyDatabase.SubmitChanges();

                        // Removed so a later save does not apply the same selection again.
                        Session.Remove(PreparationCenterSelection.SESSION_NAME_PREPARATION_CENTERS_SELECTION);
                    }
                    else if (PageOperation == WebUIBaseDefinitions.ePageOperation.Clone)
                    {
                        // In Clone with no selection made, every link of the source reason is
                        // copied to the new reason with the same zone and centre.
                        foreach (global::DorneTia.FireReasonPreparationCenter row in (from frpc in CompanyDatabase.FireReasonPreparationCenters where frpc.FireReasonID == PageOperationID select frpc))
                        {

                            CompanyDatabase.FireReasonPreparationCenters.InsertOnSubmit(new global::DorneTia.FireReasonPreparationCenter() { FireReasonID = FireReason.ID, PreparationCenterID = row.PreparationCenterID, ServiceZoneID = row.ServiceZoneID });
                        }
                        CompanyDatabase.SubmitChanges();
                    }

                    // Refreshes the parent list and closes this window; the flag is true only in
                    // Edit mode.
                    Window.RefreshParentListAndCloseCurrentWindow(PageOperation == WebUIBaseDefinitions.ePageOperation.Edit);
                }
            }
            catch (Exception e)
            {
                string sMsg = Resource.GetString("FireReasonUpdateError");
                // Every failure is logged as fatal with the full exception, and the user gets only
                // a generic message.
                this.LogTools.Add(LogTools.eType.FatalError, e.Message, Global.GetFormatedException(e, Request));
                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), sMsg, false);
            }
        }
        #endregion
    }
}
