using System;
using System.Globalization;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Interface;
using Pharmacy.DataContract.Printing.Enum;

namespace Pharmacy.DataContract.Printing.Data;

/// <summary>
/// PrintableHealthProfessionalDataContract class
/// </summary>
public class PrintableHealthProfessionalDataContract : PrintableDataContract
{
    /// <summary>
    /// Instantiates a new instance of the <see cref="PrintableHealthProfessionalDataContract"/> class.
    /// </summary>
    /// <param name="healthProfessionalDataContract">The health Professional Data Contract.</param>
    /// <param name="cultureInfo">The culture information.</param>
    /// <param name="timeZoneInfo">The time zone information.</param>
    public PrintableHealthProfessionalDataContract(
        HealthProfessionalDataContract healthProfessionalDataContract,
        CultureInfo cultureInfo,
        TimeZoneInfo timeZoneInfo) : base(cultureInfo, timeZoneInfo)
    {
        // Rejecting null here lets every property below read HealthProfessionalDataContract
        // without a null check.
        HealthProfessionalDataContract = healthProfessionalDataContract ?? throw new ArgumentNullException(nameof(healthProfessionalDataContract));
    }

    /// <summary>
    /// Gets the HealthProfessionalDataContract.
    /// </summary>
    public HealthProfessionalDataContract HealthProfessionalDataContract { get; private set; }

