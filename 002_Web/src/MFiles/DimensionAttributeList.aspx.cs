/*
 * Lists the attributes of one dimension and acts on them, keeping the working set in a Session
 * collection that DimensionAttributeEdit shares. The first request loads the dimension's
 * attributes from the database into that collection. Later requests reuse it, so edits and deletes
 * stay in memory across postbacks and popups. The grid reads the data through the
 * AttributeListValues property. Its commands open the edit popup in edit, clone or insert mode, or
 * remove an attribute once the database shows it is not used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;

using Web.WebUserControls;
using DorneTia;
using Unit = System.Web.UI.WebControls.Unit;

namespace Web.MFiles
{
    public partial class DimensionAttributeList : WebUIBasePage
    {
        public override string PageOptionID { get { return WebUIBaseDefinitions.ePageOptions.fileDimensions.ToString(); } }

        public DimensionEdit.cAttributes Attributes = new DimensionEdit.cAttributes();
        /// <summary>
        /// The collection is reloaded on each read, so the grid always sees the Session collection,
        /// including changes the edit popup has made.
        /// </summary>
        public Dictionary<int, DimensionEdit.cAttribute>.ValueCollection AttributeListValues { get { LoadAttributes(); return Attributes.List.Values; } }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            wucFileList1.OnCommand += new Func<wucFileList.eCommandType, string, bool>(wucFileList1_ControlCommand);

            // An ID that matches no dimension closes the window before anything is loaded.
            if(PageOperationID.HasValue)
            {
                if(!CompanyDatabase.Dimensions.Where(d => d.ID == PageOperationID).Any())
                {
                    Window.Close();
                    return;
                }
            }

            LoadAttributes();
        }

        private void LoadAttributes()
        {
            // The database is read only while no collection is in Session, so edits held in memory
            // survive postbacks.
            if(Session[DimensionEdit.SESSION_NAME_ATTRIBUTES] == null)
            {
                if(PageOperationID.HasValue)
                {
                    foreach(DimensionAttribute da in CompanyDatabase.DimensionAttributes.Where(da => da.DimensionID == PageOperationID))
                    {
                        // On a clone, each entry keeps its database ID as key and ID but gets
                        // OriginalID 0 and status Inserted, so it counts as new. For example,
                        // cloning attribute 12 gives OriginalID 0, Inserted. Otherwise OriginalID
                        // equals the ID and the status is Unchanged.
                        Attributes.Add(da.ID, new DimensionEdit.cAttribute() { ID = da.ID, OriginalID = (PageOperation == WebUIBaseDefinitions.ePageOperation.Clone ? 0 : da.ID), Code = da.Code, Designation = da.Designation, IsActive = da.IsActive, Status = (PageOperation == WebUIBaseDefinitions.ePageOperation.Clone ? eObjectStatus.Inserted : eObjectStatus.Unchanged) });
                    }
                }

                // The collection is stored even when empty, as for a new dimension. Without it the
                // edit popup would close straight away.
                Session[DimensionEdit.SESSION_NAME_ATTRIBUTES] = Attributes;
            }
            else
            {
                Attributes = (DimensionEdit.cAttributes)Session[DimensionEdit.SESSION_NAME_ATTRIBUTES];
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // This runs on every request, so a message such as a failed removal shows only for the
            // request that caused it.
            wucMessagePanel1.ClearMessage();
            if(!IsPostBack)
            {
                wucFileList1.AddField(new cListField() { DataField = "ID", Visible = false, FieldType = typeof(int) });
                wucFileList1.AddField("Code", Resource.GetString("DimensionAttributeCode"), true, 70, HorizontalAlign.Right, "", "", true, typeof(int), true);
                wucFileList1.AddField("Designation", Resource.GetString("DimensionAttributeDesignation"), true, Unit.Empty, HorizontalAlign.Left, "", "", true, typeof(string), true);

                wucFileList1.SetExtraFilter(Resource.GetString("FileListOnlyActiveDimensionAttributes"), "FileListOnlyActiveDimensionAttributes", "IsActive=true", true);
                // At run time ASP.NET uses a subclass built from the page markup, so BaseType
                // gives this class's full name.
                wucFileList1.strContextTypeName = this.GetType().BaseType.FullName;
                // The grid takes its data property by name. The "!Deleted" filter hides entries
                // that RemoveAttribute has marked for deletion.
                wucFileList1.InitList("AttributeListValues", "Designation", "ID", PageOptionAccess.CanEdit, PageOptionAccess.CanEdit, true, null, 10, Unit.Percentage(100), PageOptionAccess.CanEdit, true, "!Deleted");
            }
        }

        private bool wucFileList1_ControlCommand(wucFileList.eCommandType command, string ItemID)
        {
            switch (command)
            {
                case wucFileList.eCommandType.Select:
                    // Select passes the ID as "id" and Clone passes it as "cloneid", while Insert
                    // passes none. Each title is filled in with the URL-decoded
                    // DimensionDesignation from the query string.
                    Window.Open("DimensionAttributeEdit", Resource.GetFormatedString("DimensionAttributeEditTitle", new string[] { Server.UrlDecode(Request.QueryString["DimensionDesignation"]) }), CurrentSession.Path.HTTP.MFiles + "DimensionAttributeEdit.aspx?id=" + ItemID, 400, 165);
                    break;
                case wucFileList.eCommandType.Clone:
                    Window.Open("DimensionAttributeEdit", Resource.GetFormatedString("DimensionAttributeCloneTitle", new string[] { Server.UrlDecode(Request.QueryString["DimensionDesignation"]) }), CurrentSession.Path.HTTP.MFiles + "DimensionAttributeEdit.aspx?cloneid=" + ItemID, 400, 165);
                    break;
                case wucFileList.eCommandType.Insert:
                    Window.Open("DimensionAttributeEdit", Resource.GetFormatedString("DimensionAttributeInsertTitle", new string[] { Server.UrlDecode(Request.QueryString["DimensionDesignation"]) }), CurrentSession.Path.HTTP.MFiles + "DimensionAttributeEdit.aspx", 400, 165);
                    break;
                case wucFileList.eCommandType.Delete:
                    RemoveAttribute(Convert.ToInt32(ItemID));
                    break;
                case wucFileList.eCommandType.Exit:
                    Window.Close();
                    break;
                default:
                    wucMessagePanel1.ClearMessage();
                    break;
            }
            // True is returned for every command, including those the switch does not handle.
            return true;
        }

        private void RemoveAttribute(int ID)
        {
            var a = Attributes.GetFromID(ID);
            if(a != null)
            {
                bool Allowed = true;
                // An OriginalID of 0 means the entry was added or cloned in this session, so it
                // cannot be in use and is removed without querying the database.
                if(a.OriginalID != 0)
                {
                    bool Exist = false, ImportExist = false;
                    // This finds document lines of matrix article type whose article matrix refers
                    // to this ID in any of its five attribute slots. The next query checks
                    // inventory lines the same way. A match in either blocks removal.
                    Exist = CompanyDatabase.DocumentDetails.Join(CompanyDatabase.ArticleMatrixes, dd => dd.ArticleMatrixID, am => am.ID, (dd, am) => new { dd, am }).Where(am => (am.dd.ArticleType == (int)eArticleType.Matrix && (am.am.DimensionAttribute1ID == ID || am.am.DimensionAttribute2ID == ID || am.am.DimensionAttribute3ID == ID || am.am.DimensionAttribute4ID == ID || am.am.DimensionAttribute5ID == ID)) ).Select(dd => dd.dd).Any();
                    ImportExist = CompanyDatabase.InventoryDetails.Join(CompanyDatabase.ArticleMatrixes, dd => dd.ArticleMatrixID, am => am.ID, (id, am) => new { id, am }).Where(am => (am.id.ArticleType == (int)eArticleType.Matrix && (am.am.DimensionAttribute1ID == ID || am.am.DimensionAttribute2ID == ID || am.am.DimensionAttribute3ID == ID || am.am.DimensionAttribute4ID == ID || am.am.DimensionAttribute5ID == ID)) ).Select(id => id).Any();

                    if(Exist || ImportExist)
                    {
                        Allowed = false;
                        wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("DimensionAttributeErrorRemovingInUse"), false);
                    }
                }
                if(Allowed)
                {
                    // The entry is removed only from the Session collection, and the grid is
                    // refreshed so the list no longer shows it.
                    Attributes.DeleteFromID(ID);
                    wucFileList1.UpdateFileList();
                }
            }
        }
    }
}
