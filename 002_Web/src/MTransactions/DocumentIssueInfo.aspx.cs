/*
 * Code-behind for an ASP.NET Web Forms page that shows an issued document's details across tabbed
 * views: dates and state, totals and payments, taxes, entity data, electronic payments, related
 * documents, transport, tax-authority and CV information, remarks and custom content. Page setup
 * happens in OnInit in a fixed order. It wires the action buttons to one shared command handler
 * and builds the currency and business-function helpers. It then loads the document, tax
 * definitions and custom content, works out the issue type if none was given, and checks menu
 * access with that type. The private fields carry the loaded document records and display flags
 * between these steps within a single request.
 */
using System;
using System.Text;
using System.Data.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Transactions;


namespace Web.MTransactions {
    public partial class DocumentIssueInfo : WebUIBasePage {

        #region Constants

        //WebUI Session
        private const string SESSION_NAME_DOCUMENT_INFO_TAX_DEFINITIONS = "DocumentInfoTaxDefinitions";
        /// <summary>
        /// Like the constant above, these are fixed session-state key names, each a distinct
        /// string. Changing the text of one means data stored under the old text is no longer found
        /// under the new key.
        /// </summary>
        private const string SESSION_NAME_DOCUMENT_INFO_CUSTOM_CONTENT = "DocumentInfoCustomContent";
        private const string SESSION_NAME_DOCUMENT_INFO_RELATED_DOCUMENTS_AND_DETAILS = "DocumentInfoRelatedDocumentsAndDetails";
        private const string SESSION_NAME_DOCUMENT_INFO_RELATED_DOCUMENTS_FROM_EXTERNAL_DETAIL = "DocumentInfoRelatedDocumentsFromExternalDetail";
        #endregion Constants

        #region Variables

        /// <summary>
        /// A new page object is created for every request, so these fields start empty on each
        /// postback. They hold values only after OnInit's load calls or other code assigns them.
        /// </summary>
        private DorneTia.DocumentHeader DocumentHeader;
        private DorneTia.DocumentHeaderTAInformation DocumentHeaderTAInformation;
        private DorneTia.DocumentHeaderTAQueue DocumentHeaderTAQueue;
        private DorneTia.DocumentHeaderElectronicInformation DocumentHeaderElectronicInformation;
        private DorneTia.ElectronicDocumentsQueue ElectronicDocumentsQueue;
        private DorneTia.DocumentHeaderCVQueue DocumentHeaderCVQueue;
        private DorneTia.DocumentHeaderCVInformation DocumentHeaderCVInformation;
        private DorneTia.DocumentHeaderElectronicPaymentQueue DocumentHeaderElectronicPaymentQueue;
        private cDocumentForeign DocumentForeign;
        /// <summary>
        /// The header and related records are kept as separate fields, so one request can read each
        /// of them without fetching it again.
        /// </summary>
        private DorneTia.Settlement Settlement;
        /// <summary>
        /// Assigned in OnInit from the company's configured local currency ID, before the document
        /// is loaded.
        /// </summary>
        private DorneTia.Currency localCurrency;
       
        /// <summary>
        /// Read by the menu-access check at the end of OnInit. If it is still NotDefined there and
        /// the loaded header has a positive ID, it is derived from the document type's transaction
        /// and entity types.
        /// </summary>
        private eDocumentIssueType DocumentIssueType;           //Define as opções de configuração visiveis e editaveis à Peltetor4Controls_DocumentIssue_DocumentIssueInfo
        /// <summary>
        /// As plain bool fields, these three flags are false until code sets them, so transport and
        /// tax-authority data count as neither visible nor editable by default.
        /// </summary>
        private bool TransportTabIsVisible;                     //Indica se os dados de transporte são para consultar.
        private bool TransportInformationIsEditable;            //Indica se os dados de transporte são para editar.
        private bool TAInformationIsVisible;                    //Indica se é para mostrar a informação da AT.

        /// <summary>
        /// Both helpers are built in OnInit before LoadDocument is called. They are created again
        /// on every request.
        /// </summary>
        private Web.BusinessFunctions.BFDocument bfDoc;
        private Web.BusinessFunctions.BFImportExport bfImportExport;
        private CustomContentTools.cCustomContents CustomContents;  //Conteúdos variáveis do documento
        /// <summary>
        /// Declared with no initializer, so it stays null until code assigns it.
        /// </summary>
        private cExtraInformation ExtraInformation;

