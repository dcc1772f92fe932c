namespace Pharmacy.DataContract.Converter
{
    using System.Globalization;

    using Infrastructure.Common.Converter;

    using Prescription;

    /// <summary>
    /// Converts the late registration fee waiver section, which holds a list of ids rather than a
    /// single one.
    /// </summary>
    public class RxAdminServWaiverFeeForLateRegistrationConverter : PharmacyConverterBase<RxAdminServWaiverFeeForLateRegistration, PrescriptionServiceDataContract>
    {
        /// <summary>
        /// Copies the specified culture.
        /// </summary>
        /// <param name="culture">The culture.</param>
        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        public override void Copy(CultureInfo culture, RxAdminServWaiverFeeForLateRegistration source, PrescriptionServiceDataContract destination)
        {
            // The culture argument is replaced by the current culture, which plays no part in
            // copying a list of ids.
            CopyTo(CultureInfo.CurrentCulture, source, destination);
        }

        /// <summary>
        /// Copies the specified culture.
        /// </summary>
        /// <param name="culture">The culture.</param>
        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        public override void Copy(CultureInfo culture, PrescriptionServiceDataContract source, RxAdminServWaiverFeeForLateRegistration destination)
        {
            CopyTo(CultureInfo.CurrentCulture, source, destination);
        }

        /// <summary>
        /// Copies to.
        /// </summary>
        /// <param name="currentCulture">The current culture.</param>
        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        public static void CopyTo(CultureInfo currentCulture, PrescriptionServiceDataContract source, RxAdminServWaiverFeeForLateRegistration destination)
        {
            // The list goes through CloneGuidList in both directions so the screen section and the
            // contract do not share one list instance.
            destination.WaiverFeeForLateRegistrationPrescriptionServiceUniqueId = CloneGuidList(source.PrescriptionServiceSpecific.WaiverFeeForLateRegistrationPrescriptionServiceUniqueId);
        }

        /// <summary>
        /// Copies to.
        /// </summary>
        /// <param name="currentCulture">The current culture.</param>
        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        public static void CopyTo(CultureInfo currentCulture, RxAdminServWaiverFeeForLateRegistration source, PrescriptionServiceDataContract destination)
        {
            // Writes into the destination's existing PrescriptionServiceSpecific, which has to be
            // present before this call.
            destination.PrescriptionServiceSpecific.WaiverFeeForLateRegistrationPrescriptionServiceUniqueId = CloneGuidList(source.WaiverFeeForLateRegistrationPrescriptionServiceUniqueId);
        }
    }
}
