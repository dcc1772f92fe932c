/*
 * Maps each standard legal status to the ConfigurationProperty Guid keys for its default Rx
 * duration and its blocking notification on refill, and folds the statuses into the coarser
 * RxLegalStatus. Each mapping is a switch with one case per named status. Any other value, such as
 * an integer cast into the enum, takes the default branch: the GeneralPublic key for the two
 * lookups and None for the conversion.
 */
using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.Enum
{
    public static class StandardLegalStatusExtensions
    {
        /// <summary>
        /// Returns the key of the configuration entry, not a duration. For example, Narcotic gives
        /// NarcoticRxDefaultDuration and ReportableNarcotic gives its own
        /// ReportableNarcoticRxDefaultDuration.
        /// </summary>
        public static System.Guid GetDefaultDurationConfigurationProperty(this StandardLegalStatus standardLegalStatus)
        {
            switch (standardLegalStatus)
            {
                case StandardLegalStatus.GeneralPublic:
                    return ConfigurationProperty.GeneralPublicRxDefaultDuration;
                case StandardLegalStatus.PrescriptionRequired:
                    return ConfigurationProperty.PrescriptionRequiredRxDefaultDuration;
                case StandardLegalStatus.TargetedSubstance:
                    return ConfigurationProperty.TargetedSubstanceRxDefaultDuration;
                case StandardLegalStatus.Controlled:
                    return ConfigurationProperty.ControlledRxDefaultDuration;
                case StandardLegalStatus.ReportableControlled:
                    return ConfigurationProperty.ReportableControlledRxDefaultDuration;
                case StandardLegalStatus.Narcotic:
                    return ConfigurationProperty.NarcoticRxDefaultDuration;
                case StandardLegalStatus.ReportableNarcotic:
                    return ConfigurationProperty.ReportableNarcoticRxDefaultDuration;
                // Unlisted values get the GeneralPublic key instead of an exception, so a status
                // missing a case here is silently treated as general public.
                default:
                    return ConfigurationProperty.GeneralPublicRxDefaultDuration;
            }
        }

        /// <summary>
        /// Has the same shape and the same GeneralPublic fallback as the duration lookup, so a
        /// status added to one switch also needs a case in the other.
        /// </summary>
        public static System.Guid GetBlockingNotificationOnRefillConfigurationProperty(this StandardLegalStatus standardLegalStatus)
        {
            switch (standardLegalStatus)
            {
                case StandardLegalStatus.GeneralPublic:
                    return ConfigurationProperty.GeneralPublicRxBlockingNotificationOnRefill;
                case StandardLegalStatus.PrescriptionRequired:
                    return ConfigurationProperty.PrescriptionRequiredRxBlockingNotificationOnRefill;
                case StandardLegalStatus.TargetedSubstance:
                    return ConfigurationProperty.TargetedSubstanceRxBlockingNotificationOnRefill;
                case StandardLegalStatus.Controlled:
                    return ConfigurationProperty.ControlledRxBlockingNotificationOnRefill;
                case StandardLegalStatus.ReportableControlled:
                    return ConfigurationProperty.ReportableControlledRxBlockingNotificationOnRefill;
                case StandardLegalStatus.Narcotic:
                    return ConfigurationProperty.NarcoticRxBlockingNotificationOnRefill;
                case StandardLegalStatus.ReportableNarcotic:
                    return ConfigurationProperty.ReportableNarcoticRxBlockingNotificationOnRefill;
                default:
                    return ConfigurationProperty.GeneralPublicRxBlockingNotificationOnRefill;
            }
        }

        /// <summary>
        /// The paired statuses collapse: GeneralPublic and PrescriptionRequired both give None,
        /// Controlled and ReportableControlled both give Controlled, and Narcotic and
        /// ReportableNarcotic both give Narcotic. The reportable distinction cannot be recovered
        /// from the result.
        /// </summary>
        public static RxLegalStatus ToRxLegalStatus(this StandardLegalStatus standardLegalStatus)
        {
            switch (standardLegalStatus)
            {
                case StandardLegalStatus.GeneralPublic:
                case StandardLegalStatus.PrescriptionRequired:
                    return RxLegalStatus.None;
                case StandardLegalStatus.TargetedSubstance:
                    return RxLegalStatus.TargetedSubstance;
                case StandardLegalStatus.Controlled:
                case StandardLegalStatus.ReportableControlled:
                    return RxLegalStatus.Controlled;
                case StandardLegalStatus.Narcotic:
                case StandardLegalStatus.ReportableNarcotic:
                    return RxLegalStatus.Narcotic;
                default:
                    return RxLegalStatus.None;
            }
        }
    }
}
