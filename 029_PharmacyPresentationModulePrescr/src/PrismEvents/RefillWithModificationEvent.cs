/*
 * Prism event, used as its own payload, carrying refill values: a required service date, an
 * optional issued quantity, days supply and release status, and a flag for further modifications.
 */
using System;
using Infrastructure.DataContract.Enum;
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.Module.Prescription.PrismEvents
{
    public class RefillWithModificationEvent : CompositePresentationEvent<RefillWithModificationEvent>
    {
        public DateTime ServiceDate { get; set; }

        public decimal? QtyIssued { get; set; }

        public short? DaysSupply { get; set; }

        public ReleaseStatus? ReleaseStatus { get; set; }

        public bool IsRefillWithMoreModifications { get; set; }
    }
}
