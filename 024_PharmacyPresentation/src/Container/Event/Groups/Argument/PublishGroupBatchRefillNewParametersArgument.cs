/*
 * Holds refill options for a batch: nullable dispense date, quantity and days supply, plus flags
 * such as IncludeDeferredRx, receipt printing and pagination, patient labels and notifications. It
 * does not derive from the report base, so it declares Cancelled and KeepCurrentSelection itself;
 * DaysSupply is a short, so it cannot hold values above 32767.
 */
using Infrastructure.DataContract.Enum;
using System;

namespace Pharmacy.Presentation.Container.Event.Groups.Argument
{
    public class PublishGroupBatchRefillNewParametersArgument
    {
        public bool Cancelled { get; set; }

        public DateTime? DispenseDate { get; set; }

        public decimal? DispensedQty { get; set; }

        public short? DaysSupply { get; set; }

        public bool KeepCurrentSelection { get; set; }

        public bool IncludeDeferredRx { get; set; }

        public bool PrintReceipt { get; set; }

        public PrintFormat? PrintFormat { get; set; }

        public bool ReceiptPaginationByDepartment { get; set; }

        public bool PrintPatientLabel { get; set; }

        public bool SendNotification { get; set; }
    }
}
