/*
 * Holds miscellaneous DIS user preferences, each as a current value plus a Default counterpart: a
 * refill count, a review time frame and a renewal duration (both with string units), two print
 * flags and an additional-item text. Clone builds an independent copy by assigning all sixteen
 * members. There is no constructor, so a new instance starts with zeros, false and null.
 */
using System.Runtime.Serialization;


namespace Pharmacy.DataContract.DIS
{
    /// <summary>
    /// This DisUserPreferenceMiscellaneousDataContract holds user preferences Miscellaneous data
    /// </summary>
    [DataContract]
    public class DisUserPreferenceMiscellaneousDataContract
    {
        /// <summary>
        /// Each setting has a Default-prefixed twin of the same type. The two are stored and copied
        /// independently, and nothing in this class keeps them in step.
        /// </summary>
        [DataMember]
        public int MultiplePrescriptionNumberOfRefills { get; set; }

        [DataMember]
        public int DefaultMultiplePrescriptionNumberOfRefills { get; set; }

        /// <summary>
        /// Time frames and durations are ints with their unit in a separate string member, so each
        /// pair must be read together: a value of 2 means nothing without its unit string.
        /// </summary>
        [DataMember]
        public int UserPreferenceReviewTimeFrame { get; set; }

        [DataMember]
        public string UserPreferenceReviewTimeFrameUnit { get; set; }

        [DataMember]
        public int DefaultUserPreferenceReviewTimeFrame { get; set; }

        [DataMember]
        public string DefaultUserPreferenceReviewTimeFrameUnit { get; set; }

        [DataMember]
        public int MultiplePrescriptionRenewalDuration { get; set; }

        [DataMember]
        public string MultiplePrescriptionRenewalDurationUnit { get; set; }

        [DataMember]
        public int DefaultMultiplePrescriptionRenewalDuration { get; set; }

        [DataMember]
        public string DefaultMultiplePrescriptionRenewalDurationUnit { get; set; }

        [DataMember]
        public bool PrintProfileHistoryWithDispense { get; set; }

        [DataMember]
        public bool DefaultPrintProfileHistoryWithDispense { get; set; }

        [DataMember]
        public bool PrintProfileWithDispense { get; set; }

        [DataMember]
        public bool DefaultPrintProfileWithDispense { get; set; }

        [DataMember]
        public string AdditionalItemInformationText { get; set; }

        [DataMember]
        public string DefaultAdditionalItemInformationText { get; set; }
        

        /// <summary>
        /// All members are ints, bools or strings, so the field-by-field copy shares no mutable
        /// state with the source. A property added to the class but not to this initializer comes
        /// back as 0, false or null in the copy.
        /// </summary>
        public DisUserPreferenceMiscellaneousDataContract Clone()
        {
            return new DisUserPreferenceMiscellaneousDataContract
            {
                MultiplePrescriptionNumberOfRefills = this.MultiplePrescriptionNumberOfRefills,
                DefaultMultiplePrescriptionNumberOfRefills = this.DefaultMultiplePrescriptionNumberOfRefills,
                UserPreferenceReviewTimeFrame = this.UserPreferenceReviewTimeFrame,
                UserPreferenceReviewTimeFrameUnit = this.UserPreferenceReviewTimeFrameUnit,
                DefaultUserPreferenceReviewTimeFrame = this.DefaultUserPreferenceReviewTimeFrame,
                DefaultUserPreferenceReviewTimeFrameUnit = this.DefaultUserPreferenceReviewTimeFrameUnit,
                MultiplePrescriptionRenewalDuration = this.MultiplePrescriptionRenewalDuration,
                MultiplePrescriptionRenewalDurationUnit = this.MultiplePrescriptionRenewalDurationUnit,
                DefaultMultiplePrescriptionRenewalDuration = this.DefaultMultiplePrescriptionRenewalDuration,
                DefaultMultiplePrescriptionRenewalDurationUnit = this.DefaultMultiplePrescriptionRenewalDurationUnit,
                PrintProfileHistoryWithDispense = this.PrintProfileHistoryWithDispense,
                DefaultPrintProfileHistoryWithDispense = this.DefaultPrintProfileHistoryWithDispense,
                PrintProfileWithDispense = this.PrintProfileWithDispense,
                DefaultPrintProfileWithDispense = this.DefaultPrintProfileWithDispense,
                AdditionalItemInformationText = this.AdditionalItemInformationText,
                DefaultAdditionalItemInformationText = this.DefaultAdditionalItemInformationText

            };
        }
    }

}
