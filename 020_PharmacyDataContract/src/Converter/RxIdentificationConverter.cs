/*
 * Maps prescription data both ways between the flat RxIdentification model and
 * PrescriptionServiceDataContract. The contract splits its values across three parts: Common,
 * PrescriptionSpecific (prescription level) and PrescriptionServiceSpecific (per service). The two
 * Copy overrides are the entry points the converter base exposes, and each forwards to the
 * matching static CopyTo, which callers can also use directly. Each CopyTo writes a fixed list of
 * fields and overwrites them on the destination even with null, but leaves any field it does not
 * list untouched. Reference-type members go through Clone rather than being assigned by reference,
 * and several members change name or representation on the way across.
 */
using System;
using System.Globalization;
using Infrastructure.Common.Converter;
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.DataContract.Converter
{
    /// <summary>
    /// The first type argument fills the TReferential role and the second the TDto role in the base
    /// Copy signatures referenced below.
    /// </summary>
    public class RxIdentificationConverter : PharmacyConverterBase<RxIdentification, PrescriptionServiceDataContract>
    {
        /// <seealso cref="PharmacyConverterBase{TReferential, TDto}.Copy(System.Globalization.CultureInfo, TReferential, TDto)" />
        public override void Copy(CultureInfo culture, RxIdentification source, PrescriptionServiceDataContract destination)
        {
            // CopyTo never reads its culture parameter, so the culture passed along here has no
            // effect on the mapping.
            CopyTo(CultureInfo.CurrentCulture, source, destination);
        }

        /// <seealso cref="PharmacyConverterBase{TReferential, TDto}.Copy(System.Globalization.CultureInfo, TDto, TReferential)" />
        public override void Copy(CultureInfo culture, PrescriptionServiceDataContract source, RxIdentification destination)
        {
            CopyTo(CultureInfo.CurrentCulture, source, destination);
        }

        /// <summary>
        /// Copies the properties of a PrescriptionService into a RxIdentification
        /// </summary>
        /// <param name="currentCulture">The current culture.</param>
        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        public static void CopyTo(CultureInfo currentCulture, PrescriptionServiceDataContract source, RxIdentification destination)
        {
            // Prescription
            destination.PatientUniqueId = source.PrescriptionSpecific.PatientUniqueId;
            // Array.Clone gives the destination a new array that holds the same element
            // references, so adding or removing images on one side does not change the other, but
            // editing an image object does. The source's Common, PrescriptionSpecific and
            // PrescriptionServiceSpecific parts are dereferenced without checks and must be
            // non-null.
            destination.AttachedImages = source.PrescriptionSpecific.AttachedImages != null ? source.PrescriptionSpecific.AttachedImages.Clone() as File.AttachedImageDataContract[] : null;
            // Service-level images land in ServiceAttachedImages and stay separate from the
            // prescription-level AttachedImages above.
            destination.ServiceAttachedImages = source.PrescriptionServiceSpecific.AttachedImages != null ? source.PrescriptionServiceSpecific.AttachedImages.Clone() as File.AttachedImageDataContract[] : null;
            destination.Attribute = source.PrescriptionSpecific.Attribute;
            destination.CanDeleteOriginal = source.PrescriptionSpecific.CanDeleteOriginal;
            destination.CanDeleteService = source.PrescriptionServiceSpecific.CanDeleteService;
            destination.CreationDate = source.Common.CreationDate;
            destination.CreationUserUniqueId = source.Common.CreationUserUniqueId;
            destination.DUROptions = source.PrescriptionSpecific.DUROptions;
            destination.IsIncludedInDurAnalysis = source.PrescriptionSpecific.IsIncludedInDurAnalysis;
            destination.OriginalRxNumber = source.PrescriptionSpecific.OriginalRxNumber;
            destination.PrescriptionIdentifier = source.PrescriptionSpecific.PrescriptionIdentifier;
            destination.ProductSelection = source.PrescriptionSpecific.ProductSelection;
            destination.RxExpiryDate = source.PrescriptionSpecific.RxExpiryDate;
            destination.RxNumber = source.PrescriptionSpecific.RxNumber;
            destination.RxStatus = source.PrescriptionSpecific.RxStatus;
            destination.RxStatusDetail = source.PrescriptionSpecific.RxStatusDetail;
            // Clone is called unqualified here, so it resolves to a helper on this class or its
            // base rather than to a method on the note, and that helper decides how null is
            // handled.
            destination.RxStatusNote = Clone(source.PrescriptionSpecific.RxStatusNote);
            destination.RxStatusDateTime = source.PrescriptionSpecific.RxStatusDateTime;
            // The prescriber is renamed from RxStatusPrescriberHealthProfessional. It is cloned
            // only when present, so a null source gives null instead of a call on null.
            destination.RxStatusPrescriber = source.PrescriptionSpecific.RxStatusPrescriberHealthProfessional != null ? (HealthProfessionalDataContract) source.PrescriptionSpecific.RxStatusPrescriberHealthProfessional.Clone() : null;
            destination.ServiceDate = source.PrescriptionServiceSpecific.ServiceDate;
            destination.ServiceIndex = source.PrescriptionServiceSpecific.ServiceIndex;
            destination.ProductSubstitution = source.PrescriptionServiceSpecific.ProductSubstitution;
            destination.ProductSubstitutionReason = source.PrescriptionServiceSpecific.ProductSubstitutionReason;
            destination.TransferredToEstablishmentUniqueId = source.PrescriptionSpecific.TransferredToEstablishmentUniqueId;
            destination.TxNumber = source.PrescriptionServiceSpecific.TxNumber;
            // DateTime.MinValue marks "no written date" on the contract side and becomes null
            // here. For example, a WrittenDate of MinValue gives null, while any other date is
            // kept. The reverse CopyTo maps null back to MinValue, so the pair round-trips.
            destination.WrittenDate = source.PrescriptionSpecific.WrittenDate != DateTime.MinValue ? (DateTime?) source.PrescriptionSpecific.WrittenDate : null;
            destination.TreatmentTypeUniqueId = source.PrescriptionSpecific.TreatmentTypeUniqueId;
            destination.DispenserTransmissionNumber = source.PrescriptionServiceSpecific.DispenserTransmissionNumber;
            destination.Status = source.PrescriptionServiceSpecific.Status;
            destination.StatusDateTime = source.PrescriptionServiceSpecific.StatusDateTime;
            destination.StatusUserUniqueId = source.PrescriptionServiceSpecific.StatusUserUniqueId;
            destination.StatusReason = source.PrescriptionServiceSpecific.StatusReason;
            destination.StatusUserName = source.PrescriptionServiceSpecific.StatusUserName;
            destination.RxStatusReleaseDateTime = source.PrescriptionSpecific.RxStatusReleaseDateTime;
            // Each linked item is cloned when present and set to null otherwise, so a missing link
            // on the source clears any link already on the destination.
            destination.PrescriptionLinkedProfessionalServices = source.PrescriptionSpecific.PrescriptionLinkedProfessionalServices != null
                ? (PrescriptionLinkedProfessionalServicesDataContract) source.PrescriptionSpecific.PrescriptionLinkedProfessionalServices.Clone() 
                : null;
            destination.PrescriptionLinkedSourceRx = source.PrescriptionSpecific.PrescriptionLinkedSourceRx != null ? (PrescriptionLinkedRxDataContract) source.PrescriptionSpecific.PrescriptionLinkedSourceRx.Clone() : null;
            destination.PrescriptionLinkedCarePlanNotes = source.PrescriptionSpecific.PrescriptionLinkedCarePlanNotes != null ? (PrescriptionLinkedCarePlanNotesDataContract) source.PrescriptionSpecific.PrescriptionLinkedCarePlanNotes.Clone() : null;
            destination.PrescriptionLinkedTaskItemFollowUps = source.PrescriptionSpecific.PrescriptionLinkedTaskItemFollowUps != null ? (PrescriptionLinkedTaskItemFollowUpsDataContract) source.PrescriptionSpecific.PrescriptionLinkedTaskItemFollowUps.Clone() : null;
            // ServiceId takes the service Id unconditionally, including 0, whereas the reverse
            // direction only fills an empty Id.
            destination.ServiceId = source.PrescriptionServiceSpecific.Id;
            destination.LastPrescriptionServiceId = source.PrescriptionSpecific.LastPrescriptionServiceId;
            destination.OriginalTxNumber = source.PrescriptionSpecific.OriginalTxNumber;
            // Renamed on the way across: the contract's VaccinationUniqueId becomes
            // LinkedVaccinationUniqueId.
            destination.LinkedVaccinationUniqueId = source.PrescriptionSpecific.VaccinationUniqueId;
            // Emergency drug administration and work orders are read from the per-service part,
            // unlike the other linked items, which come from the prescription part.
            destination.LinkedEmergencyDrugAdministration = source.PrescriptionServiceSpecific.LinkedEmergencyDrugAdministrationPrescriptionService != null ? (PrescriptionLinkedEmergencyDrugAdministrationDataContract) source.PrescriptionServiceSpecific.LinkedEmergencyDrugAdministrationPrescriptionService.Clone() : null;
            destination.PrescriptionLinkedWorkOrders = source.PrescriptionServiceSpecific.PrescriptionLinkedWorkOrders != null ? (PrescriptionLinkedWorkOrdersDataContract) source.PrescriptionServiceSpecific.PrescriptionLinkedWorkOrders.Clone() : null;
        }

        /// <summary>
        /// Copies the properties of a RxIdentification into a PrescriptionService
        /// </summary>
        /// <param name="currentCulture">The current culture.</param>
        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        public static void CopyTo(CultureInfo currentCulture, RxIdentification source, PrescriptionServiceDataContract destination)
        {
            // Prescription
            destination.PrescriptionSpecific.PatientUniqueId = source.PatientUniqueId;
            // Each assignment mirrors one in the method above with source and destination swapped.
            // The flat fields are split back into the Common, PrescriptionSpecific and
            // PrescriptionServiceSpecific parts, which must already exist on the destination.
            destination.PrescriptionSpecific.AttachedImages = source.AttachedImages != null ? source.AttachedImages.Clone() as File.AttachedImageDataContract[] : null;
            destination.PrescriptionServiceSpecific.AttachedImages = source.ServiceAttachedImages != null ? source.ServiceAttachedImages.Clone() as File.AttachedImageDataContract[] : null;
            destination.PrescriptionSpecific.Attribute = source.Attribute;
            destination.PrescriptionSpecific.CanDeleteOriginal = source.CanDeleteOriginal;
            destination.PrescriptionServiceSpecific.CanDeleteService = source.CanDeleteService;
            destination.Common.CreationDate = source.CreationDate;
            destination.Common.CreationUserUniqueId = source.CreationUserUniqueId;
            destination.PrescriptionSpecific.DUROptions = source.DUROptions;
            destination.PrescriptionSpecific.IsIncludedInDurAnalysis = source.IsIncludedInDurAnalysis;
            destination.PrescriptionSpecific.OriginalRxNumber = source.OriginalRxNumber;
            destination.PrescriptionSpecific.PrescriptionIdentifier = source.PrescriptionIdentifier;
            destination.PrescriptionSpecific.ProductSelection = source.ProductSelection;
            destination.PrescriptionSpecific.RxExpiryDate = source.RxExpiryDate;
            destination.PrescriptionSpecific.RxNumber = source.RxNumber;
            destination.PrescriptionSpecific.RxStatus = source.RxStatus;
            destination.PrescriptionSpecific.RxStatusDetail = source.RxStatusDetail;
            destination.PrescriptionSpecific.RxStatusNote = Clone(source.RxStatusNote);
            destination.PrescriptionSpecific.RxStatusDateTime = source.RxStatusDateTime;
            // This direction uses the Clone helper instead of the null-guarded cast that the other
            // CopyTo uses for the same field.
            destination.PrescriptionSpecific.RxStatusPrescriberHealthProfessional = Clone(source.RxStatusPrescriber);
            destination.PrescriptionServiceSpecific.ServiceDate = source.ServiceDate;
            destination.PrescriptionServiceSpecific.ServiceIndex = source.ServiceIndex;
            destination.PrescriptionServiceSpecific.ProductSubstitution = source.ProductSubstitution;
            destination.PrescriptionServiceSpecific.ProductSubstitutionReason = source.ProductSubstitutionReason;
            destination.PrescriptionSpecific.TransferredToEstablishmentUniqueId = source.TransferredToEstablishmentUniqueId;
            destination.PrescriptionServiceSpecific.TxNumber = source.TxNumber;
            // A null WrittenDate stores DateTime.MinValue, and a set value is unwrapped. For
            // example, null stores MinValue, which the other CopyTo turns back into null.
            destination.PrescriptionSpecific.WrittenDate = source.WrittenDate != null ? source.WrittenDate.GetValueOrDefault() : DateTime.MinValue;
            destination.PrescriptionSpecific.TreatmentTypeUniqueId = source.TreatmentTypeUniqueId;
            destination.PrescriptionServiceSpecific.DispenserTransmissionNumber = source.DispenserTransmissionNumber;
            destination.PrescriptionServiceSpecific.Status = source.Status;
            destination.PrescriptionServiceSpecific.StatusDateTime = source.StatusDateTime;
            destination.PrescriptionServiceSpecific.StatusUserUniqueId = source.StatusUserUniqueId;
            destination.PrescriptionServiceSpecific.StatusReason = source.StatusReason;
            destination.PrescriptionServiceSpecific.StatusUserName = source.StatusUserName;
            destination.PrescriptionSpecific.RxStatusReleaseDateTime = source.RxStatusReleaseDateTime;
            destination.PrescriptionSpecific.PrescriptionLinkedProfessionalServices = source.PrescriptionLinkedProfessionalServices != null
                ? (PrescriptionLinkedProfessionalServicesDataContract) source.PrescriptionLinkedProfessionalServices.Clone() 
                : null;
            destination.PrescriptionSpecific.PrescriptionLinkedSourceRx = source.PrescriptionLinkedSourceRx != null ? (PrescriptionLinkedRxDataContract) source.PrescriptionLinkedSourceRx.Clone() : null;
            destination.PrescriptionSpecific.PrescriptionLinkedCarePlanNotes = source.PrescriptionLinkedCarePlanNotes != null ? (PrescriptionLinkedCarePlanNotesDataContract) source.PrescriptionLinkedCarePlanNotes.Clone() : null;
            destination.PrescriptionSpecific.PrescriptionLinkedTaskItemFollowUps = source.PrescriptionLinkedTaskItemFollowUps != null ? (PrescriptionLinkedTaskItemFollowUpsDataContract) source.PrescriptionLinkedTaskItemFollowUps.Clone() : null;
            
            // The service Id is only filled when the destination has none yet and the source has
            // one. An existing Id is never overwritten, and a ServiceId of 0 never clears it. For
            // example, destination Id 0 with ServiceId 15 gives 15, while destination Id 8 with
            // ServiceId 15 keeps 8.
            if (destination.PrescriptionServiceSpecific.Id == 0 && source.ServiceId != 0)
            {
                destination.PrescriptionServiceSpecific.Id = source.ServiceId;
            }

            destination.PrescriptionSpecific.LastPrescriptionServiceId = source.LastPrescriptionServiceId;
            destination.PrescriptionSpecific.OriginalTxNumber = source.OriginalTxNumber;
            destination.PrescriptionSpecific.VaccinationUniqueId = source.LinkedVaccinationUniqueId;
            // Per-service links go back into PrescriptionServiceSpecific under their contract
            // names, the reverse of the renames in the other CopyTo.
            destination.PrescriptionServiceSpecific.LinkedEmergencyDrugAdministrationPrescriptionService = source.LinkedEmergencyDrugAdministration != null ? (PrescriptionLinkedEmergencyDrugAdministrationDataContract) source.LinkedEmergencyDrugAdministration.Clone() : null;
            destination.PrescriptionServiceSpecific.PrescriptionLinkedWorkOrders = source.PrescriptionLinkedWorkOrders != null ? (PrescriptionLinkedWorkOrdersDataContract) source.PrescriptionLinkedWorkOrders.Clone() : null;
        }
    }
}
