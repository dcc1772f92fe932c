/*
 * Holds the choices for sending a batch to a dispenser device: the device, its packaging type, the
 * number of days, the packaging start date and whether deferred prescriptions are included. The
 * packaging type, day count and start date are nullable, so each can be sent unset.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Group
{
    [DataContract]
    public class DisplayBatchSendToDispenserParamDataContract : DataContractBase
    {
        [DataMember]
        public bool IsModification { get; set; }

        [DataMember]
        public DeviceDataContract Dispenser { get; set; }

        [DataMember]
        public Nullable<SupportedSynMedPackagingType> DevicePackagingType { get; set; }

        [DataMember]
        public Nullable<Int32> NumberOfDays { get; set; }

        [DataMember]
        public Nullable<DateTime> PackagingStartDate { get; set; }

        [DataMember]
        public bool IncludeDeferredRx { get; set; }
    }
}
