/*
 * Lists the stored cancel reasons and carries out the list's commands. Page_Load defines the
 * columns once: a hidden ID key, the description, and a type column whose filter offers the three
 * reason types. It also adds an "only active" filter and binds the list to RequestCancelReasons.
 * Select, Clone and Insert open CancelReasonEdit with id, with cloneid or with no parameter.
 * Delete removes the row and refreshes the list, showing an in-use message when the database
 * refuses because of a reference.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Web.UI.WebControls;
using Web.WebUserControls;

namespace Web.MFiles
{
    /// <summary>
    /// Lists the cancel reasons and handles its list commands; its rows are edited in
    /// CancelReasonEdit, which shares its page option id.
    /// </summary>
    public partial class CancelReasonFileList : WebUIBasePage
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.ScriptManager ScriptManager1;
        protected wucFileList wucFileList1;
        protected wucMessagePanel wucMessagePanel1;

        public override string PageOptionID
        {
            // The id is the enum member's name.
            get { return cApplicationInfo.eDefaultPageOption.fileCancelReasons.ToString(); }
        }

        protected override void OnInit(EventArgs e)
        {
            wucFileList1.OnCommand += wucFileList1_ControlCommand;
            base.OnInit(e);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            wucMessagePanel1.ClearMessage();
            if (!IsPostBack)
            {
                // Type is filterable but not sortable; its items turn each stored byte value into
                // display text.
                cListField listFieldType = new cListField { DataField = "Type", HeaderText = Resource.GetString("CancelReasonType"), Sortable = false, FieldType = typeof(int), InFilter = true, HAlign = HorizontalAlign.Center, Width = Unit.Pixel(100) };
                listFieldType.EnumItems = new ListItemCollection
                {
                    new ListItem(Resource.GetString("CancelReasonTypeAll"), ((byte)eCancelReasonType.All).ToString()),
                    new ListItem(Resource.GetString("CancelReasonTypeRequest"), ((byte)eCancelReasonType.Request).ToString()),
                    new ListItem(Resource.GetString("CancelReasonTypeDocument"), ((byte)eCancelReasonType.Document).ToString())
                };
                // The hidden ID column is the key that arrives as ItemID in commands.
                wucFileList1.AddField(new cListField { DataField = "ID", Visible = false, FieldType = typeof(int) });
                wucFileList1.AddField("Description", Resource.GetString("CancelReasonDescription"), true, Unit.Empty, HorizontalAlign.Left, "", "", true, typeof(string), true);
                wucFileList1.AddField(listFieldType);
                wucFileList1.SetExtraFilter(Resource.GetString("FileListOnlyActiveCancelReasons"), "FileListOnlyActiveCancelReasons", "IsActive=true", true);
                // Insert and delete rights come from the page option access.
                wucFileList1.InitList("RequestCancelReasons", "Description", "ID", PageOptionAccess.CanInsert, PageOptionAccess.CanDelete, true, null, wucFileList1.iPageSize, Unit.Percentage(100), PageOptionAccess.CanInsert, true);
            }
        }

        private bool wucFileList1_ControlCommand(wucFileList.eCommandType command, string ItemID)
        {
            switch (command)
            {
                case wucFileList.eCommandType.Select:
                    Window.Open("CancelReasonEdit", "|CancelReasonEditTitle", "MFiles/CancelReasonEdit.aspx?id=" + ItemID, 500, 165);
                    break;
                case wucFileList.eCommandType.Clone:
                    Window.Open("CancelReasonEdit", "|CancelReasonCloneTitle", "MFiles/CancelReasonEdit.aspx?cloneid=" + ItemID, 500, 165);
                    break;
                case wucFileList.eCommandType.Insert:
                    Window.Open("CancelReasonEdit", "|CancelReasonInsertTitle", "MFiles/CancelReasonEdit.aspx", 500, 165);
                    break;
                case wucFileList.eCommandType.Delete:
                    // ItemID is parsed before deleting; its value is the hidden ID column.
                    RemoveCancelReason(Convert.ToInt32(ItemID));
                    break;
                case wucFileList.eCommandType.Exit:
                    Window.Close();
                    break;
            }
            return true;
        }

        private void RemoveCancelReason(int ID)
        {
            try
            {
                // A query matching no row deletes nothing, and SubmitChanges still succeeds.
                CompanyDatabase.RequestCancelReasons.DeleteAllOnSubmit(CompanyDatabase.RequestCancelReasons.Where(r => r.ID == ID));
                CompanyDatabase.SubmitChanges();
                // The list is refreshed only after a successful delete.
                wucFileList1.UpdateFileList(false);
            }
            catch (Exception ex)
            {
                // SQL Server error 547: the reason is still referenced by a document.
                bool inUse = ex is SqlException && ((SqlException)ex).Number == 547;
                // An in-use reason is an expected refusal, so only other errors are logged as
                // FatalError.
                if (!inUse)
                {
                    LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, Request));
                }
                // Either way the user gets a message, chosen by inUse.
                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString(inUse ? "CancelReasonErrorRemovingInUse" : "CancelReasonErrorRemoving"), false);
            }
        }
    }
}
