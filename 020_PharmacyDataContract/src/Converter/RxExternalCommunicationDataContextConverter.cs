namespace Pharmacy.DataContract.Converter
{
    using System.Globalization;

    using Infrastructure.Common.Converter;

    using Prescription;

    /// <summary>
    /// Converts the external communication screen section, which at present carries only the ERAR
    /// part.
    /// </summary>
    public class RxExternalCommunicationDataContextConverter : PharmacyConverterBase<RxExternalCommunicationDataContext, PrescriptionServiceDataContract>
    {
        /// <summary>
        /// Copies the specified culture.
        /// </summary>
        /// <param name="culture">The culture.</param>
        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        public override void Copy(CultureInfo culture, RxExternalCommunicationDataContext source, PrescriptionServiceDataContract destination)
        {
            // Forwards the given culture unchanged to the static copy.
            CopyTo(culture, source, destination);
        }

        /// <summary>
        /// Copies the specified culture.
        /// </summary>
        /// <param name="culture">The culture.</param>
        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        public override void Copy(CultureInfo culture, PrescriptionServiceDataContract source, RxExternalCommunicationDataContext destination)
        {
            CopyTo(culture, source, destination);
        }

        /// <summary>
        /// Copies to.
        /// </summary>
        /// <param name="culture">The culture.</param>
        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        public static void CopyTo(CultureInfo culture, PrescriptionServiceDataContract source, RxExternalCommunicationDataContext destination)
        {
            // Fills the existing ExternalCommunicationErar of the destination, so that section
            // must be created beforehand.
            RxExternalCommunicationERarConverter.CopyTo(culture, source, destination.ExternalCommunicationErar);
        }

        /// <summary>
        /// Copies to.
        /// </summary>
        /// <param name="culture">The culture.</param>
        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        public static void CopyTo(CultureInfo culture, RxExternalCommunicationDataContext source, PrescriptionServiceDataContract destination)
        {
            // An absent ERAR section is skipped, leaving the contract values as they were instead
            // of clearing them.
            if (source.ExternalCommunicationErar != null)
            {
                RxExternalCommunicationERarConverter.CopyTo(culture, source.ExternalCommunicationErar, destination);
            }
        }
    }
}
