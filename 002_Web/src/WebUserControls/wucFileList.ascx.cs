/*
 * Shows a paged, sortable GridView over a LINQ data source, with a filter panel of one or more
 * rows that each turn a chosen field and typed values into dynamic where-text. The host page adds
 * fields with AddField, configures the list with InitList and the Set/Add methods, and receives
 * every user action through OnCommand. On the first request fileList_Load builds the grid columns,
 * the separate header table and the filter rows, and it re-adds the filter rows on every postback.
 * UpdateWhere joins the filter text, a fixed query and an optional extra filter into the data
 * source's Where before each bind. Field definitions and filter state are kept in Session under
 * keys built from UniqueSessionName, the page type and the window ID, while most other settings
 * are kept in ViewState.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Text;

namespace Web.WebUserControls
{
    public partial class wucFileList : System.Web.UI.UserControl
    {
        #region Fields

        /// <summary>
        /// Pixel height of one grid line. When GridFixedHeight is empty, fileList_PreRender sizes
        /// the table to iPageSize + 1 lines, so a page size of 10 gives 11 * 20 = 220px.
        /// </summary>
        private const int FilterLineHeight = 20;

        /// <summary>
        /// Host callback for every action the control forwards: Filter, Refresh (sent as Filter),
        /// Insert, Exit, extra buttons and the row commands. Its bool result is read only for
        /// deletes, where true makes the list step back a page if the deleted row was the only one
        /// shown.
        /// </summary>
        public Func<eCommandType, string, bool> OnCommand;

        /// <summary>
        /// Called for each data row after the row's CSS class and mouse-over handlers are set but
        /// before the per-cell formatting, so the handler still sees the raw cell text.
        /// </summary>
        public Action<object, GridViewRowEventArgs> OnRowDataBound;
        /// <summary>
        /// Per-cell hook, called only for fields with CellDrawEvent set. After the cell it receives
        /// the row's ReferenceFieldID value, the field's DataField, the span format with a {0}
        /// slot, and the cell text before wrapping. While it is set, EnumItems values are not
        /// translated to their display text.
        /// </summary>
        public Action<object, GridViewRowEventArgs, TableCell, string, string, string, string> OnCellDataBound;

        /// <summary>
        /// Receives the complete where-text each time UpdateWhere finishes building it, after the
        /// fixed query and extra filter are added.
        /// </summary>
        public Action<string> OnGetFilterParameters;

        /// <summary>
        /// Asked before a pager button moves the page; returning false keeps the current page, but
        /// btnPager_Click still rebuilds the where-text.
        /// </summary>
        public Func<bool> OnPageChange;

        /// <summary>
        /// Value hooks that take (data field, value) and return the value to use. The first is
        /// applied to the From or single value, the second to the To value, in every filter content
        /// type that reads them.
        /// </summary>
        public Func<string, string, string> TransformFilterValue1;
        public Func<string, string, string> TransformFilterValue2;

        /// <summary>
        /// When true, the first non-postback bind moves the grid to its last page in
        /// fileList_DataBound.
        /// </summary>
        public bool StartFromLastPage;
        /// <summary>
        /// Set by a Filter click when the new where-text equals the one from the previous Filter
        /// click; fileList_DataBound reads it to auto-select a single result. It is a plain field,
        /// so it only holds within the current request.
        /// </summary>
        private bool RepeatedFilter;

        /// <summary>
        /// Column definitions are kept in Session rather than ViewState, under a key unique to this
        /// control, page type and window. The getter returns null when the session has no entry,
        /// which OnInit handles by creating a new list.
        /// </summary>
        public List<cListField> ListFields
        {
            get
            {
                return Session[GetSessionUniqueName("ListFields")] as List<cListField>;
            }
            set
            {
                Session[GetSessionUniqueName("ListFields")] = value;
            }
        }

        /// <summary>
        /// Example: "ListFields" with UniqueSessionName "A", page type "Web.Pages.X" and window
        /// "W1" gives "ListFields_A_Web.Pages.X_W1". Two lists on one page in the same window share
        /// these keys unless each gets its own name through SetUniqueSessionName.
        /// </summary>
        private string GetSessionUniqueName(string sessionName)
        {
            return sessionName + "_" + UniqueSessionName + "_" + Page.GetType().FullName + "_" + ((WebUIBasePage)Page).Window.ID;
        }

        /// <summary>
        /// The ViewState key includes ClientID. InitList with arguments clears the flag, so the
        /// parameterless InitList rebuilds on its next call; once true, that call does nothing.
        /// </summary>
        private bool bInited
        {
            get
            {
                return ViewState["bInited" + ClientID] != null && Convert.ToBoolean(ViewState["bInited" + ClientID]);
            }
            set
            {
                ViewState["bInited" + ClientID] = value;
            }
        }
        public bool ShowCloneColumn
        {
            get
            {
                return ViewState["ShowCloneColumn"] != null && Convert.ToBoolean(ViewState["ShowCloneColumn"]);
            }
            set
            {
                ViewState["ShowCloneColumn"] = value;
            }
        }
        public bool ShowDeleteColumn
        {
            get
            {
                return ViewState["ShowDeleteColumn"] != null && Convert.ToBoolean(ViewState["ShowDeleteColumn"]);
            }
            set
            {
                ViewState["ShowDeleteColumn"] = value;
            }
        }
        public bool Editable
        {
            get
            {
                return ViewState["Editable"] != null && Convert.ToBoolean(ViewState["Editable"]);
            }
            set
            {
                ViewState["Editable"] = value;
            }
        }
        /// <summary>
        /// Format string used as the click script instead of the default one: {0} is the row's
        /// reference value, {1} the window ID and {2} the parent window ID. An empty value selects
        /// the default script in fileList_RowDataBound.
        /// </summary>
        public string OnCellClick
        {
            get
            {
                if (ViewState["OnCellClick"] != null)
                {
                    return ViewState["OnCellClick"].ToString();
                }
                return "";
            }
            set
            {
                ViewState["OnCellClick"] = value;
            }
        }

        /// <summary>
        /// Unlike most flags here, a missing ViewState value reads as true, so row highlighting on
        /// mouse-over is on unless turned off.
        /// </summary>
        public bool UseMouseOverStyle
        {
            get
            {
                return ViewState["UseMouseOverStyle"] == null || Convert.ToBoolean(ViewState["UseMouseOverStyle"]);
            }
            set
            {
                ViewState["UseMouseOverStyle"] = value;
            }
        }

        /// <summary>
        /// An unset or empty value falls back to the resource text, so passing "" to InitList keeps
        /// the standard confirmation message.
        /// </summary>
        public string strDeleteMessage
        {
            get
            {
                if (ViewState["strDeleteMessage"] != null && Convert.ToString(ViewState["strDeleteMessage"]) != "")
                {
                    return Convert.ToString(ViewState["strDeleteMessage"]);
                }
                return ((WebUIBasePage)Page).Resource.GetString("|FileListDeleteConfirmationMessage");
            }
            set
            {
                ViewState["strDeleteMessage"] = value;
            }
        }
        public string strTableName
        {
            get
            {
                if (ViewState["strTableName"] != null)
                {
                    return Convert.ToString(ViewState["strTableName"]);
                }
                return "";
            }
            set
            {
                ViewState["strTableName"] = value;
            }
        }
        public string strContextTypeName
        {
            get
            {
                if (ViewState["strContextTypeName"] != null)
                {
                    return Convert.ToString(ViewState["strContextTypeName"]);
                }
                return "";
            }
            set
            {
                ViewState["strContextTypeName"] = value;
            }
        }
        public string strSelect
        {
            get
            {
                if (ViewState["strSelect"] != null)
                {
                    return Convert.ToString(ViewState["strSelect"]);
                }
                return "";
            }
            set
            {
                ViewState["strSelect"] = value;
            }
        }

        /// <summary>
        /// Sort applied on the first load, a field list that may end in " ASC" or " DESC". InitList
        /// also copies it into DefaultFilterField when that is unset, and fileList_Sorting rewrites
        /// it when FilterSessionName is set.
        /// </summary>
        public string InitialOrder
        {
            get
            {
                if (ViewState["InitialOrder"] != null)
                { 
                     return Convert.ToString(ViewState["InitialOrder"]);
                }
                return "";
            }
            set
            {
                ViewState["InitialOrder"] = value;
            }
        }
        /// <summary>
        /// Data field whose value identifies a row: it becomes the command argument of the select
        /// link and the clone and delete buttons, and it is passed to OnCellDataBound.
        /// </summary>
        public string ReferenceFieldID
        {
            get
            {
                if (ViewState["ReferenceFieldID"] != null)
                {
                    return Convert.ToString(ViewState["ReferenceFieldID"]);
                }
                return "";
            }
            set
            {
                ViewState["ReferenceFieldID"] = value;
            }
        }
        /// <summary>
        /// Where-text always joined with &amp;&amp; to the filter rows' text. UpdateWhere turns its
        /// single quotes into double quotes before use, so string literals may be written with
        /// either.
        /// </summary>
        public string strFixedQuery
        {
            get
            {
                if (ViewState["strFixedQuery"] != null)
                {
                    return Convert.ToString(ViewState["strFixedQuery"]);
                }
                return "";
            }
            set
            {
                ViewState["strFixedQuery"] = value;
            }
        }
        /// <summary>
        /// Data field preselected in a new filter row's drop-down; compared with each filterable
        /// field's DataField in InitList.
        /// </summary>
        public string DefaultFilterField
        {
            get
            {
                if (ViewState["DefaultFilterField"] != null)
                {
                    return Convert.ToString(ViewState["DefaultFilterField"]);
                }
                return "";
            }
            set
            {
                ViewState["DefaultFilterField"] = value;
            }
        }
        /// <summary>
        /// Session key under which a copy of the filters is saved after Filter clicks and sorts and
        /// read back on the first load; empty disables both. Set only through
        /// KeepFilterInSession(string).
        /// </summary>
        public string FilterSessionName
        {
            get
            {
                if (ViewState["FilterSessionName"] != null)
                {
                    return Convert.ToString(ViewState["FilterSessionName"]);
                }
                return "";
            }
            private set
            {
                ViewState["FilterSessionName"] = value;
            }
        }
        /// <summary>
        /// Only applied inside InitList with arguments, so it has to be set before that call to
        /// change the insert button.
        /// </summary>
        public string InsertButtonText
        {
            get
            {
                if (ViewState["InsertButtonText"] != null)
                {
                    return Convert.ToString(ViewState["InsertButtonText"]);
                }
                return "";
            }
            set
            {
                ViewState["InsertButtonText"] = value;
            }
        }
        /// <summary>
        /// Parsed with new Unit(...) inside InitList with arguments, so it must be a valid unit
        /// text such as "120px" and be set before that call.
        /// </summary>
        public string InsertButtonWidth
        {
            get
            {
                if (ViewState["InsertButtonWidth"] != null)
                {
                    return Convert.ToString(ViewState["InsertButtonWidth"]);
                }
                return "";
            }
            set
            {
                ViewState["InsertButtonWidth"] = value;
            }
        }

        /// <summary>
        /// Set by SetExtraFilter; UpdateWhere appends it only while cbExtraFilter is checked.
        /// </summary>
        public string ExtraFilterQuery
        {
            get
            {
                if (ViewState["ExtraFilterQuery"] != null)
                {
                    return Convert.ToString(ViewState["ExtraFilterQuery"]);
                }
                return "";
            }
            set
            {
                ViewState["ExtraFilterQuery"] = value;
            }
        }
        /// <summary>
        /// A missing value reads as true, so deletes ask for confirmation unless this is turned
        /// off; when false, AskConfirmationForDelete deletes at once.
        /// </summary>
        public bool AskConfirmationOnDelete
        {
            get
            {
                return ViewState["AskConfirmationOnDelete"] == null
                       || Convert.ToBoolean(ViewState["AskConfirmationOnDelete"]);
            }
            set
            {
                ViewState["AskConfirmationOnDelete"] = value;
            }
        }
        /// <summary>
        /// Part of every Session key built by GetSessionUniqueName; empty by default.
        /// </summary>
        public string UniqueSessionName
        {
            get
            {
                if (ViewState["UniqueSessionName"] != null)
                {
                    return Convert.ToString(ViewState["UniqueSessionName"]);
                }
                return "";
            }
            private set
            {
                ViewState["UniqueSessionName"] = value;
            }
        }
        /// <summary>
        /// Changing the name moves ListFields to a new Session key and starts it empty, so call
        /// this before any AddField.
        /// </summary>
        public void SetUniqueSessionName(string uniqueSessionName)
        {
            this.UniqueSessionName = uniqueSessionName;
            this.ListFields = new List<cListField>();
        }

        /// <summary>
        /// A missing value reads as true.
        /// </summary>
        public bool ForceFocusOnFilter
        {
            get
            {
                return ViewState["ForceFocusOnFilter"] == null || Convert.ToBoolean(ViewState["ForceFocusOnFilter"]);
            }
            set
            {
                ViewState["ForceFocusOnFilter"] = value;
            }
        }
        /// <summary>
        /// A missing value reads as true, so OnLoad sets the exit button's client script to close
        /// the window unless this is turned off.
        /// </summary>
        public bool ExitButtonCloseAutomatically
        {
            get
            {
                return ViewState["ExitButtonCloseAutomatically"] == null || Convert.ToBoolean(ViewState["ExitButtonCloseAutomatically"]);
            }
            set
            {
                ViewState["ExitButtonCloseAutomatically"] = value;
            }
        }
        /// <summary>
        /// A missing value reads as true; fileList_DataBound auto-selects a lone result after a
        /// repeated Filter unless this is turned off.
        /// </summary>
        public bool AutoSelectIfOnlyOneAfterFilter
        {
            get
            {
                return ViewState["AutoSelectIfOnlyOneAfterFilter"] == null || Convert.ToBoolean(ViewState["AutoSelectIfOnlyOneAfterFilter"]);
            }
            set
            {
                ViewState["AutoSelectIfOnlyOneAfterFilter"] = value;
            }
        }
        /// <summary>
        /// Also gates forwarding of the Insert command and the Insert key override. fileList_Load
        /// may overwrite it from the HWProps query value.
        /// </summary>
        public bool ShowInsertButton
        {
            get
            {
                return ViewState["ShowInsertButton"] != null && Convert.ToBoolean(ViewState["ShowInsertButton"]);
            }
            set
            {
                ViewState["ShowInsertButton"] = value;
            }
        }
        /// <summary>
        /// Also gates forwarding of the Exit command; copied to the exit button's visibility on the
        /// first request.
        /// </summary>
        public bool ShowExitButton
        {
            get
            {
                return ViewState["ShowExitButton"] != null && Convert.ToBoolean(ViewState["ShowExitButton"]);
            }
            set
            {
                ViewState["ShowExitButton"] = value;
            }
        }

        /// <summary>
        /// Replaced in fileList_Load by the instance from Session on postbacks, or by a clone of
        /// the saved filters on a first load with FilterSessionName. Until then this instance
        /// collects the fields added by InitList and the defaults from AddFieldDateDefaultContent.
        /// </summary>
        private cNewFilters Filters = new cNewFilters();

        public bool ForceShowFilter
        {
            get
            {
                return ViewState["ForceShowFilter"] != null && Convert.ToBoolean(ViewState["ForceShowFilter"]);
            }
            set
            {
                ViewState["ForceShowFilter"] = value;
            }
        }

        /// <summary>
        /// Plain field, not ViewState, so it returns to 10 on each request unless InitList with
        /// arguments sets it again; PageSize is set from it only on the first request, but the
        /// table height uses it every request.
        /// </summary>
        public int iPageSize = 10;

        /// <summary>
        /// When empty, InitList sets the main div to 500px wide.
        /// </summary>
        public Unit GridWidth = Unit.Empty;
        public Unit GridFixedHeight = Unit.Empty;
        /// <summary>
        /// When true, OnLoad makes Enter on the form press the filter button; the next flag maps
        /// Escape to the exit button.
        /// </summary>
        public bool OverrideEnterKey = true;
        public bool OverrideEscapeKey = true;

        /// <summary>
        /// Reference value of the last data row bound; when the page holds a single row it is that
        /// row, which the auto-select in fileList_DataBound sends to OnCommand.
        /// </summary>
        private string LastBoundRowID = "";
        /// <summary>
        /// Escaped value of the ParentUpdate field of the last bound row; only set when the window
        /// has a ParentUpdate, and used by the auto-select script.
        /// </summary>
        private string LastBoundRowHelpFieldValue = "";
        #endregion

        /// <summary>
        /// When set, UCDataSource2_ContextCreating builds a data context for that company's
        /// database instead of using the page's contexts.
        /// </summary>
        public int? CompanyID { get; set; }

        /// <summary>
        /// Everything, including base.OnInit, is skipped when the page reports a lost session.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            if (((WebUIBasePage)Page).SessionLost)
            {
                return;
            }

            // Event handlers are not kept between requests, so every button is wired again on each
            // init; all of them route through FileList_OnCommand, which dispatches on the command
            // name.
            this.wucButtonInsert.OnButtonClick += FileList_OnCommand;
            this.wucButtonExit.OnButtonClick += FileList_OnCommand;
            this.wucButtonFilter.OnButtonClick += FileList_OnCommand;

            this.wucButtonExtraButton1.OnButtonClick += FileList_OnCommand;
            this.wucButtonExtraButton2.OnButtonClick += FileList_OnCommand;
            this.wucButtonExtraButton3.OnButtonClick += FileList_OnCommand;
            this.wucButtonExtraButton4.OnButtonClick += FileList_OnCommand;

            this.wucButtonExtraButtonRight1.OnButtonClick += FileList_OnCommand;
            this.wucButtonExtraButtonRight2.OnButtonClick += FileList_OnCommand;
            this.wucButtonExtraButtonRight3.OnButtonClick += FileList_OnCommand;

            this.ibAddFilter.ImageUrl = string.Format("{0}up.png", ((WebUIBasePage)Page).CurrentSession.Style.ImagesPath);

            // RefreshList posts back through the filter button, so calling it from the client acts
            // like a Filter click and returns to the first page.
            String csname1 = "RefreshList";
            String scriptServiceMethodJS = "function RefreshList()\n" +
                               "{\n" +
                               this.Page.ClientScript.GetPostBackEventReference(this.wucButtonFilter.Linkbutton, "") +
                               ";\n}\n";
            this.Page.ClientScript.RegisterClientScriptBlock(GetType(), csname1, scriptServiceMethodJS, true);

            // RefreshListKeepPage posts back through lnkRefresh, whose Refresh command rebuilds
            // the where-text without touching PageIndex.
            String csname3 = "RefreshListKeepPage";
            String scriptServiceMethodJS3 = "function RefreshListKeepPage()\n" +
                               "{\n" +
                               this.Page.ClientScript.GetPostBackEventReference(this.lnkRefresh, "") +
                               ";\n}\n";
            this.Page.ClientScript.RegisterClientScriptBlock(GetType(), csname3, scriptServiceMethodJS3, true);


            // ReloadList reloads the whole document, which also repeats its last request.
            String csname2 = "ReloadList";
            String scriptServiceMethodJS2 = "function ReloadList()\n" +
                               "{\n" +
                               "   document.location.reload();" +
                               "\n}\n";
            this.Page.ClientScript.RegisterClientScriptBlock(GetType(), csname2, scriptServiceMethodJS2, true);

            // On a first request the field list is emptied so AddField calls start from nothing;
            // on postbacks the list in Session is reused unless the session no longer has it.
            if (ListFields == null || !IsPostBack)
            {
                ListFields = new List<cListField>();
            }

            base.OnInit(e);
        }

        /// <summary>
        /// Replaces the fixed query, returns to the first page and rebuilds the where-text; the
        /// grid rebinds with it.
        /// </summary>
        public void SetQuery(string newquery)
        {
            fileList.PageIndex = 0;
            strFixedQuery = newquery;            
            this.UpdateWhere();
        }

        /// <summary>
        /// Per-window Session key; fileList_RowCommand removes it before handling any row command.
        /// </summary>
        private string GetListLastFilterSessionName()
        {
            return "FileListLastFilter_" + ((WebUIBasePage)Page).Window.ID;
        }

        /// <summary>
        /// Dispatches the commands of the toolbar buttons and lnkRefresh to OnCommand as
        /// eCommandType values; only Filter and Refresh change the list itself.
        /// </summary>
        private void FileList_OnCommand(string command, string argument)
        {
            if (command == "Filter")
            {
                // Must run before UpdateWhere: IsRepeated both compares the current filter
                // where-text with the one stored at the last Filter click and stores the new one.
                this.RepeatedFilter = this.Filters.IsRepeated();

                this.fileList.PageIndex = 0;
                // Saves a copy of the filter rows under FilterSessionName, so the list opens with
                // them when it is loaded again.
                if (!string.IsNullOrEmpty(FilterSessionName))
                {
                    this.KeepFilterInSession();
                }
                this.UpdateWhere();
                if (this.OnCommand != null)
                {
                    this.OnCommand(eCommandType.Filter, argument);
                }

                return;
            }
            // Any command other than Filter resets the stored where-text, so the first Filter
            // click after it never counts as repeated.
            Filters.ClearLastFilter();
            // Refresh keeps the current page; the host is told Filter so it can treat both the
            // same.
            if (command == "Refresh")
            {
                this.UpdateWhere();
                if (this.OnCommand != null)
                {
                    this.OnCommand(eCommandType.Filter, argument);
                }
            }
            else if (command == "Insert")
            {
                // Insert is forwarded only while the insert button is meant to be shown, which
                // also blocks it when HWProps removed it.
                if (this.OnCommand != null && ShowInsertButton)
                {
                    this.OnCommand(eCommandType.Insert, argument);
                }
            }
            else if (command == "Exit")
            {
                if (this.OnCommand != null && ShowExitButton)
                {
                    this.OnCommand(eCommandType.Exit, argument);
                }
            }
            else if (command == "ExtraButton")
            {
                if (this.OnCommand != null)
                {
                    this.OnCommand(eCommandType.ExtraButton, argument);
                }
            }
            else
            {
                if (this.OnCommand != null)
                {
                    this.OnCommand(eCommandType.Unknown, argument);
                }
            }
        }

        /// <summary>
        /// Loads the client script and style sheet, sets up the standard buttons on the first
        /// request, and maps the Enter, Escape and Insert keys to the filter, exit and insert
        /// buttons.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            if (((WebUIBasePage) Page).SessionLost)
            {
                return;
            }

            this.Page.ClientScript.RegisterClientScriptInclude("FileListScript", ((WebUIBasePage)Page).CurrentSession.Path.HTTP.Scripts + "FileList.js");

            ((WebUIBasePage)Page).AddCSS(((WebUIBasePage)Page).CurrentSession.Style.FileList);

            // Images and button setup are only needed once; the buttons keep their state on
            // postbacks.
            if(!IsPostBack)
            {
                var AjaxProgress = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                if(AjaxProgress != null)
                {
                    AjaxProgress.Src = string.Format("{0}ajaxload2.gif", ((WebUIBasePage)Page).CurrentSession.Style.ImagesPath);
                }

                wucButtonInsert.InitButton("Insert", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonExit.InitButton("Exit", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonFilter.InitButton("Filter", "", wucButton.eType.Search, wucButton.eState.Enable);
            }

            // The exit button normally runs the window's close script. ParentUpdate holds
            // "target|field"; when it is set, only the target part is used, to return focus to the
            // caller's text box through parent.SetFocusOnTextBox.
            if (ExitButtonCloseAutomatically)
            {
                string scriptExit = ((WebUIBasePage)Page).Window.GetCloseScript();

                if (((WebUIBasePage)Page).Window.ParentUpdate != "")
                {
                    string[] strUpdates;
                    strUpdates = ((WebUIBasePage)Page).Window.ParentUpdate.Split('|');
                    scriptExit = "javascript: " + "parent.SetFocusOnTextBox('" + ((WebUIBasePage)Page).Window.ID + "','" + ((WebUIBasePage)Page).Window.ParentID + "','" + strUpdates[0] + "',true);";
                }
                
                wucButtonExit.OnClick = scriptExit;
            }
            base.OnLoad(e);

            if (OverrideEnterKey)
            {
                ((WebUIBasePage)Page).OverrideFormKeyEnter(wucButtonFilter, true);
            }

            if (OverrideEscapeKey)
            {
                ((WebUIBasePage)Page).OverrideFormKeyEscape(wucButtonExit);
            }

            // The Insert key is mapped only while the insert button is shown.
            if (ShowInsertButton)
            {
                ((WebUIBasePage)Page).OverrideFormKeyInsert(wucButtonInsert);
            }
        }

        /// <summary>
        /// Only records the Session key; the filters are saved later by Filter clicks and sorts,
        /// and read back in InitList and fileList_Load on a first load.
        /// </summary>
        public void KeepFilterInSession(string SessionName)
        {
            FilterSessionName = SessionName;
        }
        /// <summary>
        /// The parameters left out take the defaults of cListField.
        /// </summary>
        public cListField AddField(string datafield,
                                string headertext,
                                bool sortable,
                                Unit width,
                                HorizontalAlign horizontalalign,
                                string format = "",
                                string tooltip = "",
                                bool visible = true,
                                Type fieldtype = null,
                                bool infilter = false)
        {
            // A null fieldtype becomes int, which InitList registers for filtering as a from/to
            // number range if the field is in the filter.
            ListFields.Add(
                new cListField(datafield, headertext, sortable, width, horizontalalign, format, tooltip, visible, fieldtype ?? typeof(int), infilter)
                );
            // Returns the stored instance so the caller can set further properties, such as
            // EnumItems, SortFields or ClickEvent, before InitList reads them.
            return ListFields[ListFields.Count - 1];
        }
        public cListField AddField(cListField field)
        {
            ListFields.Add(field);
            return ListFields[ListFields.Count - 1];
        }

        /// <summary>
        /// Same as the full overload with an empty fixed query.
        /// </summary>
        public void InitList(string tablename, 
                             string inicialOrder, 
                             string idreference, 
                             bool haveclone, 
                             bool havedelete, 
                             bool edit, 
                             string deletestring, 
                             int ipagesize, 
                             Unit width, 
                             bool haveinsert = false,
                             bool haveexit = true)
        {
            InitList(tablename, inicialOrder, idreference, haveclone, havedelete, edit, deletestring, ipagesize, width, haveinsert, haveexit, "");
        }
        public void InitList(
                             string tablename,
                             string inicialOrder,
                             string idreference,
                             bool haveclone,
                             bool havedelete,
                             bool edit,
                             string deletestring,
                             int ipagesize,
                             Unit width,
                             bool haveinsert,
                             bool haveexit,
                             string fixedquery
                            )
        {
           

            ShowCloneColumn = haveclone;
            ShowDeleteColumn = havedelete;
            Editable = edit;
            strDeleteMessage = deletestring;
            strTableName = tablename;
            InitialOrder = inicialOrder;
            // Fills DefaultFilterField only when it is unset, so a value set before InitList wins
            // over the initial order.
            if(string.IsNullOrEmpty(DefaultFilterField))
            {
                DefaultFilterField = inicialOrder;
            }
            ReferenceFieldID = idreference;
            iPageSize = ipagesize;
            GridWidth = width;
            ShowExitButton = haveexit;
            ShowInsertButton = haveinsert;
            // Forces the parameterless InitList to rebuild on its next call; fileList_Load calls
            // it on the first request.
            this.bInited = false;
            strFixedQuery = fixedquery;


            if (!string.IsNullOrEmpty(InsertButtonText))
            {
                this.wucButtonInsert.Text = InsertButtonText;
            }

            if (!string.IsNullOrEmpty(InsertButtonWidth))
            {
                this.wucButtonInsert.Width = new Unit(InsertButtonWidth);
            }
        }
        /// <summary>
        /// Runs only while bInited is false. On the first request it adds one grid column per field
        /// in ListFields order, registers filterable fields with Filters, hides empty areas,
        /// restores saved filters and applies the initial sort; on later calls it only recomputes
        /// the select projection and the where-text, since the columns added here are not added
        /// again.
        /// </summary>
        public void InitList()
        {
            if (!bInited)
            {
                string strEnumerables;
                
                if(!GridWidth.IsEmpty)
                {
                    FileListMainDiv.Style.Add("Width", GridWidth.ToString());
                }
                else
                {
                    FileListMainDiv.Style.Add("Width", Unit.Pixel(500).ToString());
                }

                // Builds a dynamic LINQ projection of the bounded fields only: with Id and Name
                // bounded and a template field Total, the result is "new (Id,Name)"; with no
                // bounded field it is "new ()".
                strEnumerables = "new (";
                foreach (cListField field in ListFields)
                {
                    if (field.Bounded)
                    {
                        if (strEnumerables != "new (")
                        {
                            strEnumerables += ",";
                        }
                        strEnumerables += field.DataField;
                    }
                }
                strEnumerables += ")";         

                if (!IsPostBack)
                {
                    int iCountFilter = 0;

                    // PageSize is only set here on the first request.
                    this.fileList.PageSize = iPageSize;                    
                    foreach (cListField field in ListFields)
                    {
                        // Unbounded fields get an empty TemplateField; their cells are filled by
                        // OnRowDataBound or OnCellDataBound.
                        if (!field.Bounded)
                        {                            
                            TemplateField templatefield = new TemplateField();

                            fileList.Columns.Add(templatefield);
                            if (field.HeaderText != "")
                            {
                                fileList.Columns[fileList.Columns.Count - 1].HeaderText = field.HeaderText;
                            }
                            fileList.Columns[fileList.Columns.Count - 1].ItemStyle.HorizontalAlign = field.HAlign;
                            fileList.Columns[fileList.Columns.Count - 1].HeaderStyle.HorizontalAlign = HorizontalAlign.Center;
                            fileList.Columns[fileList.Columns.Count - 1].ItemStyle.Wrap = false;

                            if (field.Sortable)
                            {
                                // A field with SortFields sorts by their joined list; otherwise
                                // the header sorts by its own DataField.
                                if(string.IsNullOrEmpty(field.SortFieldsJoined))
                                {
                                    fileList.Columns[fileList.Columns.Count - 1].SortExpression = field.DataField;
                                }
                                else
                                {
                                    fileList.Columns[fileList.Columns.Count - 1].SortExpression = field.SortFieldsJoined;
                                }
                            }

                            if (!field.Width.IsEmpty)
                            {
                                fileList.Columns[fileList.Columns.Count - 1].ItemStyle.Width = field.Width;
                            }
                            fileList.Columns[fileList.Columns.Count - 1].Visible = field.Visible;
                            // The type string picks the filter content class in cNewFilter. Each
                            // string override needs the plain "System.String" text, so only the
                            // first set flag applies, in the order equal, one-way encrypted,
                            // encrypted with key.
                            if (field.InFilter)
                            {
                                string fieldValueType = field.FieldType.ToString();
                                if(field.InFilterStringEqual && fieldValueType == "System.String")
                                {
                                    fieldValueType = "System.StringIdentic";
                                }
                                if (field.InFilterStringSimpleEncryptedOneWay && fieldValueType == "System.String")
                                {
                                    fieldValueType = "System.StringSimpleEncryptedOneWay";
                                }
                                if (field.InFilterStringGenericEncryptWithKey && fieldValueType == "System.String")
                                {
                                    fieldValueType = "System.StringGenericEncryptWithKey";
                                }
                                // isDefault is true only for the field matching
                                // DefaultFilterField, which a new filter row then preselects.
                                Filters.AddField(field, fieldValueType, !string.IsNullOrEmpty(DefaultFilterField) && field.DataField == DefaultFilterField);
                            }

                            iCountFilter++;
                        }
                        else //Bounded
                        {                            
                            BoundField boundfield = new BoundField();
                            
                            boundfield.DataField = field.DataField;

                            if(field.Format != "")
                            {
                                boundfield.DataFormatString = field.Format;
                            }
                            fileList.Columns.Add(boundfield);
                            if (field.HeaderText != "")
                            {
                                fileList.Columns[fileList.Columns.Count - 1].HeaderText = field.HeaderText;
                            }
                            fileList.Columns[fileList.Columns.Count - 1].ItemStyle.HorizontalAlign = field.HAlign;
                            fileList.Columns[fileList.Columns.Count - 1].HeaderStyle.HorizontalAlign = HorizontalAlign.Center;
                            fileList.Columns[fileList.Columns.Count - 1].ItemStyle.Wrap = false;

                            if (field.Sortable)
                            {
                                if (string.IsNullOrEmpty(field.SortFieldsJoined))
                                {
                                    fileList.Columns[fileList.Columns.Count - 1].SortExpression = field.DataField;
                                }
                                else
                                {
                                    fileList.Columns[fileList.Columns.Count - 1].SortExpression = field.SortFieldsJoined;
                                }
                            }

                            if (!field.Width.IsEmpty)
                            {
                                fileList.Columns[fileList.Columns.Count - 1].ItemStyle.Width = field.Width;
                            }
                            fileList.Columns[fileList.Columns.Count - 1].Visible = field.Visible;
                            if (field.InFilter)
                            {
                                string fieldValueType = field.FieldType.ToString();
                                if (field.InFilterStringEqual && fieldValueType == "System.String")
                                {
                                    fieldValueType = "System.StringIdentic";
                                }
                                if (field.InFilterStringSimpleEncryptedOneWay && fieldValueType == "System.String")
                                {
                                    fieldValueType = "System.StringSimpleEncryptedOneWay";
                                }
                                if (field.InFilterStringGenericEncryptWithKey && fieldValueType == "System.String")
                                {
                                    fieldValueType = "System.StringGenericEncryptWithKey";
                                }
                                Filters.AddField(field, fieldValueType, !string.IsNullOrEmpty(DefaultFilterField) && field.DataField == DefaultFilterField);
                            }

                            iCountFilter++;
                        }
                    }

                    // With no filterable field: without an extra filter the whole filter area is
                    // hidden, or only its main cell when ForceShowFilter is set; with an extra
                    // filter the main cell is swapped for a dummy so the extra-filter row stays.
                    if (!Filters.AnyField)
                    {
                        if (string.IsNullOrEmpty(ExtraFilterQuery))
                        {
                            if (ForceShowFilter)
                            {
                                TDMainFilter.Visible = false;
                            }
                            else
                            {
                                FilterDiv.Attributes["class"] = "HideComponent";
                            }
                        }
                        else
                        {
                            TDMainFilter.Visible = false;
                            TDMainFilterDummy.Visible = true;
                        }
                    }

                    // The toolbar is hidden when no button is visible; extra buttons only count if
                    // AddExtraButton ran before this point.
                    if (!ShowInsertButton
                        && !ShowExitButton
                        && !wucButtonExtraButton1.Visible
                        && !wucButtonExtraButton2.Visible
                        && !wucButtonExtraButton3.Visible
                        && !wucButtonExtraButton4.Visible
                        && !wucButtonExtraButtonRight1.Visible
                        && !wucButtonExtraButtonRight2.Visible
                        && !wucButtonExtraButtonRight3.Visible)
                    {
                        NavDiv.Attributes["class"] = "HideComponent";
                    }

                    // Loads the saved filters into Filters before UpdateWhere, so the first bind
                    // already uses them.
                    if (!string.IsNullOrEmpty(FilterSessionName) && Session[FilterSessionName] != null)
                    {
                        RestoreFilterFromSession();
                    }
                }
                
                // The projection is stored in ViewState so UpdateWhere can use it on postbacks,
                // when this block may not run.
                strSelect = strEnumerables;
                this.UpdateWhere();

                if (!IsPostBack)
                {
                    SortDirection direction = SortDirection.Ascending;
                    string sortExpression = InitialOrder;
                    int posDirection = sortExpression.LastIndexOf(' ');
                    // Splits off a trailing direction word: "Name DESC" has its last space at 4,
                    // so "DESC" sets Descending and the sort expression becomes "Name".
                    if (posDirection > 0)
                    {
                        switch (sortExpression.Substring(posDirection).Trim().ToUpper())
                        {
                            case "ASC":
                                direction = SortDirection.Ascending;
                                break;
                            case "DESC":
                                direction = SortDirection.Descending;
                                break;
                        }
                        sortExpression = sortExpression.Substring(0, posDirection);
                    }
                    fileList.Sort(sortExpression, direction);
                }
                bInited = true;
            }
        }

        /// <summary>
        /// After this, fileList_RowDataBound attaches the click script to no field cell; the select
        /// link still receives its command.
        /// </summary>
        public void DisableClickEvent()
        {
            for (int iIndex = 0; iIndex < ListFields.Count; iIndex++)
            {
                ListFields[iIndex].ClickEvent = false;
            }
        }

        /// <summary>
        /// Rebuilds the where-text for the next bind, optionally back on the first page.
        /// </summary>
        public void UpdateFileList(bool resetPageIndex = false)
        {
            if(resetPageIndex)
            {
                fileList.PageIndex = 0;
            }
            this.UpdateWhere();
        }

        /// <summary>
        /// Points the grid at UCDataSource2 and rebuilds its Table, Select and Where from the
        /// stored settings and the current filters. Every path that changes the list calls it so
        /// the bind uses the current where-text.
        /// </summary>
        protected void UpdateWhere()
        {
            // Nothing to build before any field is defined; the data source keeps its earlier
            // settings.
            if (ListFields == null || ListFields.Count == 0)
            {
                return;
            }
            if (!string.IsNullOrEmpty(strContextTypeName))
            {
                UCDataSource2.ContextTypeName = strContextTypeName;
            }
            UCDataSource2.TableName = strTableName;
            fileList.DataSourceID = "UCDataSource2";
            UCDataSource2.Select = strSelect;
            UCDataSource2.Where = Filters.GetWhere();

            // The fixed query is joined with &&. Example: filter
            // "(Name.toLower().IndexOf(\"ab\")>=0)" and fixed "Active==true" give
            // "(Name.toLower().IndexOf(\"ab\")>=0) && Active==true".
            if (strFixedQuery != "")
            {
                if (UCDataSource2.Where == "")
                {
                    UCDataSource2.Where = strFixedQuery.Replace("'", "\"");
                }
                else
                {
                    UCDataSource2.Where = UCDataSource2.Where + " && " + strFixedQuery.Replace("'", "\"");
                }
            }

            // The extra filter wraps everything before it in parentheses: continuing the example
            // with "Year>2000" gives "((...) && Active==true) && Year>2000".
            if (cbExtraFilter.Checked && !string.IsNullOrEmpty(ExtraFilterQuery))
            {
                if (UCDataSource2.Where == "")
                {
                    UCDataSource2.Where = ExtraFilterQuery.Replace("'", "\"");
                }
                else
                {
                    UCDataSource2.Where = "(" + UCDataSource2.Where + ") && " + ExtraFilterQuery.Replace("'", "\"");
                }
            }

            CheckFilterParameters(UCDataSource2.Where);
        }
        private void CheckFilterParameters(string where)
        {
            if (OnGetFilterParameters != null)
            {
                OnGetFilterParameters(where);
            }
        }

        /// <summary>
        /// Shows the extra-filter checkbox row with its label and tooltip; the query only applies
        /// while the box is checked, which starts as EnabledByDefault.
        /// </summary>
        public void SetExtraFilter(string Text, string Tooltip, string Query, bool EnabledByDefault = false)
        {
            ExtraFilterQuery = Query;
            lblExtraFilter.Text = Text;
            lblExtraFilter.ToolTip = Tooltip;
            cbExtraFilter.Checked = EnabledByDefault;
            TRExtraFilter.Visible = true;
            ResourceTools.UpdateTooltip(lblExtraFilter);
        }

        /// <summary>
        /// Returns the first filter row whose selected field is dataField, formatted with format;
        /// with a number filter holding "5" in both boxes and format "No. {0}" the result is "No.
        /// 5". Empty or whitespace content, or no such row, gives "".
        /// </summary>
        public string GetContentIfSelectedField(string dataField, string format)
        {
            var selectedFilter = Filters.GetFilterWithDataFieldSelected(dataField);
            if (selectedFilter != null)
            {
                var content = selectedFilter.GetFilterContentString();
                if (!string.IsNullOrWhiteSpace(content))
                {
                    return string.Format(format, content);
                }
            }
            return "";
        }
        /// <summary>
        /// Formats the grid header and each data row: sort arrows on the current sort column, row
        /// styles, per-cell display rules, click scripts and the command arguments of the select,
        /// clone and delete controls.
        /// </summary>
        protected void fileList_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.Header) //titulos
            {
                for (int iCellIndex = 0; iCellIndex < e.Row.Cells.Count; iCellIndex++)
                {
                    // Only sortable headers hold a control, the sort link. Cells are offset by one
                    // from ListFields because cell 0 holds the select link.
                    if (e.Row.Cells[iCellIndex].Controls.Count > 0)
                    {
                        e.Row.Cells[iCellIndex].ToolTip = ListFields[iCellIndex - 1].ToolTip;
                        var lnk = (LinkButton) e.Row.Cells[iCellIndex].Controls[0];
                        if (lnk != null)
                        {
                            lnk.Attributes["class"] = "spanStyle";

                            var field = GetFieldFromSortExpression(lnk.CommandArgument);

                            if(field != null)
                            { 
                                // A plain column is current when its link argument equals the
                                // grid's sort expression; a column with SortFields is current when
                                // the grid sorts by the same fields in the same order, ignoring
                                // case and directions.
                                if ((field.SortFields == null && lnk.CommandArgument == fileList.SortExpression) ||
                                    (field.SortFields != null && SameFields(field.SortFields, GetFieldsFromSortExpression(fileList.SortExpression))))
                                {
                                    if (fileList.SortDirection == SortDirection.Ascending)
                                    {
                                        lnk.Text = lnk.Text +
                                                    " <img src='" +
                                                    ((WebUIBasePage)Page).CurrentSession.Style.ImagesPath +
                                                    "FileListUpArrow.gif' alt='' border='0' />";
                                    }
                                    else
                                    {
                                        lnk.Text = lnk.Text +
                                                    " <img src='" +
                                                    ((WebUIBasePage)Page).CurrentSession.Style.ImagesPath +
                                                    "FileListDownArrow.gif' alt='' border='0' />";
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // Overwritten for every data row, so after binding it holds the last row's
                // reference value.
                LastBoundRowID = DataBinder.Eval(e.Row.DataItem, ReferenceFieldID).ToString();

                // Odd RowIndex values get the alternate class; the mouse-out handler gets the
                // class to restore.
                if ((e.Row.RowIndex) % 2 != 0)
                {
                    e.Row.CssClass = "FileListAlternateRow";
                    if (UseMouseOverStyle)
                    {
                        e.Row.Attributes["onmouseover"] = "FileListHighLight(this, true);";
                        e.Row.Attributes["onmouseout"] = "FileListHighLight(this, false,'FileListAlternateRow');";
                    }
                }
                else
                {
                    e.Row.CssClass = "FileListRow";
                    if (UseMouseOverStyle)
                    {
                        e.Row.Attributes["onmouseover"] = "FileListHighLight(this, true, '');";
                        e.Row.Attributes["onmouseout"] = "FileListHighLight(this, false, 'FileListRow');";
                    }
                }

                if (OnRowDataBound != null)
                {
                    OnRowDataBound(sender, e);
                }

                ListItem Item;

                // Cell i shows ListFields[i-1]; the loop ends before the clone and delete cells.
                for (int iCellIndex = 1; iCellIndex < ListFields.Count + 1; iCellIndex++)
                {
                    // Fields with custom content are left untouched for the host's hooks.
                    if (!ListFields[iCellIndex - 1].HasCustomContent)
                    {
                        // Replaces the stored value with the matching enum item's text; values
                        // without a matching item stay as they are.
                        if (OnCellDataBound == null && ListFields[iCellIndex - 1].EnumItems != null)
                        {
                            Item = ListFields[iCellIndex - 1].EnumItems.FindByValue(e.Row.Cells[iCellIndex].Text);
                            if (Item != null)
                            {
                                e.Row.Cells[iCellIndex].Text = Item.Text;
                            }
                        }

                        // Visible bool columns show a check mark for "true" (any case) and nothing
                        // for every other value, including empty cells.
                        if (ListFields[iCellIndex - 1].FieldType == typeof(bool) && ListFields[iCellIndex - 1].Visible)
                        {
                            if (e.Row.Cells[iCellIndex].Text.ToLower() == "true")
                            {
                                e.Row.Cells[iCellIndex].Text = "&radic;";
                            }
                            else
                            {
                                e.Row.Cells[iCellIndex].Text = "";
                            }
                        }

                        e.Row.Cells[iCellIndex].ToolTip = ListFields[iCellIndex - 1].ToolTip;

                        string style = "";

                        // Padding is only applied on the aligned side, and only for left or right
                        // alignment.
                        if (ListFields[iCellIndex - 1].Padding != Unit.Empty)
                        {
                            if (ListFields[iCellIndex - 1].HAlign == HorizontalAlign.Left)
                            {
                                style += "padding-left: " + ListFields[iCellIndex - 1].Padding.ToString() + "; ";
                            }
                            else if (ListFields[iCellIndex - 1].HAlign == HorizontalAlign.Right)
                            {
                                style += "padding-right: " + ListFields[iCellIndex - 1].Padding.ToString() + "; ";
                            }
                        }

                        string txt = e.Row.Cells[iCellIndex].Text;
                        string htmlCode;
                        // The cell text is wrapped in a span carrying the field's width and
                        // padding; the same format goes to OnCellDataBound so the handler can
                        // rebuild the cell with identical styling.
                        if (!ListFields[iCellIndex - 1].Width.IsEmpty)
                        {
                            htmlCode = "<span class='spanStyle' style='width:" + ListFields[iCellIndex - 1].Width.ToString() + "; " + style + "'>{0}</span>";
                        }
                        else
                        {
                            htmlCode = "<span class='spanStyle' style='" + style + "'>{0}</span>";
                        }

                        e.Row.Cells[iCellIndex].Text = string.Format(htmlCode, txt);

                        if (OnCellDataBound != null && ListFields[iCellIndex - 1].CellDrawEvent)
                        {

                            OnCellDataBound(sender, e, e.Row.Cells[iCellIndex], DataBinder.Eval(e.Row.DataItem, ReferenceFieldID).ToString(), ListFields[iCellIndex - 1].DataField, htmlCode, txt);
                        }
                    }
                }

                LinkButton lnk;
                // The select link lives in the first cell and only rows that have one get click
                // scripts.
                lnk = (LinkButton) e.Row.Cells[0].FindControl("lnkSelect");
                if (lnk != null)
                {
                    lnk.CommandName = "Select";
                    lnk.CommandArgument = DataBinder.Eval(e.Row.DataItem, ReferenceFieldID).ToString();

                    string script;
                    // Default script: without ParentUpdate, a postback through the select link,
                    // which reaches fileList_RowCommand as Select; with ParentUpdate
                    // "target|field", the row's field value is sent to the parent window's text
                    // box named by target.
                    if (OnCellClick.Length == 0)
                    {
                        if (((WebUIBasePage)Page).Window.ParentUpdate == "")
                        {
                            script = this.Page.ClientScript.GetPostBackClientHyperlink(lnk, "");
                        }
                        else
                        {
                            string[] strUpdates;
                            strUpdates = ((WebUIBasePage)Page).Window.ParentUpdate.Split('|');

                            string helpFieldValue = "";
                            helpFieldValue = DataBinder.Eval(e.Row.DataItem, strUpdates[1]).ToString();

                            // The value is JavaScript-escaped because it is placed inside single
                            // quotes in the script.
                            helpFieldValue = HttpUtility.JavaScriptStringEncode(helpFieldValue);

                            script = "javascript: " + "parent.UpdateTextbox('" + ((WebUIBasePage)Page).Window.ID + "','" + ((WebUIBasePage)Page).Window.ParentID + "','"+ strUpdates[0] +"','" + helpFieldValue + "',true," + ((WebUIBasePage)Page).Window.ParentUpdateFireOnChangeEvent.ToString() + ");";

                            LastBoundRowHelpFieldValue = helpFieldValue;
                        }
                    }
                    else
                    {
                        // Example: OnCellClick "Open({0},'{1}')" with row value 42 and window "W1"
                        // gives "Open(42,'W1')".
                        script = string.Format(OnCellClick, lnk.CommandArgument, ((WebUIBasePage)Page).Window.ID, ((WebUIBasePage)Page).Window.ParentID);
                    }
                    
                    // Skips the trailing button columns: clone counts one and delete counts two,
                    // because delete adds a visible column and a hidden Delete2 column; both give
                    // 3.
                    int iCountButtons = 0;
                    if (ShowCloneColumn)
                    {
                        iCountButtons++;
                    }
                    if (ShowDeleteColumn)
                    {
                        iCountButtons += 2;
                    }

                    // Cell 0 is skipped; each field cell gets the script only when its ClickEvent
                    // is set.
                    for (int iCellIndex = 0; iCellIndex < fileList.Columns.Count - iCountButtons; iCellIndex++)
                    {
                        if (iCellIndex > 0 && ListFields[iCellIndex - 1].ClickEvent)
                        {
                            e.Row.Cells[iCellIndex].Attributes["onclick"] = script;
                        }
                    }
                }
                ImageButton btn; 
                // With delete shown, the last two columns are the visible delete button and the
                // hidden Delete2 button; both carry the row's reference value.
                if (ShowDeleteColumn)
                {
                    btn = (ImageButton) e.Row.Cells[fileList.Columns.Count - 2].Controls[0];
                    if (btn != null)
                    {
                        btn.CommandArgument = DataBinder.Eval(e.Row.DataItem, ReferenceFieldID).ToString();
                    }
                    btn = (ImageButton) e.Row.Cells[fileList.Columns.Count - 1].Controls[0];
                    if (btn != null)
                    {
                        btn.CommandArgument = DataBinder.Eval(e.Row.DataItem, ReferenceFieldID).ToString();
                    }
                }
                if (ShowCloneColumn)
                {
                    // Clone sits just before the two delete columns, or last when there is no
                    // delete.
                    int cellAux = ShowDeleteColumn
                                      ? fileList.Columns.Count - 3
                                      : fileList.Columns.Count - 1;
                    btn = (ImageButton) e.Row.Cells[cellAux].Controls[0];
                    if (btn != null)
                    {
                        btn.CommandArgument = DataBinder.Eval(e.Row.DataItem, ReferenceFieldID).ToString();
                    }
                }
            }
        }
        /// <summary>
        /// Returns the first field whose DataField or joined sort fields equal the expression, or
        /// null.
        /// </summary>
        private cListField GetFieldFromSortExpression(string expression)
        {
            return ListFields.Where(f => f.DataField == expression || f.SortFieldsJoined == expression).FirstOrDefault();
        }

        /// <summary>
        /// Drops the direction words: "Date DESC,Name" gives ["Date", "Name"].
        /// </summary>
        private string[] GetFieldsFromSortExpression(string SortExpression)
        {
            List<string> fields = new List<string>();
            foreach (var expression in SortExpression.Split(new char[] { ',' }))
            {
                var parts = expression.Split(new char[] { ' ' });
                if (parts.Length >0)
                {
                    fields.Add(parts[0]);
                }
            }
            return fields.ToArray();
        }
        /// <summary>
        /// True only for lists of equal length whose items match position by position, ignoring
        /// case.
        /// </summary>
        private bool SameFields(string[] list1, string[] list2)
        {
            if (list1.Length != list2.Length)
            {
                return false;
            }
            for(int i=0; i < list1.Length; i++)
            {
                if(list1[i].ToUpper() != list2[i].ToUpper())
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Turns grid commands into OnCommand calls with the row's reference value; Edit2 and
        /// unknown commands send "-1".
        /// </summary>
        protected void fileList_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            Session.Remove(GetListLastFilterSessionName());
            
            if (e.CommandName == "AskConfirmationForDelete")
            {
                if (AskConfirmationOnDelete)
                {
                    UpdateFileList();
                    // Shows a Yes/No box whose script targets this grid with a Delete2 command for
                    // the row; the doubled braces leave literal {0} and {1} in the script for the
                    // message box to fill.
                    MessageBox.Show((WebUIBaseDefinitions)Page,
                                    "FileListDeleteAskConfirmation",
                                    "",
                                    strDeleteMessage,
                                    "",
                                    MessageBox.eButtons.YesNo,
                                    MessageBox.eIcon.Warning,
                                    false,
                                    string.Format("FileListDeleteConfirmation('{0}$fileList','Delete2${1}','{{0}}','{{1}}')", ClientID, e.CommandArgument.ToString()),
                                    false,
                                    true,
                                    0,
                                    0
                    );
                }
                else
                {
                    // Without confirmation the delete runs at once. When it succeeds and it was
                    // the only row shown, the list steps back a page: index 2 becomes 1, and index
                    // 0 stays 0.
                    if (OnCommand != null && OnCommand(eCommandType.Delete, e.CommandArgument.ToString()))
                    {
                        if (fileList.Rows.Count == 1)
                        {
                            fileList.PageIndex = Math.Max(0, fileList.PageIndex - 1);
                        }
                    }
                }
            }
            else if (e.CommandName == "Delete2")
            {
                if (OnCommand != null)
                {
                    if (OnCommand(eCommandType.Delete, e.CommandArgument.ToString()))
                    {
                        if (fileList.Rows.Count == 1)
                        {
                            fileList.PageIndex = Math.Max(0, fileList.PageIndex - 1);
                        }
                    }
                }
            }
            else if (e.CommandName == "Clone")
            {
                if (OnCommand != null)
                {
                    OnCommand(eCommandType.Clone, e.CommandArgument.ToString());
                }
            }
            else if (e.CommandName == "Select")
            {
                if (OnCommand != null)
                {
                    OnCommand(eCommandType.Select, e.CommandArgument.ToString());
                }
            }
            else if (e.CommandName == "Edit2")
            {
                if (OnCommand != null)
                {
                    OnCommand(eCommandType.Edit, "-1");
                }
            }
            else if (OnCommand != null)
            {
                OnCommand(eCommandType.Unknown, "-1");
            }
        }

        /// <summary>
        /// Rewrites the grid's sort expression and keeps it in sync with the saved filters; only
        /// postbacks are handled.
        /// </summary>
        protected void fileList_Sorting(object sender, GridViewSortEventArgs e)
        {
            if (IsPostBack)
            {
                string newSortExpression = "";

                // Rebuilds the expression without direction words; for a descending sort every
                // field but the last gets " DESC", so "A,B,C" becomes "A DESC,B DESC,C".
                var fieldsInExpression = GetFieldsFromSortExpression(e.SortExpression);

                foreach (var field in fieldsInExpression)
                {
                    if(!string.IsNullOrEmpty(newSortExpression))
                    {
                        newSortExpression += ",";
                    }
                    newSortExpression += field;
                    if (e.SortDirection == SortDirection.Descending && field != fieldsInExpression[fieldsInExpression.Length - 1])
                    {
                        newSortExpression += " DESC";
                    }                    
                }

                e.SortExpression = newSortExpression;
                
                // With FilterSessionName set, the new order is kept as InitialOrder with the
                // direction appended, and the filters are saved again.
                if (!string.IsNullOrEmpty(FilterSessionName))
                {
                    this.InitialOrder = newSortExpression;
                    if (e.SortDirection == SortDirection.Descending)
                    {
                        this.InitialOrder += " DESC";
                    }
                    this.KeepFilterInSession();
                }
                this.UpdateWhere();
                
            }
        }

        /// <summary>
        /// Only rebuilds the where-text; the pager row is hidden and the image buttons drive
        /// paging.
        /// </summary>
        protected void fileList_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            this.UpdateWhere();
        }

        /// <summary>
        /// Applies HWProps, sets up or reloads the filters, rebuilds the filter rows and the
        /// separate header table on every request, and on the first request adds the clone and
        /// delete columns and the pager images.
        /// </summary>
        protected void fileList_Load(object sender, EventArgs e)
        {
            if (((WebUIBasePage)Page).SessionLost)
            {
                return;
            }

            // HWProps is read as a bit mask: 5 sets Insert (1) and Delete (4) and clears Clone
            // (2).
            if (Page.Request.QueryString["HWProps"] != null)
            {
                if ((Convert.ToInt32(Page.Request.QueryString["HWProps"]) & Convert.ToInt32(eFileListQueryProperties.Clone)) == 0)
                {
                    ShowCloneColumn = false;
                }
                else
                {
                    ShowCloneColumn = true;
                }

                if ((Convert.ToInt32(Page.Request.QueryString["HWProps"]) & Convert.ToInt32(eFileListQueryProperties.Delete)) == 0)
                {
                    ShowDeleteColumn = false;
                }
                else
                {
                    ShowDeleteColumn = true;
                }
                
                if ((Convert.ToInt32(Page.Request.QueryString["HWProps"]) & Convert.ToInt32(eFileListQueryProperties.Insert)) == 0)
                {
                    ShowInsertButton = false;
                }
                else
                {
                    ShowInsertButton = true;
                }
            }

            if (!IsPostBack)
            {
                // InitList must run first so the filterable fields exist before the first filter
                // row is built from them.
                this.InitList();
                if (string.IsNullOrEmpty(FilterSessionName) || Session[FilterSessionName] == null)
                {
                    // Without saved filters, the first request starts with one empty filter row;
                    // otherwise it takes a clone so edits do not change the saved copy.
                    Filters.AddNewFilter(((WebUIBasePage)Page).Resource, TransformFilterValue1, TransformFilterValue2);
                }
                else
                {

                    Filters = ((cNewFilters)Session[FilterSessionName]).GetClone(((WebUIBasePage)Page).Resource);
                }
                // Stored under this instance's key; postbacks read the same object back instead of
                // rebuilding it.
                Session[GetSessionUniqueName("ListFields_NewFilters")] = Filters;

                UpdateWhere();
                ibAddFilter.Visible = Filters.CanAddMore();
            }
            else
            {
                Filters = (cNewFilters)Session[GetSessionUniqueName("ListFields_NewFilters")];
            }
            // Dynamic filter controls are re-added on every request so their posted values and
            // remove-button clicks are handled.
            Filters.AddNewFilterTo(TABLENewFilter, AfterRemoveAction);

            // The separate header table is rebuilt from ListFields each request, with the same
            // sort arrow rules as the grid header.
            headertabletr.Controls.Clear();

            foreach (cListField field in ListFields)
            {
                HtmlTableCell tablecell = new HtmlTableCell();

                string Text = field.HeaderText;

                if (!string.IsNullOrEmpty(field.HeaderText))
                {

                    if((field.SortFields == null && field.DataField == fileList.SortExpression) ||
                        (field.SortFields != null && SameFields(field.SortFields, GetFieldsFromSortExpression(fileList.SortExpression))))
                    {
                        if (fileList.SortDirection == SortDirection.Ascending)
                        {
                            Text = Text +
                                    " <img src='" +
                                    ((WebUIBasePage)Page).CurrentSession.Style.ImagesPath +
                                    "FileListUpArrow.gif' alt='' border='0' />";
                        }
                        else
                        {
                            Text = Text +
                                    " <img src='" +
                                    ((WebUIBasePage)Page).CurrentSession.Style.ImagesPath +
                                    "FileListDownArrow.gif' alt='' border='0' />";
                        }
                    }
                    tablecell.Controls.Add(new LiteralControl("<span class='spanStyle'>" + Text + "</span>"));
                }
                if (!field.Width.IsEmpty)
                {
                    tablecell.Width = field.Width.ToString();
                }
                tablecell.Attributes["Align"] = "Center";
                tablecell.Visible = field.Visible;
                headertabletr.Controls.Add(tablecell);
            }
            if (ShowCloneColumn)
            {
                HtmlTableCell headerClone = new HtmlTableCell();
                headerClone.Attributes["class"] = "FileListCloneHeader";
                headerClone.Controls.Add(
                    new LiteralControl(((WebUIBasePage) Page).Resource.GetString("FileListClone")));
                headertabletr.Controls.Add(headerClone);
            }

            if (ShowDeleteColumn)
            {
                HtmlTableCell headerDelete = new HtmlTableCell();
                headerDelete.Attributes["class"] = "FileListDeleteHeader";
                headerDelete.Controls.Add(
                    new LiteralControl(((WebUIBasePage) Page).Resource.GetString("FileListDelete")));
                headertabletr.Controls.Add(headerDelete);
            }

            if (!IsPostBack)
            {
                fileList.Attributes.Add("bordercolor", "black");
                btnFirst.ImageUrl = ((WebUIBasePage) Page).CurrentSession.Style.ImagesPath + "ListFirst.gif";
                btnLast.ImageUrl = ((WebUIBasePage) Page).CurrentSession.Style.ImagesPath + "ListLast.gif";
                btnPrev.ImageUrl = ((WebUIBasePage) Page).CurrentSession.Style.ImagesPath + "ListPrev.gif";
                btnNext.ImageUrl = ((WebUIBasePage) Page).CurrentSession.Style.ImagesPath + "ListNext.gif";
                imgActual.ImageUrl = ((WebUIBasePage) Page).CurrentSession.Style.ImagesPath + "ListActual.gif";

                // The button columns are added after the field columns, which places them last in
                // the order clone, delete, Delete2 that the indexing in fileList_RowDataBound
                // relies on.
                if (ShowCloneColumn)
                {
                    ButtonField bfc = new ButtonField();

                    bfc.ButtonType = ButtonType.Image;
                    bfc.ImageUrl = ((WebUIBasePage) Page).CurrentSession.Style.ImagesPath + "ListClone.gif";
                    bfc.HeaderText = ((WebUIBasePage) Page).Resource.GetString("FileListClone");
                    bfc.Visible = true;
                    bfc.Text = "";
                    bfc.CommandName = "Clone";
                    bfc.HeaderStyle.CssClass = "FileListCloneHeader";
                    bfc.ItemStyle.CssClass = "FileListCloneItem";

                    fileList.Columns.Add(bfc);
                }

                if (ShowDeleteColumn)
                {
                    ButtonField bfc = new ButtonField();

                    bfc.ButtonType = ButtonType.Image;
                    bfc.ImageUrl = ((WebUIBasePage) Page).CurrentSession.Style.ImagesPath + "ListDelete.gif";
                    bfc.HeaderText = ((WebUIBasePage) Page).Resource.GetString("FileListDelete");
                    bfc.Visible = true;
                    bfc.Text = "";
                    bfc.CommandName = "AskConfirmationForDelete";
                    bfc.HeaderStyle.CssClass = "FileListDeleteHeader";
                    bfc.ItemStyle.CssClass = "FileListDeleteItem";

                    fileList.Columns.Add(bfc);

                    // Hidden column that the confirmation script posts back as Delete2.
                    bfc = new ButtonField();

                    bfc.ButtonType = ButtonType.Image;
                    bfc.CommandName = "Delete2";

                    // The styles are set once the field is in the grid, where Mono keeps them in
                    // the view state (set before, they are lost on the next postback).
                    fileList.Columns.Add(bfc);
                    bfc.HeaderStyle.CssClass = "HideComponent";
                    bfc.ItemStyle.CssClass = "HideComponent";
                }


                // Visibility is set once; ShowInsertButton and ShowExitButton may already reflect
                // HWProps here.
                wucButtonInsert.Visible = ShowInsertButton;
                wucButtonExit.Visible = ShowExitButton;
            }
        }

        /// <summary>
        /// Replaces the grid's pager with the image buttons and page label, and runs the
        /// auto-select after a repeated filter.
        /// </summary>
        protected void fileList_DataBound(object sender, EventArgs e)
        {
            // When the grid renders no bottom pager row, nothing below runs; otherwise the
            // built-in row is hidden.
            GridViewRow Row = fileList.BottomPagerRow;
            if (Row == null)
            {
                return;
            }
            Row.Visible = false;

            if (!IsPostBack && StartFromLastPage)
            {
                // Moves to the last page on the first bind; PageCount 4 gives index 3.
                fileList.PageIndex = fileList.PageCount - 1;
            }

            if (fileList.PageIndex == 0)
            {
                btnFirst.Enabled = false;
                btnFirst.CssClass = "FileListDivInlineOff";
                btnPrev.Enabled = false;
                btnPrev.CssClass = "FileListDivInlineOff";
            }
            else
            {
                btnFirst.Enabled = true;
                btnFirst.CssClass = "FileListDivInlineOn";
                btnPrev.Enabled = true;
                btnPrev.CssClass = "FileListDivInlineOn";
            }

            // On the last page, Last and Next are disabled.
            if (fileList.PageIndex + 1 == fileList.PageCount)
            {
                btnLast.Enabled = false;
                btnLast.CssClass = "FileListDivInlineOff";
                btnNext.Enabled = false;
                btnNext.CssClass = "FileListDivInlineOff";
            }
            else
            {
                btnLast.Enabled = true;
                btnLast.CssClass = "FileListDivInlineOn";
                btnNext.Enabled = true;
                btnNext.CssClass = "FileListDivInlineOn";
            }
            if (lblPageCount != null)
            {
                // Zero or one page both show "1 / 1"; otherwise page index 2 of 7 shows "3 / 7".
                if (fileList.PageCount == 1 || fileList.PageCount == 0)
                {
                    lblPageCount.Text = "1 / 1";
                }
                else
                {
                    lblPageCount.Text = (fileList.PageIndex + 1).ToString() + " / " + (fileList.PageCount).ToString();
                }
            }

            // Auto-select only after the same filter was submitted twice in a row and exactly one
            // row remains on a single page.
            if(this.RepeatedFilter && AutoSelectIfOnlyOneAfterFilter && fileList.PageCount <= 1 && fileList.Rows.Count == 1)
            {
                if (((WebUIBasePage)Page).Window.ParentUpdate == "")
                {
                    OnCommand(eCommandType.Select, LastBoundRowID);
                }
                else
                {
                    string[] strUpdates;
                    strUpdates = ((WebUIBasePage)Page).Window.ParentUpdate.Split('|');                    
                    string script = "parent.UpdateTextbox('" + ((WebUIBasePage)Page).Window.ID + "','" + ((WebUIBasePage)Page).Window.ParentID + "','" + strUpdates[0] + "','" + LastBoundRowHelpFieldValue + "',true," + ((WebUIBasePage)Page).Window.ParentUpdateFireOnChangeEvent.ToString() + ");";
                    // During an UpdatePanel postback the script must go through ScriptManager to
                    // run; a full postback uses the page's script manager.
                    if (ScriptManager.GetCurrent(Page).IsInAsyncPostBack)
                    {
                        ScriptManager.RegisterStartupScript(UpdatePanel1, UpdatePanel1.GetType(), "UpdateHelpListTextbox", script, true);
                    }
                    else
                    {
                        this.Page.ClientScript.RegisterStartupScript(this.GetType(), "UpdateHelpListTextbox", script, true);
                    }
                }

            }
        }

        /// <summary>
        /// Fixes the table height so the area keeps its size whatever number of rows is shown.
        /// </summary>
        protected void fileList_PreRender(object sender, EventArgs e)
        {
            if (!GridFixedHeight.IsEmpty)
            {
                TableFileList.Style.Add("Height", GridFixedHeight.ToString());
            }
            else
            {
                TableFileList.Style.Add("Height", ((iPageSize + 1) * FilterLineHeight).ToString() + "px");
            }
        }

        /// <summary>
        /// Moves the page by the button's command argument within [0, PageCount - 1]; Next and Prev
        /// stop at the ends.
        /// </summary>
        protected void btnPager_Click(object sender, ImageClickEventArgs e)
        {
            if (OnPageChange == null || OnPageChange())
            {
                switch (((ImageButton) sender).CommandArgument)
                {
                    case "First":
                        fileList.PageIndex = 0;
                        break;
                    case "Last":
                        fileList.PageIndex = fileList.PageCount - 1;
                        break;
                    case "Next":
                        if (fileList.PageIndex < fileList.PageCount - 1)
                        {
                            fileList.PageIndex = fileList.PageIndex + 1;
                        }
                        break;
                    case "Prev":
                        if (fileList.PageIndex > 0)
                        {
                            fileList.PageIndex = fileList.PageIndex - 1;
                        }
                        break;
                }
            }
            UpdateWhere();
        }

        /// <summary>
        /// Handles the postback from RefreshListKeepPage.
        /// </summary>
        protected void lnkRefresh_Command(object sender, CommandEventArgs e)
        {
            if (e.CommandName == "Refresh")
            {
                FileList_OnCommand("Refresh", "");
            }
        }
       
        /// <summary>
        /// The separate header is hidden when the query returned rows and shown when it returned
        /// none.
        /// </summary>
        protected void UCDataSource2_Selected(object sender, LinqDataSourceStatusEventArgs e)
        {
            if (e.TotalRowCount > 0)
            {
                HeaderDIV.Attributes["class"] = "HideComponent";
            }
            else
            {
                HeaderDIV.Attributes["class"] = "";
            }
        }

        /// <summary>
        /// Adds a filter row and rebuilds the filter table; the add button disappears once
        /// CanAddMore is false.
        /// </summary>
        protected void ibAddFilter_Click(object sender, ImageClickEventArgs e)
        {
            Filters.AddNewFilter(((WebUIBasePage)Page).Resource, TransformFilterValue1, TransformFilterValue2);
            Filters.AddNewFilterTo(TABLENewFilter, AfterRemoveAction);

            ibAddFilter.Visible = Filters.CanAddMore();
        }

        /// <summary>
        /// Called by a remove button after its row has been taken out, so the table and the add
        /// button reflect the new count.
        /// </summary>
        protected void AfterRemoveAction()
        {
            Filters.AddNewFilterTo(TABLENewFilter, AfterRemoveAction);
            ibAddFilter.Visible = Filters.CanAddMore();
        }

        /// <summary>
        /// Supplies the data context. With CompanyID, the company is looked up by ID and First
        /// throws when none matches. Without it, an empty context type name uses the page's company
        /// database, the one matching type name uses the page's main database, and any other name
        /// leaves ObjectInstance unset.
        /// </summary>
        protected void UCDataSource2_ContextCreating(object sender, LinqDataSourceContextEventArgs e)
        {
            if (CompanyID.HasValue)
            {
                var company = ((WebUIBasePage)Page).Database.Companies.Where(c => c.ID == CompanyID).First();
                e.ObjectInstance = new DorneTia.DorneTiaDataContext(DatabaseTools.GetCompanyDatabaseConnectionString(company));
            }
            else
            {
                if (string.IsNullOrEmpty(strContextTypeName))
                {
                    e.ObjectInstance = ((WebUIBasePage)Page).CompanyDatabase;
                }
                else
                {
                    if (strContextTypeName == typeof(ValleBex.ValleBexDataContext).FullName)
                    {
                        e.ObjectInstance = ((WebUIBasePage)Page).Database;
                    }
                }
            }
        }

        /// <summary>
        /// Kinds of action passed to OnCommand, along with the row's reference value or a button
        /// argument.
        /// </summary>
        public enum eCommandType
        {
            Unknown,
            Exit,
            Insert,
            Clone,
            Select,
            Delete,
            Edit,
            Filter,
            ExtraButton
        }

        /// <summary>
        /// What a help window (HWProps) allows and shows: Insert, Clone and Delete keep those
        /// buttons; None allows none of them.
        /// </summary>
        [Flags]
        public enum eFileListQueryProperties
        {
            None = 0x0,
            Insert = 0x1,
            Clone = 0x2,
            Delete = 0x4,
            ShowOnlyValid = 0x8,
            ShowTable = 0x10,
            DoNotGenerateFilter = 0x20,
            /// <summary>
            /// Default is 0x18; it sets none of Insert, Clone or Delete, so HWProps=24 hides the
            /// clone and delete columns and the insert button.
            /// </summary>
            Default = ShowOnlyValid | ShowTable
        }

        public enum eExtraButtonAlign
        {
            Left,
            Right
        }

        /// <summary>
        /// Fills the first hidden slot on the chosen side, up to four on the left and three on the
        /// right; when all are visible the call does nothing. Call it before InitList runs on the
        /// first request, or the toolbar may already be hidden.
        /// </summary>
        public void AddExtraButton(string text, string commandargument, Unit width, int ButtonType = 1, eExtraButtonAlign ButtonAlign = eExtraButtonAlign.Left)
        {
            wucButton Button = null;

            if (ButtonAlign == eExtraButtonAlign.Left)
            {
                if (!this.wucButtonExtraButton1.Visible)
                {
                    Button = this.wucButtonExtraButton1;
                }
                else if (!this.wucButtonExtraButton2.Visible)
                {
                    Button = this.wucButtonExtraButton2;
                }
                else if (!this.wucButtonExtraButton3.Visible)
                {
                    Button = this.wucButtonExtraButton3;
                }
                else if (!this.wucButtonExtraButton4.Visible)
                {
                    Button = this.wucButtonExtraButton4;
                }
            }
            else if (ButtonAlign == eExtraButtonAlign.Right)
            {
                if (!this.wucButtonExtraButtonRight1.Visible)
                {
                    Button = this.wucButtonExtraButtonRight1;
                }
                else if (!this.wucButtonExtraButtonRight2.Visible)
                {
                    Button = this.wucButtonExtraButtonRight2;
                }
                else if (!this.wucButtonExtraButtonRight3.Visible)
                {
                    Button = this.wucButtonExtraButtonRight3;
                }
            }

            // The slot becomes visible, which also marks it as taken for later calls; its click
            // reaches OnCommand as ExtraButton with commandargument.
            if (Button != null)
            {
                Button.Visible = true;
                Button.Text = text;
                Button.CommandName = "ExtraButton";
                Button.Type = ButtonType;
                Button.CommandArgument = commandargument;
                Button.Width = width;


                Button.OnButtonClick += FileList_OnCommand;
            }
        }

        /// <summary>
        /// Stores a clone, so later changes to the live filters do not alter the saved copy.
        /// </summary>
        private void KeepFilterInSession()
        {
            Session[FilterSessionName] = Filters.GetClone(((WebUIBasePage)Page).Resource);
        }
        /// <summary>
        /// Takes the saved object itself; fileList_Load replaces it with a clone on the same
        /// request.
        /// </summary>
        private void RestoreFilterFromSession()
        {
            if(Session[FilterSessionName] != null)
            {
                Filters = (cNewFilters)Session[FilterSessionName];
            }
        }

        public void SetFocusOnExitButton()
        {
            wucButtonExit.Linkbutton.Focus();
        }

        /// <summary>
        /// Default dates are copied into the fields when a filter row is created, so call this
        /// before fileList_Load builds the first row.
        /// </summary>
        public void AddFieldDateDefaultContent(string dataField, DateTime? fromDate, DateTime? toDate, bool setAsDefault)
        {
            Filters.AddFieldDateDefaultContent(dataField, fromDate, toDate, setAsDefault);
        }

        #region cAvailableField + cNewFilters
        /// <summary>
        /// One typed input area for one field inside a filter row: a hidden panel holding either an
        /// enum drop-down or the subclass's controls, plus the where-text and the display string
        /// for its values.
        /// </summary>
        private abstract class FilterContent
        {
            public string ID;
            public DropDownList ddlEnumItems;
            public cAvailableField Field;
            /// <summary>
            /// Panel ID pattern whose "?" is replaced by this content's ID: "NewFilter_Panel?" with
            /// ID "1_3" gives "NewFilter_Panel1_3".
            /// </summary>
            protected string panelIDFormat;

            public Func<string, string, string> TransformFilterValue1;
            public Func<string, string, string> TransformFilterValue2;

            private Panel panel = new Panel();

            public FilterContent(cAvailableField field, string ID, string panelIDFormat)
            {
                this.ID = ID;
                Field = field;
                this.panelIDFormat = panelIDFormat;

                // The drop-down always exists, so the null checks in the subclasses are true; it
                // only has items when the field has an enum list.
                ddlEnumItems = new DropDownList();
                ddlEnumItems.ID = "FilterContent_ddlEnumItems" + ID;
                ddlEnumItems.ClientIDMode = ClientIDMode.Static;
                ddlEnumItems.CssClass = "cFormDropDown";

                panel.ID = panelIDFormat.Replace("?", ID);
                // Panels start hidden; static client IDs let the client script find them by the
                // generated ID.
                panel.CssClass = "HideComponent LeftFlow";
                panel.ClientIDMode = ClientIDMode.Static;
            }

            /// <summary>
            /// Each subclass here overrides it; WrapControls iterates the result when the field has
            /// no enum list.
            /// </summary>
            protected virtual IEnumerable<Control> GetControls()
            {
                return null;
            }
            public virtual string GetWhere()
            {
                return "";
            }

            /// <summary>
            /// Fills the panel once: an enum list gives a drop-down, otherwise the subclass's
            /// controls with static client IDs. Without a Resource, SetResource is not called and
            /// label texts stay as set in the constructors.
            /// </summary>
            public void WrapControls(ResourceTools.cResource Resource)
            {
                if (Field.EnumList != null)
                {
                    foreach (ListItem li in Field.EnumList)
                    {
                        ddlEnumItems.Items.Add(new ListItem(li.Text, li.Value));
                    }
                    panel.Controls.Add(new LiteralControl("&nbsp;"));
                    panel.Controls.Add(ddlEnumItems);
                }
                else
                {
                    foreach (Control c in GetControls())
                    {
                        c.ClientIDMode = ClientIDMode.Static;
                        panel.Controls.Add(c);
                    }
                }

                if(Resource != null)
                { 
                    ResourceTools.SetResource(Resource, panel);
                }
            }

            public Control GetPanel()
            {
                return panel;
            }

            public virtual string GetControlIDToFocus()
            {
                return "";
            }

            public virtual FilterContent GetClone()
            {
                return null;
            }

            public virtual string GetFilterString()
            {
                return "";
            }
        }

        /// <summary>
        /// Number filter: From/To boxes with integer range validators, or a single equal box when
        /// Equal is true, which cNewFilter uses for Int64 fields.
        /// </summary>
        private class FilterContentNumber : FilterContent
        {
            Label lblFrom;
            TextBox txtFrom;
            RangeValidator rvFrom;

            Label lblTo;
            TextBox txtTo;
            RangeValidator rvTo;

            /// <summary>
            /// Also forced to true by GetWhere when an enum value is selected.
            /// </summary>
            bool Equal;

            public FilterContentNumber(cAvailableField field, string ID, string panelIDFormat, bool equal)
                : base(field, ID, panelIDFormat)
            {
                Equal = equal;

                lblFrom = new Label();
                lblFrom.ID = "FilterContentNumber_lblFrom" + ID;
                lblFrom.CssClass = "FileListFilterLabel";
                if (!Equal)
                {
                    lblFrom.Text = "|FileListFrom";
                    lblFrom.Width = new Unit(30, UnitType.Pixel);
                }
                else
                {
                    lblFrom.Text = "|FileListEqual";
                }

                txtFrom = new TextBox();
                txtFrom.ID = "FilterContentNumber_txtFrom" + ID;
                txtFrom.CssClass = "cFormGenericTextBox";

                if (!Equal)
                {
                    txtFrom.Width = new Unit(80, UnitType.Pixel);
                }
                else
                {
                    txtFrom.Width = new Unit(120, UnitType.Pixel);
                }

                // Each box accepts whole numbers from 0 to 999999999.
                rvFrom = new RangeValidator();
                rvFrom.ID = "FilterContentNumber_rvFrom" + ID;
                rvFrom.ControlToValidate = txtFrom.ID;
                rvFrom.ErrorMessage = "*";
                rvFrom.CssClass = "cValidators";
                rvFrom.Type = ValidationDataType.Integer;
                rvFrom.MinimumValue = "0";
                rvFrom.MaximumValue = "999999999";

                lblTo = new Label();
                lblTo.ID = "FilterContentNumber_lblTo" + ID;
                lblTo.CssClass = "FileListFilterLabel";
                lblTo.Width = new Unit(30, UnitType.Pixel);
                lblTo.Text = "|FileListTo";

                txtTo = new TextBox();
                txtTo.ID = "FilterContentNumber_txtTo" + ID;
                txtTo.CssClass = "cFormGenericTextBox";
                txtTo.Width = new Unit(80, UnitType.Pixel);

                rvTo = new RangeValidator();
                rvTo.ID = "FilterContentNumber_rvTo" + ID;
                rvTo.ControlToValidate = txtTo.ID;
                rvTo.ErrorMessage = "*";
                rvTo.CssClass = "cValidators";
                rvTo.Type = ValidationDataType.Integer;
                rvTo.MinimumValue = "0";
                rvTo.MaximumValue = "999999999";

                // Default texts come from AddFieldDateDefaultContent via the field, or stay empty.
                txtFrom.Text = field.defaultFrom;
                txtTo.Text = field.defaultTo;
            }

            /// <summary>
            /// Equal mode yields only the first label, box and validator.
            /// </summary>
            protected override IEnumerable<Control> GetControls()
            {
                yield return lblFrom;
                yield return txtFrom;
                yield return rvFrom;

                if (!Equal)
                {
                    yield return lblTo;
                    yield return txtTo;
                    yield return rvTo;

                }
            }

            /// <summary>
            /// Builds where-text from the parsed values. Examples for field Qty: From 5, To 10
            /// gives "Qty&gt;=5 &amp;&amp; Qty&lt;=10"; equal mode with 7 gives "Qty==7"; only To
            /// 10 gives "Qty &lt;= 10"; nothing entered gives "".
            /// </summary>
            public override string GetWhere()
            {
                string Where = "";

                string valueFrom = "";
                string valueTo = "";

                long val;
                // Text is used only when the validator is valid and it parses as a long; the value
                // is re-printed from the parsed number.
                if (txtFrom.Text != "" && rvFrom.IsValid)
                {
                    if (long.TryParse(txtFrom.Text.Trim(), out val))
                    {
                        valueFrom = val.ToString();
                    }
                }

                if (txtTo.Text != "" && rvTo.IsValid)
                {
                    if (long.TryParse(txtTo.Text.Trim(), out val))
                    {
                        valueTo = val.ToString();
                    }
                }

                // A selected enum item replaces both values and switches to equality.
                if (ddlEnumItems != null && ddlEnumItems.SelectedIndex >= 0)
                {
                    Equal = true;
                    valueFrom = ddlEnumItems.SelectedValue;
                    valueTo = ddlEnumItems.SelectedValue;
                }

                if (TransformFilterValue1 != null)
                {
                    valueFrom = TransformFilterValue1(Field.DataField, valueFrom);
                }

                if (TransformFilterValue2 != null)
                {
                    valueTo = TransformFilterValue2(Field.DataField, valueTo);
                }

                if (!string.IsNullOrEmpty(valueFrom))
                {
                    // IfZeroFilterWith replaces the whole condition when To is 0, with or without
                    // From.
                    if (valueFrom == "0" && valueTo == "0" && !string.IsNullOrEmpty(Field.IfZeroFilterWith))
                    {
                        Where += Field.IfZeroFilterWith;
                    }
                    else if (valueTo == "0" && !string.IsNullOrEmpty(Field.IfZeroFilterWith))
                    {
                        Where += Field.IfZeroFilterWith;
                    }
                    else
                    {
                        // A From of 0 with IfZeroFilterWith "Qty==null" and To 10 gives
                        // "(Qty==null || Qty>=0)&& (Qty==null || Qty<=10)".
                        if (valueFrom == "0" && !string.IsNullOrEmpty(Field.IfZeroFilterWith))
                        {
                            Where += "(" + Field.IfZeroFilterWith + " || " + Field.DataField + ">=" + valueFrom + ")";
                        }
                        else if (!Equal)
                        {
                            Where += Field.DataField + ">=" + valueFrom + "";
                        }
                        else
                        {
                            Where += Field.DataField + "==" + valueFrom + "";
                        }                        
                        

                        if (!Equal && !string.IsNullOrEmpty(valueTo))
                        {
                            if (valueFrom == "0" && !string.IsNullOrEmpty(Field.IfZeroFilterWith))
                            {
                                Where += "&& (" + Field.IfZeroFilterWith + " || " + Field.DataField + "<=" + valueTo + ")";
                            }
                            else
                            {
                                Where += " && " + Field.DataField + "<=" + valueTo;
                            }
                        }
                    }
                }
                else if (!string.IsNullOrEmpty(valueTo))
                {
                    if (valueTo == "0" && !string.IsNullOrEmpty(Field.IfZeroFilterWith))
                    {
                        Where += Field.IfZeroFilterWith;
                    }
                    else
                    {
                        Where += Field.DataField + " <= " + valueTo;
                    }
                }
                
                return Where;
            }

            /// <summary>
            /// Focus goes to the enum drop-down when it has items, else to the first box.
            /// </summary>
            public override string GetControlIDToFocus()
            {
                if (ddlEnumItems.Items.Count > 0)
                {
                    return ddlEnumItems.ID;
                }
                else
                {
                    return txtFrom.ID;
                }
            }

            /// <summary>
            /// Copies the typed texts and the current Equal into a fresh instance with new
            /// controls.
            /// </summary>
            public override FilterContent GetClone()
            {                
                FilterContent c = new FilterContentNumber(Field, ID, panelIDFormat, Equal) { txtFrom = { Text = txtFrom.Text }, txtTo = { Text = txtTo.Text } };

                return c;
            }

            /// <summary>
            /// Returns the value only when both boxes hold the same text: "5"/"5" gives "5",
            /// "5"/"10" gives "".
            /// </summary>
            public override string GetFilterString()
            {
                if(txtFrom.Text == txtTo.Text)
                {
                    return txtFrom.Text;
                }

                return "";
            }
        }
        /// <summary>
        /// Text filter with one box; the match mode is chosen by the flags set in cNewFilter.
        /// </summary>
        private class FilterContentString : FilterContent
        {
            Label lblContent;
            TextBox txtContent;

            public bool Identic = false;
            public bool SimpleEncryptedOneWay = false;
            public bool GenericEncryptWithKey = false;

            public FilterContentString(cAvailableField field, string ID, string panelIDFormat)
                : base(field, ID, panelIDFormat)
            {
                lblContent = new Label();
                lblContent.ID = "FilterContentString_lblContent" + ID;
                lblContent.CssClass = "FileListFilterLabel";
                if (!Identic)
                {
                    lblContent.Text = "|FileListContains";
                }
                else
                {
                    lblContent.Text = "|FileListEqual";
                }

                txtContent = new TextBox();
                txtContent.ID = "FilterContentString_txtContent" + ID;

                txtContent.CssClass = "cFormGenericTextBox";

                txtContent.Width = new Unit(200, UnitType.Pixel);
                
                txtContent.Text = field.defaultFrom;
            }

            protected override IEnumerable<Control> GetControls()
            {
                yield return lblContent;
                yield return txtContent;
            }

            /// <summary>
            /// Builds a parenthesised string test on the field. Default example, field Name with
            /// "Ab": "(Name.toLower().IndexOf(\"ab\")&gt;=0)"; an empty value gives "".
            /// </summary>
            public override string GetWhere()
            {
                string Where = "";
                // value is lowercased for matching; keyValue keeps the original case for the keyed
                // encryption.
                string value = txtContent.Text.ToLower();
                string keyValue = txtContent.Text;
                string otherValue = "";
                if (ddlEnumItems != null && ddlEnumItems.SelectedIndex >= 0)
                {
                    value = ddlEnumItems.SelectedValue;
                    keyValue = value;
                }

                if (TransformFilterValue1 != null)
                {
                    value = TransformFilterValue1(Field.DataField, value);
                    keyValue = TransformFilterValue1(Field.DataField, keyValue);
                }

                if (TransformFilterValue2 != null)
                {
                    otherValue = TransformFilterValue2(Field.DataField, otherValue);
                }

                if (!string.IsNullOrEmpty(value))
                {
                    // Double quotes in the value are doubled so they stay inside the quoted
                    // literal.
                    string literalValue = value.Replace("\"", "\"\"");
                    Where += "(";
                    // The first set flag decides the mode: equal, one-way encrypted, encrypted
                    // with key, Contains, then the lowercase IndexOf default.
                    if(Identic)
                    {
                        Where += Field.DataField + ".Equals(\"" + literalValue + "\")";
                    }
                    else if(SimpleEncryptedOneWay)
                    {
                        // The encrypted text has every "==" removed before the IndexOf match.
                        Where += Field.DataField + ".toLower().IndexOf(\"" + Encryption.SimpleEncryptOneWay(value).Replace("==","")  + "\")>=0";
                    }
                    else if (GenericEncryptWithKey)
                    {
                        Where += Field.DataField + ".Equals(\"" + Encryption.GenericEncryptWithKey(keyValue) + "\")";
                    }
                    else if (Field.CompareStringWithContains)
                    {
                        Where += Field.DataField + ".Contains(\"" + literalValue + "\")";
                    }
                    else
                    {                        
                        Where += Field.DataField + ".toLower().IndexOf(\"" + literalValue + "\")>=0";
                    }

                    // When the list field names an ExtraOrField, an OR equality on it is added
                    // inside the same parentheses, encrypted with the key when its flag is set.
                    if (!string.IsNullOrEmpty(Field.ListField?.ExtraOrField))
                    {
                        if (!Field.ListField.ExtraOrFieldStringGenericEncryptWithKey)
                        {
                            Where += " OR " + Field.ListField.ExtraOrField + ".Equals(\"" + literalValue + "\")";
                        }
                        else
                        {
                            Where += " OR " + Field.ListField.ExtraOrField + ".Equals(\"" + Encryption.GenericEncryptWithKey(keyValue) + "\")";
                        }
                    }
                    Where += ")";
                }
                return Where;
            }

            public override string GetControlIDToFocus()
            {
                if (ddlEnumItems.Items.Count > 0)
                {
                    return ddlEnumItems.ID;
                }
                else
                {
                    return txtContent.ID;
                }
            }

            /// <summary>
            /// Copies the typed text and the three mode flags into a fresh instance.
            /// </summary>
            public override FilterContent GetClone()
            {
                FilterContent c = new FilterContentString(Field, ID, panelIDFormat) { txtContent = { Text = txtContent.Text }, Identic = Identic, SimpleEncryptedOneWay = SimpleEncryptedOneWay, GenericEncryptWithKey = GenericEncryptWithKey };

                return c;
            }

            public override string GetFilterString()
            {                
                return txtContent.Text;
            }
        }
        /// <summary>
        /// Date range filter with From and To boxes validated as dates.
        /// </summary>
        private class FilterContentDate : FilterContent
        {
            Label lblFrom;
            TextBox txtFrom;
            RangeValidator rvFrom;

            Label lblTo;
            TextBox txtTo;
            RangeValidator rvTo;

            public FilterContentDate(cAvailableField field, string ID, string panelIDFormat)
                : base(field, ID, panelIDFormat)
            {
                lblFrom = new Label();
                lblFrom.ID = "FilterContentDate_lblFrom" + ID;
                lblFrom.CssClass = "FileListFilterLabel";
                lblFrom.Text = "|FileListFrom";

                txtFrom = new TextBox();
                txtFrom.ID = "FilterContentDate_txtFrom" + ID;
                txtFrom.CssClass = "cFormGenericTextBox";
                txtFrom.Width = new Unit(80, UnitType.Pixel);

                rvFrom = new RangeValidator();
                rvFrom.ID = "FilterContentDate_rvFrom" + ID;
                rvFrom.ControlToValidate = txtFrom.ID;
                rvFrom.ErrorMessage = "*";
                rvFrom.CssClass = "cValidators";
                rvFrom.Type = ValidationDataType.Date;
                rvFrom.MinimumValue = "1900/1/1";
                rvFrom.MaximumValue = "3050/12/31";

                lblTo = new Label();
                lblTo.ID = "FilterContentDate_lblTo" + ID;
                lblTo.CssClass = "FileListFilterLabel";
                lblTo.Text = "|FileListTo";

                txtTo = new TextBox();
                txtTo.ID = "FilterContentDate_txtTo" + ID;
                txtTo.CssClass = "cFormGenericTextBox";
                txtTo.Width = new Unit(80, UnitType.Pixel);

                rvTo = new RangeValidator();
                rvTo.ID = "FilterContentDate_rvTo" + ID;
                rvTo.ControlToValidate = txtTo.ID;
                rvTo.ErrorMessage = "*";
                rvTo.CssClass = "cValidators";
                rvTo.Type = ValidationDataType.Date;
                rvTo.MinimumValue = "1900/1/1";
                rvTo.MaximumValue = "3050/12/31";

                txtFrom.Text = field.defaultFrom;
                txtTo.Text = field.defaultTo;
            }

            protected override IEnumerable<Control> GetControls()
            {
                yield return lblFrom;
                yield return txtFrom;
                yield return rvFrom;

                yield return lblTo;
                yield return txtTo;
                yield return rvTo;
            }

            /// <summary>
            /// From is inclusive and To covers its whole day: To day D becomes "&lt; D + 1 day".
            /// Parsing and printing both use the current culture.
            /// </summary>
            public override string GetWhere()
            {
                //drop TO if left empty
                string Where = "";

                string valueFrom = "";
                string valueTo = "";

                if (txtFrom.Text != "" && rvFrom.IsValid)
                {
                    valueFrom = txtFrom.Text;
                }

                if (txtTo.Text != "" && rvTo.IsValid)
                {
                    valueTo = txtTo.Text;
                }

                if (ddlEnumItems != null && ddlEnumItems.SelectedIndex >= 0)
                {
                    valueFrom = ddlEnumItems.SelectedValue;
                    valueTo = ddlEnumItems.SelectedValue;
                }

                if (TransformFilterValue1 != null)
                {
                    valueFrom = TransformFilterValue1(Field.DataField, valueFrom);
                }

                if (TransformFilterValue2 != null)
                {
                    valueTo = TransformFilterValue2(Field.DataField, valueTo);
                }

                if (!string.IsNullOrEmpty(valueFrom))
                {
                    DateTime From = Convert.ToDateTime(valueFrom);
                    Where = "(" + Field.DataField + " >= Convert.ToDateTime(\"" + From.ToString() + "\"))";

                    if (!string.IsNullOrEmpty(valueTo))
                    {
                        DateTime To = Convert.ToDateTime(valueTo);
                        DateTime To2 = To.AddDays(1);
                        Where += " && (" + Field.DataField +  "< Convert.ToDateTime(\"" + To2.ToString() + "\"))";
                    }
                }
                else if (!string.IsNullOrEmpty(valueTo))
                {
                    DateTime To = Convert.ToDateTime(valueTo);
                    DateTime To2 = To.AddDays(1);
                    Where = "(" + Field.DataField + "< Convert.ToDateTime(\"" + To2.ToString() + "\"))";
                }

                return Where;
            }

            public override string GetControlIDToFocus()
            {
                if (ddlEnumItems.Items.Count > 0)
                {
                    return ddlEnumItems.ID;
                }
                else
                {
                    return txtFrom.ID;
                }
            }

            public override FilterContent GetClone()
            {
                FilterContent c = new FilterContentDate(Field, ID, panelIDFormat) { txtFrom = { Text = txtFrom.Text}, txtTo = { Text = txtTo.Text} };

                return c;
            }

            public override string GetFilterString()
            {
                if (txtFrom.Text == txtTo.Text)
                {
                    return txtFrom.Text;
                }

                return "";
            }

            /// <summary>
            /// Fills the boxes with short date strings; a null date clears its box.
            /// </summary>
            public void SetDates(DateTime? fromDate, DateTime? toDate)
            {
                if(fromDate.HasValue)
                {
                    txtFrom.Text = fromDate.Value.ToShortDateString();
                }
                else
                {
                    txtFrom.Text = "";
                }

                if (toDate.HasValue)
                {
                    txtTo.Text = toDate.Value.ToShortDateString();
                }
                else
                {
                    txtTo.Text = "";
                }
            }
        }
        /// <summary>
        /// Yes/no filter with one checkbox.
        /// </summary>
        private class FilterContentBoolean : FilterContent
        {
            Label lblContent;
            CheckBox cbContent;

            public FilterContentBoolean(cAvailableField field, string ID, string panelIDFormat)
                : base(field, ID, panelIDFormat)
            {
                lblContent = new Label();
                lblContent.ID = "FilterContentBoolean_lblContent" + ID;
                lblContent.CssClass = "FileListFilterLabel";

                cbContent = new CheckBox();
                cbContent.ID = "FilterContentBoolean_txtContent" + ID;
                cbContent.CssClass = "cFormGenericCheckBox";
            }

            protected override IEnumerable<Control> GetControls()
            {
                yield return lblContent;
                yield return cbContent;
            }

            /// <summary>
            /// An unchecked box still yields "(Field=false)", so a selected boolean field always
            /// restricts the rows; an enum selection replaces the checkbox value.
            /// </summary>
            public override string GetWhere()
            {
                string Where = "";

                string value = cbContent.Checked.ToString();
                if (ddlEnumItems != null && ddlEnumItems.SelectedIndex >= 0)
                {
                    value = ddlEnumItems.SelectedValue;
                } 

                if (TransformFilterValue1 != null)
                {
                    value = TransformFilterValue1(Field.DataField, value);
                }

                bool val;
                if (!string.IsNullOrEmpty(value) && bool.TryParse(value, out val))
                {
                    Where += "(" + Field.DataField + "=" + (val ? "true" : "false")+ ")";
                }

                return Where;
            }

            public override string GetControlIDToFocus()
            {
                if (ddlEnumItems.Items.Count > 0)
                {
                    return ddlEnumItems.ID;
                }
                else
                {
                    return cbContent.ID;
                }
            }

            /// <summary>
            /// Copies only the checked state.
            /// </summary>
            public override FilterContent GetClone()
            {
                FilterContent c = new FilterContentBoolean(Field, ID, panelIDFormat) { cbContent = { Checked = cbContent.Checked } };

                return c;
            }

            public override string GetFilterString()
            {                
                return cbContent.Checked.ToString();
            }
        }

        /// <summary>
        /// One filter row: a field drop-down plus one content per available field, kept in the same
        /// order, so FilterContents[i] belongs to ddlFields.Items[i].
        /// </summary>
        private class cNewFilter
        {
            DropDownList ddlFields;
            readonly int ID;
            List<FilterContent> FilterContents = new List<FilterContent>();

            readonly string panelIDFormat = "NewFilter_Panel?";

            /// <summary>
            /// Used only by GetClone, which then fills the items and contents itself.
            /// </summary>
            private cNewFilter(int ID)
            {
                this.ID = ID;
                ddlFields = new DropDownList();
                ddlFields.ID = string.Format("NewFilter_ddlFields{0}", ID);
                ddlFields.CssClass = "cFormDropDown LeftFlow";
                ddlFields.ClientIDMode = System.Web.UI.ClientIDMode.Static;
            }

            public cNewFilter(int ID, List<cAvailableField> availableFields, int defaultID, ResourceTools.cResource Resource, Func<string, string, string> TransformFilterValue1, Func<string, string, string> TransformFilterValue2, List<cDefaultContent> _listDefaultContent)
            {
                this.ID = ID;
                ddlFields = new DropDownList();
                ddlFields.ID = string.Format("NewFilter_ddlFields{0}", ID);
                ddlFields.CssClass = "cFormDropDown LeftFlow";
                ddlFields.ClientIDMode = System.Web.UI.ClientIDMode.Static;

                // Default contents are written onto the shared field objects, so they also reach
                // later rows; a default marked SetAsDefault overrides defaultID.
                if(_listDefaultContent.Any())
                {
                    foreach(var defaultContent in _listDefaultContent)
                    {
                        foreach (var field in availableFields.Where(af => af.DataField == defaultContent.DataField))
                        {
                            field.defaultFrom = defaultContent.DefaultFrom;
                            field.defaultTo = defaultContent.DefaultTo;

                            if (defaultContent.SetAsDefault)
                            {
                                defaultID = field.ID;
                            }
                        }
                    }
                }

                foreach (cAvailableField field in availableFields)
                {
                    // Item value and content ID share the form "row_field": row 1, field 3 gives
                    // "1_3".
                    string innerID = string.Format("{0}_{1}", ID, field.ID);
                    ddlFields.Items.Add(new ListItem(field.Text, innerID));
                    if (field.ID == defaultID)
                    {
                        ddlFields.SelectedIndex = ddlFields.Items.Count - 1;
                    }
                    FilterContent c = null;
                    // Nullable types are matched by their runtime type string, such as
                    // "System.Nullable`1[System.Int32]".
                    switch (field.ValueType)
                    {
                        case "System.Boolean":
                        case "System.Nullable`1[System.Boolean]":
                            c = new FilterContentBoolean(field, innerID, panelIDFormat);
                            break;
                        case "System.Byte":
                        case "System.Int16":
                        case "System.Int32":
                        case "System.Int64":
                        case "System.Decimal":
                        case "System.Double":
                        case "System.Nullable`1[System.Byte]":
                        case "System.Nullable`1[System.Int16]":
                        case "System.Nullable`1[System.Int32]":
                        case "System.Nullable`1[System.Int64]":
                        case "System.Nullable`1[System.Decimal]":
                        case "System.Nullable`1[System.Double]":
                            // Only plain Int64 gets the single equal box; every other numeric type
                            // gets a From/To range.
                            c = new FilterContentNumber(field, innerID, panelIDFormat, field.ValueType == "System.Int64");
                            break;
                        case "System.String":
                        case "System.StringIdentic":
                        case "System.StringSimpleEncryptedOneWay":
                        case "System.StringGenericEncryptWithKey":
                            c = new FilterContentString(field, innerID, panelIDFormat);
                            ((FilterContentString)c).Identic = field.ValueType == "System.StringIdentic";
                            ((FilterContentString)c).SimpleEncryptedOneWay = field.ValueType == "System.StringSimpleEncryptedOneWay";
                            ((FilterContentString)c).GenericEncryptWithKey = field.ValueType == "System.StringGenericEncryptWithKey";
                            break;
                        case "System.DateTime":
                        case "System.Nullable`1[System.DateTime]":
                            c = new FilterContentDate(field, innerID, panelIDFormat);
                            break;

                    }
                    c.TransformFilterValue1 = TransformFilterValue1;
                    c.TransformFilterValue2 = TransformFilterValue2;

                    c.WrapControls(Resource);
                    
                    FilterContents.Add(c);
                }
            }
            /// <summary>
            /// Adds the drop-down and every content panel to mainControl and registers, per
            /// content, a client variable naming the control to focus.
            /// </summary>
            public void AddTo(WebUIBasePage page, Control mainControl)
            {
                string Script = "";
                mainControl.Controls.Add(ddlFields);
                ddlFields.Attributes["onChange"] = GetStartScript();
                // The filter's controls are kept in the session from one request to the next: the
                // controls inside a panel added again are given this request's page.
                Action<Control> setPage = null;
                setPage = control => { foreach (Control child in control.Controls) { child.Page = page; setPage(child); } };
                foreach (FilterContent c in FilterContents)
                {
                    mainControl.Controls.Add(c.GetPanel());
                    setPage(c.GetPanel());

                    // Example line: filterContent_1_3='FilterContentNumber_txtFrom1_3';
                    Script += "filterContent_" + c.ID + "='" + c.GetControlIDToFocus() + "';\n";
                }
                page.ClientScript.RegisterClientScriptBlock(mainControl.GetType(), string.Format("FocusRegistration_{0}", ID), Script, true);
            }

            public int GetID()
            {
                return ID;
            }

            /// <summary>
            /// Client call that shows the panel for the current selection; used on change and at
            /// startup.
            /// </summary>
            public string GetStartScript()
            {
                return string.Format("SelectFilterForField({0}, '{1}', '{2}');", ID, ddlFields.ID, panelIDFormat);
            }

            /// <summary>
            /// Only the selected field's content counts. With addAnd true and non-empty text,
            /// "B&gt;=1" becomes " &amp;&amp; (B&gt;=1)".
            /// </summary>
            public string GetWhere(bool addAnd)
            {
                string Where = "";

                if (ddlFields.SelectedIndex >= 0)
                {
                    Where = FilterContents[ddlFields.SelectedIndex].GetWhere();
                    if (addAnd && !string.IsNullOrWhiteSpace(Where))
                    {
                        Where = " && (" + Where + ")";
                    }                    
                }

                return Where;
            }

            /// <summary>
            /// Copies the items, the selection and each content with its enum selection; contents
            /// are wrapped again with the given Resource.
            /// </summary>
            public cNewFilter GetClone(ResourceTools.cResource Resource)
            {
                cNewFilter result = new cNewFilter(ID);

                foreach (ListItem item in ddlFields.Items)
                {
                    result.ddlFields.Items.Add(new ListItem(item.Text, item.Value));
                }
                if (ddlFields.SelectedIndex >= 0)
                {
                    result.ddlFields.SelectedIndex = ddlFields.SelectedIndex;
                }
               
                foreach(FilterContent f in FilterContents)
                {
                    FilterContent filter = f.GetClone();
                    filter.TransformFilterValue1 = f.TransformFilterValue1;
                    filter.TransformFilterValue2 = f.TransformFilterValue2;
                    filter.WrapControls(Resource);
                    if (f.ddlEnumItems != null && f.ddlEnumItems.SelectedIndex >= 0)
                    {
                        filter.ddlEnumItems.SelectedIndex = f.ddlEnumItems.SelectedIndex;
                    }
                    result.FilterContents.Add(filter);
                    
                }

                return result;
            }

            public FilterContent GetSelectedFilterContent()
            {
                if(ddlFields.SelectedIndex >= 0)
                {
                    return FilterContents[ddlFields.SelectedIndex];
                }

                return null;
            }

            public string GetFilterContentString()
            {
                var selectedfilter = GetSelectedFilterContent();
                if (selectedfilter != null)
                {
                    return selectedfilter.GetFilterString();
                }
                return "";
            }

            public cAvailableField GetSelectedFilterField()
            {
                if (ddlFields.SelectedIndex >= 0)
                {
                    return FilterContents[ddlFields.SelectedIndex].Field;
                }

                return null;
            }
        }

        /// <summary>
        /// A field offered in the filter drop-down; ID is its 1-based position in cNewFilters.
        /// </summary>
        private class cAvailableField
        {
            public int ID;

            public string DataField;
            public string Text;
            public string ValueType;

            /// <summary>
            /// When set, every content for this field shows a drop-down of these items instead of
            /// its own controls.
            /// </summary>
            public ListItemCollection EnumList = null;

            /// <summary>
            /// Where-text used instead of the number comparison when a bound is 0.
            /// </summary>
            public string IfZeroFilterWith = "";
            public bool CompareStringWithContains = false;
            public cListField ListField;
            public string defaultFrom = "";
            public string defaultTo = "";

            /// <summary>
            /// Copies everything except defaultFrom and defaultTo, with a new copy of the enum
            /// list.
            /// </summary>
            public cAvailableField GetClone()
            {
                cAvailableField result = new cAvailableField() { ID = ID, DataField = DataField, Text = Text, ValueType = ValueType, IfZeroFilterWith = IfZeroFilterWith, CompareStringWithContains=CompareStringWithContains, ListField = ListField};

                if (EnumList != null)
                {
                    result.EnumList = new ListItemCollection();
                    foreach (ListItem li in EnumList)
                    {
                        result.EnumList.Add(new ListItem(li.Text, li.Value));
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// A default value pair for one data field, applied when filter rows are created.
        /// </summary>
        private class cDefaultContent
        {
            public bool SetAsDefault = false;
            public string DataField = "";
            public string DefaultFrom = "";
            public string DefaultTo = "";
        }
        /// <summary>
        /// All filter rows of one list, the fields they can choose from, and the where-text of the
        /// last Filter click; stored in Session between requests.
        /// </summary>
        private class cNewFilters
        {
            List<cAvailableField> _listFields = new List<cAvailableField>();
            List<cNewFilter> _list = new List<cNewFilter>();

            /// <summary>
            /// 0 matches no field ID, since IDs start at 1.
            /// </summary>
            int _defaultFieldID = 0;
            /// <summary>
            /// Starts at "-" and is reset to it, so an empty where-text from an empty filter still
            /// counts as new.
            /// </summary>
            string previousWhere = "-";
            List<cDefaultContent> _listDefaultContent = new List<cDefaultContent>();

            /// <summary>
            /// At most two filter rows; 0 would allow one per field.
            /// </summary>
            private static int MAX_FILTERS = 2;

            public bool AnyField
            {
                get
                {
                    return _listFields.Any();
                }
            }

            public void AddField(cListField listField, string fieldType, bool isDefault)
            {               
                cAvailableField field = new cAvailableField() { ID = _listFields.Count + 1, DataField = listField.DataField, Text = listField.HeaderText, ValueType = fieldType, EnumList = listField.EnumItems, IfZeroFilterWith = listField.IfZeroFilterWith, CompareStringWithContains = listField.CompareStringWithContains, ListField = listField};

                if(isDefault)
                {
                    _defaultFieldID = field.ID;
                }

                _listFields.Add(field);
            }

            /// <summary>
            /// Picks a default field not already selected in an existing row: with fields 1, 2, 3,
            /// default 1 and row 1 on field 1, the new row defaults to 2. The change to the default
            /// is kept.
            /// </summary>
            public void AddNewFilter(ResourceTools.cResource Resource, Func<string, string, string> TransformFilterValue1, Func<string, string, string> TransformFilterValue2)
            {
                if(_list.Count > 0)
                {
                    List<int> usedFields = new List<int>();
                    foreach(var filter in _list)
                    {
                        var field = filter.GetSelectedFilterField();
                        if(field != null)
                        {
                            usedFields.Add(field.ID);
                        }
                    }
                    
                    if(usedFields.Contains(_defaultFieldID))
                    {
                        foreach(var field in _listFields)
                        {
                            if(!usedFields.Contains(field.ID))
                            {
                                _defaultFieldID = field.ID;
                                break;
                            }
                        }
                    }
                }

                // Row IDs are 1-based and follow the current count.
                _list.Add(new cNewFilter(_list.Count + 1, _listFields, _defaultFieldID, Resource, TransformFilterValue1, TransformFilterValue2, _listDefaultContent));
            }

            /// <summary>
            /// Rebuilds the whole table from the list; the first row never gets a remove button,
            /// later rows do.
            /// </summary>
            public void AddNewFilterTo(HtmlTable table, Action AfterRemoveAction)
            {
                table.Rows.Clear();

                bool addRemove = false;
                foreach(var filter in _list)
                {
                    HtmlTableRow r = new HtmlTableRow();

                    HtmlTableCell td1 = new HtmlTableCell();
                    filter.AddTo((WebUIBasePage) table.Page, td1);

                    r.Cells.Add(td1);

                    // Startup script so each row shows its selected field's panel when the page
                    // loads.
                    ScriptManager.RegisterStartupScript(table, table.GetType(),
                           string.Format("FileListStartup_{0}", filter.GetID()), filter.GetStartScript(), true);

                    if (addRemove)
                    {
                        ImageButton ibRemove = new ImageButton();

                        ibRemove.ID = string.Format("ibRemoveFilter_{0}", filter.GetID());
                        ibRemove.ImageUrl = string.Format("{0}down.png", ((WebUIBasePage)table.Page).CurrentSession.Style.ImagesPath);
                        ibRemove.ImageAlign = ImageAlign.AbsBottom;
                        // Removes this row from the list and lets the control rebuild the table.
                        ibRemove.Click += (sender, e) =>
                        {
                            _list.Remove(filter);
                            AfterRemoveAction();
                        };

                        HtmlTableCell td2 = new HtmlTableCell();
                        td2.Controls.Add(ibRemove);
                        r.Cells.Add(td2);
                    }
                    addRemove = true;

                    table.Rows.Add(r);
                }
            }

            public bool HasAny()
            {
                return _listFields.Any();
            }

            /// <summary>
            /// Joins the rows' texts, adding " &amp;&amp; (...)" only after a row already produced
            /// text: "(A)" and "B&gt;=1" give "(A) &amp;&amp; (B&gt;=1)".
            /// </summary>
            public string GetWhere()
            {
                string Where = "";

                foreach(cNewFilter filter in _list)
                {
                    Where += filter.GetWhere(!string.IsNullOrWhiteSpace(Where));
                }

                return Where;
            }

            /// <summary>
            /// True when the where-text equals the one stored at the previous call; otherwise
            /// stores it and returns false.
            /// </summary>
            public bool IsRepeated()
            {
                string Where = GetWhere();
                if (Where == previousWhere)
                {
                    return true;
                }
                previousWhere = Where;
                return false;
            }

            public void ClearLastFilter()
            {
                previousWhere = "-";
            }

            /// <summary>
            /// Copies fields, default and rows; the stored where-text and default contents start
            /// fresh.
            /// </summary>
            public cNewFilters GetClone(ResourceTools.cResource Resource)
            {
                cNewFilters result = new cNewFilters();

                foreach(var field in _listFields)
                {
                    result._listFields.Add(field.GetClone());
                }

                result._defaultFieldID = _defaultFieldID;

                foreach(var filter in _list)
                {
                    result._list.Add(filter.GetClone(Resource));
                }

                return result;
            }

            /// <summary>
            /// Returns the first row whose selected field has this DataField, or null.
            /// </summary>
            public cNewFilter GetFilterWithDataFieldSelected(string dataField)
            {
                foreach(var filter in _list)
                {
                    if(filter.GetSelectedFilterContent()?.Field?.DataField == dataField)
                    {
                        return filter;
                    }
                }

                return null;
            }

            public void AddFieldDateDefaultContent(string dataField, DateTime? fromDate, DateTime? toDate, bool setAsDefault)
            {
                _listDefaultContent.Add(new cDefaultContent()
                {
                    DataField = dataField,
                    DefaultFrom = fromDate.HasValue ? fromDate.Value.ToShortDateString() : "",
                    DefaultTo = toDate.HasValue ? toDate.Value.ToShortDateString() : "",
                    SetAsDefault = setAsDefault

                });
            }

            /// <summary>
            /// Leaves the default unchanged when no field matches.
            /// </summary>
            public void SetDefaultField(string dataField)
            {
                foreach(var field in _listFields)
                {
                    if(field.DataField == dataField)
                    {
                        _defaultFieldID = field.ID;
                        return;
                    }
                }
            }

            /// <summary>
            /// With MAX_FILTERS at 2, a third row is refused.
            /// </summary>
            public bool CanAddMore()
            {
                if(MAX_FILTERS == 0)
                {
                    return _list.Count < _listFields.Count;
                }
                else
                {
                    return _list.Count < MAX_FILTERS;
                }                
            }

            internal int GetTotalLines()
            {
                return _list.Count;
            }
        }
        #endregion
    }
}
