using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Parameters for comparing two price sources. Each side is identified by a price type and a
    /// tenant id. MinimumGap is passed to the report query as a decimal threshold, and its sign and
    /// units are set by the query that consumes it.
    /// </summary>
    public class PriceValidationReportParameterDataContract
    {
        /// <summary>
        /// The minimum gap.
        /// </summary>
        public decimal MinimumGap { get; set; }
        /// <summary>
        /// The ReferenceType.
        /// </summary>
        public PriceType ReferenceType { get; set; }

        /// <summary>
        /// The ReferenceTenantId.
        /// </summary>
        public int ReferenceTenantId { get; set; }

        /// <summary>
        /// The ComparingType.
        /// </summary>
        public PriceType ComparingType { get; set; }

        /// <summary>
        /// The ComparingTenantId.
        /// </summary>
        public int ComparingTenantId { get; set; }
    }
}
