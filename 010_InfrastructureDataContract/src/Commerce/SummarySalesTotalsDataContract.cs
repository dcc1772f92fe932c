/*
 * Carries a sales summary of counts, amounts, fees, profit, taxes and receivable totals, plus an
 * array of per-row SalesTotalsDataContract entries. Unlike the other commerce contracts it has no
 * base class, no web API flag and no display labels, and every member is a plain serialized
 * property. No value is computed here, so whoever builds the object must fill each total.
 */
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Commerce {
    [DataContract]
    public class SummarySalesTotalsDataContract {
        /// <summary>
        /// Most counts are long, but the ExpensiveRx, OTCRx, PillBox and AdministrativeService
        /// counts are int, so any change to their source must stay within int range.
        /// </summary>
        [DataMember()]
        public long TotalBusinessDaysCount { get; set; }

        [DataMember()]
        public long TotalOfDispensesCount { get; set; }

        [DataMember()]
        public long TotalTransactionsCount { get; set; }

        [DataMember()]
        public long TotalDispenseByDayCount { get; set; }

        [DataMember()]
        public decimal TotalSaleByDay { get; set; }

        [DataMember()]
        public long TotalNewCount { get; set; }

        [DataMember()]
        public long TotalNewCountServiceClinicAdmin { get; set; }

        [DataMember()]
        public decimal TotalNewCountIncome { get; set; }

        [DataMember()]
        public decimal TotalNewCountIncomeServiceClinicAdmin { get; set; }

        [DataMember()]
        public long TotalRenCount { get; set; }

        [DataMember()]
        public decimal TotalRenCountIncome { get; set; }

        [DataMember()]
        public int TotalExpensiveRxCount { get; set; }

        [DataMember()]
        public decimal TotalExpensiveRxAmount { get; set; }

        [DataMember()]
        public long TotalCobCount { get; set; }

        /// <summary>
        /// The only percentage member; the others are counts or decimal amounts. Nothing in this
        /// class ties it to TotalProfit or TotalAcquisitionCost.
        /// </summary>
        [DataMember()]
        public decimal TotalGpmPercent { get; set; }

        [DataMember()]
        public decimal TotalAcquisitionCost { get; set; }

        [DataMember()]
        public decimal TotalProfit { get; set; }

        [DataMember()]
        public decimal TotalFeeValue { get; set; }

        [DataMember()]
        public decimal GrandTotal { get; set; }

        [DataMember()]
        public decimal TotalGst { get; set; }

        [DataMember()]
        public decimal TotalPst { get; set; }

        [DataMember()]
        public decimal TotalCobAmount { get; set; }

        [DataMember()]
        public decimal TotalAmountToReceive { get; set; }

        [DataMember()]
        public decimal TotalAmountReceived { get; set; }

        /// <summary>
        /// No constructor allocates this array, so it is null unless it is set or present in the
        /// input. Consumers should check for null before iterating.
        /// </summary>
        [DataMember()]
        public SalesTotalsDataContract[] SalesTotalsDataContracts { get; set; }

        /// <summary>
        /// The OTCRx, PillBox and AdministrativeService groups each have a count, an amount and an
        /// acquisition cost.
        /// </summary>
        [DataMember()]
        public int TotalOTCRxCount { get; set; }

        [DataMember()]
        public decimal TotalOTCRxAmount { get; set; }

        [DataMember()]
        public decimal TotalOTCRxAcquisitionCost { get; set; }

        [DataMember()]
        public int TotalPillBoxRxCount { get; set; }

        [DataMember()]
        public decimal TotalPillBoxRxAmount { get; set; }

        [DataMember()]
        public decimal TotalPillBoxRxAcquisitionCost { get; set; }

        [DataMember()]
        public int TotalAdministrativeServiceCount { get; set; }

        [DataMember()]
        public decimal TotalAdministrativeServiceAmount { get; set; }

        [DataMember()]
        public decimal TotalAdministrativeServiceAcquisitionCost { get; set; }
    }
}
