/*
 * Request filter for product statistics: a date range, plus flags and an optional prescriber id
 * that select which records count. It has no base class, and no member is marked [WebApi].
 */
using Infrastructure.DataContract.Validator;
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Commerce
{
    [DataContract]
    public class ReadProductStatisticalDataContract
    {
        [DataMember]
        [UtcDateValidator]
        public DateTime StartDateTime { get; set; }

        [DataMember]
        [UtcDateValidator]
        public DateTime EndDateTime { get; set; }

        /// <summary>
        /// Each flag is a plain bool that stays false when not supplied.
        /// </summary>
        [DataMember]
        public bool IncludeRx { get; set; }

        [DataMember]
        public bool IncludeCompound { get; set; }

        [DataMember]
        public bool IncludeAdministrativeRx { get; set; }

        [DataMember]
        public bool IncludeOtc { get; set; }

        [DataMember]
        public Guid? PrescriberUniqueId { get; set; }

        [DataMember]
        public bool CompoundGrouping { get; set; }

        [DataMember]
        public bool PreparedAtPharmacy { get; set; }

        [DataMember]
        public bool PreparedExternally { get; set; }

        [DataMember]
        public bool IncludeNotInCompliancePack { get; set; }

        [DataMember]
        public bool IncludeInCompliancePack { get; set; }

        [DataMember]
        public bool IncludeInSpecializedPackaging { get; set; }
    }
}
