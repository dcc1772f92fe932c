/*
 * Describes a patient's authorization for a product over a date range, with an optional note,
 * reason code and special-consideration links, and can duplicate itself through Clone. Clone
 * builds a new instance member by member. Some nested contracts are copied while the remaining
 * members are assigned directly, and null nested members stay null in the copy.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Note;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class AuthorizationDataContract : DataEntryDataContract, ICloneable
    {
        [DataMember]
        public DataContractBase PatientId { get; set; }

        [DataMember]
        public NoteDataContract Note { get; set; }

        [DataMember]
        public DateTime DateFrom { get; set; }

        [DataMember]
        public DateTime? DateTo { get; set; }

        [DataMember]
        public Guid? ProductThirdPartySpecialConsiderationUniqueId { get; set; }

        [DataMember]
        public string RfuCode { get; set; }

        [DataMember]
        public Guid? SpecialConsiderationUniqueId { get; set; }

        [DataMember]
        public Guid ProductUniqueId { get; set; }
        
        [DataMember]
        public StringDataContract RfuCodeDescription { get; set; }

        [DataMember]
        public ProductDataContract Product { get; set; }

        public object Clone()
        {
            // PatientId is rebuilt through the DataContractBase constructor that takes the source.
            // Note, RfuCodeDescription and both user identifiers are cloned, so editing them on
            // the copy leaves the original alone. Product is assigned directly, so when it is a
            // reference type both instances share it. Each as cast gives null if the Clone call
            // returns some other type.
            return new AuthorizationDataContract
            {
                Id = Id,
                UniqueId = UniqueId,
                PatientId = PatientId != null ? new DataContractBase(PatientId) : null,
                Note = Note != null ? Note.Clone() as NoteDataContract : null,
                DateFrom = DateFrom,
                DateTo = DateTo,
                ProductThirdPartySpecialConsiderationUniqueId = ProductThirdPartySpecialConsiderationUniqueId,
                RfuCode = RfuCode,
                SpecialConsiderationUniqueId = SpecialConsiderationUniqueId,
                ProductUniqueId = ProductUniqueId,
                RfuCodeDescription = RfuCodeDescription != null ? (StringDataContract)RfuCodeDescription.Clone() : null,
                Product = Product,
                Creation = Creation,
                CreationUserIdentifier = CreationUserIdentifier != null ? CreationUserIdentifier.Clone() as UserIdentifierDataContract : null,
                Modification = Modification,
                ModificationUserIdentifier = ModificationUserIdentifier != null ? ModificationUserIdentifier.Clone() as UserIdentifierDataContract : null
            };
        }
    }
}
