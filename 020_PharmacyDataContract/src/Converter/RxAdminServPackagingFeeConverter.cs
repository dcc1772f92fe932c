namespace Pharmacy.DataContract.Converter
{
    using System.Globalization;

    using Infrastructure.Common.Converter;

    using Prescription;

    /// <summary>
    /// Converts the packaging fee service section to and from the prescription service contract
    /// through one unique id.
    /// </summary>
    public class RxAdminServPackagingFeeConverter : PharmacyConverterBase<RxAdminServPackagingFee, PrescriptionServiceDataContract>
    {
        /// <summary>
        /// Copies the specified culture.
        /// </summary>
        /// <param name="culture">The culture.</param>
        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        public override void Copy(CultureInfo culture, RxAdminServPackagingFee source, PrescriptionServiceDataContract destination)
        {
            // Passes the current culture rather than the one given, which does not matter for
            // copying a single id.
            CopyTo(CultureInfo.CurrentCulture, source, destination);
        }

        /// <summary>
        /// Copies the specified culture.
        /// </summary>
        /// <param name="culture">The culture.</param>
        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        public override void Copy(CultureInfo culture, PrescriptionServiceDataContract source, RxAdminServPackagingFee destination)
        {
            CopyTo(CultureInfo.CurrentCulture, source, destination);
        }

        /// <summary>
        /// Copies to.
        /// </summary>
        /// <param name="currentCulture">The current culture.</param>
        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        public static void CopyTo(CultureInfo currentCulture, PrescriptionServiceDataContract source, RxAdminServPackagingFee destination)
        {
            // Throws if the source contract has no PrescriptionServiceSpecific, because nothing
            // guards the member access.
            destination.PackagingFeePrescriptionServiceUniqueId = source.PrescriptionServiceSpecific.PackagingFeePrescriptionServiceUniqueId;
        }

        /// <summary>
        /// Copies to.
        /// </summary>
        /// <param name="currentCulture">The current culture.</param>
        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        public static void CopyTo(CultureInfo currentCulture, RxAdminServPackagingFee source, PrescriptionServiceDataContract destination)
        {
            // PrescriptionServiceSpecific on the destination must already exist, because only its
            // id field is assigned.
            destination.PrescriptionServiceSpecific.PackagingFeePrescriptionServiceUniqueId = source.PackagingFeePrescriptionServiceUniqueId;
        }
    }
}
