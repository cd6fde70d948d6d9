using System;
using System.Collections.Generic;
using Web.API.Docs;

namespace Web.API.Model.Transactions
{
    public class CashFlowRS
    {
        /// <summary>
        /// Entries and exits of cash.
        /// </summary>
        public IEnumerable<CashFlow> CashFlow;		// List of cash flow (entries and exists)        
        /// <summary>
        /// Echoes the filter applied.
        /// </summary>
        public CashFlowFilter Filter;				// Filter applied
    }
    public class CashFlow
    {
        /// <summary>
        /// Hidden from the documented model.
        /// </summary>
        [VisibilityAttr(eVisibility.Hidden)]
        public int ID;         // ID of the cash flow

        public DateTime Date;           // The date of the cash flow operation.

        public string Description;     // description of the selected items.

        public decimal Value;
    }
}
