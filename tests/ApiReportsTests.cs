using System.Net;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The API's reports (cash flow, totals by day) check their filter before the session: a
    /// missing date (or no filter at all) or a wrong hour gets the report's own error; a good
    /// filter reaches the session, which is refused as the other controllers refuse it (see
    /// ApiAccountTests).
    /// </summary>
    public class ApiReportsTests
    {
        [Fact]
        public void ReportsRefuseAWrongFilterWithTheirCodeAndAnUnknownSession()
        {
            string token = ApiAccountTests.UnknownSessionToken();
            Assert.Equal((HttpStatusCode.BadRequest, "Bad Request", "{\"Results\":[{\"Code\":\"REQUIREDFIELDSAREMISSING\",\"Message\":\"Required fields are missing\",\"Fields\":[\"Date\"]}]}"),
                ApiAccountTests.Send("GET", "Reports/CashFlow?Format=JSON", token));
            Assert.Equal((HttpStatusCode.BadRequest, "Bad Request", "{\"Results\":[{\"Code\":\"REQUIREDFIELDSAREMISSING\",\"Message\":\"Required fields are missing\",\"Fields\":[\"Date\"]}]}"),
                ApiAccountTests.Send("GET", "Reports/CashFlow", token));
            Assert.Equal((HttpStatusCode.BadRequest, "Bad Request", "{\"Results\":[{\"Code\":\"FIELDSWITHINVALIDCONTENT\",\"Message\":\"Fields have with invalid content\",\"Fields\":[\"ToHour\"]}]}"),
                ApiAccountTests.Send("GET", "Reports/TotalsByDay?Date=2024/05/01&FromHour=08:00&ToHour=25:00", token));

            ApiAccountTests.AssertRefusals(ApiAccountTests.Actions("Reports"), "?Date=2024/05/01");
        }
    }
}
