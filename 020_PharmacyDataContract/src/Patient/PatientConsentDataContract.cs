/*
 * Extends the shared consent fields with status, collection method, consent type, form, criteria,
 * note, attached images, and creation, modification and deletion audit values. CopyTo first fills
 * the inherited part through the base CopyTo, then copies this type's members, cloning the form,
 * the note and each criterion and image. Protected helpers let derived consents keep typed values
 * as criteria keyed by a long type code, stored as strings in CriteriaList, and read or write the
 * text of the note's first detail. The setters create the list or the note when it is absent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.Note;
using Pharmacy.DataContract.Patient.Enum;

namespace Pharmacy.DataContract.Patient
{
    /// <summary>
    /// Registers these two types with the data contract serializer so that instances of them are
    /// accepted wherever this type is declared.
    /// </summary>
    [DataContract]
    [KnownType(typeof(ChronicServiceJustificationDataContract))]
    [KnownType(typeof(PillboxJustificationDataContract))]
    public class PatientConsentDataContract : ConsentDataContractBase
    {
        [DataMember]
        public PatientConsentStatus Status { get; set; }

        [DataMember]
        public ConsentFormMethod Method { get; set; }

        [DataMember]
        public ConsentType Type { get; set; }

        [DataMember]
        public Guid? ConsentFormUniqueId { get; set; }

        [DataMember]
        public ConsentFormDataContract Form { get; set; }

        [DataMember]
        public List<PatientConsentCriteriaDataContract> CriteriaList { get; set; }

        [DataMember]
        public NoteDataContract Note { get; set; }

        [DataMember]
        public AttachedImageDataContract[] AttachedImages { get; set; }

        [DataMember]
        public Guid CreationUserUniqueId { get; set; }

        [DataMember]
        public string CreationUserFullName { get; set; }

        [DataMember]
        public DateTime CreationDate { get; set; }

        [DataMember]
        public Guid? ModificationUserUniqueId { get; set; }

        [DataMember]
        public string ModificationUserFullName { get; set; }

        [DataMember]
        public DateTime? ModificationDate { get; set; }

        [DataMember]
        public DateTime? Deleted { get; set; }

        /// <summary>
        /// Passing a PatientConsentDataContract selects the CopyTo overload below rather than the
        /// base one, so the derived members are copied too.
        /// </summary>
        public override object Clone()
        {
            PatientConsentDataContract patientConsent = new PatientConsentDataContract();
            CopyTo(patientConsent);
            return patientConsent;
        }

        public void CopyTo(PatientConsentDataContract patientConsent)
        {
            base.CopyTo(patientConsent);
            patientConsent.Status = Status;
            patientConsent.Method = Method;
            patientConsent.Type = Type;
            patientConsent.ConsentFormUniqueId = ConsentFormUniqueId;
            patientConsent.Form = (ConsentFormDataContract)(Form == null ? null : Form.Clone());
            // Each criterion and attached image is cloned into a new list or array. A null
            // collection stays null rather than becoming empty.
            patientConsent.CriteriaList = CriteriaList != null ? CriteriaList.Select(c => c.Clone() as PatientConsentCriteriaDataContract).ToList() : null;
            patientConsent.Note = (NoteDataContract)(Note == null ? null : Note.Clone());
            patientConsent.AttachedImages = AttachedImages != null ? AttachedImages.Select(ai => ai.Clone() as AttachedImageDataContract).ToArray() : null;
            patientConsent.CreationUserUniqueId = CreationUserUniqueId;
            patientConsent.CreationUserFullName = CreationUserFullName;
            patientConsent.CreationDate = CreationDate;
            patientConsent.ModificationUserUniqueId = ModificationUserUniqueId;
            patientConsent.ModificationUserFullName = ModificationUserFullName;
            patientConsent.ModificationDate = ModificationDate;
            patientConsent.Deleted = Deleted;
        }

        /// <summary>
        /// Reads the first criterion of the given type. It returns false when the list is null,
        /// when no criterion matches, or when the value does not parse with bool.TryParse, so "yes"
        /// yields false while "True" or "true" parse.
        /// </summary>
        protected bool GetBoolCriteriaValue(long type)
        {
            if (CriteriaList == null)
                return false;

            PatientConsentCriteriaDataContract criteria = CriteriaList.FirstOrDefault(c => c.Type == type);
            if (criteria == null)
                return false;

            bool value;
            if (bool.TryParse(criteria.Value, out value))
                return value;
            return false;
        }

        /// <summary>
        /// Stores the value through bool.ToString as "True" or "False", which GetBoolCriteriaValue
        /// parses back. Only the first criterion of that type is updated. If none exists, one is
        /// appended, and the list is created first when it is null.
        /// </summary>
        protected void SetBoolCriteriaValue(long type, bool value)
        {
            if (CriteriaList == null)
                CriteriaList = new List<PatientConsentCriteriaDataContract>();

            PatientConsentCriteriaDataContract criteria = CriteriaList.FirstOrDefault(c => c.Type == type);
            if (criteria == null)
            {
                criteria = new PatientConsentCriteriaDataContract();
                criteria.Type = type;
                criteria.Value = value.ToString();
                CriteriaList.Add(criteria);
            }
            else
            {
                criteria.Value = value.ToString();
            }
        }

        /// <summary>
        /// Returns string.Empty when the list or the criterion is missing, but a matching
        /// criterion's Value is returned as is and may be null.
        /// </summary>
        protected string GetStringCriteriaValue(long type)
        {
            if (CriteriaList == null)
                return string.Empty;

            PatientConsentCriteriaDataContract criteria = CriteriaList.FirstOrDefault(c => c.Type == type);
            if (criteria == null)
                return string.Empty;

            return criteria.Value;
        }

        /// <summary>
        /// Follows the same find-or-append rule as the bool setter and stores the string unchanged.
        /// </summary>
        protected void SetStringCriteriaValue(long type, string value)
        {
            if (CriteriaList == null)
                CriteriaList = new List<PatientConsentCriteriaDataContract>();

            PatientConsentCriteriaDataContract criteria = CriteriaList.FirstOrDefault(c => c.Type == type);
            if (criteria == null)
            {
                criteria = new PatientConsentCriteriaDataContract();
                criteria.Type = type;
                criteria.Value = value;
                CriteriaList.Add(criteria);
            }
            else
            {
                criteria.Value = value;
            }
        }

        /// <summary>
        /// Reads Explanation rather than Value from the first matching criterion, with the same
        /// string.Empty fallback.
        /// </summary>
        protected string GetCriteriaExplanation(long type)
        {
            if (CriteriaList == null)
                return string.Empty;

            PatientConsentCriteriaDataContract criteria = CriteriaList.FirstOrDefault(c => c.Type == type);
            if (criteria == null)
                return string.Empty;

            return criteria.Explanation;
        }

        /// <summary>
        /// A criterion created here has only Type and Explanation set, and its Value stays unset
        /// until a value setter is called.
        /// </summary>
        protected void SetCriteriaExplanation(long type, string explanation)
        {
            if (CriteriaList == null)
                CriteriaList = new List<PatientConsentCriteriaDataContract>();

            PatientConsentCriteriaDataContract criteria = CriteriaList.FirstOrDefault(c => c.Type == type);
            if (criteria == null)
            {
                criteria = new PatientConsentCriteriaDataContract();
                criteria.Type = type;
                criteria.Explanation = explanation;
                CriteriaList.Add(criteria);
            }
            else
            {
                criteria.Explanation = explanation;
            }
        }

        /// <summary>
        /// Returns the text of the first note detail, or string.Empty when the note, its details or
        /// a first detail is missing.
        /// </summary>
        protected string GetFirstNote()
        {
            if (Note?.NoteDetails == null)
                return string.Empty;

            NoteDetailDataContract noteDetail = Note.NoteDetails.FirstOrDefault();
            if (noteDetail == null)
                return string.Empty;

            return noteDetail.Text;
        }

        protected void SetFirstNote(string text)
        {
            // A note created here takes the consent's current UniqueId as its source and the Type
            // enum name as its subject. Later changes to either are not carried into an existing
            // note.
            if (Note == null)
                Note = new NoteDataContract() { SourceType = ModuleType.PatientConsent, Source = new DataContractBase() { UniqueId = UniqueId }, Subject = new SubjectDataContract { Name = Type.ToString() } };

            // An absent or empty detail collection is replaced by a one-element array. Otherwise
            // only the first detail's text is overwritten and the other details are kept.
            if (Note.NoteDetails == null || !Note.NoteDetails.Any())
                Note.NoteDetails = new NoteDetailDataContract[] { new NoteDetailDataContract() { Text = text } };
            else
                Note.NoteDetails[0].Text = text;
        }
    }
}
