/*
 * Shows an image in a pop-up by pointing imgPicturePreview at the ShowImageFile handler, passing
 * the type and id query values through unchanged, with a Close button that runs the window's close
 * script.
 */
using System;

namespace Web.UI
{
    public partial class ImagePreview : WebUIBasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            wucButtonClose.InitButton("Close", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
            wucButtonClose.OnClick = Window.GetCloseScript();

            imgPicturePreview.ImageUrl = string.Format("{0}?type={1}&id={2}", CurrentSession.Path.HTTP.UI.ShowImageFile, Request.QueryString["type"], Request.QueryString["id"]);

            wucButtonClose.Linkbutton.Focus();
            OverrideFormKeyEscape(Window.GetCloseScript());
        }
    }
}
