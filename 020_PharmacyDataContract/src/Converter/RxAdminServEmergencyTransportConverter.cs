namespace Pharmacy.DataContract.Converter
{
    using System.Globalization;

    using Infrastructure.Common.Converter;

    using Prescription;

    /// <summary>
    /// Converts the emergency transport service section to and from the prescription service
    /// contract by copying a single unique id.
    /// </summary>
    public class RxAdminServEmergencyTransportConverter : PharmacyConverterBase<RxAdminServEmergencyTransport, PrescriptionServiceDataContract>
    {
        /// <summary>
        /// Copies the specified culture.
        /// </summary>
        /// <param name="culture">The culture.</param>
        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        public override void Copy(CultureInfo culture, RxAdminServEmergencyTransport source, PrescriptionServiceDataContract destination)
        {
            // The culture argument is ignored and the current culture is passed instead, although
            // a plain id copy makes no use of either.
            CopyTo(CultureInfo.CurrentCulture, source, destination);
        }

        /// <summary>
        /// Copies the specified culture.
        /// </summary>
        /// <param name="culture">The culture.</param>
        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        public override void Copy(CultureInfo culture, PrescriptionServiceDataContract source, RxAdminServEmergencyTransport destination)
        {
            CopyTo(CultureInfo.CurrentCulture, source, destination);
        }

        /// <summary>
        /// Copies to.
        /// </summary>
        /// <param name="currentCulture">The current culture.</param>
        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        public static void CopyTo(CultureInfo currentCulture, PrescriptionServiceDataContract source, RxAdminServEmergencyTransport destination)
        {
            // Reads through PrescriptionServiceSpecific without a null check, so a contract
            // lacking that part throws here.
            destination.EmergencyTransportPrescriptionServiceUniqueId = source.PrescriptionServiceSpecific.EmergencyTransportPrescriptionServiceUniqueId;
        }

        /// <summary>
        /// Copies to.
        /// </summary>
        /// <param name="currentCulture">The current culture.</param>
        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        public static void CopyTo(CultureInfo currentCulture, RxAdminServEmergencyTransport source, PrescriptionServiceDataContract destination)
        {
            // Writes into the existing PrescriptionServiceSpecific object rather than creating
            // one, so the destination must already have it.
            destination.PrescriptionServiceSpecific.EmergencyTransportPrescriptionServiceUniqueId = source.EmergencyTransportPrescriptionServiceUniqueId;
        }
    }
}
