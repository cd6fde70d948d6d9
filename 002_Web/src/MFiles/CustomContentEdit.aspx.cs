/*
 * Edits a single custom content definition inside an in-memory collection kept in session, not in
 * the database. The list page stores a cCustomContents under SESSION_NAME_CUSTOM_CONTENT, and
 * OnInit reads it back. LoadCustomContent then picks the entry itself (edit), a detached copy
 * (clone) or a new object (insert). Page_Load fills the drop-downs and binds the form on the first
 * request. On Confirm, form values are copied onto the selected object: edits are marked Updated,
 * while inserts and clones are added to the collection as new entries. The parent list is then
 * refreshed and this window closed.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Linq;
using System.Collections.Generic;
using Web.WebUserControls;
using Web;

namespace Web.MFiles
{
    public partial class CustomContentEdit : WebUIBasePage
    {
        /// <summary>
        /// Session key shared with CustomContentList, which fills the entry before this page is
        /// opened from it.
        /// </summary>
        public static string SESSION_NAME_CUSTOM_CONTENT = "CustomContent";

        /// <summary>
        /// One definition held in memory. ID is its key in the collection, while OriginalID is the
        /// database row ID, or 0 for entries created in this session. Status starts as Inserted.
        /// </summary>
        public class cCustomContent
        {
            public int ID;
            public int OriginalID;
            public eObjectStatus Status = eObjectStatus.Inserted;

            public byte UsedIn;
            public bool IsActive;
            public string Code;
            public string Designation;
            public byte ValueType;
            public bool Required;
            public byte SortOrder;
            public eCustomContentEDIType EDIType;

            /// <summary>
            /// Deletion is only a status change: the entry stays in the dictionary and is excluded
            /// by "!Deleted" filters and by the sort-order maximum in Page_Load.
            /// </summary>
            public bool Deleted 
            { 
                get 
                {
                    return Status == eObjectStatus.Deleted;
                }
            }



        }

        /// <summary>
        /// Entries are keyed by LastID, which is incremented before each Add, so keys run 1, 2, 3…
        /// and are never reused, because deleting only changes Status.
        /// </summary>
        public class cCustomContents
        {
            public Dictionary<int, cCustomContent> List = new Dictionary<int, cCustomContent>();
            public int LastID;

            /// <summary>
            /// Copies a database row and keeps its ID as OriginalID. A null EDIType becomes 0
            /// before the enum cast. Rows loaded this way also get status Inserted.
            /// </summary>
            public void Add(DorneTia.CustomContent CustomContent)
            {
                LastID++;
                List.Add(LastID, new cCustomContent
                {
                    Status = eObjectStatus.Inserted,
                    ID = LastID,
                    OriginalID = CustomContent.ID,
                    UsedIn = CustomContent.UsedIn,
                    IsActive = CustomContent.IsActive,
                    Code = CustomContent.Code,
                    Designation = CustomContent.Designation,
                    ValueType = CustomContent.ValueType,
                    Required = CustomContent.Required,
                    SortOrder = CustomContent.SortOrder,
                    EDIType = (eCustomContentEDIType)(CustomContent.EDIType ?? (byte)0)
                });
            }

            /// <summary>
            /// Always stores a new copy with a fresh key and OriginalID 0; the passed object's own
            /// ID and Status are ignored. Confirm uses this for both insert and clone.
            /// </summary>
            public void Add(cCustomContent CustomContent)
            {
                LastID++;
                List.Add(LastID, new cCustomContent
                {
                    Status = eObjectStatus.Inserted,
                    ID = LastID,
                    OriginalID = 0,
                    UsedIn = CustomContent.UsedIn,
                    IsActive = CustomContent.IsActive,
                    Code = CustomContent.Code,
                    Designation = CustomContent.Designation,
                    ValueType = CustomContent.ValueType,
                    Required = CustomContent.Required,
                    SortOrder = CustomContent.SortOrder,
                    EDIType = CustomContent.EDIType
                });
            }


            /// <summary>
            /// Returns null when the key is not present, because TryGetValue sets the out value to
            /// default.
            /// </summary>
            public cCustomContent GetFromID(int ID)
            {
                cCustomContent CustomContent = null;
                List.TryGetValue(ID, out CustomContent);
                return CustomContent;
            }

            /// <summary>
            /// Returns a detached copy with ID 0, OriginalID 0 and the default Inserted status, and
            /// does not add it to the list. When the key is missing, it returns the null left by
            /// TryGetValue.
            /// </summary>
            public cCustomContent CloneFromID(int ID)
            {
                cCustomContent CustomContent = null;

                if (List.TryGetValue(ID, out CustomContent))
                {
                    return new cCustomContent
                    {
                        OriginalID = 0,
                        UsedIn = CustomContent.UsedIn,
                        IsActive = CustomContent.IsActive,
                        Code = CustomContent.Code,
                        Designation = CustomContent.Designation,
                        ValueType = CustomContent.ValueType,
                        Required = CustomContent.Required,
                        SortOrder = CustomContent.SortOrder,
                        EDIType = CustomContent.EDIType
                    };
                }
                return CustomContent;
            }

            /// <summary>
            /// Marks the entry as deleted without removing it; returns false when the key is
            /// unknown.
            /// </summary>
            public bool DeleteFromID(int ID)
            {
                cCustomContent CustomContent = GetFromID(ID);
                if (CustomContent != null)
                {
                    CustomContent.Status = eObjectStatus.Deleted;
                    return true;
                }
                return false;
            }

        }

        /// <summary>
        /// Both are replaced during OnInit, except that an insert keeps this new CustomContent
        /// instance as the object being filled in.
        /// </summary>
        cCustomContents CustomContents = new cCustomContents();
        cCustomContent CustomContent = new cCustomContent();

        public override string PageOptionID
        {
            get { return "fileCustomContent"; }
        }

        protected override void OnInit(EventArgs e)
        {
            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);

            base.OnInit(e);

            // Takes the collection the list page stored; edits made here change that shared
            // session object directly.
            CustomContents = (cCustomContents)Session[SESSION_NAME_CUSTOM_CONTENT];
            LoadCustomContent();

        }

        /// <summary>
        /// PageOperationID null means insert. With an ID, Edit returns the stored entry itself, so
        /// later field assignments change the session data in place. Any other operation returns a
        /// detached clone.
        /// </summary>
        private void LoadCustomContent()
        {
            if (PageOperationID != null)
            {
                if (PageOperation == WebUIBaseDefinitions.ePageOperation.Edit)
                {
                    CustomContent = CustomContents.GetFromID((int)PageOperationID);
                }
                else
                {
                    CustomContent = CustomContents.CloneFromID((int)PageOperationID);
                }

            }
            else
            {
                // insert CustomContent
                CustomContent.IsActive = true;
                // Only inserts read UsedIn from the query string; edits and clones inherit it from
                // the stored entry.
                CustomContent.UsedIn = ConvertToByte(Request.QueryString["UsedIn"]);
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // Without edit rights the form becomes read-only in practice: Confirm is hidden
                // and Cancel is relabelled Exit.
                if (!this.PageOptionAccess.CanEdit)
                {
                    wucButtonConfirm.Visible = false;
                    wucButtonCancel.Text = Resource.GetString("Exit");
                }

                //load values for ddlValueType
                ddlValueType.Items.Add(new ListItem(Resource.GetString("CustomContentValueTypeText"), ((byte)eCustomContentValueType.Text).ToString()));
                // Item values are the enum byte values as strings, which Confirm turns back into
                // bytes with Convert.ToByte.
                ddlValueType.Items.Add(new ListItem(Resource.GetString("CustomContentValueTypeDecimal"), ((byte)eCustomContentValueType.Decimal).ToString()));
                ddlValueType.Items.Add(new ListItem(Resource.GetString("CustomContentValueTypeDate"), ((byte)eCustomContentValueType.Date).ToString()));
                ddlValueType.Items.Add(new ListItem(Resource.GetString("CustomContentValueTypeBoolean"), ((byte)eCustomContentValueType.Boolean).ToString()));

                ddlEDIType.Items.Add(new ListItem(Resource.GetString(""), eCustomContentEDIType.NotDefined.AsValuedString()));
                ddlEDIType.Items.Add(new ListItem(Resource.GetString("CustomContentEDITypeAccountingCost"), eCustomContentEDIType.AccountingCost.AsValuedString()));
                ddlEDIType.Items.Add(new ListItem(Resource.GetString("CustomContentEDITypeOrderReference"), eCustomContentEDIType.OrderReference.AsValuedString()));
                ddlEDIType.Items.Add(new ListItem(Resource.GetString("CustomContentEDITypeFittingNumber"), eCustomContentEDIType.FittingNumber.AsValuedString()));

                //load values for ddlSortOrder
                // find the maximum Sort order
                //get the maximums of the selected CustomContentUsedIn type in the CustomContents
                byte maxCustomContentSortOrder = CustomContents.List
                                                .Where(cc => cc.Value.UsedIn == this.CustomContent.UsedIn && cc.Value.Deleted == false)
                                                .OrderByDescending(cc => cc.Value.SortOrder)
                                                .Select(cc => cc.Value.SortOrder)
                                                .FirstOrDefault();
                // The maximum covers only non-deleted entries with the same UsedIn; FirstOrDefault
                // yields 0 when there are none. One slot is added unless the maximum is already
                // 200. For example, orders 1, 2 and 5 give 6, and no entries give 1.
                if (maxCustomContentSortOrder < 200) 
                    maxCustomContentSortOrder++;  //maximum 200.
                
                    
                //if adding a new one, select the maximum sortorder
                if (PageOperation == WebUIBaseDefinitions.ePageOperation.Insert || PageOperation == WebUIBaseDefinitions.ePageOperation.Clone)
                    CustomContent.SortOrder = maxCustomContentSortOrder;
                

                // Offers 1 through the computed maximum, so the entry's current sort order can be
                // selected when BindForm runs.
                for (byte i = 1; i <= maxCustomContentSortOrder ; i++)
                {
                    ddlSortOrder.Items.Add(new ListItem(i.ToString(), i.ToString()));
                }

                // BindForm recomputes this visibility through ddlValueType_SelectedIndexChanged,
                // which adds the Text value-type condition.
                TREDIType.Visible = (this.CustomContent.UsedIn == ((byte)eCustomContentUsedIn.CustomerDocuments)) 
                    && CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ElectronicDocumentsEDI);

                BindForm();


            }

            // Applied on every request so that Escape always closes the window.
            OverrideFormKeyEscape(Window.GetCloseScript());
        }


        /// <summary>
        /// UsedIn values outside the four cases leave the label unchanged.
        /// </summary>
        private void BindForm()
        {
            switch ((eCustomContentUsedIn)CustomContent.UsedIn)
            {
                case eCustomContentUsedIn.CustomerDocuments:
                    lblUsedInInfo.Text = Resource.GetString("GeneralConfigurationCustomContentUsedInCustomerDocuments");
                    break;
                case eCustomContentUsedIn.CustomerOrders:
                    lblUsedInInfo.Text = Resource.GetString("GeneralConfigurationCustomContentUsedInCustomerOrders");
                    break;
                case eCustomContentUsedIn.SupplierDocuments:
                    lblUsedInInfo.Text = Resource.GetString("GeneralConfigurationCustomContentUsedInSupplierDocuments");
                    break;
                case eCustomContentUsedIn.SupplierOrders:
                    lblUsedInInfo.Text = Resource.GetString("GeneralConfigurationCustomContentUsedInSupplierOrders");
                    break;
                default:
                    break;
            }

            txtCode.Focus();
            txtCode.Text = CustomContent.Code;
            txtDesignation.Text = CustomContent.Designation;
            cbIsActive.Checked = CustomContent.IsActive;
            Global.SetSafeDropdownValue(ref ddlValueType, CustomContent.ValueType);
            cbRequired.Checked = CustomContent.Required;

            Global.SetSafeDropdownValue(ref ddlSortOrder, CustomContent.SortOrder);
            Global.SetSafeDropdownValue(ref ddlEDIType, CustomContent.EDIType.AsByte());

            // Called with null arguments, which the handler ignores, so that row visibility
            // matches the value type just bound.
            ddlValueType_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// The Required row is hidden for Boolean values. The EDI row is shown only for Text values
        /// used in customer documents when the ElectronicDocumentsEDI license option is available.
        /// </summary>
        protected void ddlValueType_SelectedIndexChanged(object sender, EventArgs e)
        {
            TRRequired.Visible = (Convert.ToByte(ddlValueType.SelectedValue) != ((byte)eCustomContentValueType.Boolean));
            TREDIType.Visible = Convert.ToByte(ddlValueType.SelectedValue) == ((byte)eCustomContentValueType.Text)
                && (this.CustomContent.UsedIn == ((byte)eCustomContentUsedIn.CustomerDocuments))
                && CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ElectronicDocumentsEDI);
        }

        /// <summary>
        /// Only "Confirm" is handled. Nothing is written to the database here; changes stay in the
        /// session collection.
        /// </summary>
        void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm")
            {
                try
                {
                    CustomContent.IsActive = cbIsActive.Checked;
                    // Codes are stored in upper case whatever the user typed.
                    CustomContent.Code = txtCode.Text.ToUpper();
                    CustomContent.Designation = txtDesignation.Text;
                    CustomContent.ValueType = Convert.ToByte(ddlValueType.SelectedValue);
                    CustomContent.Required = cbRequired.Checked;
                    CustomContent.SortOrder = Convert.ToByte(ddlSortOrder.SelectedValue);
                    CustomContent.EDIType = (eCustomContentEDIType)Convert.ToByte(ddlEDIType.SelectedValue);                    

                    // During an edit the object already lives in the collection, so only its
                    // status changes. An insert or clone is copied in by Add with a new key and
                    // OriginalID 0.
                    if (PageOperation == WebUIBaseDefinitions.ePageOperation.Edit)
                    {
                        CustomContent.Status = eObjectStatus.Updated;
                    }
                    else
                    {
                        CustomContents.Add(CustomContent);
                    }


                    // The flag passed is true only for edits.
                    Window.RefreshParentListAndCloseCurrentWindow(PageOperation == WebUIBaseDefinitions.ePageOperation.Edit);
                }
                catch (Exception exc)
                {
                    // Any failure while copying values or closing is logged and shown as a generic
                    // update error; the window stays open.
                    LogTools.Add(LogTools.eType.FatalError, exc.Message, Global.GetFormatedException(exc, Request));
                    wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("CustomContentUpdateError"), false);
                }

            }
        }
    }
}
