/*
 * Wraps a LinkButton and its text element as a reusable button whose CSS class is picked from an
 * integer type and an enable state. Setting Type, State or calling InitButton rewrites the class
 * through SetType, so the class always reflects the last value set. On each load the control
 * registers client script and builds the link's onclick from the OnClick text, an optional
 * processing-panel call and an optional client validation guard. A server click on the link is
 * passed on as the OnButtonClick event with the link's CommandName and CommandArgument.
 */
using System;
using System.Web;
using System.Web.Configuration;
using System.Web.SessionState;
using System.Web.UI.HtmlControls;

namespace Web.WebUserControls
{
    using System.Web.UI.WebControls;
    public partial class wucButton : System.Web.UI.UserControl
    {
        #region [ Properties ]    
        /// <summary>
        /// Client script for the link; while it stays empty, RefreshOnClick leaves the link's
        /// onclick and href untouched.
        /// </summary>
        private string _OnClick = "";
        /// <summary>
        /// Starts at 0, which is eType.Normal, so an untouched button is styled as a normal button.
        /// </summary>
        int _Type;
        /// <summary>
        /// Starts at eState.Enable, the first enum member, so a fresh button with type 0 gets the
        /// class "NormalButton".
        /// </summary>
        eState _State;
        /// <summary>
        /// Gets or set the type of a button
        /// </summary>
        /// <value></value>
        public int Type
        {
            get
            {
                return _Type;
            }
            set
            {
                _Type = value;
                // The class is chosen from the new type and the current _State; for the tab types
                // the state is not consulted.
                SetType(_Type);
            }
        }
        /// <summary>
        /// Gets or set the state of a button
        /// </summary>
        /// <value></value>
        public eState State
        {
            get
            {
                return _State;
            }
            set
            {
                _State = value;
                // Disabling the inner link is what stops the server click; the CSS class alone
                // only changes the look.
                this.linkButton1.Enabled = (_State == eState.Enable);
                // Reapplies the stored type so the class follows the new state, e.g. type Orange
                // with Disable gives "OrangeButtonDisabled".
                SetType(_Type);
            }
        }
        /// <summary>
        /// Set or set the text of a button
        /// </summary>
        /// <value></value>
        public string Text
        {
            get { return buttonText.InnerText; }
            set { buttonText.InnerText = value; }
        }
        /// <summary>
        /// Gets or set the width of a button
        /// </summary>
        /// <value></value>
        public Unit Width
        {
            get { return this.linkButton1.Width; }
            set { this.linkButton1.Width = value; }
        }
        /// <summary>
        /// Gets or set the CommandName of a button
        /// </summary>
        /// <value></value>
        public string CommandName
        {
            get { return this.linkButton1.CommandName; }
            set { this.linkButton1.CommandName = value; }
        }
        /// <summary>
        /// Gets or set the CommandArgument of a button
        /// </summary>
        /// <value></value>
        public string CommandArgument
        {
            get { return this.linkButton1.CommandArgument; }
            set { this.linkButton1.CommandArgument = value; }
        }
        /// <summary>
        /// Gets or set the OnClick caluse of a button
        /// </summary>
        /// <value></value>
        public string OnClick
        {
            // Only stored here; it reaches the link when RefreshOnClick runs, which Page_Load does
            // on every request.
            get { return _OnClick; }
            set { _OnClick = value; }
        }
        /// <summary>
        /// Gets or set the CausesValidation caluse of a button
        /// </summary>
        /// <value></value>
        public bool CausesValidation
        {
            get { return this.linkButton1.CausesValidation; }
            set { this.linkButton1.CausesValidation = value; }
        }
        /// <summary>
        /// Gets or set the ValidationGroup caluse of a button
        /// </summary>
        /// <value></value>
        public string ValidationGroup
        {
            get { return this.linkButton1.ValidationGroup; }
            set { this.linkButton1.ValidationGroup = value; }
        }
        /// <summary>
        /// Gives callers the inner link for settings that have no wrapper property on this control.
        /// </summary>
        public LinkButton Linkbutton
        {
            get { return this.linkButton1; }
        }
        #endregion
        #region [ Event handling ]
        /// <summary>
        /// command receives the link's CommandName and itemID its CommandArgument, as raised in
        /// linkButton1_Click.
        /// </summary>
        public delegate void ButtonClickEvent(string command, string itemID);
        /// <summary>
        /// Fires when a button is clicked
        /// </summary>
        public event ButtonClickEvent OnButtonClick;
        #endregion
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Registered by control type and key, so a page with many buttons emits TryToValidate
            // once. The script returns false, cancelling the click, only when client validation
            // exists and its show-message branch runs; otherwise it returns true.
            this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "ValidationErrorButton",
                                                             "function TryToValidate(validationGroup)\n" +
                                                             "{\n" +
                                                             "   if(typeof Page_ClientValidate == 'function')\n" +
                                                             "   {\n" +
                                                             "       if(Page_ClientValidate(validationGroup) && ScriptClearValidationMessage)\n" +
                                                             "           ScriptClearValidationMessage();\n" +
                                                             "       else if (ScriptShowValidationMessage)\n" +
                                                             "       {\n" +
                                                             "           ScriptShowValidationMessage();\n" +
                                                             "           return(false);\n" +
                                                             "       }\n" +
                                                             "   }\n" +
                                                             "   return(true);\n" +
                                                             "}\n", true);

