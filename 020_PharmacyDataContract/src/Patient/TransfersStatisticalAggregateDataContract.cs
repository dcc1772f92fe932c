/*
 * Holds one transferred-prescription row for transfer statistics. It adds RemainingQuantity, which
 * subtracts the quantity issued so far from a total prescribed quantity. The total comes from the
 * transfer's TransferredQty when that is set, and otherwise from QtyPrescribed multiplied by the
 * number of fills.
 */
namespace Pharmacy.DataContract.Patient
{
    using System;
    using System.Runtime.Serialization;
    using Infrastructure.DataContract.Enum;
    using Pharmacy.DataContract.Prescription;

    [DataContract]
    [Serializable]
    public class TransfersStatisticalAggregateDataContract
    {
        [DataMember]
        public long PatientId { get; set; }

        [DataMember]
        public string LastName { get; set; }

        [DataMember]
        public string FirstName { get; set; }

        [DataMember]
        public long PrescriptionId { get; set; }

        [DataMember]
        public long RxNumber { get; set; }

        [DataMember]
        public int ServiceIndex { get; set; }

        [DataMember]
        public PrescriptionAttribute? PrescriptionAttribute { get; set; }

        [DataMember]
        public TransferDataContract TransferDataContract { get; set; }

        [DataMember]
        public Guid BannerChainUniqueId { get; set; }

        [DataMember]
        public string BannerChainName { get; set; }

        [DataMember]
        public decimal TotalCost { get; set; }

        [DataMember]
        public decimal Profit { get; set; }

        [DataMember]
        public decimal QtyPrescribed { get; set; }

        [DataMember]
        public int? NumberOfRefills { get; set; }

        [DataMember]
        public decimal QtyTotalIssued { get; set; }

        [DataMember]
        public decimal? QtyIssued { get; set; }

        [DataMember]
        public string PriceCode { get; set; }

        [DataMember]
        public bool IsNegotiated { get; set; }

        [DataMember]
        public DateTime? ServiceDate { get; set; }

        [DataMember]
        public DateTime? RefillUntil { get; set; }

        [DataMember]
        public short? DaySupply { get; set; }

        /// <summary>
        /// Has no DataMember attribute, so data-contract serialization of this class leaves it out,
        /// and a deserialized instance holds the default, false.
        /// </summary>
        public bool IsNarcotic { get; set; }
    }

    public static class TransfersStatisticalAggregateDataContractExtension
    {
        /// <summary>
        /// The result is not clamped, so it goes negative if QtyTotalIssued exceeds the total.
        /// Example: QtyPrescribed 30 with NumberOfRefills 2 and no transferred quantity gives a
        /// total of 90; with 45 issued, the result is 45.
        /// </summary>
        public static decimal RemainingQuantity(this TransfersStatisticalAggregateDataContract transfersStatistical)
        {
            return transfersStatistical.QtyTotalPrescribed() - transfersStatistical.QtyTotalIssued;
        }

        private static decimal QtyTotalPrescribed(this TransfersStatisticalAggregateDataContract transfersStatistical)
        {
            if (transfersStatistical == null)
            {
                return decimal.Zero;
            }

            // A transferred quantity takes priority, and QtyPrescribed and NumberOfRefills are
            // then ignored.
            if (transfersStatistical.TransferDataContract != null && transfersStatistical.TransferDataContract.TransferredQty.HasValue)
            {
                return transfersStatistical.TransferDataContract.TransferredQty.Value;
            }

            // Without a refill count the total prescribed is taken as the prescribed quantity alone.
            if (!transfersStatistical.NumberOfRefills.HasValue)
            {
                return transfersStatistical.QtyPrescribed;
            }

            // The first fill counts alongside the refills, hence the +1: 2 refills of 30 make 3
            // fills and 90 in total, while 0 refills gives 30, the same as having no refill count.
            return transfersStatistical.QtyPrescribed *
                   (decimal)(transfersStatistical.NumberOfRefills.Value + 1);
        }
    }
}
