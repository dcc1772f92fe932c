/*
 * Wraps one claim response object, passed in at construction, and exposes its fields as display
 * strings for a response preview window. Each property reads the held response every time it is
 * read and returns null when the response or the single value is missing, so nothing is cached.
 * Nullable numbers go through their default ToString, collections are joined with a comma and a
 * space, the authorization date gets a fixed year-month-day pattern, and the raw message text is
 * trimmed. ParsedResponse chains most of these properties into one labeled, multi-line text block,
 * and the finalizer hands off to the inherited Dispose.
 */
using System;
using System.Linq;
using Pharmacy.Presentation.Module.Prescription.Resources;
using Pharmacy.Presentation.Container;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Claim;
using System.Windows;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    /// <summary>
    /// Gives the base constructor its own type name as its string argument, and otherwise holds
    /// only the response it was built with.
    /// </summary>
    public class CommunicationPreviewResponseViewModel : ContainerViewModel
    {
        #region Private Fields
        /// <summary>
        /// May be null, because the constructor does not check it, and that is why every getter
        /// below guards against null before reading a member.
        /// </summary>
        private readonly ClaimResponseDataContract _claimResponseDataContract;
        #endregion

        #region "Constructor"
        /// <summary>
        /// A null argument is accepted: each data property then returns null, and ParsedResponse
        /// still yields every label, each followed by an empty value.
        /// </summary>
        public CommunicationPreviewResponseViewModel(ClaimResponseDataContract claimResponseDataContract): base(typeof(CommunicationPreviewResponseViewModel).Name)
        {
            _claimResponseDataContract = claimResponseDataContract;
        }
        #endregion

        #region Proprerties
        public String WindowTitle
        {
            get
            {
                // Read from the Global resource class on each access rather than stored, so the
                // title is whatever that resource returns at binding time.
                return Global.TitleCommunicationResponsePreview;
            }
        }

        public String ResponseStatus
        {
            get
            {
                // Passed through unchanged, so null covers both a missing response and a missing
                // status.
                return _claimResponseDataContract?.ResponseStatus;
            }

        }

        public String ResponseCodes
        {
            get
            {
                return _claimResponseDataContract?.ResponseCodes;
            }
        }

        public String MessageError
        {
            get
            {
                // Both the response and its MessageError object must be present, because the shown
                // text is the Current member of MessageError and not the object itself.
                if (_claimResponseDataContract != null && _claimResponseDataContract.MessageError != null)
                {
                    return _claimResponseDataContract.MessageError.Current;
                }

                return null;
            }
        }

        public long? ReferenceNumber
        {
            get
            {
                // Stays a nullable long so bindings receive null rather than zero; ParsedResponse
                // turns it into text only when it concatenates it.
                return _claimResponseDataContract?.ReferenceNumber;
            }
        }

        public String AutorisationDate
        {
            get
            {
                // Only the date part is kept; the time of day is dropped by the format, and the
                // hyphens are literal, so the layout does not follow the culture's date order.
                if (_claimResponseDataContract != null && _claimResponseDataContract.AutorisationDate.HasValue)
                {
                    return _claimResponseDataContract.AutorisationDate.Value.ToString("yyyy-MM-dd");
                }

                return null;
            }
        }

        public String InsuranceClaimStatus
        {
            get
            {
                // The null-conditional operator yields null when there is no response; otherwise
                // the result is whatever ToString gives for the status value's type.
                return _claimResponseDataContract?.InsuranceClaimStatus.ToString();
            }
        }

        public String DrugCostAuthorized
        {
            get
            {
                if (_claimResponseDataContract != null)
                {
                    // The HasValue check matters because ToString on an empty nullable returns an
                    // empty string, not null, so without it the view would get "" instead of null.
                    if( _claimResponseDataContract.DrugCostAuthorized.HasValue)
                    {
                        // Numeric ToString with no arguments follows the current thread culture,
                        // so a fraction may show a point or a comma as its decimal separator.
                        return _claimResponseDataContract.DrugCostAuthorized.ToString();
                    }
                }

                return null;
            }
        }

        public String DrugCostPaid
        {
            get
            {
                if (_claimResponseDataContract != null)
                {
                    if (_claimResponseDataContract.DrugCostPaid.HasValue)
                    {
                        return _claimResponseDataContract.DrugCostPaid.ToString();
                    }
                }

                return null;
            }
        }

        public String CostUpchargePaid
        {
            get
            {
                if (_claimResponseDataContract != null)
                {
                    if (_claimResponseDataContract.CostUpchargePaid.HasValue)
                    {
                        return _claimResponseDataContract.CostUpchargePaid.ToString();
                    }
                }

                return null;
            }
        }

        public String GenericIncentivePaid
        {
            get
            {
                if (_claimResponseDataContract != null)
                {
                    if (_claimResponseDataContract.GenericIncentivePaid.HasValue)
                    {
                        return _claimResponseDataContract.GenericIncentivePaid.ToString();
                    }
                }

                return null;
            }
        }

        public String ProfessionalFeeAuthorized
        {
            get
            {
                if (_claimResponseDataContract != null)
                {
                    if (_claimResponseDataContract.ProfessionalFeeAuthorized.HasValue)
                    {
                        return _claimResponseDataContract.ProfessionalFeeAuthorized.ToString();
                    }
                }

                return null;
            }
        }

        public String ProfessionalFeePaid
        {
            get
            {
                if (_claimResponseDataContract != null)
                {
                    if (_claimResponseDataContract.ProfessionalFeePaid.HasValue)
                    {
                        return _claimResponseDataContract.ProfessionalFeePaid.ToString();
                    }
                }

                return null;
            }
        }

        public String CompoundChargePaid
        {
            get
            {
                if (_claimResponseDataContract != null)
                {
                    if (_claimResponseDataContract.CompoundChargePaid.HasValue)
                    {
                        return _claimResponseDataContract.CompoundChargePaid.ToString();
                    }
                }

                return null;
            }
        }

        public String SpecialServiceFeePaid
        {
            get
            {
                if (_claimResponseDataContract != null)
                {
                    if (_claimResponseDataContract.SpecialServiceFeePaid.HasValue)
                    {
                        return _claimResponseDataContract.SpecialServiceFeePaid.ToString();
                    }
                }

                return null;
            }
        }

        public String FirstDetailMonth
        {
            get
            {
                if (_claimResponseDataContract != null)
                {
                    if (_claimResponseDataContract.FirstDetailMonth != null)
                    {
                        // Joins all entries with a comma and a space, so entries a, b and c become
                        // "a, b, c"; an empty collection gives an empty string, while a null one
                        // gives null.
                        return string.Join(", ", _claimResponseDataContract.FirstDetailMonth);
                    }
                }

                return null;
            }
        }

        public String MonthlyCoverageAmount
        {
            get
            {
                if (_claimResponseDataContract != null)
                {
                    if (_claimResponseDataContract.MonthlyCoverageAmount != null)
                    {
                        // Same joining rule as FirstDetailMonth: a null collection gives null, an
                        // empty one gives an empty string.
                        return string.Join(", ", _claimResponseDataContract.MonthlyCoverageAmount);
                    }
                }

                return null;
            }
        }

        public String MonthlyFranchise
        {
            get
            {
                if (_claimResponseDataContract != null)
                {
                    if (_claimResponseDataContract.MonthlyFranchise != null)
                    {
                        // Built in the same way as the other monthly lists.
                        return string.Join(", ", _claimResponseDataContract.MonthlyFranchise);
                    }
                }

                return null;
            }
        }

        public String MonthlyCopay
        {
            get
            {
                if (_claimResponseDataContract != null)
                {
                    if (_claimResponseDataContract.MonthlyCopay != null)
                    {
                        return string.Join(", ", _claimResponseDataContract.MonthlyCopay);
                    }
                }

                return null;
            }
        }

        public String MonthlyCumulatedContribution
        {
            get
            {
                if (_claimResponseDataContract != null)
                {
                    if (_claimResponseDataContract.MonthlyCumulatedContribution != null)
                    {
                        return string.Join(", ", _claimResponseDataContract.MonthlyCumulatedContribution);
                    }
                }

                return null;
            }
        }

        public String MonthlyResidualAmountBeforeCeiling
        {
            get
            {
                if (_claimResponseDataContract != null)
                {
                    if (_claimResponseDataContract.MonthlyResidualAmountBeforeCeiling != null)
                    {
                        return string.Join(", ", _claimResponseDataContract.MonthlyResidualAmountBeforeCeiling);
                    }
                }

                return null;
            }
        }

        public String CalculatedRefillDate
        {
            get
            {
                // Already a string on the response, so it is shown exactly as received, with none
                // of the date formatting that AutorisationDate gets.
                return _claimResponseDataContract?.CalculatedRefillDate;
            }
        }

        public String CopayToCollect
        {
            get
            {
                if (_claimResponseDataContract != null)
                {
                    if (_claimResponseDataContract.CopayToCollect.HasValue)
                    {
                        // Like the other amounts, an empty value becomes null here instead of the
                        // empty string that Nullable ToString would give.
                        return _claimResponseDataContract.CopayToCollect.ToString();
                    }
                }

                return null;
            }
        }

        public String DeductibleToCollect
        {
            get
            {
                if (_claimResponseDataContract != null)
                {
                    if (_claimResponseDataContract.DeductibleToCollect.HasValue)
                    {
                        return _claimResponseDataContract.DeductibleToCollect.ToString();
                    }
                }

                return null;
            }
        }

        public String CoInsuranceToCollect
        {
            get
            {
                if (_claimResponseDataContract != null)
                {
                    if (_claimResponseDataContract.CoInsuranceToCollect.HasValue)
                    {
                        return _claimResponseDataContract.CoInsuranceToCollect.ToString();
                    }
                }

                return null;
            }
        }

        public String PlanPays
        {
            get
            {
                if (_claimResponseDataContract != null)
                {
                    if (_claimResponseDataContract.PlanPays.HasValue)
                    {
                        return _claimResponseDataContract.PlanPays.ToString();
                    }
                }

                return null;
            }
        }

        public String Response
        {
            get
            {
                if (_claimResponseDataContract != null)
                {
                    if( _claimResponseDataContract.MessageData != null)
                    {
                        // The order of the two trims matters. Trim() strips whitespace only up to
                        // the first non-whitespace character, and NUL is not whitespace, so "
                        // ABC\0\0" becomes "ABC\0\0", and Trim('\0') then gives "ABC". A space
                        // between the text and the padding stays, so "ABC \0" ends as "ABC ".
                        return _claimResponseDataContract.MessageData.Trim().Trim('\0');
                    }
                }

                return null;
            }
        }

        public String MessageData1
        {
            get
            {
                // The three numbered message fields are passed through untouched, unlike Response,
                // which gets trimmed.
                return _claimResponseDataContract?.MessageData1;
            }
        }

        public String MessageData2
        {
            get
            {
                return _claimResponseDataContract?.MessageData2;
            }
        }

        public String MessageData3
        {
            get
            {
                return _claimResponseDataContract?.MessageData3;
            }
        }

        public String WholesalerMarginAuthorized
        {
            get
            {
                if (_claimResponseDataContract != null)
                {
                    if (_claimResponseDataContract.WholesalerMarginAuthorized.HasValue)
                    {
                        // Same null-preserving conversion as the other amounts; in ParsedResponse
                        // it comes right after Drug Cost Paid.
                        return _claimResponseDataContract.WholesalerMarginAuthorized.ToString();
                    }
                }

                return null;
            }
        }

        public String ParsedResponse
        {
            get
            {
                // Rebuilt from the properties above on every read. String concatenation turns null
                // into an empty string, so a missing value shows as a bare label such as "Plan
                // Pays: ". The doubled Environment.NewLine pairs put blank lines between the
                // status, payment, collection and message groups. The trimmed Response text is not
                // part of this block.
                return "Response Status: " + ResponseStatus + Environment.NewLine +
                       "Response Codes: " + ResponseCodes + Environment.NewLine +
                       "Error Message: " + MessageError + Environment.NewLine + Environment.NewLine +
                       "Reference Number: " + ReferenceNumber + Environment.NewLine +
                       "Authorization Date: " + AutorisationDate + Environment.NewLine +
                       "Insurance Claim Status: " + InsuranceClaimStatus + Environment.NewLine +
                       "Drug Cost Authorized: " + DrugCostAuthorized + Environment.NewLine +
                       "Drug Cost Paid: " + DrugCostPaid + Environment.NewLine +
                       "Wholesaler Margin Authorized: " + WholesalerMarginAuthorized + Environment.NewLine +
                       "Cost Upcharge Paid: " + CostUpchargePaid + Environment.NewLine +
                       "Generic Incentive Paid: " + GenericIncentivePaid + Environment.NewLine +
                       "Professional Fee Authorized: " + ProfessionalFeeAuthorized + Environment.NewLine +
                       "Professional Fee Paid: " + ProfessionalFeePaid + Environment.NewLine +
                       "Compound Charge Paid: " + CompoundChargePaid + Environment.NewLine +
                       "Special Service Fee Paid: " + SpecialServiceFeePaid + Environment.NewLine +
                       "First Detail Month: " + FirstDetailMonth + Environment.NewLine +
                       "Monthly Coverage Amount: " + MonthlyCoverageAmount + Environment.NewLine +
                       "Monthly Copay: " + MonthlyCopay + Environment.NewLine +
                       "Monthly Cumulated Contribution: " + MonthlyCumulatedContribution + Environment.NewLine +
                       "Monthly Residual Amount Before Ceiling: " + MonthlyResidualAmountBeforeCeiling + Environment.NewLine +
                       "Calculated Refill Date: " + CalculatedRefillDate + Environment.NewLine + Environment.NewLine +
                       "Copay To Collect: " + CopayToCollect + Environment.NewLine +
                       "Deductible To Collect: " + DeductibleToCollect + Environment.NewLine +
                       "CoInsurance To Collect: " + CoInsuranceToCollect + Environment.NewLine + Environment.NewLine +
                       "Plan Pays: " + PlanPays + Environment.NewLine + Environment.NewLine +
                       "MessageData1: " + MessageData1 + Environment.NewLine +
                       "MessageData2: " + MessageData2 + Environment.NewLine +
                       "MessageData3: " + MessageData3 + Environment.NewLine;

            }
        }
        #endregion

        #region Destructor
        /// <summary>
        /// Runs on the garbage collector's finalizer thread, at a time the collector picks, and
        /// calls the Dispose that the class inherits from its base.
        /// </summary>
        ~CommunicationPreviewResponseViewModel()
        {
            this.Dispose();
        }
        #endregion
    }
}
