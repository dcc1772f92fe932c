/*
 * Extension helpers that bring notes from an external source into the local model, and detach
 * them. Import clones a note or detail and marks the details External. MergeExternal appends
 * imported external details that the local note lacks, matched by unique id or, for details with
 * an empty id, by text. Abandon clears the note and detail identifiers and DIS numbers in place
 * and marks the details External.
 */
using System.Linq;
using Microsoft.Practices.ObjectBuilder2;
using Pharmacy.DataContract.Common;

namespace Pharmacy.DataContract.Note
{
    public static class NoteDataContractExtensions
    {
        /// <summary>
        /// False for a null note or null details; otherwise true as soon as any detail is Active.
        /// </summary>
        public static bool HasActiveNoteDetails(this NoteDataContract note)
        {
            if (note != null && note.NoteDetails != null)
            {
                return note.NoteDetails.Any(nd => nd.Status == TypeState.Active);
            }
            return false;
        }

        public static NoteDataContract Import(this NoteDataContract value)
        {
            // A null note becomes a fresh empty note with a new subject named DIS, never null.
            if (value == null)
            {
                return new NoteDataContract
                           {
                               NoteDetails = new NoteDetailDataContract[] { },
                               Subject = 
                                    new SubjectDataContract
                                        {
                                            Name = "DIS"
                                        }
                           };
            }
            var resultClone  = value.Clone() as NoteDataContract;
            if (resultClone == null)
            {
                return null;
            }
            // Only the clone's details are retyped, so the caller's note keeps its types; ForEach
            // here is the ObjectBuilder2 extension on IEnumerable, and the null-conditional skips
            // a note without details.
            resultClone.NoteDetails?.ForEach(nd => nd.Type = NoteType.External);
            return resultClone;
        }

        public static NoteDetailDataContract Import(this NoteDetailDataContract value)
        {
            if (value == null)
            {
                return null;
            }
            var valueClone = value.Clone() as NoteDetailDataContract;
            if (valueClone == null)
            {
                return null;
            }
            valueClone.Type = NoteType.External;
            return valueClone;
        }

        public static NoteDataContract MergeExternal(this NoteDataContract value, NoteDataContract external)
        {
            // With both notes null the result is null; with only the local note null, an empty
            // note with a DIS subject is built to merge into.
            if (value == null)
            {
                if (external == null)
                {
                    return null;
                }
                value = new NoteDataContract
                            {
                                NoteDetails = new NoteDetailDataContract[] { },
                                Subject = 
                                    new SubjectDataContract
                                        {
                                            Name = "DIS"
                                        }
                            };
            }
            if (external == null)
            {
                return value;
            }
            // The local note is changed in place and also returned, and details come over as
            // imported clones, so the external note stays untouched. Example: local ids A and B
            // merged with external A, C and an id-less detail whose text X is not found locally
            // give A, B, C and X.
            var result = (value.NoteDetails ?? new NoteDetailDataContract[] { }).ToList();
            foreach (var extNoteDetail in external.NoteDetails ?? new NoteDetailDataContract[] { })
            {
                if (extNoteDetail.UniqueId != System.Guid.Empty 
                    && result.FirstOrDefault(item => item.UniqueId == extNoteDetail.UniqueId) == null)
                {
                    result.Add(Import(extNoteDetail));
                }
                else if (extNoteDetail.UniqueId == System.Guid.Empty
                    && result.FirstOrDefault(item => item.Text == extNoteDetail.Text) == null)
                {
                    result.Add(Import(extNoteDetail));
                }
            }
            value.NoteDetails = result.ToArray();
            return value;
        }

        public static void Abandon(this NoteDataContract value)
        {
            if (value == null)
            {
                return;
            }
            // Works in place with no copy; DisNumber becomes an empty string rather than null.
            value.UniqueId = System.Guid.Empty;
            if (value.NoteDetails == null)
            {
                return;
            }
            foreach (var valueNoteDetail in value.NoteDetails)
            {
                valueNoteDetail.UniqueId = System.Guid.Empty;
                valueNoteDetail.DisNumber = string.Empty;
                valueNoteDetail.Type = NoteType.External;
            }
        }
    }
}
