/*
 * Serializable note detail holding the text, the owning note id, who created, updated, deleted or
 * copied it, the health professional, dates, status, type, importance and DIS sync data. Clone()
 * makes a new instance and fills it through Clone(target), which copies value members, clones the
 * four user identifiers and rebuilds the health professional from four of its fields.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Interface;
using Infrastructure.DataContract.Validator;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Pharmacy.DataContract.Common;

namespace Pharmacy.DataContract.Note
{
    [DataContract]
    public class NoteDetailDataContract : DataContractBase, ICloneable<NoteDetailDataContract>, ICloneable, IDisDataContract
    {
        /// <summary>
        /// Text must be 1 to 2000 characters long to pass validation, so an empty string fails.
        /// </summary>
        [DataMember]
        [StringLengthValidator(1, 2000)]
        public string Text { get; set; }
        
        /// <summary>
        /// Being a long, NoteId holds zero when not set.
        /// </summary>
        [DataMember]
        [NotNullValidator]
        public long NoteId { get; set; }

        /// <summary>
        /// Each user identifier is validated through its own rules by the object validator.
        /// </summary>
        [DataMember]
        [ObjectValidator]
        public UserIdentifierDataContract CreatorUserIdentifier { get; set; }
        
        [DataMember]
        [ObjectValidator]
        public UserIdentifierDataContract LastUpdateUserIdentifier { get; set; }
        
        [DataMember]
        [ObjectValidator]
        public UserIdentifierDataContract DeleteUserIdentifier { get; set; }

        [DataMember]
        [ObjectValidator]
        public UserIdentifierDataContract CopyUserIdentifier { get; set; }

		[DataMember]
        [ObjectValidator]
		public HealthProfessionalDataContract HealthProfessionalIdentifier { get; set; }

        [DataMember]
        public string ServiceLocation { get; set; }

        [DataMember]
        public DateTime CreationDate { get; set; }
        
        [DataMember]
        public DateTime ModificationDate { get; set; }
        
        [DataMember]
        public DateTime? DeleteDate { get; set; }
        
        [DataMember]
        public DateTime? CopyDate { get; set; }
        
        [DataMember]
        [ValidEnumValidator]
        public TypeState Status { get; set; }
        
        [DataMember]
        [ValidEnumValidator]
        public NoteType Type { get; set; }

        /// <summary>
        /// Not copied by Clone, so copies keep the default value.
        /// </summary>
        [DataMember]
        public CodesetDataContract DisRemovalRaison { get; set; }

        [DataMember]
        public Importance Importance { get; set; }

        [DataMember]
        public bool Synchronized { get; set; }

        [DataMember]
        public string DisNumber { get; set; }

        [DataMember]
        public string DisUndoMessageId { get; set; }

        /// <summary>
        /// Also left out of Clone, so a copy starts with false here.
        /// </summary>
        [DataMember]
        public bool IsSetAsOfflineMode { get; set; }

        [DataMember]
        public bool Inferred { get; set; }

        [DataMember]
        public string CopySourceNumber { get; set; }

        public object Clone()
        {
            var noteDetailClone = new NoteDetailDataContract();
            Clone(noteDetailClone);
            return noteDetailClone;
        }

        /// <summary>
        /// Overwrites the target's members rather than merging into them, so target must not be
        /// null. Strings, dates and enums are assigned directly.
        /// </summary>
        public void Clone(NoteDetailDataContract target)
        {
            target.Id = Id;
            target.UniqueId = UniqueId;
            target.Importance = Importance;
            target.CreationDate = CreationDate;
            target.ModificationDate = ModificationDate;
            target.NoteId = NoteId;
            target.Status = Status;
            target.Synchronized = Synchronized;
            target.Text = Text;
            target.Type = Type;
            target.DisNumber = DisNumber;
            target.DisUndoMessageId = DisUndoMessageId;
            target.Inferred = Inferred;
            // User identifiers are cloned so that editing them on the copy leaves the original
            // alone; the casts are direct, so a Clone that returns another type throws instead of
            // giving null.
            target.CreatorUserIdentifier = CreatorUserIdentifier != null ? (UserIdentifierDataContract) CreatorUserIdentifier.Clone() : null;
            target.LastUpdateUserIdentifier = LastUpdateUserIdentifier != null ? (UserIdentifierDataContract) LastUpdateUserIdentifier.Clone() : null;
            target.DeleteUserIdentifier = DeleteUserIdentifier != null ? (UserIdentifierDataContract) DeleteUserIdentifier.Clone() : null;
            target.CopyUserIdentifier = CopyUserIdentifier != null ? (UserIdentifierDataContract) CopyUserIdentifier.Clone() : null;
            // The health professional is rebuilt from first name, last name, licence and type
            // only; any other members it has stay at their defaults in the copy.
            target.HealthProfessionalIdentifier = HealthProfessionalIdentifier != null ? new HealthProfessionalDataContract
                                                                         {
                                                                             FirstName = HealthProfessionalIdentifier.FirstName,
                                                                             LastName = HealthProfessionalIdentifier.LastName,
                                                                             ProfessionalLicense = HealthProfessionalIdentifier.ProfessionalLicense,
                                                                             ProfessionalType = HealthProfessionalIdentifier.ProfessionalType
                                                                         } : null;
            target.ServiceLocation = ServiceLocation;
            target.DeleteDate = DeleteDate;
            target.CopyDate = CopyDate;
            target.CopySourceNumber = CopySourceNumber;
        }
    }
}
