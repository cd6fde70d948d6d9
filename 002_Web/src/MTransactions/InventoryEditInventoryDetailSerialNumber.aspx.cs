/*
 * Lets the user change the serial number on an inventory detail that another window has put in
 * session. OnInit reads the editing type from the "type" query string argument. It then loads the
 * detail, with its article and current serial number, from Session["InventoryDetail"], and closes
 * the window when that entry is missing. The first load fills the textbox with the current serial
 * number. On Confirm, the typed text is looked up through BFArticle for the detail's article, and
 * the result is written back onto the session detail. The parent window is then told to run one
 * callback chosen from query string flags; when no flag is set, the window closes instead.
 */
using System;
using System.Text.RegularExpressions;
using System.Web.UI.WebControls;
using DorneTia;
using Web.BusinessFunctions;
using Web.WebUserControls;
using System.Web.UI;

namespace Web.MTransactions
{
    /// <summary>
    /// Page to edit an inventory detail serial number
    /// </summary>
    public partial class InventoryEditInventoryDetailSerialNumber : WebUIBasePage
    {
        /// <summary>
        /// Cast from the numeric "type" query string argument; InventoryDetail is the only member,
        /// and the only value LoadInformation acts on.
        /// </summary>
        public enum eEditingType : int
        {
            InventoryDetail = 0
        }

        /// <summary>
        /// Taken from Session["InventoryDetail"] and changed directly by ConfirmForm, so the new
        /// serial number is set on that same session object.
        /// </summary>
        private cEditingInventoryDetail EditingInventoryDetail;
        private Article article;
        private ArticleSerialNumber articleSerialNumber;

        /// <summary>
        /// Stays at InventoryDetail (0) when the request carries no "type" argument, because an
        /// enum field starts at zero.
        /// </summary>
        eEditingType EditingType;

        #region INIT / LOAD

        /// <summary>
        /// Loading happens here, on every request including postbacks, so the fields are filled
        /// before Page_Load and before the Confirm click handler runs.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);
            base.OnInit(e);

            if (Request.QueryString["type"] != null)
            {
                // Convert.ToByte throws on text that is not a number from 0 to 255, such as "300".
                // A number with no enum member is still cast, and LoadInformation then returns
                // true without loading anything.
                this.EditingType = (eEditingType)Convert.ToByte(Request.QueryString["type"]);
            }


            if (!LoadInformation())
            {
                Window.Close();
                return;
            }
        }

        /// <summary>
        /// Returns false only for InventoryDetail when the session entry is missing. Any other type
        /// value skips the switch and returns true with the fields left null.
        /// </summary>
        private bool LoadInformation()
        {
            switch (EditingType)
            {
                case eEditingType.InventoryDetail:

                    EditingInventoryDetail = (cEditingInventoryDetail)Session["InventoryDetail"];
                    if (EditingInventoryDetail != null)
                    {
                        this.article = EditingInventoryDetail.Article;
                        this.articleSerialNumber = EditingInventoryDetail.ArticleSerialNumber;
                    }

                    return (EditingInventoryDetail != null);
            }

            return true;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Prefilled only on the first request, so a postback keeps whatever the user typed.
            if (!IsPostBack)
            {
                // Botões
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                BindForm();
            }

            // Escape runs the same close script as the Cancel button.
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        private void BindForm()
        {
            if (articleSerialNumber != null)
            {
                txtSerialNumber.Text = articleSerialNumber.SerialNumber;
            }

            txtSerialNumber.Focus();
        }

        #endregion INIT / LOAD

        #region CONFIRM

        private void wucButton_OnCommand(string command, string argument)
        {
            // Cancel closes the window through a client-side script, so only Confirm reaches this
            // handler.
            if (command == "Confirm")
            {
                ConfirmForm();
            }
        }

        private void ConfirmForm()
        {
            // Validation stops here when the serial number textbox is empty (rfvSerialNumber).
            Page.Validate();
            if (!Page.IsValid) return;

            articleSerialNumber = new BFArticle(this.CompanyDatabase, this.generalConfiguration).GetArticleSerialNumber(article.ID, txtSerialNumber.Text, true);


            if (EditingType == eEditingType.InventoryDetail)
            {
                this.EditingInventoryDetail.ArticleSerialNumber = articleSerialNumber;
                // Both the object and its ID are set, so the two values on the detail stay in
                // step.
                this.EditingInventoryDetail.ArticleSerialNumberID = articleSerialNumber.ID;
            }

            // The flags are checked in a fixed order. The first one equal to "1" sends its call to
            // the parent and returns, so later flags are ignored and the final Window.Close is not
            // reached.
            if (Request.QueryString["CallDetailConfirmation"] == "1")
            {
                Window.ExecuteJavascript(Window.ParentID, "ConfirmDetails()", Window.ID);
                return;
            }

            if (Request.QueryString["CallDetailRefreshStock"] == "1")
            {
                Window.ExecuteJavascript(Window.ParentID, "RefreshDetailsStock()", Window.ID);
                return;
            }

            if (Request.QueryString["CallRefreshEditingDetail"] == "1")
            {
                Window.ExecuteJavascript(Window.ParentID, "RefreshEditingDetail()", Window.ID);
                return;
            }

            // A custom function name is used only if it matches the identifier pattern, because it
            // goes straight into the script text before "();". For example, "List.Refresh" becomes
            // "List.Refresh();".
            if (Request.QueryString["OnConfirmFunction"] != null && IsValidJavascriptFunctionName(Request.QueryString["OnConfirmFunction"]))
            {
                Window.ExecuteJavascript(Window.ParentID, string.Format("{0}();", Request.QueryString["OnConfirmFunction"]), Window.ID);
                return;
            }

            Window.Close();
        }

        private static bool IsValidJavascriptFunctionName(string functionName)
        {
            // The name must be one or more identifier segments joined by single dots. Each segment
            // starts with a letter, "_" or "$". For example, "$grid.reload_1" passes, while
            // "1abc", "a..b" and "f();g" fail.
            return Regex.IsMatch(functionName, @"^[A-Za-z_$][A-Za-z0-9_$]*(\.[A-Za-z_$][A-Za-z0-9_$]*)*$");
        }

        #endregion CONFIRM
    }
}
