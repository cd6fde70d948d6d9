/*
 * Lists the custom content definitions for one UsedIn category from the session-held collection
 * that CustomContentEdit also uses, loading it from the database when the session has none. The
 * file-list control is given the property name CustomContentsValues, this page's code-behind type
 * name, and the filter "!Deleted && UsedIn=n". Select, clone and insert open CustomContentEdit and
 * forward UsedIn. Delete marks the entry Deleted in memory unless its database row is used by a
 * document header. RowDataBound shortens displayed designations to the text before the first '|'.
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
    public partial class CustomContentList : WebUIBasePage
    {
        /// <summary>
        /// Index of the grid cell that RowDataBound rewrites; it depends on the column layout the
        /// file-list control produces.
        /// </summary>
        enum eColumn
        {
            Designation = 3,
        }

        /// <summary>
        /// Replaced by the session object in LoadCustomContent, except on the first load, when this
        /// instance is filled and stored.
        /// </summary>
        public CustomContentEdit.cCustomContents CustomContents = new CustomContentEdit.cCustomContents();

        public override string PageOptionID
        {
            get { return "fileCustomContent"; }
        }


        /// <summary>
        /// Reloads from session on each access and returns the live dictionary values, including
        /// deleted entries, which the list's filter expression excludes.
        /// </summary>
        public Dictionary<int, CustomContentEdit.cCustomContent>.ValueCollection CustomContentsValues
        {
            get
            {
                LoadCustomContent();
                return CustomContents.List.Values;
            }
        }

        /// <summary>
        /// On the first call in a session, every database row is copied in, with keys 1..n in
        /// enumeration order, and stored. Later calls reuse the session object, so database changes
        /// after that point are not seen while the entry exists.
        /// </summary>
        private void LoadCustomContent()
        {
            if (Session[CustomContentEdit.SESSION_NAME_CUSTOM_CONTENT] == null)
            {
                foreach (DorneTia.CustomContent originalCustomContent in CompanyDatabase.CustomContents)
                {
                    CustomContents.Add(originalCustomContent);
                }
                Session[CustomContentEdit.SESSION_NAME_CUSTOM_CONTENT] = CustomContents;
            }
            else
                CustomContents = (CustomContentEdit.cCustomContents)Session[CustomContentEdit.SESSION_NAME_CUSTOM_CONTENT];
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // Attached on every request because event subscriptions are not persisted across
            // postbacks.
            wucFileList1.OnCommand += new Func<wucFileList.eCommandType, string, bool>(wucFileList1_ControlCommand);

            LoadCustomContent();            
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            wucMessagePanel1.ClearMessage();

            if (!IsPostBack)
            {
                wucFileList1.AddField(new cListField
                    {
                        DataField = "ID",
                        Visible = false,
                        FieldType = typeof(int),
                    });

                wucFileList1.AddField("Code", Resource.GetString("CustomContentCode"), true, new Unit(100, UnitType.Pixel),
                          HorizontalAlign.Left, "", "", true, typeof(string), true);
                wucFileList1.AddField("Designation", Resource.GetString("CustomContentDesignation"), true, Unit.Empty,
                          HorizontalAlign.Left, "", "", true, typeof(string), true);

                wucFileList1.AddField("SortOrder", Resource.GetString("CustomContentSortOrder"), true, new Unit(60, UnitType.Pixel),
                          HorizontalAlign.Right, "", "", true, typeof(byte), false);

                byte usedIn;
                // A missing or non-numeric UsedIn leaves usedIn at 0, so the filter becomes
                // "!Deleted && UsedIn=0".
                byte.TryParse(Request.QueryString["UsedIn"], out usedIn);

                wucFileList1.SetExtraFilter(Resource.GetString("FileListOnlyActiveCustomContent"), "FileListOnlyActiveCustomContent", "IsActive=true", true);
                // At runtime the page object is an ASP.NET-generated subclass, so BaseType gives
                // the CustomContentList code-behind type.
                wucFileList1.strContextTypeName = this.GetType().BaseType.FullName;
                // Sorted by SortOrder with a fixed page size of 10. For UsedIn=2 the filter is
                // "!Deleted && UsedIn=2".
                wucFileList1.InitList("CustomContentsValues", "SortOrder", "ID", this.PageOptionAccess.CanInsert, this.PageOptionAccess.CanDelete, true, null,
                                       10, new Unit(100, UnitType.Percentage), PageOptionAccess.CanInsert == true, true, "!Deleted && UsedIn=" + usedIn.ToString());
            }

            //the following is executed always to make it work.
            wucFileList1.OnRowDataBound += new Action<object, GridViewRowEventArgs>(RowDataBound);
        }

        /// <summary>
        /// Finds the entry by the row's ID. When its designation contains '|', only the part before
        /// it is shown, so "Ref|Reference" appears as "Ref".
        /// </summary>
        private void RowDataBound(object sender, GridViewRowEventArgs e)
        {
            CustomContentEdit.cCustomContent customContent = 
                CustomContents.GetFromID(Convert.ToInt32(DataBinder.Eval(e.Row.DataItem, "ID")));

            if (customContent != null && customContent.Designation.IndexOf('|') >= 0)
            {
                e.Row.Cells[(int)eColumn.Designation].Text = customContent.Designation.Substring(0, customContent.Designation.IndexOf('|'));
            }
        }




        /// <summary>
        /// UsedIn is forwarded unchanged from this page's query string. The edit page reads it only
        /// for inserts; edits and clones take it from the stored entry.
        /// </summary>
        bool wucFileList1_ControlCommand(wucFileList.eCommandType command, string ItemID)
        {
            switch (command)
            {
                case wucFileList.eCommandType.Select:
                    Window.Open("CustomContentEdit", "|CustomContentEditTitle",
                        CurrentSession.Path.HTTP.MFiles + "CustomContentEdit.aspx?id=" + ItemID + "&UsedIn=" + Request.QueryString["UsedIn"]
                        , 450, 270);
                    break;

                case wucFileList.eCommandType.Clone:
                    Window.Open("CustomContentEdit", "|CustomContentCloneTitle",
                        CurrentSession.Path.HTTP.MFiles + "CustomContentEdit.aspx?cloneid=" + ItemID + "&UsedIn=" + Request.QueryString["UsedIn"], 450, 270);
                    break;

                case wucFileList.eCommandType.Insert:
                    Window.Open("CustomContentEdit", "|CustomContentInsertTitle",
                        CurrentSession.Path.HTTP.MFiles + "CustomContentEdit.aspx" + "?UsedIn=" + Request.QueryString["UsedIn"], 450, 270);
                    break;

                case wucFileList.eCommandType.Delete:
                    RemoveCustomContent(Convert.ToInt32(ItemID));
                    break;

                case wucFileList.eCommandType.Exit:
                    Window.Close();
                    break;

                default:
                    wucMessagePanel1.ClearMessage();
                    break;
            }
            return true;
        }

        /// <summary>
        /// Entries with OriginalID 0 were never saved, so they skip the database check. A saved
        /// entry still referenced in DocumentHeaderCustomContents is kept and an error is shown.
        /// Otherwise it is only marked Deleted in the session collection. The list is refreshed in
        /// every case, including for an unknown ID.
        /// </summary>
        private void RemoveCustomContent(int ID)
        {
            CustomContentEdit.cCustomContent customContentToDelete = CustomContents.GetFromID(ID);

            if (customContentToDelete != null)
            {
                bool removeItem = true;


                //Check for customContents inserted in a document - Look for the original ID
                if (customContentToDelete.OriginalID != 0)
                {
                    if (CompanyDatabase.DocumentHeaderCustomContents.Where(dhcc =>
                                                                    dhcc.CustomContentID == customContentToDelete.OriginalID
                                                                ).Any())
                    {
                        removeItem = false;
                        wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error,
                                                        Resource.GetString("MessageTitleAttention"),
                                                        Resource.GetString("CustomContentErrorRemovingInUseInADocument"),
                                                        false);
                    }
                }

                if (removeItem)
                {
                    CustomContents.DeleteFromID(ID);
                }

            }
            
            wucFileList1.UpdateFileList(false);
        }

    }

}
