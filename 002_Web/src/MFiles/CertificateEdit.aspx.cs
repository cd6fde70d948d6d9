/*
 * Edits an existing certificate record or adds a new one in two steps: the user first uploads a
 * certificate file with its password, the parsed certificate is shown, and a second Confirm saves
 * it with a designation. OnInit loads the certificate before Page_Load, so the Confirm handler
 * works on it. Between the two insert steps the parsed, unsaved certificate is kept across
 * postbacks in a session slot whose key travels in a hidden form field. BindForm and the Confirm
 * handler both test whether the certificate has a designation to choose between the upload step
 * and the save step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.Linq;
using Web.WebUserControls;
using Web.BusinessFunctions;

namespace Web.MFiles
{
  public partial class CertificateEdit : WebUIBasePage
  {
    #region Session names

    /// <summary>
    /// Prefix of the session slot name; GetCertificateSessionName appends the per-window key, a
    /// 32-hex-digit GUID, to it.
    /// </summary>
    private const string SESSION_NAME_CERTIFICATE = "CertificateEditCertificate";
    private const string FORM_FIELD_CERTIFICATE_KEY = "CertificateEditCertificateKey";

    #endregion

    #region Properties

    public override string PageOptionID { get { return "fileCertificates"; } }

    #endregion

    #region Local variables

    /// <summary>
    /// Starts as a new, unsaved entity so BindForm and the handlers never see null; LoadCertificate
    /// replaces it with the database row or the session copy.
    /// </summary>
    DorneTia.Certificate certificate = new DorneTia.Certificate();
    string certificateKey = null;

    #endregion
        
    #region Events udpates

    /// <summary>
    /// The certificate is loaded here rather than in Page_Load so that it is already in place when
    /// Page_Load and the Confirm click handler run.
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
      wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);

      base.OnInit(e);

      // Carrega os dados do certificado
      LoadCertificate();
    }

    protected void Page_Load(object sender, EventArgs e)
    {
      this.wucMessagePanel1.ClearMessage();

      if (!IsPostBack)
      {
        // Carrega os botões
        wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
        wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
        wucButtonCancel.OnClick = Window.GetCloseScript();

        if (!this.PageOptionAccess.CanEdit)
        {
          this.wucButtonConfirm.Visible = false;
          this.wucButtonCancel.Text = Resource.GetString("Exit");
        }

        Session.Remove(GetCertificateSessionName());

        // Carrega os dados do formulário
        BindForm();
      }

      // Each window keeps its own session slot, identified by a key posted back with the form.
      GetCertificateSessionName();
      // Hidden fields added through ClientScript are not kept in view state, so the key must be
      // registered on every request; otherwise the next postback arrives without it and the
      // pending certificate cannot be found.
      ClientScript.RegisterHiddenField(FORM_FIELD_CERTIFICATE_KEY, this.certificateKey);

      this.lblNewFilename.ToolTip = String.Format("CertificateNewFilename|{0}", Global.GetValidExtensionsExtended(eDownloadType.Certificates));

      ResourceTools.UpdateTooltip(this.lblNewFilename);

      OverrideFormKeyEscape(Window.GetCloseScript());
    }

    #endregion

    #region Bind Form

    /// <summary>
    /// Fixes the key lazily: a postback takes the value posted in the hidden field, while a first
    /// request, or a missing or empty field, gets a new GUID in "N" format. The key is cached in
    /// certificateKey, so every call in one request returns the same name.
    /// </summary>
    private string GetCertificateSessionName()
    {
      if (this.certificateKey == null)
      {
        this.certificateKey = IsPostBack ? Request.Form[FORM_FIELD_CERTIFICATE_KEY] : null;
        if (string.IsNullOrEmpty(this.certificateKey))
          this.certificateKey = Guid.NewGuid().ToString("N");
      }
      return SESSION_NAME_CERTIFICATE + this.certificateKey;
    }

    /// <summary>
    /// Carrega os dados do certificado
    /// Se for adicionar, primeiro carrega o ficheiro e é realizada a apresentação do certificado e só depois efetuar o guardar
    /// </summary>
    private void LoadCertificate()
    {
      // Checks three cases in order. An ID in the request reads the row from the database on every
      // request. A first request without an ID starts a new active certificate. A postback without
      // an ID restores the parsed certificate from this window's session slot, if one was stored.
      // An ID with no matching row leaves the empty entity in place.
      if (this.PageOperationID.HasValue)
      {
        var results = from Certificate in this.CompanyDatabase.Certificates
                      where Certificate.ID == this.PageOperationID
                      select Certificate;

        if (results.Any())
        {
          this.certificate = results.First();
        }
      }
      else if (!IsPostBack)
      {
        this.certificate.IsActive = true;
      }
      else if (Session[GetCertificateSessionName()] != null)
      {
        this.certificate = (DorneTia.Certificate)Session[GetCertificateSessionName()];
      }
    }

    /// <summary>
    /// Carrega os campos do formulário
    /// </summary>
    private void BindForm()
    {
      // The details layout appears only when the certificate has a non-empty designation;
      // otherwise only the upload table is shown.
      bool cert_loaded = !string.IsNullOrEmpty(this.certificate.Designation);

      this.TABLEInsertCertificate.Visible = !cert_loaded;
      this.TABLEEditCertificate.Visible = cert_loaded;
      this.TABLEIsActive.Visible = cert_loaded;

      if (cert_loaded)
      {
        this.txtDesignation.Text = this.certificate.Designation;
        this.cbIsActive.Checked = this.certificate.IsActive;
        this.lblFilenameInfo.Text = this.certificate.Filename;
        this.lblSubjectCommonNameInfo.Text = this.certificate.SubjectCommonName;
        this.lblIssuerCommonNameInfo.Text = this.certificate.IssuerCommonName;
        this.lblValidFromInfo.Text = this.certificate.ValidFrom.ToShortDateString() + " " + this.certificate.ValidFrom.ToShortTimeString();
        this.lblValidToInfo.Text = this.certificate.ValidTo.ToShortDateString() + " " + this.certificate.ValidTo.ToShortTimeString();
        this.txtDesignation.Focus();
        Window.Resize(550, 240, true);
      }
      else
      {
        this.fuCertificate.Focus();
        Window.Resize(450, 165);
      }
    }

    #endregion

    #region Form buttons

    /// <summary>
    /// For an insert, an empty designation means nothing has been parsed yet, so the click parses
    /// the upload, and a later click saves it. Edits always save.
    /// </summary>
    void wucButton_OnCommand(string command, string argument)
    {
      if (command == "Confirm")
      {
        // Validar
        if (this.PageOperation == ePageOperation.Insert)
        {
          if (string.IsNullOrEmpty(this.certificate.Designation))
          {
            ConfirmLoadCertificate();
          }
          else
          {
            ConfirmInsertOrUpdate();
          }
        }
        else
        {
          ConfirmInsertOrUpdate();
        }
      }
    }

    /// <summary>
    /// Checks that a file was posted and that its lower-cased name has an allowed extension, then
    /// parses it with the password. A parse failure comes back as the returned exception and is
    /// shown in a message box. On success the entity is stored in the session slot for the next
    /// postback; nothing is written to the database here.
    /// </summary>
    private void ConfirmLoadCertificate()
    {
      // Valida se tem ficheiro
      if (!this.fuCertificate.HasFile)
      {
        this.wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetFormatedString("CertificateRequiresUploadCertificateFile"), false);
      }
      // Valida a extensão a carregar
      else if (!Global.FileHasValidExtension(eDownloadType.Certificates, this.fuCertificate.FileName.ToLower()))
      {
        this.wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetFormatedString("CertificateInvalidCertificateFileExtension", Global.GetValidExtensionsExtended(eDownloadType.Certificates)), false);
      }
      else
      {
        CertificationTools.cRawCertificate _tmpRawCertificate = null;
        Exception _exception = CertificationTools.LoadCertificate(this.fuCertificate.FileName, this.fuCertificate.FileContent, this.txtPassword.Text, out _tmpRawCertificate);

        if (_exception != null)
        {
          // Apresentar o erro de carregar o ficheiro e apresentar a mensagem como mensagem de falha
          MessageBox.Show(this, "CertificateLoadingError", "", Resource.GetString("CertificateLoadingError"), Global.GetFormatedException(_exception), MessageBox.eButtons.OK, MessageBox.eIcon.Error);
        }
        else
        {
          // Apresentar os dados do certificado pode ser efetuado o guardar
          this.certificate = new BFCertificate(this.CompanyDatabase).GetFromRawCertificate(_tmpRawCertificate);
          this.certificate.IsActive = true;

          // Guarda o certificado na sessão para quando recarregar o page_load
          Session[GetCertificateSessionName()] = this.certificate;

          BindForm();
        }
      }
    }

    /// <summary>
    /// Rejects a designation that another row already holds by excluding the current ID; for an
    /// insert PageOperationID is null, so 0 is used. For example, when editing row 7, a name held
    /// only by row 7 passes, but a name held by row 3 is refused.
    /// </summary>
    private void ConfirmInsertOrUpdate()
    {
      if (this.CompanyDatabase.Certificates.Any(c => c.Designation == this.txtDesignation.Text && c.ID != (this.PageOperationID ?? 0)))
      {
        // Apresenta a mensagem e não prossegue
        this.wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetFormatedString("CertificateUpdateErrorDesignationInUse"), false);
      }
      else
      {
        try
        {
          // Atualiza a designação             
          this.certificate.Designation = this.txtDesignation.Text;
          this.certificate.IsActive = this.cbIsActive.Checked;

          // Se o certificado não existiu, é chamado o insert on submit
          if (this.certificate.ID <= 0)
          {
            this.CompanyDatabase.Certificates.InsertOnSubmit(this.certificate);
          }

          this.CompanyDatabase.SubmitChanges();

          if (this.PageOperation == ePageOperation.Insert || this.PageOperation == ePageOperation.Clone)
          {
            this.RefreshNotifications(true);
          }

          Window.RefreshParentListAndCloseCurrentWindow(this.PageOperation == ePageOperation.Edit);
        }
        catch (Exception exception)
        {
          this.LogTools.Add(LogTools.eType.FatalError, exception.Message, Global.GetFormatedException(exception, this.Request));
          this.wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("CertificateUpdateError"), false);
        }
      }
    }

    #endregion
  }
}
