using Infrastructure.DataContract.Enum;

namespace Pharmacy.Presentation.Context
{
    /// <summary>
    /// This class is used for managing Context extension of IApplicationContext
    /// </summary>
    public static class ApplicationContextExtensions
    {
        /// <summary>
        /// Determines whether the Electronic Rx configuration is enabled.
        /// </summary>
        /// <param name="applicationContext">The application context.</param>
        /// <returns>
        ///   <c>true</c> if [is electronic rx enabled]; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsElectronicRxEnabled(this IApplicationContext applicationContext)
        {
            return applicationContext.GetConfiguration<bool>(ConfigurationProperty.ElectronicPrescription);
        }

        /// <summary>
        /// Determines whether DIS is globaly and specificaly enabled.
        /// </summary>
        /// <param name="applicationContext">The application context.</param>
        /// <returns>
        ///   <c>true</c> if [is dis configuration enabled]; else, <c>false</c>.
        /// </returns>
        public static bool IsDisActivated(this IApplicationContext applicationContext)
        {
            // Both conditions must hold: the global DIS flag on, and the active province not MB,
            // so MB never counts as activated even when the flag is set.
            return applicationContext.GetConfiguration<bool>(ConfigurationProperty.DisEnable) &&
                   !applicationContext.ActiveProvince.Equals(EnumCanadaProvince.Manitoba);
        }

        /// <summary>
        /// Determines whether DIS is globally enabled.
        /// </summary>
        /// <param name="applicationContext">The application context.</param>
        /// <returns>
        ///   <c>true</c> if [is dis configuration enabled]; else, <c>false</c>.
        /// </returns>
        public static bool IsDisBaseActivated(this IApplicationContext applicationContext)
        {
            // Unlike IsDisActivated, this checks only the global flag and ignores the active
            // province.
            return applicationContext.GetConfiguration<bool>(ConfigurationProperty.DisEnable);
        }

        /// <summary>
        /// Determines whether DIS is enabled for the given province.
        /// </summary>
        /// <typeparam name="TProvince">The type of the province.</typeparam>
        /// <param name="applicationContext">The application context.</param>
        /// <param name="province">The province.</param>
        /// <returns>
        ///   <c>true</c> if [is dis province activated] [the specified province]; else, <c>false</c>.
        /// </returns>
        public static bool IsDisProvinceActivated<TProvince>(this IApplicationContext applicationContext, TProvince province)
        {
            // When the global DIS flag is off the province is never compared, so the result is
            // false for every province.
            if (applicationContext.GetConfiguration<bool>(ConfigurationProperty.DisEnable))
            {
                // Equals on the boxed province compares type as well as value, so the argument
                // must be of the same type as ActiveProvince to ever match.
                return applicationContext.ActiveProvince.Equals(province);
            }
            return false;
        }

        /// <summary>
        /// Determines whether the patient portal service and the given pharmacy link option are both active.
        /// </summary>
        /// <param name="applicationContext">The application context.</param>
        /// <param name="pharmacyLinkOptionSystem">The pharmacy link option to check.</param>
        /// <returns>
        ///   <c>true</c> if both are active; else, <c>false</c>.
        /// </returns>
        public static bool HasPatientPortalOptionActive(this IApplicationContext applicationContext, PharmacyLinkEnablingOptionsSystem pharmacyLinkOptionSystem)
        {
            // Both enums are flag sets; the result is true only when the portal bit is set in the
            // on-demand functions and every bit of the requested option is set in the pharmacy
            // link options.
            return (
                applicationContext.GetConfiguration<OnDemandService>(ConfigurationProperty.OnDemandFunctionsActivation)
                                  .HasFlag(OnDemandService.PatientPortalPharmacyLink)
                && applicationContext.GetConfiguration<PharmacyLinkEnablingOptionsSystem>(ConfigurationProperty.PharmacyLinkEnablingOptionsSystem)
                                     .HasFlag(pharmacyLinkOptionSystem)
            );
        }
    }
}
