/*
 * Adds one uploaded image to an article composition object that is kept in session under
 * ArticleCompositionList's temporary composition key. OnInit takes that object from session and
 * closes the window if there is none. Confirm checks the file extension, appends an image with the
 * next ID and sort order, and then runs a postback in the parent window.
 */
using System;
using System.Data.Linq;
using System.Linq;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using DorneTia;
using Web.BusinessFunctions;
using System.ServiceModel.Channels;
using Web.WebUserControls;
using System.Data.Linq.SqlClient;
using System.Data;

namespace Web.MFiles
{
    public partial class ArticleCompositionAddImages : WebUIBasePage
    {
        public override string PageOptionID
        {
            get { return "fileArticles"; }
        }

        /// <summary>
        /// Replaced in OnInit by the object from session. New images are appended to that object.
        /// </summary>
        private ArticleCompositionList.cArticleComponents ArticleComponents = new ArticleCompositionList.cArticleComponents();

        protected override void OnInit(EventArgs e)
        {
            // Confirm is subscribed before base initialization. Cancel is handled only by the
            // client close script.
            this.wucButtonConfirm.OnButtonClick += wucButton_OnCommand;
            base.OnInit(e);
            // Without a composition in session there is nothing to add to, so the window is
            // closed.
            if (this.Session[ArticleCompositionList.SESSION_NAME_ARTICLE_TEMPORARY_COMPOSITION] != null)
                this.ArticleComponents = (ArticleCompositionList.cArticleComponents)this.Session[ArticleCompositionList.SESSION_NAME_ARTICLE_TEMPORARY_COMPOSITION];
            else
                this.Window.Close();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                this.wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                this.wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                this.wucButtonCancel.OnClick = Window.GetCloseScript();
                // Users without edit rights see only an exit button, because Confirm is hidden.
                if (!this.PageOptionAccess.CanEdit)
                {
                    this.wucButtonConfirm.Visible = false;
                    this.wucButtonCancel.Text = Resource.GetString("Exit");
                }
            }

            // The tooltip text is a resource key and the allowed extensions joined by a bar, which
            // is then passed to ResourceTools.UpdateTooltip. It is rebuilt on every request.
            this.lblImageFile.ToolTip = String.Format("ArticleCompositionAddImageFile|{0}", Global.GetValidExtensionsExtended(eDownloadType.Image));
            ResourceTools.UpdateTooltip(this.lblImageFile);

            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        private void wucButton_OnCommand(string command, string argument)
        {
            switch (command)
            {
                case "Confirm":
                    {
                        this.ConfirmForm();
                        break;
                    }
                default: return;
            }
        }

        private void ConfirmForm()
        {
            // With no file selected, Confirm does nothing and shows no message.
            if (this.fuImage.HasFile)
            {
                if (Global.FileHasValidExtension(eDownloadType.Image, this.fuImage.FileName))
                {
                    // The next sort order is one above the highest existing one, starting at 0 for
                    // the first image and capped at 255 to fit the byte field. For example,
                    // existing orders 2 and 5 give 6, and an existing 255 gives 255 again, so
                    // capped images share the same order.
                    int SortOrder = 0;
                    if (this.ArticleComponents.Images.Any())
                        SortOrder = 1 + this.ArticleComponents.Images.OrderByDescending(i => i.SortOrder).Select(i => i.SortOrder).First();
                    if (SortOrder > 255)
                        SortOrder = 255;

                    // IDs start at 1 and take one above the highest existing ID, so they stay
                    // unique within this image list.
                    int ID = 1;
                    if (this.ArticleComponents.Images.Any())
                        ID = 1 + this.ArticleComponents.Images.OrderByDescending(i => i.ID).Select(i => i.ID).First();

                    // The file content is read into a Binary, and the entry is flagged IsNew.
                    this.ArticleComponents.Images.Add(new ArticleCompositionList.cArticleCompositionImage()
                    {
                        ID = ID,
                        Filename = this.fuImage.FileName,
                        Picture = new System.Data.Linq.Binary(Global.GetUploadedFileContent(this.fuImage)),
                        SortOrder = (byte)SortOrder,
                        IsNew = true
                    });

                    // The window stays open, and an empty __doPostBack is run in the parent
                    // window.
                    this.Window.ExecuteJavascript(this.Window.ParentID, "__doPostBack('','');", this.Window.ID);
                }
                else
                    this.wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetFormatedString("ArticleCompositionInvalidFileExtension", Global.GetValidExtensionsExtended(eDownloadType.Image)), false);
            }
        }
    }
}
