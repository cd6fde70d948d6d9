/*
 * Looks up service zones in the company database given to the constructor. GetServiceZoneFromCode
 * queries the ServiceZones table by code through LINQ. GetServiceZoneInfo instead calls the
 * procGetServiceZone stored procedure by ID and builds a new ServiceZone from its output
 * parameters. Both methods share only the stored data context, need no particular call order, and
 * return null when nothing is found.
 */
using System.Data.SqlClient;
using System.Linq;
using DorneTia;

namespace Web.BusinessFunctions
{
    /// <summary>
    /// Zona de serviço onde a empresa está inserida
    /// </summary>
    public class BFServiceZone
    {
        /// <summary>
        /// Data context used by both lookups; it is set once in the constructor and never replaced.
        /// </summary>
        DorneTiaDataContext CompanyDatabase;

        /// <summary>
        /// Construtor para o BFServiceZone criado com o paramametro da base de dados
        /// </summary>
        public BFServiceZone(DorneTiaDataContext Database)
        {
            // The caller's context is kept as given; this class neither creates nor disposes it,
            // so the caller owns its lifetime.
            CompanyDatabase = Database;
        }

        /// <summary>
        /// Função que inicializa uma zona de seerviço consoante o seu código
        /// </summary>
        /// <param name="ServiceZoneCode">Código da Zona de Serviço</param>
        /// <returns>Zona de serviço</returns>
        public ServiceZone GetServiceZoneFromCode(int ServiceZoneCode)
        {
            // SingleOrDefault gives null when no zone has this code and throws when more than one
            // row matches, so codes are expected to be unique; for example, asking for code 5 with
            // no such row returns null.
            return (from sz in CompanyDatabase.ServiceZones where sz.Code == ServiceZoneCode select sz).SingleOrDefault();
        }

        /// <summary>
        /// Função que devolve a informação de um sertviço de zona específico
        /// </summary>
        /// <param name="ServiceZoneID">ID da zona de serviço</param>
        /// <returns>Zona de serviço</returns>
        public ServiceZone GetServiceZoneInfo(int ServiceZoneID)
        {
            // Stays null unless the procedure reports a positive result, so a return of zero or
            // less yields null to the caller.
            ServiceZone ReturnValue = null;

            // Each local starts as null and is passed by ref, so the procedure fills it as an
            // output; the nullable types match what the procedure may leave unset.
            int? ID = null;
            string Designation = null;
            bool? IsActive = null;
            int? WarehouseID = null;
            int? RetailSaleDocumentTypeID = null;
            int? RetailReceiptDocumentTypeID = null;
            int? RetailOrderDocumentTypeID = null;
            int? POSSaleDocumentTypeID = null;
            int? POSReceiptDocumentTypeID = null;
            int? SupplierPurchaseDocumentTypeID = null;
            int? SupplierReceiptDocumentTypeID = null;
            int? SupplierOrderDocumentTypeID = null;
            int? FabricationDocumentTypeID = null;
            int? BillDocumentTypeID = null;
            int? InternalConsumptionDocumentTypeID = null;
            int? StockBreakDocumentTypeID = null;
            bool? PrintRequestCancelTicket = null;
            bool? PrintRequestTransferTicket = null;
            byte? AfterRequestPrinting = null;
            byte? RequestPrintType = null;
            byte? BillAndDocumentsPrintType = null;
            int? CanceledDocumentTypeID = null;
            int? BudgetingDocumentTypeID = null;
            byte? ArticleListType = null;
            int? CreditDocumentTypeID = null;
            int? AdditionalDocumentTypeID = null;
            int? RetailElectronicDocumentTypeID = null;
            int? POSElectronicDocumentTypeID = null;

            // Update 20201006 - acrescentados os campos "RetailElectronicDocumentTypeID" e "POSElectronicDocumentTypeID" ao get
            if (CompanyDatabase.procGetServiceZone(ServiceZoneID, ref ID, ref Designation, ref IsActive, ref WarehouseID, ref RetailSaleDocumentTypeID, ref RetailReceiptDocumentTypeID, ref RetailOrderDocumentTypeID, ref POSSaleDocumentTypeID, ref POSReceiptDocumentTypeID, ref SupplierPurchaseDocumentTypeID, ref SupplierReceiptDocumentTypeID, ref SupplierOrderDocumentTypeID, ref FabricationDocumentTypeID, ref BillDocumentTypeID, ref InternalConsumptionDocumentTypeID, ref StockBreakDocumentTypeID, ref PrintRequestCancelTicket, ref PrintRequestTransferTicket, ref AfterRequestPrinting, ref RequestPrintType, ref BillAndDocumentsPrintType, ref CanceledDocumentTypeID, ref BudgetingDocumentTypeID, ref ArticleListType, ref CreditDocumentTypeID, ref AdditionalDocumentTypeID, ref RetailElectronicDocumentTypeID, ref POSElectronicDocumentTypeID) > 0)
            {
                // The ID property takes the requested ServiceZoneID, while the procedure's ID
                // output fills Code. Fields read with .Value must have been filled by the
                // procedure, or .Value throws InvalidOperationException. Fields assigned without
                // .Value stay nullable and may be null.
                ReturnValue = new ServiceZone()
                {
                    ID = ServiceZoneID,
                    Code = ID.Value,
                    Designation = Designation,
                    WarehouseID = WarehouseID.Value,
                    IsActive = IsActive.Value,
                    RetailSaleDocumentTypeID = RetailSaleDocumentTypeID,
                    RetailReceiptDocumentTypeID = RetailReceiptDocumentTypeID.Value,
                    RetailOrderDocumentTypeID = RetailOrderDocumentTypeID,
                    POSSaleDocumentTypeID = POSSaleDocumentTypeID.Value,
                    POSReceiptDocumentTypeID = POSReceiptDocumentTypeID.Value,
                    SupplierPurchaseDocumentTypeID = SupplierPurchaseDocumentTypeID,
                    SupplierReceiptDocumentTypeID = SupplierReceiptDocumentTypeID.Value,
                    SupplierOrderDocumentTypeID = SupplierOrderDocumentTypeID,
                    FabricationDocumentTypeID = FabricationDocumentTypeID,
                    BillDocumentTypeID = BillDocumentTypeID,
                    InternalConsumptionDocumentTypeID = InternalConsumptionDocumentTypeID,
                    StockBreakDocumentTypeID = StockBreakDocumentTypeID,
                    PrintRequestCancelTicket = PrintRequestCancelTicket.Value,
                    PrintRequestTransferTicket = PrintRequestTransferTicket.Value,
                    AfterRequestPrinting = AfterRequestPrinting.Value,
                    RequestPrintType = RequestPrintType.Value,
                    BillAndDocumentsPrintType = BillAndDocumentsPrintType.Value,
                    CanceledDocumentTypeID = CanceledDocumentTypeID,
                    BudgetingDocumentTypeID = BudgetingDocumentTypeID,
                    ArticleListType = ArticleListType.Value,
                    CreditDocumentTypeID = CreditDocumentTypeID,
                    RetailElectronicDocumentTypeID = RetailElectronicDocumentTypeID,
                    POSElectronicDocumentTypeID = POSElectronicDocumentTypeID
                };
            }

            // Either the object built from the procedure's outputs or null when the procedure
            // returned zero or less.
            return ReturnValue;
        }
    }
}
