/*
 * Turns a list of claim-result field/value pairs into the display values of one monthly claim
 * result: the first detail month and five monthly amounts. The converting constructor fills the
 * backing fields in one pass and raises a single all-properties notification. Ceiling is computed
 * on every read from two of the stored amounts and has no change notification of its own. It is
 * refreshed only by the all-properties notifications, from ConvertClaimResults or
 * RaisePropertiesChanged.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Infrastructure.Common.Converter;
using Infrastructure.DataContract.Enum;
using Infrastructure.WPF.Enums;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Converter;

namespace Pharmacy.Presentation.ViewModel
{
    public class ClaimResultItemViewModel : ContainerViewModel
    {
        private string _firstDetailMonth;
        private decimal? _monthlyCoverageAmount;
        private decimal? _monthlyFranchise;
        private decimal? _monthlyCopay;
        private decimal? _monthlyCumulatedContribution;
        private decimal? _monthlyResidualAmountBeforeCeiling;

        /// <summary>
        /// Leaves every value null, so Ceiling reads 0 until values are set.
        /// </summary>
        public ClaimResultItemViewModel()
            : base(nameof(ClaimResultItemViewModel))
        {
        }

        public ClaimResultItemViewModel(IEnumerable<PrescriptionServiceClaimResultDataContract> prescriptionServiceClaimResultDataContracts)
            : base(nameof(ClaimResultItemViewModel))
        {
            ConvertClaimResults(prescriptionServiceClaimResultDataContracts);
        }

        /// <summary>
        /// An empty property name tells WPF bindings that every property changed, including the
        /// derived Ceiling.
        /// </summary>
        public void RaisePropertiesChanged()
        {
            RaisePropertyChanged(string.Empty);
        }

        /// <summary>
        /// A null list returns without any notification. Fields not in the list keep their current
        /// values. If a field appears twice, the later item wins.
        /// </summary>
        protected void ConvertClaimResults(IEnumerable<PrescriptionServiceClaimResultDataContract> prescriptionServiceClaimResultDataContracts)
        {
            if (prescriptionServiceClaimResultDataContracts == null) return;

            DecimalCultureConverter converter = new DecimalCultureConverter();

            foreach (PrescriptionServiceClaimResultDataContract item in prescriptionServiceClaimResultDataContracts)
            {
                // Fields other than the six listed are ignored.
                switch (item.Field)
                {
                    case ClaimResultField.FirstDetailMonth:
                        // This goes through the property setter, so it raises its own notification
                        // as well as the one at the end. The explicit string cast throws if the
                        // converter returns a non-string.
                        FirstDetailMonth = (string)FormatTypeConverter.Convert(item.FormatType, item.Value);
                        break;
                    case ClaimResultField.RamqMntAssuRamqMois:
                        // The amounts are written to the backing fields, bypassing the setters;
                        // the single notification at the end covers them. ConvertBack parses the
                        // text with two decimal digits, and its result may be null.
                        _monthlyCoverageAmount = (decimal?)converter.ConvertBack(item.Value, NumberOfDigits.Two);
                        break;
                    case ClaimResultField.RamqMntFrnchMois:
                        _monthlyFranchise = (decimal?)converter.ConvertBack(item.Value, NumberOfDigits.Two);
                        break;
                    case ClaimResultField.RamqMntCoassMois:
                        _monthlyCopay = (decimal?)converter.ConvertBack(item.Value, NumberOfDigits.Two);
                        break;
                    case ClaimResultField.RamqMntCumulContbMois:
                        _monthlyCumulatedContribution = (decimal?)converter.ConvertBack(item.Value, NumberOfDigits.Two);
                        break;
                    case ClaimResultField.RamqMntRsiduAvnPlafMois:
                        _monthlyResidualAmountBeforeCeiling = (decimal?)converter.ConvertBack(item.Value, NumberOfDigits.Two);
                        break;
                    default:
                        break;
                }
            }

            // One notification for all properties replaces a separate one for each field written
            // directly above.
            RaisePropertyChanged(string.Empty);
        }

        public string FirstDetailMonth
        {
            get { return _firstDetailMonth; }
            set
            {
                _firstDetailMonth = value;
                RaisePropertyChanged(() => FirstDetailMonth);
            }
        }

        public decimal? MonthlyCoverageAmount
        {
            get { return _monthlyCoverageAmount; }
            set
            {
                _monthlyCoverageAmount = value;
                RaisePropertyChanged(() => MonthlyCoverageAmount);
            }
        }

        public decimal? MonthlyFranchise
        {
            get { return _monthlyFranchise; }
            set
            {
                _monthlyFranchise = value;
                RaisePropertyChanged(() => MonthlyFranchise);
            }
        }

        public decimal? MonthlyCopay
        {
            get { return _monthlyCopay; }
            set
            {
                _monthlyCopay = value;
                RaisePropertyChanged(() => MonthlyCopay);
            }
        }

        public decimal? MonthlyCumulatedContribution
        {
            get { return _monthlyCumulatedContribution; }
            set
            {
                _monthlyCumulatedContribution = value;
                RaisePropertyChanged(() => MonthlyCumulatedContribution);
            }
        }

        public decimal? MonthlyResidualAmountBeforeCeiling
        {
            get { return _monthlyResidualAmountBeforeCeiling; }
            set
            {
                _monthlyResidualAmountBeforeCeiling = value;
                RaisePropertyChanged(() => MonthlyResidualAmountBeforeCeiling);
            }
        }

        /// <summary>
        /// A missing amount counts as zero. For example, a contribution of 30.00 with a residual of
        /// 12.25 gives 42.25, and 30.00 with a null residual gives 30.00. Setting either source
        /// property does not raise a notification for Ceiling.
        /// </summary>
        public decimal Ceiling
        {
            get
            {
                var cumulatedContribution = _monthlyCumulatedContribution.HasValue ? _monthlyCumulatedContribution.Value : decimal.Zero;
                var residualAmountBeforeCeiling = _monthlyResidualAmountBeforeCeiling.HasValue ? _monthlyResidualAmountBeforeCeiling.Value : decimal.Zero;
                return cumulatedContribution + residualAmountBeforeCeiling;
            }
        }
    }
}
