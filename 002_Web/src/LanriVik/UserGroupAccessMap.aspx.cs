/*
 * Asks the user to confirm, then exports a spreadsheet of each user group's access to menu
 * options, app and API options, webservice methods, document types, service zones and payment
 * types. Answering Yes hides the question, shows the link table and runs CreateUserGroupAccessMap.
 * No and Close close the window. The export gets two delegates: one tells whether the
 * installation's registration offers an option, and the other returns a group's access to it.
 * Group access rows are cached just for the export and removed afterwards.
 */
using Web.BusinessFunctions;
using static Web.LogTools;
using Web.WebUserControls;
using DorneTia;
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Web.LanriVik
{
    public partial class UserGroupAccessMap : WebUIBasePage
    {
        public override string PageOptionID
        {
            get { return "utilsUserGroupAccessMap"; }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// All three buttons share one handler, which dispatches on the command name.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            //
            // Registar os eventos
            //
            this.wucButtonYes.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);
            this.wucButtonNo.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);
            this.wucButtonClose.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);
            //
            base.OnInit(e);
        }
        #endregion

        #region Page Events

        protected void Page_Load(object sender, EventArgs e)
        {
            // On first display Enter and Space mean Yes and Escape means No. On any postback all
            // three keys map to Close.
            if (!IsPostBack)
            {
                //
                // Inicializar componentes do ecrã
                //
                imgMessageQuestion.ImageUrl = String.Format("{0}question.png", CurrentSession.Style.ImagesPath);
                
                //
                wucButtonYes.InitButton("ButtonYes", "");
                wucButtonNo.InitButton("ButtonNo", "");
                wucButtonClose.InitButton("ButtonClose", "");
                wucButtonYes.Linkbutton.Focus();
                OverrideFormKeyEnter(wucButtonYes);
                OverrideFormKeySpace(wucButtonYes);
                OverrideFormKeyEscape(wucButtonNo);
            }
            else
            {
                OverrideFormKeyEnter(wucButtonClose);
                OverrideFormKeySpace(wucButtonClose);
                OverrideFormKeyEscape(wucButtonClose);
            }

        }

        #endregion

        #region Private methods

        /// <summary>
        /// Tratamento dos comandos do wucButton
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            switch (command)
            {
                case "ButtonYes":

                    //
                    // Esconder a tabela da pergunta, os botões para responder à pergunta e aparecer os da janela
                    //
                    TABLEQuestion.Visible = false;
                    wucButtonYes.Visible = false;
                    wucButtonNo.Visible = false;
                    wucButtonClose.Visible = true;
                    //
                    TABLELink.Visible = true;

                    // The export runs within the same postback, after the visibility changes. On
                    // error it closes the window itself.
                    CreateUserGroupAccessMap();

                    break;

                case "ButtonNo":
                case "ButtonClose":
                    Window.Close();
                    break;
            }
        }

        /// <summary>
        /// Cria o mapa de acessos às opções dos menus dos grupos de utilizadores
        /// </summary>
        private void CreateUserGroupAccessMap()
        {
            // The file name is formatted from a resource with the terminal code, plus ".xls", and
            // is written to the company's temporary content folder. The same name is later
            // URL-encoded into the download link. The manual date-change flag below is true for
            // the ManualGeneral type, or when the general type defers to the terminal or service
            // zone and that one's EndOfDayType is 1.
            string DestinationFileName = Resource.GetFormatedString("UserGroupAccessMapFileName", CurrentSession.TerminalConfiguration.Code) + ".xls";
            //
            string DestinationFilePath = PathTools.GetDynamicContentDiskPath(PathTools.eContentType.Temporary, CurrentSession.Company.Number, DestinationFileName);
            //
            bool applicationDateChangeIsManual =
                generalConfiguration.EndOfDayType == (byte)eGeneralConfigurationEndOfDayType.ManualGeneral
                || (generalConfiguration.EndOfDayType == (byte)eGeneralConfigurationEndOfDayType.DefinedByTerminal
                    && (int)CurrentSession.TerminalConfiguration.EndOfDayType == 1)
                || (generalConfiguration.EndOfDayType == (byte)eGeneralConfigurationEndOfDayType.DefinedByServiceZone
                    && CurrentSession.TerminalConfiguration.ServiceZone.EndOfDayType == 1);

            //
            // Colocar em cache os dados dos acessos aos menus disponíveis 
            //
            KeepUserGroupAccessInCache();

            //
            string strErrorDescription;
            //
            BFImportExport bfImportExport = new BFImportExport(this.CompanyDatabase, generalConfiguration, CurrentSession.ApplicationInfo, CurrentSession.CompanyCertificationCountry);
            // The access delegate reads cacheUserGroupAccess, which KeepUserGroupAccessInCache
            // fills just before this call. The cache is emptied only after the call returns. The
            // availability delegate checks options against the registration, using the company,
            // the certification country, the manual date-change flag and two general settings.
            eExportUserGroupAccessMapResult exportUserGroupAccessMapResult =
                bfImportExport.ExportUserGroupAccessMap(Resource, DestinationFilePath,
                    (optionID => 
                            CurrentSession.ApplicationInfo.Registration.IsMenuOptionAvailable(
                                false, 
                                optionID,
                                CurrentSession.Company.Number,
                                CurrentSession.CompanyCertificationCountry, 
                                applicationDateChangeIsManual, 
                                generalConfiguration.ApplyGDPR,
                                generalConfiguration.TAComercialv2SendDocuments)),
                    ((userGroupID, optionType, optionID, documentTypeID, serviceZoneID, paymentTypeID) =>
                                {
                                    // Menu and webservice options are checked by option ID and
                                    // group. App and API options also pass the option type. Only
                                    // the access object set through the out parameter is returned,
                                    // and the boolean result is ignored.
                                    switch(optionType)
                                    {
                                        case eUserGroupAccessOptionType.Menu:
                                        case eUserGroupAccessOptionType.WebserviceMethods:
                                            cPageOptionAccess pageOptionAccess;
                                            IsMenuOptionAvailable(optionID, userGroupID, out pageOptionAccess);
                                            return pageOptionAccess;
                                            
                                        case eUserGroupAccessOptionType.App:
                                        case eUserGroupAccessOptionType.API:
                                            cPageOptionAccess pageOptionAccessAPI;
                                            IsMenuOptionAvailable(optionType, optionID, userGroupID, out pageOptionAccessAPI);
                                            return pageOptionAccessAPI;

                                        // For these three types each identifier given narrows the
                                        // match, and a null identifier matches any value. With a
                                        // document type given and no service zone or payment type,
                                        // only the group, option type and document type must
                                        // match.
                                        case eUserGroupAccessOptionType.DocumentType:
                                        case eUserGroupAccessOptionType.ServiceZone:
                                        case eUserGroupAccessOptionType.PaymentType:
                                            //
                                            // Analisar apenas se tem acesso e não qual foi o tipo de acesso,
                                            // pois essas opções do tipo "Document Type" ou "Service Zone" não têm o tipo de acesso CRUD
                                            var acesses = cacheUserGroupAccess.FirstOrDefault(ug => ug.UserGroupID == userGroupID
                                                            && ug.OptionType == (byte)optionType
                                                            && (!documentTypeID.HasValue || ug.DocumentTypeID == documentTypeID)
                                                            && (!serviceZoneID.HasValue || ug.ServiceZoneID == serviceZoneID)
                                                            && (!paymentTypeID.HasValue || ug.PaymentTypeID == paymentTypeID));
                                            if (acesses != null)
                                            {
                                                return new cPageOptionAccess(acesses.CanRead, acesses.CanEdit, acesses.CanInsert, acesses.CanDelete);
                                            }
                                            break;
                                    }
                                    // Reached when no cached row matched, or for any other option
                                    // type. Full access is returned.
                                    return new cPageOptionAccess(true, true, true, true);
                        }),
                        GetAvailableWebserviceMethods(), 
                        GetAvailableAPIControllers(), out strErrorDescription);
            //
            // Remover os dados dos acessos aos menus disponíveis da cache
            //
            RemoveUserGroupAccessInCache();
            //
            switch (exportUserGroupAccessMapResult)
            {
                // The link uses the Temporary download type, matching the folder the file was
                // written to. The size shown is read from the file on disk.
                case eExportUserGroupAccessMapResult.AllOk:
                    //
                    // Apresentar o link para transferir o ficheiro que contém os acessos dos acessos aos menus dos grupos
                    //
                    string strLink;
                    //
                    imgExportedFilename.ImageUrl = String.Format("{0}download.png", CurrentSession.Style.ImagesPath);
                    strLink = String.Format("{0}?type={1}&filename={2}", CurrentSession.Path.HTTP.DownloadPage, (byte)eDownloadType.Temporary, Server.UrlEncode(DestinationFileName));
                    linkExportedFile.HRef = strLink;
                    lblExportedFileName.Text = DestinationFileName;
                    //
                    System.IO.FileInfo fileInfo = new System.IO.FileInfo(DestinationFilePath);
                    lblExportedFileSizeInfo.Text = Global.GetFormatedMemorySize(Resource, fileInfo.Length);

                    Window.Resize(330, 120);

                    break;

                // The error description is logged as a warning and shown to the user, then the
                // window closes.
                case eExportUserGroupAccessMapResult.Error:
                    LogTools.Add(eType.Warning, Resource.GetString("ErrorExportingGroupAccessMapSubject"), strErrorDescription, null);
                    //
                    MessageBox.Show(this, "ApplicationError", Resource.GetString("MessageTitleError"), Resource.GetString("ErrorExportingGroupAccessMap"),
                        strErrorDescription, MessageBox.eButtons.OK, MessageBox.eIcon.Error, true);
                    //
                    Window.Close();

                    break;
            }
        }
        #endregion
    }
}
