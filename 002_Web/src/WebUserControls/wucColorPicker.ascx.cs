/*
 * Renders a color picker link and a color swatch image, and defines a column description used to
 * configure a data list. On load, the control registers a client function that opens the picker
 * page in a dialog window, then points its anchor at that function. The picker URL carries the
 * target input, the change-event flag and a callback name as query parameters. At pre-render, the
 * image is pointed at an image page with the current color code. Both steps cast the page to
 * WebUIBasePage, so the host page must derive from it.
 */
using System;
using System.Linq;

using Web;
using System.IO;
using System.Drawing;
using System.Drawing.Design;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls.WebParts;

using System.Data;

namespace Web.WebUserControls
{
    /// <summary>
    /// Properties are read in Page_Load and Page_PreRender. The link settings must be assigned
    /// before load, but ColorCode may still change until pre-render.
    /// </summary>
    public class wucColorPicker : UserControl
    {
        /// <summary>
        /// Client id of the input the picker writes to. It is passed as a query parameter and as
        /// the third script argument, whose value is then appended as ControlValue.
        /// </summary>
        private string _ControlToUpdate;
        private string _JSFunctionToExecute;
        private string _TitleResourceID;
        private string _ColorCode;
        private bool _FireOnChangeEvent;

        protected HtmlAnchor anchorColorPicker;
        protected System.Web.UI.WebControls.Image imgColorPicker;

        public string ControlToUpdate
        {
            get
            {
                return this._ControlToUpdate;
            }

            set
            {
                this._ControlToUpdate = value;
            }
        }

        public string JSFunctionToExecute
        {
            get
            {
                return this._JSFunctionToExecute;
            }

            set
            {
                this._JSFunctionToExecute = value;
            }
        }


        public string TitleResourceID
        {
            get
            {
                return this._TitleResourceID;
            }

            set
            {
                this._TitleResourceID = value;
            }
        }

        public bool FireOnChangeEvent
        {
            get
            {
                return this._FireOnChangeEvent;
            }

            set
            {
                this._FireOnChangeEvent = value;
            }
        }

        public string ColorCode
        {
            get
            {
                return this._ColorCode;
            }

            set
            {
                this._ColorCode = value;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // The title and URL are left as the placeholders ##TITLE## and ##URL?##. The client
            // function fills them in with the values each link passes when it is clicked.
            string OpenWindowScript = ((WebUIBasePage)Page).Window.GetOpenScript("ColorPicker", "##TITLE##", "##URL?##", 260, 180, cWindow.DefaultProperties | cWindow.eWindowProperties.Dialog,
                                            cWindow.eWindowNotification.Nothing, "",
                                            false, "");

            // In the second replace, the question mark is escaped because ? is a quantifier in a
            // JavaScript regular expression. The client-side replace uses the literal placeholder,
            // which itself contains a question mark.
            string colorpickerjs = "function OpenColorPickerWindow(title,url,txtClientID)\n{\n   if(txtClientID)\n       url+='&ControlValue='+document.getElementById(txtClientID).value;\n" +
            string.Format("   var OpenWindowScript=\"{0}\";\n", OpenWindowScript.Replace("\"", @"""""")) +
                                   "   OpenWindowScript=OpenWindowScript.replace(/##TITLE##/,title);\n   OpenWindowScript=OpenWindowScript.replace(/##URL\\?##/,url);\n   eval(OpenWindowScript);\n}";
            
            // The type-and-key pair means the function is registered once per page, even when
            // several pickers are present.
            Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "JSOpenColorPickerWindow", colorpickerjs, true);

            string strlinkextrastoupdateinpage = "";

            // FireOnChangeEvent is only sent together with ControlToUpdate. Without a target
            // control, the flag has no effect.
            if (!string.IsNullOrEmpty(this._ControlToUpdate))
            {
                strlinkextrastoupdateinpage = string.Format("&ControlToUpdate={0}{1}", this._ControlToUpdate, this._FireOnChangeEvent ? "&FireOnChangeEvent=1" : "");
            }

            string strjsfunctiontoexecute = "";
            if (!string.IsNullOrEmpty(this._JSFunctionToExecute))
            {
                strjsfunctiontoexecute = string.Format("&JSFunctionToExecute={0}", this._JSFunctionToExecute);
            }

            // Example: title resource "Pick", picker file "cp.aspx", ControlToUpdate "txt1" and
            // FireOnChangeEvent true give javascript:
            // void(OpenColorPickerWindow('Pick','cp.aspx?dummy=0&ControlToUpdate=txt1&FireOnChangeEvent=1','txt1')).
            // The dummy=0 parameter lets every later parameter start with &.
            anchorColorPicker.Attributes.Add("href", string.Format("javascript: void(OpenColorPickerWindow('{0}','{1}','{2}'));",
                                                ((WebUIBasePage)Page).Resource.GetString(this._TitleResourceID, true),
                                                string.Format("{0}?dummy=0{1}{2}", ((WebUIBasePage)Page).CurrentSession.Path.HTTP.UI.ColorPickerFile,
                                                        strlinkextrastoupdateinpage, strjsfunctiontoexecute),
                                                this._ControlToUpdate));
        }

