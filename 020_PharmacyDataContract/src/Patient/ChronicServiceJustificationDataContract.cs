/*
 * Models a chronic-service justification as a patient consent of a fixed consent type. Its named
 * properties read and write the base consent's criteria and notes through keyed helpers. Each
 * property passes its own constant key, 1 through 19, to the base getters and setters, so the
 * class itself adds no fields. The base helpers hold the values. Clone builds a fresh instance and
 * fills it through CopyTo, which copies base state first and then reassigns every named property
 * through its setter.
 */
using Pharmacy.DataContract.Patient.Enum;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Patient
{
    /// <summary>
    /// Under the data contract serializer only members marked as data members are written, and none
    /// of these properties are marked. Their values travel only through whatever state the base
    /// class serializes.
    /// </summary>
    [DataContract]
    public class ChronicServiceJustificationDataContract : PatientConsentDataContract
    {
        public ChronicServiceJustificationDataContract()
        {
            // Setting the type here means every instance, including each one Clone creates, starts
            // as this consent type without the caller choosing it.
            Type = ConsentType.ChronicServiceJustification;
        }

        /// <summary>
        /// Maps to the first note held by the base consent rather than to a keyed criterion.
        /// </summary>
        public string Comment
        {
            get => GetFirstNote();
            set => SetFirstNote(value);
        }

        /// <summary>
        /// Yes/no criteria go through the boolean helpers with a fixed key, here key 1. Any new
        /// property needs a key that no other property in this class uses.
        /// </summary>
        public bool ProvenOverconsumption
        {
            get => GetBoolCriteriaValue(1L);
            set => SetBoolCriteriaValue(1L, value);
        }

        public bool ProvenOverconsumptionLessThan7DaysPrescription
        {
            get => GetBoolCriteriaValue(2L);
            set => SetBoolCriteriaValue(2L, value);
        }

        /// <summary>
        /// Free-text criteria use the explanation helpers instead of the boolean ones, even though
        /// they share the same key sequence. Key 3 here sits between the boolean keys 2 and 4.
        /// </summary>
        public string ProvenOverconsumptionServiceJustification
        {
            get => GetCriteriaExplanation(3L);
            set => SetCriteriaExplanation(3L, value);
        }

        /// <summary>
        /// Each condition is paired with a less-than-7-days flag on the next key: 4 and 5 here,
        /// then 6 and 7, then 8 and 9.
        /// </summary>
        public bool Hiv
        {
            get => GetBoolCriteriaValue(4L);
            set => SetBoolCriteriaValue(4L, value);
        }

        public bool HivLessThan7DaysPrescription
        {
            get => GetBoolCriteriaValue(5L);
            set => SetBoolCriteriaValue(5L, value);
        }

        public bool Tuberculosis
        {
            get => GetBoolCriteriaValue(6L);
            set => SetBoolCriteriaValue(6L, value);
        }

        public bool TuberculosisLessThan7DaysPrescription
        {
            get => GetBoolCriteriaValue(7L);
            set => SetBoolCriteriaValue(7L, value);
        }

        public bool OpioidDependence
        {
            get => GetBoolCriteriaValue(8L);
            set => SetBoolCriteriaValue(8L, value);
        }

        public bool OpioidDependenceLessThan7DaysPrescription
        {
            get => GetBoolCriteriaValue(9L);
            set => SetBoolCriteriaValue(9L, value);
        }

        public bool JudgmentOrder
        {
            get => GetBoolCriteriaValue(10L);
            set => SetBoolCriteriaValue(10L, value);
        }

        public bool HasJudgmentCopy
        {
            get => GetBoolCriteriaValue(11L);
            set => SetBoolCriteriaValue(11L, value);
        }

        public bool WrittenRequestByPhysician
        {
            get => GetBoolCriteriaValue(12L);
            set => SetBoolCriteriaValue(12L, value);
        }

        public string PillboxTestCannotBeConsideredReason
        {
            get => GetCriteriaExplanation(13L);
            set => SetCriteriaExplanation(13L, value);
        }

        public bool PatientLivesAlone
        {
            get => GetBoolCriteriaValue(14L);
            set => SetBoolCriteriaValue(14L, value);
        }

        public string ReasonsNotAllowingTheUseOfThePillbox
        {
            get => GetCriteriaExplanation(15L);
            set => SetCriteriaExplanation(15L, value);
        }

        /// <summary>
        /// Keys 16 and 17 store the cohabiting person's name and disabilities as criterion
        /// explanations.
        /// </summary>
        public string CohabitingPersonName
        {
            get => GetCriteriaExplanation(16L);
            set => SetCriteriaExplanation(16L, value);
        }


        public string CohabitingPersonDisabilities
        {
            get => GetCriteriaExplanation(17L);
            set => SetCriteriaExplanation(17L, value);
        }

        public bool SocialWorkerOrNurseIsInContact
        {
            get => GetBoolCriteriaValue(18L);
            set => SetBoolCriteriaValue(18L, value);
        }

        public bool MonthlyReminderWithSocialWorkerOrNurse
        {
            get => GetBoolCriteriaValue(19L);
            set => SetBoolCriteriaValue(19L, value);
        }

        /// <summary>
        /// The new instance already has its type from the constructor. CopyTo then supplies the
        /// rest.
        /// </summary>
        public override object Clone()
        {
            var chronicServiceJustification = new ChronicServiceJustificationDataContract();
            CopyTo(chronicServiceJustification);
            return chronicServiceJustification;
        }

        /// <summary>
        /// Any property added to this class must also get a line here, or Clone will leave it at
        /// its default.
        /// </summary>
        public void CopyTo(ChronicServiceJustificationDataContract chronicServiceJustification)
        {
            // Runs first, so the property assignments below are written after whatever the base
            // copy sets.
            base.CopyTo(chronicServiceJustification);
            // Status is assigned explicitly in addition to the base copy.
            chronicServiceJustification.Status = Status;
            chronicServiceJustification.Comment = Comment;
            chronicServiceJustification.ProvenOverconsumption = ProvenOverconsumption;
            chronicServiceJustification.ProvenOverconsumptionLessThan7DaysPrescription = ProvenOverconsumptionLessThan7DaysPrescription;
            chronicServiceJustification.ProvenOverconsumptionServiceJustification = ProvenOverconsumptionServiceJustification;
            chronicServiceJustification.Hiv = Hiv;
            chronicServiceJustification.HivLessThan7DaysPrescription = HivLessThan7DaysPrescription;
            chronicServiceJustification.Tuberculosis = Tuberculosis;
            chronicServiceJustification.TuberculosisLessThan7DaysPrescription = TuberculosisLessThan7DaysPrescription;
            chronicServiceJustification.OpioidDependence = OpioidDependence;
            chronicServiceJustification.OpioidDependenceLessThan7DaysPrescription = OpioidDependenceLessThan7DaysPrescription;
            chronicServiceJustification.JudgmentOrder = JudgmentOrder;
            chronicServiceJustification.HasJudgmentCopy = HasJudgmentCopy;
            chronicServiceJustification.WrittenRequestByPhysician = WrittenRequestByPhysician;
            chronicServiceJustification.PillboxTestCannotBeConsideredReason = PillboxTestCannotBeConsideredReason;
            chronicServiceJustification.PatientLivesAlone = PatientLivesAlone;
            chronicServiceJustification.ReasonsNotAllowingTheUseOfThePillbox = ReasonsNotAllowingTheUseOfThePillbox;
            chronicServiceJustification.CohabitingPersonName = CohabitingPersonName;
            chronicServiceJustification.CohabitingPersonDisabilities = CohabitingPersonDisabilities;
            chronicServiceJustification.SocialWorkerOrNurseIsInContact = SocialWorkerOrNurseIsInContact;
            // Key 19, the last criterion mapped in this class.
            chronicServiceJustification.MonthlyReminderWithSocialWorkerOrNurse = MonthlyReminderWithSocialWorkerOrNurse;
        }
    }
}
