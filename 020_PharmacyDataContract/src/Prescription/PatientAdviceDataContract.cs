/*
 * Serializable record of a patient counselling session: the consultation reason, who received the
 * advice and how it was transmitted, and a set of three-state answers about what the patient
 * understands of the medication. Clone builds a new instance, copying Id, UniqueId and every
 * property of this class by assignment. The copied members are value types or nullable enums, so
 * the copy shares no objects with the source. Every answer is nullable, so null stands for "not
 * recorded", apart from any value the enum itself defines.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class PatientAdviceDataContract : DataContractBase, ICloneable
    {
        /// <summary>
        /// Non-nullable link to a signature detail; it stays zero until it is set.
        /// </summary>
        [DataMember]
        public long SignatureDetailId { get; set; }
        /// <summary>
        /// The enums are written with their full namespace because the file imports only
        /// Infrastructure.DataContract, not its Enum namespace.
        /// </summary>
        [DataMember]
        public Infrastructure.DataContract.Enum.ConsultationReason? ConsultationReason { get; set; }
        [DataMember]
        public Infrastructure.DataContract.Enum.AdviceRecipient? AdviceRecipient { get; set; }
        [DataMember]
        public Infrastructure.DataContract.Enum.AdviceTransmissionMode? TransmissionMode { get; set; }
        /// <summary>
        /// Each answer from here to IsFollowUpRequired uses the same YesNoNotApplicable enum and
        /// stays null when the question was not recorded.
        /// </summary>
        [DataMember]
        public Infrastructure.DataContract.Enum.YesNoNotApplicable? AlreadyTakenInThePast { get; set; }
        [DataMember]
        public Infrastructure.DataContract.Enum.YesNoNotApplicable? PatientKnowsWhatDrugIsFor { get; set; }
        [DataMember]
        public Infrastructure.DataContract.Enum.YesNoNotApplicable? PatientKnowsHowToTakeMedication { get; set; }
        [DataMember]
        public Infrastructure.DataContract.Enum.YesNoNotApplicable? PatientKnowsWhenToObserveChangeInState { get; set; }
        [DataMember]
        public Infrastructure.DataContract.Enum.YesNoNotApplicable? PatientKnowsWhatToDoInCaseOfChange { get; set; }
        [DataMember]
        public Infrastructure.DataContract.Enum.YesNoNotApplicable? PatientKnowsWhatToObserve { get; set; }
        [DataMember]
        public Infrastructure.DataContract.Enum.YesNoNotApplicable? PatientKnowsUndesirableEffect { get; set; }
        [DataMember]
        public Infrastructure.DataContract.Enum.YesNoNotApplicable? PatientKnowsPrecautionToTake { get; set; }
        [DataMember]
        public Infrastructure.DataContract.Enum.YesNoNotApplicable? PatientKnowsPossibleInteraction { get; set; }
        [DataMember]
        public Infrastructure.DataContract.Enum.YesNoNotApplicable? PatientKnowsWhatToDoIfMissedDose { get; set; }
        [DataMember]
        public Infrastructure.DataContract.Enum.YesNoNotApplicable? PatientKnowsHowToStoreMedication { get; set; }
        [DataMember]
        public Infrastructure.DataContract.Enum.YesNoNotApplicable? AdviceSheetWasGiven { get; set; }
        [DataMember]
        public Infrastructure.DataContract.Enum.YesNoNotApplicable? IsFollowUpRequired { get; set; }
        /// <summary>
        /// Only Id and UniqueId are taken from the base contract. Any property added to this class
        /// must also be added here, or clones will carry its default value instead of the source's.
        /// </summary>
        public object Clone()
        {
            return new PatientAdviceDataContract
            {
                Id = this.Id,
                UniqueId = this.UniqueId,
                SignatureDetailId = this.SignatureDetailId,
                ConsultationReason = this.ConsultationReason,
                AdviceRecipient = this.AdviceRecipient,
                TransmissionMode = this.TransmissionMode,
                AlreadyTakenInThePast = this.AlreadyTakenInThePast,
                PatientKnowsWhatDrugIsFor = this.PatientKnowsWhatDrugIsFor,
                PatientKnowsHowToTakeMedication = this.PatientKnowsHowToTakeMedication,
                PatientKnowsWhenToObserveChangeInState = this.PatientKnowsWhenToObserveChangeInState,
                PatientKnowsWhatToDoInCaseOfChange = this.PatientKnowsWhatToDoInCaseOfChange,
                PatientKnowsWhatToObserve = this.PatientKnowsWhatToObserve,
                PatientKnowsUndesirableEffect = this.PatientKnowsUndesirableEffect,
                PatientKnowsPrecautionToTake = this.PatientKnowsPrecautionToTake,
                PatientKnowsPossibleInteraction = this.PatientKnowsPossibleInteraction,
                PatientKnowsWhatToDoIfMissedDose = this.PatientKnowsWhatToDoIfMissedDose,
                PatientKnowsHowToStoreMedication = this.PatientKnowsHowToStoreMedication,
                AdviceSheetWasGiven = this.AdviceSheetWasGiven,
                IsFollowUpRequired = this.IsFollowUpRequired
            };
        }
    }
}
