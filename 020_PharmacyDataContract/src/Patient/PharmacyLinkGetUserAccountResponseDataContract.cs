using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Formatter;

namespace Pharmacy.DataContract.Patient
{
    /// <summary>
    /// Object passed to the portal/browser in response to a request for a Pharmacy Link but
    /// providing a UserAccount
    /// </summary>
    [DataContract]
    public class PharmacyLinkGetUserAccountResponseDataContract
    {
        #region Properties

        #region Non-Dependent User Account

        /// <summary>
        /// This UserAccountGuid is unique for each Person (MyRx Account) logging in to the Rx Portal
        /// </summary>
        [DataMember]
        public Guid UserAccountGuid { get; set; }

        /// <summary>
        /// Last Name of the true main account holder (Parent or Person in the case of a non-dependent)
        /// </summary>
        [DataMember]
        public string LastName { get; set; }

        /// <summary>
        /// First name of the same main account holder that LastName describes.
        /// </summary>
        [DataMember]
        public string FirstName { get; set; }

        #endregion

        #region Dependent User Account

        /// <summary>
        /// When an Adult has been delegated to act o behalf of an Individual, 
        /// the unique Guid of the user account of that Individual is provided here.
        /// This is not the unique ID of the dependent Patient parallel to UserAccountGuid given in the subsequent
        /// PatientPharmacyLinkDataContract -- this is the Guid used in all Rx Portal transactions identifying the user account.
        /// </summary>
        [DataMember]
        public Guid? DependentUserAccountGuid { get; set; }

        /// <summary>
        /// Last Name of the user account holder for whom the portal account holder is acting on behalf of
        /// </summary>
        [DataMember]
        public string DependentLastName { get; set; }

        /// <summary>
        /// First Name of the user account holder for whom the portal account holder is acting on behalf of
        /// </summary>
        [DataMember]
        public string DependentFirstName { get; set; }

        #endregion

        #region Common User Account to Dependent or Non-Dependent

        /// <summary>
        /// When this is not a caregiver situation, this link is populated but the Caregiver information
        /// as provided in this class are not required, and vice versa.
        /// </summary>
        [DataMember]
        public PatientPharmacyLinkDataContract MainAccountPatientPharmacyLink { get; set; }

        #endregion

        #endregion
    }

    public static class PharmacyLinkGetUserAccountResponseDataContractExtensions
    {
        /// <summary>
        /// Returns null for a null response. When the main link has a Patient, that link's patient
        /// names are used; otherwise the response's own LastName and FirstName. The result is
        /// always "last, first".
        /// </summary>
        public static string MainAccountFullName(
            this PharmacyLinkGetUserAccountResponseDataContract pharmacyLinkGetUserAccountResponse)
        {
            if (pharmacyLinkGetUserAccountResponse == null)
            {
                return null;
            }

            // Caregiver
            if (pharmacyLinkGetUserAccountResponse.MainAccountPatientPharmacyLink?.Patient != null)
            {
                return FullNameFormatter.GetFormattedLastNameCommaFirstName(
                    pharmacyLinkGetUserAccountResponse.MainAccountPatientPharmacyLink.PatientLastName,
                    pharmacyLinkGetUserAccountResponse.MainAccountPatientPharmacyLink.PatientFirstName);
            }

            return FullNameFormatter.GetFormattedLastNameCommaFirstName(
                pharmacyLinkGetUserAccountResponse.LastName,
                pharmacyLinkGetUserAccountResponse.FirstName);
        }
    }
}
