/*
 * One patient authorization row for display. Product and code texts are set directly. Expiration
 * is derived from ExpirationDate as a pair of short dates using the CiFr and CiEn patterns, or as
 * two empty strings when no date is set.
 */
using System;
using Pharmacy.DataContract.Common;
using Infrastructure.Common.Helpers;

namespace Pharmacy.Presentation.ViewModel
{
    public class PatientAuthorizationInformationViewModel
    {
        public SoftwareLanguageDictionary LuProduct { get; set; }
        public SoftwareLanguageDictionary RfuCode { get; set; }
        public virtual SoftwareLanguageDictionary Expiration
        {
            get
            {
                return !ExpirationDate.HasValue ? new SoftwareLanguageDictionary(string.Empty, string.Empty)
                    : new SoftwareLanguageDictionary(ExpirationDate.Value.ToString(LanguageHelper.CultureConstant.CiFr.DateTimeFormat.ShortDatePattern),
                    ExpirationDate.Value.ToString(LanguageHelper.CultureConstant.CiEn.DateTimeFormat.ShortDatePattern));
            }
        }

        public DateTime? ExpirationDate { get; set; }
        public Guid ProductUniqueId;
    }
}
