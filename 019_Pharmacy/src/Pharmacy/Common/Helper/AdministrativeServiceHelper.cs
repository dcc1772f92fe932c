/*
 * Fills a prescription service record with fixed defaults for a non-drug administrative service,
 * and maps between administrative service types and their product pack ids. SetDefaultData writes
 * the quantities, refills, days supply, sig and type, then picks the product and pack id pair for
 * the type. GetAdministrativeServiceType goes the other way, from a pack id to a type. For the
 * twelve types SetDefaultData handles, feeding the pack id it writes into
 * GetAdministrativeServiceType returns the same type, as long as the pack id constants are
 * distinct. The reverse lookup also knows pack ids that have no case in SetDefaultData, and it
 * groups several of them under one type.
 */
using System;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.Common.Helper
{
  /// <summary>
  /// Stateless helpers: each method reads only its arguments and the shared ConstantUniqueIds
  /// values.
  /// </summary>
  public static class AdministrativeServiceHelper
  {
    /// <summary>
    /// Changes the given record in place and returns nothing. prescriptionService and its Common,
    /// PrescriptionSpecific and PrescriptionServiceSpecific parts are used without checks, so all
    /// of them must be non-null.
    /// </summary>
    public static void SetDefaultData(PrescriptionServiceDataContract prescriptionService, AdministrativeServiceType administrativeServiceType)
    {
      // Set specific to administrative service
      var qtyPrescribed = 1;
      var qtyIssued = 1;
      prescriptionService.PrescriptionSpecific.Attribute = PrescriptionAttribute.AdministrativeService;
      prescriptionService.Common.DaysSupply = 1;
      prescriptionService.Common.Sig = "AdministrativeService";
      prescriptionService.PrescriptionSpecific.QtyPrescribed = qtyPrescribed;
      prescriptionService.PrescriptionSpecific.NumberOfRefills = 0;
      prescriptionService.PrescriptionServiceSpecific.QtyIssued = qtyIssued;
      // The type is stored before the switch, so it is recorded even for a type the switch has no
      // case for.
      prescriptionService.Common.AdministrativeServiceType = administrativeServiceType;

      // Each handled type gets a matching product id and pack id. Types with no case here, such as
      // PatientReferral, DrugToAdminister, Deprescribing or Undefined, leave both ids as they
      // already were on the record, while the defaults above still apply.
      switch (administrativeServiceType)
      {
        case AdministrativeServiceType.PharmacologicalProfileTransmission:
          prescriptionService.Common.ProductUniqueId = ConstantUniqueIds.ProfileTransmissionUniqueId;
          prescriptionService.Common.ProductPackUniqueId = ConstantUniqueIds.ProfileTransmissionPackUniqueId;
          break;
        case AdministrativeServiceType.EmergencyService:
          prescriptionService.Common.ProductUniqueId = ConstantUniqueIds.EmergencyTransportUniqueId;
          prescriptionService.Common.ProductPackUniqueId = ConstantUniqueIds.EmergencyTransportPackUniqueId;
          break;
        case AdministrativeServiceType.PackagingFee:
          prescriptionService.Common.ProductUniqueId = ConstantUniqueIds.PackagingFeeUniqueId;
          prescriptionService.Common.ProductPackUniqueId = ConstantUniqueIds.PackagingFeePackUniqueId;
          break;
        case AdministrativeServiceType.DrugTeaching:
          prescriptionService.Common.ProductUniqueId = ConstantUniqueIds.DrugTeachingUniqueId;
          prescriptionService.Common.ProductPackUniqueId = ConstantUniqueIds.DrugTeachingPackUniqueId;
          break;
        case AdministrativeServiceType.PatientSupportProgram:
          prescriptionService.Common.ProductUniqueId = ConstantUniqueIds.PatientSupportProgramUniqueId;
          prescriptionService.Common.ProductPackUniqueId = ConstantUniqueIds.PatientSupportProgramPackUniqueId;
          break;
        case AdministrativeServiceType.PalliativeCareClientSupport:
          prescriptionService.Common.ProductUniqueId = ConstantUniqueIds.PalliativeCareClientSupportUniqueId;
          prescriptionService.Common.ProductPackUniqueId = ConstantUniqueIds.PalliativeCareClientSupportPackUniqueId;
          break;
        case AdministrativeServiceType.ClientSupportAfterHospitalization:
          prescriptionService.Common.ProductUniqueId = ConstantUniqueIds.ClientSupportAfterHospitalizationUniqueId;
          prescriptionService.Common.ProductPackUniqueId = ConstantUniqueIds.ClientSupportAfterHospitalizationPackUniqueId;
          break;
        case AdministrativeServiceType.PharmaceuticalAssessmentOTC:
          prescriptionService.Common.ProductUniqueId = ConstantUniqueIds.PharmaceuticalAssessmentOTCUniqueId;
          prescriptionService.Common.ProductPackUniqueId = ConstantUniqueIds.PharmaceuticalAssessmentOTCPackUniqueId;
          break;
        case AdministrativeServiceType.EmergencyDrugAdministration:
          prescriptionService.Common.ProductUniqueId = ConstantUniqueIds.EmergencyDrugAdministrationUniqueId;
          prescriptionService.Common.ProductPackUniqueId = ConstantUniqueIds.EmergencyDrugAdministrationPackUniqueId;
          break;
        case AdministrativeServiceType.OnCallService:
          prescriptionService.Common.ProductUniqueId = ConstantUniqueIds.OnCallServiceUniqueId;
          prescriptionService.Common.ProductPackUniqueId = ConstantUniqueIds.OnCallServicePackUniqueId;
          break;
        case AdministrativeServiceType.ClinicalServiceClaimOnly:
          prescriptionService.Common.ProductUniqueId = ConstantUniqueIds.ClinicalServiceClaimOnlyUniqueId;
          prescriptionService.Common.ProductPackUniqueId = ConstantUniqueIds.ClinicalServiceClaimOnlyPackUniqueId;
          break;
        case AdministrativeServiceType.WaiverFeeForLateRegistration:
          prescriptionService.Common.ProductUniqueId = ConstantUniqueIds.WaiverFeeForLateRegistrationUniqueId;
          prescriptionService.Common.ProductPackUniqueId = ConstantUniqueIds.WaiverFeeForLateRegistrationPackUniqueId;
          break;
      }
    }

    /// <summary>
    /// Compares the pack id by value against known constants, one check after another, and the
    /// first match decides the type. Example: the pack id that SetDefaultData writes for
    /// OnCallService yields OnCallService again.
    /// </summary>
    public static AdministrativeServiceType GetAdministrativeServiceType(Guid productPackUniqueId)
    {
      if (productPackUniqueId == ConstantUniqueIds.ProfileTransmissionPackUniqueId)
        return AdministrativeServiceType.PharmacologicalProfileTransmission;

      if (productPackUniqueId == ConstantUniqueIds.PackagingFeePackUniqueId)
        return AdministrativeServiceType.PackagingFee;

      if (productPackUniqueId == ConstantUniqueIds.EmergencyTransportPackUniqueId)
        return AdministrativeServiceType.EmergencyService;

      if (productPackUniqueId == ConstantUniqueIds.DrugTeachingPackUniqueId)
        return AdministrativeServiceType.DrugTeaching;

      if (productPackUniqueId == ConstantUniqueIds.PalliativeCareClientSupportPackUniqueId)
        return AdministrativeServiceType.PalliativeCareClientSupport;

      if (productPackUniqueId == ConstantUniqueIds.ClientSupportAfterHospitalizationPackUniqueId)
        return AdministrativeServiceType.ClientSupportAfterHospitalization;

      if (productPackUniqueId == ConstantUniqueIds.PharmaceuticalAssessmentOTCPackUniqueId)
        return AdministrativeServiceType.PharmaceuticalAssessmentOTC;

      // From here on, several pack ids collapse into one type, so the type alone no longer tells
      // which pack was used. SetDefaultData has no case for PatientReferral, so it never writes
      // these ids.
      if (productPackUniqueId == ConstantUniqueIds.AbortivePillTrainingPackUniqueId ||
          productPackUniqueId == ConstantUniqueIds.NaloxoneTrainingPackUniqueId)
        return AdministrativeServiceType.PatientReferral;

      // All listed vaccine administration packs map to DrugToAdminister, a type SetDefaultData has
      // no case for.
      if (productPackUniqueId == ConstantUniqueIds.VaccineAdministrationAgrifluPackUniqueId ||
          productPackUniqueId == ConstantUniqueIds.VaccineAdministrationFluzoneMultiDosePackUniqueId ||
          productPackUniqueId == ConstantUniqueIds.VaccineAdministrationFluviralPackUniqueId ||
          productPackUniqueId == ConstantUniqueIds.VaccineAdministrationFlumistPackUniqueId ||
          productPackUniqueId == ConstantUniqueIds.VaccineAdministrationFlulaveltetraPackUniqueId ||
          productPackUniqueId == ConstantUniqueIds.VaccineAdministrationInfluvacPackUniqueId ||
          productPackUniqueId == ConstantUniqueIds.VaccineAdministrationFluadPackUniqueId ||
          productPackUniqueId == ConstantUniqueIds.VaccineAdministrationFluzoneSingleDosePackUniqueId ||
          productPackUniqueId == ConstantUniqueIds.VaccineAdministrationCovid19PackUniqueId)
        return AdministrativeServiceType.DrugToAdminister;

      // Initial and follow-up deprescribing packs share one type, which also has no case in
      // SetDefaultData.
      if (productPackUniqueId == ConstantUniqueIds.InitialDeprescribingPackUniqueId ||
          productPackUniqueId == ConstantUniqueIds.FollowUpDeprescribingPackUniqueId)
        return AdministrativeServiceType.Deprescribing;

      if (productPackUniqueId == ConstantUniqueIds.EmergencyDrugAdministrationPackUniqueId)
        return AdministrativeServiceType.EmergencyDrugAdministration;

      if (productPackUniqueId == ConstantUniqueIds.OnCallServicePackUniqueId)
        return AdministrativeServiceType.OnCallService;

      if (productPackUniqueId == ConstantUniqueIds.ClinicalServiceClaimOnlyPackUniqueId)
        return AdministrativeServiceType.ClinicalServiceClaimOnly;

      if (productPackUniqueId == ConstantUniqueIds.WaiverFeeForLateRegistrationPackUniqueId)
        return AdministrativeServiceType.WaiverFeeForLateRegistration;

      if (productPackUniqueId == ConstantUniqueIds.PatientSupportProgramPackUniqueId)
        return AdministrativeServiceType.PatientSupportProgram;

      // An unknown id is not an error: it yields Undefined instead of throwing.
      return AdministrativeServiceType.Undefined;
    }
  }
}
