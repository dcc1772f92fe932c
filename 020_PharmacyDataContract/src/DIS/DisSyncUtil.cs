/*
 * Copies field values from DIS-side patient records onto local clinical problem, medical condition
 * and vaccination contracts. Nested contracts are cloned so that the target does not share them
 * with the source. The clinical problem and medical condition copies finish by calling
 * SyncClinicalInformation for the shared identity and descriptive fields, while the vaccination
 * copy sets those fields itself. None of the methods checks its arguments for null.
 */
using System;
using System.Linq;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.DIS;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using MedicalConditionDataContract = Pharmacy.DataContract.Patient.MedicalConditionDataContract;

namespace Pharmacy.DataContract.DIS
{
    public static class DisSyncUtil
    {
        /// <summary>
        /// Overwrites the target's fields with the source's. AdverseReaction is cloned, so later
        /// edits to either side's reaction do not carry across, and a null source reaction clears
        /// the target's.
        /// </summary>
        public static void SyncClinicalProblems(ClinicalProblemsDataContract target, ClinicalProblemsDataContract source)
        {
            target.AllergenTypeDetailUniqueId = source.AllergenTypeDetailUniqueId;
            target.Severity = source.Severity;
            target.Type = source.Type;
            target.Certainty = source.Certainty;
            target.ActiveDate = source.ActiveDate;
            target.Refute = source.Refute;
            target.IsFromCdm = source.IsFromCdm;
            target.AdverseReaction = source.AdverseReaction?.Clone() as AdverseReactionDataContract;

            //Copy reported reaction from the RxDIS
            target.ReportedReaction = source.ReportedReaction;

            SyncClinicalInformation(target, source);
        }

        /// <summary>
        /// The source is a DIS medical condition, yet it is passed to SyncClinicalInformation, so
        /// the same shared fields are copied as for clinical problems.
        /// </summary>
        public static void SyncMedicalCondition(MedicalConditionDataContract target, DisMedicalConditionDataContract source)
        {
            target.Type = source.Type;
            target.ActiveDate = source.ActiveDate;
            target.EndDate = source.EndDate;
            target.IsFromCdm = source.IsFromCdm;
            SyncClinicalInformation(target, source);
        }

        /// <summary>
        /// Copies Id and UniqueId as well, so afterwards the target takes on the source's identity
        /// and UniqueId lookups find it as they would the source. Informant is cloned, and a null
        /// Informant stays null.
        /// </summary>
        public static void SyncClinicalInformation(ClinicalInformationItemDataContract target, ClinicalInformationItemDataContract source)
        {
            target.Id = source.Id;
            target.UniqueId = source.UniqueId;
            target.IsSetAsOfflineMode = source.IsSetAsOfflineMode;
            target.Name = source.Name;
            target.ItemCode = source.ItemCode;
            target.Status = source.Status;
            target.Informant = source.Informant?.Clone() as InformantDataContract;
            target.DisNumber = source.DisNumber;
            target.IsFromCdm = source.IsFromCdm;
        }

        /// <summary>
        /// Does not go through SyncClinicalInformation, so Name, ItemCode and Informant are left as
        /// they were. The three list items are cloned (a null one leaves the target null), and
        /// their UniqueId fields are copied alongside them.
        /// </summary>
        public static void SyncVaccination(VaccinationDataContract target, DisVaccinationDataContract source)
        {
            target.Id = source.Id;
            target.UniqueId = source.UniqueId;
            target.IsSetAsOfflineMode = source.IsSetAsOfflineMode;
            target.Status = source.Status;
            target.DisNumber = source.DisNumber;
            target.ProductDescription = source.ProductDescription;
            target.AdministrationDate = source.AdministrationDate;
            target.AdministeredQty = source.AdministeredQty;
            target.AdministrationRouteUniqueId = source.AdministrationRouteUniqueId;
            target.AdministrationRoute = source.AdministrationRoute?.Clone() as ListItemDataContract;
            target.AdministrationSiteUniqueId = source.AdministrationSiteUniqueId;
            target.AdministrationSite = source.AdministrationSite?.Clone() as ListItemDataContract;
            target.AdministrationSiteOldData = source.AdministrationSiteOldData;
            target.LotNumber = source.LotNumber;
            target.ProductExpirationDate = source.ProductExpirationDate;
            target.VaccinationRefusalReasonUniqueId = source.VaccinationRefusalReasonUniqueId;
            target.VaccinationRefusalReason = source.VaccinationRefusalReason?.Clone() as ListItemDataContract;
            target.DoseNumber = source.DoseNumber;
        }
    }
}