        /// <summary>
        /// False by default.
        /// </summary>
        private bool showElectronicPayments;

        #endregion Variables

        #region Controls

        /// <summary>
        /// Protected fields whose names match server control IDs in the page markup. ASP.NET
        /// assigns them from the markup before OnInit runs, so renaming one without changing its
        /// markup ID leaves the field null.
        /// </summary>
        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected UpdateProgress UpdateProgress1;
        protected UpdatePanel UpdatePanel1;
        /// <summary>
        /// A tab strip paired with the MultiView below it. Each View below holds the content of one
        /// tab.
        /// </summary>
        protected Web.WebUserControls.wucTabView wucTabView1;
        protected MultiView MultiView1;
        protected View View1;
        protected Label lblDocumentDate;
        protected Label lblDocumentDateValue;
        protected HtmlTableRow TRTaxPointDate;
        protected Label lblTaxPointDate;
        protected Label lblTaxPointDateValue;
        protected HtmlTableRow TRDueDate;
        protected Label lblDueDate;
        protected Label lblDueDateValue;
        protected HtmlTableRow TRExpectedPaymentDate;
        protected Label lblExpectedPaymentDate;
        protected TextBox txtExpectedPaymentDate;
        /// <summary>
        /// The calendar control and the compare validator sit next to the editable
        /// expected-payment-date text box. The other date rows in this view show their value in a
        /// label only.
        /// </summary>
        protected Web.WebUserControls.wucCalendar wucCalendarExpectedPaymentDate;
        protected CompareValidator cvExpectedPaymentDate;
        protected HtmlTableRow TRValueDate;
        protected Label lblValueDate;
        protected Label lblValueDateValue;
        protected Label lblChangeDate;
        protected Label lblChangeDateValue;
        protected Label lblUserAccount;
        protected Label lblUserAccountValue;
        protected Label lblTerminal;
        protected Label lblTerminalValue;
        protected Label lblShippingType;
        protected Label lblShippingTypeValue;
        protected DropDownList ddlShippingType;
        protected HtmlTableRow TRIsOrderLiquidated;
        protected Label lblIsOrderLiquidated;
        protected CheckBox cbIsOrderLiquidated;
        protected HtmlTableRow TRSettlement;
        protected Label lblSettlement;
        protected Label lblSettlementValue;
        protected HtmlTableRow TRManualDocumentIdentification;
        protected Label lblManualDocumentIdentification;
        protected Label lblManualDocumentIdentificationInfo;
        protected Label lblIsImportedInAnotherDocument;
        protected CheckBox cbIsImportedInAnotherDocument;
        protected HtmlTableRow TRCancelReason;
        protected Label lblCancelReason;
        protected Label lblCancelReasonInfo;
        protected HtmlTableRow TRState;
        protected Label lblState;
        protected DropDownList ddlState;
        protected Label lblStateInfo;
        protected HtmlTableRow TRTaxAuthorityInformation;
        protected Label lblTaxAuthorityInformation;
        protected Label lblTaxAuthorityInformationValue;
        protected View View2;
        protected Label lblCurrency;
        protected Label lblCurrencyValue;
        protected Label lblTotalWithoutTaxesBeforeDiscounts;
        protected Label lblTotalWithoutTaxesBeforeDiscountsValue;
        protected Label lblTotalDiscountsWithoutTaxes;
        protected Label lblTotalDiscountsWithoutTaxesValue;
        protected HtmlTableRow TRDocumentDiscountValue;
        protected Label lblTotalDocumentDiscountValueWithoutTaxes;
        protected Label lblTotalDocumentDiscountValueWithoutTaxesValue;
        protected HtmlTableRow TRRetemptionAtSource;
        protected Label lblTotalRetemptionAtSourceWithoutTaxes;
        protected Label lblTotalRetemptionAtSourceWithoutTaxesValue;
        protected Label lblTotalWithoutTaxesAfterDiscounts;
        protected Label lblTotalWithoutTaxesAfterDiscountsValue;
        protected HtmlTableRow TRHandlingShipping;
        protected Label lblTotalHandlingShippingWithoutTaxes;
        protected Label lblTotalHandlingShippingWithoutTaxesValue;
        protected Label lblTotalTaxesApplied;
        protected Label lblTotalTaxesAppliedValue;
        protected Label lblTotalTaxesExempted;
        protected Label lblTotalTaxesExemptedValue;
        protected Label lblTotalTaxesReverted;
        protected Label lblTotalTaxesRevertedValue;
        protected Label lblTotal;
        protected Label lblTotalValue;
        protected Label lblTotalLiquidated;
        protected Label lblTotalLiquidatedValue;
        protected Label lblTotalInLocalCurrency;
        protected Label lblTotalInLocalCurrencyValue;
        protected HtmlTableRow TRPOSTip;
        protected Label lblPOSTip;
        protected Label lblPOSTipValue;
        /// <summary>
        /// Six fixed payment-type rows. Each row has its own HtmlTableRow, so it can be shown or
        /// hidden as a whole.
        /// </summary>
        protected HtmlTableRow TRPaymentType1;
        protected Label lblPaymentType1;
        protected Label lblPaymentType1Value;
        protected HtmlTableRow TRPaymentType2;
        protected Label lblPaymentType2;
        protected Label lblPaymentType2Value;
        protected HtmlTableRow TRPaymentType3;
        protected Label lblPaymentType3;
        protected Label lblPaymentType3Value;
        protected HtmlTableRow TRPaymentType4;
        protected Label lblPaymentType4;
        protected Label lblPaymentType4Value;
        protected HtmlTableRow TRPaymentType5;
        protected Label lblPaymentType5;
        protected Label lblPaymentType5Value;
        protected HtmlTableRow TRPaymentType6;
        protected Label lblPaymentType6;
        protected Label lblPaymentType6Value;
        protected HtmlTableRow TRPaymentExchange;
        protected Label lblPaymentExchange;
        protected Label lblPaymentExchangeValue;
        protected View View3;
        /// <summary>
        /// A nested update panel with its own tab strip and MultiView. It groups the tax views
        /// (values, informative taxes, exemptions and reversions, retention at source) under the
        /// outer tax view.
        /// </summary>
        protected UpdatePanel UpdatePanel2;
        protected Web.WebUserControls.wucTabView wucTVTaxes;
        protected MultiView MultiView2;
        protected View View7;
        protected Label lblTaxesValuesType;
        protected DropDownList ddlTaxesValuesType;
        protected Label lblTaxesValuesTotal;
        protected Label lblTaxesValuesTotalValue;
        protected Label lblTaxesValuesDetails;
        protected Label Label6;
        protected Label Label5;
        protected Label Label8;
        protected Panel panelTaxesValues;
        /// <summary>
        /// A server-side HtmlTable, so its rows can be added from code instead of being fixed in
        /// markup. The same applies to the other HtmlTable fields on this page.
        /// </summary>
        protected HtmlTable TABLETaxesValues;
        protected View View15;
        protected Label lblInformativeTaxFeeDesignationHeader;
        protected Label lblInformativeTaxFeeRateDesignationHeader;
        protected Label lblInformativeTaxFeeRateUnitDesignationHeader;
        protected Label lblInformativeTaxFeeRateValueHeader;
        protected Label lblInformativeTaxFeeRateQuantityHeader;
        protected Label lblInformativeTaxFeeRateTotalHeader;
        protected Panel panelInformativeTaxes;
        protected HtmlTable TABLEInformativeTaxes;
        protected View View8;
        protected Label lblTaxFeeExemption;
        protected Label lblTax;
        protected Panel panel1;
        protected HtmlTable TABLETaxFeeExemption;
        protected Label lblTaxFeeReversion;
        protected Label Label7;
        protected Panel panel2;
        protected HtmlTable TABLETaxReversion;
        protected View View9;
        protected Label lblRetemptionAtSourceTaxType;
        protected Label lblRetemptionAtSourceTaxTypeInfo;
        protected Label lblRetemptionAtSourcePercentage;
        protected Label lblRetemptionAtSourcePercentageInfo;
        protected Label lblRetemptionAtSourceTaxDescription;
        protected Label lblRetemptionAtSourceTaxDescriptionInfo;
        protected View View4;
        protected Label lblEntityNumber;
        protected Label lblEntityNumberValue;
        protected Label lblEntityTaxPayerID;
        protected TextBox txtEntityTaxPayerID;
        /// <summary>
        /// Custom validators sit next to the tax payer ID, country and area code text boxes. The
        /// image button beside the tax payer ID is separate from the validator.
        /// </summary>
        protected CustomValidator cvTaxPayerID;
        protected ImageButton ibCheckTaxPayerID;
        protected Label lblEntityName;
        protected TextBox txtEntityName;
        protected Label lblEntityAddress;
        protected TextBox txtEntityAddress;
        protected Label lblEntityZipCode;
        protected TextBox txtEntityZipCode;
        protected Label lblEntityLocation;
        protected TextBox txtEntityLocation;
        protected Label lblEntityCountry;
        protected TextBox txtEntityCountryCode;
        protected Web.WebUserControls.wucHelpList wucHLEntityCountry;
        protected CustomValidator cvEntityCountryCode;
        protected Label lblEntityCountryDesignation;
        protected Label lblEntityPhone;
        protected TextBox txtEntityPhone;
        protected Label lblEntityMobilePhone;
        protected TextBox txtEntityMobilePhone;
        protected Label lblEntityAreaCode;
        protected TextBox txtEntityAreaCode;
        protected Web.WebUserControls.wucHelpList wucHLEntityAreaCode;
        protected CustomValidator cvEntityAreaCode;
        protected Label lblEntityAreaDesignation;
        protected HtmlTableRow TREntityElectronicDocumentStatus;
        protected Label lblEntityElectronicDocumentStatus;
        protected Label lblEntityElectronicDocumentStatusInfo;
        protected Web.WebUserControls.wucButton wucButtonEntityRefreshElectronicDocumentStatusInfo;
        protected Web.WebUserControls.wucButton wucButtonEntityViewFile;
        protected Web.WebUserControls.wucButton wucButtonEntityViewCurrentAccount;
        protected Web.WebUserControls.wucButton wucButtonEntityViewSendDocumentByEmail;
        protected View View17;
        protected HtmlTable TABLEElecronicPaymentReferences;
        protected Label Label14;
        protected Label Label15;
        protected Label Label9;
        protected Label Label11;
        protected Label Label12;
        protected Label Label13;
        protected Label Label10;
        protected HtmlTable TABLEElecronicPaymentMBWay;
        protected Label Label16;
        protected Label Label17;
        protected Label Label18;
        protected Label Label20;
        protected Label Label22;
        protected HtmlGenericControl DIVElecronicPaymentNoInfo;
        protected Label lblElecronicPaymentNoInfo;
        protected Web.WebUserControls.wucButton wucButtonElectronicPaymentNewReference;
        protected View View5;
        protected Label lblCount;
        protected Label lblSerialNumber;
        protected Label Label1;
        protected Label Label2;
        protected Label Label3;
        protected Label Label4;
        protected Panel panelRelatedInternalDocuments;
        protected HtmlTable TABLERelatedInternalDocuments;
        protected HtmlTable TABLERelatedExternalDocuments;
        protected Label lblRelatedExternalDocuments;
        protected Panel panelRelatedExternalDocuments;
        protected View View10;
        /// <summary>
        /// The transport view has its own update panel and tab strip. It splits load data, unload
        /// data, tax-authority information and CV information into separate inner views.
        /// </summary>
        protected UpdatePanel UpdatePanel3;
        protected Web.WebUserControls.wucTabView wucTVTransport;
        protected MultiView MultiView3;
        protected View View11;
        protected Label lblLoadDateTime;
        protected TextBox txtLoadDate;
        protected CompareValidator cvLoadDateTime;
        protected TextBox txtLoadTime;
        protected RegularExpressionValidator revLoadTime;
        protected Web.WebUserControls.wucCalendar wucCalendarLoadDateTime;
        protected Label lblLoadVehicleLicensePlate;
        protected DropDownList ddlLoadVehicleLicensePlate;
        protected TextBox txtLoadVehicleLicensePlate;
        protected Label lblLoadAddress;
        protected TextBox txtLoadAddress;
        protected Label lblLoadZipCode;
        protected TextBox txtLoadZipCode;
        protected CustomValidator cvLoadZipCode;
        protected Label lblLoadLocation;
        protected TextBox txtLoadLocation;
        protected Label lblLoadCountry;
        protected TextBox txtLoadCountryCode;
        protected Web.WebUserControls.wucHelpList wucHLLoadCountryCode;
        protected CustomValidator cvLoadCountryCode;
        protected Label lblLoadCountryDesignation;
        protected View View12;
        protected Label lblUnloadDateTime;
        protected TextBox txtUnloadDate;
        protected CompareValidator cvUnloadDate;
        protected TextBox txtUnloadTime;
        protected RegularExpressionValidator revUnloadTime;
        protected Web.WebUserControls.wucCalendar wucCalendarUnloadDateTime;
        protected HtmlTableRow TRUnloadGetEntityAddress;
        protected Label lblUnloadEntityAddress;
        protected DropDownList ddlUnloadEntityAddress;
        protected Label lblUnloadAddress;
        protected TextBox txtUnloadAddress;
        protected Label lblUnloadZipCode;
        protected TextBox txtUnloadZipCode;
        protected CustomValidator cvUnloadZipCode;
        protected Label lblUnloadLocation;
        protected TextBox txtUnloadLocation;
        protected Label lblUnloadCountry;
        protected TextBox txtUnloadCountryCode;
        protected Web.WebUserControls.wucHelpList wucHLUnloadCountryCode;
        protected CustomValidator cvUnloadCountryCode;
        protected Label lblUnloadCountryDesignation;
        protected View View13;
        protected Label lblTAInformationTADocCodeID;
        protected TextBox txtTAInformationTADocCodeID;
        protected Label lblTAInformationTADocCodeIDInfo;
        protected Label lblTAInformationTADocCodeReturnCode;
        protected Label lblTAInformationTADocCodeReturnCodeInfo;
        protected Label lblTAInformationTADocCodeLastTryDateTime;
        protected Label lblTAInformationTADocCodeLastTryDateTimeInfo;
        protected Label lblTAInformationTADocCodeNumberOfRetries;
        protected Label lblTAInformationTADocCodeNumberOfRetriesInfo;
        protected Web.WebUserControls.wucButton wucButtonTAInformationCommunicateDocument;
        protected View View16;
        protected HtmlTableRow TRCVIssueReason;
        protected Label lblCVIssueReason;
        protected Label lblCVIssueReasonInfo;
        protected Label lblCVState;
        protected Label lblCVStateInfo;
        protected Label lblCVCommunicationDate;
        protected Label lblCVCommunicationDateInfo;
        protected Label lblCVNumberOfRetries;
        protected Label lblCVNumberOfRetriesInfo;
        protected HtmlTableRow TRResultStatus;
        protected Label lblCVResultStatus;
        protected Label lblCVResultStatusInfo;
        protected LinkButton lbCVResultStatusInfo;
        /// <summary>
        /// A hidden field travels with the form on postback, so a value stored here is posted back
        /// along with the link button next to it.
        /// </summary>
        protected HiddenField hfCVResultStatusEventLogID;
        protected Label lblCVLED;
        protected Label lblCVLEDInfo;
        protected HtmlTableRow TRCVIUD;
        protected Label lblCVIUD;
        protected HyperLink hlCVIUD;
        protected Label lblCVIssueMode;
        protected Label lblCVIssueModeInfo;
        protected HtmlTableRow TRCVReasonTypeInfo;
        protected Label lblCVReasonType;
        protected Label lblCVReasonTypeInfo;
        protected HtmlTableRow TRCVReasonTypeCode;
        protected Label lblReasonTypeCode;
        protected DropDownList ddlReasonTypeCode;
        protected HtmlTableRow TRReasonTypeDescription;
        protected Label lblReasonTypeDescription;
        protected TextBox txtReasonTypeDescription;
        protected RequiredFieldValidator rfvReasonTypeDescription;
        protected HtmlTable TABLECVButtons;
        protected Web.WebUserControls.wucButton wucButtonCVUpdate;
        protected View View6;
        protected HtmlTableRow TRRemarksEdit;
        protected TextBox txtRemarks;
        protected HtmlTableRow TRRemarksView;
        protected Panel panelRemarks;
        protected View View14;
        protected HtmlTable TABLECustomContent;
        /// <summary>
        /// Of these three buttons, only Confirm gets a click handler in OnInit. Cancel and Close
        /// are not subscribed there.
        /// </summary>
        protected Web.WebUserControls.wucButton wucButtonConfirm;
        protected Web.WebUserControls.wucButton wucButtonCancel;
        protected Web.WebUserControls.wucButton wucButtonClose;
        protected Web.WebUserControls.wucMessagePanel wucMessagePanel1;
        protected LinkButton lbConfirmToCommunicateDocument;
        protected LinkButton lbConfirmToUpdateTransportDocumentIdentification;
        protected LinkButton lbRefreshTransportDocumentIdentification;
        protected LinkButton lbSendDocumentByEmail;

