/*
 * Describes a user account tied to a pharmacy link, and derives the main account's name and phone
 * from it through extension methods. Each helper returns null for a null account. The name helpers
 * then prefer the attached Patient when present and otherwise fall back to the account's own
 * LastName and FirstName. The phone helper has no such fallback: it returns an empty string when
 * there is no patient or no default phone entry.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Formatter;
using Infrastructure.DataContract.Interface;

namespace Pharmacy.DataContract.Patient
{
    /// <summary>
    /// PatientPharmacyLink is held only as a base reference, not as the full link contract; Patient
    /// may be absent, which each extension below checks before using it.
    /// </summary>
    [DataContract]
    public class PharmacyLinkUserAccountDataContract : DataContractBase
    {
        /// <summary>
        /// Comes from MyRx.Entity
        /// </summary>
        [DataMember]
        public DataContractBase PatientPharmacyLink { get; set; }

        /// <summary>
        /// Main account last name
        /// </summary>
        [DataMember]
        public string LastName { get; set; }

        /// <summary>
        /// Main account first name
        /// </summary>
        [DataMember]
        public string FirstName { get; set; }

        /// <summary>
        /// Creation user id
        /// </summary>
        [DataMember]
        public Guid CreationUserUniqueId { get; set; }

        /// <summary>
        /// Creation date of user account.
        /// </summary>
        [DataMember]
        public DateTime CreationDate { get; set; }

        /// <summary>
        /// Modification user id of user account.
        /// </summary>
        [DataMember]
        public Guid? ModificationUserUniqueId { get; set; }

        /// <summary>
        /// Date of modification of user account.
        /// </summary>
        [DataMember]
        public DateTime? ModificationDate { get; set; }

        /// <summary>
        /// Deleted at.
        /// </summary>
        [DataMember]
        public DateTime? Deleted { get; set; }

        /// <summary>
        /// Patient UID (if the user account is linked to a patient (MyRx))
        /// </summary>
        [DataMember]
        public Guid? PatientUniqueId { get; set; }

        /// <summary>
        /// Patient associated with the user account.
        /// </summary>
        [DataMember]
        public PatientDataContract Patient { get; set; }
    }

    public static class PharmacyLinkUserAccountDataContractExtensions
    {
        /// <summary>
        /// The format defaults to last-comma-first. When Patient is set, formatting is handed
        /// entirely to its FullName, so the account's own name fields are ignored.
        /// </summary>
        public static string MainAccountFullName(this PharmacyLinkUserAccountDataContract pharmacyLinkUserAccount,
            FullNameFormat fullNameFormat = FullNameFormat.LastCommaFirst)
        {
            if (pharmacyLinkUserAccount == null)
            {
                return null;
            }

            if (pharmacyLinkUserAccount.Patient != null)
            {
                return pharmacyLinkUserAccount.Patient.FullName(fullNameFormat);
            }

            // Fallback built from the account's own fields. For FirstName "Ann" and a null
            // LastName, FirstSpaceLast yields "Ann ", which the final Trim turns into "Ann"; any
            // other format value gives an empty string.
            string fullName;
            switch (fullNameFormat)
            {
                case FullNameFormat.LastCommaFirst:
                    fullName = FullNameFormatter.GetFormattedLastNameCommaFirstName(pharmacyLinkUserAccount.LastName, pharmacyLinkUserAccount.FirstName);
                    break;
                case FullNameFormat.FirstSpaceLast:
                    fullName = $"{pharmacyLinkUserAccount.FirstName} {pharmacyLinkUserAccount.LastName}";
                    break;
                default:
                    fullName = string.Empty;
                    break;
            }

            return fullName.Trim();
        }

        /// <summary>
        /// Same patient-first precedence as MainAccountFullName, but it returns the raw last name
        /// with no formatting or trimming.
        /// </summary>
        public static string MainAccountLastName(this PharmacyLinkUserAccountDataContract pharmacyLinkUserAccount)
        {
            if (pharmacyLinkUserAccount == null)
            {
                return null;
            }

            if (pharmacyLinkUserAccount.Patient != null)
            {
                return pharmacyLinkUserAccount.Patient.LastName;
            }

            return pharmacyLinkUserAccount.LastName;
        }

        /// <summary>
        /// Mirrors MainAccountLastName for the first name.
        /// </summary>
        public static string MainAccountFirstName(this PharmacyLinkUserAccountDataContract pharmacyLinkUserAccount)
        {
            if (pharmacyLinkUserAccount == null)
            {
                return null;
            }

            if (pharmacyLinkUserAccount.Patient != null)
            {
                return pharmacyLinkUserAccount.Patient.FirstName;
            }

            return pharmacyLinkUserAccount.FirstName;
        }

        /// <summary>
        /// Only the patient's default phone entry is consulted, since the account itself has no
        /// phone field. A missing patient or a missing default entry yields an empty string, not
        /// null.
        /// </summary>
        public static string MainAccountDefaultPhone(this PharmacyLinkUserAccountDataContract pharmacyLinkUserAccount)
        {
            if (pharmacyLinkUserAccount == null)
            {
                return null;
            }

            if (pharmacyLinkUserAccount.Patient != null)
            {
                var phone = pharmacyLinkUserAccount.Patient.DefaultPhoneEntry();

                if (phone != null)
                {
                    // Combines the entry's TypeValue, used as the number, with its extension into
                    // one formatted string.
                    return Infrastructure.DataContract.Formatter.PhoneNumberFormatter.GetFormattedPhoneNumberWithExtension(
                        phone.TypeValue,
                        phone.PhoneExtension);
                }
            }

            return string.Empty;
        }
    }
}
