/*
 * Export-wide summary block written as ReportSales.Summary in the pharmacy sales XML export. It
 * holds pharmacy identity, the reporting window, options and totals. With no XML attributes,
 * XmlSerializer writes each property as an element named after it, so renaming a property changes
 * the XML. No total is computed here; each value is whatever the caller assigns, and nothing
 * relates them to the ThirdParty rows.
 */
using System;

namespace Infrastructure.DataContract.ExternalSystem
{
    public class PharmacySummaryXmlDataContract
    {
        #region Properties

        public string PharmacyName { get; set; }

        public string AccreditationNumber { get; set; }

        public string ClientNumber { get; set; }

        public long TenantID { get; set; }

        /// <summary>
        /// The DateTime properties from here through DateTo are written in xs:dateTime form.
        /// </summary>
        public DateTime Timestamp { get; set; }

        public DateTime DateFrom { get; set; }

        public DateTime DateTo { get; set; }

        public decimal ExpensiveRxLimit { get; set; }

        /// <summary>
        /// Written as the text "true" or "false".
        /// </summary>
        public bool IncludeOTCRx { get; set; }

        /// <summary>
        /// Totals mix long counts and decimal amounts. TotalGPMPercent is a decimal stored as
        /// given, with no calculation done here.
        /// </summary>
        public long TotalOfDispensesCount { get; set; }

        public long TotalNewPrescriptionsCount { get; set; }

        public long TotalRefillsCount { get; set; }

        public long TotalBusinessDaysCount { get; set; }

        public long TotalDispenseByDayCount { get; set; }

        public decimal TotalSalesByDayValue { get; set; }

        public long TotalCOBCount { get; set; }

        public long TotalExpensiveRxCount { get; set; }

        public decimal TotalAmountExpensiveRxValue { get; set; }

        public decimal TotalAmountReceivedValue { get; set; }

        public decimal TotalAmountToReceiveValue { get; set; }

        public long TotalTransactionsCount { get; set; }

        public decimal TotalAACValue { get; set; }

        public decimal TotalProfitValue { get; set; }

        public decimal TotalFeeValue { get; set; }

        public decimal GrandTotalValue { get; set; }

        public decimal TotalGPMPercent { get; set; }

        public decimal TotalAmountServices { get; set; }

        public long TotalServicesCount { get; set; }

        #endregion
    }
}
