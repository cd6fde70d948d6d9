namespace Web.MFiles
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web.UI.WebControls;
    using Web.WebUserControls;

    /// <summary>
    /// Family selection window. For a descriptive (EditType DescriptiveFamilies) the selection is
    /// kept in session under SESSION_NAME_FAMILY_SELECTION as a dictionary keyed by family ID, and
    /// the descriptive edit page saves it on confirm.
    /// </summary>
    public partial class FamilySelection : WebUIBasePage
    {
        public const string SESSION_NAME_FAMILY_SELECTION = "FamilySelection";

        public enum eEditType
        {
            DescriptiveFamilies = 0
        }

        /// <summary>
        /// One family of the selection. OriginalID is the stored link's ID, 0 when the family is
        /// not yet linked.
        /// </summary>
        public class cFamily
        {
            public int FamilyID;
            public int OriginalID;
            public bool Selected;
            public bool Print;
            public bool Changed;
        }

        private enum eColumn { Code, Designation, Selected, Print }

        public override string PageOptionID => "fileDescriptive";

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
        /// Active families and the ones linked to the descriptive, by code, each with its selected
        /// and print boxes. A choice made earlier in this edit (kept in session) wins over the
        /// stored links.
        /// </summary>
        private void BindForm()
        {
            Dictionary<int, DorneTia.FamilyDescriptive> links = GetDescriptiveFamilies();
            Dictionary<int, cFamily> selection = Session[SESSION_NAME_FAMILY_SELECTION] as Dictionary<int, cFamily>;

            gvFamilies.Columns[(int)eColumn.Code].HeaderText = Resource.GetString("FamilyCode");
            gvFamilies.Columns[(int)eColumn.Designation].HeaderText = Resource.GetString("FamilyDesignation");
            gvFamilies.Columns[(int)eColumn.Print].HeaderText = Resource.GetString("FamilySelectionPrint");
            gvFamilies.DataSource = CompanyDatabase.Families.OrderBy(f => f.FamilyCode).ToList().Where(f => f.IsActive || links.ContainsKey(f.ID)).ToList();
            gvFamilies.DataBind();

            foreach (GridViewRow row in gvFamilies.Rows)
            {
                int familyID = (int)gvFamilies.DataKeys[row.RowIndex].Value;
                cFamily family;
                DorneTia.FamilyDescriptive link;
                bool selected = false, print = false;
                if (selection != null && selection.TryGetValue(familyID, out family))
                {
                    selected = family.Selected;
                    print = family.Print;
                }
                else if (links.TryGetValue(familyID, out link))
                {
                    selected = true;
                    print = link.Print;
                }
                ((CheckBox)row.FindControl("cbSelected")).Checked = selected;
                ((CheckBox)row.FindControl("cbPrint")).Checked = print;
            }
        }

        /// <summary>
        /// Keeps the choice in session, each family marked Changed when it differs from the stored
        /// link (linked or not, or its print flag), and closes the window.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm")
            {
                Dictionary<int, DorneTia.FamilyDescriptive> links = GetDescriptiveFamilies();
                Dictionary<int, cFamily> families = new Dictionary<int, cFamily>();

                foreach (GridViewRow row in gvFamilies.Rows)
                {
                    int familyID = (int)gvFamilies.DataKeys[row.RowIndex].Value;
                    DorneTia.FamilyDescriptive link;
                    links.TryGetValue(familyID, out link);
                    cFamily family = new cFamily { FamilyID = familyID, OriginalID = link != null ? link.ID : 0, Selected = ((CheckBox)row.FindControl("cbSelected")).Checked, Print = ((CheckBox)row.FindControl("cbPrint")).Checked };
                    family.Changed = family.Selected != (link != null) || (family.Selected && family.Print != link.Print);
                    families[familyID] = family;
                }

                Session[SESSION_NAME_FAMILY_SELECTION] = families;
                Window.Close();
            }
        }

        /// <summary>
        /// FamilyID -> FamilyDescriptive of the descriptive being edited (or cloned); empty on insert.
        /// </summary>
        private Dictionary<int, DorneTia.FamilyDescriptive> GetDescriptiveFamilies()
        {
            return PageOperationID.HasValue
                ? CompanyDatabase.FamilyDescriptives.Where(fd => fd.DescriptiveID == PageOperationID.Value).ToList().GroupBy(fd => fd.FamilyID).ToDictionary(g => g.Key, g => g.First())
                : new Dictionary<int, DorneTia.FamilyDescriptive>();
        }
    }
}
