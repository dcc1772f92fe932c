/*
 * Settable parameters for sending a group batch to a dispenser: the dispenser, packaging type, day
 * count and start date, plus flags for cancellation, keeping the selection and deferred Rx.
 */
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using System;

namespace Pharmacy.Presentation.Container.Event.Argument
{
    public class PublishGroupBatchSendToDispenserNewParametersArgument
    {
        public bool Cancelled { get; set; }
        public DeviceDataContract Dispenser { get; set; }
        public SupportedSynMedPackagingType? DispenserOption { get; set; }
        public int? NumberOfDays { get; set; }
        public DateTime? PackagingStartDate { get; set; }
        public bool KeepCurrentSelection { get; set; }
        public bool IncludeDeferredRx { get; set; }

    }
}
