/*
 * Extract request that also serializes a report type, and always reports its Criteria as null.
 */
namespace Infrastructure.DataContract.ExternalSystem
{
    using System.Runtime.Serialization;
    using Infrastructure.DataContract.Enum;

    [DataContract]
    public class ConversionReportRequestDataContract : ExecuteExtractPharmacyDataContract
    {
        [DataMember]
        public ConversionReportType ReportType { get; set; }

        public override string Criteria
        {
            get
            {
                return null;
            }
        }
    }
}
