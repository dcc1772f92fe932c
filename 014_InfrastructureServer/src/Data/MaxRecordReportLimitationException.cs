using System;

namespace Infrastructure.Server.Data
{
    /// <summary>
    /// A report query that returns more rows than the configured maximum.
    /// </summary>
    public class MaxRecordReportLimitationException : Exception
    {
        public MaxRecordReportLimitationException(string message) : base(message)
        {
        }
    }
}
