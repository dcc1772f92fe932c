using System.Collections.Generic;
using Infrastructure.DataContract.Printing;
using Newtonsoft.Json;

namespace Infrastructure.Common.Converter
{
    /// <summary>
    /// Converts the compliance pack printing formats configuration between its database value (JSON) and its contract.
    /// </summary>
    public static class CompliancePackSupportedPrintingFormatsConverter
    {
        /// <summary>
        /// Reads the configuration; an empty value gives a contract without formats.
        /// </summary>
        public static CompliancePackSupportedPrintingFormatsDataContract Convert(string value)
        {
            var result = string.IsNullOrEmpty(value) ? null : JsonConvert.DeserializeObject<CompliancePackSupportedPrintingFormatsDataContract>(value);
            result = result ?? new CompliancePackSupportedPrintingFormatsDataContract();
            result.CompliancePackSupportedPrintingFormats = result.CompliancePackSupportedPrintingFormats ?? new List<CompliancePackSupportedPrintingFormatDataContract>();
            return result;
        }

        /// <summary>
        /// The database value of the configuration.
        /// </summary>
        public static string Convert(CompliancePackSupportedPrintingFormatsDataContract value)
        {
            return JsonConvert.SerializeObject(value);
        }
    }
}
