using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.Common.Compare.Interface;
using Infrastructure.DataContract;
using Infrastructure.DataContract.DIS;
using Infrastructure.DataContract.Interface;
using Infrastructure.DataContract.Message;
using Pharmacy.DataContract.DIS.Compare;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.DataContract.DIS
{
    /// <summary>
    /// Dispensary Response Datacontract
    /// </summary>
    [DataContract]
    public class DisResponseDataContract : DisResponse
    {
        #region Properties

        /// <summary>
        /// Error Code
        /// </summary>
        [DataMember]
        public String ErrorCode { get; set; }

        /// <summary>
        /// Error Message
        /// </summary>
        [DataMember]
        public String ErrorMessage { get; set; }

        #endregion Properties
    }




    /// <summary>
    /// Organizational request data definition to support Distribution And Delivery Endpoints (DIS)
    /// </summary>
    [DataContract]
    public class DisClinicalProblemHistoryDataContract : BaseDisRequest
    {
        #region Properties


        /// <summary>
        /// Clinical Problem
        /// </summary>
        [DataMember]
        public ClinicalProblemsDataContract ClinicalProblem { get; set; }

        /// <summary>
        /// Clinical Problem List
        /// </summary>
        [DataMember]
        public List<DisClinicalProblemsDataContract> ClinicalProblemListResponse { get; set; }

        #endregion
    }




    /// <summary>
    /// Organizational request data definition to support Distribution And Delivery Endpoints (DIS)
    /// </summary>
    [DataContract]
    public class DisMedicalConditionHistoryDataContract : BaseDisRequest
    {
        #region Properties


        /// <summary>
        /// Medical Condition
        /// </summary>
        [DataMember]
        public MedicalConditionDataContract MedicalCondition { get; set; }

        /// <summary>
        /// Medical Condition List Response
        /// </summary>
        [DataMember]
        public List<DisMedicalConditionDataContract> MedicalConditionListResponse { get; set; }

        #endregion
    }
}

namespace Pharmacy.DataContract.DIS.Compare
{
    /// <summary>
    /// Medical Condition Comparer
    /// </summary>
    public class DisMedicalConditionComparer : DisClinicalInformationComparer<MedicalConditionDataContract>
    {
        /// <summary>
        /// Compares the two specified.
        /// </summary>
        /// <param name="before">The before.</param>
        /// <param name="after">The after.</param>
        /// <returns>True if there is no difference, otherwise false</returns>
        public override Boolean Compare(MedicalConditionDataContract before, MedicalConditionDataContract after)
        {
            // The base check covers null, identity, status, DIS number, informant, name and item
            // code, so only the condition-specific fields are compared here.
            if (!base.Compare(before, after))
                return false;
            if (before == null && after == null)
                return true;

            // Only Chronic is kept as a distinct type; every other type collapses to Undefined, so
            // switching between two non-chronic types is not reported as a change.
            if (GetMedicalConditionCompareType(before.Type) != GetMedicalConditionCompareType(after.Type)
                || DisCompareUtil.Diff(before.ActiveDate, after.ActiveDate)
                || DisCompareUtil.Diff(before.EndDate, after.EndDate))
            {
                return false;  
            }
            return true;
        }

        /// <summary>
        /// Gets the type of the medical condition compare.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns></returns>
        private static MedicalConditionType GetMedicalConditionCompareType(MedicalConditionType type)
        {
            // Maps a condition type to the coarse category used for comparison: Chronic stays
            // Chronic, anything else becomes Undefined.
            switch (type)
            {
                case MedicalConditionType.Chronic:
                    return MedicalConditionType.Chronic;
            }

            return MedicalConditionType.Undefined;
        }
    }

