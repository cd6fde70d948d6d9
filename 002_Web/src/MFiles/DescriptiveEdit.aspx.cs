/*
 * Creates, edits or clones a Descriptive record and saves its links to families and articles.
 * OnInit loads the record on every request, and Page_Load sets up the buttons and fills the form
 * only on the first request. The Articles and Families buttons open selection windows that leave
 * the user's choices in session state; Page_Load clears both keys when the page first opens, and
 * ConfirmForm and SaveDescriptive read them. When any selected family has changed, Confirm shows a
 * Yes/No/Cancel prompt whose answers fire the two link buttons, so SaveDescriptive runs with or
 * without pushing family changes to that family's articles. SaveDescriptive writes the record
 * first so its ID exists, then applies or copies the family and article links, then closes the
 * window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

using DorneTia;
using Web.WebUserControls;

namespace Web.MFiles
{
    //**************************************************************************
    public class DescriptiveEdit : WebUIBasePage
    {
        //**********************************************************************
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        /// <summary>
        /// ASP.NET fills these control fields from the page markup by matching IDs, and the
        /// handlers below use them directly.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.ScriptManager ScriptManager1;
        protected System.Web.UI.WebControls.Label lblIsActive;
        protected System.Web.UI.WebControls.CheckBox cbIsActive;
        protected System.Web.UI.WebControls.Label lblCode;
        protected System.Web.UI.WebControls.TextBox txtCode;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvCode;
        protected System.Web.UI.WebControls.RangeValidator rvCode;
        protected System.Web.UI.WebControls.Label lblDesignation;
        protected System.Web.UI.WebControls.TextBox txtDesignation;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvDesignation;
        protected Web.WebUserControls.wucButton wucButtonFamiles;
        protected Web.WebUserControls.wucButton wucButtonArticles;
        protected Web.WebUserControls.wucButton wucButtonConfirm;
        protected Web.WebUserControls.wucButton wucButtonCancel;
        protected Web.WebUserControls.wucMessagePanel wucMessagePanel1;
        /// <summary>
        /// These link buttons are the targets for the Yes and No answers of the message box in
        /// ConfirmForm, and their click handlers call SaveDescriptive.
        /// </summary>
        protected System.Web.UI.WebControls.LinkButton lbConfirmUpdateArticlesWithFamilyChanges;
        protected System.Web.UI.WebControls.LinkButton lbConfirmDontUpdateArticlesWithFamilyChanges;

        //**********************************************************************
        public override string PageOptionID
        {
            get { return "fileDescriptive"; }
        }

        //**********************************************************************
        Descriptive Descriptive = new Descriptive();

        //**********************************************************************
        protected override void OnInit(EventArgs e)
        {
            // The handlers are attached during OnInit, before postback events are raised, so
            // button clicks reach wucButton_OnCommand. Cancel gets no handler because it only runs
            // a client-side close script.
            wucButtonConfirm.OnButtonClick += wucButton_OnCommand;
            wucButtonArticles.OnButtonClick += wucButton_OnCommand;
            wucButtonFamiles.OnButtonClick += wucButton_OnCommand;

            // The Descriptive field is reloaded on every request, postbacks included, so
            // SaveDescriptive always works on an entity read through CompanyDatabase in the same
            // request.
            base.OnInit(e);

            // Necessário repetir o código do Page_Load
            // para que os controlos atualizem corretamente
            LoadDescriptive();
        }

        //**********************************************************************
        protected void Page_Load(object sender, EventArgs e)
        {
            // On the first request only, selections left in session by an earlier editing window
            // are dropped, so they are not applied to this record.
            if (!IsPostBack)
            {
                // Limpar parameters
                Session.Remove(Web.MFiles.ArticleSelection.SESSION_NAME_ARTICLE_SELECTION_DESCRIPTIVE_ARTICLES);
                Session.Remove(Web.MFiles.FamilySelection.SESSION_NAME_FAMILY_SELECTION);


                // A Page_Init está a ser usado para carregar
                // os campos para a página, ler essa informação daqui

                // Área de botões
                wucButtonConfirm.InitButton("Confirm", "");
                wucButtonCancel.InitButton("Cancel", "");
                // Cancel closes the window in the browser without posting back.
                wucButtonCancel.OnClick = Window.GetCloseScript();
                wucButtonArticles.InitButton("Articles", "", wucButton.eType.Orange);
                wucButtonFamiles.InitButton("Families", "", wucButton.eType.Orange);

                // Without edit rights, Confirm is hidden and Cancel is relabelled Exit. The
                // Articles and Families buttons stay visible.
                if (!PageOptionAccess.CanEdit)
                {
                    // Não pode gravar, alterar
                    wucButtonConfirm.Visible = false;
                    wucButtonCancel.Text = Resource.GetString("Exit");
                }

                // Mostrar informação na página
                BindForm();
            }
            // This runs on every request, so Escape closes the window after postbacks as well.
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        //**********************************************************************
        private void LoadDescriptive()
        {
            // A null PageOperationID means there is no stored record to load. The fresh, unsaved
            // Descriptive then gets IsActive set to true, so the checkbox starts ticked.
            if (PageOperationID != null)
            {
                var tmpQuery = from d in CompanyDatabase.Descriptives
                               where d.ID == PageOperationID
                               select d;

                // If no row has the given ID, the field keeps the empty instance it was created
                // with, and IsActive is not defaulted in that case.
                if (tmpQuery.Any())
                    Descriptive = tmpQuery.First();
            }
            else
            {
                Descriptive.IsActive = true;
            }
        }

        //**********************************************************************
        private void BindForm()
        {
            // Edit shows the stored code and locks it. Insert, Clone and any other operation
            // propose a new code instead.
            switch (PageOperation)
            {
                case WebUIBaseDefinitions.ePageOperation.Edit:
                    txtCode.Text = Descriptive.Code.ToString();
                    txtCode.Enabled = false;
                    break;

                default:
                    // The starting candidate is 1 when the Descriptives table is empty.
                    int proximoCodigo = 1;
                    // Otherwise the candidate is the highest existing code plus one; for example,
                    // a highest code of 41 gives 42.
                    var codigoUltimoRegisto = CompanyDatabase.Descriptives.OrderByDescending(e => e.Code).FirstOrDefault();
                    if (codigoUltimoRegisto != null)
                        proximoCodigo = codigoUltimoRegisto.Code + 1;

                    //Obter todos os codigos de artigos
                    List<string> artigosCodigos = CompanyDatabase.Articles.Select(a => a.ArticleCode).ToList();
                    //Juntar todos os barcodes de artigos
                    artigosCodigos = artigosCodigos.Union(CompanyDatabase.ArticleBarCodes.Select(abc => abc.BarcodeID)).ToList();

                    //Percorrer todos os codigos de artigos existentes
                    while (artigosCodigos.Contains(proximoCodigo.ToString()) && proximoCodigo.ToString().Length <= txtCode.MaxLength)
                        proximoCodigo++;

                    // The proposed code skips any value already used as an article code or
                    // barcode, compared as text. For example, if "42" and "43" are taken, 44 is
                    // proposed. The loop also stops once the candidate has more digits than
                    // txtCode.MaxLength. With MaxLength 2 and 99 taken, 100 is proposed.
                    txtCode.Text = proximoCodigo.ToString();

                    break;
            }
            // Designation and IsActive come from the loaded entity in every operation, so a clone
            // shows the source's designation next to a newly proposed code.
            txtDesignation.Text = Descriptive.Designation;
            cbIsActive.Checked = Descriptive.IsActive;
            txtDesignation.Focus();
        }

        //**********************************************************************
        private void wucButton_OnCommand(string command, string argument)
        {
            // The command strings match the first argument passed to InitButton in Page_Load.
            switch (command)
            {
                case "Confirm":
                    ConfirmForm();
                    break;

                case "Articles":
                    // The URL passes the edit type and this page's operation parameters to the
                    // selection window, and the title embeds the current designation text. The
                    // height grows 20 pixels for each subfamily level, and an unset level counts
                    // as 2, giving 380 + 2 × 20 = 420.
                    Window.Open("DescriptiveArticles", string.Format(Resource.GetString("DescriptiveArticles"), txtDesignation.Text), CurrentSession.Path.HTTP.MFiles + "ArticleSelection.aspx?EditType=" + (byte)ArticleSelection.eEditType.DescriptiveArticles + GetPageOperationURLParameters("&", true), 650,
                                380 + generalConfiguration.MaximumSubFamilyLevel.GetValueOrDefault(2) * 20,
                                cWindow.DefaultPropertiesModal | cWindow.eWindowProperties.Draggable);
                    break;

                case "Families":
                    // The family selection window has a fixed size of 650 by 430.
                    Window.Open("DescriptiveFamilies", string.Format(Resource.GetString("DescriptiveFamilies"), txtDesignation.Text), CurrentSession.Path.HTTP.MFiles + "FamilySelection.aspx?EditType=" + (byte)FamilySelection.eEditType.DescriptiveFamilies + GetPageOperationURLParameters("&", true), 650,
                                430,
                                cWindow.DefaultPropertiesModal | cWindow.eWindowProperties.Draggable);
                    break;
            }

        }

        //**********************************************************************
        private void ConfirmForm()
        {

            // The prompt appears only when a family selection exists in session and at least one
            // entry is marked Changed. Returning here leaves the save to whichever link button the
            // answer fires; Cancel fires neither, so nothing is saved.
            if (Session[Web.MFiles.FamilySelection.SESSION_NAME_FAMILY_SELECTION] != null)
            {
                if (((Dictionary<int, FamilySelection.cFamily>)Session[Web.MFiles.FamilySelection.SESSION_NAME_FAMILY_SELECTION]).Values.Any(f => f.Changed))
                {
                    MessageBox.Show(this, "DescriptivesUpdateArticlesWithFamilyChanges", "", Resource.GetString("DescriptivesUpdateArticlesWithFamilyChanges"), "", MessageBox.eButtons.YesNoCancel, MessageBox.eIcon.Question, false,
                        new List<MessageBox.cResponseAction>()
                        {
                            new MessageBox.cResponseAction( MessageBox.eButton.Yes, lbConfirmUpdateArticlesWithFamilyChanges),
                            new MessageBox.cResponseAction(MessageBox.eButton.No, lbConfirmDontUpdateArticlesWithFamilyChanges)
                        });
                    return;
                }
            }
            // With no family selection, or no changed family, the save goes ahead without pushing
            // changes to articles.
            SaveDescriptive(false);
        }

        //**********************************************************************
        protected void lbConfirmUpdateArticlesWithFamilyChanges_Click(object sender, EventArgs e)
        {
            // Yes: save and apply family changes to the articles of the affected families.
            SaveDescriptive(true);
        }

        //**********************************************************************
        protected void lbConfirmDontUpdateArticlesWithFamilyChanges_Click(object sender, EventArgs e)
        {
            // No: save the family links only, leaving article links as they are.
            SaveDescriptive(false);
        }


        //**********************************************************************
        private void SaveDescriptive(bool updateArticlesWithFamilyChanges)
        {
            try
            {

                // The code is trimmed first, so " 42" matches article code "42" below and converts
                // cleanly to an integer.
                txtCode.Text = txtCode.Text.Trim();

                // New codes must not collide with article codes or barcodes. BindForm already
                // avoids these, but the user may have typed a different code. Edit skips the check
                // because the code box is disabled.
                if (PageOperation == WebUIBaseDefinitions.ePageOperation.Insert ||
                    PageOperation == WebUIBaseDefinitions.ePageOperation.Clone)
                {
                    //Verificar se já existe um artigo com o codigo a ser utilizado pelo artigo
                    if (CompanyDatabase.Articles.Where(a => a.ArticleCode == txtCode.Text).Any())
                    {
                        wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("DescriptiveUpdateErrorCodeInUseByAnArticle"), false);
                        return;
                    }

                    //Verificar se já existe um barcode com o mesmo codigo a ser utilizado pelo artigo
                    if (CompanyDatabase.ArticleBarCodes.Where(abc => abc.BarcodeID == txtCode.Text).Any())
                    {
                        wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("DescriptiveUpdateErrorCodeInUseByAnArticleBarCode"), false);
                        return;
                    }
                }

                if (PageOperation == WebUIBaseDefinitions.ePageOperation.Clone)
                {
                    // On Clone, LoadDescriptive loaded the source record. Replacing it leaves the
                    // source row untouched and inserts a new one, while PageOperationID still
                    // points at the source for copying links below.
                    Descriptive = new Descriptive();
                }

                // A non-numeric code makes Convert.ToInt32 throw, which the catch block reports as
                // the generic update error and logs.
                Descriptive.Code = Convert.ToInt32(txtCode.Text);
                Descriptive.Designation = txtDesignation.Text;
                Descriptive.IsActive = cbIsActive.Checked;
                Descriptive.LastChangeDate = DateTime.Now;
                // An ID of zero or less marks an entity not yet stored. Submitting here, before
                // any link work, gives Descriptive.ID a value that the new link rows can copy.
                if (Descriptive.ID <= 0)
                    CompanyDatabase.Descriptives.InsertOnSubmit(Descriptive);
                CompanyDatabase.SubmitChanges();

                //atualizar informação de familias com este descritivo associado
                if (Session[Web.MFiles.FamilySelection.SESSION_NAME_FAMILY_SELECTION] != null)
                {
                    // Each entry carries OriginalID (the existing FamilyDescriptive row, or 0 if
                    // none), Selected, Changed and Print.
                    Dictionary<int, FamilySelection.cFamily> dFamilies = (Dictionary<int, FamilySelection.cFamily>)Session[Web.MFiles.FamilySelection.SESSION_NAME_FAMILY_SELECTION];
                    //Deletar
                    if (PageOperation == WebUIBaseDefinitions.ePageOperation.Edit)
                    {
                        //Registos a ser eliminados
                        foreach (FamilySelection.cFamily family in dFamilies.Values.Where(f => f.OriginalID > 0 && !f.Selected))
                        {
                            // On Edit, a family that had a link but is now unselected loses that
                            // row. With propagation, this descriptive is also removed from the
                            // articles of that family.
                            CompanyDatabase.FamilyDescriptives.DeleteOnSubmit(CompanyDatabase.FamilyDescriptives.Where(ad => ad.ID == family.OriginalID).First());

                            if (updateArticlesWithFamilyChanges)
                                //Atualizar os artigos dependentes
                                CompanyDatabase.ArticleDescriptives.DeleteAllOnSubmit(from ad in CompanyDatabase.ArticleDescriptives
                                                                                      join a in CompanyDatabase.Articles on ad.ArticleID equals a.ID
                                                                                      where a.FamilyID == family.FamilyID && ad.DescriptiveID == Descriptive.ID
                                                                                      select ad);
                        }
                    }

                    //Inserir/Atualizar
                    foreach (var family in dFamilies.Values.Where(f => f.Selected))
                    {
                        // A new link row is created when the family had none, or on Clone, because
                        // the OriginalID values belong to the source descriptive. On Edit, an
                        // existing row is only touched when its Print flag changed.
                        if (family.OriginalID == 0 || PageOperation == WebUIBaseDefinitions.ePageOperation.Clone)
                        {
                            //Inserir novo
                            CompanyDatabase.FamilyDescriptives.InsertOnSubmit(new FamilyDescriptive()
                            {
                                FamilyID = family.FamilyID,
                                DescriptiveID = Descriptive.ID,
                                Print = family.Print
                            });
                        }
                        else if (family.OriginalID > 0 && PageOperation == WebUIBaseDefinitions.ePageOperation.Edit && family.Changed)
                        {
                            //Atualizar registo existente
                            FamilyDescriptive despPrinc = CompanyDatabase.FamilyDescriptives.Where(ad => ad.ID == family.OriginalID).SingleOrDefault();
                            // If the row has vanished since the selection was made, the update is
                            // skipped.
                            if (despPrinc != null)
                            {
                                despPrinc.Print = family.Print;
                            }
                        }

                        // Propagation reaches only the family's articles that have no active
                        // ArticleQuestions. Each such article gets its link updated to the
                        // family's Print, or inserted if missing, and is stamped with the current
                        // time and user.
                        if (updateArticlesWithFamilyChanges)
                        {
                            foreach (int articleID in CompanyDatabase.Articles.Where(a => a.FamilyID == family.FamilyID).Select(a => a.ID))
                            {
                                // Each article is fetched again by ID to check its active
                                // questions.
                                if (!CompanyDatabase.Articles.Where(a => a.ID == articleID).First().ArticleQuestions.Where(a => a.IsActive).Any())
                                {
                                    //Código do descritivo da família já se encontra associado ao artigo - atualizar
                                    ArticleDescriptive despArt = CompanyDatabase.ArticleDescriptives.Where(ad => ad.ArticleID == articleID && ad.DescriptiveID == Descriptive.ID).SingleOrDefault();
                                    // At most one link per article and descriptive is expected
                                    // here, since SingleOrDefault throws on more.
                                    if (despArt != null)
                                    {
                                        despArt.Print = family.Print;
                                    }
                                    else
                                    {
                                        //Código do descritivo da familia não está ainda associado ao artigo - Inserir
                                        CompanyDatabase.ArticleDescriptives.InsertOnSubmit(new ArticleDescriptive()
                                        {
                                            ArticleID = articleID,
                                            Print = family.Print,
                                            DescriptiveID = Descriptive.ID
                                        });
                                    }

                                    //Atualizar artigo
                                    var artigoAtualizar = CompanyDatabase.Articles.Where(a => a.ID == articleID).FirstOrDefault();
                                    // The article is stamped whether its link was updated or newly
                                    // inserted.
                                    artigoAtualizar.LastChangeDate = DateTime.Now;
                                    artigoAtualizar.LastChangeUserAccountID = CurrentSession.UserAccount.ID;
                                }
                            }
                        }
                    }
                    // All family work is submitted together, and the selection is then dropped so
                    // a later save does not apply it again.
                    CompanyDatabase.SubmitChanges();
                    Session.Remove(Web.MFiles.FamilySelection.SESSION_NAME_FAMILY_SELECTION);
                }

                else if (PageOperation == WebUIBaseDefinitions.ePageOperation.Clone)
                {
                    // On Clone without a family selection, every family link of the source
                    // descriptive is copied to the new ID with its Print flag.
                    foreach (FamilyDescriptive sza in CompanyDatabase.FamilyDescriptives.Where(sza => sza.DescriptiveID == PageOperationID))
                    {
                        CompanyDatabase.FamilyDescriptives.InsertOnSubmit(new FamilyDescriptive()
                        {
                            FamilyID = sza.FamilyID,
                            DescriptiveID = Descriptive.ID,
                            Print = sza.Print
                        });
                    }
                    // The copied family links are written before the article links are handled.
                    CompanyDatabase.SubmitChanges();
                }
                //****************************************************************

                //Atualizar informação de artigos com este descritivo associado
                if (Session[Web.MFiles.ArticleSelection.SESSION_NAME_ARTICLE_SELECTION_DESCRIPTIVE_ARTICLES] != null)
                {
                    // The article selection has the same shape as the family one: OriginalID,
                    // Selected, Changed and Print for each article.
                    Dictionary<int, ArticleSelection.cArticle> dArticles = (Dictionary<int, ArticleSelection.cArticle>)Session[Web.MFiles.ArticleSelection.SESSION_NAME_ARTICLE_SELECTION_DESCRIPTIVE_ARTICLES];

                    //Deletar
                    if (PageOperation == WebUIBaseDefinitions.ePageOperation.Edit)
                    {
                        //Registos a ser eliminados
                        foreach (ArticleSelection.cArticle Article in dArticles.Values.Where(a => a.OriginalID > 0 && !a.Selected))
                        {
                            // On Edit, an article that had a link but is now unselected has that
                            // row deleted.
                            CompanyDatabase.ArticleDescriptives.DeleteAllOnSubmit(CompanyDatabase.ArticleDescriptives.Where(ad => ad.ID == Article.OriginalID));
                        }
                    }

                    //Inserir/Atualizar
                    foreach (var article in dArticles.Values.Where(a => a.Selected))
                    {
                        // Before inserting, the code checks whether the pair already exists, for
                        // example from family propagation earlier in this save. Those rows are
                        // already submitted, so the query sees them.
                        if (article.OriginalID == 0 || PageOperation == WebUIBaseDefinitions.ePageOperation.Clone)
                        {
                            //Inserir novo
                            if (!CompanyDatabase.ArticleDescriptives.Where(ad => ad.ArticleID == article.ArticleID && ad.DescriptiveID == Descriptive.ID).Any())
                            {
                                // The new article link takes the Print flag chosen in the
                                // selection window.
                                CompanyDatabase.ArticleDescriptives.InsertOnSubmit(new ArticleDescriptive()
                                {
                                    ArticleID = article.ArticleID,
                                    DescriptiveID = Descriptive.ID,
                                    Print = article.Print
                                });
                            }
                        }
                        else if (article.OriginalID > 0 && PageOperation == WebUIBaseDefinitions.ePageOperation.Edit && article.Changed)
                        {
                            //Atualizar registo existente
                            ArticleDescriptive despPrinc = CompanyDatabase.ArticleDescriptives.Where(ad => ad.ID == article.OriginalID).FirstOrDefault();
                            // If the stored article link is gone, the update is skipped.
                            if (despPrinc != null)
                            {
                                despPrinc.Print = article.Print;
                            }
                        }
                        //Atualizar artigo
                        var artigoAtualizar = CompanyDatabase.Articles.Where(a => a.ID == article.ArticleID).FirstOrDefault();
                        // Every selected article is stamped, including those whose link did not
                        // change.
                        artigoAtualizar.LastChangeDate = DateTime.Now;
                        artigoAtualizar.LastChangeUserAccountID = CurrentSession.UserAccount.ID;
                    }
                    CompanyDatabase.SubmitChanges();
                    // The article selection is dropped after its changes are submitted.
                    Session.Remove(Web.MFiles.ArticleSelection.SESSION_NAME_ARTICLE_SELECTION_DESCRIPTIVE_ARTICLES);
                }
                else if (PageOperation == WebUIBaseDefinitions.ePageOperation.Clone)
                {
                    // On Clone without an article selection, the source's article links are copied
                    // to the new descriptive.
                    foreach (ArticleDescriptive sza in CompanyDatabase.ArticleDescriptives.Where(sza => sza.DescriptiveID == PageOperationID))
                    {
                        CompanyDatabase.ArticleDescriptives.InsertOnSubmit(new ArticleDescriptive()
                        {
                            ArticleID = sza.ArticleID,
                            DescriptiveID = Descriptive.ID,
                            Print = sza.Print
                        });
                    }
                    // The copied article links are written in one submit.
                    CompanyDatabase.SubmitChanges();
                }

                // The parent list is refreshed and this window closed. The flag passed is true
                // only when editing.
                Window.RefreshParentListAndCloseCurrentWindow(PageOperation == WebUIBaseDefinitions.ePageOperation.Edit);
            }
            catch (Exception exception)
            {
                // SQL Server errors are told apart from other exceptions by their error number.
                var sqlException = exception as System.Data.SqlClient.SqlException;
                bool addError = true;
                string errorMess = Resource.GetString("DescriptiveUpdateError");
                if (sqlException != null)
                {
                    // http://msdn.microsoft.com/en-us/library/cc645603.aspx
                    var number = sqlException.Number;
                    switch (number)
                    {
                        // SQL Server raises 2601 and 2627 on duplicate keys (a unique index or a
                        // unique constraint). They are shown as "code in use" and are not logged.
                        case 2601:
                        case 2627:
                            errorMess = Resource.GetString("DescriptiveUpdateErrorCodeInUse");
                            addError = false;
                            break;
                    }
                }

                // Any other failure is logged as a fatal error with the request details, and the
                // user sees the generic update error.
                if (addError)
                    LogTools.Add(Web.LogTools.eType.FatalError, exception.Message,
                         Web.Global.GetFormatedException(exception, Request));
                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), errorMess, false);
            }
        }
    }
}
