/*
 * Renders up and down links that step a target input's number on the client by calling the
 * NumericIncrement script with the step, the optional bounds, the decimal count and the culture's
 * separator. Page_Load adds the NumericUpDown script file, sets the arrow images, then calls
 * Update, which rebuilds both hrefs and adds an onkeydown handler to the control named by
 * ControlToUpdate. Because Update runs at Page_Load, the property values set before then are the
 * ones written into the links.
 */
namespace Web.WebUserControls
{
    using System;
    
    public class wucNumericUpDown : System.Web.UI.UserControl
    {
        #region fields

        /// <summary>
        /// The Has flags become true only through the bound setters, so an unset bound is sent as
        /// "false" with a value of 0.
        /// </summary>
        private bool HasMaximumValue;
        private decimal _MaximumValue;
        private bool HasMinimumValue;
        private decimal _MinimumValue;
        /// <summary>
        /// The step defaults to 1, and the down link uses its negation.
        /// </summary>
        private decimal _IncrementValue = 1;
        private byte _DecimalCount = 0;
        private bool _FireOnChangeEvent = false;
        private eEditMode _editMode;
        public enum eEditMode { Regular = 0, Hidden };

        protected System.Web.UI.HtmlControls.HtmlAnchor anchorDown;
        protected System.Web.UI.WebControls.Image imgDown;
        protected System.Web.UI.HtmlControls.HtmlAnchor anchorUp;
        protected System.Web.UI.WebControls.Image imgUp;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            WebUIBasePage P = (WebUIBasePage)Page;
            WebUIBaseDefinitions.cCurrentSession CurrentSession = P.CurrentSession;

            P.AddJS(CurrentSession.Script.NumericUpDown, "NumericUpDown");

            imgUp.ImageUrl = string.Format("{0}up.png", CurrentSession.Style.ImagesPath);
            imgDown.ImageUrl = string.Format("{0}down.png", CurrentSession.Style.ImagesPath);

            Update();
        }
        private void Update()
        {
            anchorUp.Attributes["href"] = GetLink(this._IncrementValue);
            anchorDown.Attributes["href"] = GetLink(-this._IncrementValue);

            // ControlToUpdate is resolved with Page.FindControl; if nothing is found, no key
            // handler is attached, but the links still target that ID.
            System.Web.UI.WebControls.WebControl TargetControl = (System.Web.UI.WebControls.WebControl)this.Page.FindControl(this.ControlToUpdate);
            if(TargetControl != null)
            {
                // The client IDs of both anchors are passed to UpDownCheckKey along with the key
                // event.
                TargetControl.Attributes.Add("onkeydown", "UpDownCheckKey(event, '" + anchorUp.ClientID + "', '" + anchorDown.ClientID + "');");
            }
            // Hidden mode hides only the images; the anchors and the key handler stay in place.
            if(_editMode == eEditMode.Hidden)
            {
                this.imgDown.Visible = false;
                this.imgUp.Visible = false;
            }
        }

        private string GetLink(decimal Increment)
        {
            string s = Increment.ToString();
            // Increment.ToString uses the current culture, so the culture's currency decimal
            // separator is swapped for "." to form a JavaScript number; with "," a step of 0,5
            // becomes 0.5. The bounds below use InvariantCulture instead.
            s = s.Replace(System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencyDecimalSeparator, ".");

            // For example, with target "txtQty", step 1, minimum 0 set, no maximum, 0 decimals,
            // separator "." and no change event, this gives javascript:
            // void(NumericIncrement('txtQty',1,true,0,false,0,0,'.',false));
            return string.Format("javascript: void(NumericIncrement('{0}',{1},{2},{3},{4},{5},{6},'{7}',{8}));",
                ControlToUpdate,
                s,
                (HasMinimumValue ? "true" : "false"),
                _MinimumValue.ToString(System.Globalization.CultureInfo.InvariantCulture),
                (HasMaximumValue ? "true" : "false"),
                _MaximumValue.ToString(System.Globalization.CultureInfo.InvariantCulture),
                _DecimalCount,
                System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencyDecimalSeparator,
                (FireOnChangeEvent ? "true" : "false")
                );
        }


        #endregion fields

        #region overrides

        #endregion overrides

        #region methods

        #endregion methods

        #region events

        #endregion events

        #region properties

        public string ControlToUpdate { get; set; }

        /// <summary>
        /// Value reads and writes the step used by both links.
        /// </summary>
        public decimal Value
        {
            get { return _IncrementValue; }
            set { _IncrementValue = value; }
        }

        public decimal MaximumValue
        {
            get { return _MaximumValue; }
            // Assigning any value, 0 included, turns the bound on, and no member turns it off
            // again.
            set { _MaximumValue = value; HasMaximumValue = true; }
        }
        public decimal MinimumValue
        {
            get { return _MinimumValue; }
            set { _MinimumValue = value; HasMinimumValue = true; }
        }

        public byte DecimalCount
        {
            get
            {
                return _DecimalCount;
            }
            set
            {
                _DecimalCount = value;
                // Only this setter rebuilds the links immediately; the others take effect at the
                // next Update, such as the one in Page_Load.
                Update();
            }
        }

        public bool FireOnChangeEvent
        {
            get
            {
                return _FireOnChangeEvent;
            }
            set
            {
                _FireOnChangeEvent = value;
            }
        }

        public eEditMode EditMode
        {
            get
            {
                return _editMode;
            }
            set
            {
                _editMode = value;
            }
        }

        #endregion properties
    }
}
