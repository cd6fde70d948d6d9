using System.Collections.Generic;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The API's file controllers: each action is routed to its controller, which refuses a
    /// request with no token or a wrong one, and a session that the company's database does not
    /// hold (see ApiAccountTests).
    /// </summary>
    public class ApiFilesTests
    {
        [Fact]
        public void EveryFileControllerRefusesAMissingOrWrongTokenAndAnUnknownSession()
        {
            List<string> actions = ApiAccountTests.Actions("Files");
            Assert.Equal(30, actions.Count);
            ApiAccountTests.AssertRefusals(actions);
        }
    }
}
