namespace Pharmacy.DataContract.Converter
{
    using System.Globalization;
    using Infrastructure.Common.Converter;
    using Pharmacy.DataContract.Prescription;

    /// <summary>
    /// Converts the <see cref="JalleNixCompliancePacks"/> to or from a <see cref="PrescriptionServiceDataContract"/>.
    /// </summary>
    public class JalleNixComliancePacksConverter : PharmacyConverterBase<JalleNixCompliancePacks, PrescriptionServiceDataContract>
    {
        /// <summary>
        /// Copies object from a <see cref="JalleNixCompliancePacks"/> to a <see cref="PrescriptionServiceDataContract"/>
        /// </summary>
        /// <param name="culture">Culture to use</param>
        /// <param name="source">Source object to copy from</param>
        /// <param name="destination">Destination object to copy to</param>
        public override void Copy(CultureInfo culture, JalleNixCompliancePacks source, PrescriptionServiceDataContract destination)
        {
            // This delegates to the static CopyTo, so callers without a converter instance get the
            // same mapping.
            CopyTo(culture, source, destination);
        }

        /// <summary>
        /// Copies object from a <see cref="PrescriptionServiceDataContract"/> to a <see cref="JalleNixCompliancePacks"/>
        /// </summary>
        /// <param name="culture">Culture to use</param>
        /// <param name="source">Source object to copy from</param>
        /// <param name="destination">Destination object to copy to</param>
        public override void Copy(CultureInfo culture, PrescriptionServiceDataContract source, JalleNixCompliancePacks destination)
        {
            // This delegates to the static CopyTo overload for the opposite direction.
            CopyTo(culture, source, destination);
        }
        /// <summary>
        /// Copies a <see cref="PrescriptionServiceDataContract"/> instance to a <see cref="JalleNixCompliancePacks"/> instance
        /// </summary>
        /// <param name="culture">Culture to use</param>
        /// <param name="source">Source instance</param>
        /// <param name="destination">Destination instance</param>
        public static void CopyTo(CultureInfo culture, PrescriptionServiceDataContract source, JalleNixCompliancePacks destination)
        {
            // The compliance packs are deep cloned. The screen section and the service record
            // never share the array or its items, so edits on one side stay off the other until
            // copied back.
            destination.PharmacyCompliancePacks = CloneArray(source.PrescriptionSpecific.PharmacyCompliancePacks);
        }

        /// <summary>
        /// Copies a <see cref="JalleNixCompliancePacks"/> instance to a <see cref="PrescriptionServiceDataContract"/> instance 
        /// </summary>
        /// <param name="culture">Culture to use</param>
        /// <param name="source">Source instance</param>
        /// <param name="destination">Destination instance</param>
        public static void CopyTo(CultureInfo culture, JalleNixCompliancePacks source, PrescriptionServiceDataContract destination)
        {
            // The whole compliance pack array on the service record is replaced by a fresh clone.
            // Entries are not merged with what was there before.
            destination.PrescriptionSpecific.PharmacyCompliancePacks = CloneArray(source.PharmacyCompliancePacks);
        }
    }
}
