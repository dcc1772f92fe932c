/*
 * Reads and writes JSON dates in one format string passed in by the caller.
 */
using Newtonsoft.Json.Converters;

namespace Infrastructure.Common.Converter
{
    public class JsonDateFormatConverter : IsoDateTimeConverter
    {
        public JsonDateFormatConverter(string format)
        {
            // The base ISO converter now formats and parses dates with this pattern.
            DateTimeFormat = format;
        }
    }
}
