using System;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// Options for a patient's refill reminders. The two Is...Valid properties check the
    /// configuration before it is used.
    /// </summary>
    public class RefillReminderQueryOptionsDataContract
    {
        public Guid PatientUniqueId { get; set; }

        public bool IncludeRegularPrescription { get; set; }

        public bool IncludeCompoundPrescription { get; set; }

        public int? DaysBeforeFirstRefillReminder { get; set; } = null;

        public int? DaysBeforeSecondRefillReminder { get; set; } = null;

        public int? DaysBeforeThirdRefillReminder { get; set; } = null;

        public int? DaysBeforeFirstRenewalReminder { get; set; } = null;

        public int? DaysBeforeSecondRenewalReminder { get; set; } = null;

        public int? DaysBeforeThirdRenewalReminder { get; set; } = null;

        public int? AutoRefillReminderDaysDelay { get; set; } = null;

        public DateTime? RefillNotificationSendingStartHour { get; set; } = null;

        public DateTime? RefillNotificationSendingEndHour { get; set; } = null;


        /// <summary>
        /// Valid only when all of these hold: at least one prescription type is included, at least
        /// one of the six reminder delays is set, and a sending window with start before end is
        /// set.
        /// </summary>
        public bool IsRefillAndRenewalConfigValid
        {
            get
            {
                // Au moins un type de prescription doit être sélectionné (Renouvelable ou composée)
                if (!IncludeRegularPrescription && !IncludeCompoundPrescription)
                {
                    return false;
                }

                // Doit avoir au moins un rappel (renouvellement ou réapprovisionnement) de planifié 
                if (DaysBeforeFirstRefillReminder == null &&
                    DaysBeforeSecondRefillReminder == null && 
                    DaysBeforeThirdRefillReminder == null &&
                    DaysBeforeFirstRenewalReminder == null && 
                    DaysBeforeSecondRenewalReminder == null &&
                    DaysBeforeThirdRenewalReminder == null)
                {
                    return false;
                }

                // Doit avoir une plage horaire configurée
                if(RefillNotificationSendingStartHour == null || RefillNotificationSendingEndHour == null)
                {
                    return false;
                }

                // La dernière heure de celle de la plage horaire ne doit pas être après ou égale à la première heure de celle-ci (plage de 23H59 par exemple)
                if (!(RefillNotificationSendingStartHour.Value < RefillNotificationSendingEndHour.Value))
                {
                    // The comparison is on the full DateTime, dates included. For example, a start
                    // and an end both at 08:00 on the same day is rejected.
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// The auto-refill check needs only the delay and a valid sending window. The refill and
        /// renewal delays are not checked here.
        /// </summary>
        public bool IsAutoRefillConfigValid
        {
            get
            {
                if (AutoRefillReminderDaysDelay == null)
                {
                    // Without a delay there is no time at which to send the auto-refill reminder.
                    return false;
                }

                // Doit avoir une plage horaire configurée
                if (RefillNotificationSendingStartHour == null || RefillNotificationSendingEndHour == null)
                {
                    return false;
                }

                // La dernière heure de celle de la plage horaire ne doit pas être après ou égale à la première heure de celle-ci (plage de 23H59 par exemple)
                if (!(RefillNotificationSendingStartHour.Value < RefillNotificationSendingEndHour.Value))
                {
                    return false;
                }

                return true;
            }
        }
    }
}
