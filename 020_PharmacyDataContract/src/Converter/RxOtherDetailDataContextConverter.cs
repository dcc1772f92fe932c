/*
 * Converts between PrescriptionServiceDataContract and RxOtherDetailDataContext, a model that
 * groups nine sections: details, special considerations, claim status, claim result, dispensing
 * options, compliance packs, stakeholders, scanned images and DUR results. Neither direction maps
 * fields itself. Each section is handed to its own converter's static CopyTo, so a new field
 * belongs in that section's converter. The two Copy overrides delegate to the matching CopyTo
 * overload.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using Infrastructure.Common.Converter;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.DataContract.Converter
{
    public class RxOtherDetailDataContextConverter :
        PharmacyConverterBase<RxOtherDetailDataContext, PrescriptionServiceDataContract>
    {
        #region Copy

        public override void Copy(CultureInfo culture, RxOtherDetailDataContext source, PrescriptionServiceDataContract destination)
        {
            RxOtherDetailDataContextConverter.CopyTo(culture, source, destination);
        }

        public override void Copy(CultureInfo culture, PrescriptionServiceDataContract source, RxOtherDetailDataContext destination)
        {
            RxOtherDetailDataContextConverter.CopyTo(culture, source, destination);
        }

        #endregion

        #region CopyTo

        /// <summary>
        /// Each section object of the destination is passed on as it is, with no null check, so the
        /// context must already hold instances for the section converters to fill.
        /// </summary>
        public static void CopyTo(CultureInfo culture, PrescriptionServiceDataContract source, RxOtherDetailDataContext destination)
        {
            RxOtherDetailsConverter.CopyTo(culture, source, destination.Detail);
            RxThirdPartySpecialConsiderationsConverter.CopyTo(culture, source, destination.SpecialConsiderations);
            RxPrescriptionServiceClaimStatusConverter.CopyTo(culture, source, destination.PrescriptionServiceClaimStatus);
            RxPrescriptionServiceClaimResultConverter.CopyTo(culture, source, destination.PrescriptionServiceClaimResult);
            RxDispensingOptionsConverter.CopyTo(culture, source, destination.DispensingOptions);
            JalleNixComliancePacksConverter.CopyTo(culture, source, destination.PharmacyCompliancePacks);
            RxStakeholdersConverter.CopyTo(culture, source, destination.Stakeholders);
            RxScannedImagesConverter.CopyTo(culture, source, destination.ScannedImages);
            RxPrescriptionServiceDurResultsConverter.CopyTo(culture, source, destination.PrescriptionServiceDurResults);
        }

        /// <summary>
        /// A null section is skipped, so the destination fields that section's converter would
        /// write keep whatever values they already had rather than being cleared; a context with
        /// only Detail set updates only the detail fields.
        /// </summary>
        public static void CopyTo(CultureInfo culture, RxOtherDetailDataContext source, PrescriptionServiceDataContract destination)
        {
            if (source.Detail != null)
            {
                RxOtherDetailsConverter.CopyTo(culture, source.Detail, destination);
            }
            if (source.SpecialConsiderations != null)
            {
                RxThirdPartySpecialConsiderationsConverter.CopyTo(culture, source.SpecialConsiderations, destination);
            }
            if (source.PrescriptionServiceClaimStatus != null)
            {
                RxPrescriptionServiceClaimStatusConverter.CopyTo(culture, source.PrescriptionServiceClaimStatus, destination);
            }
            if (source.PrescriptionServiceClaimResult != null)
            {
                RxPrescriptionServiceClaimResultConverter.CopyTo(culture, source.PrescriptionServiceClaimResult, destination);
            }
            if (source.DispensingOptions != null)
            {
                RxDispensingOptionsConverter.CopyTo(culture, source.DispensingOptions, destination);
            }
            if (source.PharmacyCompliancePacks != null)
            {
                JalleNixComliancePacksConverter.CopyTo(culture, source.PharmacyCompliancePacks, destination);
            }
            if (source.Stakeholders != null)
            {
                RxStakeholdersConverter.CopyTo(culture, source.Stakeholders, destination);
            }
            if (source.ScannedImages != null)
            {
                RxScannedImagesConverter.CopyTo(culture, source.ScannedImages, destination);
            }
            if (source.PrescriptionServiceDurResults != null)
            {
                RxPrescriptionServiceDurResultsConverter.CopyTo(culture, source.PrescriptionServiceDurResults, destination);
            }
        }

        #endregion
    }
}
