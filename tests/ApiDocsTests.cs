/*
 * Fetches the API's documentation page and, for each APIController subclass found by reflection,
 * finds the part of the page for its category and checks that the controller's name there is
 * followed by its DescriptionAttr text and its first method.
 */
using System.Linq;
using Web.API.Controller;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The API's documentation page describes every controller from its attributes.
    /// </summary>
    public class ApiDocsTests
    {
        [Fact]
        public void DocsPageListsEveryControllerInItsCategoryWithItsDescription()
        {
            string page = new SiteClient().Get("API/_default.aspx");
            // The page's script value: each category, then its controllers with their methods.
            var categories = page.Split(new[] { ",name: '" }, System.StringSplitOptions.None).Skip(1).ToDictionary(c => c.Substring(0, c.IndexOf('\'')));
            foreach (var type in typeof(APIController).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(APIController))))
            {
                string category = categories[APIController.GetControllerAccessOption(type).groupName];
                // If the controller's marker is absent from its category's piece, IndexOf gives -1
                // and Substring throws, so the test fails with an exception rather than at the
                // assertion below.
                string controller = category.Substring(category.IndexOf(",name:'" + type.Name.Replace("Controller", "") + "'"));
                var description = (Web.API.Docs.DescriptionAttr)type.GetCustomAttributes(typeof(Web.API.Docs.DescriptionAttr), false).Single();
                Assert.StartsWith(",name:'" + type.Name.Replace("Controller", "") + "'", controller);
                Assert.Contains("description:'" + description.Text + "',methods: [{id:'1',type:'", controller);
            }
        }
    }
}
