/*
 * Lists a company's label templates in a file-list control and opens an edit, clone or insert
 * window for the chosen row. OnInit runs before Page_Load and decides whether the terminal's
 * configured row count replaces the list's default page size. On the first request it grows the
 * window to fit that count. Page_Load fills template data, defines the columns and starts the list
 * only on the first request, but hooks row binding on every request. Deletes go through
 * RemoveLabelTemplate, which turns failures into a message and logs only unexpected errors.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;


namespace Web.MFiles
{
    public partial class LabelTemplateFileList : WebUIBasePage
    {
        /// <summary>
        /// Thrown as an exception message by RemoveLabelTemplate and matched by text in its catch
        /// block, so the in-use case shares the foreign-key handling.
        /// </summary>
        private const string EXCEPTION_LABEL_TEMPLATE_IN_USE = "ExceptionLabelTemplateInUse";

        // Os valores definidos são o nº de coluna no FileList
        enum eColumn
        {
            Designation = 2,
            Type = 3,
            Download = 4
        }

        #region Vars

        /// <summary>
        /// Height in pixels per list row, used to derive RowsHeight.
        /// </summary>
        private const int ListLineHeight = 22;
        private const int WindowWidth = 630;
        private const int WindowHeight = 190;

        /// <summary>
        /// Recomputed in OnInit on every request, since instance fields do not survive postbacks;
        /// it stays 0 when the terminal setting is not used.
        /// </summary>
        private int RowsHeight;
        private int FileListPageSize;
        /// <summary>
        /// True only when the terminal sets a non-zero row count that differs from the control's
        /// default page size.
        /// </summary>
        private bool UseVisualInterfaceFileListNumberOfRows;

        #endregion

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            wucFileList1.OnCommand += wucFileList1_ControlCommand;

            // Configurações do terminal para "número de linhas na lista"
            UseVisualInterfaceFileListNumberOfRows = false;
            if (CurrentSession.TerminalConfiguration.VisualInterface != null &&
                CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != 0 &&
                CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows != wucFileList1.iPageSize)
            {
                UseVisualInterfaceFileListNumberOfRows = true;
                // For example, 10 rows give 10 × 22 = 220 pixels, so the window height becomes 190
                // + 220 = 410.
                RowsHeight = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows * ListLineHeight;

                if (!IsPostBack)
                {
                    // Done only on the first request so postbacks do not resize the window again.
                    Window.Resize(WindowWidth, WindowHeight + RowsHeight, true);
                }
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            wucMessagePanel1.ClearMessage();

            if (!IsPostBack)
            {
                // Templates are refreshed before the list is built, so the first query sees the
                // updated and newly added labels.
                new Web.BusinessFunctions.BFTemplate(CompanyDatabase).UpdateExistingTemplatesContent(CurrentSession.Company.Number);

                new Web.BusinessFunctions.BFTemplate(CompanyDatabase).AddNewLabels(CurrentSession.Company.Number);
                
                // The hidden ID field supplies the key used by the commands and the download link.
                wucFileList1.AddField(new WebUserControls.cListField { DataField = "ID", Visible = false, FieldType = typeof(int) });
                wucFileList1.AddField("Designation", Resource.GetString("LabelTemplateDesignation"), true, new Unit(360, UnitType.Pixel), HorizontalAlign.Left, "", "", true, typeof(string), true);
                wucFileList1.AddField("Filename", Resource.GetString("LabelTemplateType"), false, Unit.Empty, HorizontalAlign.Center, "", "", true, typeof(string), false);
                wucFileList1.AddField("Filename", Resource.GetString("LabelTemplateDownload"), false, new Unit(20, UnitType.Pixel), HorizontalAlign.Center, "", "", true, typeof(string), false).ClickEvent = false;
                wucFileList1.AddField("Filename", Resource.GetString("LabelTemplateFilename"), false, Unit.Empty, HorizontalAlign.Center, "", "", false, typeof(string), true);//esta apenas oculto a idéia é mostrar ele em todo relatório e impressão de etiquetas.

                wucFileList1.SetExtraFilter(Resource.GetString("FileListOnlyActiveLabelTemplates"), "FileListOnlyActiveLabelTemplates", "IsActive=true", true);

                // Falls back to the control's own page size unless the terminal setting applies.
                FileListPageSize = wucFileList1.iPageSize;

                if (UseVisualInterfaceFileListNumberOfRows)
                {
                    FileListPageSize = CurrentSession.TerminalConfiguration.VisualInterface.FileListNumberOfRows;
                }

                wucFileList1.InitList("LabelTemplates", "Designation", "ID", PageOptionAccess.CanInsert, PageOptionAccess.CanDelete, true, null, FileListPageSize, new Unit(100, UnitType.Percentage), PageOptionAccess.CanInsert, true);
            }

            // Subscribed outside the IsPostBack check because event handlers are not kept between
            // requests.
            wucFileList1.OnRowDataBound += RowDataBound;

            if (UseVisualInterfaceFileListNumberOfRows)
            {
                // Adds 10 pixels to the row height, so 10 rows give a table height of 230.
                var script = string.Format("$('#wucFileList1_TableFileList').css('height', {0});", RowsHeight + 10);
                ScriptManager.RegisterClientScriptBlock(Page, GetType(), "ResizePanel", script, true);
            }
        }

        #region FileList

        /// <summary>
        /// Runs once for each bound row and fills the cells that eColumn points to.
        /// </summary>
        private void RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Add the tooltip. Truncate is done on the client
            e.Row.Cells[(int)eColumn.Designation].Attributes.Add("title", Server.HtmlDecode(e.Row.Cells[(int)eColumn.Designation].Text));

            // Determinar o tipo de ficheiro
            string path = DataBinder.Eval(e.Row.DataItem, "Filename").ToString();

            // A path with no backslash counts as internal, and one with a backslash as custom. For
            // example, "dir\Label.LBL" shows the custom text with "(.lbl)".
            e.Row.Cells[(int)eColumn.Type].Text = string.Format("{0} ({1})", Resource.GetString(path.IndexOf(@"\") < 0 ? "LabelTemplateTypeInternal" : "LabelTemplateTypeCustom"), System.IO.Path.GetExtension(path).ToLower());

            // Determinar o nome do ficheiro para aparecer em tooltip
            string filename = path;
            // Only the part after the first backslash is kept, so "a\b\c.lbl" gives "b\c.lbl" as
            // the tooltip.
            int i = path.IndexOf(@"\");
            if (i >= 0)
            {
                filename = path.Substring(i + 1);
            }

            // Colocar o botão de download
            e.Row.Cells[(int)eColumn.Download].Text = string.Format("<a href='{0}' target='_blank' title='{2}'><img src='{1}download.png' border='0' /></a>",
                                                                    String.Format("{0}?type={1}&ID={2}", CurrentSession.Path.HTTP.DownloadPage, (byte)eDownloadType.LabelTemplates, Convert.ToUInt32(DataBinder.Eval(e.Row.DataItem, "ID"))),
                                                                    CurrentSession.Style.ImagesPath,
                                                                    Server.HtmlEncode(filename));
        }

        /// <summary>
        /// Returns true for every command. Select and Clone pass the row ID in different query
        /// keys, and Insert passes none.
        /// </summary>
        private bool wucFileList1_ControlCommand(WebUserControls.wucFileList.eCommandType command, string ItemID)
        {
            switch (command)
            {
                case WebUserControls.wucFileList.eCommandType.Select:
                    Window.Open("LabelTemplateEdit", "|LabelTemplateEditTitle", @"MFiles/LabelTemplateEdit.aspx?id=" + ItemID, 580, 210);
                    break;

                case WebUserControls.wucFileList.eCommandType.Clone:
                    Window.Open("LabelTemplateEdit", "|LabelTemplateCloneTitle", @"MFiles/LabelTemplateEdit.aspx?cloneid=" + ItemID, 580, 210);
                    break;

                case WebUserControls.wucFileList.eCommandType.Insert:
                    Window.Open("LabelTemplateEdit", "|LabelTemplateInsertTitle", @"MFiles/LabelTemplateEdit.aspx", 580, 210);
                    break;

                case WebUserControls.wucFileList.eCommandType.Exit:
                    Window.Close();
                    break;

                case WebUserControls.wucFileList.eCommandType.Delete:
                    // ItemID must parse as an int here, or Convert throws before the try block in
                    // RemoveLabelTemplate.
                    RemoveLabelTemplate(Convert.ToInt32(ItemID));
                    break;

                default:
                    wucMessagePanel1.ClearMessage();
                    break;
            }

            return true;
        }

        private void RemoveLabelTemplate(int ID)
        {
            try
            {
                var bf = new BusinessFunctions.BFDigitalArchive(CompanyDatabase);
                int referencesCount;
                bool isItemFromTemplateController;
                // A false return with references raises the in-use exception. A false return
                // without references shows the generic-template message only when the item is not
                // from the template controller.
                if (!bf.DeleteLabelTemplate(CurrentSession.Company.Number, ID, out referencesCount, out isItemFromTemplateController))
                {
                    if (referencesCount > 0)
                    {
                        throw new Exception(EXCEPTION_LABEL_TEMPLATE_IN_USE);
                    }

                    if (!isItemFromTemplateController)
                    {
                        wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("LabelTemplateErrorCantRemoveGenericLabelTemplates"));
                    }
                }

                // Also runs after a false return that did not throw, so the list shows the current
                // state.
                wucFileList1.UpdateFileList(false);
            }
            catch (Exception exc)
            {
                bool addLog = true;
                string message = Resource.GetString("LabelTemplateErrorRemoving");

                if (exc is SqlException || exc.Message == EXCEPTION_LABEL_TEMPLATE_IN_USE)
                {
                    // The text check comes first, so the SqlException cast is reached only when
                    // exc is a SqlException. Error 547 is a foreign-key violation and gets the
                    // same in-use message without a log entry.
                    if (exc.Message == EXCEPTION_LABEL_TEMPLATE_IN_USE || ((SqlException)exc).Number.Equals(547)) // Violation of FOREIGN KEY constraint
                    {
                        message = Resource.GetString("LabelTemplateErrorRemovingInUse");
                        addLog = false;
                    }
                }

                if (addLog)
                {
                    // Only errors other than in-use are logged as fatal, and the user sees the
                    // generic removal message.
                    LogTools.Add(LogTools.eType.FatalError, exc.Message, Global.GetFormatedException(exc, Request));
                }

                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), message);
            }
        }
        #endregion
    }
}
