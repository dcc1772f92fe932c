/*
 * Adds delivery-form options to the shared report parameters; EndDate and AddressType may be null,
 * while NumberOfCopies is a plain int that reads 0 when unset.
 */
using Infrastructure.DataContract.Address;
using System;

namespace Pharmacy.Presentation.Container.Event.Groups.Argument
{
    public class PublishGroupBatchDeliveryFormNewParametersArgument : PublishGroupBatchGenerateReportNewParametersArgument
    {
        public bool IsThermalReceiptFormat { get; set; }

        public DateTime? EndDate { get; set; }

        public AddressType? AddressType { get; set; }

        public bool ExcludeTotal { get; set; }

        public int NumberOfCopies { get; set; }
    }
}