            // Must run before the prefixes below, because it replaces the whole onclick attribute
            // with OnClick and would drop anything added earlier.
            RefreshOnClick();
            // Pour activer le waiting avant un validate ou un post
            if (OnButtonClick != null && CausesValidation)
            {
                this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "ShowProcessingPanel", "function ShowProcessingPanel() " +
                  "{ try {document.getElementById('UpdateProgress1').style.display='block';} catch(err){ } " +
              "   }\n", true);
                // Prefixes only an existing onclick, so a button with empty OnClick gets no panel
                // call; the IndexOf check keeps the call from being added twice.
                if (linkButton1.Attributes["onclick"] != null && linkButton1.Attributes["onclick"].IndexOf("ShowProcessingPanel") < 0)
                    linkButton1.Attributes["onclick"] = "ShowProcessingPanel();" + linkButton1.Attributes["onclick"];
            }
            // With OnClick "doX();", group "G", a handler attached and validation on, the result
            // is "if(!TryToValidate('G')) return(false);ShowProcessingPanel();doX();", so failed
            // validation stops both the panel and the script.
            if (linkButton1.CausesValidation && linkButton1.Attributes["onclick"] != null && linkButton1.Attributes["onclick"].IndexOf("TryToValidate") < 0)
                linkButton1.Attributes["onclick"] = "if(!TryToValidate('" + linkButton1.ValidationGroup + "')) return(false);" + linkButton1.Attributes["onclick"];

            // Applies the class on the first request only; on a postback the class comes from the
            // Type and State setters or InitButton.
            if (!IsPostBack)
                SetType(_Type);
        }

        /// <summary>
        /// Set the type of a button
        /// Exemple: 
        /// public const int Normal=0;
        /// public const int Orange=1;
        /// public const int Search=2;
        /// </summary>
        /// <param name="type">
        /// public const int Normal=0;
        /// public const int Orange=1;
        /// public const int Search=2;
        /// </param>
        public void SetType(int type)
        {
            // A type value with no matching case leaves the link's current CssClass as it is.
            switch (type)
            {
                case eType.Normal:
                    // For the three plain types the enable state picks between the normal class
                    // and its "Disabled" variant.
                    if (_State == eState.Enable)
                        this.linkButton1.CssClass = "NormalButton";
                    else if (_State == eState.Disable)
                        this.linkButton1.CssClass = "NormalButtonDisabled";
                    break;
                case eType.Orange:
                    if (_State == eState.Enable)
                        this.linkButton1.CssClass = "OrangeButton";
                    else if (_State == eState.Disable)
                        this.linkButton1.CssClass = "OrangeButtonDisabled";
                    break;
                case eType.Search:
                    if (_State == eState.Enable)
                        this.linkButton1.CssClass = "SearchButton";
                    else if (_State == eState.Disable)
                        this.linkButton1.CssClass = "SearchButtonDisabled";
                    break;
                // Tab types map straight to a class of the same shape and ignore _State.
                case eType.TabOn___Empty_On_Empty:
                    this.linkButton1.CssClass = "TabOn_Empty_On_Empty";
                    break;
                case eType.TabOn___Empty_On_Off:
                    this.linkButton1.CssClass = "TabOn_Empty_On_Off";
                    break;
                case eType.TabOn___Any_On_Empty:
                    this.linkButton1.CssClass = "TabOn_Any_On_Empty";
                    break;
                case eType.TabOn___Any_On_Off:
                    this.linkButton1.CssClass = "TabOn_Any_On_Off";
                    break;
                case eType.TabOff___Empty_Off_Empty:
                    this.linkButton1.CssClass = "TabOff_Empty_Off_Empty";
                    break;
                case eType.TabOff___Empty_Off_Off:
                    this.linkButton1.CssClass = "TabOff_Empty_Off_Off";
                    break;
                case eType.TabOff___Empty_Off_On:
                    this.linkButton1.CssClass = "TabOff_Empty_Off_On";
                    break;
                case eType.TabOff___Any_Off_Empty:
                    this.linkButton1.CssClass = "TabOff_Any_Off_Empty";
                    break;
                case eType.TabOff___Any_Off_On:
                    this.linkButton1.CssClass = "TabOff_Any_Off_On";
                    break;
                case eType.TabOff___Any_Off_Off:
                    this.linkButton1.CssClass = "TabOff_Any_Off_Off";
                    break;
                case eType.TabOff___Off_Off_Off:
                    this.linkButton1.CssClass = "TabOff_Off_Off_Off";
                    break;
            }
        }

        /// <summary>
        /// Refresh the OnClick clause of a button
        /// </summary>
        public void RefreshOnClick()
        {
            if (OnClick != "")
            {
                // Clearing PostBackUrl keeps the link from posting to another page once a client
                // script is set.
                this.linkButton1.PostBackUrl = "";
                this.linkButton1.Attributes["onclick"] = OnClick;
                // With no server handler attached, the href is set to "#".
                if (OnButtonClick == null)
                    linkButton1.Attributes["href"] = "#";
            }
        }

        protected void linkButton1_Click(object sender, System.EventArgs e)
        {
            // Nothing is raised when no handler is attached, so a click then only posts back.
            if (OnButtonClick != null)
                OnButtonClick(this.linkButton1.CommandName, this.linkButton1.CommandArgument);
        }

        /// <summary>
        /// Initialize a button
        /// </summary>
        /// <param name="command"></param>
        /// <param name="commandarg"></param>
        /// <param name="type"></param>
        /// <param name="state"></param>
        public void InitButton(string command, string commandarg = "", int type = eType.Normal, eState state = eState.Enable)
        {
            this.CommandName = command;
            this.CommandArgument = commandarg;
            // State is set before Type; both setters call SetType, and the type set last decides
            // the final class. InitButton("Save") gives Normal, Enable and "NormalButton".
            this.State = state;
            // Set through the property, so the CSS class follows the new type at once, on a
            // postback too.
            this.Type = type;
        }

        #region [ Constants ]
        /// <summary>
        /// Enable is 0 and therefore the default of the _State field.
        /// </summary>
        public enum eState
        {
            Enable,
            Disable,
        }
        /// <summary>
        /// Integer constants rather than an enum, so Type and SetType take a plain int; the tab
        /// values run from 100 to 110.
        /// </summary>
        public static class eType
        {
            public const int Normal = 0;
            public const int Orange = 1;
            public const int Search = 2;
            public const int TabOn___Empty_On_Empty = 100;
            public const int TabOn___Empty_On_Off = 101;
            public const int TabOn___Any_On_Empty = 102;
            public const int TabOn___Any_On_Off = 103;
            public const int TabOff___Empty_Off_Empty = 104;
            public const int TabOff___Empty_Off_Off = 105;
            public const int TabOff___Empty_Off_On = 106;
            public const int TabOff___Any_Off_Empty = 107;
            public const int TabOff___Any_Off_On = 108;
            public const int TabOff___Any_Off_Off = 109;
            public const int TabOff___Off_Off_Off = 110;
        }
        #endregion
    }
}
