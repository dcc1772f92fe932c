/*
 * Serializable note made of a subject, a source reference and an array of detail entries, with
 * dates and a status. Two copy methods build new notes whose details are freshly cloned. Clone
 * copies every detail and also clones the subject, while CloneWithDetailsWhere keeps only the
 * details that pass a filter and shares the subject with the original. Source is shared by
 * reference in both.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Validator;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace Pharmacy.DataContract.Note
{
    [DataContract]
    public class NoteDataContract : DataContractBase, ICloneable
    {
        [DataMember]
        public NoteDetailDataContract[] NoteDetails { get; set; }

        [DataMember]
        public SubjectDataContract Subject { get; set; }

        [DataMember]
        public ModuleType SourceType { get; set; }

        /// <summary>
        /// Validation rejects a note without a source; both copy methods share this reference
        /// rather than cloning it.
        /// </summary>
        [DataMember]
        [NotNullValidator]
        public DataContractBase Source { get; set; }

        [DataMember]
        public DateTime CreationDate { get; set; }

        [DataMember]
        public DateTime ModificationDate { get; set; }

        [DataMember]
        [ValidEnumValidator]
        public Common.TypeState Status { get; set; }

        /// <summary>
        /// A null detail array stays null in the copy, while an array with no matching details
        /// becomes an empty array. For example, three details of which one passes the predicate
        /// give a copy holding one cloned detail.
        /// </summary>
        public object CloneWithDetailsWhere(Func<NoteDetailDataContract, bool> predicate)
        {
            var listNoteDetails = new List<NoteDetailDataContract>();
            if (NoteDetails != null)
            {
                listNoteDetails.AddRange(NoteDetails.Where(predicate).Select(
                    noteDetailDataContract => noteDetailDataContract.Clone() as NoteDetailDataContract));
            }
            return new NoteDataContract
            {
                Id = Id,
                UniqueId = UniqueId,
                NoteDetails = NoteDetails == null ? null : listNoteDetails.ToArray(),
                Subject = Subject,
                SourceType = SourceType,
                Source = Source,
                CreationDate = CreationDate,
                ModificationDate = ModificationDate,
                Status = Status
            };
        }

        public object Clone()
        {
            List<NoteDetailDataContract> listNoteDetails = new List<NoteDetailDataContract>();
            if(NoteDetails != null)
            {
                listNoteDetails.AddRange(NoteDetails.Select(
                    noteDetailDataContract => noteDetailDataContract.Clone() as NoteDetailDataContract));
            }
            // Unlike CloneWithDetailsWhere, the subject is cloned here, so renaming it on the copy
            // leaves the original alone; the same null-versus-empty rule for details applies.
            return new NoteDataContract
            {
                Id = Id,
                UniqueId = UniqueId,
                NoteDetails =  NoteDetails == null ? null : listNoteDetails.ToArray(),
                Subject = Subject != null ? Subject.Clone() as SubjectDataContract : null,
                SourceType = SourceType,
                Source = Source,
                CreationDate = CreationDate,
                ModificationDate = ModificationDate,
                Status = Status
            };
        }
    }
}
