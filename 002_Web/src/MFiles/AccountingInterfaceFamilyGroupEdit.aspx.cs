/*
 * Lets a user create or edit one family group, with a designation, a family code range and
 * optional sub-family bounds, inside a collection kept in session. OnInit takes the collection
 * from session and either picks the group whose ID matches the page operation ID or seeds a new
 * one covering families 1 to 999999. Page_Load fills the fields on first load, then
 * CheckSubFamilies runs on every request, enabling the sub-family fields only when the range
 * covers exactly one existing family. Confirm writes the fields back into the group, marks it
 * changed, adds a new group to the session collection and asks the parent window to refresh.
 */
using System;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using Web.WebUserControls;
using DorneTia;

namespace Web.MFiles
{
    public partial class AccountingInterfaceFamilyGroupEdit : WebUIBasePage
    {
        /// <summary>
        /// Group being edited; it is replaced by the matching session entry when an ID is given,
        /// otherwise it stays as this new instance.
        /// </summary>
        private AccountingInterfaceExport.cFamilyGroup familyGroup = new AccountingInterfaceExport.cFamilyGroup();
        /// <summary>
        /// Collection shared with other pages through the session key read in LoadFamilyGroups; new
        /// groups are appended to it on Confirm.
        /// </summary>
        private AccountingInterfaceExport.cFamilyGroups FamilyGroups = new AccountingInterfaceExport.cFamilyGroups();

        #region Properties

        public override string PageOptionID
        {
            get { return "fileAccountingInterfaceExport"; }
        }

        #endregion

        /// <summary>
        /// Inicializar os campos da página antes de preenche-los
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            // The handler is attached before base.OnInit so it is in place for the postback that
            // carries the button click.
            wucButtonConfirm.OnButtonClick += wucButton_OnCommand;

            base.OnInit(e);

            LoadFamilyGroups();
        }

        private void LoadFamilyGroups()
        {
            // Without the session collection there is nothing to edit, so the window is closed and
            // loading stops.
            if (Session["AccountingInterfaceExportFamilyGroup"] != null)
            {
                FamilyGroups = (AccountingInterfaceExport.cFamilyGroups)Session["AccountingInterfaceExportFamilyGroup"];
            }
            else
            {
                Window.Close();
                return;
            }

            if (PageOperationID != null)
            {
                var query = from fg in FamilyGroups.GetAvailable()
                            where fg.ID == PageOperationID
                            select fg;

                // An ID with no match leaves familyGroup as the blank instance created with the
                // field.
                if (query.Any())
                {
                    familyGroup = query.First();
                }
            }
            else
            {
                // A new group starts with the widest range, for example 1 to 999999, so by default
                // it covers every family code.
                familyGroup.FromFamilyCode = 1;
                familyGroup.ToFamilyCode = 999999;
            }
        }

        /// <summary>
        /// Page Load.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            RegisterTextboxHelp(txtFromFamilyCode, wucHLFromFamilyCode);
            RegisterTextboxHelp(txtToFamilyCode, wucHLToFamilyCode);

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

            // This runs after BindForm, so sub-family values are filled first and then cleared
            // when the range spans more than one family, for example 10 to 20.
            CheckSubFamilies();

            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        #region Preencher a Página

        /// <summary>
        /// Atualiza o conteúdo da página de acordo com os dados da base de dados.
        /// </summary>
        private void BindForm()
        {
            txtDesignation.Text = familyGroup.Designation;
            txtFromFamilyCode.Text = familyGroup.FromFamilyCode.ToString();
            txtToFamilyCode.Text = familyGroup.ToFamilyCode.ToString();

            if (familyGroup.FromSubFamilyCode != null)
            {
                txtFromSubFamilyCode.Text = familyGroup.FromSubFamilyCode.ToString();
            }

            if (familyGroup.ToSubFamilyCode != null)
            {
                txtToSubFamilyCode.Text = familyGroup.ToSubFamilyCode.ToString();
            }

            txtDesignation.Focus();
        }

        #endregion

        #region Eventos controlos

        protected void txtFromFamilyCode_TextChanged(object sender, EventArgs e)
        {
            CheckSubFamilies();
        }

        protected void txtToFamilyCode_TextChanged(object sender, EventArgs e)
        {
            CheckSubFamilies();
        }

        #endregion

        private void CheckSubFamilies()
        {
            // The sub-family fields are active only when both family boxes hold integers and they
            // are equal. For example, 12 and 12 activate them, while 12 and 15 or an empty box do
            // not.
            int fromFamily = 0;
            bool active = false;
            int toFamily;

            if (int.TryParse(txtFromFamilyCode.Text, out fromFamily) && int.TryParse(txtToFamilyCode.Text, out toFamily))
            {
                active = fromFamily == toFamily;
            }

            if (active)
            {
                Family family = CompanyDatabase.Families.Where(f => f.FamilyCode == fromFamily).SingleOrDefault();

                // When no family has that code, the fields are turned off again. When one does,
                // both sub-family help lists are filtered by its database ID and titled with its
                // designation.
                if (family != null)
                {
                    wucHLFromSubFamilyCode.CustomQuery = "FamilyID=" + family.ID.ToString();
                    wucHLFromSubFamilyCode.TitleOrResourceID = Resource.GetFormatedString("AccountingInterfaceFamilyGroupSubFamilyHelpTitle", family.Designation);

                    wucHLToSubFamilyCode.CustomQuery = "FamilyID=" + family.ID.ToString();
                    wucHLToSubFamilyCode.TitleOrResourceID = Resource.GetFormatedString("AccountingInterfaceFamilyGroupSubFamilyHelpTitle", family.Designation);
                }
                else
                {
                    active = false;
                }
            }

            txtFromSubFamilyCode.Enabled = active;
            wucHLFromSubFamilyCode.Visible = active;

            txtToSubFamilyCode.Enabled = active;
            wucHLToSubFamilyCode.Visible = active;

            // Disabled sub-family boxes are emptied, so Confirm later stores null for both bounds.
            if (!active)
            {
                txtFromSubFamilyCode.Text = "";
                txtToSubFamilyCode.Text = "";
            }
        }

        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm")
            {
                int fromSub;
                // TryParse leaves 0 when the text is empty or not a number, and any value not
                // above 0 becomes null below. For example, an empty box gives null and "7" gives
                // 7.
                int.TryParse(txtFromSubFamilyCode.Text, out fromSub);

                int toSub;
                int.TryParse(txtToSubFamilyCode.Text, out toSub);

                familyGroup.Designation = txtDesignation.Text;
                // The family codes go through Convert.ToInt32, so unlike the sub-family codes they
                // must hold integer text.
                familyGroup.FromFamilyCode = Convert.ToInt32(txtFromFamilyCode.Text);
                familyGroup.ToFamilyCode = Convert.ToInt32(txtToFamilyCode.Text);

                if (fromSub > 0)
                {
                    familyGroup.FromSubFamilyCode = fromSub;
                }
                else
                {
                    familyGroup.FromSubFamilyCode = null;
                }

                if (toSub > 0)
                {
                    familyGroup.ToSubFamilyCode = toSub;
                }
                else
                {
                    familyGroup.ToSubFamilyCode = null;
                }

                familyGroup.Changed = true;

                // Groups found by ID came from the session collection's GetAvailable result, so
                // only new groups, whose ID is not above 0, are added.
                if (familyGroup.ID <= 0)
                {
                    FamilyGroups.Add(familyGroup);
                }

                // Calls the parent window's Refresh() script so the parent list shows the changed
                // collection.
                Window.ExecuteJavascript(Window.ParentID, "Refresh();", Window.ID);
            }
        }
    }
}
