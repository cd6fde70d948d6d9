using System.Collections.Generic;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The API's transaction controllers (bill, cash flow, payment, requests, tables, transfer):
    /// each action refuses a request with no token or a wrong one, and a session that the
    /// company's database does not hold, before it reads its body (see ApiAccountTests).
    /// </summary>
    public class ApiTransactionsTests
    {
        [Fact]
        public void EveryTransactionControllerRefusesAMissingOrWrongTokenAndAnUnknownSession()
        {
            List<string> actions = ApiAccountTests.Actions("Transactions");
            Assert.Equal(9, actions.Count);
            ApiAccountTests.AssertRefusals(actions);
        }
    }
}
