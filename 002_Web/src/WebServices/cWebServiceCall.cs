using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Web.WebServices
{
    /// <summary>
    /// Builds client script that calls the wsUpdateOnChange web service when a textbox changes and
    /// writes the result into a label. Page supplies the service path and the script registration.
    /// </summary>
    public class cWebServiceCall
    {
        private WebUIBasePage Page;

        public cWebServiceCall(WebUIBasePage Page)
        {
            this.Page = Page;
        }

        /// <summary>
        /// Paths are compared as exact strings, so the same service written with different case or
        /// a different prefix is added a second time.
        /// </summary>
        public static void RegisterUpdateOnChangeWebservice(ScriptManager ScriptManager, string ServicePath)
        {
            bool isServiceRegister = false;
            foreach(ServiceReference rService in ScriptManager.Services)
            {
                if(rService.Path == ServicePath)
                {
                    isServiceRegister = true;
                    break;
                }
            }
            if(!isServiceRegister)
                ScriptManager.Services.Add(new ServiceReference(ServicePath));
        }
        public void UpdateOnChange(ScriptManager ScriptManager, TextBox TextBoxToCheck, Label LabelToUpdate, string WebserviceFunctionName, WebControl ValidationControl)
        {
            // Defaults: the value is required, there is no custom query and there is no custom
            // error text.
            UpdateOnChange(ScriptManager, TextBoxToCheck, LabelToUpdate, WebserviceFunctionName, ValidationControl, true, "", "");
        }

        public void UpdateOnChange(ScriptManager ScriptManager, TextBox TextBoxToCheck, Label LabelToUpdate, string WebserviceFunctionName, WebControl ValidationControl, string CustomQuery)
        {
            UpdateOnChange(ScriptManager, TextBoxToCheck, LabelToUpdate, WebserviceFunctionName, ValidationControl, true, CustomQuery, "");
        }

        /// <summary>
        /// Registers a control with a webservice
        /// </summary>
        /// <param name="ScriptManager">System.Web.UI.ScriptManager</param>
        /// <param name="TextBoxToCheck">System.Web.UI.WebControls.TextBox: This is the textbox that has onchange() attached to it</param>
        /// <param name="LabelToUpdate">System.Web.UI.WebControls.Label: Parameter is used to know the label that will update with the new information from the webservice</param>
        /// <param name="WebserviceFunctionName">string: The webservice function to invoke"</param>
        /// <param name="ValidationControl">System.Web.UI.WebControls."V"OfType<; This is the required, compare, range, custom, or regex validator</param>
        public void UpdateOnChange(ScriptManager ScriptManager, TextBox TextBoxToCheck, Label LabelToUpdate, string WebserviceFunctionName, WebControl ValidationControl, bool Required)
        {
            UpdateOnChange(ScriptManager, TextBoxToCheck, LabelToUpdate, WebserviceFunctionName, ValidationControl, Required, "", "");
        }

        /// <summary>
        /// Registers a control with a webservice
        /// </summary>
        /// <param name="ScriptManager">System.Web.UI.ScriptManager</param>
        /// <param name="TextBoxToCheck">System.Web.UI.WebControls.TextBox: This is the textbox that has onchange() attached to it</param>
        /// <param name="LabelToUpdate">System.Web.UI.WebControls.Label: Parameter is used to know the label that will update with the new information from the webservice</param>
        /// <param name="WebserviceFunctionName">string: The webservice function to invoke"</param>
        /// <param name="ValidationControl">System.Web.UI.WebControls."V"OfType<; This is the required, compare, range, custom, or regex validator</param>
        /// <param name="CustomQuery">string: In addition to the TextBoxToCheck value, you can use this to pass in another query string that the webservice will have access to so you don't need to use a session var</param>
        public void UpdateOnChange(ScriptManager ScriptManager, TextBox TextBoxToCheck, Label LabelToUpdate, string WebserviceFunctionName, WebControl ValidationControl, bool Required, string CustomQuery)
        {
            UpdateOnChange(ScriptManager, TextBoxToCheck, LabelToUpdate, WebserviceFunctionName, ValidationControl, Required, CustomQuery, "");
        }
        /// <summary>
        /// Every generated function name and script key is WebserviceFunctionName +
        /// LabelToUpdate.ClientID. For example, "GetName" with "lblName" gives GetNamelblName,
        /// GetNamelblNameOnComplete, GetNamelblNameOnError and GetNamelblNameOnTimeOut. Two calls
        /// for the same function and label therefore register one set of scripts, and different
        /// labels never collide. Every public overload passes an empty TextOnError.
        /// </summary>
        private void UpdateOnChange(ScriptManager ScriptManager, TextBox TextBoxToCheck, Label LabelToUpdate, string WebserviceFunctionName, WebControl ValidationControl, bool Required, string CustomQuery, string TextOnError)
        {
            //attach the webservice
            RegisterUpdateOnChangeWebservice(ScriptManager, Page.CurrentSession.Path.HTTP.WebServices + "wsUpdateOnChange.asmx");

            //add javascript function to the onchange event of the textbox
            TextBoxToCheck.Attributes.Add("onchange", WebserviceFunctionName + LabelToUpdate.ClientID + "(this)");

            string StrWhenEmpty = "";

            // The if has no braces, so it guards only the service call. An optional textbox that
            // is emptied still clears the label but makes no request.
            if(!Required)
            {
                StrWhenEmpty = "   if(codeObj.value.length>0)\n";
            }

            //register a client script to call the webservice and complete the call
            string rClientScript = "function " + WebserviceFunctionName + LabelToUpdate.ClientID + "(codeObj)\n" +
                "{\n" +
                "   document.getElementById('" + LabelToUpdate.ClientID + "').innerHTML='';\n" +
                StrWhenEmpty +
                "   Web.WebServices.wsUpdateOnChange." + WebserviceFunctionName + "(codeObj.value,\"" + CustomQuery.Replace("\"", "\\\"") + "\", " + WebserviceFunctionName + LabelToUpdate.ClientID + "OnComplete, " + WebserviceFunctionName + LabelToUpdate.ClientID + "OnError, " + WebserviceFunctionName + LabelToUpdate.ClientID + "OnTimeOut);\n" +
                "}\n";

            // CustomQuery is placed in a double-quoted script literal, and its double quotes are
            // backslash-escaped above for that reason.
            Page.ClientScript.RegisterClientScriptBlock(GetType(), "UpdateOnChange" + WebserviceFunctionName + LabelToUpdate.ClientID, rClientScript, true);

            // The service result is assigned to innerHTML, so any markup it returns is rendered.
            string rClientScriptOnComplete = "function " + WebserviceFunctionName + LabelToUpdate.ClientID + "OnComplete(args)\n" +
                "{\n" +
                "   document.getElementById('" + LabelToUpdate.ClientID + "').innerHTML=args;\n" +
                "}\n";

            Page.ClientScript.RegisterClientScriptBlock(GetType(), "UpdateOnChange" + WebserviceFunctionName + LabelToUpdate.ClientID + "OnComplete", rClientScriptOnComplete, true);

            string onErrorScriptError = "";
            // With no custom text, only validators whose Display is Static or Dynamic get an error
            // script. Any other setting, or a null validator, leaves OnError empty.
            if(TextOnError == "")
            {
                //there was no specified text error message, so we will just hide the checkmark
                if(ValidationControl != null)
                {
                    if(GetValidatorDisplay(ValidationControl) == ValidatorDisplay.Static)  //ValidatorDisplay.Static 
                    {
                        onErrorScriptError = "   document.getElementById('" + ValidationControl.ClientID + "').style.visible='';\n";
                    }
                    else if(GetValidatorDisplay(ValidationControl) == ValidatorDisplay.Dynamic)  //ValidatorDisplay.Dynamic
                    {
                        // Clearing the inline display style lets the validator element show again.
                        onErrorScriptError = "   document.getElementById('" + ValidationControl.ClientID + "').style.display='';\n";
                    }
                }
            }
            else //there was a custom error message.  Show that instead
            {
                onErrorScriptError = "   document.getElementById('" + LabelToUpdate.ClientID + "').innerHTML='" + TextOnError + "';\n";
            }

            // OnTimeOut is empty, so after a timeout the label stays blank, as the call function
            // left it.
            string rClientScriptOnError = "function " + WebserviceFunctionName + LabelToUpdate.ClientID + "OnTimeOut(args)\n" +
                "{\n" +
                "}\n" +
                "function " + WebserviceFunctionName + LabelToUpdate.ClientID + "OnError(args)\n" +
                "{\n" +
                onErrorScriptError +
                "}\n";

            Page.ClientScript.RegisterClientScriptBlock(GetType(), "UpdateOnChange" + WebserviceFunctionName + LabelToUpdate.ClientID + "ErrorHandle", rClientScriptOnError, true);
        }

        /// <summary>
        /// Covers only these five validator types. Any other control maps to None, and None
        /// produces no error script.
        /// </summary>
        private ValidatorDisplay GetValidatorDisplay(WebControl Validator)
        {
            if(Validator is CompareValidator)
            {
                return ((CompareValidator)Validator).Display;
            }
            if(Validator is RequiredFieldValidator)
            {
                return ((RequiredFieldValidator)Validator).Display;
            }
            if(Validator is RangeValidator)
            {
                return ((RangeValidator)Validator).Display;
            }
            if(Validator is RegularExpressionValidator)
            {
                return ((RegularExpressionValidator)Validator).Display;
            }
            if(Validator is CustomValidator)
            {
                return ((CustomValidator)Validator).Display;
            }
            return ValidatorDisplay.None;
        }

    }
}
