namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// CompliancePackTemplateFormatType
    /// </summary>
    public enum CompliancePackTemplateFormatType
    {
        /// <summary>
        /// Format Template
        /// </summary>
        Template = 0,

        /// <summary>
        /// Format Prn
        /// </summary>
        Format = 1
    }
}
