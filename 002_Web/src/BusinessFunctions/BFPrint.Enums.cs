namespace Web.BusinessFunctions
{
    /// <summary>
    /// Função de impressão de documentos
    /// </summary>
    public partial class BFPrint
    {
        /// <summary>
        /// Informação sobre quais as alterações a realizar no report
        /// </summary>
        public enum ePrintReportChangeType
        {
            /// <summary>
            /// Tells the report-change step what to do with the target element: assign content, or
            /// hide or show a section or text box.
            /// </summary>
            AssignContent, HideSection, ShowSection, HideTextBox, ShowTextBox
        }

        /// <summary>
        /// Serão consideradas estas fórmulas para quando é realizada a impressão através do lector de OCR, apenas para preenchimento dos campos necessários
        /// </summary>
        private sealed partial class ReportFormulas
        {
            /// <summary>
            /// Construtor
            /// </summary>
            public ReportFormulas()
            {
            }
        }

        /// <summary>
        /// Lista de tipos de conteúdo que se podem ter para as informações sobre taxas e impostos
        /// </summary>
        private enum eDetailTaxContent
        {
            /// <summary>
            /// Stored numerically, so the values 0 and 1 must keep their meaning.
            /// </summary>
            IdentificationLetters = 0,
            DetailedInformation = 1
        }

        /// <summary>
        /// Lista de tipos de conteúdo que que se podem ter para as informações legais dos impostos
        /// </summary>
        private enum eTaxFeesLegalInformationType
        {
            /// <summary>
            /// Picks which legal text is printed for a tax: the tax fee text (0) or the exemption
            /// reason (1).
            /// </summary>
            TaxFeeText = 0,
            TaxExemptReason = 1
        }
    }
}
