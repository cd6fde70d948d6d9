/*
 * Edits, inserts or clones a country record through one form. OnInit loads the row, or prepares a
 * new active country, before Page_Load runs. BindForm fills the controls on the first request, and
 * Confirm copies them back and saves. A duplicate code is only detected as a SQL error on save,
 * and it gets its own message without being logged.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.Linq;
using Web.WebUserControls;

namespace Web
{
  namespace MFiles
  {
    public partial class CountryEdit : WebUIBasePage
    {
      #region Properties

      public override string PageOptionID { get { return "fileCountries"; } }

      #endregion

      #region Local variables

      /// <summary>
      /// Starts as a new entity so the form always has a record; LoadCountry replaces it with the
      /// database row when an ID is present.
      /// </summary>
      DorneTia.Country Country = new DorneTia.Country();

      #endregion

      #region Events udpates

      protected override void OnInit(EventArgs e) 
      {
        this.wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);

        base.OnInit(e);

        // Carrega o país
        LoadCountry();
      }

      protected void Page_Load(object sender, EventArgs e)
      {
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

          // Carrega os dados do formulário
          BindForm();
        }

        OverrideFormKeyEscape(Window.GetCloseScript());				
		}

      #endregion

      #region Bind Form

      /// <summary>
      /// Carrega os dados do país
      /// </summary>
      private void LoadCountry()
      {
        // With an ID the row is read again on every request, so Confirm updates the tracked
        // entity. If no row matches, the new entity is kept, and it is not marked active.
        if (this.PageOperationID != null)
        {
          var results = from Country in this.CompanyDatabase.Countries
                        where Country.ID == this.PageOperationID
                        select Country;

          if (results.Any())
          {
            this.Country = results.First();
          }
        }
        else
        {
          this.Country.IsActive = true;
        }
      }

      /// <summary>
      /// Carrega os campos do formulário
      /// </summary>
      private void BindForm()
      {
        // The code is locked when editing. For an insert, a defaultCode in the query string
        // prefills it, cut to two characters: "PRT" becomes "PR".
        if (this.PageOperation == ePageOperation.Edit)
        {
          txtCode.Text = this.Country.Code.ToString();
          txtCode.Enabled = false;
          txtDesignation.Focus();
        }
        else
        {
          if (this.PageOperation == ePageOperation.Insert && Request.QueryString["defaultCode"] != null)
          {
            this.txtCode.Text = Request.QueryString["defaultCode"];
            if (this.txtCode.Text.Length > 2)
              this.txtCode.Text = this.txtCode.Text.Substring(0, 2);
          }

          txtCode.Focus();
        }

        txtDesignation.Text = this.Country.Designation;
        cbIsActive.Checked = Country.IsActive;
      }

      #endregion

      #region Form buttons

      void wucButton_OnCommand(string command, string argument)
      {
        if (command == "Confirm")
        {
          try
          {
            // A clone writes the form values into a fresh entity, so the loaded source row is not
            // changed.
            if (this.PageOperation == ePageOperation.Clone)
            {
              this.Country = new DorneTia.Country();
            }

            // Codes are stored in upper case: "pt" is saved as "PT".
            this.Country.Code = this.txtCode.Text.ToUpper();
            this.Country.Designation = this.txtDesignation.Text;
            this.Country.IsActive = cbIsActive.Checked;

            if (this.Country.ID <= 0)
            {
              this.CompanyDatabase.Countries.InsertOnSubmit(this.Country);
            }

            this.CompanyDatabase.SubmitChanges();

            Window.RefreshParentListAndCloseCurrentWindow(this.PageOperation == ePageOperation.Edit);
          }
          catch (Exception exception)
          {
            bool LOG = true;
            string mensagem = Resource.GetString("CountryUpdateError");
            if (exception is System.Data.SqlClient.SqlException)
            {
              int num = ((System.Data.SqlClient.SqlException)exception).Number;
              // SQL Server raises 2601 and 2627 for duplicate keys in a unique index or
              // constraint; here that means the code is already taken.
              if (num == 2601 || num == 2627)
              {
                mensagem = Resource.GetString("CountryUpdateErrorCodeInUse");
                LOG = false;
              }
            }

            if (LOG)
              this.LogTools.Add(LogTools.eType.FatalError, exception.Message, Global.GetFormatedException(exception, this.Request));

            this.wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), mensagem, false);            
          }
        }
      }

      #endregion
    }
  }
}
