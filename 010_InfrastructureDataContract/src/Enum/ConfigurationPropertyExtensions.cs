/*
 * Returns two sets of configuration property identifiers related to the pharmacy link, each as a
 * Guid array. The first is a broad set that mixes pharmacy link settings with culture, online
 * booking messages, identity verification and auto-refill rules. The second is a seven-entry set
 * named for patient cache. The two sets overlap: OnDemandFunctionsActivation,
 * PharmacyLinkEnablingOptionsSystem, PharmacyLinkCostBreakdown, IdentityVerificationEnable and
 * IdentityVerificationYearsDuration appear in both. PharmacyLinkNumberOfYearsDisplayedInPortal and
 * PharmacyLinkSendDeferredRx appear only in the second.
 */
using System;

namespace Infrastructure.DataContract.Enum
{
    public static class ConfigurationPropertyExtensions
    {
        /// <summary>
        /// Every read builds a new 34-element array. A caller that changes the returned array does
        /// not affect later reads, and each call costs one allocation. A new setting must be added
        /// here to be part of this set.
        /// </summary>
        public static Guid[] PharmacyLinkConfigurations
        {
            get
            {
                return new Guid[]
                {
                    ConfigurationProperty.Culture,
                    ConfigurationProperty.PharmacyLinkPharmacyLatitude,
                    ConfigurationProperty.PharmacyLinkPharmacyLongitude,
                    ConfigurationProperty.PharmacyLinkDefinitionOfOpeningHours,
                    ConfigurationProperty.PharmacyLinkOriginalEmailAddress,
                    ConfigurationProperty.PharmacyLinkRefillsRequiringDoctorCallbackDueDateCategory,
                    ConfigurationProperty.PharmacyLinkMixtureRefillsDueDateCategory,
                    ConfigurationProperty.PharmacyLinkRefillsRequiringPharmacistExtensionDueDateCategory,
                    ConfigurationProperty.PharmacyLinkRegularRefillsDueDateCategory,
                    ConfigurationProperty.PharmacyLinkNewRxsDueDateCategory,
                    ConfigurationProperty.PharmacyLinkDeferItemsDueWithinXMinsOfClosing,
                    ConfigurationProperty.OnDemandFunctionsActivation,
                    ConfigurationProperty.OnlineBookingPharmacyMessage,
                    ConfigurationProperty.OnlineBookingPharmacyMessageStart,
                    ConfigurationProperty.OnlineBookingPharmacyMessageEnd,
                    ConfigurationProperty.PharmacyLinkEnablingOptions,
                    ConfigurationProperty.PharmacyLinkEnablingOptionsSystem,
                    ConfigurationProperty.IdentityVerificationEnable,
                    ConfigurationProperty.IdentityVerificationYearsDuration,
                    ConfigurationProperty.UseNextRamqDispenseDate,
                    ConfigurationProperty.RxNextRefillDatePercentBuffer,                   
                    ConfigurationProperty.ShowDeliveryOrderBulletinsForXDays,                    
                    ConfigurationProperty.PreventAppointmentBookingWithinXMins,
                    ConfigurationProperty.PharmacyLinkCostBreakdown,
                    ConfigurationProperty.AutoRefillAllowNarcoticDrugs,
                    ConfigurationProperty.AutoRefillAllowControlledDrugs,
                    ConfigurationProperty.AutoRefillAllowTargetedSubstancePrescriptions,
                    ConfigurationProperty.AutoRefillAllowPrnDrugs,
                    ConfigurationProperty.AutoRefillAllowDeferredPrescriptions,
                    ConfigurationProperty.AutoRefillAllowCompoundedDrugs,
                    ConfigurationProperty.AutoRefillAllowPrescriptionsExpiredSinceXMonths,
                    ConfigurationProperty.AutoRefillAllowNonRefillablePrescriptionsLastXMonths,
                    ConfigurationProperty.AutoRefillReminderDaysDelay,
                    ConfigurationProperty.ExperimentalModule
                };
            }
        }

        /// <summary>
        /// Also rebuilt on every read. Of its seven entries, the number of years shown in the
        /// portal and the deferred Rx setting are the two that are not in the list above.
        /// </summary>
        public static Guid[] PharmacyLinkPatientCacheRelatedConfigurations
        {
            get
            {
                return new Guid[]
                {
                    ConfigurationProperty.OnDemandFunctionsActivation,
                    ConfigurationProperty.PharmacyLinkEnablingOptionsSystem,
                    ConfigurationProperty.PharmacyLinkNumberOfYearsDisplayedInPortal,
                    ConfigurationProperty.PharmacyLinkSendDeferredRx,
                    ConfigurationProperty.PharmacyLinkCostBreakdown,
                    ConfigurationProperty.IdentityVerificationEnable,
                    ConfigurationProperty.IdentityVerificationYearsDuration
                };
            }
        }
    }
}
