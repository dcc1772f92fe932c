/*
 * Presents a pillbox-justification consent form as typed properties layered over the base class's
 * criteria and note storage. Each criterion is addressed by a fixed numeric key from 101 to 107,
 * holding either a checked flag, a string value or an explanation text. The constructor sets the
 * consent type. Two read-only flags are derived from the five inability checkboxes. Clone and
 * CopyTo duplicate the form by running the base copy and then reassigning every property through
 * its setter.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Attributes;
using Pharmacy.DataContract.Patient.Enum;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class PillboxJustificationDataContract : PatientConsentDataContract
    {
        /// <summary>
        /// Fixes the consent type at construction, so every instance, including clones, reports
        /// this form's type.
        /// </summary>
        public PillboxJustificationDataContract()
        {
            Type = ConsentType.PillboxJustification;
        }

        /// <summary>
        /// Only this property is marked as a data member here; the criteria properties below have
        /// no DataMember attribute of their own.
        /// </summary>
        [DataMember]
        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.HospitalizationConsentFormNotes)]
        public string Comment
        {
            get { return GetFirstNote(); }
            set { SetFirstNote(value); }
        }

        /// <summary>
        /// Key 101 holds both this checkbox and the explanation text in CognitiveProblems; the
        /// other criteria pair up the same way on keys 102 to 105 and 107.
        /// </summary>
        public bool IsCognitiveProblemsChecked
        {
            get { return GetBoolCriteriaValue(101L); }
            set { SetBoolCriteriaValue(101L, value); }
        }

        public string CognitiveProblems
        {
            get { return GetCriteriaExplanation(101L); }
            set { SetCriteriaExplanation(101L, value); }
        }

        public bool IsPhysicalOrSensorialHandicapChecked
        {
            get { return GetBoolCriteriaValue(102L); }
            set { SetBoolCriteriaValue(102L, value); }
        }

        public string PhysicalOrSensorialHandicap
        {
            get { return GetCriteriaExplanation(102L); }
            set { SetCriteriaExplanation(102L, value); }
        }

        public bool IsComplicatedDosageRegimenChecked
        {
            get { return GetBoolCriteriaValue(103L); }
            set { SetBoolCriteriaValue(103L, value); }
        }

        public string ComplicatedDosageRegimen
        {
            get { return GetCriteriaExplanation(103L); }
            set { SetCriteriaExplanation(103L, value); }
        }

        public bool IsClinicalSituationDangerChecked
        {
            get { return GetBoolCriteriaValue(104L); }
            set { SetBoolCriteriaValue(104L, value); }
        }

        public string ClinicalSituationDanger
        {
            get { return GetCriteriaExplanation(104L); }
            set { SetCriteriaExplanation(104L, value); }
        }

        public bool IsOtherReasonChecked
        {
            get { return GetBoolCriteriaValue(105L); }
            set { SetBoolCriteriaValue(105L, value); }
        }

        public string OtherReason
        {
            get { return GetCriteriaExplanation(105L); }
            set { SetCriteriaExplanation(105L, value); }
        }

        /// <summary>
        /// Key 106 has a flag but no explanation property, and it takes no part in
        /// IsPatientInabilityChecked.
        /// </summary>
        public bool PatientCanUsePillboxHimself
        {
            get { return GetBoolCriteriaValue(106L); }
            set { SetBoolCriteriaValue(106L, value); }
        }

        /// <summary>
        /// Stored as the enum member's name, which ParseLongServiceReason reads back
        /// case-insensitively. Values that fail to parse read back as Undefined rather than
        /// throwing.
        /// </summary>
        public PillboxJustificationLongServiceReason LongServiceReason
        {
            get { return ParseLongServiceReason(GetStringCriteriaValue(107L)); }
            set { SetStringCriteriaValue(107L, value.ToString()); }
        }

        public string LongServiceReasonExplanation
        {
            get { return GetCriteriaExplanation(107L); }
            set { SetCriteriaExplanation(107L, value); }
        }

        /// <summary>
        /// True as soon as any one of the five inability checkboxes on keys 101 to 105 is set. For
        /// example, only OtherReason checked gives true.
        /// </summary>
        public bool IsPatientInabilityChecked
        {
            get {
                return IsCognitiveProblemsChecked
                    || IsPhysicalOrSensorialHandicapChecked
                    || IsComplicatedDosageRegimenChecked
                    || IsClinicalSituationDangerChecked
                    || IsOtherReasonChecked;
            }
        }

        /// <summary>
        /// Exact complement of IsPatientInabilityChecked: true only when none of the five inability
        /// boxes is checked, and it has no setter.
        /// </summary>
        public bool IsInComplianceWithLawsChecked
        {
            get { return !IsPatientInabilityChecked; }
        }

        public override object Clone()
        {
            var pillboxJustification = new PillboxJustificationDataContract();
            CopyTo(pillboxJustification);
            return pillboxJustification;
        }

        public void CopyTo(PillboxJustificationDataContract pillboxJustification)
        {
            // Runs the base copy first; the assignments below then write each criterion and the
            // first note onto the target through the same setters used here.
            base.CopyTo(pillboxJustification);

            pillboxJustification.Comment = Comment;
            pillboxJustification.IsCognitiveProblemsChecked = IsCognitiveProblemsChecked;
            pillboxJustification.CognitiveProblems = CognitiveProblems;
            pillboxJustification.IsPhysicalOrSensorialHandicapChecked = IsPhysicalOrSensorialHandicapChecked;
            pillboxJustification.PhysicalOrSensorialHandicap = PhysicalOrSensorialHandicap;
            pillboxJustification.IsComplicatedDosageRegimenChecked = IsComplicatedDosageRegimenChecked;
            pillboxJustification.ComplicatedDosageRegimen = ComplicatedDosageRegimen;
            pillboxJustification.IsClinicalSituationDangerChecked = IsClinicalSituationDangerChecked;
            pillboxJustification.ClinicalSituationDanger = ClinicalSituationDanger;
            pillboxJustification.IsOtherReasonChecked = IsOtherReasonChecked;
            pillboxJustification.OtherReason = OtherReason;
            pillboxJustification.PatientCanUsePillboxHimself = PatientCanUsePillboxHimself;
            pillboxJustification.LongServiceReason = LongServiceReason;
            pillboxJustification.LongServiceReasonExplanation = LongServiceReasonExplanation;
        }

        /// <summary>
        /// Enum.TryParse also returns false for null or empty text, so a missing value maps to
        /// Undefined. A numeric string parses to that integer value even when no member is declared
        /// for it.
        /// </summary>
        private PillboxJustificationLongServiceReason ParseLongServiceReason(string reason)
        {
            if (!System.Enum.TryParse<PillboxJustificationLongServiceReason>(reason, true, out var result))
            {
                return PillboxJustificationLongServiceReason.Undefined;
            }

            return result;
        }
    }
}
