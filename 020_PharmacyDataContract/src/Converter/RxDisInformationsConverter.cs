namespace Pharmacy.DataContract.Converter
{
    using System.Globalization;

    using Infrastructure.Common.Converter;

    using Prescription;

    /// <summary>
    /// Converts the drug information system section, which wraps the DIS-specific part of the
    /// prescription contract.
    /// </summary>
    public class RxDisInformationsConverter : PharmacyConverterBase<RxDisInformation, PrescriptionServiceDataContract>
    {
        /// <summary>
        /// Copies the specified culture.
        /// </summary>
        /// <param name="culture">The culture.</param>
        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        public override void Copy(CultureInfo culture, RxDisInformation source, PrescriptionServiceDataContract destination)
        {
            // Unlike the administrative service converters, this one hands on the culture it was
            // given.
            CopyTo(culture, source, destination);
        }

        /// <summary>
        /// Copies the specified culture.
        /// </summary>
        /// <param name="culture">The culture.</param>
        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        public override void Copy(CultureInfo culture, PrescriptionServiceDataContract source, RxDisInformation destination)
        {
            CopyTo(culture, source, destination);
        }

        /// <summary>
        /// Copies to.
        /// </summary>
        /// <param name="culture">The culture.</param>
        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        public static void CopyTo(CultureInfo culture, PrescriptionServiceDataContract source, RxDisInformation destination)
        {
            // Clone gives the screen its own copy, so edits there do not reach the contract until
            // they are copied back.
            destination.DisPrescriptionSpecific = Clone<DisPrescriptionSpecificDataContract>(source.PrescriptionSpecific.DisPrescriptionSpecific);
        }

        /// <summary>
        /// Copies to.
        /// </summary>
        /// <param name="culture">The culture.</param>
        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        public static void CopyTo(CultureInfo culture, RxDisInformation source, PrescriptionServiceDataContract destination)
        {
            // The clone replaces the whole DisPrescriptionSpecific object, so any values held only
            // in the old one are lost.
            destination.PrescriptionSpecific.DisPrescriptionSpecific = Clone<DisPrescriptionSpecificDataContract>(source.DisPrescriptionSpecific);
        }
    }
}
