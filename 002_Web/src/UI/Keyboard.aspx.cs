/*
 * Sets up the on-screen keyboard pop-up: the POS styles and the jQuery and keyboard scripts are
 * added on every request, while on the first request Confirm is wired to the client function
 * KeyboardGotoNext, so confirming does not post back, and Cancel to the window's close script.
 */
using System;

namespace Web.UI
{
    public partial class Keyboard : WebUIBasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            AddCSS(CurrentSession.Style.POS);
            AddJS(CurrentSession.Script.POSJQuery, null);
            AddJS(CurrentSession.Script.POSJQuery, "jquery2");
            AddCSS(CurrentSession.Style.POSKeyboard);
            AddJS(CurrentSession.Script.POSJQueryKeyboard, null);
            AddJS(CurrentSession.Script.POSKeyboardsPTPT, null);

            if (!IsPostBack)
            {
                wucButtonConfirm.InitButton("Confirm", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                wucButtonConfirm.OnClick = "KeyboardGotoNext();";
                wucButtonCancel.InitButton("Cancel", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();
            }
        }
    }
}
