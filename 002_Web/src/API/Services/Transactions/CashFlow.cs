/*
 * Reads and records terminal cash-flow entries. Get projects the TerminalCashFlows table into
 * model objects and narrows them by the filter. Add validates a request, stores a new entry dated
 * with the current working date of the given terminal, and reads it back through Get, so the
 * caller receives the same shape a query returns. HasRequiredFields supplies Add's validation.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Net;
using Web.API.Model;
using Web.API.Model.Transactions;

namespace Web.API.Services.Transactions
{
    public class CashFlow
    {
        public static IQueryable<Model.Transactions.CashFlow> Get(DorneTia.DorneTiaDataContext CompanyDatabase, CashFlowFilter filter)
        {
            IQueryable<Model.Transactions.CashFlow> query = CompanyDatabase.TerminalCashFlows.Select(tcf => new Model.Transactions.CashFlow()
            {
                ID = tcf.ID,
                Date = tcf.Date,
                Description = tcf.Description,
                Value = tcf.Value,
            });
            
            // A null filter adds no conditions and is replaced by an empty one, so Filter.Apply
            // always receives an object.
            if (filter != null)
            {
                if (filter.ID.HasValue)
                    query = query.Where(tcf => tcf.ID == filter.ID);

                // Both bounds are inclusive: with From and To at the same instant, only entries
                // stamped exactly then remain.
                if (filter.From.HasValue)
                    query = query.Where(tcf => tcf.Date >= filter.From.Value);

                if (filter.To.HasValue)
                    query = query.Where(tcf => tcf.Date <= filter.To.Value);              
            }
            else
                filter = new CashFlowFilter();

            query = Filter.Apply(query, filter);

            return query;
        }

        public static ServiceResult Add(DorneTia.DorneTiaDataContext CompanyDatabase, ValleBex.Company company, CashFlowRQ cashFlowRQ, int terminalConfigurationID, int userAccountID)
        {
            ServiceResult result = new ServiceResult();

            List<string> requiredFields;

            // On failure the response lists every missing field name, for example Description and
            // Value together, and nothing is written.
            if (!HasRequiredFields(cashFlowRQ, out requiredFields))
            {
                result.ReturnCode = Model.ReturnCode.RequiredFieldsAreMissing;
                result.ResultFields = requiredFields.ToArray();
                result.StatusCode = HttpStatusCode.BadRequest;
                return result;
            }

            // Single throws unless exactly one general configuration row, and exactly one row with
            // this terminal ID, exist.
            DorneTia.GeneralConfiguration generalConfiguration = CompanyDatabase.GeneralConfigurations.Single();
            DorneTia.TerminalConfiguration terminalConfiguration = CompanyDatabase.TerminalConfigurations.Single(tc => tc.ID == terminalConfigurationID);
            DateTime currentWorkingDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, terminalConfiguration, company);


            // The entry's date comes from the computed working date, not from the request.
            DorneTia.TerminalCashFlow terminalCashFlow = new DorneTia.TerminalCashFlow()
            {
                Date = currentWorkingDateTime,
                Description = cashFlowRQ.Description,
                Value = cashFlowRQ.Value,
                TerminalConfigurationID = terminalConfigurationID,
                UserAccountID = userAccountID
            };
            CompanyDatabase.TerminalCashFlows.InsertOnSubmit(terminalCashFlow);
            CompanyDatabase.SubmitChanges();

            // The new row's ID is read only after SubmitChanges, so this lookup has to follow the
            // submit.
            Model.Transactions.CashFlow cashFlow = Get(CompanyDatabase, new CashFlowFilter() { ID = terminalCashFlow.ID }).SingleOrDefault();

            result.ReturnCode = Model.ReturnCode.Ok;
            result.DataInfo = cashFlow;
            result.StatusCode = HttpStatusCode.OK;           
            
            return result;
        }

        private static bool HasRequiredFields(CashFlowRQ cashFlow, out List<string> requiredFields)
        {
            requiredFields = new List<string>();

            if (!ExtensionsExtensionMethods.HasContent(cashFlow.Description))
                requiredFields.Add("Description");

            // Only zero counts as missing, so negative values are accepted.
            if (cashFlow.Value == 0)
                requiredFields.Add("Value");         

            return !requiredFields.Any();
        }
    }
}
