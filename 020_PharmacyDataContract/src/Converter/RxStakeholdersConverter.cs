/*
 * Copies the stakeholder array both ways between RxStakeholders.Stakeholders and the contract's
 * PrescriptionServiceSpecific.Stakeholders, passing it through CloneArray in each direction; the
 * Copy overrides just forward to the static CopyTo methods.
 */
using System;
using System.Globalization;
using Infrastructure.Common.Converter;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.DataContract.Converter
{
    public class RxStakeholdersConverter : PharmacyConverterBase<RxStakeholders, PrescriptionServiceDataContract>
    {
        public override void Copy(CultureInfo culture, RxStakeholders source, PrescriptionServiceDataContract destination)
        {
            CopyTo(culture, source, destination);
        }
        public override void Copy(CultureInfo culture, PrescriptionServiceDataContract source, RxStakeholders destination)
        {
            CopyTo(culture, source, destination);
        }
        /// <summary>
        /// Replaces the whole Stakeholders array on the destination rather than merging into it.
        /// The source's PrescriptionServiceSpecific section must exist.
        /// </summary>
        public static void CopyTo(CultureInfo culture, PrescriptionServiceDataContract source, RxStakeholders destination)
        {
            destination.Stakeholders = PharmacyConverterBaseWithoutEmptyCtor<RxStakeholders, PrescriptionServiceDataContract>.CloneArray(source.PrescriptionServiceSpecific.Stakeholders);
        }
        public static void CopyTo(CultureInfo culture, RxStakeholders source, PrescriptionServiceDataContract destination)
        {
            destination.PrescriptionServiceSpecific.Stakeholders = PharmacyConverterBaseWithoutEmptyCtor<RxStakeholders, PrescriptionServiceDataContract>.CloneArray(source.Stakeholders);
        }
    }
}
