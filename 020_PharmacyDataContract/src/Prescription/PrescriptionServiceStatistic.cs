/*
 * Holds one service's prescription statistics (dates, quantities, costs, supply and remaining
 * days) as plain settable properties, with Type preset at construction.
 */
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    public class PrescriptionServiceStatistic
    {
        public long Id { get; set; }
        
        public int ServiceIndex { get; set; }
        
        public DateTime? ServiceDate { get; set; }
        
        /// <summary>
        /// QtyIssued stays null until assigned, while QtyTotalIssued and TotalCost start at zero.
        /// </summary>
        public decimal? QtyIssued { get; set; }
        
        public decimal QtyTotalIssued { get; set; }
        
        public decimal TotalCost { get; set; }
        
        public TxNumber TxNumber { get; set; }
        
        public short? DaysSupply { get; set; }

        public int? RemainingDays { get; set; }

        public int? RemainingDaysBasedOnNextRefillDate { get; set; }

        public decimal? Discount { get; set; }

        public decimal? CoveredAmount { get; set; }

        public PrescriptionServiceStatisticType Type { get; set; }

        public Guid TransferUniqueId { get; set; }

        public string RamqNextDispenseDate { get; set; }

        public PrescriptionServiceStatistic()
        {
            // Without this line, Type would hold the enum's default value, so a new instance reads
            // as Prescription unless it is reassigned.
            Type = PrescriptionServiceStatisticType.Prescription;
        }
    }
}
