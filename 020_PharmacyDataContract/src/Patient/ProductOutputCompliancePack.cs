/*
 * Display model for one product output in a compliance pack. The constructor copies the column
 * values, stores the summary and culture name, and starts an empty detail collection. The
 * read-only properties derive padded numbers, formatted quantities and rejection details from
 * Summary on every read. They return empty text, null or false when Summary or its signature parts
 * are missing.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Pharmacy.DataContract.CompliancePack;

namespace Pharmacy.DataContract.Patient
{
    public class ProductOutputCompliancePack
    {
        /// <summary>
        /// The class constructor
        /// </summary>
        /// <param name="values">Values for display</param>
        /// <param name="summary">Summary containing additional information</param>
        /// <param name="activeCultureName">Culture name used to select en or fr displayed texts</param>
        /// <param name="isPrescriptionServiceDeleted">Whether the prescription service associated to this product output is deleted or not</param>
        public ProductOutputCompliancePack(IEnumerable<string> values, OutputDetailSummaryDataContract summary, string activeCultureName, bool isPrescriptionServiceDeleted)
        {
            Summary = summary;
            IsPrescriptionServiceDeleted = isPrescriptionServiceDeleted;

            // values must not be null because it is enumerated. Copying into a new list keeps
            // later changes to the source out of Columns.
            Columns = new List<string>();
            foreach (string value in values)
            {
                Columns.Add(value);
            }
            // The collection is observable, so bound views see details added after construction.
            ProductOutputCompliancePackDetails = new ObservableCollection<ProductOutputCompliancePackDetail>();

            _activeCultureName = activeCultureName;
        }

        /// <summary>
        /// Read only by RejectionReason to choose the language.
        /// </summary>
        private readonly string _activeCultureName;

        public OutputDetailSummaryDataContract Summary { get; set; }

        public ObservableCollection<ProductOutputCompliancePackDetail> ProductOutputCompliancePackDetails { get; set; }

        public List<string> Columns { get; set; }

        /// <summary>
        /// Wraps Summary.RxNumber in RxNumber and formats it with To8DigitsString; empty when
        /// Summary is null.
        /// </summary>
        public string RxNumberPadded
        {
            get
            {
                return Summary == null? string.Empty : Prescription.RxNumberExtensions.To8DigitsString(new Prescription.RxNumber(Summary.RxNumber));
            }
        }

        public string TxNumberPadded
        {
            get
            {
                return Summary == null ? string.Empty : Prescription.RxNumberExtensions.To8DigitsString(new Prescription.RxNumber(Summary.TxNumber));
            }
        }

        /// <summary>
        /// Formatted to precision 2 through FloatingPointHelper; empty when Summary or QtyIssued is
        /// missing.
        /// </summary>
        public string QtyIssuedFormatted
        {
            get 
            {
                return Summary == null || !Summary.QtyIssued.HasValue ? string.Empty : Infrastructure.Common.Helpers.FloatingPointHelper.ToStringNoScientificNotationWithPrecision(Summary.QtyIssued.Value, 2);
            }
        }

        public string QtyRemainingFormatted
        {
            get
            {
                return Summary == null || !Summary.QtyRemaining.HasValue ? string.Empty : Infrastructure.Common.Helpers.FloatingPointHelper.ToStringNoScientificNotationWithPrecision(Summary.QtyRemaining.Value, 2);
            }
        }

        /// <summary>
        /// Set only in the constructor.
        /// </summary>
        public bool IsPrescriptionServiceDeleted { get; private set; }

        public bool IsRejected
        {
            get
            {
                return Summary == null ? false : Summary.Status == Infrastructure.DataContract.Enum.OutputDetailStatus.Rejected;
            }
        }

        /// <summary>
        /// This and the rejection properties below read LastSignature whether or not IsRejected is
        /// true.
        /// </summary>
        public System.DateTime? RejectionPerformedOn
        {
            get
            {
                return Summary == null || Summary.LastSignature == null? (System.DateTime?)null : Summary.LastSignature.Date;
            }
        }

        public string RejectionPerformedBy
        {
            get
            {
                return Summary == null || Summary.LastSignature == null ? string.Empty : Summary.LastSignature.UserFullName;
            }
        }

        /// <summary>
        /// A culture name starting with "en-" picks English text and any other picks French:
        /// "en-CA" gives English, while "fr-CA" and "en" give French. The check is case-sensitive,
        /// and the culture name is read only when Summary, LastSignature and Reason are all
        /// present.
        /// </summary>
        public string RejectionReason
        {
            get
            {
                return Summary == null || Summary.LastSignature == null || Summary.LastSignature.Reason == null ? string.Empty : Infrastructure.DataContract.Helper.EnumHelper.GetLocalizedText(Summary.LastSignature.Reason.Reason, _activeCultureName.StartsWith("en-") ? Infrastructure.Common.Helpers.LanguageHelper.CultureConstant.CiEn : Infrastructure.Common.Helpers.LanguageHelper.CultureConstant.CiFr);
            }
        }

        public string RejectionComment
        {
            get
            {
                return Summary == null || Summary.LastSignature == null || Summary.LastSignature.Reason == null ? string.Empty : Summary.LastSignature.Reason.Comment;
            }
        }
    }

    /// <summary>
    /// One row of detail columns with its date, held in ProductOutputCompliancePackDetails.
    /// </summary>
    public class ProductOutputCompliancePackDetail
    {
        public List<string> Columns { get; set; }

        public System.DateTime DateTime { get; set; }
    }
}
