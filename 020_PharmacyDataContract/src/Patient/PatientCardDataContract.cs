/*
 * Links a patient to an insurance card with a beneficiary, expiration, status, priority,
 * third-party details, claimant and spouse data, a comment and free key/value fields. Card,
 * PatientId and Beneficiary must not be null. CopyTo copies the card content without its identity,
 * and Clone calls CopyTo and then adds Id and UniqueId, so CopyTo alone can refresh an existing
 * record without changing which record it is.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Validator;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Pharmacy.DataContract.Common;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    [UssIncluded(Name = "PatientCard")]
    public class PatientCardDataContract : DataContractBase, ICloneable
    {
        [DataMember]
        [NotNullValidator]
        [UssIncluded(Name = "Card")]
        public DataContractBase Card { get; set; }

        [DataMember]
        [NotNullValidator]
        [UssIncluded(Name = "PatientId")]
        public DataContractBase PatientId { get; set; }

        [DataMember]
        [NotNullValidator]
        [UssIncluded(Name = "Beneficiary")]
        public Beneficiary Beneficiary { get; set; }

        [DataMember]
        [UssIncluded(Name = "ExpirationDate")]
        public DateTime? ExpirationDate { get; set; }

        /// <summary>
        /// XmlIgnore keeps XmlSerializer away from this dictionary. The data contract serializer
        /// still includes it because of DataMember.
        /// </summary>
        [DataMember]
        [XmlIgnore]
        [UssIncluded(Name = "FieldValues")]
        public Dictionary<string, string> FieldValues { get; set; }

        [DataMember]
        [UssIncluded(Name = "Status")]
        public TypeState Status { get; set; }

        [DataMember]
        [UssIncluded(Name = "Priority")]
        public int Priority { get; set; }

        [DataMember]
        [UssIncluded(Name = "ThirdPartyUniqueId")]
        public Guid ThirdPartyUniqueId { get; set; }

        [DataMember]
        [UssIncluded(Name = "ThirdPartyName")]
        public string ThirdPartyName { get; set; }

        [DataMember]
        [UssIncluded(Name = "ThirdPartyDeactivationDate")]
        public DateTime? ThirdPartyDeactivationDate { get; set; }

        /// <summary>
        /// Required to generate insurance when associate to template with name.
        /// </summary>
        [DataMember]
        [UssIncluded(Name = "ClaimingFirstName")]
        [NullStringLengthValidator(50)]
        public string ClaimingFirstName { get; set; }

        /// <summary>
        /// Required to generate insurance when associate to template with name.
        /// </summary>
        [DataMember]
        [UssIncluded(Name = "ClaimingName")]
        [NullStringLengthValidator(50)]
        public string ClaimingName { get; set; }

        [DataMember]
        [UssIncluded(Name = "AdjudicatorAgreementType")]
        public AdjudicatorAgreementType AdjudicatorAgreementType { get; set; }

        /// <summary>
        /// It is a part of the <c>SpouseFirstName</c>, <c>SpouseName</c> and next <c>SpouseSex</c>(not supported while sending prescriptions).
        /// Required to generate insurance when card assigned to additional patient.
        /// </summary>
        [DataMember]
        [UssIncluded(Name = "SpouseBirthDate")]
        public DateTime? SpouseBirthDate { get; set; }

        /// <summary>
        /// Represent Comment entry users.
        /// </summary>
        [DataMember]
        [NullStringLengthValidator(250)]
        public string Comment { get; set; }

        /// <summary>
        /// Id and UniqueId are set after CopyTo because CopyTo deliberately leaves identity alone;
        /// the clone therefore matches the source in both content and identity.
        /// </summary>
        public object Clone()
        {
            var cloneCard = new PatientCardDataContract();
            CopyTo(ref cloneCard);
            cloneCard.UniqueId = UniqueId;
            cloneCard.Id = Id;
            return cloneCard;
        }

        /// <summary>
        /// Card and PatientId are rebuilt with the DataContractBase copy constructor, so they are
        /// not shared. FieldValues gets a new dictionary. Beneficiary, strings and dates are
        /// assigned directly.
        /// </summary>
        public void CopyTo(ref PatientCardDataContract patientCardDataContract)
        {
            patientCardDataContract.Card = Card != null ? new DataContractBase(Card) : null;
            patientCardDataContract.PatientId = PatientId != null ? new DataContractBase(PatientId) : null;
            patientCardDataContract.Beneficiary = Beneficiary;
            patientCardDataContract.ExpirationDate = ExpirationDate;
            // When the source has no field values, the target's FieldValues is left as it was
            // rather than cleared. For example, a target holding {"A":"1"} still holds it after
            // copying from a source whose FieldValues is null.
            if (FieldValues != null)
            {
                // The new dictionary is sized to the source count, so a source with 3 entries
                // preallocates room for 3.
                patientCardDataContract.FieldValues = new Dictionary<string, string>(FieldValues == null ? 0 : FieldValues.Count);
                foreach (var pair in FieldValues)
                {
                    // Add cannot hit a duplicate key here because the entries come from a
                    // dictionary that already holds unique keys.
                    patientCardDataContract.FieldValues.Add(pair.Key, pair.Value);
                }
            }
            patientCardDataContract.Status = Status;
            patientCardDataContract.Priority = Priority;
            patientCardDataContract.ThirdPartyUniqueId = ThirdPartyUniqueId;
            patientCardDataContract.ThirdPartyName = ThirdPartyName;
            patientCardDataContract.ThirdPartyDeactivationDate = ThirdPartyDeactivationDate;
            patientCardDataContract.ClaimingFirstName = ClaimingFirstName;
            patientCardDataContract.ClaimingName = ClaimingName;
            patientCardDataContract.AdjudicatorAgreementType = AdjudicatorAgreementType;
            patientCardDataContract.SpouseBirthDate = SpouseBirthDate;
            patientCardDataContract.Comment = Comment;
        }
    }
}