        protected void Page_PreRender(object sender, EventArgs e)
        {
            // Running at pre-render picks up a ColorCode set by postback event handlers. Example:
            // "FF0000" gives ShowImageFile?type=RGB&colorcode=FF0000.
            imgColorPicker.ImageUrl = string.Format("{0}?type=RGB&colorcode={1}", ((WebUIBasePage)Page).CurrentSession.Path.HTTP.UI.ShowImageFile, this._ColorCode);
        }
    }
    
    
    
   
   
   /// <summary>
   /// Describes one list column: its data field, header, sorting, layout, formatting and filter
   /// behavior. Unset properties keep the initializer defaults, such as an int field type, centered
   /// alignment and 2px padding.
   /// </summary>
   public class cListField
   {
     public string DataField { get; set; } = "";
     public bool CellDrawEvent { get; set; } = false;
     public bool ClickEvent { get; set; } = true;
     public string HeaderText { get; set; }
     public bool Sortable { get; set; } = true;
     public Unit Width{ get; set; } = Unit.Empty;
     public HorizontalAlign HAlign { get; set; } = HorizontalAlign.Center;
     public string ToolTip { get; set; } = "";
     public string Format { get; set; } = "";
     public bool Bounded { get; set; } = true;
     public bool Visible { get; set; } = true;
     public Type FieldType { get; set; } = typeof(int);
     public bool InFilter { get; set; } = false;
     public bool InFilterStringEqual { get; set; } = false;
     public bool InFilterStringSimpleEncryptedOneWay { get; set; } = false;
     public string ExtraOrField { get; set; } = null;
     public bool ExtraOrFieldStringGenericEncryptWithKey { get; set; } = false;
     public bool InFilterStringGenericEncryptWithKey { get; set; } = false;
     public ListItemCollection EnumItems { get; set; } = null;
     public Unit Padding { get; set; } = new Unit("2px");

     private string[] _SortFields = null;

     /// <summary>
     /// The setter keeps SortFieldsJoined in step with the array. Assigning null makes String.Join
     /// throw ArgumentNullException.
     /// </summary>
     public string[] SortFields { get { return this._SortFields; }
                                  set { this._SortFields = value;
                                        SortFieldsJoined = String.Join(",", this._SortFields);
                                      }
                                }

     /// <summary>
     /// Comma-joined form of SortFields, for example {"Name","Date"} gives "Name,Date". It stays
     /// null until SortFields is assigned.
     /// </summary>
     public string SortFieldsJoined;

     public bool HasCustomContent { get; set; } = false;
     public string IfZeroFilterWith { get; set; } = "";
     public bool CompareStringWithContains { get; set; } = false;

     public cListField()
     {

     }


     /// <summary>
     /// Only the field, header and sortability are set. Width stays Unit.Empty and FieldType stays
     /// int.
     /// </summary>
     public cListField(string datafield,string headertext,bool sortable)
     {
        this.DataField = datafield;
        this.HeaderText = headertext;
        this.Sortable = sortable;
     }

     
     /// <summary>
     /// Bounded is set to true, which matches its default. ClickEvent, Padding and the encryption
     /// flags keep their initializer values.
     /// </summary>
     public cListField(string datafield,string headertext,bool sortable,
                       Unit width,HorizontalAlign horizontalalign,
                       string format,string tooltip,bool visible,
                       Type fieldtype, bool infilter)
     {
        this.DataField = datafield;
        this.HeaderText = headertext;
        this.Sortable=sortable;
        this.Width = width;
        this.HAlign = horizontalalign;
        this.Bounded=true;
        this.ToolTip = tooltip;
        this.Format=format;
        this.Visible=visible;
        this.FieldType=fieldtype;
        this.InFilter=infilter;
     }


     /// <summary>
     /// The contains argument is stored inverted. For example, true leaves InFilterStringEqual
     /// false and false sets it true. CompareStringWithContains is not changed by this constructor.
     /// </summary>
     public cListField(string datafield, string headertext, bool sortable,
                       Unit width, HorizontalAlign horizontalalign,
                       string format, string tooltip, bool visible,
                       Type fieldtype, bool infilter,bool contains)
     {
       this.DataField = datafield;
       this.HeaderText = headertext;
       this.Sortable = sortable;
       this.Width = width;
       this.HAlign = horizontalalign;
       this.Bounded = true;
       this.ToolTip = tooltip;
       this.Format = format;
       this.Visible = visible;
       this.FieldType = fieldtype;
       this.InFilter = infilter;
       this.InFilterStringEqual = !contains;
     }
    }



   
}
