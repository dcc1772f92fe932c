/*
 * Wraps one patient cache-history record as display strings for a view, and each property returns
 * null or an empty Guid when no record was supplied. The name format depends on the active
 * province in the application context. In Alberta the record's own first-space-last full name is
 * used. Elsewhere the name is last name then first name, with alternate names or the middle name
 * added in parentheses. The age is the formatted age in the local time zone, wrapped in
 * parentheses.
 */
namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    using System;
    using Infrastructure.Common.Helpers;
    using Infrastructure.DataContract.Address;
    using Infrastructure.DataContract.Enum;
    using Infrastructure.DataContract.Interface;
    using Pharmacy.Common.Helper;
    using Pharmacy.DataContract.Patient;
    using Pharmacy.Presentation.Context;

    public class CacheHistoryDataModel
    {
        private readonly PatientCacheHistoryDisplayDataContract _history;
        private readonly IApplicationContext _applicationContext;

        public CacheHistoryDataModel(PatientCacheHistoryDisplayDataContract history, IApplicationContext applicationContext)
        {
            _history = history;
            _applicationContext = applicationContext;
        }

        /// <summary>
        /// Guid.Empty stands in for both a missing record and a record without a patient id.
        /// </summary>
        public Guid UniqueId => _history?.PatientUniqueId ?? Guid.Empty;

        public string Name => FormatName();

        public string Address => _history?.Address.FormattedFullAddress();

        public string BirthDate => _history?.BirthDate?.ToShortDateString();

        public string Age => FormatAge(_history?.BirthDate);

        public string Phone => ContactInfoHelper.GetDefaultPhoneNumberFormattedWithExtension(_history?.ContactInfoCollection, true);

        private string FormatNameBase(string lastName, string firstName, string alternateLastName, string alternateFirstName, string middleName)
        {
            // The middle name takes priority, and the alternate first name is used only when there
            // is no middle name.
            var firstMiddleName = string.IsNullOrEmpty(middleName) ? (string.IsNullOrEmpty(alternateFirstName) ? string.Empty : alternateFirstName) : middleName;
            // Example: last "Smith", alternate last "Smyth", first "John", no middle name,
            // alternate first "Jon" gives "Smith (Smyth), John (Jon)". Empty parts and their
            // parentheses are left out.
            return $"{lastName + (string.IsNullOrEmpty(alternateLastName) ? string.Empty : $" ({alternateLastName})")}, {firstName + (string.IsNullOrEmpty(firstMiddleName) ? string.Empty : $" ({firstMiddleName})")}";
        }

        private string FormatName()
        {
            if (_history == null)
            {
                return null;
            }

            // Only Alberta uses the record's own full-name formatter; every other province goes
            // through FormatNameBase.
            if (_applicationContext.ActiveProvince == EnumCanadaProvince.Alberta)
            {
                return _history.FullName(FullNameFormat.FirstSpaceLast, true);
            }
            else
            {
                return FormatNameBase(_history.LastName, _history.FirstName, _history.AlterLastName, _history.AlterFirstName, _history.MiddleName);
            }
        }

        private string FormatAge(DateTime? birthdate)
        {
            // The parameter only gates the null check; the value is read again from the record,
            // which Age passes in anyway.
            return birthdate == null ? null : $"({BirthDateHelper.CalculateFormattedAge(_history.BirthDate.Value, TimeZoneInfo.Local, true)})";
        }
    }
}
