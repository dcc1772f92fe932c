/*
 * Describes a request for hourly sales counts: a date range whose bounds are checked by a UTC date
 * validator, inclusion flags and a secondary breakdown choice.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Resources.Commerce;
using Infrastructure.DataContract.Validator;

namespace Infrastructure.DataContract.Commerce
{
    [DataContract]
    public class ReadSalesCountPerHourDataContract
    {

        [DataMember]
        [UtcDateValidator]
        public DateTime StartDateTime { get; set; }

        [DataMember]
        [UtcDateValidator]
        public DateTime EndDateTime { get; set; }


        /// <summary>
        /// The flags form two pairs, compliance-pack membership and preparation location, and each
        /// is a separate bool, so any combination can be sent.
        /// </summary>
        [DataMember]
        public bool IncludeInCompliancePack { get; set; }

        [DataMember]
        public bool IncludeNotInCompliancePack { get; set; }

        [DataMember]
        public bool IncludePreparedAtPharmacy { get; set; }

        [DataMember]
        public bool IncludePreparedExternally { get; set; }
        [DataMember]
        public SalesCountPerHourReportSecondaryBreakdown SecondaryBreakdown { get; set; }

    }
}
