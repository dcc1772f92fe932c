/*
 * One per-third-party row in the pharmacy sales XML export, written as a "ThirdParty" item. It has
 * no XML attributes, so XmlSerializer uses each property name as its element name; renaming a
 * property changes the output. The values are plain counts, amounts and a percentage assigned by
 * the caller, and nothing here computes them.
 */
namespace Infrastructure.DataContract.ExternalSystem
{
    public class PharmacySalesSummaryThirdPartyXmlDataContract
    {
        #region Properties

        public string ThirdPartyCode { get; set; }

        public string ThirdPartyName { get; set; }

        public string ThirdPartyLicense { get; set; }

        /// <summary>
        /// The prescription, refill, transaction, expensive-Rx and COB counts are long.
        /// </summary>
        public long NewPrescriptionsCount { get; set; }

        public long RefillsCount { get; set; }

        public long TransactionsCount { get; set; }

        public decimal AACValue { get; set; }

        public decimal ProfitValue { get; set; }

        public decimal FeeValue { get; set; }

        public decimal TotalValue { get; set; }

        public decimal GPMPercent { get; set; }

        public long ExpensiveRxCount { get; set; }

        public decimal ExpensiveRxValue { get; set; }

        public decimal AmountReceivedValue { get; set; }

        public decimal COBValue { get; set; }

        public long COBCount { get; set; }

        public decimal AmountToReceiveValue { get; set; }

        /// <summary>
        /// The OTC, pill box and services counts are int, unlike the long counts above.
        /// </summary>
        public int OTCCount { get; set; }

        public decimal OTCAmount { get; set; }

        public decimal OTCAAC { get; set; }

        public int PillBoxCount { get; set; }

        public decimal PillBoxAmount { get; set; }

        public decimal PillBoxAAC { get; set; }

        public int SevicesCount { get; set; }

        public decimal ServicesAmount { get; set; }

        public decimal ServicesAAC { get; set; }

        #endregion
    }
}
