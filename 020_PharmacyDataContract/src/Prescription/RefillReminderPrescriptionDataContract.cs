/*
 * Plain class without serialization attributes that holds one prescription's service date,
 * quantities, refill counts, stop and due dates, and compound or auto-refill flags.
 */
using System;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.DataContract.Prescription
{
    public class RefillReminderPrescriptionDataContract
    {
        public DateTime? ServiceDate { get; set; }

        public long RxNumber { get; set; }

        /// <summary>
        /// Nullable, unlike QtyPrescribed, so a missing issued quantity stays distinct from zero.
        /// </summary>
        public decimal? QtyIssued { get; set; }

        public decimal QtyPrescribed { get; set; }

        public int? NumberOfRefills { get; set; }

        /// <summary>
        /// Both totals are nullable, so an unknown total is kept apart from a zero total.
        /// </summary>
        public decimal? QtyTotalIssued { get; set; }

        public decimal? QtyTotalPrescribed { get; set; }

        public ConversionSources ConversionSource { get; set; }

        public DateTime? StopDate { get; set; }

        /// <summary>
        /// A null value means no due date was supplied.
        /// </summary>
        public DateTime? RefillDueDate { get; set; }

        public RefillsDataContract RemainingRefills { get; set; }

        public bool IsCompound { get; set; }

        public bool IsAutoRefill { get; set; }

    }
}
