/*
 * Maps the few fields of an Rx-number search result to and from PrescriptionServiceDataContract.
 * It uses the same pattern as RxIdentificationConverter, where each Copy override forwards to a
 * static CopyTo that ignores its culture argument. Only the unique id, prescription identifier, Rx
 * number, product name, strength, form, written date and status cross over. Every other field on
 * the destination is left as it was.
 */
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Search;
using Infrastructure.Common.Converter;
using System.Globalization;
using System.ComponentModel;

namespace Pharmacy.DataContract.Converter
{
    /// <summary>
    /// The TypeConverter attribute names this class itself as the converter for its own type.
    /// </summary>
    [TypeConverter(typeof(RxNumberSearchResultConverter))]
    public class RxNumberSearchResultConverter : PharmacyConverterBase<RxNumberSearchResultDataContract, PrescriptionServiceDataContract>
    {
        /// <seealso cref="PharmacyConverterBase{TReferential, TDto}.Copy(System.Globalization.CultureInfo, TReferential, TDto)" />
        public override void Copy(CultureInfo culture, RxNumberSearchResultDataContract source, PrescriptionServiceDataContract destination)
        {
            CopyTo(CultureInfo.CurrentCulture, source, destination);
        }

        /// <seealso cref="PharmacyConverterBase{TReferential, TDto}.Copy(System.Globalization.CultureInfo, TDto, TReferential)" />
        public override void Copy(CultureInfo culture, PrescriptionServiceDataContract source, RxNumberSearchResultDataContract destination)
        {
            CopyTo(CultureInfo.CurrentCulture, source, destination);
        }

        /// <summary>
        /// Copies the properties of a RxNumberSearchResultDataContract into a PrescriptionService
        /// </summary>
        /// <param name="currentCulture">The current culture.</param>
        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        public static void CopyTo(CultureInfo currentCulture, RxNumberSearchResultDataContract source, PrescriptionServiceDataContract destination)
        {
            // Prescription
            destination.PrescriptionSpecific.UniqueId = source.UniqueId;
            destination.PrescriptionSpecific.PrescriptionIdentifier = source.PrescriptionIdentifier;
            // The search result's long Rx number becomes an RxNumber through an explicit
            // conversion, and the (long) cast in the other CopyTo reverses it.
            destination.PrescriptionSpecific.RxNumber = (RxNumber) source.RxNumber;

            // Medication details land in the Common part, with Strength and Form renamed to
            // MedicationStrength and MedicationForm.
            destination.Common.ProductName = source.ProductName;
            destination.Common.MedicationStrength = source.Strength;
            destination.Common.MedicationForm = source.Form;

            // WrittenDate is copied as it is, with no MinValue-to-null translation like the one
            // RxIdentificationConverter applies. Status goes to PrescriptionSpecific.Status, not
            // to the per-service Status.
            destination.PrescriptionSpecific.WrittenDate = source.WrittenDate;
            destination.PrescriptionSpecific.Status = source.Status;
        }

        /// <summary>
        /// Copies the properties of a PrescriptionService into a RxNumberSearchResultDataContract
        /// </summary>
        /// <param name="currentCulture">The current culture.</param>
        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        public static void CopyTo(CultureInfo currentCulture, PrescriptionServiceDataContract source, RxNumberSearchResultDataContract destination)
        {
            // Prescription
            destination.UniqueId = source.PrescriptionSpecific.UniqueId;
            destination.PrescriptionIdentifier = source.PrescriptionSpecific.PrescriptionIdentifier;
            destination.RxNumber = (long) source.PrescriptionSpecific.RxNumber;
            destination.ProductName = source.Common.ProductName;
            destination.Strength = source.Common.MedicationStrength;
            destination.Form = source.Common.MedicationForm;
            destination.WrittenDate = source.PrescriptionSpecific.WrittenDate;
            destination.Status = source.PrescriptionSpecific.Status;
        }
    }
}
