/*
 * Aggregates sales over a set of transactions on top of the money members from
 * SalesDataContractBase. Counts are ints and amounts are decimals, covering new and renewed
 * prescriptions, expensive prescriptions, and OTC, pill-box and administrative-service sales. It
 * also carries taxes and a GpmPercent.
 */
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Commerce
{
    [DataContract]
    public class SalesTotalsDataContract : SalesDataContractBase
    {
        [DataMember] public int TransactionCount { get; set; }
        [DataMember] public int NewCount { get; set; }
        [DataMember] public int NewCountServiceClinicAdmin { get; set; }
        /// <summary>
        /// NewIncomeCount, NewIncomeCountServiceClinicAdmin and RenIncomeCount are decimal, unlike
        /// the int counts beside them, so they can hold fractional amounts.
        /// </summary>
        [DataMember] public decimal NewIncomeCount { get; set; }
        [DataMember] public decimal NewIncomeCountServiceClinicAdmin { get; set; }
        [DataMember] public int RenCount { get; set; }
        [DataMember] public decimal RenIncomeCount { get; set; }
        [DataMember] public int ExpensiveRxCount { get; set; }
        [DataMember] public decimal ExpensiveRxAmount { get; set; }
        [DataMember] public int CobCount { get; set; }
        [DataMember] public decimal GpmPercent { get; set; }
        [DataMember] public string PriceCode { get; set; }
        [DataMember] public decimal Gst { get; set; }
        [DataMember] public decimal Pst { get; set; }
        /// <summary>
        /// OTC, pill-box and administrative-service sales each come as a triple of count, amount
        /// and acquisition cost.
        /// </summary>
        [DataMember] public int OTCRxCount { get; set; }
        [DataMember] public decimal OTCRxAmount { get; set; }
        [DataMember] public decimal OTCRxAcquisitionCost { get; set; }
        [DataMember] public int PillBoxRxCount { get; set; }
        [DataMember] public decimal PillBoxRxAmount { get; set; }
        [DataMember] public decimal PillBoxRxAcquisitionCost { get; set; }
        [DataMember] public int AdministrativeServiceCount { get; set; }
        [DataMember] public decimal AdministrativeServiceAmount { get; set; }
        [DataMember] public decimal AdministrativeServiceAcquisitionCost { get; set; }
    }
}
