/*
 * Plain property bags with no logic. They carry parameters into controller searches and reads and
 * carry the results back. Several request types include a callback. The matching result type keeps
 * a reference to its request, so a result and the callback that should receive it travel together.
 */
using System;
using System.Collections.Generic;
using Infrastructure.DataContract.CDM;
using MedicalConditionDataContract = Infrastructure.DataContract.CDM.MedicalConditionDataContract;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Search;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.Presentation.Controller.Params
{
    public class SpecialProgramSearchParam
    {
        public Guid ProductUniqueId { get;set; }
        public Guid CurrentInsuranceUniqueId { get; set; }
        /// <summary>
        /// Nullable, so a search can be made with no service date at all.
        /// </summary>
        public DateTime? ServiceDate { get; set; }
    }

    public class DispensingOptionSearchParam
    {
        /// <summary>
        /// A flag kept apart from SearchCriteria; the result type has a matching slot for global
        /// options next to the aggregate search result.
        /// </summary>
        public bool GetGlobalDispensingOption { get; set; }
        public DispensingOptionSearchParametersDataContract SearchCriteria { get;set; }
    }

    public class DispensingOptionSearchResult
    {
        /// <summary>
        /// Filled separately from DispensingOption below, so either may be null depending on what
        /// was asked.
        /// </summary>
        public IEnumerable<DispensingOptionDataContract> GlobalDispensingOption { get; set; }
        public AggregateSearchResultDataContract<DispensingOptionResultDataContract> DispensingOption { get; set; }
    }

    public class MedicalConditionSearchParam
    {
        /// <summary>
        /// Two separate criteria objects, one for each search; the result type has one aggregate
        /// result per criteria.
        /// </summary>
        public MedicalConditionSearchCriteriaDataContract MedicalConditionSearchCriteria { get; set; }
        public ConditionSearchParametersDataContract ConditionSearchCriteria { get; set; }
    }

    public class MedicalConditionSearchResult
    {
        public AggregateSearchResultDataContract<MedicalConditionDataContract> MedicalCondition { get; set; }
        public AggregateSearchResultDataContract<ConditionResultDataContract> Condition { get; set; }
    }

    /// <summary>
    /// Read health professional data.
    /// </summary>
    public class ReadHealthProfessionalParam
    {
        public Guid HealthProfessionalUniqueId { get; set; }
        /// <summary>
        /// Receives the health professional once the read completes, instead of having a return
        /// value.
        /// </summary>
        public Action<HealthProfessionalDataContract> Callback { get;set; }
    }

    public class ReadHealthProfessionalResult
    {
        /// <summary>
        /// Points back to the request, so whoever holds the result can reach the request's Callback
        /// and id.
        /// </summary>
        public ReadHealthProfessionalParam Param { get; set; }
        public HealthProfessionalDataContract HealthProfessional { get; set; }
    }

    /// <summary>
    /// Extract collection of allergens in the given medication.
    /// </summary>
    public class ExtractAllergenCollectionFromMedicationParam
    {
        /// <summary>
        /// The single id this request carries; the result is a collection returned as untyped
        /// objects.
        /// </summary>
        public Guid AllergenUniqueId { get;set; }

        /// <summary>
        /// Typed as IEnumerable of object, so receivers must cast the elements themselves.
        /// </summary>
        public Action<IEnumerable<object>> Callback { get;set; }
    }

    public class ExtractAllergenCollectionFromMedicationResult
    {
        public ExtractAllergenCollectionFromMedicationParam Param { get; set; }
        public IEnumerable<object> Result { get; set; }
    }

    public class GenericEquivalentProductSearchParam
    {
        public string GenericCode { get; set; }
        public DateTime Date { get; set; }
        /// <summary>
        /// A list of ids passed with the generic code and date; null and empty are not told apart
        /// here.
        /// </summary>
        public List<Guid> PrescriptionThirdParties { get; set; }
    }

    /// <summary>
    /// Search all dispensing options.
    /// </summary>
    public class ReadAllDispensingOptionParam
    {
        public string Filter { get; set; }
        public Action<IEnumerable<object>> Callback { get;set; }
        /// <summary>
        /// A standard dispensing option carried alongside the free-text Filter.
        /// </summary>
        public StandardDispensingOption DispensingOption { get; set; }
    }

    public class ReadAllDispensingOptionResult
    {
        public ReadAllDispensingOptionParam Param { get; set; }
        public List<DispensingOptionDataContract> AllDispensingOption { get; set; }
        /// <summary>
        /// Kept in a separate list from the CDM options above, so the two kinds are returned side
        /// by side, not merged.
        /// </summary>
        public List<PharmacyDispensingOptionDataContract> AllNoneCdmDispensingOption { get; set; }
    }
}
