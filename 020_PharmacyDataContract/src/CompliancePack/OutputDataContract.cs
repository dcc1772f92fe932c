using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.CompliancePack
{
    /// <summary>
    /// One compliance-pack output (a pack sent to print or to a dispenser) with its patient, group
    /// and work order.
    /// </summary>
    [DataContract]
    public class OutputDataContract : DataContractBase
    {
        #region data

        [DataMember]
        public OutputNumber OutputNumber { get; set; }

        [DataMember]
        public OutputStatus Status { get; set; }

        [DataMember]
        public DateTime? StartDate { get; set; }

        /// <summary>
        /// Number of days the pack covers, counting the start day.
        /// </summary>
        [DataMember]
        public int? Duration { get; set; }

        [DataMember]
        public short? SubType { get; set; }

        [DataMember]
        public long? Format { get; set; }

        [DataMember]
        public string PrintingPreferenceName { get; set; }

        [DataMember]
        public long? GroupNum { get; set; }

        [DataMember]
        public string GroupName { get; set; }

        [DataMember]
        public string DeviceName { get; set; }

        [DataMember]
        public OutputWorkOrderDataContract WorkOrder { get; set; }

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
