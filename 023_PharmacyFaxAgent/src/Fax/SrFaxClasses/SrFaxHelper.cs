using System;

namespace Pharmacy.FaxAgent.Fax.SrFaxClasses
{
    /// <summary>
    /// Reads the fields SrFax packs into its answers.
    /// </summary>
    public static class SrFaxHelper
    {
        private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// Seconds since 1970-01-01 UTC, as a UTC time.
        /// </summary>
        public static DateTime GetUtcDateTimeFromEpochTime(double epochTime)
        {
            return Epoch.AddSeconds(epochTime);
        }

        /// <summary>
        /// A fax file name is "name|FaxDetailsID": the id is the part after the last '|' (the whole
        /// name when it has none).
        /// </summary>
        public static string ExtractFaxDetailsIDFromFileName(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return fileName;
            }

            var separator = fileName.LastIndexOf('|');
            return separator < 0 ? fileName : fileName.Substring(separator + 1);
        }
    }
}
