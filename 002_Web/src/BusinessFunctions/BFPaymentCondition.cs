/*
 * Looks up a payment condition by its code through the shared data context, giving null when no
 * row has that code.
 */
using System.Linq;
using System.Web;
using System.Transactions;
using DorneTia;


namespace Web.BusinessFunctions
{
   public class BFPaymentCondition
   {
      private DorneTiaDataContext CompanyDatabase;

      public BFPaymentCondition(DorneTiaDataContext Database)
      {
         CompanyDatabase = Database;
      }

      /// <summary>
      /// Any and First run as two separate queries; with duplicate codes the row returned follows
      /// database order, since no ordering is applied.
      /// </summary>
      public PaymentCondition? GetPaymentConditionFromCode(string PaymentConditionCode)
      {
         IQueryable<PaymentCondition>? paymentConditions = CompanyDatabase.PaymentConditions.Where(pc => pc.PaymentConditionCode == PaymentConditionCode);

         if (paymentConditions.Any())
         {
            return paymentConditions.First();
         }
         else
         {
            return null;
         }
      }
   }
}
