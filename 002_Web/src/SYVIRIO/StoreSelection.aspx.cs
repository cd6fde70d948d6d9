using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;
using Web.WebUserControls;

namespace Web.SYVIRIO
{
    /// <summary>
    /// The stores of a user account, with a check box each. Confirm keeps the choice in session,
    /// where UserAccountEdit reads it when the account itself is confirmed.
    /// </summary>
    public partial class StoreSelection : WebUIBasePage
    {
        public const string SESSION_NAME_STORE_SELECTION_USER_ACCOUNT_STORES = "StoreSelection.UserAccountStores";

        /// <summary>
        /// One store of the list, keyed by StoreID. OriginalID is the ID of the account's
        /// UserAccountStore row for the store, or 0 when the store was not linked to it.
        /// </summary>
        public class cStore
        {
            public int StoreID;
            public int OriginalID;
            public bool Selected;
        }

        public override string PageOptionID => "fileConfigurationUserAccount";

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

        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm")
            {
                Dictionary<int, int> accountStores = GetAccountStores();
                Dictionary<int, cStore> stores = new Dictionary<int, cStore>();

                foreach (ListItem item in cblStores.Items)
                {
                    int storeID = Convert.ToInt32(item.Value);
                    int originalID;
                    accountStores.TryGetValue(storeID, out originalID);

                    stores[storeID] = new cStore { StoreID = storeID, OriginalID = originalID, Selected = item.Selected };
                }

                Session[SESSION_NAME_STORE_SELECTION_USER_ACCOUNT_STORES] = stores;
                Window.Close();
            }
        }

        /// <summary>
        /// Active stores and the stores already linked to the account, by code. A choice made
        /// earlier in this edit (kept in session) wins over the stored links.
        /// </summary>
        private void BindForm()
        {
            Dictionary<int, int> accountStores = GetAccountStores();
            Dictionary<int, cStore> selection = Session[SESSION_NAME_STORE_SELECTION_USER_ACCOUNT_STORES] as Dictionary<int, cStore>;

            cblStores.Items.Clear();
            foreach (DorneTia.Store store in CompanyDatabase.Stores.OrderBy(s => s.Code).ToList())
            {
                if (!store.IsActive && !accountStores.ContainsKey(store.ID))
                {
                    continue;
                }

                ListItem item = new ListItem(store.Code + " - " + store.Designation, store.ID.ToString());
                item.Selected = selection != null && selection.ContainsKey(store.ID) ? selection[store.ID].Selected : accountStores.ContainsKey(store.ID);
                cblStores.Items.Add(item);
            }
        }

        /// <summary>
        /// StoreID -> UserAccountStore.ID of the account being edited (or cloned); empty on insert.
        /// </summary>
        private Dictionary<int, int> GetAccountStores()
        {
            Dictionary<int, int> accountStores = new Dictionary<int, int>();

            if (PageOperationID.HasValue)
            {
                foreach (DorneTia.UserAccountStore userAccountStore in CompanyDatabase.UserAccountStores.Where(uas => uas.UserAccountID == PageOperationID.Value))
                {
                    accountStores[userAccountStore.StoreID] = userAccountStore.ID;
                }
            }

            return accountStores;
        }
    }
}
