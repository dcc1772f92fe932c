/*
 * Base pharmacy extraction request naming the extraction type, the layout to apply and whether the
 * extract is internal; the sales-summary request derives from it.
 */
using Infrastructure.DataContract.ExternalSystem.Enum;
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.ExternalSystem
{
    [DataContract]
    public class ExtractPharmacyDataContract
    {
        [DataMember]
        public DataExtractionType DataExtractionType { get; set; }

        [DataMember]
        public Guid LayoutUniqueId { get; set; }

        [DataMember]
        public bool IsInternalExtract { get; set; }
    }
}
