/*
 * Shows the paged list of shipping types and turns the list control's commands into actions.
 * Select, Clone and Insert open ShippingTypeEdit in a popup with id, cloneid or defaultCode in the
 * query string; Delete removes the row here; Exit closes the window. On every request, OnInit
 * decides whether the terminal's configured row count overrides the list's default page size and
 * computes the extra height it needs. Page_Load sets up the columns and the list on the first
 * request and reapplies the table height on every request.
 */
#region Imports

using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using System.Data.Linq;
using System.Data.SqlClient;
using DorneTia;
using Web.BusinessFunctions;
using Web.WebUserControls;
using Unit = System.Web.UI.WebControls.Unit;
#endregion

namespace Web.MFiles
{
    #region ShippingTypeFileList Class
    public partial class ShippingTypeFileList : WebUIBasePage
    {
        /// <summary>
        /// Pixel height per list row, used to grow the window and the list table by the configured
        /// row count.
        /// </summary>
        private const int ListLineHeight = 22;
        private const int WindowWidth = 531;
        /// <summary>
        /// Base popup size before the extra row height is added.
        /// </summary>
        private const int WindowHeight = 190;

        /// <summary>
        /// RowsHeight is recomputed in OnInit on each request because Page_Load also needs it on
        /// postbacks; FileListPageSize is only set on the first request.
        /// </summary>
        private int RowsHeight;
        private int FileListPageSize;
        private bool UseVisualInterfaceFileListNumberOfRows;

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            wucFileList1.OnCommand += new Func<wucFileList.eCommandType, string, bool>(wucFileList1_ControlCommand);

            #region UseVisualInterfaceFileListNumberOfRows
            // The override applies only when a visual interface is configured with a non-zero row
            // count that differs from the list's own page size. Example: 10 rows gives RowsHeight
            // 220, and the first request resizes the window to 531x410.
            UseVisualInterfaceFileListNumberOfRows = false;
            if (CurrentSession.TerminalConfiguration.VisualInterface != null &&
                CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != 0 &&
                CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != wucFileList1.iPageSize)
            {
                UseVisualInterfaceFileListNumberOfRows = true;
                RowsHeight = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows * ListLineHeight;
                if (!IsPostBack)
                {
                    // Resized only on the first request; postbacks leave the window size as it is.
                    Window.Resize(WindowWidth, WindowHeight + RowsHeight, true);
                }
            }
            #endregion
        }

        public override string PageOptionID
        {
            get { return "fileShippingTypes"; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            wucMessagePanel1.ClearMessage();
            if (!IsPostBack)
            {
                wucFileList1.AddField(new cListField { DataField = "ID", Visible = false, FieldType = typeof(int) });
                wucFileList1.AddField("ShippingTypeCode", Resource.GetString("ShippingTypeCode"), true, new Unit(70, UnitType.Pixel), HorizontalAlign.Center, "", "", true, typeof(string));
                wucFileList1.AddField("Designation", Resource.GetString("ShippingTypeDesignation"), true, Unit.Empty, HorizontalAlign.Left, "", "", true, typeof(string));

                // Adds an extra filter, with the expression IsActive=true, that limits the list to
                // active shipping types.
                wucFileList1.SetExtraFilter(Resource.GetString("FileListOnlyActiveShippingTypes"), "FileListOnlyActiveShippingTypes", "IsActive=true", true);

                // InitList gets the configured row count when the override applies, otherwise the
                // control's default page size.
                FileListPageSize = wucFileList1.iPageSize;
                if (UseVisualInterfaceFileListNumberOfRows)
                {
                    FileListPageSize = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows;
                }

                wucFileList1.InitList("ShippingTypes", "Designation", "ID", PageOptionAccess.CanInsert, PageOptionAccess.CanDelete, true, null, FileListPageSize, Unit.Percentage(100), PageOptionAccess.CanInsert);
            }

            // Registered on every request, postbacks included; e.g. 10 rows sets the table height
            // to 230 (RowsHeight plus 10).
            if (UseVisualInterfaceFileListNumberOfRows)
            {
                //Esta operacao e recorrente, far-se-a o custo de perda de eficiencia do codigo, para duplicidade de codigo
                var setHeight = String.Format("$('#wucFileList1_TableFileList').css('height', {0});", RowsHeight + 10);
                System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, GetType(), "ResizePanel", setHeight, true);
            }
        }

        #region WebControls Events

        /// <summary>
        /// The popup is 420x180, or 490x400 for Cape Verde companies, whose edit page has the extra
        /// transport and contact rows. Always returns true once the command is handled.
        /// </summary>
        private bool wucFileList1_ControlCommand(wucFileList.eCommandType command, string ItemID)
        {
            var windowWidth = 420;
            var windowHeight = 180;

            if (CurrentSession.CompanyCertificationCountry == CertificationTools.eCertificationCountry.CapeVerde)
            {
                windowWidth += 70;
                windowHeight += 220;
            }

            switch (command)
            {
                case wucFileList.eCommandType.Select:
                    Window.Open("ShippingTypeEdit",
                                "|ShippingTypeEditTitle",
                                "MFiles/ShippingTypeEdit.aspx?id=" + ItemID, windowWidth, windowHeight);
                    break;
                case wucFileList.eCommandType.Clone:
                    Window.Open("ShippingTypeEdit",
                                "|ShippingTypeCloneTitle",
                                "MFiles/ShippingTypeEdit.aspx?cloneid=" + ItemID, windowWidth, windowHeight);
                    break;
                case wucFileList.eCommandType.Insert:
                    // The text built from the selected ShippingTypeCode content in the
                    // ?defaultCode={0} pattern is appended to the edit page URL, which keeps at
                    // most three characters of the code.
                    string defaultCode = wucFileList1.GetContentIfSelectedField("ShippingTypeCode", "?defaultCode={0}");
                    Window.Open("ShippingTypeEdit",
                                "|ShippingTypeInsertTitle",
                                "MFiles/ShippingTypeEdit.aspx" + defaultCode, windowWidth, windowHeight);
                    break;
                case wucFileList.eCommandType.Delete:
                    RemoveShippingType(Convert.ToInt32(ItemID));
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

        #endregion

        #region Private wucFileList Methods

        /// <summary>
        /// Deletes the row with the given ID and refreshes the list; an unknown ID does nothing and
        /// shows no message.
        /// </summary>
        private void RemoveShippingType(int ID)
        {
            try
            {
                IQueryable<ShippingType> RemovehippingType = from shippingtype in CompanyDatabase.ShippingTypes
                                                             where shippingtype.ID == ID
                                                             select shippingtype;
                if (RemovehippingType.Any())
                {
                    CompanyDatabase.ShippingTypes.DeleteOnSubmit(RemovehippingType.First());
                    CompanyDatabase.SubmitChanges();

                    wucFileList1.UpdateFileList(false);
                }
            }
            catch (Exception exc)
            {
                bool unexpectedError = true;

                string strError = Resource.GetString("ShippingTypeErrorRemoving");
                if (exc is SqlException)
                {
                    // SQL Server error 547 is a constraint conflict, meaning other data still
                    // references this shipping type. The user gets the in-use message and nothing
                    // is logged, while any other error is logged as fatal.
                    if (((SqlException)exc).Number.Equals(547))
                    {
                        strError = Resource.GetString("ShippingTypeErrorRemovingInUse");
                        unexpectedError = false;
                    }
                }

                if (unexpectedError)
                {
                    LogTools.Add(Web.LogTools.eType.FatalError, exc.Message, Global.GetFormatedException(exc, Request));
                }

                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), strError);
            }
        }
        #endregion
    }
    #endregion
}
