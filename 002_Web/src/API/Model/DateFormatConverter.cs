using Newtonsoft.Json.Converters;

namespace Web.API.Model
{
    /// <summary>
    /// Date-only JSON format of the API (yyyy/MM/dd), for the fields that hold a day.
    /// </summary>
    public class DateFormatConverter : IsoDateTimeConverter
    {
        public DateFormatConverter()
        {
            DateTimeFormat = "yyyy/MM/dd";
        }
    }
}
