/*
 * Reads payment types and decides which ones a user group may use. GetPaymentTypeInfo builds a
 * single PaymentType from a stored procedure's output parameters rather than from the table.
 * GetAvailablePaymentTypes calls GetListPaymentTypeIDsAccess to collect the group's IDs whose read
 * permission is explicitly false. It then returns the active payment types not in that list,
 * ordered by designation. Every method works on the data context given to the constructor.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Web;
using System.Transactions;
using DorneTia;


namespace Web.BusinessFunctions
{
   public class BFPaymentType
   {
      private DorneTiaDataContext CompanyDatabase;

      //***************************Construtor**************************
      public BFPaymentType(DorneTiaDataContext Database)
      {
         CompanyDatabase = Database;
      }

      /// <summary>
      /// Returns null when the procedure reports no rows; otherwise each output value is copied
      /// onto a new PaymentType that the data context does not track.
      /// </summary>
      public PaymentType? GetPaymentTypeInfo(int paymentTypeID) 
      {
         PaymentType? paymentTypeInfo = null;

         string? Designation = null;
         bool? AfectTurnover = null;
         bool? AllowExchange = null;
         decimal? Limit = null;
         float? CommissionPercentage = null;
         bool? PrintCheque = null;
         bool? AskRemarks = null;
         bool? CashOut = null;
         int? ForceDocumentTypeID = null;
         byte? CurrentAccountTransferType = null;
         string? CurrentAccountTransactionType = null;
         bool? IsActive = null;
         string? SAFTCode = null;
         int? PMSInterfaceID = null;
         bool? RecalculateDetailsPriceWithForceDocumentTypePriceType = null;
         byte? PaymentPeripheralType = null;
         bool? AskForCreditDocument = null;
         byte? CreditDocumentUse = null;
         byte? ElectronicPaymentType = null;


         // The procedure fills the ref locals, and its integer result must be above zero for them
         // to count. For outputs read with .Value, a null left by the procedure throws
         // InvalidOperationException.
         if(CompanyDatabase.procGetPaymentType(paymentTypeID,
                                               ref Designation,
                                               ref AfectTurnover,
                                               ref AllowExchange,
                                               ref Limit,
                                               ref CommissionPercentage,
                                               ref PrintCheque,
                                               ref AskRemarks,
                                               ref CashOut,
                                               ref ForceDocumentTypeID,
                                               ref CurrentAccountTransferType,
                                               ref CurrentAccountTransactionType,
                                               ref IsActive,
                                               ref SAFTCode,
                                               ref PMSInterfaceID,
                                               ref RecalculateDetailsPriceWithForceDocumentTypePriceType,
                                               ref PaymentPeripheralType,
                                               ref AskForCreditDocument,
                                               ref CreditDocumentUse,
                                               ref ElectronicPaymentType) > 0)
         {
            // The ID comes from the argument, not from the procedure; nullable columns such as
            // ForceDocumentTypeID and PMSInterfaceID pass through as they are.
            paymentTypeInfo = new PaymentType
            {  
               ID = paymentTypeID,             
               Designation = Designation,          
               AfectTurnover = AfectTurnover.Value,
               AllowExchange = AllowExchange.Value,               
               Limit = Limit.Value,                
               CommissionPercentage = (float)CommissionPercentage.Value,       
               PrintCheque = PrintCheque.Value,              
               AskRemarks = AskRemarks.Value,             
               CashOut = CashOut.Value,              
               ForceDocumentTypeID = ForceDocumentTypeID,       
               CurrentAccountTransferType = CurrentAccountTransferType.Value,       
               CurrentAccountTransactionType = CurrentAccountTransactionType,       
               IsActive = IsActive.Value,              
               SAFTCode = SAFTCode,                   
               PMSInterfaceID = PMSInterfaceID,                    
               RecalculateDetailsPriceWithForceDocumentTypePriceType = RecalculateDetailsPriceWithForceDocumentTypePriceType.Value,
               PaymentPeripheralType = PaymentPeripheralType.Value,           
               AskForCreditDocument = AskForCreditDocument.Value,             
               CreditDocumentUse = CreditDocumentUse.Value,           
               ElectronicPaymentType = ElectronicPaymentType,        
            };
         }
         return paymentTypeInfo;
      }

      public int? GetPaymentTypeIDFromDesignation(string Designation)
      {
         return CompanyDatabase.PaymentTypes.Where(pt => pt.Designation == Designation).Select(pt => pt.ID).FirstOrDefault();
      }

      public List<int> GetListPaymentTypeIDsAccess(int? userGroupID, int? serviceZoneID, eAccessType accessType, bool? canRead, bool? canEdit, bool? canInsert, bool? canDelete)
      {
         // Support and Supervisor get an empty list, so a caller that subtracts this list removes
         // nothing for them.
         if(accessType == eAccessType.Support ||
            accessType == eAccessType.Supervisor)//não tem acesso a tudo mas não deixa nada para o outro lado
         {
            return new List<int>();
         }
         else
         {
            // Each null permission argument or a null service zone matches any value; each
            // non-null one must match exactly. The !.Value throws if a matching row has no
            // PaymentTypeID.
            return CompanyDatabase.UserGroupAccesses.Where(uga => uga.OptionType == (byte)eUserGroupAccessOptionType.PaymentType &&
                                                                              uga.UserGroupID == userGroupID &&
                                                                              (serviceZoneID == null || uga.ServiceZoneID == serviceZoneID) &&
                                                                              (canRead == null || uga.CanRead == canRead) &&
                                                                              (canEdit == null || uga.CanEdit == canEdit) &&
                                                                              (canInsert == null || uga.CanInsert == canInsert) &&
                                                                              (canDelete == null || uga.CanDelete == canDelete)).Select(uga => uga.PaymentTypeID!.Value).ToList();
         }
      }

      public IQueryable<PaymentType> GetAvailablePaymentTypes(int? userGroupID, int serviceZoneID)
      {
         // Passes canRead false, so the list holds only payment types this group is explicitly
         // denied reading in this service zone; types with no access row stay available.
         List<int> listNotAvailablePaymentTypeIDs = new BFPaymentType(CompanyDatabase).GetListPaymentTypeIDsAccess(userGroupID, serviceZoneID, eAccessType.Normal, false, null, null, null);
         // Example: if the group has CanRead false rows for payment types 3 and 7 in zone 2, every
         // active type except 3 and 7 is returned, sorted by designation. The query is not run
         // until the caller enumerates it.
         return CompanyDatabase.PaymentTypes.Where(p => p.IsActive == true && !listNotAvailablePaymentTypeIDs.Contains(p.ID)).OrderBy(p => p.Designation);
      }
   }
}
