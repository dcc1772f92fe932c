/*
 * Turns one prescription service's claim transactions and claim result rows into the strings a
 * print template reads. It does this through numbered properties, each tagged with a
 * PrintingMetaData item, with one slot per insurer. Both constructors store the transactions,
 * results and total cost once and replace null arrays with empty ones; nothing changes these
 * fields afterwards. Most slot properties pass a zero-based index to a private helper that reads
 * the non-cash list from ClaimTransactions(false) and returns an empty string when the slot is
 * past the end. The contribution helpers join a transaction to result rows through its coverage
 * status unique id, and HasValidClaimTransactions compares transaction dates with the service
 * date.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using Pharmacy.DataContract.Claim;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Printing.Enum;


namespace Pharmacy.DataContract.Printing.Data
{
    public class PrintableClaimDataContract : PrintableDataContract
    {
        public const string AdjudicatorTypeCash = "CASH";

        /// <summary>
        /// Never null after construction. It can hold cash transactions, so the slot helpers read
        /// it through ClaimTransactions(false) and not directly.
        /// </summary>
        private readonly BaseClaimTransactionDataContract[] _claimTransactions;
        /// <summary>
        /// Result rows are matched to a transaction by CoverageStatusUniqueId and grouped by Index,
        /// so one group is one printed row and each entry in it is one field.
        /// </summary>
        private readonly PrescriptionServiceClaimResultDataContract[] _claimResults;
        /// <summary>
        /// Base amount for RxAmount and SurplusNotCoveredAmount; each slot subtracts what earlier
        /// payers already paid.
        /// </summary>
        private readonly decimal _totalCost;
        /// <summary>
        /// Read only when slot 0 has no non-cash transaction, to choose the "not covered by
        /// insurance" text.
        /// </summary>
        private readonly bool _patientHasInsurance;
        /// <summary>
        /// Set only by the constructor that takes a PrescriptionServiceSpecificDataContract; the
        /// other constructor leaves it at its default null.
        /// </summary>
        private readonly decimal? _compliancePackFee;
        /// <summary>
        /// With includeCash false, Where/ToArray builds a new filtered array on every call, and
        /// each slot getter calls this again. With true, the stored array itself is returned.
        /// </summary>
        public BaseClaimTransactionDataContract[] ClaimTransactions(bool includeCash)
        {
			if (!includeCash)
                return _claimTransactions.Where(c => !c.IsCashTransaction()).ToArray();
            return _claimTransactions;
        }

        public PrintableClaimDataContract(PrescriptionServiceSpecificDataContract prescriptionServiceSpecificDataContract, bool patientHasInsurance, CultureInfo cultureInfo, TimeZoneInfo timeZoneInfo)
            : base(cultureInfo, timeZoneInfo)
        {
            // A null array becomes an empty one so the slot helpers can index and count it without
            // null checks.
            _claimTransactions = prescriptionServiceSpecificDataContract.ClaimTransactions ?? new BaseClaimTransactionDataContract[0];
            _claimResults = prescriptionServiceSpecificDataContract.PrescriptionServiceClaimResult ?? new PrescriptionServiceClaimResultDataContract[0];
            _totalCost = prescriptionServiceSpecificDataContract.TotalCost;
            _patientHasInsurance = patientHasInsurance;
            _compliancePackFee = prescriptionServiceSpecificDataContract.CompliancePackFee;
        }

        /// <summary>
        /// Used when the caller has the amounts and arrays but no service contract; the compliance
        /// pack fee is not taken here.
        /// </summary>
        public PrintableClaimDataContract(decimal totalCost, BaseClaimTransactionDataContract[] claimTransactions, PrescriptionServiceClaimResultDataContract[] claimResults, bool patientHasInsurance, CultureInfo cultureInfo, TimeZoneInfo timeZoneInfo)
            : base(cultureInfo, timeZoneInfo)
        {
            _claimTransactions = claimTransactions ?? new BaseClaimTransactionDataContract[0];
            _claimResults = claimResults ?? new PrescriptionServiceClaimResultDataContract[0];
            _totalCost = totalCost;
            _patientHasInsurance = patientHasInsurance;
        }

        /// <summary>
        /// Slots count only non-cash transactions, so a cash transaction never takes up an insurer
        /// position.
        /// </summary>
        private string PrescriptionInsurer(ushort index)
        {
            var transactions = ClaimTransactions(false);
            // The ushort index is promoted to int, so with an empty list this reads 0 > -1 and
            // returns empty instead of indexing out of range.
            if (index > (transactions.Length - 1))
                return string.Empty;

            return transactions[index].CardName;
        }

		/// <summary>
		/// Passed to DisplayedMessage when building the claim result text, to filter which response
		/// messages are printed.
		/// </summary>
		public string ListNotToPrint { get; set; }

        [PrintingMetaData(PrintingMetaDataItem.Insurer1)]
        public string Insurer1
        {
            get
            {
                return PrescriptionInsurer(0);
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.InsurerPaid1)]
        public string InsurerPaid1
        {
			get
			{
				// InsurerAmount1 is empty when the claim is not acknowledged, so an unacknowledged
				// insurer prints no "paid" line.
				if (string.IsNullOrEmpty(Insurer1) || string.IsNullOrEmpty(InsurerAmount1))
					return string.Empty;
				// The name is cut to at most 13 characters; for example, "ABCDEFGHIJKLMNOP" with
				// amount "40.00" gives "ABCDEFGHIJKLM - <paid text>: $40.00".
				return Insurer1.Substring(0, Insurer1.Length <= 13? Insurer1.Length : 13) + " - " + GetLocalizedValue(PrintingTemplateTag.PaidText) + ": $" + InsurerAmount1;
			}
        }

        [PrintingMetaData(PrintingMetaDataItem.Insurer2)]
        public string Insurer2
        {
            get
            {
                return PrescriptionInsurer(1);
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.InsurerPaid2)]
        public string InsurerPaid2
        {
			get
			{
				if (string.IsNullOrEmpty(Insurer2) || string.IsNullOrEmpty(InsurerAmount2))
					return string.Empty;
				return Insurer2.Substring(0, Insurer2.Length <= 13? Insurer2.Length : 13) + " - " + GetLocalizedValue(PrintingTemplateTag.PaidText) + ": $" + InsurerAmount2;
			}
        }

        [PrintingMetaData(PrintingMetaDataItem.Insurer3)]
        public string Insurer3
        {
            get
            {
                return PrescriptionInsurer(2);
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.InsurerPaid3)]
        public string InsurerPaid3
        {
			get
			{
				if (string.IsNullOrEmpty(Insurer3) || string.IsNullOrEmpty(InsurerAmount3))
					return string.Empty;
				return Insurer3.Substring(0, Insurer3.Length <= 13? Insurer3.Length : 13) + " - " + GetLocalizedValue(PrintingTemplateTag.PaidText) + ": $" + InsurerAmount3;
			}
        }

        [PrintingMetaData(PrintingMetaDataItem.Insurer4)]
        public string Insurer4
        {
            get
            {
                return PrescriptionInsurer(3);
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.InsurerPaid4)]
        public string InsurerPaid4
        {
			get
			{
				if (string.IsNullOrEmpty(Insurer4) || string.IsNullOrEmpty(InsurerAmount4))
					return string.Empty;

				return Insurer4.Substring(0, Insurer4.Length <= 13? Insurer4.Length : 13) + " - " + GetLocalizedValue(PrintingTemplateTag.PaidText) + ": $" + InsurerAmount4;
			}
        }

        /// <summary>
        /// Amount still owed at this slot, which is the total cost minus what earlier payers in the
        /// sequence already paid.
        /// </summary>
        private string RxAmount(ushort index)
		{	
            var transactions = ClaimTransactions(false);
            if (index > (transactions.Length - 1))
				return index == 0 ? _totalCost.ToString("F") : string.Empty;

			// A null PreviouslyPaid counts as 0. For example, a total of 50.00 with 30.00
			// previously paid prints "20.00" using the current thread culture's "F" format.
			return (_totalCost - transactions[index].PreviouslyPaid.GetValueOrDefault()).ToString("F");
		}
		[PrintingMetaData(PrintingMetaDataItem.RxAmount1)
		] public string RxAmount1
		{
			get
			{
				return RxAmount(0);
			}
		}

		[PrintingMetaData(PrintingMetaDataItem.RxAmount2)
		]public string RxAmount2
		{
			get
			{
				return RxAmount(1);
			}
		}

		[PrintingMetaData(PrintingMetaDataItem.RxAmount3)
		]public string RxAmount3
		{
			get
			{
				return RxAmount(2);
			}
		}

		private string InsurerAmount(ushort index)
		{
			var transactions = ClaimTransactions(false);
			if (index > (transactions.Length - 1))
				return string.Empty;

			// Only an acknowledged claim has amounts worth printing; any other status leaves the
			// slot blank.
			if (transactions[index].ClaimStatus != ClaimStatus.Acknowledged)
				return string.Empty;

			// A null PlanPays prints as zero in "F" format, not as blank.
			return transactions[index].PlanPays.GetValueOrDefault().ToString("F");
		}

		[PrintingMetaData(PrintingMetaDataItem.InsurerAmount1)]
		public string InsurerAmount1
		{
			get
			{
				return InsurerAmount(0);
			}
		}

		[PrintingMetaData(PrintingMetaDataItem.InsurerAmount2)]
		public string InsurerAmount2
		{
			get
			{
				return InsurerAmount(1);
			}
		}

		[PrintingMetaData(PrintingMetaDataItem.InsurerAmount3)]
		public string InsurerAmount3
		{
			get
			{
				return InsurerAmount(2);
			}
		}

		[PrintingMetaData(PrintingMetaDataItem.InsurerAmount4)]
		public string InsurerAmount4
		{
			get
			{
				return InsurerAmount(3);
			}
		}

        private string DeductibleAmount(ushort index)
        {
			var transactions = ClaimTransactions(false);
            if (index > (transactions.Length - 1))
                return string.Empty;

            if (transactions[index].ClaimStatus != ClaimStatus.Acknowledged)
                return string.Empty;

            // A null deductible prints as zero, so an acknowledged claim always shows a value in
            // this slot.
            return transactions[index].DeductibleToCollect.GetValueOrDefault().ToString("F");
        }

        [PrintingMetaData(PrintingMetaDataItem.DeductibleAmount1)]
        public string DeductibleAmount1
        {
            get
            {
                return DeductibleAmount(0);
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.DeductibleAmount2)]
        public string DeductibleAmount2
        {
            get
            {
                return DeductibleAmount(1);
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.DeductibleAmount3)]
        public string DeductibleAmount3
        {
            get
            {
                return DeductibleAmount(2);
            }
        }

        private string CoInsurerAmount(ushort index)
        {
			var transactions = ClaimTransactions(false);
            if (index > (transactions.Length - 1))
                return string.Empty;

            if (transactions[index].ClaimStatus != ClaimStatus.Acknowledged)
                return string.Empty;

            // Copay and coinsurance are printed as one amount; for example, 5.00 copay plus 2.50
            // coinsurance gives "7.50".
            return (transactions[index].CopayToCollect.GetValueOrDefault() + transactions[index].CoInsuranceToCollect.GetValueOrDefault()).ToString("F");
        }

        [PrintingMetaData(PrintingMetaDataItem.CoInsurerAmount1)]
        public string CoInsurerAmount1
        {
            get
            {
                return CoInsurerAmount(0);
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.CoInsurerAmount2)]
        public string CoInsurerAmount2
        {
            get
            {
                return CoInsurerAmount(1);
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.CoInsurerAmount3)]
        public string CoInsurerAmount3
        {
            get
            {
                return CoInsurerAmount(2);
            }
        }

        private string SurplusNotCoveredAmount(ushort index)
        {
            var transactions = ClaimTransactions(false);
            if (index <= (transactions.Length - 1))
            {
                if (transactions[index].ClaimStatus == ClaimStatus.Acknowledged)
                {
                    // A paper-claim transaction gets a surplus line only when a later acknowledged
                    // transaction (higher ClaimSequence) exists among the non-cash ones; other
                    // adjudicators need only their own acknowledgement.
                    if (!transactions[index].IsPaperClaimAdjudicator() || transactions.Any(c => (c.ClaimStatus == ClaimStatus.Acknowledged && c.ClaimSequence > transactions[index].ClaimSequence)))
                    {
						// The part of the total not covered at this slot. For example, 100 - 0
						// previously paid - 70 plan - 10 deductible - 5 coinsurance - 5 copay =
						// 10.
						var surplusNotCovered = _totalCost
							- transactions[index].PreviouslyPaid.GetValueOrDefault()
							- transactions[index].PlanPays.GetValueOrDefault()
							- transactions[index].DeductibleToCollect.GetValueOrDefault()
							- transactions[index].CoInsuranceToCollect.GetValueOrDefault()
							- transactions[index].CopayToCollect.GetValueOrDefault();

						// Zero or negative results print nothing; otherwise the output is the
						// localized label followed by the amount, as in "<label>: 10.00".
						return surplusNotCovered <= 0 ? string.Empty : $"{GetLocalizedValue(PrintingTemplateTag.PrescriptionSurplusNotCoveredText)}: {surplusNotCovered.ToString("F")}";
                    }
                }
            }
            return string.Empty;
        }

        [PrintingMetaData(PrintingMetaDataItem.SurplusNotCoveredAmount1)]
        public string SurplusNotCoveredAmount1
        {
            get
            {
                return SurplusNotCoveredAmount(0);
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.SurplusNotCoveredAmount2)]
        public string SurplusNotCoveredAmount2
        {
            get
            {
                return SurplusNotCoveredAmount(1);
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.SurplusNotCoveredAmount3)]
        public string SurplusNotCoveredAmount3
        {
            get
            {
                return SurplusNotCoveredAmount(2);
            }
        }

        /// <summary>
        /// Returns the base class's Visible or Collapsed string, so the template can show or hide a
        /// block. Visible is returned only for an in-range, acknowledged transaction whose
        /// adjudicator is RAMQ.
        /// </summary>
        private string IsRamqInsurer(ushort index)
        {
			var transactions = ClaimTransactions(false);
            var returnValue = Collapsed;
            var isInsurer = Visible;
            if (index > (transactions.Length - 1))
                return returnValue;

            if (transactions[index].ClaimStatus != ClaimStatus.Acknowledged)
                return returnValue;

            if (!transactions[index].IsRamqAdjudicator())
                return returnValue;

            return isInsurer;
        }

        [PrintingMetaData(PrintingMetaDataItem.IsRamqInsurer1)]
        public string IsRamqInsurer1
        {
            get
            {
                return IsRamqInsurer(0);
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.IsRamqInsurer2)]
        public string IsRamqInsurer2
        {
            get
            {
                return IsRamqInsurer(1);
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.IsRamqInsurer3)]
        public string IsRamqInsurer3
        {
            get
            {
                return IsRamqInsurer(2);
            }
        }

        private string PrescriptionClaimResult(BaseClaimTransactionDataContract claimTransaction)
        {
			// Paper-claim transactions print no status line at all, not even the status text.
			if (claimTransaction.IsPaperClaimAdjudicator())
                return string.Empty;
			
			// Localized status text. An acknowledged claim with a reference number gets ":
			// <number>" appended in invariant culture, so the digits do not depend on the print
			// culture.
			var claimResult = EnumHelper<ClaimStatus>.GetLocalizedText(claimTransaction.ClaimStatus, CultureInfo);
            if (claimTransaction.ClaimStatus == ClaimStatus.Acknowledged)
			{
				if (claimTransaction.ReferenceNumber.HasValue)
					claimResult += $": {claimTransaction.ReferenceNumber.Value.ToString(CultureInfo.InvariantCulture)}";
			}

			// Response code messages are filtered by ListNotToPrint and appended directly after
			// the status, with no separator added here.
			var messages = claimTransaction.CommunicationResponseCodes.DisplayedMessage(ListNotToPrint, false, false, CultureInfo);
			if (messages.Length != 0)
				claimResult += messages.ToString();

			return claimResult;
        }

        private string PrescriptionClaimResult(ushort index)
        {
            var claimTransactions = ClaimTransactions(false);
            if (index > (claimTransactions.Length - 1))
            {
                // With no non-cash transaction, slot 0 says the prescription is not covered, but
                // only for an insured patient; an uninsured patient gets a blank line.
                if (index == 0 && _patientHasInsurance)
                    return EnumHelper<PrintingTemplateTag>.GetLocalizedText(PrintingTemplateTag.PrescriptionUncoveredByInsuranceText, CultureInfo);
                return string.Empty;
            }
            return PrescriptionClaimResult(claimTransactions[index]);
        }

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionClaimResult1)]
        public string PrescriptionClaimResult1
        {
            get
            {
                return PrescriptionClaimResult(0);
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionClaimResult2)]
        public string PrescriptionClaimResult2
        {
            get
            {
                return PrescriptionClaimResult(1);
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionClaimResult3)]
        public string PrescriptionClaimResult3
        {
            get
            {
                return PrescriptionClaimResult(2);
            }
        }
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionCumulativeContribution1)]
        public string PrescriptionCumulativeContribution1
        {
            get
            {
                return PrescriptionCumulativeContribution(0);
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionCumulativeContribution2)]
        public string PrescriptionCumulativeContribution2
        {
            get
            {
                return PrescriptionCumulativeContribution(1);
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionCumulativeContribution3)]
        public string PrescriptionCumulativeContribution3
        {
            get
            {
                return PrescriptionCumulativeContribution(2);
            }
        }

        private string PrescriptionCumulativeContribution(ushort index)
        {
            // The slot is blank unless both stored arrays are non-empty. A cash-only transaction
            // list passes this check but fails the slot range check below.
            if (_claimTransactions == null || !_claimTransactions.Any() || _claimResults == null || !_claimResults.Any())
                return string.Empty;


            var claimTransactions = ClaimTransactions(false);
            if (index > (claimTransactions.Length - 1))
                return string.Empty;
            var sb = new StringBuilder();
            var transaction = claimTransactions[index];
            // Only result rows with the same coverage status unique id as this slot's transaction
            // are kept. A transaction with no coverage status matches nothing, so the result is
            // empty.
            var claimResult = _claimResults.Where(c => ((transaction.CoverageStatus != null && c.CoverageStatusUniqueId == transaction.CoverageStatus.UniqueId))).OrderBy(c => c.Index).GroupBy(c => c.Index).ToList();

            // Groups whose Index is null are skipped, so only numbered rows print.
            foreach (var row in from row in claimResult where row != null where row.Key.HasValue select row)
            {
                var contributionMonth = row.FirstOrDefault(r => r.Field == ClaimResultField.ContributionMonthCode);
                var cumulativeContribution = row.FirstOrDefault(r => r.Field == ClaimResultField.CumulativeContribution);
                var deductibleCredit = row.FirstOrDefault(r => r.Field == ClaimResultField.DeductibleCredit);

                // A row is dropped only when both values are the exact text "0.00"; a value such
                // as "0" does not match and still prints.
                if (cumulativeContribution != null && cumulativeContribution.Value == "0.00" && deductibleCredit != null && deductibleCredit.Value == "0.00")
                    continue;

                // Builds "$Bold$month$EndBold$ cumulative/credit " with the month cut to 7
                // characters. The slash appears only when both values exist; for example, month
                // "ABCDEFGHI", "12.50" and "3.00" give "$Bold$ABCDEFG$EndBold$ 12.50/3.00 ".
                var texteCumResdataText = $"{(contributionMonth != null ? "$Bold$" + (contributionMonth.Value != null && contributionMonth.Value.Length > 7? contributionMonth.Value.Substring(0, 7): contributionMonth.Value) + "$EndBold$" : string.Empty)} {(cumulativeContribution != null ? cumulativeContribution.Value : string.Empty)}{((cumulativeContribution != null && deductibleCredit != null) ? "/" : string.Empty)}{(deductibleCredit != null ? deductibleCredit.Value : string.Empty)} ";

                // A row with none of the three fields yields only spaces, and the trim keeps it
                // out.
                if (!string.IsNullOrEmpty(texteCumResdataText.Trim()))
                    sb.Append(texteCumResdataText);
            }
            // The localized heading is added only when at least one row was appended, so an empty
            // result stays empty.
            if (sb.Length > 0)
                sb.Insert(0, EnumHelper<PrintingTemplateTag>.GetLocalizedText(PrintingTemplateTag.PrescriptionCumResText, CultureInfo) + " ");
            return sb.ToString();
        }

        private string DeductibleToDate(ushort index)
        {
            var claimTransactions = ClaimTransactions(false);
            if (index > (claimTransactions.Length - 1))
                return string.Empty;

            // Only a third message line that starts with "ODB $", compared in upper case, counts
            // as a deductible-to-date message; it is returned unchanged.
            if (string.IsNullOrEmpty(claimTransactions[index].MessageData3) || !claimTransactions[index].MessageData3.ToUpper().StartsWith("ODB $"))
                return string.Empty;

            return claimTransactions[index].MessageData3;
        }

        [PrintingMetaData(PrintingMetaDataItem.PrescriptionDeductibleToDate)]
        public string PrescriptionDeductibleToDate
        {
            get
            {
                // Slots 0, 1 and 2 are searched in order, and the first matching message wins;
                // later slots are ignored once one is found.
                var deductibleToDate = DeductibleToDate(0);
                if (string.IsNullOrEmpty(deductibleToDate))
                    deductibleToDate = DeductibleToDate(1);

                if (string.IsNullOrEmpty(deductibleToDate))
                    deductibleToDate = DeductibleToDate(2);

                return string.IsNullOrEmpty(deductibleToDate)
                    ? string.Empty
                    : $"{GetLocalizedValue(PrintingTemplateTag.PrescriptionDeductibleToDateText)} {deductibleToDate}";
            }
        }

        /// <summary>
        /// The index selects a numbered result row, not a transaction; rows always come from the
        /// first non-cash transaction's coverage status.
        /// </summary>
        public string ContributionMonth(ushort index)
        {

            if (_claimTransactions == null || !_claimTransactions.Any() || _claimResults == null || !_claimResults.Any())
                return string.Empty;

            var claimTransactions = ClaimTransactions(false);
            if (!claimTransactions.Any())
                return string.Empty;

            var transaction = claimTransactions[0];
            var rowIndexes = (_claimResults.Where(
                c => transaction.CoverageStatus != null && c.CoverageStatusUniqueId == transaction.CoverageStatus.UniqueId &&
                    c.Index.HasValue).OrderBy(c => c.Index).GroupBy(c => c.Index)).ToList();

            // Rows are ordered by Index, so index 0 is the lowest numbered row. An index at or
            // past the row count returns empty.
            if (rowIndexes.Any(row => (row != null && row.Key.HasValue)) && (rowIndexes.Count > index))
            {
                var contributionMonth = rowIndexes[index].FirstOrDefault(r => r.Field == ClaimResultField.ContributionMonthCode);
                if (contributionMonth == null) return string.Empty;
                // The month is cut to its first 7 characters, the same as in the printed
                // contribution text.
                return contributionMonth.Value != null && contributionMonth.Value.Length > 7 ? contributionMonth.Value.Substring(0, 7) : contributionMonth.Value;
            }
            return string.Empty;
        }

        /// <summary>
        /// decimal.MaxValue means "no value": it is returned when there are no transactions, no
        /// results, no row at this index or no cumulative field.
        /// </summary>
        public decimal CumulativeContribution(ushort index)
        {
            if (_claimTransactions == null || !_claimTransactions.Any() || _claimResults == null || !_claimResults.Any())
                return decimal.MaxValue;

            var claimTransactions = ClaimTransactions(false);
            if (!claimTransactions.Any())
                return decimal.MaxValue;

            var transaction = claimTransactions[0];
            var rowIndexes = (_claimResults.Where(
                c => transaction.CoverageStatus != null && c.CoverageStatusUniqueId == transaction.CoverageStatus.UniqueId &&
                    c.Index.HasValue).OrderBy(c => c.Index).GroupBy(c => c.Index)).ToList();

            if (rowIndexes.Any(row => (row != null && row.Key.HasValue)) && (rowIndexes.Count > index))
            {
                var cumulativeContribution = rowIndexes[index].FirstOrDefault(r => r.Field == ClaimResultField.CumulativeContribution);
                if (cumulativeContribution != null)
                {
                    decimal value;
                    // decimal.TryParse uses the current culture here. A value that does not parse
                    // leaves value at 0, so the method returns 0 and not MaxValue.
                    decimal.TryParse(cumulativeContribution.Value, out value);
                    return value;
                }
            }
            return decimal.MaxValue;
        }

        public bool HasValidClaimTransactions(DateTime? prescriptionServiceDate, bool isPatientEstablishment, DateTime? workDate, TimeZoneInfo timeZoneInfo)
        {
            // Cash transactions count here, unlike in the slot helpers.
            var result = ClaimTransactions(true);
            if (!prescriptionServiceDate.HasValue)
                return (result != null && result.Any());

            if (!isPatientEstablishment)
                return result.Any(ct => ct.TransactionDate.Date >= prescriptionServiceDate.Value.ToLocalTime().Date);
            
            // For a patient establishment the transactions are not examined. The default working
            // date is today's date in the given time zone, and workDate overrides it when
            // supplied.
            var selectedWorkingDate = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, timeZoneInfo).Date;
            if (workDate.HasValue)
                selectedWorkingDate = workDate.Value;

            // True when the service date, moved into the given time zone, falls on or before the
            // working date; a service dated the day after the working date gives false.
            return (TimeZoneInfo.ConvertTime(prescriptionServiceDate.Value.ToLocalTime(), timeZoneInfo).Date <= selectedWorkingDate);
        }
    }
}
