using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The calendar window: opened from a date field of a screen of the main menu, the day chosen
    /// is written into that field of the screen.
    /// </summary>
    public class UICalendarTests
    {
        [Fact]
        public void DayChosenInTheCalendarFillsTheScreensDateField()
        {
            var site = new SiteClient();
            string screen = HttpUtility.HtmlDecode(ReportTests.OpenScreen(site, "reportFilePromotions"));

            // As the field's calendar button opens it (OpenCalendarWindow): its address with the
            // field's value, in a window whose parent is the one given by the open script.
            string url = Regex.Match(screen, @"OpenCalendarWindow\('[^']*','([^']*ControlToUpdate=txtPromotionFromDate[^']*)'").Groups[1].Value;
            string parent = Regex.Match(screen, @"top\.WindowOpen\('Calendar', '##TITLE##', '##URL\?##', \d+, \d+, \d+, \d+, '[^']*', '([^']*)'").Groups[1].Value;
            Assert.Equal("reportFilePromotions", parent);
            site.Get(url + "&ControlValue=&jOS=Calendar&jOSP=" + parent);

            site.PostBack("lbSelectDate", new Dictionary<string, string> { { "txtSelectedDate", "2.3.2012" } });
            Assert.Matches(@"WindowExecute\('reportFilePromotions', 'var c=document.getElementById\(\\u0027txtPromotionFromDate\\u0027\); if\(c\)\{ c.value=\\u00270?2[./-]0?3[./-]2012\\u0027;", site.Html);
        }
    }
}