    /// <summary>
    /// Clinical Problems Comparer
    /// </summary>
    public class DisClinicalProblemsComparer : DisClinicalInformationComparer<ClinicalProblemsDataContract>
    {
        /// <summary>
        /// Compares the two specified.
        /// </summary>
        /// <param name="before">The before.</param>
        /// <param name="after">The after.</param>
        /// <returns>True if there is no difference, otherwise false</returns>
        public override Boolean Compare(ClinicalProblemsDataContract before, ClinicalProblemsDataContract after)
        {
            // Two missing items are equal; this must run before any member of either side is read.
            if (before == null && after == null)
                return true;
            // A before item that has a value but only default content (no DIS number, no index
            // system, inactive, not refuted) is treated as equal to a missing or empty after item.
            if (before != null && before.HasValue)
            {
                if (after == null || !after.HasValue)
                {
                    if (string.IsNullOrEmpty(before.DisNumber) && before.System == Pharmacy.DataContract.Patient.Enum.InformationSystem.Local &&
                        before.Status == ClinicalInformationItemStatus.Inactive && before.Refute == false)
                    {
                        return true;
                    }
                }
            }
            // Past this point both items are non-null, since the base comparison returns false
            // when only one side is null.
            if (!base.Compare(before, after))
                return false;

            // Allergen detail is compared for every type except Reaction, and a differing active
            // date counts only when the after date is set beyond DateTime.MinValue.
            if (GetClinicalProblemsCompareType(before.Type) != GetClinicalProblemsCompareType(after.Type) ||
                before.Severity != after.Severity || before.Certainty != after.Certainty || before.Refute != after.Refute
                || (before.Type != Infrastructure.DataContract.CDM.Enum.ClinicalProblemsType.Reaction 
                    && before.AllergenTypeDetailUniqueId != after.AllergenTypeDetailUniqueId)
                || (DisCompareUtil.Diff(before.ReportedReaction, after.ReportedReaction)) || 
                (DisCompareUtil.Diff(before.ActiveDate, after.ActiveDate) && after.ActiveDate > DateTime.MinValue) )
                return false;

            // Reaction details are compared only for reactions; the reaction object must then be
            // present on both sides.
            if (before.Type == Infrastructure.DataContract.CDM.Enum.ClinicalProblemsType.Reaction)
            {
                if (DisCompareUtil.Diff(before.AdverseReaction.Description, after.AdverseReaction.Description) ||
                    DisCompareUtil.Diff(before.AdverseReaction.Condition, after.AdverseReaction.Condition) ||
                    DisCompareUtil.Diff(before.AdverseReaction.AdministrationRoute, after.AdverseReaction.AdministrationRoute))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Gets the type of the clinical problems compare.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>Clinical Problems Type</returns>
        private static Infrastructure.DataContract.CDM.Enum.ClinicalProblemsType GetClinicalProblemsCompareType(Infrastructure.DataContract.CDM.Enum.ClinicalProblemsType type)
        {
            // Undefined, Allergy and LabTest fold into Allergy, so moving between them is not a
            // change; any type not listed maps to NoKnownProblems.
            switch (type)
            {
                case Infrastructure.DataContract.CDM.Enum.ClinicalProblemsType.Diagnosis:
                    return Infrastructure.DataContract.CDM.Enum.ClinicalProblemsType.Diagnosis;

                case Infrastructure.DataContract.CDM.Enum.ClinicalProblemsType.Habit:
                    return Infrastructure.DataContract.CDM.Enum.ClinicalProblemsType.Habit;

                case Infrastructure.DataContract.CDM.Enum.ClinicalProblemsType.Undefined:
                case Infrastructure.DataContract.CDM.Enum.ClinicalProblemsType.Allergy:
                case Infrastructure.DataContract.CDM.Enum.ClinicalProblemsType.LabTest:
                    return Infrastructure.DataContract.CDM.Enum.ClinicalProblemsType.Allergy;

                case Infrastructure.DataContract.CDM.Enum.ClinicalProblemsType.Reaction:
                    return Infrastructure.DataContract.CDM.Enum.ClinicalProblemsType.Reaction;

                case Infrastructure.DataContract.CDM.Enum.ClinicalProblemsType.Pregnancy:
                    return Infrastructure.DataContract.CDM.Enum.ClinicalProblemsType.Pregnancy;
            }
            
            return Infrastructure.DataContract.CDM.Enum.ClinicalProblemsType.NoKnownProblems;
        }
    }

    /// <summary>
    /// Observation Comparer
    /// </summary>
    public class DisObservationComparer : DisComparerBase<ObservationDataContract>
    {
        /// <summary>
        /// Compares the two specified.
        /// </summary>
        /// <param name="before">The before.</param>
        /// <param name="after">The after.</param>
        /// <returns>True if there is no difference, otherwise false</returns>
        public override Boolean Compare(ObservationDataContract before, ObservationDataContract after)
        {
            // Null on both sides or the same instance gives true, null on one side gives false;
            // null means both exist and fields must be compared.
            Boolean? result = BaseCompare(before, after);

            if (result != null)
                return result.Value;

            if (DisCompareUtil.Diff(before.DisNumber, after.DisNumber) || 
                DisCompareUtil.Diff(before.Type, after.Type) || 
                DisCompareUtil.Diff(before.ActiveDate, after.ActiveDate) ||
                DisCompareUtil.Diff(before.Unit, after.Unit) ||
                DisCompareUtil.Diff(before.Systolic, after.Systolic) ||
                DisCompareUtil.Diff(before.Diastolic, after.Diastolic))
            {
                return false;
            }

            // Values that both parse as decimals are compared numerically, so "5.0" equals "5";
            // otherwise they are compared as text.
            if (Decimal.TryParse(before.Value, out decimal beforeValue) && Decimal.TryParse(after.Value, out decimal afterValue))
                return beforeValue == afterValue;
            else
                return !DisCompareUtil.Diff(before.Value, after.Value); 
        }
    }

    /// <summary>
    /// Vaccination Comparer
    /// </summary>
    public class DisVaccinationComparer : DisComparerBase<VaccinationDataContract>
    {
        /// <summary>
        /// Compares the two specified. An undefined status is treated as unknown.
        /// </summary>
        /// <param name="before">The before.</param>
        /// <param name="after">The after.</param>
        /// <returns>True if there is no difference, otherwise false</returns>
        public override Boolean Compare(VaccinationDataContract before, VaccinationDataContract after)
        {
            // Null on both sides or the same instance gives true, null on one side gives false;
            // null means both exist and fields must be compared.
            Boolean? result = BaseCompare(before, after);

            if (result != null)
                return result.Value;

            // Undefined and Unknown statuses are normalised to Unknown so a switch between them is
            // not a difference.
            var beforeStatus = before.Status != Infrastructure.DataContract.Enum.VaccineStatus.Undefined? before.Status : Infrastructure.DataContract.Enum.VaccineStatus.Unknown;
            var afterStatus = after.Status != Infrastructure.DataContract.Enum.VaccineStatus.Undefined? after.Status : Infrastructure.DataContract.Enum.VaccineStatus.Unknown;

            // Administration date is compared by day only, so a time-of-day change alone is not a
            // difference.
            if (DisCompareUtil.Diff(before.DisNumber, after.DisNumber) ||
                DisCompareUtil.Diff(before.ProductDescription, after.ProductDescription) ||
                DisCompareUtil.Diff(before.AdministrationDate.Date, after.AdministrationDate.Date) ||
                DisCompareUtil.Diff(before.AdministeredQty, after.AdministeredQty) ||
                DisCompareUtil.Diff(before.AdministrationRouteUniqueId, after.AdministrationRouteUniqueId) ||
                DisCompareUtil.Diff(before.AdministrationSiteUniqueId, after.AdministrationSiteUniqueId) ||
                DisCompareUtil.Diff(before.LotNumber, after.LotNumber) ||
                DisCompareUtil.Diff(before.ProductExpirationDate, after.ProductExpirationDate) ||
                DisCompareUtil.Diff(beforeStatus, afterStatus) ||
                DisCompareUtil.Diff(before.VaccinationRefusalReasonUniqueId, after.VaccinationRefusalReasonUniqueId) ||
                DisCompareUtil.Diff(before.DoseNumber, after.DoseNumber))
            {
                return false;
            }

            return true;
        }
    }

    /// <summary>
    /// professional Service Comparer
    /// </summary>
    public class DisProfessionalServicesComparer : DisComparerBase<PatientProfessionalServiceDataContract>
    {
        /// <summary>
        /// Compares the two specified.
        /// </summary>
        /// <param name="before">The before.</param>
        /// <param name="after">The after.</param>
        /// <returns>True if there is no difference, otherwise false</returns>
        public override Boolean Compare(PatientProfessionalServiceDataContract before, PatientProfessionalServiceDataContract after)
        {
            // Null on both sides or the same instance gives true, null on one side gives false;
            // null means both exist and fields must be compared.
            Boolean? result = BaseCompare(before, after);

            if (result != null)
                return result.Value;

            // Consultation start and end are compared by day only; an end set on one side and
            // missing on the other is a difference.
            if (DisCompareUtil.Diff(before.DisNumber, after.DisNumber) ||
                before.TypeUniqueId != after.TypeUniqueId
                || before.ConsultationTime.Date != after.ConsultationTime.Date
                || ((before.ConsultationTimeEnd.HasValue && !after.ConsultationTimeEnd.HasValue)
                    || (!before.ConsultationTimeEnd.HasValue && after.ConsultationTimeEnd.HasValue)
                    || (before.ConsultationTimeEnd.HasValue && after.ConsultationTimeEnd.HasValue
                        && before.ConsultationTimeEnd.Value.Date != after.ConsultationTimeEnd.Value.Date))
                || before.MaskedCode != after.MaskedCode)
            {
                return false;
            }

            return true;
        }
    }

    /// <summary>
    /// Comparer for information that are not specific to a source (CDA, PAS, HIA...).
    /// </summary>
    /// <typeparam name="TData">Type used within CI.</typeparam>
    public abstract class DisClinicalInformationComparer<TData> : DisComparerBase<TData>
        where TData : ClinicalInformationItemDataContract
    {
        /// <summary>
        /// Compares the two specified.
        /// </summary>
        /// <param name="before">The before.</param>
        /// <param name="after">The after.</param>
        /// <returns>True if there is no difference, otherwise false</returns>
        public override Boolean Compare(TData before, TData after)
        {
            // Null on both sides or the same instance gives true, null on one side gives false;
            // null means both exist and fields must be compared.
            Boolean? result = BaseCompare(before, after);

            if (result != null)
                return result.Value;

            // The item code is compared only when before has none or after has one, so an after
            // item without a code never differs from a before item that has one.
            if (before.Status != after.Status 
                || DisCompareUtil.Diff(before.DisNumber, after.DisNumber) 
                || DisCompareUtil.DiffInformant(before.Informant, after.Informant) 
                || DisCompareUtil.Diff(before.Name, after.Name) 
                || ((before.ItemCode == null || after.ItemCode != null)
                && DisCompareUtil.Diff(before.ItemCode, after.ItemCode)))
            {
                return false;
            }
            return true;
        }
    }

    /// <summary>
    /// This class provides a way to compare two DIS object for identical contents.
    /// </summary>
    /// <typeparam name="TData">The type of the object to compare.</typeparam>
    public abstract class DisComparerBase<TData> : IDataContractComparer<TData>
        where TData : DataContractBase, IDisDataContract
    {
        /// <summary>
        /// Compares the two specified.
        /// </summary>
        /// <param name="before">The before.</param>
        /// <param name="after">The after.</param>
        /// <returns></returns>
        public abstract Boolean Compare(TData before, TData after);

        /// <summary>
        /// Gets the key.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <returns></returns>
        public Object GetKey(TData data)
        {
            // A null item has a null key.
            if (data == null)
                return null;

            return data.UniqueId;
        }

        /// <summary>
        /// Compares the key.
        /// </summary>
        /// <param name="beforeKey">The before key.</param>
        /// <param name="afterKey">The after key.</param>
        /// <returns></returns>
        public bool CompareKey(object beforeKey, object afterKey)
        {
            // Keys are matched by their string form; both keys must be non-null or this throws.
            return beforeKey.ToString() == afterKey.ToString();
        }

        /// <summary>
        /// Compares the specified.
        /// </summary>
        /// <param name="before">The before.</param>
        /// <param name="after">The after.</param>
        /// <returns>True if there is no difference, otherwise false</returns>
        protected Boolean? BaseCompare(TData before, TData after)
        {
            // The same instance, or null on both sides, is equal.
            if (ReferenceEquals(before, after))
                return true;

            if (before == null || after == null)
                return false;

            // Null tells the caller that both items exist and their fields still need comparing.
            return null;
        }
    }
}
