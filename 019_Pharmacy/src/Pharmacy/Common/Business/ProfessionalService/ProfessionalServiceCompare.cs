/*
 * Decides whether two versions of a professional service match on the fields that affect pricing
 * or claims, and returns true when they count as equal. IsPricingOrClaimFieldsEquals deals with
 * null services first. It then runs the special-consideration, pricing and general-field
 * comparisons in turn and stops at the first one that reports a difference. Scalar comparisons are
 * handed to CommonCompare. IsFieldsEquals also compares the deserialized administrative payload,
 * but only for manual services.
 */
using Pharmacy.Common.Business.Common;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.ProfessionalService;
using System.Collections.Generic;

namespace Pharmacy.Common.Business.ProfessionalService
{
    public static class ProfessionalServiceCompare
    {
        /// <summary>
        /// Two null services count as equal and one null service counts as different. When both are
        /// present, all three comparisons must pass, and the short-circuit order means the pricing
        /// and field checks run only when the special considerations match.
        /// </summary>
        public static bool IsPricingOrClaimFieldsEquals(ProfessionalServiceDataContract oldProfessionalService, ProfessionalServiceDataContract newProfessionalService, IList<PatientCardDataContract> patientCards)
        {
            if (oldProfessionalService == null && newProfessionalService == null)
            {
                return true;
            }

            if (oldProfessionalService == null || newProfessionalService == null)
            {
                return false;
            }

            return IsSpecialConsiderationFieldsEquals(oldProfessionalService, newProfessionalService)
                && IsPricingFieldsEquals(oldProfessionalService, newProfessionalService)
                && IsFieldsEquals(oldProfessionalService, newProfessionalService);
        }

        /// <summary>
        /// This is null-safe: a null service passes null special considerations to CommonCompare,
        /// which then decides how nulls compare. compareAutomaticSelection is passed through
        /// unchanged.
        /// </summary>
        public static bool IsSpecialConsiderationFieldsEquals(ProfessionalServiceDataContract oldProfessionalService, ProfessionalServiceDataContract newProfessionalService, bool compareAutomaticSelection = true)
        {
            return CommonCompare.IsSpecialConsiderationFieldsEquals(oldProfessionalService?.SpecialConsiderations, newProfessionalService?.SpecialConsiderations, compareAutomaticSelection);
        }

        /// <summary>
        /// Unlike the other comparers, this reads both arguments directly, so callers must pass
        /// non-null services. IsPricingOrClaimFieldsEquals does this after its null checks. The
        /// fees and total cost go to CommonCompare with 2 as the third argument.
        /// </summary>
        public static bool IsPricingFieldsEquals(ProfessionalServiceDataContract oldProfessionalService, ProfessionalServiceDataContract newProfessionalService)
        {
            return CommonCompare.IsStringEquals(newProfessionalService.PriceCode, oldProfessionalService.PriceCode)
                && CommonCompare.IsDecimalEquals(newProfessionalService.AdditionalFee, oldProfessionalService.AdditionalFee, 2)
                && CommonCompare.IsDecimalEquals(newProfessionalService.TotalCost, oldProfessionalService.TotalCost, 2)
                && CommonCompare.IsDecimalEquals(newProfessionalService.SpecialServiceFee, oldProfessionalService.SpecialServiceFee, 2);
        }

        public static bool IsFieldsEquals(ProfessionalServiceDataContract oldProfessionalService, ProfessionalServiceDataContract newProfessionalService)
        {
            if (oldProfessionalService == null && newProfessionalService == null)
            {
                return true;
            }

            if (oldProfessionalService == null || newProfessionalService == null)
            {
                return false;
            }

            // Only the calendar date is compared, so a service moved from 09:00 to 16:30 on the
            // same day still counts as equal.
            if (newProfessionalService.ServiceDate.Date != oldProfessionalService.ServiceDate.Date)
            {
                return false;
            }

            if (oldProfessionalService.ProfessionalServiceSource != newProfessionalService.ProfessionalServiceSource)
            {
                return false;
            }

            if (oldProfessionalService.PharmacistUniqueId != newProfessionalService.PharmacistUniqueId)
            {
                return false;
            }

            // Source is already known to match here, so when this returns true both services are
            // non-manual and their administrative payloads are never compared.
            if (newProfessionalService.ProfessionalServiceSource != Infrastructure.DataContract.ProfessionalService.Enum.ProfessionalServiceSource.Manual)
            {
                return true;
            }

            var administrativeOldPayload = oldProfessionalService.DeserializeAdministrativeServiceData();
            var administrativeNewPayload = newProfessionalService.DeserializeAdministrativeServiceData();

            // A null payload on both sides counts as equal, while a null payload on one side
            // counts as different.
            if (administrativeOldPayload == null && administrativeNewPayload == null)
            {
                return true;
            }

            if (administrativeOldPayload == null || administrativeNewPayload == null)
            {
                return false;
            }

            // GetValueOrDefault makes a missing DaysSupply equal to zero, so null against 0 passes
            // while 30 against 0 fails. Prescriber, product pack and clinical sub-type must match
            // exactly, and a null on both sides counts as a match.
            if (administrativeNewPayload.PrescriberUniqueId == administrativeOldPayload.PrescriberUniqueId
                && 
                    ((administrativeNewPayload.ProductPackUniqueId == null && administrativeOldPayload.ProductPackUniqueId == null)
                    || administrativeNewPayload.ProductPackUniqueId == administrativeOldPayload.ProductPackUniqueId
                    )
                && 
                    (
                        (!administrativeNewPayload.DaysSupply.HasValue && !administrativeOldPayload.DaysSupply.HasValue) 
                        || administrativeNewPayload.DaysSupply.GetValueOrDefault() == administrativeOldPayload.DaysSupply.GetValueOrDefault()
                    )
                && ((administrativeNewPayload.ClinicalServiceSubTypeUniqueId == null && administrativeOldPayload.ClinicalServiceSubTypeUniqueId == null) || administrativeNewPayload.ClinicalServiceSubTypeUniqueId == administrativeOldPayload.ClinicalServiceSubTypeUniqueId))
            {
                return administrativeNewPayload.ProductPackUniqueId == administrativeOldPayload.ProductPackUniqueId;
            }

            return false;
        }
    }
}
