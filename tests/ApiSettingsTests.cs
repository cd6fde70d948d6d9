using System.Collections.Generic;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The API's version controller refuses a request with no token or a wrong one, and a session
    /// that the company's database does not hold (see ApiAccountTests).
    /// </summary>
    public class ApiSettingsTests
    {
        [Fact]
        public void VersionRefusesAMissingOrWrongTokenAndAnUnknownSession()
        {
            List<string> actions = ApiAccountTests.Actions("Settings");
            Assert.Equal(new[] { "GET Settings/Version" }, actions);
            ApiAccountTests.AssertRefusals(actions);
        }
    }
}
