/*
 * Extension methods that build display strings for person data contracts. They cover initials, a
 * configurable full name with optional initials, middle or alternate names, and a full name
 * followed by a professional license. FullNameWithLicense reuses FullName with its default
 * options.
 */
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Formatter;
using Infrastructure.DataContract.Interface;

namespace Infrastructure.DataContract.Interface
{
    public static class IPersonDataContractExtensions
    {
        /// <summary>
        /// Delegates entirely to FullNameFormatter.GetInitials with the first and last name; person
        /// must not be null here.
        /// </summary>
        public static string Initials(this IPersonDataContract person)
        {
            return FullNameFormatter.GetInitials(person.FirstName, person.LastName);
        }

        /// <summary>
        /// Assembles the first-name and last-name halves separately, each with an optional
        /// alternate name in parentheses, then joins them according to format. A null person gives
        /// an empty string.
        /// </summary>
        public static string FullName(this IPersonDataContract person, FullNameFormat format = FullNameFormat.FirstSpaceLast, bool withAlternateNames = true,
            bool withFirstNameInitial = false, EnumMiddleSecondNameFormat middleSecondNameFormat = EnumMiddleSecondNameFormat.None, string middleName = null)
        {
            if (person == null)
            {
                return string.Empty;
            }

            string leftNames = string.IsNullOrEmpty(person.FirstName) ? string.Empty : person.FirstName;

            // Reduces each space-separated word to initials and keeps hyphens inside compound
            // names; words are joined with no space. Example: "Jean-Marc Paul" gives "J.-M." then
            // "P.", so the result is "J.-M.P.".
            if (withFirstNameInitial)
            {
                string[] partsName = leftNames.Split(' ');
                leftNames = string.Empty;
                foreach (string part in partsName)
                {
                    if (!string.IsNullOrEmpty(part))
                    {
                        string[] subParts = part.Split('-');
                        int i = 0;
                        foreach (string subPart in subParts)
                        {
                            // A hyphen is appended after every sub-part except the last, which i
                            // tracks.
                            leftNames += string.IsNullOrEmpty(subPart) ? string.Empty : subPart.Substring(0, 1) + "." + (i < subParts.Length - 1 ? "-" : string.Empty);
                            i++;
                        }
                    }
                }
            }

            // Only one parenthesis is added here; with OtherFirstName and withAlternateNames both
            // on, the alternate first name is added once, below.
            if (middleSecondNameFormat == EnumMiddleSecondNameFormat.MiddleName && !string.IsNullOrWhiteSpace(middleName))
            {
                leftNames = leftNames + " (" + middleName + ")";
            }
            else if (middleSecondNameFormat == EnumMiddleSecondNameFormat.OtherFirstName && !withAlternateNames && !string.IsNullOrWhiteSpace(person.AlternateFirstName))
            {
                leftNames = leftNames + " (" + person.AlternateFirstName + ")";
            }
            // With withAlternateNames on, AlternateFirstName is appended here even when the branch
            // above already added the middle name.
            string fullFirstNames = leftNames + (string.IsNullOrEmpty(person.AlternateFirstName) || !withAlternateNames ? string.Empty : " (" + person.AlternateFirstName + ")");
            string fullLastNames = (string.IsNullOrEmpty(person.LastName) ? string.Empty : person.LastName) + (string.IsNullOrEmpty(person.AlternateLastName) || !withAlternateNames ? string.Empty : " (" + person.AlternateLastName + ")");
            // The separator for LastCommaFirst appears only when both halves are non-empty, so a
            // person with only a last name yields "Doe" rather than "Doe, ".
            string comma = string.IsNullOrEmpty(fullLastNames) || string.IsNullOrEmpty(fullFirstNames) ? string.Empty : ", ";

            switch (format)
            {
                case FullNameFormat.LastCommaFirst:
                    return (fullLastNames + comma + fullFirstNames).Trim();
                case FullNameFormat.FirstSpaceLast:
                    // Trim drops the joining space when one half is empty.
                    return (fullFirstNames + " " + fullLastNames).Trim();
                case FullNameFormat.LastNameFirstName:
                    return (fullLastNames + " " + fullFirstNames).Trim();
                // Any format value outside the three handled cases yields an empty string.
                default:
                    return string.Empty;
            }
        }
    }

    public static class IPersonWithProfessionalLicenseDataContractExtensions
    {

        /// <summary>
        /// Uses FullName's defaults (first then last, alternate names included) and appends the
        /// license in parentheses, as in "first last (license)". A null or empty license returns
        /// the plain full name.
        /// </summary>
        public static string FullNameWithLicense(this IPersonWithProfessionalLicenseDataContract person)
        {
            if (person == null)
            {
                return string.Empty;
            }

            if (string.IsNullOrEmpty(person.ProfessionalLicense))
            {
                return IPersonDataContractExtensions.FullName(person);
            }
            return string.Format("{0} ({1})", IPersonDataContractExtensions.FullName(person), person.ProfessionalLicense);
        }
    }
}
