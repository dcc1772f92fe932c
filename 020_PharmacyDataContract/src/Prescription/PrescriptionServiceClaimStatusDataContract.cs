/*
 * Holds one card's claim settings for a prescription service. Clone copies each field into a new
 * instance, and Equals compares instances by the four serialized card and flag fields.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class PrescriptionServiceClaimStatusDataContract : DataContractBase, ICloneable, IEquatable<PrescriptionServiceClaimStatusDataContract>
    {
        [DataMember]
        public Guid CardUniqueId { get; set; }

        [DataMember]
        public bool? IsToClaim { get; set; }

        [DataMember]
        public bool? IsIgnoreSubstitutionOption { get; set; }

        [DataMember]
        public Guid? PatientCardUniqueId { get; set; }

        /// <summary>
        /// Has no DataMember, so it is not serialized and reads 0 after deserialization, yet Clone
        /// still copies it.
        /// </summary>
        public long PrescriptionServiceId { get; set; }

        public object Clone()
        {
            return new PrescriptionServiceClaimStatusDataContract()
            {
                Id = this.Id,
                UniqueId = this.UniqueId,
                CardUniqueId = this.CardUniqueId,
                IsToClaim = this.IsToClaim,
                IsIgnoreSubstitutionOption = this.IsIgnoreSubstitutionOption,
                PrescriptionServiceId = this.PrescriptionServiceId,
                PatientCardUniqueId = this.PatientCardUniqueId
            };
        }

        /// <summary>
        /// Id, UniqueId and PrescriptionServiceId are ignored, so two claim statuses for different
        /// services compare equal when the card ids and both flags match. For nullable members,
        /// null equals null, while null against true or false does not match.
        /// </summary>
        public bool Equals(PrescriptionServiceClaimStatusDataContract claimStatus)
        {
            if (CardUniqueId == claimStatus.CardUniqueId
                && IsToClaim == claimStatus.IsToClaim
                && IsIgnoreSubstitutionOption == claimStatus.IsIgnoreSubstitutionOption
                && PatientCardUniqueId == claimStatus.PatientCardUniqueId)
            {
                return true;
            }
            return false;
        }
    }
}
