/*
 * Serializable instruction to send a prescription to a dispensing device, naming the device, a
 * number of days, a packaging start date and an optional packaging type.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class SendRxToDispenserDataContract
    {
        [DataMember]
        public DeviceDataContract Device { get; set; }

        [DataMember]
        public int NumberOfDays { get; set; }

        [DataMember]
        public DateTime PackagingStartDate { get; set; }

        [DataMember]
        public SupportedSynMedPackagingType? SupportedSynMedPackagingType { get; set; }
    }
}
