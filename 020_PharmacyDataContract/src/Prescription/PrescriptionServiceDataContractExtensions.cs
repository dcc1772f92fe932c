/*
 * Derives quantities for a prescription service, classifies it with yes/no checks, rescales its
 * issued quantity, days supply and costs, and maps it into other contracts. RemainingQty combines
 * GetTransferActive, QuantityTotalIssuedNullable and QtyTotalPrescribed, and both IsNonRenewable
 * and IsNotRefillable build on those results. AdjustDaysSupply and AdjustQtyIssued change a
 * service in place: each overwrites one value, rescales the other in proportion, clears the
 * pending Next values and, when the price-code rule allows, calls AdjustCosts. The
 * dispensing-option and compliance-pack lookups use the prescription's own list first and fall
 * back to the patient's filtered values. Most checks return false for a null service, but many
 * expect the inner parts to be set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Claim;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Prescription.Enum;
using Pharmacy.DataContract.Workflow;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.ProfessionalService;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// Static extension holder with no state of its own. Every method reads the service's Common,
    /// PrescriptionSpecific and PrescriptionServiceSpecific parts, and only the Adjust methods
    /// write back into the service passed in.
    /// </summary>
    public static class PrescriptionServiceDataContractExtensions
    {
        /// <summary>
        /// Checks run in a fixed order and the first match wins: a DIS remaining quantity, the -1
        /// sentinel, transfer-in without transfer-out, the two complete-transfer-out cases, and
        /// then the base quantity minus the total issued. The result is not clamped, so it can be
        /// negative when more was issued than allowed. IsNonRenewable treats any value of zero or
        /// less as exhausted. PrescriptionSpecific and PrescriptionServiceSpecific are dereferenced
        /// without a check, so they must be set.
        /// </summary>
        public static decimal? RemainingQty(this PrescriptionServiceDataContract prescriptionService, bool isInTransferOutPrescriptionWorkflow = false)
        {
            if (prescriptionService == null)
                return null;

            // Get either Transfer or TransferIN
            var transferActive = prescriptionService.GetTransferActive();
            // The base for the ordinary path comes from the prescription's TransferredInQty. The
            // "transferred out" value comes from the active transfer, which GetTransferActive may
            // resolve to the TransferIN record, so despite its name it is also the base for the
            // transfer-in branch.
            var prescriptionTransferredIn = prescriptionService.PrescriptionSpecific.TransferredInQty;
            var prescriptionTransferredOut = transferActive?.TransferredQty;
            var completeTransferOutDate = prescriptionService.PrescriptionSpecific.CompleteTransferOutDate;
            var transferOutDate = transferActive?.TransferDate;
            var serviceDate = prescriptionService.PrescriptionServiceSpecific.ServiceDate;

            // A DIS-provided remaining quantity is returned as-is, before any transfer or date
            // logic, so none of the local arithmetic below applies to it.
            if (prescriptionService.PrescriptionSpecific.DisPrescriptionSpecific != null && prescriptionService.PrescriptionSpecific.DisPrescriptionSpecific.RemainingQty.HasValue)
                return prescriptionService.PrescriptionSpecific.DisPrescriptionSpecific.RemainingQty.Value;

            // Returning here keeps the -1 sentinel out of every subtraction below. Otherwise it
            // would give values such as -1 - 30 = -31.
            if (prescriptionTransferredIn == -1) // Only dis rx return
                return null;

            // Transfer-in only. The base is the active transfer's TransferredQty. For example, 90
            // transferred with 30 issued gives 60, and 90 with nothing issued gives 90. On a
            // service that is not the first one, GetTransferActive returns null when no Transfer
            // is set, so the base is null and the result is null whatever was issued.
            if (prescriptionService.IsTransferIn() && !prescriptionService.IsTransferOut())
            {
                var quantityTotalIssued = prescriptionService.QuantityTotalIssuedNullable(isInTransferOutPrescriptionWorkflow);
                if (quantityTotalIssued.HasValue)
                    return prescriptionTransferredOut - quantityTotalIssued;
                else
                    return prescriptionTransferredOut;
            }

            // A transfer-out whose completion day falls on or before the transfer day leaves
            // nothing to dispense here, so the result is null. Only the calendar day is compared
            // and the time is ignored.
            if (prescriptionService.IsTransferOut() && completeTransferOutDate.HasValue && transferOutDate.HasValue && completeTransferOutDate.Value.Date <= transferOutDate.Value.Date)
                return null;

            // Also null when the prescription was completely transferred out before this service's
            // day, or when the service has no date at all. A complete-transfer-out date on the
            // service day itself does not trigger this.
            if (completeTransferOutDate.HasValue && (serviceDate == null || completeTransferOutDate.Value.Date < serviceDate.Value.Date))
                return null;

            // A null total issued means nothing is counted as dispensed yet. The whole base is
            // returned: TransferredInQty when present, otherwise quantity × (refills + 1).
            var totalIssuedQuantity = prescriptionService.QuantityTotalIssuedNullable(isInTransferOutPrescriptionWorkflow);
            if (totalIssuedQuantity == null)
                return prescriptionTransferredIn ?? prescriptionService.QtyTotalPrescribed();
            else
            {
                // Worked case: QtyPrescribed 30 with 2 refills gives 90, and 60 issued leaves 30.
                // When TransferredInQty is set it replaces the prescribed total entirely. For
                // example, 50 transferred in with 20 issued gives 30, whatever the refill count
                // is.
                var qtyTotalPrescribed = prescriptionService.QtyTotalPrescribed();
                if (qtyTotalPrescribed == null && prescriptionTransferredIn == null)
                    return null;
                else if (prescriptionTransferredIn != null)
                {
                    // The total issued is fetched again with the same flag, so it matches
                    // totalIssuedQuantity above. GetValueOrDefault is only reached once both
                    // operands are known to be non-null.
                    var quantityTotalIssuedNullable = prescriptionService.QuantityTotalIssuedNullable(isInTransferOutPrescriptionWorkflow);
                    if (prescriptionTransferredIn == null || quantityTotalIssuedNullable == null)
                        return null;
                    else
                        return prescriptionTransferredIn.GetValueOrDefault() - quantityTotalIssuedNullable.GetValueOrDefault();
                }
                else
                {
                    // This branch only runs with no transferred-in quantity and a non-null
                    // prescribed total, so the result is the prescribed total minus the total
                    // issued.
                    var quantityTotalIssuedNullable = prescriptionService.QuantityTotalIssuedNullable(isInTransferOutPrescriptionWorkflow);
                    if (qtyTotalPrescribed == null || quantityTotalIssuedNullable == null)
                        return null;
                    else
                        return qtyTotalPrescribed.GetValueOrDefault() - quantityTotalIssuedNullable.GetValueOrDefault();
                }
            }
        }

        /// <summary>
        /// Gives the quantity counted as already issued across the prescription. It is null for DIS
        /// prescriptions. For a transfer-out with no later service, it is the transferred state,
        /// unless the caller is inside the transfer-out workflow. Otherwise it is this service's
        /// own QtyTotalIssued. RemainingQty and RefillsRemaining both depend on this value.
        /// </summary>
        public static decimal? QuantityTotalIssuedNullable(this PrescriptionServiceDataContract prescriptionService, bool isInTransferOutPrescriptionWorkflow = false)
        {
            if (prescriptionService == null)
                return null;

            // For a DIS prescription whose remaining quantity is unknown, this null sends
            // RemainingQty into its "nothing issued" path. There QtyTotalPrescribed yields 0 for
            // DIS whenever refills are set.
            if (prescriptionService.PrescriptionSpecific.DisPrescriptionSpecific != null)
                return null;

            // GetTransferActive prefers Transfer. TransferIN is used only on the first service
            // when Transfer is absent.
            var transferActive = prescriptionService.GetTransferActive();
            var prescriptionTransferredIn = transferActive?.QtyTotalIssued;
            decimal? prescriptionTransferredInThisService = prescriptionService.PrescriptionServiceSpecific.QtyTotalIssued;
            var prescriptionTransferredOut = transferActive?.TransferredQty;

            // Operator precedence makes this transfer.QtyTotalIssued ?? ((thisService +
            // transferredQty) ?? 0). For example, with no transfer total, 30 on this service and
            // 60 transferred gives 90. If either addend is null the sum is null and 0 is returned.
            // The workflow flag skips this and uses the service's own total.
            if (prescriptionService.IsTransferOutAndNoOtherService() && !isInTransferOutPrescriptionWorkflow)
                return prescriptionTransferredIn ?? prescriptionTransferredInThisService + prescriptionTransferredOut ?? 0;

            return prescriptionTransferredInThisService;
        }

        /// <summary>
        /// Total allowed over the life of the prescription is QtyPrescribed × (NumberOfRefills +
        /// 1). For example, 30 with 2 refills gives 90, and 30 with 0 refills gives 30.
        /// </summary>
        public static decimal? QtyTotalPrescribed(this PrescriptionServiceDataContract prescriptionService)
        {
            if (prescriptionService == null)
                return null;

            // This check comes before the DIS check, so a DIS prescription without a refill count
            // yields null rather than 0.
            if (prescriptionService.PrescriptionSpecific.NumberOfRefills == null)
                return null;

            if (prescriptionService.PrescriptionSpecific.DisPrescriptionSpecific != null)
                return 0;

            return prescriptionService.PrescriptionSpecific.QtyPrescribed * (prescriptionService.PrescriptionSpecific.NumberOfRefills.Value + 1);
        }

        /// <summary>
        /// Same as the raw QtyPrescribed, except that DIS prescriptions give null instead of a
        /// local quantity.
        /// </summary>
        public static decimal? QtyPrescribedNullable(this PrescriptionServiceDataContract prescriptionService)
        {
            if (prescriptionService == null)
                return null;

            if (prescriptionService.PrescriptionSpecific.DisPrescriptionSpecific != null)
                return null;

            return prescriptionService.PrescriptionSpecific.QtyPrescribed;
        }

        /// <summary>
        /// This is the common gate for IsTransferOut and IsTransferIn. Both also require their own
        /// transfer record and type.
        /// </summary>
        public static bool IsTransfer(this PrescriptionServiceDataContract prescriptionService)
        {
            return prescriptionService != null && prescriptionService.PrescriptionSpecific != null && prescriptionService.PrescriptionSpecific.IsTransfer();
        }

        /// <summary>
        /// The first service date falls back to the prescription's WrittenDate when the service has
        /// none. Unlike RemainingQty, this compares full date-times, not calendar days. If both
        /// dates are null, the comparison is false. The service parts are dereferenced without null
        /// checks.
        /// </summary>
        public static bool IsTransferOutAndNoOtherService(this PrescriptionServiceDataContract prescriptionService)
        {
            var firstServiceDate = prescriptionService.PrescriptionServiceSpecific.ServiceDate ?? prescriptionService.PrescriptionSpecific.WrittenDate;
            return prescriptionService.IsTransferOut() && prescriptionService.PrescriptionSpecific.Transfer.TransferDate >= firstServiceDate;
        }
        /// <summary>
        /// Only the Transfer record with type Out counts. TransferIN never makes a service a
        /// transfer-out, so a service can be transfer-in and transfer-out at the same time.
        /// </summary>
        public static bool IsTransferOut(this PrescriptionServiceDataContract prescriptionService)
        {
            return prescriptionService.IsTransfer() && prescriptionService.PrescriptionSpecific.Transfer != null && prescriptionService.PrescriptionSpecific.Transfer.Type == TransferType.Out;
        }

        /// <summary>
        /// This repeats RemainingQty's "complete transfer-out on or before the transfer day" rule.
        /// It always reads the Transfer record directly; RemainingQty goes through
        /// GetTransferActive.
        /// </summary>
        public static bool IsCompleteTransferOut(this PrescriptionServiceDataContract prescriptionService)
        {
            if (!prescriptionService.IsTransferOut())
            {
                return false;
            }

            var completeTransferOutDate = prescriptionService.PrescriptionSpecific.CompleteTransferOutDate;
            // TransferDate is read without a null check here because IsTransferOut has already
            // guaranteed that Transfer is set.
            var transferOutDate = prescriptionService.PrescriptionSpecific.Transfer.TransferDate;

            return completeTransferOutDate.HasValue && completeTransferOutDate.Value.Date <= transferOutDate.Date;
        }

        /// <summary>
        /// Reads the separate TransferIN record. RemainingQty's transfer-in branch applies only
        /// when this is true and IsTransferOut is false.
        /// </summary>
        public static bool IsTransferIn(this PrescriptionServiceDataContract prescriptionService)
        {
            return prescriptionService.IsTransfer() && prescriptionService.PrescriptionSpecific.TransferIN != null && prescriptionService.PrescriptionSpecific.TransferIN.Type == TransferType.In;
        }

        /// <summary>
        /// Electronic status is only looked at on transfer-outs. Any other service returns false
        /// even if its records carry the flag.
        /// </summary>
        public static bool IsElectronicTransfer(this PrescriptionServiceDataContract prescriptionService)
        {
            return prescriptionService.IsTransferOut() && prescriptionService.PrescriptionSpecific.Transfer.IsElectronic;
        }

        /// <summary>
        /// This group of checks returns false for a null service and otherwise passes the question
        /// to PrescriptionSpecific, which must be set.
        /// </summary>
        public static bool IsVerbal(this PrescriptionServiceDataContract prescriptionService)
        {
            return prescriptionService != null && prescriptionService.PrescriptionSpecific.IsVerbal();
        }

        public static bool IsSigned(this PrescriptionServiceDataContract prescriptionService)
        {
            return prescriptionService != null && prescriptionService.PrescriptionSpecific.IsSigned();
        }

        public static bool IsOverTheCounter(this PrescriptionServiceDataContract prescriptionService)
        {
            return prescriptionService != null && prescriptionService.PrescriptionSpecific.IsOverTheCounter();
        }

        public static bool IsReferenceRx(this PrescriptionServiceDataContract prescriptionService)
        {
            return prescriptionService != null && prescriptionService.PrescriptionSpecific.IsReferenceRx();
        }

        public static bool IsDeferred(this PrescriptionServiceDataContract prescriptionService)
        {
            // The result itself comes from PrescriptionServiceSpecific.IsDeferred. The deferred
            // state changes how AdjustQtyIssued sets QtyTotalIssued and when SPC-priced services
            // get new costs.
            return prescriptionService != null && prescriptionService.PrescriptionSpecific != null && prescriptionService.PrescriptionServiceSpecific.IsDeferred();
        }

        public static bool IsCopy(this PrescriptionServiceDataContract prescriptionService)
        {
            // The null-conditional chain makes this safe on a null service or a null
            // PrescriptionSpecific. A link counts only when LinkId is above 0 and the link type is
            // RxToRx.
            if (prescriptionService?.PrescriptionSpecific?.PrescriptionLinkedSourceRx != null
                && prescriptionService.PrescriptionSpecific.PrescriptionLinkedSourceRx.LinkId.HasValue
                && prescriptionService.PrescriptionSpecific.PrescriptionLinkedSourceRx.LinkId.Value > 0)
            {
                return prescriptionService.PrescriptionSpecific.PrescriptionLinkedSourceRx.LinkType == PrescriptionLinkedType.RxToRx;
            }

            return false;
        }

        public static bool IsStopped(this PrescriptionServiceDataContract prescriptionService)
        {
            return prescriptionService != null && prescriptionService.PrescriptionSpecific.IsStopped();
        }

        public static bool IsExpired(this PrescriptionServiceDataContract prescriptionService)
        {
            return prescriptionService != null && prescriptionService.PrescriptionSpecific.IsExpired();
        }

        public static bool IsNarcoticOrControlled(this PrescriptionServiceDataContract prescriptionService)
        {
            return prescriptionService != null && prescriptionService.PrescriptionSpecific.IsNarcoticOrControlled();
        }

        public static bool IsNarcotic(this PrescriptionServiceDataContract prescriptionService)
        {
            return prescriptionService != null && prescriptionService.PrescriptionSpecific.IsNarcotic();
        }

        public static bool IsControlled(this PrescriptionServiceDataContract prescriptionService)
        {
            return prescriptionService != null && prescriptionService.PrescriptionSpecific.IsControlled();
        }

        public static bool IsTargetedSubstance(this PrescriptionServiceDataContract prescriptionService)
        {
            return prescriptionService != null && prescriptionService.PrescriptionSpecific.IsTargetedSubstance();
        }

        public static bool IsPostDated(this PrescriptionServiceDataContract prescriptionService)
        {
            // Unlike the checks above, this one and IsFirstService read
            // PrescriptionServiceSpecific. IsFirstService decides whether GetTransferActive may
            // fall back to TransferIN.
            return prescriptionService != null && prescriptionService.PrescriptionServiceSpecific.IsPostDated();
        }

        public static bool IsFirstService(this PrescriptionServiceDataContract prescriptionService)
        {
            return prescriptionService != null && prescriptionService.PrescriptionServiceSpecific.IsFirstService();
        }

        public static bool IsAdministrativeService(this PrescriptionServiceDataContract prescriptionService)
        {
            return prescriptionService != null && prescriptionService.PrescriptionSpecific.IsAdministrativeService();
        }

        public static bool IsPharmacologicalProfileTransmissionAdministrativeService(this PrescriptionServiceDataContract prescriptionService)
        {
            // Precedence groups this as type match OR (categories not null AND any category
            // matches), so the null check guards Any. Either source is enough, as long as the
            // service is administrative at all.
            return prescriptionService != null
                   && prescriptionService.PrescriptionSpecific.IsAdministrativeService()
                   && (prescriptionService.Common.AdministrativeServiceType == AdministrativeServiceType.PharmacologicalProfileTransmission
                       || prescriptionService.Common.ProductCategories != null
                       && prescriptionService.Common.ProductCategories.Any(pc => pc.Category == ProductCategory.ProfileTransmission));
        }

        public static bool IsEmergencyTransportAdministrativeService(this PrescriptionServiceDataContract prescriptionService)
        {
            // This and the following product-id checks confirm an administrative service first,
            // then compare Common.ProductUniqueId with one fixed constant. Exactly one of them can
            // match a given id.
            return prescriptionService != null
                   && prescriptionService.PrescriptionSpecific.IsAdministrativeService()
                   && prescriptionService.Common.ProductUniqueId == ConstantUniqueIds.EmergencyTransportUniqueId;
        }

        public static bool IsPackagingFeeAdministrativeService(this PrescriptionServiceDataContract prescriptionService)
        {
            return prescriptionService != null
                   && prescriptionService.PrescriptionSpecific.IsAdministrativeService()
                   && prescriptionService.Common.ProductUniqueId == ConstantUniqueIds.PackagingFeeUniqueId;
        }

        public static bool IsVaccineAdministrativeService(this PrescriptionServiceDataContract prescriptionService)
        {
            // Same two-source rule as the profile-transmission check. Either the
            // AdministrativeServiceType or any product category can mark the vaccine
            // administration.
            return prescriptionService != null
                   && prescriptionService.PrescriptionSpecific.IsAdministrativeService()
                   && (prescriptionService.Common.AdministrativeServiceType == AdministrativeServiceType.VaccineAdministration
                       || prescriptionService.Common.ProductCategories != null
                       && prescriptionService.Common.ProductCategories.Any(pc => pc.Category == ProductCategory.VaccineAdministration));
        }

        public static bool IsDeprescribingAdministrativeService(this PrescriptionServiceDataContract prescriptionService)
        {
            // Same two-source rule again: the deprescribing type or a deprescribing product
            // category.
            return prescriptionService != null
                   && prescriptionService.PrescriptionSpecific.IsAdministrativeService()
                   && (prescriptionService.Common.AdministrativeServiceType == AdministrativeServiceType.Deprescribing
                       || prescriptionService.Common.ProductCategories != null
                       && prescriptionService.Common.ProductCategories.Any(pc => pc.Category == ProductCategory.Deprescribing));
        }

        public static bool IsDrugTeachingAdministrativeService(this PrescriptionServiceDataContract prescriptionService)
        {
            return prescriptionService != null
                   && prescriptionService.PrescriptionSpecific.IsAdministrativeService()
                   && prescriptionService.Common.ProductUniqueId == ConstantUniqueIds.DrugTeachingUniqueId;
        }

        public static bool IsNaloxoneTraininAdministrativeService(this PrescriptionServiceDataContract prescriptionService)
        {
            return prescriptionService != null
                   && prescriptionService.PrescriptionSpecific.IsAdministrativeService()
                   && prescriptionService.Common.ProductUniqueId == ConstantUniqueIds.NaloxoneTrainingUniqueId;
        }

        public static bool IsAbortivePillTrainingAdministrativeService(this PrescriptionServiceDataContract prescriptionService)
        {
            return prescriptionService != null
                   && prescriptionService.PrescriptionSpecific.IsAdministrativeService()
                   && prescriptionService.Common.ProductUniqueId == ConstantUniqueIds.AbortivePillTrainingUniqueId;
        }

        public static bool IsEmergencyDrugAdministrationAdministrativeService(this PrescriptionServiceDataContract prescriptionService)
        {
            return prescriptionService != null
                   && prescriptionService.PrescriptionSpecific.IsAdministrativeService()
                   && prescriptionService.Common.ProductUniqueId == ConstantUniqueIds.EmergencyDrugAdministrationUniqueId;
        }

        public static bool IsPalliativeCareClientSupportAdministrativeService(this PrescriptionServiceDataContract prescriptionService)
        {
            return prescriptionService != null
                   && prescriptionService.PrescriptionSpecific.IsAdministrativeService()
                   && prescriptionService.Common.ProductUniqueId == ConstantUniqueIds.PalliativeCareClientSupportUniqueId;
        }

        public static bool IsClientSupportAfterHospitalizationAdministrativeService(this PrescriptionServiceDataContract prescriptionService)
        {
            return prescriptionService != null
                   && prescriptionService.PrescriptionSpecific.IsAdministrativeService()
                   && prescriptionService.Common.ProductUniqueId == ConstantUniqueIds.ClientSupportAfterHospitalizationUniqueId;
        }

        public static bool IsPharmaceuticalAssessmentOTC(this PrescriptionServiceDataContract prescriptionService)
        {
            return prescriptionService != null
                   && prescriptionService.PrescriptionSpecific.IsAdministrativeService()
                   && prescriptionService.Common.ProductUniqueId == ConstantUniqueIds.PharmaceuticalAssessmentOTCUniqueId;
        }

        public static bool IsOnCallServiceAdministrativeService(this PrescriptionServiceDataContract prescriptionService)
        {
            return prescriptionService != null
                   && prescriptionService.PrescriptionSpecific.IsAdministrativeService()
                   && prescriptionService.Common.ProductUniqueId == ConstantUniqueIds.OnCallServiceUniqueId;
        }

        public static bool IsClinicalServiceClaimOnlyAdministrativeService(this PrescriptionServiceDataContract prescriptionService)
        {
            return prescriptionService != null
                   && prescriptionService.PrescriptionSpecific.IsAdministrativeService()
                   && prescriptionService.Common.ProductUniqueId == ConstantUniqueIds.ClinicalServiceClaimOnlyUniqueId;
        }

        public static bool IsWaiverFeeForLateRegistrationAdministrativeService(this PrescriptionServiceDataContract prescriptionService)
        {
            return prescriptionService != null
                   && prescriptionService.PrescriptionSpecific.IsAdministrativeService()
                   && prescriptionService.Common.ProductUniqueId == ConstantUniqueIds.WaiverFeeForLateRegistrationUniqueId;
        }

        public static bool IsPrescriptionEligibleForOrder(this PrescriptionServiceDataContract prescriptionService)
        {
            // Each check returns false for a null service, so a null service is reported as
            // eligible. Reference prescriptions, transfer-outs, stopped prescriptions and
            // administrative services are excluded.
            return !prescriptionService.IsReferenceRx() && !prescriptionService.IsTransferOut() && !prescriptionService.IsStopped() && !prescriptionService.IsAdministrativeService();
        }

        public static decimal? ConvertFromNullableSingleToNullableDecimal(float? singleValue)
        {
            // Null stays null. Convert.ToDecimal on a float keeps at most seven significant
            // digits.
            return singleValue.HasValue ? Convert.ToDecimal(singleValue.Value) : (decimal?)null;
        }

        public static RxNumber RxNumber(this PrescriptionServiceDataContract prescriptionService)
        {
            // Null-safe on both the service and PrescriptionSpecific, so callers get null instead
            // of an exception.
            return prescriptionService == null || prescriptionService.PrescriptionSpecific == null ? null : prescriptionService.PrescriptionSpecific.RxNumber;
        }

        /// <summary>
        /// Resolution order: no prescription part or not in a compliance pack gives an empty array.
        /// The prescription's own packs are used when it carries its own dispensing options.
        /// Otherwise the patient's packs are used after filtering. The result is never null.
        /// </summary>
        public static PharmacyCompliancePackDataContract[] GetPharmacyCompliancePacksForPrescriptionIncludingPatientInheritance(this PrescriptionServiceDataContract service, PharmacyCompliancePackDataContract[] patientPharmacyCompliancePacks = null)
        {
            var pharmacyCompliancePacks = new PharmacyCompliancePackDataContract[0];

            if (service == null || service.PrescriptionSpecific == null)
                return pharmacyCompliancePacks;

            // If the Prescription is not included in Compliance Pack
            if (!service.PrescriptionSpecific.IncludeInCompliancePack)
                return pharmacyCompliancePacks;

            // If the Prescription has specific Dispensing Options
            if (service.PrescriptionSpecific.PharmacyCompliancePacks != null && service.PrescriptionSpecific.IsDispensingOptionsFromPrescription &&
                service.PrescriptionSpecific.PharmacyCompliancePacks.Any())
                return service.PrescriptionSpecific.PharmacyCompliancePacks;

            // If the Prescription has specific Dispensing Options but could not find one, meaning none
            if (service.PrescriptionSpecific.IsDispensingOptionsFromPrescription)
                return pharmacyCompliancePacks;

            // If the Prescription doesn't have a Specific one and the Patient has none
            if (patientPharmacyCompliancePacks != null && !patientPharmacyCompliancePacks.Any())
                return patientPharmacyCompliancePacks;

            // No patient list was passed, so there is nothing to inherit.
            if (patientPharmacyCompliancePacks == null)
                return pharmacyCompliancePacks;

            // If the Prescription doesn't have a specific one, we search for the Patient's Basic values
            return patientPharmacyCompliancePacks.FilterPatientPharmacyCompliancePacksForPrescription();
        }

        /// <summary>
        /// Follows the same order as the compliance-pack lookup, without the
        /// IncludeInCompliancePack gate. On the inherited paths, the prescription's externally
        /// prepared options are always added to whatever the patient provides. When the
        /// prescription uses its own options, its full list or an empty array is returned
        /// unchanged.
        /// </summary>
        public static PharmacyDispensingOptionDataContract[] GetPharmacyDispensingOptionsForPrescriptionIncludingPatientInheritance(this PrescriptionServiceDataContract service, PharmacyDispensingOptionDataContract[] patientPharmacyDispensingOptions = null)
        {
            var pharmacyDispensingOptions = new PharmacyDispensingOptionDataContract[0];

            if (service == null || service.PrescriptionSpecific == null)
                return pharmacyDispensingOptions;

            // If the Prescription has specific Dispensing Options
            if (service.PrescriptionSpecific.DispensingOptions != null && service.PrescriptionSpecific.IsDispensingOptionsFromPrescription &&
                service.PrescriptionSpecific.DispensingOptions.Any())
                return service.PrescriptionSpecific.DispensingOptions;

            // If the Prescription has specific Dispensing Options but could not find one, meaning none
            if (service.PrescriptionSpecific.IsDispensingOptionsFromPrescription)
                return pharmacyDispensingOptions;

            // The externally prepared Dispensing Options of the Prescription are always kept
            var dispensingOptionsFromPrescription = new List<PharmacyDispensingOptionDataContract>();
            // Only options whose item code is the externally prepared constant are carried over.
            // Options with a null ItemCode are skipped.
            if (service.PrescriptionSpecific.DispensingOptions != null)
                dispensingOptionsFromPrescription.AddRange(
                service.PrescriptionSpecific.DispensingOptions.Where(
                    d => d.ItemCode != null && d.ItemCode.UniqueId == ConstantUniqueIds.ExternallyPrepared));

            // If the Prescription doesn't have a Specific one and the Patient has none
            if (patientPharmacyDispensingOptions != null && !patientPharmacyDispensingOptions.Any())
                return patientPharmacyDispensingOptions.Union(dispensingOptionsFromPrescription).ToArray();

            // If the Prescription and the Patient don't have a specific one, we search for their Basic values
            if (patientPharmacyDispensingOptions == null)
                return pharmacyDispensingOptions.Union(dispensingOptionsFromPrescription).ToArray();

            // Patient-level options go through
            // FilterPatientPharmacyDispensingOptionsForPrescription before merging.
            var patientDispensingOptions = patientPharmacyDispensingOptions.FilterPatientPharmacyDispensingOptionsForPrescription();

            // Union keeps the patient options first and drops duplicates under the contract's
            // equality. So an externally prepared option that the patient list already holds
            // appears once.
            var basicValues = patientDispensingOptions.Union(dispensingOptionsFromPrescription).ToArray();

            return basicValues;
        }

        /// <summary>
        /// A positive daysSupply rescales QtyIssued in proportion. For example, 30 units over 30
        /// days set to 15 days gives 15 units. It also clears both pending Next values and stores
        /// the new days. Without one, a pending NextDaysSupply is applied instead. Returns false
        /// only when that pending value is zero or negative, and in that case nothing is changed. A
        /// null service also returns true.
        /// </summary>
        public static bool AdjustDaysSupply(this PrescriptionServiceDataContract prescriptionService, short? daysSupply)
        {
            if (prescriptionService != null && prescriptionService.PrescriptionServiceSpecific != null)
            {
                if (daysSupply != null && daysSupply > 0)
                {
                    var originalQtyIssued = prescriptionService.PrescriptionServiceSpecific.QtyIssued;
                    decimal qtyIssued;
                    bool hasAdjusted;
                    // The old days supply is read before Common.DaysSupply is overwritten below.
                    // If the old quantity or old days are missing, the quantity becomes 0.
                    qtyIssued = CalculateQtyIssued((short?)prescriptionService.Common.DaysSupply, (short)daysSupply, prescriptionService.PrescriptionServiceSpecific.QtyIssued);
                    // The change is measured against the quantity before assignment. This feeds
                    // the SPC cost rule below.
                    hasAdjusted = prescriptionService.PrescriptionServiceSpecific.QtyIssued != qtyIssued;
                    prescriptionService.PrescriptionServiceSpecific.QtyIssued = qtyIssued;
                    prescriptionService.PrescriptionServiceSpecific.NextQtyIssued = null;
                    prescriptionService.PrescriptionServiceSpecific.NextDaysSupply = null;

                    prescriptionService.Common.DaysSupply = daysSupply;

                    // Precedence: services not priced with "SPC" are always recosted. SPC services
                    // are recosted only when the quantity actually changed and the service is
                    // either not deferred or already had a quantity.
                    if (prescriptionService.PrescriptionServiceSpecific.PriceCode != "SPC" ||
                        hasAdjusted && (!prescriptionService.PrescriptionServiceSpecific.IsDeferred() || originalQtyIssued != null))
                    {
                        prescriptionService.AdjustCosts();
                    }
                }
                else if (prescriptionService.PrescriptionServiceSpecific.NextDaysSupply != null)
                {
                    // A zero or negative pending days supply is rejected, and it stays in
                    // NextDaysSupply.
                    if (prescriptionService.PrescriptionServiceSpecific.NextDaysSupply <= 0)
                        return false;

                    // The pending days supply is consumed once; QtyIssued and costs are left
                    // untouched in this branch.
                    prescriptionService.Common.DaysSupply = prescriptionService.PrescriptionServiceSpecific.NextDaysSupply;
                    prescriptionService.PrescriptionServiceSpecific.NextDaysSupply = null;
                }
            }
            return true;
        }

        /// <summary>
        /// Adjusts the Services' quantity issued, days supply and costs.
        /// </summary>
        public static void AdjustQtyIssued(this PrescriptionServiceDataContract prescriptionService, decimal? qtyIssued)
        {
            // There are three exclusive cases. A positive qtyIssued rescales the days supply.
            // Otherwise a pending NextQtyIssued is applied. Otherwise, if nothing has been issued
            // yet, the prescribed quantity is used. Costs are recalculated at most once, at the
            // end.
            if (prescriptionService != null && prescriptionService.PrescriptionServiceSpecific != null)
            {
                var shouldAdjustCosts = false;
                if (qtyIssued != null && qtyIssued > 0)
                {
                    // The days supply scales from the previous quantity, or from QtyPrescribed if
                    // none was issued, before QtyIssued is overwritten. For example, 30 days for
                    // 60 units changed to 25 units gives ceil(12.5) = 13. If the old days are
                    // unknown or the old quantity is 0, the result is 0.
                    prescriptionService.Common.DaysSupply = CalculateDaysSupply(prescriptionService.PrescriptionServiceSpecific.QtyIssued ?? (decimal?)prescriptionService.PrescriptionSpecific.QtyPrescribed, qtyIssued.Value, prescriptionService.Common.DaysSupply);
                    prescriptionService.PrescriptionServiceSpecific.NextDaysSupply = null;

                    prescriptionService.PrescriptionServiceSpecific.NextQtyIssued = null;

                    // This comparison has to run before the assignment below, or it would always
                    // be false.
                    var hasAdjusted = prescriptionService.PrescriptionServiceSpecific.QtyIssued != qtyIssued;

                    var originalQtyIssued = prescriptionService.PrescriptionServiceSpecific.QtyIssued;
                    prescriptionService.PrescriptionServiceSpecific.QtyIssued = qtyIssued;

                    if (prescriptionService.PrescriptionServiceSpecific.PriceCode != "SPC" ||
                        hasAdjusted && (!prescriptionService.PrescriptionServiceSpecific.IsDeferred() || originalQtyIssued != null))
                        shouldAdjustCosts = true;
                }
                else if (prescriptionService.PrescriptionServiceSpecific.NextQtyIssued != null)
                {
                    // Both values are captured before NextQtyIssued replaces QtyIssued, so the SPC
                    // cost rule sees the earlier state.
                    var hasAdjusted = prescriptionService.PrescriptionServiceSpecific.QtyIssued != prescriptionService.PrescriptionServiceSpecific.NextQtyIssued;
                    var originalQtyIssued = prescriptionService.PrescriptionServiceSpecific.QtyIssued;

                    prescriptionService.PrescriptionServiceSpecific.QtyIssued = prescriptionService.PrescriptionServiceSpecific.NextQtyIssued;
                    // For deferred services, the total issued follows the applied quantity. The ??
                    // 0 never applies here because NextQtyIssued was checked to be non-null.
                    if (prescriptionService.PrescriptionServiceSpecific.IsDeferred())
                        prescriptionService.PrescriptionServiceSpecific.QtyTotalIssued = prescriptionService.PrescriptionServiceSpecific.NextQtyIssued ?? 0;

                    prescriptionService.PrescriptionServiceSpecific.NextQtyIssued = null;

                    if (prescriptionService.PrescriptionServiceSpecific.PriceCode != "SPC" ||
                        hasAdjusted && (!prescriptionService.PrescriptionServiceSpecific.IsDeferred() || originalQtyIssued != null))
                        shouldAdjustCosts = true;
                }
                else if (prescriptionService.PrescriptionServiceSpecific.QtyIssued == null && prescriptionService.PrescriptionSpecific != null)
                {
                    // Fallback when nothing has been issued: the prescribed quantity fills
                    // QtyIssued, and also QtyTotalIssued for deferred services. SPC-priced
                    // services keep their costs in this case.
                    prescriptionService.PrescriptionServiceSpecific.QtyIssued = prescriptionService.PrescriptionSpecific.QtyPrescribed;
                    if (prescriptionService.PrescriptionServiceSpecific.IsDeferred())
                        prescriptionService.PrescriptionServiceSpecific.QtyTotalIssued = prescriptionService.PrescriptionSpecific.QtyPrescribed;

                    if (prescriptionService.PrescriptionServiceSpecific.PriceCode != "SPC")
                        shouldAdjustCosts = true;
                }

                // A single recalculation covers whichever branch asked for it. It only recomputes
                // RxCost and TotalCost from the current fees.
                if (shouldAdjustCosts)
                {
                    prescriptionService.AdjustCosts();
                }
            }
        }

        /// <summary>
        /// Adjusts the Services' costs.
        /// This DOES NOT override the cost calculation.
        /// </summary>
        /// <remarks>
        /// This will re-calculate the rx cost (using the unitCost and qtyIssued) and re-calculate
        /// the Total cost by using the newly calculated rx cost and the existing fees.
        /// </remarks>
        public static void AdjustCosts(this PrescriptionServiceDataContract prescriptionService)
        {
            // Calculate RxCost
            prescriptionService.PrescriptionServiceSpecific.RxCost =
                Math.Round(prescriptionService.PrescriptionServiceSpecific.UnitCost * prescriptionService.PrescriptionServiceSpecific.QtyIssued ?? 0m, 2);

            // Recalculate TotalCost
            prescriptionService.PrescriptionServiceSpecific.TotalCost =
                prescriptionService.PrescriptionServiceSpecific.RxCost +
                prescriptionService.PrescriptionServiceSpecific.PharmacistFee +
                (prescriptionService.PrescriptionServiceSpecific.CompoundingCharge ?? 0.00m) +
                prescriptionService.PrescriptionServiceSpecific.AdditionalFee +
                prescriptionService.PrescriptionServiceSpecific.SpecialServiceFee;
        }

        /// <summary>
        /// For SPC pricing, TotalCost is held fixed and the pharmacist fee absorbs the difference.
        /// For example, unit 0.50 × 30 gives RxCost 15.00. A total of 25.00 with no other fees
        /// leaves a fee of 10.00. At an acquisition cost of 0.40, profit is (25 − 12) / 25 × 100 =
        /// 52.0. Unlike AdjustCosts, the compliance pack fee is also subtracted.
        /// </summary>
        public static void AdjustCostsForSpc(this PrescriptionServiceDataContract prescriptionService)
        {
            // Calculate RxCost
            prescriptionService.PrescriptionServiceSpecific.RxCost =
                Math.Round(prescriptionService.PrescriptionServiceSpecific.UnitCost * prescriptionService.PrescriptionServiceSpecific.QtyIssued ?? 0m, 2);

            // Recalculate PharmacistFee
            prescriptionService.PrescriptionServiceSpecific.PharmacistFee =
                prescriptionService.PrescriptionServiceSpecific.TotalCost -
                prescriptionService.PrescriptionServiceSpecific.RxCost -
                (prescriptionService.PrescriptionServiceSpecific.CompoundingCharge ?? 0.00m) -
                (prescriptionService.PrescriptionServiceSpecific.CompliancePackFee ?? 0.00m) -
                prescriptionService.PrescriptionServiceSpecific.AdditionalFee - prescriptionService.PrescriptionServiceSpecific.SpecialServiceFee;

            // Recalculate Profit
            prescriptionService.PrescriptionServiceSpecific.Profit =
                prescriptionService.PrescriptionServiceSpecific.TotalCost == 0 ? 0 :
                    (double)Math.Round((prescriptionService.PrescriptionServiceSpecific.TotalCost -
                    (prescriptionService.PrescriptionServiceSpecific.QtyIssued ?? 0) * prescriptionService.PrescriptionServiceSpecific.AcquisitionCost) /
                    prescriptionService.PrescriptionServiceSpecific.TotalCost * 100, 1);
        }

        /// <summary>
        /// Scales days supply by the quantity ratio and always rounds up. For example, 30 days × 45
        /// / 30 gives 45, and 30 × 25 / 60 = 12.5 gives 13. It returns 0 when the old days or old
        /// quantity are missing, when the old quantity is 0 or below, or when the result exceeds
        /// short.MaxValue.
        /// </summary>
        public static short CalculateDaysSupply(decimal? oldQtyIssued, decimal newQtyIssued, short? oldDaysSupply)
        {
            if (oldDaysSupply.HasValue && oldQtyIssued.HasValue && oldQtyIssued.Value > 0)
            {
                var daysSupply = Math.Ceiling((decimal)oldDaysSupply.Value * newQtyIssued / oldQtyIssued.Value);
                if (daysSupply > short.MaxValue)
                    return 0;

                return (short)daysSupply;
            }

            return 0;
        }

        public static decimal CalculateQtyIssued(short? oldDaysSupply, short newDaysSupply, decimal? oldQtyIssued)
        {
            // Scales the quantity by the days ratio, rounded to four decimals with
            // midpoint-to-even. For example, 30 units × 15 / 30 days gives 15.0000. Missing inputs
            // or zero or negative old days give 0.
            if (oldQtyIssued.HasValue && oldDaysSupply.HasValue && oldDaysSupply.Value > 0)
                return Math.Round(oldQtyIssued.Value * newDaysSupply / oldDaysSupply.Value, 4);

            return 0.0000m;
        }

        public static VigilancePortalPrescriptionService GetVigilancePortalPrescriptionService(this PrescriptionServiceDataContract ps)
        {
            // The last service is described mostly from the DIS part, which is dereferenced
            // directly and must be set. Local Common values are copied alongside. The
            // authoritative source is Rls only when the registry source equals ElectronicRxDomain.
            return new VigilancePortalPrescriptionService
            {
                LastService = new VigilancePrescriptionServiceDataContract
                {
                    ProductIdentifier = ps.Common.ProductIdentifier,
                    SigDecoded = ps.Common.SigDecoded,
                    RxAuthoritativeSource = ps.PrescriptionSpecific.DisRegistrySource == DisRequestDataContract.ElectronicRxDomain
                        ? RxAuthoritativeSource.Rls
                        : RxAuthoritativeSource.Pharmacy,
                    RxNumber = ps.PrescriptionSpecific.RxNumber,
                    WrittenDate = ps.PrescriptionSpecific.WrittenDate,
                    QtyTotalIssued = ps.PrescriptionSpecific.DisPrescriptionSpecific.QtyTotalIssued,
                    QtyIssued = ps.PrescriptionSpecific.DisPrescriptionSpecific.QtyIssued,
                    QtyTotalPrescribed = ps.PrescriptionSpecific.DisPrescriptionSpecific.QtyTotalPrescribed,
                    RemainingQty = ps.PrescriptionSpecific.DisPrescriptionSpecific.RemainingQty,
                    QtyPrescribed =
                        ps.PrescriptionSpecific.DisPrescriptionSpecific.QtyTotalPrescribed != null
                        && ps.PrescriptionSpecific.DisPrescriptionSpecific.TotalRefillsGiven != null
                        && ps.PrescriptionSpecific.DisPrescriptionSpecific.RemainingRefills != null
                            ? ps.PrescriptionSpecific.DisPrescriptionSpecific.QtyTotalPrescribed.Value / (ps.PrescriptionSpecific.DisPrescriptionSpecific.RemainingRefills.Value + ps.PrescriptionSpecific.DisPrescriptionSpecific.TotalRefillsGiven.Value)
                            : 0M,
                    ProductUniqueId = ps.Common.ProductUniqueId,
                    RxDisNumber = ps.PrescriptionSpecific.RxDisNumber,
                    ProductSelection = ps.PrescriptionSpecific.ProductSelection,
                    IsRxDis = ps.PrescriptionSpecific.IsDis,
                    DisHealthProfessional = GetDisHealthProfessional(ps),
                    DisProduct = GetDisProduct(ps),
                    NumberOfRefills = ps.PrescriptionSpecific.DisPrescriptionSpecific.TotalRefillsGiven,
                    ServiceDate =
                        ps.PrescriptionSpecific.DisPrescriptionSpecific.LastDispensePickupDate != null
                        && ps.PrescriptionSpecific.DisPrescriptionSpecific.TotalRefillsGiven != 0
                            ? ps.PrescriptionSpecific.DisPrescriptionSpecific.LastDispensePickupDate
                            : ps.PrescriptionSpecific.DisPrescriptionSpecific.LastDispensePickupDate,
                    DaysSupply = ps.PrescriptionSpecific.DisPrescriptionSpecific.FillDuration,
                    PrescriptionServiceDaysSupply = ps.Common.DaysSupply,
                    PrescriptionServiceSigDecoded = ps.Common.SigDecoded,
                    PrescriptionServicePrescriberUniqueId = ps.Common.PrescriberUniqueId,
                    ProductName = ps.Common.ProductName,
                    MedicationStrength = ps.Common.MedicationStrength,
                    MedicationForm = ps.Common.MedicationForm,
                }
            };
        }

        /// <summary>
        /// Returns null when the product is already identified locally. Otherwise it builds a
        /// product from the free-text medication fields. Name is always set, even when empty;
        /// strength, form and generic name become null when empty.
        /// </summary>
        private static ProductDataContract GetDisProduct(this PrescriptionServiceDataContract prescriptionServiceDataContract)
        {
            if (prescriptionServiceDataContract.Common.ProductUniqueId.HasValue)
                return null;

            var productName = prescriptionServiceDataContract.Common.ProductName;
            var strength = prescriptionServiceDataContract.Common.MedicationStrength;
            var form = prescriptionServiceDataContract.Common.MedicationForm;
            var genericName = prescriptionServiceDataContract.Common.MedicationGenericName;

            return new ProductDataContract
            {
                ProductIdentifier = new ProductIdentifierDataContract { Value = prescriptionServiceDataContract.Common.ProductIdentifier },
                Name = new StringDataContract(productName, productName),
                Strength = !string.IsNullOrEmpty(strength) ? new StringDataContract(strength, strength) : null,
                Form = string.IsNullOrEmpty(form) ? null : new FormDataContract { Name = new StringDataContract(form, form) },
                GenericName = !string.IsNullOrEmpty(genericName) ? new StringDataContract(genericName, genericName) : null
            };
        }

        /// <summary>
        /// Returns null when Common.PrescriberUniqueId is not Guid.Empty or the DIS part has no
        /// health professional. A missing professional type is replaced with
        /// OtherOrInconsistentWithDomain.
        /// </summary>
        private static HealthProfessionalDataContract GetDisHealthProfessional(this PrescriptionServiceDataContract prescriptionServiceDataContract)
        {
            if (prescriptionServiceDataContract.Common.PrescriberUniqueId != Guid.Empty
                || prescriptionServiceDataContract.PrescriptionSpecific.DisPrescriptionSpecific == null
                || prescriptionServiceDataContract.PrescriptionSpecific.DisPrescriptionSpecific.HealthProfessional == null)
                return null;

            return new HealthProfessionalDataContract
            {
                FirstName = prescriptionServiceDataContract.PrescriptionSpecific.DisPrescriptionSpecific.HealthProfessional.FirstName,
                LastName = prescriptionServiceDataContract.PrescriptionSpecific.DisPrescriptionSpecific.HealthProfessional.LastName,
                ProfessionalType = prescriptionServiceDataContract.PrescriptionSpecific.DisPrescriptionSpecific.HealthProfessional.ProfessionalType ?? new ProfessionalTypeDataContract { StandardProfessionalType = StandardProfessionalType.OtherOrInconsistentWithDomain },
                ProfessionalLicense = prescriptionServiceDataContract.PrescriptionSpecific.DisPrescriptionSpecific.HealthProfessional.ProfessionalLicense
            };
        }

        public static bool IsCompound(this PrescriptionServiceDataContract prescriptionService)
        {
            // Delegates to the Common.IsCompound() method. IsSameCompoundAsOtherPrescription also
            // reads the IsCompound member on Common.
            return prescriptionService != null && prescriptionService.Common.IsCompound();
        }

        /// <summary>
        /// Get <see cref="TransferDataContract"/> in use.
        /// TransferOut has the priority, TransferIn will be return if no transferOut has been found.
        /// </summary>
        /// <param name="prescriptionService">The <see cref="PrescriptionServiceDataContract"/> to check.</param>
        /// <returns>The <see cref="TransferDataContract"/> or null</returns>
        public static TransferDataContract GetTransferActive(this PrescriptionServiceDataContract prescriptionService)
        {
            // Transfer wins whenever it is set, whatever its type. TransferIN is returned only
            // when Transfer is absent, the service is a transfer-in and it is the first service.
            if (prescriptionService == null || prescriptionService.PrescriptionServiceSpecific == null)
                return null;

            var transfer = prescriptionService.PrescriptionSpecific.Transfer;

            if (transfer == null)
            {
                // Later services do not see TransferIN here. That is why RemainingQty's
                // transfer-in branch gets a null base for them.
                if (!prescriptionService.IsTransferIn() || !prescriptionService.IsFirstService())
                {
                    return null;
                }

                transfer = prescriptionService.PrescriptionSpecific.TransferIN;
            }

            return transfer;
        }

        public static bool HasExternalProviders(this PrescriptionServiceDataContract prescriptionService)
        {
            return prescriptionService != null && prescriptionService.PrescriptionSpecific.HasExternalProviders();
        }

        public static bool HasExternalProvider(this PrescriptionServiceDataContract prescriptionService, Guid serviceUniqueId)
        {
            return prescriptionService != null && prescriptionService.PrescriptionSpecific.HasExternalProvider(serviceUniqueId);
        }

        /// <summary>
        /// Check if this instance is a non-renewable prescription.
        /// A no longer refillable prescription or a non renewable prescription is a prescription that is stopped (according to dispensed date)
        /// or that is has no remaining qty
        /// </summary>
        /// <param name="prescriptionService">the PrescriptionService to check</param>
        public static bool IsNonRenewable(this PrescriptionServiceDataContract prescriptionService)
        {
            // Non-renewable when the stop date's calendar day is before today's UTC day, or when
            // RemainingQty is zero or below. A null remaining quantity does not count.
            if (prescriptionService == null)
                return false;

            var remainingQty = prescriptionService.RemainingQty();

            return prescriptionService.PrescriptionSpecific.StopDate is DateTime stopDate && stopDate.Date < DateTime.UtcNow.Date
                || remainingQty != null && remainingQty <= 0;
        }

        /// <summary>
        /// Count refills remaining according to prescriptionService.RemainingQty();
        /// </summary>
        /// <param name="prescriptionService">the PrescriptionService to count</param>
        public static int? RefillsRemaining(this PrescriptionServiceDataContract prescriptionService)
        {
            // The helper receives raw values positionally, so the order must match its parameters.
            // The total issued uses the default workflow flag (false), and the transfer date is
            // passed only for transfer-outs.
            if (prescriptionService == null)
                return null;

            return PrescriptionHelper.GetRefillsRemaining(
                prescriptionService.IsDeferred(),
                prescriptionService.PrescriptionServiceSpecific.QtyIssued,
                prescriptionService.PrescriptionSpecific.QtyPrescribed,
                prescriptionService.PrescriptionSpecific.NumberOfRefills,
                prescriptionService.QuantityTotalIssuedNullable(),
                prescriptionService.PrescriptionSpecific.TransferredInQty,
                prescriptionService.IsTransferOut(),
                prescriptionService.PrescriptionSpecific.CompleteTransferOutDate,
                prescriptionService.PrescriptionServiceSpecific.ServiceDate,
                prescriptionService.IsTransferOut() ? prescriptionService.PrescriptionSpecific.Transfer.TransferDate : (DateTime?)null,
                prescriptionService.PrescriptionSpecific.ConversionSource);
        }

        public static PrescriptionServiceProductChangedDataContract ToPrescriptionServiceProductChanged(this PrescriptionServiceDataContract prescriptionService)
        {
            if (prescriptionService == null) return null;

            // A missing service date becomes today's local date; IsNonRenewable compares against
            // the UTC date instead. A null product id becomes the Guid default. Claim statuses are
            // copied into a new list, but Categories is passed as the same reference.
            return new PrescriptionServiceProductChangedDataContract
            {
                PatientUniqueId = prescriptionService.PrescriptionSpecific.PatientUniqueId,
                PrescriptionServiceUniqueId = prescriptionService.PrescriptionServiceSpecific.UniqueId,
                ServiceDate = prescriptionService.PrescriptionServiceSpecific.ServiceDate == null ? DateTime.Now.Date : prescriptionService.PrescriptionServiceSpecific.ServiceDate.Value.Date,
                ProductUniqueId = prescriptionService.Common.ProductUniqueId.GetValueOrDefault(),
                PackUniqueId = prescriptionService.Common.ProductPackUniqueId,
                ClaimStatus = prescriptionService.PrescriptionServiceSpecific.PrescriptionServiceClaimStatus?.ToList(),
                ProductName = prescriptionService.Common.ProductName,
                ProductStrength = prescriptionService.Common.MedicationStrength,
                ProductGenericName = prescriptionService.Common.MedicationGenericName,
                Categories = prescriptionService.Common.ProductCategories
            };
        }

        public static bool IsCountTabletsTwice(this PrescriptionServiceDataContract prescriptionService)
        {
            // These option flags are null-safe and return true when any dispensing option's item
            // code matches the given constant. Options with a null ItemCode never match.
            if (prescriptionService?.PrescriptionSpecific?.DispensingOptions != null)
            {
                return prescriptionService.PrescriptionSpecific.DispensingOptions.Any(d => d.ItemCode != null && d.ItemCode.UniqueId == ConstantUniqueIds.CountTabletsTwice);
            }

            return false;
        }

        public static bool IsAlwaysSplitTablets(this PrescriptionServiceDataContract prescriptionService)
        {
            if (prescriptionService?.PrescriptionSpecific?.DispensingOptions != null)
            {
                return prescriptionService.PrescriptionSpecific.DispensingOptions.Any(d => d.ItemCode != null && d.ItemCode.UniqueId == ConstantUniqueIds.AlwaysSplitTablets);
            }

            return false;
        }

        public static bool IsAlwaysOpenCompliancePack(this PrescriptionServiceDataContract prescriptionService)
        {
            if (prescriptionService?.PrescriptionSpecific?.DispensingOptions != null)
            {
                return prescriptionService.PrescriptionSpecific.DispensingOptions.Any(d => d.ItemCode != null && d.ItemCode.UniqueId == ConstantUniqueIds.AlwaysOpenCompliancePack);
            }

            return false;
        }

        public static bool IsDoNotSendToDispenser(this PrescriptionServiceDataContract prescriptionService)
        {
            if (prescriptionService?.PrescriptionSpecific?.DispensingOptions != null)
            {
                return prescriptionService.PrescriptionSpecific.DispensingOptions.Any(d => d.ItemCode != null && d.ItemCode.UniqueId == ConstantUniqueIds.DoNotSendToDispenser);
            }

            return false;
        }

        public static bool IsChildProofCap(this PrescriptionServiceDataContract prescriptionService)
        {
            if (prescriptionService?.PrescriptionSpecific?.DispensingOptions != null)
            {
                return prescriptionService.PrescriptionSpecific.DispensingOptions.Any(d => d.ItemCode != null && d.ItemCode.UniqueId == ConstantUniqueIds.ChildProofCap);
            }

            return false;
        }

        public static IEnumerable<CareServiceAfterHospitalizationReason> ClientSupportAfterHospitalizationReasons(
            this PrescriptionServiceDataContract prescriptionService)
        {
            // Always returns a list, never null. Entries are split on ';', and any piece that is
            // not an integer, including an empty one, is dropped. For example, "1;x;3" yields two
            // reasons. Parsed integers are cast without checking that they are defined enum
            // values.
            var reasons = new List<CareServiceAfterHospitalizationReason>();

            if (prescriptionService != null)
            {
                if (prescriptionService.PrescriptionSpecific?.CareServiceAfterHospitalizationReasons != null)
                {
                    foreach (var r in prescriptionService.PrescriptionSpecific.CareServiceAfterHospitalizationReasons.Split(';'))
                    {
                        if (int.TryParse(r, out int intValue))
                        {
                            reasons.Add((CareServiceAfterHospitalizationReason)intValue);
                        }
                    }
                }
            }

            return reasons;
        }
        public static bool IsSameCompoundAsOtherPrescription(this PrescriptionServiceDataContract prescriptionService,
            PrescriptionServiceDataContract otherPrescriptionService)
        {
            // When neither service is a compound the result is true, and when only one is, false.
            // Both must match on type, standard detail and category. Then the compositions must
            // both be null, or both set and Equal. Compound and its nested parts are dereferenced
            // without null checks.
            if (otherPrescriptionService.Common.IsCompound || prescriptionService.Common.IsCompound)
            {
                if (otherPrescriptionService.Common.IsCompound &&
                    prescriptionService.Common.IsCompound &&
                    otherPrescriptionService.Common.Compound.CompoundType.Type == prescriptionService.Common.Compound.CompoundType.Type &&
                    otherPrescriptionService.Common.Compound.CompoundDetail.StandardDetail == prescriptionService.Common.Compound.CompoundDetail.StandardDetail &&
                    otherPrescriptionService.Common.Compound.CompoundCategoryListItemUniqueId ==
                    prescriptionService.Common.Compound.CompoundCategoryListItemUniqueId)
                {
                    // Beyond the Common flag tested above, both services must also pass the
                    // IsCompound() extension before compositions are compared.
                    return (otherPrescriptionService.IsCompound() && prescriptionService.IsCompound() &&
                            otherPrescriptionService.Common.Compound.Composition == null &&
                            prescriptionService.Common.Compound.Composition == null) ||
                           (otherPrescriptionService.IsCompound() && prescriptionService.IsCompound() &&
                           otherPrescriptionService.Common.Compound.Composition != null &&
                           prescriptionService.Common.Compound.Composition != null &&
                           otherPrescriptionService.Common.Compound.Composition.Equals(
                               prescriptionService.Common.Compound.Composition));
                }

                return false;
            }

            return true;
        }

        public static bool IsSameHoaCalendarAsOtherPrescription(this PrescriptionServiceDataContract prescriptionService,
            PrescriptionServiceDataContract otherPrescriptionService)
        {
            // The other service's calendar is the receiver and this service's calendar the
            // argument. Both PrescriptionSpecific parts must be set.
            return otherPrescriptionService.PrescriptionSpecific.HoaCalendar.IsSameHoaCalendar(prescriptionService
                .PrescriptionSpecific.HoaCalendar);
        }

        public static bool IsSameExternalProviderAsOtherPrescription(this PrescriptionServiceDataContract prescriptionService, PrescriptionServiceDataContract otherPrescriptionService)
        {
            // Both lists null counts as the same provider set, and exactly one null as different.
            // Otherwise both are sorted and compared in sequence, so order is ignored but
            // duplicates count. For example, [b, a] equals [a, b], but [a, a] does not equal [a].
            if (otherPrescriptionService.PrescriptionSpecific.ExternalProviders != null || prescriptionService.PrescriptionSpecific.ExternalProviders != null)
            {
                if (otherPrescriptionService.PrescriptionSpecific.ExternalProviders != null && prescriptionService.PrescriptionSpecific.ExternalProviders != null)
                    return otherPrescriptionService.PrescriptionSpecific.ExternalProviders.OrderBy(i => i).SequenceEqual(prescriptionService.PrescriptionSpecific.ExternalProviders.OrderBy(i => i));

                return false;
            }

            return true;
        }

        public static bool IsLinkedEmergencyDrugAdministrationPrescriptionService(this PrescriptionServiceDataContract prescriptionService)
        {
            return prescriptionService != null && prescriptionService.PrescriptionServiceSpecific != null && prescriptionService.PrescriptionServiceSpecific.IsLinkedEmergencyDrugAdministrationPrescriptionService();
        }

        public static bool IsEvusheldAdministrationService(this PrescriptionServiceDataContract prescriptionService)
        {
            // This builds on the vaccine-administration check and narrows it to one fixed product
            // id.
            return prescriptionService?.Common != null
                && prescriptionService.IsVaccineAdministrativeService()
                && prescriptionService.Common.ProductUniqueId == ConstantUniqueIds.EvusheldAdministrationUniqueId;
        }

        public static bool IsNotRefillable(this PrescriptionServiceDataContract prescriptionService)
        {
            if (prescriptionService == null)
                return false;

            var refillsRemaining = prescriptionService.RefillsRemaining();

            // Not refillable when expired, or when RefillsRemaining is zero or below. A null
            // refill count does not count.
            return prescriptionService.IsExpired() || refillsRemaining != null && refillsRemaining <= 0;
        }

        /// <summary>
        /// Check if has stakeholder by type.
        /// </summary>
        /// <param name="prescriptionService">the PrescriptionService to check</param>
        /// <param name="stakeholderType"><see cref="StakeholderType"/>.</param>
        public static bool HasStakeholder(this PrescriptionServiceDataContract prescriptionService, StakeholderType stakeholderType)
        {
            return prescriptionService != null && prescriptionService.PrescriptionServiceSpecific != null && prescriptionService.PrescriptionServiceSpecific.HasStakeholder(stakeholderType);
        }

        public static bool IsRamqCompoundingCapsules(this PrescriptionServiceDataContract prescriptionService)
        {
            // True only for non-sterile category 2 or 3 compounds of two kinds. The first is a
            // NonSterileCompound whose detail is hormones or chemical/mineral intake. The second
            // is a NonSterilePreparation with CommercialAdmixture detail and a capsule or
            // oral-capsule form. Any missing piece gives false.
            if (prescriptionService.Common == null || prescriptionService.Common.Compound == null)
                return false;

            if (prescriptionService.Common.Compound.CompoundCategoryListItemUniqueId != null)
            {
                if (
                    prescriptionService.Common.Compound.CompoundCategoryListItemUniqueId ==
                    ConstantUniqueIds.NonSterileCompoundingCategory2ListItemUniqueId
                    ||
                    prescriptionService.Common.Compound.CompoundCategoryListItemUniqueId ==
                    ConstantUniqueIds.NonSterileCompoundingCategory3ListItemUniqueId
                )
                {
                    if (prescriptionService.Common.Compound.CompoundType != null)
                    {
                        if (prescriptionService.Common.Compound.CompoundType.Type != null)
                        {
                            if (prescriptionService.Common.Compound.CompoundType.Type ==
                            StandardCompoundingType.NonSterileCompound
                            && prescriptionService.Common.Compound.CompoundDetail != null
                            )
                            {
                                if (prescriptionService.Common.Compound.CompoundDetail.StandardDetail != null)
                                {
                                    if (
                                        prescriptionService.Common.Compound.CompoundDetail.StandardDetail ==
                                        StandardCompoundingDetail.CompoundHormones
                                        ||
                                        prescriptionService.Common.Compound.CompoundDetail.StandardDetail ==
                                        StandardCompoundingDetail.CompoundChemicalOrMineralIntake)
                                    {
                                        return true;
                                    }
                                }
                            }
                        }
                    }

                    // Reached when the first pattern did not return. The same type guards are
                    // repeated before testing the preparation-with-capsule pattern.
                    if (prescriptionService.Common.Compound.CompoundType != null)
                    {
                        if (prescriptionService.Common.Compound.CompoundType.Type != null)
                        {
                            if (prescriptionService.Common.Compound.CompoundType.Type ==
                            StandardCompoundingType.NonSterilePreparation
                            && prescriptionService.Common.Compound.CompoundDetail != null
                            )
                            {
                                if (prescriptionService.Common.Compound.CompoundDetail.StandardDetail != null)
                                {
                                    if (
                                        prescriptionService.Common.Compound.CompoundDetail.StandardDetail ==
                                        StandardCompoundingDetail.CommercialAdmixture)
                                    {
                                        if (prescriptionService.Common.Compound.FormListItemUniqueId != null)
                                        {
                                            if (
                                                prescriptionService.Common.Compound.FormListItemUniqueId
                                                ==
                                                ConstantUniqueIds.CompoundFormListItemCapsuleUniqueId
                                                ||
                                                prescriptionService.Common.Compound.FormListItemUniqueId
                                                ==
                                                ConstantUniqueIds.CompoundFormListItemOralCapsuleUniqueId
                                                )
                                            {
                                                return true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return false;
        }

        public static bool TryGetLastBalanceOwingItem(this PrescriptionServiceDataContract prescriptionService, out PrescriptionServiceBalanceOwingItemDataContract balanceOwingItem)
        {
            // Null-safe across the whole chain. The last item in enumeration order is returned,
            // and the out value is null whenever the result is false.
            if (prescriptionService?.PrescriptionServiceSpecific?.BalanceOwing?.Items == null
                || !prescriptionService.PrescriptionServiceSpecific.BalanceOwing.Items.Any())
            {
                balanceOwingItem = null;
                return false;
            }

            balanceOwingItem = prescriptionService.PrescriptionServiceSpecific.BalanceOwing.Items.Last();
            return true;
        }

        /// <summary>
        /// Only the last balance-owing item is considered. It counts as overriding the product when
        /// it carries a pack id. Earlier items with a pack id are ignored, unlike in the Contains
        /// check below.
        /// </summary>
        public static bool TryGetBalanceOwingItemWithOverriddenProduct(this PrescriptionServiceDataContract prescriptionService, out PrescriptionServiceBalanceOwingItemDataContract balanceOwingItem)
        {
            balanceOwingItem = null;
            if (prescriptionService?.PrescriptionServiceSpecific?.BalanceOwing?.Items == null
                || !prescriptionService.PrescriptionServiceSpecific.BalanceOwing.Items.Any())
                return false;

            var lastBalanceOwingItem = prescriptionService.PrescriptionServiceSpecific.BalanceOwing.Items.Last();

            if (lastBalanceOwingItem.ProductPackUniqueId.HasValue)
            {
                balanceOwingItem = lastBalanceOwingItem;
                return true;
            }

            return false;
        }

        public static bool ContainsBalanceOwingItemWithOverriddenProduct(this PrescriptionServiceDataContract prescriptionService)
        {
            if (prescriptionService?.PrescriptionServiceSpecific?.BalanceOwing?.Items == null
                || !prescriptionService.PrescriptionServiceSpecific.BalanceOwing.Items.Any())
                return false;

            // Looks at every item, so an override on any earlier delivery counts too.
            return prescriptionService.PrescriptionServiceSpecific.BalanceOwing.Items.Any(
                i => i.ProductPackUniqueId.HasValue);
        }

        public static decimal? LastDeliveryQtyIssued(this PrescriptionServiceDataContract prescriptionService)
        {
            // The last delivery's quantity is returned even when it is null, without falling back.
            // The service's own QtyIssued is used only when there are no balance-owing items.
            if (TryGetLastBalanceOwingItem(prescriptionService, out var balanceOwingItem))
            {
                return balanceOwingItem.QtyIssued;
            }

            return prescriptionService.PrescriptionServiceSpecific.QtyIssued;
        }

        public static bool HasAnyClaimThatIncludePharmacistFeeInDrugCost(this PrescriptionServiceDataContract prescriptionService)
        {
            if (prescriptionService == null || prescriptionService.PrescriptionServiceSpecific == null)
                return false;

            // The service-level flag alone is enough. Otherwise any claim transaction whose flag
            // is true counts, and a null flag counts as false.
            if (prescriptionService.PrescriptionServiceSpecific.IncludePharmacistFeeInDrugCost)
                return true;

            if (prescriptionService.PrescriptionServiceSpecific.ClaimTransactions != null)
                return prescriptionService.PrescriptionServiceSpecific.ClaimTransactions.Any(ct => ct.IncludePharmacistFeeInDrugCost.HasValue && ct.IncludePharmacistFeeInDrugCost.Value);

            return false;
        }
    }
}
