using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.CompliancePack
{
    /// <summary>
    /// Summary row of one compliance-pack output, as built from an OutputDataContract.
    /// </summary>
    [DataContract]
    public class CompliancePackSummaryDataContract : DataContractBase
    {
        #region data

        [DataMember]
        public OutputNumber OutputNumber { get; set; }

        [DataMember]
        public OutputStatus Status { get; set; }

        [DataMember]
        public DateTime? StartDate { get; set; }

        [DataMember]
        public int? Duration { get; set; }

        [DataMember]
        public short? SubType { get; set; }

        [DataMember]
        public long? Format { get; set; }

        [DataMember]
        public string PrintingPreferenceName { get; set; }

        [DataMember]
        public string GroupName { get; set; }

        [DataMember]
        public string PatientExternalId { get; set; }

        [DataMember]
        public string PatientFirstName { get; set; }

        [DataMember]
        public string PatientMiddleName { get; set; }

        [DataMember]
        public string PatientLastName { get; set; }

        [DataMember]
        public DateTime? BirthDate { get; set; }

        #endregion data
    }
}
