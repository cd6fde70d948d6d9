/*
 * Bundles the settings for generating and printing a report: printer target, report type, company,
 * template, copy count, threading and signing flags, session context and the document being
 * printed. It has no methods; every field is public, and fields without an initializer start at
 * their type's default (null, zero or false).
 */
namespace Web.BusinessFunctions {
    using static Web.CertificationTools;
    using DevExpress.Web;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Data.Linq;
    using static Web.WebUIBaseDefinitions;
    
    
    public partial class BFPrint {
        
        // 
        // OBJETIVO: Procesa la información
        // 
        // OPCIONES: PrinterAddress         Dirección IP en el caso de impresora de red
        //           PrinterName            Nombre de la impresora
        //           TerminalConfiguration  Identificador de la terminal persistencia
        // 
        public class cGenerateAndPrintReportOptions {
            
            public WebUIBasePage Page;
            
            public LogTools LogTools;
            
            /// <summary>
            /// Starts as an empty string rather than null, as does PrinterAddress.
            /// </summary>
            public string PrinterName = "";
            
            public string PrinterAddress = "";
            
            /// <summary>
            /// Retail documents are the report type unless a caller assigns another.
            /// </summary>
            public Web.ReportTools.eReportType ReportType = Web.ReportTools.eReportType.RetailDocuments;
            
            public ValleBex.Company Company;
            
            public CertificationTools.eCertificationCountry CompanyCertificationCountry;
            
            /// <summary>
            /// Each options instance creates its own driver object, so two instances never share
            /// one through this default; the same holds for Template.
            /// </summary>
            public DorneTia.PrinterDriver PrinterDriver = new DorneTia.PrinterDriver();
            
            public BFPrint.cReportTemplate Template = new BFPrint.cReportTemplate();
            
            /// <summary>
            /// No initializer, so the zoom is 0 until set.
            /// </summary>
            public short PreviewZoom;
            
            /// <summary>
            /// One copy unless raised.
            /// </summary>
            public int TotalCopies = 1;
            
            /// <summary>
            /// Both this flag and CanSignDocuments start true, so a caller must clear them
            /// explicitly to turn them off.
            /// </summary>
            public bool CanUseDifferentThread = true;
            
            public bool CanSignDocuments = true;
            
            public DorneTia.TerminalConfiguration TerminalConfiguration;
            
            public DorneTia.ServiceZone ServiceZone;
            
            public DorneTia.UserAccount UserAccount;
            
            public DorneTia.PreparationCenter PreparationCenter;
            
            public WebUIBaseDefinitions.cCurrentSession.cPath Path;
            
            public ResourceTools.cResource Resource;
            
            public DorneTia.DocumentHeader SourceDocumentHeader;
            
            public DorneTia.DocumentHeader DocumentHeader;
            
            /// <summary>
            /// These document-level fields are separate from TerminalConfiguration, ServiceZone and
            /// UserAccount, so the document's own values can differ from them.
            /// </summary>
            public DorneTia.TerminalConfiguration DocumentTerminalConfiguration;
            
            public DorneTia.ServiceZone DocumentServiceZone;
            
            public DorneTia.UserAccount DocumentUserAccount;
            
            public bool Archive = false;
            
            public eDocumentPrintOptions DocumentPrintOptions;
            
            public BFPrint.cEmailToSendPrintDocument EmailToSendPrintDocument;
            
            public Web.WebUserControls.wucMessagePanel wucMessagePanel1;
            
            public BFPrint.cPrintReportChanges PrintReportChanges;
            
            public int UniqueID;
            
            public ePeripheralConnectionType PrinterConnectionType;
            
            public ePeripheralProcessedBy PrinterProcessedBy;
            
            public bool IsGift = false;
            
            public bool IsLetter = false;
            
            /// <summary>
            /// Nullable, so null is a third state distinct from false, here and in
            /// PrintLogo_Retail.
            /// </summary>
            public System.Nullable<bool> PrintLogo_POS;
            
            public System.Nullable<bool> PrintLogo_Retail;
            
            public BFPrint.cDetailsContent DetailsContent;
            
            public DorneTia.FireReason FireReason;
        }
    }
}
