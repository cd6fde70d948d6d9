namespace Web.MFiles
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web.UI.WebControls;
    using Web.WebUserControls;

    /// <summary>
    /// Preparation center selection window, opened from the service zone selection. For a fire
    /// reason (EditType FireReason) the selection is kept in session under
    /// SESSION_NAME_PREPARATION_CENTERS_SELECTION as a dictionary keyed by service zone ID, each
    /// holding the preparation centers keyed by their ID, and the fire reason edit page saves it on
    /// confirm.
    /// </summary>
    public partial class PreparationCenterSelection : WebUIBasePage
    {
        public const string SESSION_NAME_PREPARATION_CENTERS_SELECTION = "PreparationCentersSelection";

        public enum eEditType
        {
            FireReason = 0
        }

        /// <summary>
        /// One preparation center of a service zone. OriginalID is the stored link's ID, 0 when
        /// the center is not yet linked.
        /// </summary>
        public class cPreparationCenter
        {
            public int PreparationCenterID;
            public int OriginalID;
            public bool Selected;
        }

        public override string PageOptionID => "fileFireReasons";

        protected override void OnInit(EventArgs e)
        {
            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);

            base.OnInit(e);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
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

            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        /// <summary>
        /// The service zone whose preparation centers this window chooses.
        /// </summary>
        private int ServiceZoneID
        {
            get { return Convert.ToInt32(Request.QueryString["serviceZoneID"]); }
        }

        /// <summary>
        /// Active preparation centers and the ones the fire reason already has in the service zone.
        /// A choice made earlier in this edit (kept in session) wins over the stored links.
        /// </summary>
        private void BindForm()
        {
            Dictionary<int, int> links = GetFireReasonPreparationCenters();
            var selections = Session[SESSION_NAME_PREPARATION_CENTERS_SELECTION] as Dictionary<int, Dictionary<int, cPreparationCenter>>;
            Dictionary<int, cPreparationCenter> selection = null;
            if (selections != null)
            {
                selections.TryGetValue(ServiceZoneID, out selection);
            }

            foreach (DorneTia.PreparationCenter preparationCenter in CompanyDatabase.PreparationCenters.OrderBy(pc => pc.Designation).ToList().Where(pc => pc.IsActive || links.ContainsKey(pc.ID)))
            {
                ListItem item = new ListItem(preparationCenter.Designation, preparationCenter.ID.ToString());
                item.Selected = selection != null && selection.ContainsKey(preparationCenter.ID) ? selection[preparationCenter.ID].Selected : links.ContainsKey(preparationCenter.ID);
                cblPreparationCenters.Items.Add(item);
            }
        }

        /// <summary>
        /// Keeps the choice for this service zone in session, beside the other zones' choices, and
        /// closes the window.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm")
            {
                Dictionary<int, int> links = GetFireReasonPreparationCenters();
                var selections = Session[SESSION_NAME_PREPARATION_CENTERS_SELECTION] as Dictionary<int, Dictionary<int, cPreparationCenter>> ?? new Dictionary<int, Dictionary<int, cPreparationCenter>>();
                Dictionary<int, cPreparationCenter> preparationCenters = new Dictionary<int, cPreparationCenter>();

                foreach (ListItem item in cblPreparationCenters.Items)
                {
                    int preparationCenterID = Convert.ToInt32(item.Value);
                    int originalID;
                    links.TryGetValue(preparationCenterID, out originalID);
                    preparationCenters[preparationCenterID] = new cPreparationCenter { PreparationCenterID = preparationCenterID, OriginalID = originalID, Selected = item.Selected };
                }

                selections[ServiceZoneID] = preparationCenters;
                Session[SESSION_NAME_PREPARATION_CENTERS_SELECTION] = selections;
                Window.Close();
            }
        }

        /// <summary>
        /// PreparationCenterID -> FireReasonPreparationCenter.ID of the fire reason being edited (or
        /// cloned) in this service zone; empty on insert.
        /// </summary>
        private Dictionary<int, int> GetFireReasonPreparationCenters()
        {
            Dictionary<int, int> links = new Dictionary<int, int>();

            if (PageOperationID.HasValue)
            {
                foreach (DorneTia.FireReasonPreparationCenter link in CompanyDatabase.FireReasonPreparationCenters.Where(frpc => frpc.FireReasonID == PageOperationID.Value && frpc.ServiceZoneID == ServiceZoneID))
                {
                    links[link.PreparationCenterID] = link.ID;
                }
            }

            return links;
        }
    }
}
