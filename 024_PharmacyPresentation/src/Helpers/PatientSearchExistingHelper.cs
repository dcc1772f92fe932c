/*
 * Builds search parameters for finding patients who already exist with the same last name, first
 * name and birth date, asking for the first page of results with the given page size.
 */
using Infrastructure.Common.Search;
using Pharmacy.DataContract.Patient;
using System;
using System.Collections.Generic;

namespace Pharmacy.Presentation.Helpers
{
    /// <summary>
    /// Patient search existing helper
    /// </summary>
    public static class PatientSearchExistingHelper
    {
        /// <summary>
        /// Function to get the search parameters  to search for existing patients
        /// </summary>
        /// <param name="patientDataContract">Patient search info</param>
        /// <param name="searchPatientPageSize">Maximum search results</param>
        /// <returns>Patient search parameters data contract</returns>
        public static PatientSearchParametersDataContract GetSearchExistingPatientParam(PatientDataContract patientDataContract, short searchPatientPageSize)
        {
            // All three values are needed; if any is missing there is nothing to search on and the
            // caller gets null.
            if(string.IsNullOrEmpty(patientDataContract.LastName) || string.IsNullOrEmpty(patientDataContract.FirstName) || !patientDataContract.BirthDate.HasValue)
            {
                return null;
            }

            Dictionary<SearchKeyword, object> searchArgs = new Dictionary<SearchKeyword, object>
                    {
                        { SearchKeyword.LastName, patientDataContract.LastName },
                        { SearchKeyword.FirstName, patientDataContract.FirstName },
                        { SearchKeyword.BirthDate, patientDataContract.BirthDate }
                    };

            // The generated search string has its percent-escapes decoded, e.g. %20 back to a
            // space, before it becomes the keyword text; the page number is always 1.
            PatientSearchParametersDataContract searchExistingPatientParameters = new PatientSearchParametersDataContract
            {
                Keywords = Uri.UnescapeDataString(SearchStringManager.GenerateSearchStringLocalizedText(searchArgs)),
                PageSize = searchPatientPageSize,
                PageNumber = 1
            };
            return searchExistingPatientParameters;
        }
    }
}
