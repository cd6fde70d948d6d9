using Web.API.Docs;

namespace Web.API.Model.Transactions
{
    /// <summary>
    /// Body for recording one cash movement.
    /// </summary>
    public class CashFlowRQ
    {
        /// <summary>
        /// Required on POST.
        /// </summary>
        [RequiredForAttr(MethodFlag.Post)]
        public string Description;     // description of the selected items.

        /// <summary>
        /// Value of the movement.
        /// </summary>
        public decimal Value;

    }
}