        #endregion Controls

        #region Events Processing

        /// <summary>
        /// The order matters here. Handlers and the progress box are registered first, then
        /// base.OnInit runs. After that come the styles and helpers, then the three loads, then
        /// issue-type resolution, and the access check comes last because it needs the resolved
        /// issue type.
        /// </summary>
        protected override void OnInit(EventArgs e) {

            //Controlos
            wucButtonConfirm.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);
            // Every one of these eight buttons feeds the same wucButton_OnCommand handler. The
            // subscriptions are redone on every request because the page object is new each time.
            // Event delegates are not kept between postbacks, so skipping this wiring on a
            // postback would leave the clicks unhandled.
            wucButtonEntityViewFile.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);
            wucButtonEntityViewCurrentAccount.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);
            wucButtonEntityViewSendDocumentByEmail.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);
            wucButtonEntityRefreshElectronicDocumentStatusInfo.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);
            wucButtonElectronicPaymentNewReference.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);
            wucButtonTAInformationCommunicateDocument.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);
            wucButtonCVUpdate.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);

            //Box de progresso
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");

            // Called after the button handlers and the progress-box script are registered, so they
            // are in place before base initialization runs. The members used below from the base
            // page come after this call.
            base.OnInit(e);
            // Two style sheets are taken from the current session's style settings, one for the
            // issue view and one for file lists.
            AddCSS(CurrentSession.Style.DocumentIssue);
            AddCSS(CurrentSession.Style.FileList);

            //Obter informação da moeda nacional
            localCurrency = new Web.BusinessFunctions.BFCurrency(this.CompanyDatabase).GetCurrencyInfo(this.generalConfiguration.LocalCurrencyID);
            //Obter funções de documentos
            bfDoc = new Web.BusinessFunctions.BFDocument(this.CompanyDatabase, this.generalConfiguration);
            // Unlike the document helper, the import/export helper takes the session's application
            // info and company certification country instead of the general configuration.
            bfImportExport = new Web.BusinessFunctions.BFImportExport(this.CompanyDatabase, this.CurrentSession.ApplicationInfo, this.CurrentSession.CompanyCertificationCountry);

            // Document, tax definitions, then custom content. The check that follows reads
            // DocumentHeader, so it runs only after these loads.
            LoadDocument();
            LoadTaxesDefinition();
            LoadCustomContent();

            //Se o tipo de documento não foi passado por parametro
            if (this.DocumentIssueType == eDocumentIssueType.NotDefined && this.DocumentHeader.ID > 0) {
                // Reached only when both tests pass. If the issue type is already set, the &&
                // short-circuits and DocumentHeader is not read at all. If the header's ID is 0 or
                // negative, the issue type stays NotDefined. Otherwise both numeric codes on the
                // document type are cast to their enums and passed in.
                this.DocumentIssueType = DocumentIssue.GetDocumentIssueType((eTransactionType)this.DocumentHeader.DocumentType.TransactionType, (eEntityType)this.DocumentHeader.DocumentType.EntityType);
            }

            // The menu option ID is taken from the resolved issue type, with an empty string as
            // the second argument. PageOptionAccess is filled through the out parameter. If the
            // option is not available, the window is closed.
            if (!IsMenuOptionAvailable(DocumentIssue.GetMenuOptionIDForDocumentIssueType(this.DocumentIssueType, ""), out this.PageOptionAccess)) {
                Window.Close();
                // Exits OnInit immediately after the window-close call.
                return;
            }
        }
        #endregion Events Processing 
    }
}
