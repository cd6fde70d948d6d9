/*
 * Base class for the application's web form pages, which runs the common start-up work in
 * Page_Init before each page's own code: it reloads the top window when the session is lost or no
 * registration is present, closes windows the user has no menu rights to, records menu-opened
 * windows as used options, turns the "id" or "cloneid" query value into PageOperation and
 * PageOperationID, loads the session's CSS and scripts, and checks the license.
 * GetPageOperationURLParameters reads the operation state that Page_Init set, so it gives correct
 * results only after Page_Init has run. Page_Error turns unhandled exceptions into a logged
 * message box. Other helpers register client scripts and build the lists of licensed web service
 * methods and API controllers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DevExpress.Web;
using Web.WebUserControls;
using Web.BusinessFunctions;
using DorneTia;
using static Web.ResourceTools;

namespace Web
{
    public class WebUIBasePage : WebUIBaseDefinitions
    {
        /// <summary>
        /// Helper for web service calls, bound to this page instance when the page is constructed.
        /// </summary>
        public WebServices.cWebServiceCall WebServiceCall;

        public WebUIBasePage()
        {
            this.WebServiceCall = new WebServices.cWebServiceCall(this);
        }

        /// <summary>
        /// Runs the shared checks in a fixed order: session, then registration and permissions,
        /// then query string, then scripts, then license. A check that fails writes a redirect
        /// script or closes the window and returns, so the later steps never run on a rejected
        /// request.
        /// </summary>
        protected void Page_Init(object sender, EventArgs e)
        {
            #region Verify session times
            
            // At run time an .aspx page is an instance of a class generated from its markup that
            // derives from the code-behind class, so BaseType names the code-behind class. These
            // checks compare against it to exempt specific pages. MessageBox is exempt here so
            // that an error box can still be shown after the session is lost.
            if (this.SessionLost && this.GetType().BaseType != typeof(MessageBox))
            {
                // Reloading the top-level document sends the whole frame set back through the
                // application's entry flow instead of showing a broken inner frame.
                Response.Write("<script>top.document.location.href=top.document.location.href;</script>");
                Response.End();
                return;
            }

            #endregion

            #region Verify registration/authentication and permissions

            // Requests carrying "HWProps" and the login, company selection, error, message box and
            // document issue pages skip registration, permission and usage tracking. The else
            // branch gives those pages an access object built with both flags set to true.
            if (Request.QueryString["HWProps"] == null &&
                this.GetType().BaseType != typeof(CompanySelect) &&
                this.GetType().BaseType != typeof(UserAuthentication) &&
                this.GetType().BaseType != typeof(FatalError) &&
                this.GetType().BaseType != typeof(MessageBox) &&
                this.GetType().BaseType != typeof(Web.MTransactions.DocumentIssue))
            {
                // Without a registration on the application info, no licensed page can run, so the
                // top window is reloaded.
                if (this.CurrentSession.ApplicationInfo.Registration == null)
                {
                    Response.Write("<script>top.document.location.href=top.document.location.href;</script>");
                    Response.End();
                    return;
                }

                // Check if the current authenticated user have privileges to this menu option
                if (this.CurrentSession != null && this.CurrentSession.UserAccount != null && !this.IsMenuOptionAvailable(this.PageOptionID, out this.PageOptionAccess))
                {
                    Window.Close();
                    return;
                }

                // The toolbox's most and last used options: a window opened from the menu counts a use.
                if (!IsPostBack && this.CurrentSession != null && this.CurrentSession.UserAccount != null && !string.IsNullOrEmpty(this.PageOptionID) && Window.ID == this.PageOptionID)
                {
                    int userAccountID = this.CurrentSession.UserAccount.ID;
                    // One row per user and option pair: the existing row is reused, or a new one
                    // is queued for insert. Both paths then get the same increment and timestamp
                    // before SubmitChanges writes them together.
                    UserUsedOption usedOption = CompanyDatabase.UserUsedOptions.FirstOrDefault(uuo => uuo.UserAccountID == userAccountID && uuo.OptionID == this.PageOptionID);
                    if (usedOption == null)
                        CompanyDatabase.UserUsedOptions.InsertOnSubmit(usedOption = new UserUsedOption { UserAccountID = userAccountID, OptionID = this.PageOptionID });
                    usedOption.Count++;
                    usedOption.LastUsedDateTime = DateTime.Now;
                    CompanyDatabase.SubmitChanges();
                }
            }
            else
                this.PageOptionAccess = new WebUIBasePage.cPageOptionAccess(true, true);

            #endregion

            #region Verify query string

            // The POS and DashboardWS pages handle their own query strings and scripts, so this
            // whole block, including CSS/JS loading, is skipped for them.
            if (this.GetType().BaseType != typeof(Web.MTransactions.POS) && this.GetType().BaseType != typeof(Web.LanriVik.DashboardWS))
            {

                // Defaults to Insert with no ID, so a missing or unparsable parameter always
                // leaves the page in insert mode.
                this.PageOperationID = null;
                this.PageOperation = ePageOperation.Insert;

                // Check if edit/clone mode and checks the validity of the object ID
                if (Request.QueryString["id"] != null)
                {
                    try
                    {
                        // "id" wins over "cloneid" when both are present. Examples: id=15 gives
                        // Edit with ID 15; id=0 gives Insert with a null ID; id=abc makes Convert
                        // throw before the assignment, so Insert with null stays; id=-3 keeps ID
                        // -3 but stays Insert.
                        this.PageOperationID = Convert.ToInt32(Request.QueryString["id"]);
                        if (this.PageOperationID > 0)
                            this.PageOperation = ePageOperation.Edit;
                        else if (this.PageOperationID == 0)
                            this.PageOperationID = null;
                    }
                    catch
                    {                     
                    }
                }
                else if (Request.QueryString["cloneid"] != null)
                {
                    try
                    {
                        // Same parsing as "id": a positive value selects Clone, zero clears the
                        // ID, and non-numeric text is caught and leaves the Insert defaults.
                        this.PageOperationID = Convert.ToInt32(Request.QueryString["cloneid"]);
                        if (this.PageOperationID > 0)
                            this.PageOperation = ePageOperation.Clone;
                        else if (this.PageOperationID == 0)
                            this.PageOperationID = null;
                    }
                    catch
                    {                     
                    }
                }
                else
                {
                    this.PageOperation = ePageOperation.Insert;
                }

            #endregion

                #region Load css/js

                // Load CSS & JS
                if (Request.QueryString["noscripts"] == null)
                {
                    this.AddCSS(this.CurrentSession.Style.Main);
                    this.AddJS(this.CurrentSession.Script.Generic);
                    this.AddJS(this.CurrentSession.Script.POSJQuery);

                    // The main page and the toolbox host the window manager, so only they get the
                    // windowing, tooltip and drag-and-drop libraries and the main page script.
                    if (this.GetType().BaseType == typeof(MainPage) || this.GetType().BaseType == typeof(Web.UI.Toolbox))
                    {
                        this.AddJS(this.CurrentSession.Script.Prototype);
                        this.AddJS(this.CurrentSession.Script.Effects);
                        this.AddJS(this.CurrentSession.Script.Window);
                        this.AddJS(this.CurrentSession.Script.WindowEffects);
                        this.AddJS(this.CurrentSession.Script.Debug);
                        this.AddJS(this.CurrentSession.Script.Tooltip);
                        this.AddJS(this.CurrentSession.Script.Dragdrop);
                        this.AddJS(this.CurrentSession.Script.PWCOS);
                        this.AddJS(this.CurrentSession.Script.MainPage);
                    }
                    else
                    {
                        // Client code that highlights the focused input, textarea, select or
                        // styled button by adding a class on focus and removing it from all
                        // matching elements on blur. The surrounding try/catch makes errors, such
                        // as jQuery not being loaded, be ignored.
                        string script = @"try {
   $('input, textarea').blur(function ()
   {
       $('input, textarea').removeClass('inputFocus');
   }).focus(function ()
   {
       $(this).addClass('inputFocus')
   });
$('select').blur(function ()
   {
       $('select').removeClass('selectFocus');
   }).focus(function ()
   {
       $(this).addClass('selectFocus')
   });
   $('a.NormalButton').blur(function ()
   {
       $('a.NormalButton').removeClass('CustomButtonFocus');
   }).focus(function ()
   {
       $(this).addClass('CustomButtonFocus');
   });
   $('a.OrangeButton').blur(function () {
       $('a.OrangeButton').removeClass('CustomButtonFocus');
   }).focus(function () {
       $(this).addClass('CustomButtonFocus');
   });
   $('a.SearchButton').blur(function () {
       $('a.SearchButton').removeClass('CustomSearchButtonFocus');
   }).focus(function () {
       $(this).addClass('CustomSearchButtonFocus');
   });
} catch(e) {}
";
                        // On a first request, or when the page has no ScriptManager, ClientScript
                        // is enough. Postbacks on a page with a ScriptManager use ScriptManager
                        // registration so the script also runs after partial (UpdatePanel)
                        // postbacks.
                        if (ScriptManager.GetCurrent(this) == null || !IsPostBack)
                            ClientScript.RegisterStartupScript(this.GetType(), "StartupInitializations", script, true);
                        else
                            ScriptManager.RegisterStartupScript(this, this.GetType(), "StartupInitializations", script, true);
                    }
                }

                #endregion
            }
            
            #region Check if is fatal error

            // The fatal error page must render even when the license check itself would fail, so
            // it returns before that check.
            if (this.GetType().BaseType == typeof(Web.FatalError))
                return;

            #endregion

            #region Check if the license status is valid

            // The license status is checked only on the first request of a page, not on every
            // postback.
            if (!IsPostBack)
                ValidateApplicationlicenseStatus();

            #endregion
        }
        
        /// <summary>
        /// Shortcut that starts the parameters with "?" and returns an empty string in Insert mode.
        /// </summary>
        public string GetPageOperationURLParameters()
        {
            return this.GetPageOperationURLParameters("?", false);
        }

        public string GetPageOperationURLParameters(string ParameterChar)
        {
            return this.GetPageOperationURLParameters(ParameterChar, false);
        } 

        /// <summary>
        /// Rebuilds the query parameters that reproduce the current operation, using the state
        /// Page_Init set. Edit with ID 15 and "?" gives "?id=15"; Clone with ID 7 and "&amp;" gives
        /// "&amp;cloneid=7". Insert gives "" or, with AddIfNotDefined, "?id=0", which Page_Init
        /// reads back as Insert.
        /// </summary>
        public string GetPageOperationURLParameters(string ParameterChar, bool AddIfNotDefined)
        {
            string OperationURLParameters = "";

            if (this.PageOperation == WebUIBasePage.ePageOperation.Edit)
                OperationURLParameters = OperationURLParameters + String.Format("id={0}", this.PageOperationID);
            else if (this.PageOperation == WebUIBasePage.ePageOperation.Clone)
                OperationURLParameters = OperationURLParameters + String.Format("cloneid={0}", this.PageOperationID);

            // The prefix is added only when there is something to prefix, so callers can append
            // the result directly to a URL.
            if (OperationURLParameters.Length > 0)
                OperationURLParameters = ParameterChar + OperationURLParameters;
            else if (AddIfNotDefined)
                OperationURLParameters = ParameterChar + "id=0";
            
            return OperationURLParameters;
        }

        /// <summary>
        /// Get page url including parameters from a dictionary that can override any url parameter
        /// </summary>
        /// <param name="dicParametersToAddOrReplace">Dictionary with the parameters/values to add/replace in the page URL</param>
        /// <returns>Parameters in url format</returns>
        public string GetPageURLParameters(Dictionary<string, string> dicParametersToAddOrReplace = null)
        {
            return this.GetPageURLParameters("?", dicParametersToAddOrReplace);
        }

        /// <summary>
        /// Get page url including parameters from a dictionary that can override any url parameter
        /// </summary>
        /// <param name="ParameterChar">Character used to indentify url parameters (? or &)</param>
        /// <param name="dicParametersToAddOrReplace">Dictionary with the parameters/values to add/replace in the page URL</param>
        /// <returns>Parameters in url format</returns>
        public string GetPageURLParameters(string ParameterChar, Dictionary<string, string> dicParametersToAddOrReplace)
        {                     
            string ParametersToAdd = "";
            string value = "";
            bool hasValueParameter = false;

            // Keys are looked up in the dictionary in lower case, so dictionary keys must be lower
            // case to replace anything. Example: query "?id=5&Mode=x" with {"mode":"y","tab":"2"}
            // gives "?id=5&Mode=y&tab=2".
            foreach (string key in Request.QueryString.AllKeys)
            {
                value = Request.QueryString[key];
                hasValueParameter = false;
                if (dicParametersToAddOrReplace != null && dicParametersToAddOrReplace.ContainsKey(key.ToLower()))
                {
                    value = dicParametersToAddOrReplace[key.ToLower()];
                    hasValueParameter = true;
                }
                // An existing parameter is dropped only when the dictionary supplies a null or
                // empty value for it. So {"mode":""} turns "?id=5&mode=x" into "?id=5", while
                // parameters without a dictionary entry are kept even if empty.
                if (!string.IsNullOrEmpty(value) || !hasValueParameter)
                {
                    // The first parameter written gets ParameterChar and every later one gets "&".
                    // The same rule is repeated in the second loop so the two loops can share one
                    // string.
                    if (ParametersToAdd.Length == 0)
                        ParametersToAdd = ParametersToAdd + ParameterChar;
                    else
                        ParametersToAdd = ParametersToAdd + "&";
                    
                    ParametersToAdd = ParametersToAdd + String.Format("{0}={1}", key, value);
                }
            }

            if(dicParametersToAddOrReplace != null)
            {
                foreach (string key in dicParametersToAddOrReplace.Keys)
                {
                    // Dictionary entries that are new to the URL are added only when their value
                    // is non-empty, so an empty value never creates a "key=" pair.
                    if (Request.QueryString[key] == null && !string.IsNullOrEmpty(dicParametersToAddOrReplace[key]))
                    {
                        if (ParametersToAdd.Length == 0)
                            ParametersToAdd = ParametersToAdd + ParameterChar;
                        else
                            ParametersToAdd = ParametersToAdd + "&";

                        ParametersToAdd = ParametersToAdd + String.Format("{0}={1}", key, dicParametersToAddOrReplace[key]);
                    }
                }
            }

            return ParametersToAdd;
        } 

        /// <summary>
        /// Error handler for exceptions not caught in the page. It logs the error and shows it in a
        /// message box, and Server.ClearError at the end stops ASP.NET from rendering its default
        /// error page.
        /// </summary>
        public void Page_Error(object sender, EventArgs e)
        {
            // With the session gone there is no company context to log or show the error with, so
            // the error is just cleared.
            if (this.SessionLost)
            {
                Server.ClearError();
                return;
            }

            try
            {
                // GetBaseException unwraps nested exceptions, so the innermost cause is both
                // logged and shown.
                Exception ex = Server.GetLastError().GetBaseException();

                EventLog eventLog = null;
                // The log entry is optional. When it is written, its ID is passed to the message
                // box below so the message can refer to the stored entry.
                if (this.LogTools != null)
                    eventLog = this.LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, Request));

                if (this.Window != null)
                {
                    // Instantiate a new resource manager
                    if (this.Resource == null)
                        this.Resource = new cResource();

                    // Show error's send e-Mail information
                    bool showSendEmailInformation = false;
                    // The option to send the error by e-mail is offered only when a company
                    // database is open and an SMTP server is configured.
                    if (this.CompanyDatabase != null && this.generalConfiguration != null)
                        showSendEmailInformation = (this.generalConfiguration.EmailSMTPServer.Length > 0);
                    // Show a message box with the error message in case of an exception outside of a try{} catch{} block
                    MessageBox.Show(this, "ApplicationError", this.Resource.GetString("MessageTitleError"), ex.Message, Global.GetFormatedException(ex, Request),
                       MessageBox.eButtons.OK, MessageBox.eIcon.Error, showSendEmailInformation, new List<MessageBox.cResponseAction>() { new MessageBox.cResponseAction(MessageBox.eButton.OK, this.Window.GetRefreshMainScript(false)) },
                       eventLog == null ? null : (int?)eventLog.ID, false, cWindow.eRegisterScriptType.Default);
                }
            }
            catch
            {              
            }

            // Pages without a window cannot show the message box, so the top document is reloaded
            // instead.
            if (this.Window == null)
                this.Page.Response.Write("<script>top.document.location.href=top.document.location.href;</script>");          

            Server.ClearError();
        }

        /// <summary>
        /// Register the on-screen keyboard controls for the given labels and textboxes
        /// </summary>
        /// <param name="labels">The label for the text box to be filled</param>
        /// <param name="textboxes">The left/right textbox to be filled</param>
        public void AddKeyboardButton(string[] labels, string[] textboxes)
        {
            // The keyboard initialisation script is loaded before the control array is declared
            // for it.
            this.AddJS(this.CurrentSession.Script.POSKeyboardInit);

            // Builds a client array with one entry per label and textbox pair, matched by index,
            // so textboxes needs at least as many items as labels. For {"lblA","lblB"} and
            // {"txtA","txtB"} it gives "var KeyboardCtrls = [ {...label: 'lblA', textbox:
            // 'txtA'...} , {...'lblB'...'txtB'...}]; ".
            string script = "var KeyboardCtrls = [";
            for (int i = 0; i < labels.Count(); i++)
            {
                script += " { visible: true, active: false, label: '" + labels[i] + "', textbox: '" + textboxes[i] + "', textboxValue: '', labelValue: '', validator: '' }";

                if (i < labels.Count() - 1)
                    script += " , ";
            }
            script += "]; ";

            // Registered under the fixed key "KeyboardCtrls", so within one request only the first
            // call's block is emitted.
            ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "KeyboardCtrls", script, true);
        }
        
        /// <summary>
        /// Does nothing when the notification system is disabled. With forceCheck it first
        /// re-evaluates the non-system notifications, then asks the parent frame to reload its
        /// notification display.
        /// </summary>
        protected void RefreshNotifications(bool forceCheck = true)
        {
            if (this.generalConfiguration.UseNotificationSystem)
            {
                if (forceCheck)
                {
                    // Check other notifications (not system)
                    DateTime CurrentTerminalDateTime = Global.GetCurrentWorkingDateTime(this.generalConfiguration, this.CurrentSession.TerminalConfiguration, this.CurrentSession.Company);
                    new BFNotification(this.CompanyDatabase).CheckOtherNotifications(this.CurrentSession.ApplicationInfo, this.CurrentSession.Company, this.CurrentSession.CompanyCertificationCountry, this.CurrentSession.TerminalConfiguration, CurrentTerminalDateTime);
                }

                // Uses the script registration that matches how this window writes its scripts,
                // ClientScript for direct response writes and ScriptManager otherwise.
                if (this.Window.RegisterScriptType == cWindow.eRegisterScriptType.PageResponseWrite)
                    ClientScript.RegisterClientScriptBlock(this.GetType(), "CheckNotifications", "parent.checkNotifications();", true);
                else
                    ScriptManager.RegisterClientScriptBlock(this.Page, this.GetType(), "CheckNotifications", "parent.checkNotifications();", true);
            }
        }

        public void RegisterTextboxHelp(TextBox TextBox, WebUserControls.wucHelpList HelpList)
        {
            // Each call adds one pair of client IDs as a new element of the client array
            // arrElementsToShowHelpOnEnter, so repeated calls build up a list that client code
            // reads to open the help list from its textbox.
            this.Page.ClientScript.RegisterArrayDeclaration("arrElementsToShowHelpOnEnter", " Array(\"" + TextBox.ClientID + "\", \"" + HelpList.ClientID + "\")");
        }

        protected void CustomRegisterClientScriptBlock(string Key, string Script)
        {
            // Registers a block keyed by this page's type, with script tags added, through
            // ScriptManager so it also works on partial postbacks.
            ScriptManager.RegisterClientScriptBlock(this, this.GetType(), Key, Script, true);
        }

        /// <summary>
        /// Adds one item per price index 1 to totalSalePrices; zero adds none. enumName and
        /// resourceName are format strings with "{0}" for the index. For "SalePrice{0}" and i=2 the
        /// enum member "SalePrice2" is parsed, and its numeric value, as a byte, becomes the item
        /// value under the localized text.
        /// </summary>
        protected void FillWithPriceTypes<TEnum>(byte totalSalePrices, ref DropDownList ddl, string enumName, string resourceName)
            where TEnum : struct // C# 7.3 restriction
        {
            TEnum enumValue;
            for (byte i = 1; i <= totalSalePrices; i++)
            {
                // When the name is not a member of TEnum, TryParse leaves enumValue at its
                // default, zero, and that value is still added.
                Enum.TryParse(string.Format(enumName, i), out enumValue);
                ddl.Items.Add(new ListItem(Resource.GetString(string.Format(resourceName, i)), Convert.ToByte(enumValue).ToString()));
            }
        }

        /// <summary>
        /// Same as the DropDownList overload, but it adds the items to a list.
        /// </summary>
        protected void FillWithPriceTypes<TEnum>(byte totalSalePrices, ref List<ListItem> list, string enumName, string resourceName)
            where TEnum : struct // C# 7.3 restriction
        {
            TEnum enumValue;
            for (byte i = 1; i <= totalSalePrices; i++)
            {
                Enum.TryParse(string.Format(enumName, i), out enumValue);
                list.Add(new ListItem(Resource.GetString(string.Format(resourceName, i)), Convert.ToByte(enumValue).ToString()));
            }
        }


        /// <summary>
        /// Builds the full catalog of web service methods, each with a localized name and an
        /// Available flag taken from the license. Only the available ones are returned, sorted by
        /// localized name. It reads CurrentSession.ApplicationInfo.Registration, so a registration
        /// must be present.
        /// </summary>
        protected IOrderedEnumerable<BFImportExport.cWebserviceMethod> GetAvailableWebserviceMethods()
        {
            List<BFImportExport.cWebserviceMethod> list = new List<BFImportExport.cWebserviceMethod>
            {                
                new BFImportExport.cWebserviceMethod{
                    // Authentication and the lookup lists further down are always available.
                    // Document and entity methods depend on their license options, and methods
                    // marked with both options require both.
                    Type = eWebserviceMethod.AuthenticateUser,
                    Designation = Resource.GetString("WebserviceMethodAuthenticateUser"),
                    Available = true
                },
                new BFImportExport.cWebserviceMethod{
                    Type = eWebserviceMethod.CreateArticles,
                    Designation = Resource.GetString("WebserviceMethodCreateArticles"),
                    Available = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.WebServicesArticles)
                },
                new BFImportExport.cWebserviceMethod{
                    Type = eWebserviceMethod.CreateDocument,
                    Designation = Resource.GetString("WebserviceMethodCreateDocument"),
                    Available = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.WebServicesDocuments)
                },
                new BFImportExport.cWebserviceMethod{
                    Type = eWebserviceMethod.CreateEntity,
                    Designation = Resource.GetString("WebserviceMethodCreateEntity"),
                    Available = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.WebServicesEntities)
                },
                new BFImportExport.cWebserviceMethod{
                    Type = eWebserviceMethod.DocumentPrint,
                    Designation = Resource.GetString("WebserviceMethodDocumentPrint"),
                    Available = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.WebServicesDocuments)
                },
                new BFImportExport.cWebserviceMethod{
                    Type = eWebserviceMethod.GetArticles,
                    Designation = Resource.GetString("WebserviceMethodGetArticles"),
                    Available = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.WebServicesArticles)
                },
                new BFImportExport.cWebserviceMethod{
                    Type = eWebserviceMethod.GetEntitiesByName,
                    Designation = Resource.GetString("WebserviceMethodGetEntitiesByName"),
                    Available = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.WebServicesEntities)
                },
                new BFImportExport.cWebserviceMethod{
                    Type = eWebserviceMethod.GetEntityByCode,
                    Designation = Resource.GetString("WebserviceMethodGetEntityByCode"),
                    Available = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.WebServicesEntities)
                },
                new BFImportExport.cWebserviceMethod{
                    Type = eWebserviceMethod.GetEntityByTaxPayerID,
                    Designation = Resource.GetString("WebserviceMethodGetEntityByTaxPayerID"),
                    Available = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.WebServicesEntities)
                },
                new BFImportExport.cWebserviceMethod{
                    Type = eWebserviceMethod.GetEntityCurrentAccount,
                    Designation = Resource.GetString("WebserviceMethodGetEntityCurrentAccount"),
                    Available = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.WebServicesEntities)
                },
                new BFImportExport.cWebserviceMethod{
                    Type = eWebserviceMethod.DocumentDelete,
                    Designation = Resource.GetString("WebserviceMethodDocumentDelete"),
                    Available = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.WebServicesDocuments)
                },
                new BFImportExport.cWebserviceMethod{
                    Type = eWebserviceMethod.GetDateOfFirstDocumentNotLiquidated,
                    Designation = Resource.GetString("WebserviceMethodGetDateOfFirstDocumentNotLiquidated"),
                    Available = CurrentSession.ApplicationInfo.Registration.AreLicenseOptionsAvailable(
                        cApplicationInfo.eLicenseOptionType.WebServicesDocuments,
                        cApplicationInfo.eLicenseOptionType.WebServicesEntities)
                },
                new BFImportExport.cWebserviceMethod{
                    Type = eWebserviceMethod.DocumentInfo,
                    Designation = Resource.GetString("WebserviceMethodDocumentInfo"),
                    Available = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.WebServicesDocuments)
                },
                new BFImportExport.cWebserviceMethod{
                    Type = eWebserviceMethod.UpdateDocumentInfo,
                    Designation = Resource.GetString("WebserviceMethodUpdateDocumentInfo"),
                    Available = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.WebServicesDocuments)
                },
                new BFImportExport.cWebserviceMethod{
                    Type = eWebserviceMethod.GetEntityDocuments,
                    Designation = Resource.GetString("WebserviceMethodGetEntityDocuments"),
                    Available = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.WebServicesDocuments) &&
                        CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.WebServicesEntities)
                },
                new BFImportExport.cWebserviceMethod{
                    Type = eWebserviceMethod.GetServiceZones,
                    Designation = Resource.GetString("WebserviceMethodGetServiceZones"),
                    Available = true
                },
                new BFImportExport.cWebserviceMethod{
                    Type = eWebserviceMethod.GetWarehouses,
                    Designation = Resource.GetString("WebserviceMethodGetWarehouses"),
                    Available = true
                },
                new BFImportExport.cWebserviceMethod{
                    Type = eWebserviceMethod.GetTerminalConfigurations,
                    Designation = Resource.GetString("WebserviceMethodGetTerminalConfigurations"),
                    Available = true
                },
                new BFImportExport.cWebserviceMethod{
                    Type = eWebserviceMethod.GetPaymentConditions,
                    Designation = Resource.GetString("WebserviceMethodGetPaymentConditions"),
                    Available = true
                },
                new BFImportExport.cWebserviceMethod{
                    Type = eWebserviceMethod.PayDocuments,
                    Designation = Resource.GetString("WebserviceMethodPayDocuments"),
                    Available = true
                },
                new BFImportExport.cWebserviceMethod{
                    Type = eWebserviceMethod.GetFamilies,
                    Designation = Resource.GetString("WebserviceMethodGetFamilies"),
                    Available = true
                },  
                new BFImportExport.cWebserviceMethod{
                    Type = eWebserviceMethod.GetPaymentTypes,
                    Designation = Resource.GetString("WebserviceMethodGetPaymentTypes"),
                    Available = true
                },  
                new BFImportExport.cWebserviceMethod{
                    Type = eWebserviceMethod.GetShippingTypes,
                    Designation = Resource.GetString("WebserviceMethodGetShippingTypes"),
                    Available = true
                },  
                new BFImportExport.cWebserviceMethod{
                    Type = eWebserviceMethod.GetEntities,
                    Designation = Resource.GetString("WebserviceMethodGetEntities"),
                    Available = true
                },  
                new BFImportExport.cWebserviceMethod{
                    Type = eWebserviceMethod.GetTaxes,
                    Designation = Resource.GetString("WebserviceMethodGetTaxes"),
                    Available = true
                },  
                new BFImportExport.cWebserviceMethod{
                    Type = eWebserviceMethod.GetTotalsPerTerminal,
                    Designation = Resource.GetString("WebserviceGetTotalsPerTerminal"),
                    Available = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.WebServicesDocuments)
                },  
                 new BFImportExport.cWebserviceMethod{
                    Type = eWebserviceMethod.GetDocumentHeaders,
                    Designation = Resource.GetString("WebserviceGetDocumentHeaders"),
                    Available = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.WebServicesDocuments)
                },  
                 new BFImportExport.cWebserviceMethod{
                    Type = eWebserviceMethod.GetDocumentDetails,
                    Designation = Resource.GetString("WebserviceGetDocumentDetails"),
                    Available = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.WebServicesDocuments)
                },  
                 new BFImportExport.cWebserviceMethod{
                    Type = eWebserviceMethod.MWIWayBill,
                    Designation = Resource.GetString("WebserviceMWIWayBill"),
                    Available = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.MWI)
                },
                new BFImportExport.cWebserviceMethod{
                    Type = eWebserviceMethod.SignAndStorePDF,
                    Designation = Resource.GetString("WebserviceSignAndStorePDF"),
                    Available = CurrentSession.ApplicationInfo.Registration.AreLicenseOptionsAvailable(
                        cApplicationInfo.eLicenseOptionType.WebServicesDocuments,
                        cApplicationInfo.eLicenseOptionType.ElectronicDocumentsPDF)
                },
                new BFImportExport.cWebserviceMethod{
                    Type = eWebserviceMethod.GetUserAccounts,
                    Designation = Resource.GetString("WebserviceMethodGetUserAccounts"),
                    Available = CurrentSession.ApplicationInfo.Registration.AreLicenseOptionsAvailable(
                        cApplicationInfo.eLicenseOptionType.WebServicesEntities)
                },
                new BFImportExport.cWebserviceMethod{
                    Type = eWebserviceMethod.GetSalesPersons,
                    Designation = Resource.GetString("WebserviceMethodGetSalesPersons"),
                    Available = CurrentSession.ApplicationInfo.Registration.AreLicenseOptionsAvailable(
                        cApplicationInfo.eLicenseOptionType.WebServicesEntities)
                }
            };

            // The filter and sort run lazily each time the result is enumerated, but the list and
            // its Available flags are fixed when this method runs.
            return list.Where(wsm => wsm.Available)
                .OrderBy(wsm => wsm.Designation);
        }

        /// <summary>
        /// Finds API controllers by reflection over all classes in this assembly. It returns only
        /// the licensed ones, sorted by designation, and returns an empty sequence when the API
        /// license itself is missing.
        /// </summary>
        protected IOrderedEnumerable<cAPIController> GetAvailableAPIControllers()
        {
            List<cAPIController> list = new List<cAPIController>();

            if (Web.API.Helper.License.IsAvailable(CurrentSession.ApplicationInfo.Registration))
            {
                foreach (Type type in System.Reflection.Assembly.GetExecutingAssembly().GetTypes().Where(t => t.IsClass))
                {
                    // Classes without a controller access option come back with an empty
                    // ControllerID and are skipped, so only marked controllers are listed.
                    var (CategoryID, ControllerID) = Web.API.Controller.APIController.GetControllerAccessOption(type);
                    if (!string.IsNullOrEmpty(ControllerID))
                    {
                        // Every "Controller" in the class name is removed. Class
                        // "ArticlesController" with category "Stock" gives Path "/Stock/Articles",
                        // CategoryPath "/Stock" and resource keys "APIController.Stock" and
                        // "APIController.<ControllerID>".
                        string path = type.Name.Replace("Controller", "");
                        list.Add(new cAPIController()
                        {
                            Type = type,
                            ID = ControllerID,
                            CategoryID = CategoryID,
                            CategoryPath = "/" + CategoryID,
                            CategoryDesignation = Resource.GetString("APIController." + CategoryID),
                            Designation = Resource.GetString("APIController." + ControllerID),
                            Path = "/" + CategoryID + "/" + path,
                            Available = Web.API.Helper.License.IsAvailable(CurrentSession.ApplicationInfo.Registration, type)
                        });
                    }
                }
            }

            return list.Where(wsm => wsm.Available)
                .OrderBy(wsm => wsm.Designation);
        }

        #region class cAPIController 

        /// <summary>
        /// Describes one API controller for display. When a resource lookup returns no text, the
        /// designations fall back to the paths.
        /// </summary>
        public class cAPIController
        {

            public System.Type Type;
            public string ID;

            public string CategoryID;

            string categoryDesignation;
            public string CategoryDesignation
            {
                // An empty or null category designation shows CategoryPath instead, for example
                // "/Stock".
                get => (string.IsNullOrEmpty(this.categoryDesignation) ? this.CategoryPath : this.categoryDesignation);
                set => this.categoryDesignation = value;
            }

            public string CategoryPath;

            string designation;
            public string Designation
            {
                // An empty or null designation shows Path instead, for example "/Stock/Articles".
                get => (string.IsNullOrEmpty(this.designation) ? this.Path : this.designation);
                set => this.designation = value;
            }
            public string Path;

            public bool Available;

        }

        #endregion
    }
}
