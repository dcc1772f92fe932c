/*
 * Request for sales statistics that compare a current period with a previous one. Each period is
 * given by a start and end time marked UtcDateValidator. The request also has an IncludeOtc flag
 * and an array of third-party keys.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Validator;

namespace Infrastructure.DataContract.Commerce
{
    [DataContract]
    public class ReadSalesComparativeStatisticsDataContract
    {
        [DataMember]
        [UtcDateValidator]
        public DateTime CurrentStartDateTime { get; set; }

        [DataMember]
        [UtcDateValidator]
        public DateTime CurrentEndDateTime { get; set; }

        [DataMember]
        [UtcDateValidator]
        public DateTime PreviousStartDateTime { get; set; }

        [DataMember]
        [UtcDateValidator]
        public DateTime PreviousEndDateTime { get; set; }

        [DataMember]
        public bool IncludeOtc { get; set; }

        [DataMember]
        public Guid[] ThirdPartyUniqueIds { get; set; }
    }
}