    /// <summary>
    /// Gets the prescriber label followed by the first name initials and the last name.
    /// </summary>
    [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.PrintableHealthProfessionalPrescriber)]
    public string Prescriber => GetLocalizedValue(PrintingTemplateTag.PrescriptionPrescriberText) + ": " + GetFirstNameInitials() + " " + (HealthProfessionalDataContract.LastName ?? string.Empty);

    /// <summary>
    /// Gets the Formatted Name.
    /// </summary>
    [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.PrintableHealthProfessionalFormattedName)]
    public string FormattedName => GetFormattedName();

    /// <summary>
    /// Get formatted name from HP contract.
    /// </summary>
    /// <returns>Formatted Name</returns>
    public string GetFormattedName() => (HealthProfessionalDataContract.Title != null ? HealthProfessionalDataContract.Title + " " : string.Empty) + GetFirstNameInitials() + " " + (HealthProfessionalDataContract.LastName ?? string.Empty);

    /// <summary>
    /// Get Condensed Formatted Name And License
    /// This will print only the dot (".") and not the professinal title
    /// </summary>
    /// <returns>subscribing health-professional's name and license  like J.Doe (12345)</returns>
    public string GetCondensedFormattedNameAndLicense() => GetFirstNameInitials() + (HealthProfessionalDataContract.LastName ?? string.Empty) + (!string.IsNullOrEmpty(FormattedLicense) ? " " + FormattedLicense : string.Empty);

    /// <summary>
    /// Gets the Condensed Formatted Name.
    /// This will print only the dot (".") and not the professinal title
    /// </summary>
    [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.PrintableHealthProfessionalCondensedFormattedName)]
    public string CondensedFormattedName => GetCondensedFormattedName();

    /// <summary>
    /// Gets the condensed formatted name: title, first name initials and last name without a separating space.
    /// </summary>
    /// <returns>subscribing heath-professionals name with professional title</returns>
    public string GetCondensedFormattedName()
    {
        // Unlike GetFormattedName, no space separates the initials from the last name, so "Dr",
        // "J." and "Doe" give "Dr J.Doe".
        return (HealthProfessionalDataContract.Title != null ? HealthProfessionalDataContract.Title + " " : string.Empty) + GetFirstNameInitials() + (HealthProfessionalDataContract.LastName ?? string.Empty);
    }

    /// <summary>
    /// Accessor used to get health professional contract that will be printed as a custom HP Print Tag (only use in the FaxPreview Property)
    /// </summary>
    /// <returns>
    /// Health Professional Contract as a custom HP print tag. The license, formatted name with title
    /// and stripped fax number are prefixed with the "CFAX" key.
    /// This key is used to determine object type when being parsed.
    /// </returns>
    [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.HealthProfessionalTagForFaxPreview)]
    public string HealthProfessionalTagForFaxPreview => $"CFAX[{HealthProfessionalDataContract.ProfessionalLicense}][{FormattedNameTitle}][{Infrastructure.Common.Helpers.PhoneNumberHelper.StripPhoneNumber(HealthProfessionalDataContract.FaxNumber, null)}]";

    /// <summary>
    /// Accessor used to get health professional contract that will be printed
    /// </summary>
    /// <returns>Health Professional full Name with professional title</returns>
    [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.PrintableHealthProfessionalFormattedNameTitle)]
    public string FormattedNameTitle => GetFormattedNameTitle();

    /// <summary>
    /// The title is prepended only when non-null; an empty title still adds a leading space.
    /// </summary>
    private string GetFormattedNameTitle()
    {
        // This text is embedded in the CFAX tag, so a bracket inside the title or name would end
        // its segment early.
        return (HealthProfessionalDataContract.Title != null ? HealthProfessionalDataContract.Title + " " : string.Empty) + HealthProfessionalDataContract.FullName(Infrastructure.DataContract.Enum.FullNameFormat.LastCommaFirst, true, false);
    }

    /// <summary>
    /// Gets the Formatted License.
    /// </summary>
    [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.PrintableHealthProfessionalFormattedLicense)]
    public string FormattedLicense
    {
        get
        {
            // Empty and null licences both yield null rather than "()", so callers can test with
            // string.IsNullOrEmpty.
            if (!string.IsNullOrEmpty(HealthProfessionalDataContract.ProfessionalLicense))
            {
                // For a licence 12345 this gives "(12345)", as in the condensed name example.
                return $"({HealthProfessionalDataContract.ProfessionalLicense})";
            }

            return null;
        }
    }

    /// <summary>
    /// Gets the First Name Initial.
    /// </summary>
    [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.PrintableHealthProfessionalFirstNameInitial)]
    public string FirstNameInitial => GetFirstNameInitials();

    /// <summary>
    /// Gets the Health Professional Formatted License And Professional Type.
    /// </summary>
    [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.PrintableHealthProfessionalFormattedLicenseAndProfessionalType)]
    public string HealthProfessionalFormattedLicenseAndProfessionalType
    {
        get
        {
            // Null when either the type or its description is missing; GetCurrentString picks the
            // text for this document's culture.
            string professionalType = HealthProfessionalDataContract.ProfessionalType?.Description?.GetCurrentString(CultureInfo);

            // Only a null type is ruled out here, so an empty type with licence 12345 gives
            // "(12345 - )" rather than falling through.
            if (professionalType != null && !string.IsNullOrEmpty(HealthProfessionalDataContract.ProfessionalLicense))
            {
                return $"({HealthProfessionalDataContract.ProfessionalLicense} - {professionalType})";
            }

            // Reached when the licence is empty or the type is null; a type alone gives
            // "(Pharmacist)"-style output.
            if (!string.IsNullOrEmpty(professionalType))
            {
                return $"({professionalType})";
            }

            if (!string.IsNullOrEmpty(HealthProfessionalDataContract.ProfessionalLicense))
            {
                return $"({HealthProfessionalDataContract.ProfessionalLicense})";
            }

            // Null when neither part is available, matching FormattedLicense.
            return null;
        }
    }

    /// <summary>
    /// Gets the initials of the first name.
    /// </summary>
    /// <returns>first name initials</returns>
    public string GetFirstNameInitials()
    {
        return Infrastructure.DataContract.Formatter.FullNameFormatter.GetInitials(HealthProfessionalDataContract.FirstName);
    }

    /// <summary>
    /// Get first and last name initials.
    /// </summary>
    /// <returns>first and last name initials.</returns>
    public string GetFirstLastNameInitials()
    {
        return Infrastructure.DataContract.Formatter.FullNameFormatter.GetInitials(HealthProfessionalDataContract.FirstName, HealthProfessionalDataContract.LastName);
    }

    /// <summary>
    /// Gets the Formatted Address.
    /// </summary>
    /// <returns> formatted address.</returns>
    [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.PrintableHealthProfessionalFormattedAddress)]
    public string FormattedAddress
    {
        get
        {
            // Address may be null; concatenation treats null as empty, so the result then starts
            // with a space.
            string result = HealthProfessionalDataContract.Address;

            // The province is shown only after a city, so an address without a city drops the
            // province too.
            if (!string.IsNullOrEmpty(HealthProfessionalDataContract.City))
            {
                result += " " + HealthProfessionalDataContract.City;
                // For city "Montreal" with a province set, this appends " Montreal (" + province
                // description + ")".
                result += !HealthProfessionalDataContract.Province.HasValue ? string.Empty : " (" + Infrastructure.DataContract.Formatter.ProvinceFormatter.GetDescription(HealthProfessionalDataContract.Province.Value) + ")";
            }

            // The postal code is appended even when the city is missing.
            if (!string.IsNullOrEmpty(HealthProfessionalDataContract.PostalCode))
            {
                result += " " + HealthProfessionalDataContract.PostalCode;
            }

            return result;
        }
    }
}
