namespace Pharmacy.DataContract.Converter
{
    using System.Globalization;

    using Infrastructure.Common.Converter;

    using Prescription;

    /// <summary>
    /// Maps the prescription service contract onto the drug information system screen sections: the
    /// summary, the informations and the observations.
    /// </summary>
    public class RxDisDetailDataContextConverter : PharmacyConverterBase<RxDisDetailDataContext, PrescriptionServiceDataContract>
    {
        /// <summary>
        /// Copies the specified culture.
        /// </summary>
        /// <param name="culture">The culture.</param>
        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        public override void Copy(CultureInfo culture, RxDisDetailDataContext source, PrescriptionServiceDataContract destination)
        {
            // Passes the given culture on to the sub-converters.
            CopyTo(culture, source, destination);
        }

        /// <summary>
        /// Copies the specified culture.
        /// </summary>
        /// <param name="culture">The culture.</param>
        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        public override void Copy(CultureInfo culture, PrescriptionServiceDataContract source, RxDisDetailDataContext destination)
        {
            CopyTo(culture, source, destination);
        }

        /// <summary>
        /// Copies the specified culture.
        /// </summary>
        /// <param name="culture">The culture.</param>
        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        public static void CopyTo(CultureInfo culture, PrescriptionServiceDataContract source, RxDisDetailDataContext destination)
        {
            // All three destination sections must already exist, because each converter writes
            // into the object it is given.
            RxDisDetailsConverter.CopyTo(culture, source, destination.DisSummary);
            RxDisInformationsConverter.CopyTo(culture, source, destination.DisInformations);
            RxDisObservationsConverter.CopyTo(culture, source, destination.Observations);
        }

        /// <summary>
        /// Copies the specified culture.
        /// </summary>
        /// <param name="culture">The culture.</param>
        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        public static void CopyTo(CultureInfo culture, RxDisDetailDataContext source, PrescriptionServiceDataContract destination)
        {
            // A section that is absent is skipped, so the contract keeps its existing DIS data for
            // that part.
            if (source.DisSummary != null)
            {
                RxDisDetailsConverter.CopyTo(culture, source.DisSummary, destination);
            }
            if (source.DisInformations != null)
            {
                // DisInformations replaces the whole DisPrescriptionSpecific object with a clone,
                // so it takes effect after the summary converter has run.
                RxDisInformationsConverter.CopyTo(culture, source.DisInformations, destination);
            }
            if (source.Observations != null)
            {
                RxDisObservationsConverter.CopyTo(culture, source.Observations, destination);
            }
        }
    }
}
