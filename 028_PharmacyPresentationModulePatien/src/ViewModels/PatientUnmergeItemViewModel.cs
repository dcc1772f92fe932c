/*
 * Wraps one patient search result as a read-only row for unmerge display. Each property reads a
 * single field of the wrapped result, and Phone joins the number and extension through
 * PhoneNumberFormatter. A null result is accepted, and every property then returns an empty value
 * instead of throwing.
 */
using System;
using Infrastructure.DataContract.Formatter;
using Pharmacy.DataContract.Search;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public sealed class PatientUnmergeItemViewModel : BaseViewModel
    {
        #region Fields

        /// <summary>
        /// Patient search result datacontract.
        /// </summary>
        private readonly PatientSearchResultDataContract _patientSearchResult;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Gets last Name.
        /// </summary>
        public string LastName
        {
            get
            {
                // The same null guard in each getter lets a row built from null bind as blanks.
                if (_patientSearchResult == null)
                {
                    return string.Empty;
                }

                return _patientSearchResult.LastName;
            }
        }

        /// <summary>
        /// Gets first Name.
        /// </summary>
        public string FirstName
        {
            get
            {
                if (_patientSearchResult == null)
                {
                    return string.Empty;
                }

                return _patientSearchResult.FirstName;
            }
        }

        /// <summary>
        /// Phone number.
        /// </summary>
        public string Phone
        {
            get
            {
                if (_patientSearchResult == null)
                {
                    return string.Empty;
                }

                // The stored number and extension are formatted on every read, not cached.
                return PhoneNumberFormatter.GetFormattedPhoneNumberWithExtension(_patientSearchResult.PhoneNumber, _patientSearchResult.PhoneExtension);
            }
        }

        /// <summary>
        /// Gets PHN.
        /// </summary>
        public string PHN
        {
            get
            {
                if (_patientSearchResult == null)
                {
                    return string.Empty;
                }

                return _patientSearchResult.Phn;
            }
        }

        /// <summary>
        /// Gets patient unique id.
        /// </summary>
        public Guid PatientUniqueId
        {
            get
            {
                if (_patientSearchResult == null)
                {
                    // Guid.Empty marks a row that has no underlying patient.
                    return Guid.Empty;
                }

                return _patientSearchResult.UniqueId;
            }
        }

        #endregion Properties

        #region Construction

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="patientSearchResult">Patient search result datacontract.</param>
        public PatientUnmergeItemViewModel(PatientSearchResultDataContract patientSearchResult)
        {
            // The reference is kept as given and never replaced, so the values change only if the
            // wrapped object itself changes.
            _patientSearchResult = patientSearchResult;
        }

        #endregion Construction
    }
}
