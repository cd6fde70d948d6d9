/*
 * Assigns a number to the document header, warns when a generated number is already in use, and
 * refreshes the page display. SetDocumentNumber numbers only a header that has a document type and
 * no stored details: it picks temporary or peek-final processing and copies the returned number
 * and its number and serial parts onto the header. ShowDocument clears the session detail rows,
 * redraws the header, details and values, then reapplies field access and redraws the menu.
 */
using System.Linq;

using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using DorneTia;
using Web.BusinessFunctions;
using DevExpress.Web;


namespace Web.MTransactions
{
    public partial class DocumentIssue : WebUIBasePage
    {
        //*** DOCUMENT HEADER

        private void SetDocumentNumber()
        {
            // A zero document type ID means no type is chosen, so the number is set to an empty
            // string instead.
            if (DocumentHeader.DocumentTypeID != 0)
            {
                // The number is only recomputed while the document has no details; once details
                // exist, the current number is kept.
                if (!new BFDocument(CompanyDatabase, generalConfiguration).DocumentHasDetails(DocumentHeader.ID))
                {
                    eDocumentNumberingProcessingType DocumentNumberingProcessingType = eDocumentNumberingProcessingType.Temporary;
                    bool UseTemporaryNumbering = true;

                    // Customer documents always use temporary numbering; other entity types take the
                    // setting stored on their document type.
                    if (DocumentHeader.EntityType != (byte)eEntityType.Customer)
                    {
                        // First() throws if no document type row matches the header's type ID.
                        UseTemporaryNumbering = (from dt in CompanyDatabase.DocumentTypes where dt.ID == DocumentHeader.DocumentTypeID select dt.UseTemporaryNumbering).First();
                    }

                    // When the document type turns temporary numbering off, PeekFinal processing
                    // is requested instead of Temporary.
                    if (!UseTemporaryNumbering) { DocumentNumberingProcessingType = eDocumentNumberingProcessingType.PeekFinal; }

                    long DocumentNumberPartNumber;
                    string DocumentNumberPartSerial;
                    int LastNumberDocumentsDateYear;

                    // The returned string becomes the document number, and the number and serial
                    // parts come back through out parameters.
                    DocumentHeader.DocumentNumber = new BFDocument(CompanyDatabaseExtraReference, null).GetNextDocumentNumber(
                        DocumentHeader.DocumentSerial, DocumentHeader.DocumentType, 
                        CurrentSession.CompanyCertificationCountry, DocumentHeader.DocumentDate.Year, 
                        DocumentForeign.SourceWarehouse, DocumentHeader.TerminalConfiguration, 
                        DocumentNumberingProcessingType, eDocumentSerialFormatType.Database, 
                        out DocumentNumberPartNumber, out DocumentNumberPartSerial, out LastNumberDocumentsDateYear);

                    DocumentHeader.DocumentNumberPartNumber = DocumentNumberPartNumber;
                    DocumentHeader.DocumentNumberPartSerial = DocumentNumberPartSerial;
                }
            }
            else
            {
                DocumentHeader.DocumentNumber = "";
            }
        }

        private void ShowWarningAboutNumberBeingUsed()
        {
            // The message is formatted with the document type code, the generated number and the
            // document date.
            MessageBox.Show(
                this, 
                "DocumentIssueGeneratedDocumentNumberBeingUsed", 
                "", 
                Resource.GetFormatedString("DocumentIssueGeneratedDocumentNumberBeingUsed", DocumentHeader.DocumentType.Code, DocumentHeader.DocumentNumber, DocumentHeader.DocumentDate), 
                "", 
                MessageBox.eButtons.OK, 
                MessageBox.eIcon.Error, 
                true);
        }

        //*** DOCUMENT SHOW

        private void ShowDocument()
        {
            // Session detail rows are cleared first so that the detail display is rebuilt from the
            // current document.
            RemoveDetailTableRowsSession();

            ShowDocumentHeader();
            ShowDocumentDetails();
            ShowDocumentValues();

            // Access rules and the menu are applied last, after every section has been filled.
            ApplyAccessToFormFieldsAndRedrawMenu();
        }

        private void GotoLastPage()
        {
            // Sets the page number 9999 above the page count, so 3 pages gives 10002, which is
            // past every existing page.
            ExtraInformation.PageNumber = ExtraInformation.PageCount + 9999;
        }

        private void ApplyAccessToFormFieldsAndRedrawMenu()
        {
            ApplyAccessToFormFieldsForCurrentDocument();
            DrawMenu();
        }
    }
}
