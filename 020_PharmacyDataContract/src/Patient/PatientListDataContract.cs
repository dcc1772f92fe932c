/*
 * Declares serializable data contracts for the patient area: billing details, adverse reactions,
 * allergen search criteria and results, filters for dispense-based patient lists, profile-loading
 * requests, conversion input, an EMR response and family coverage. Most are plain property
 * holders. AdverseReactionDataContract adds validation and Uss naming attributes and a Clone
 * method. PatientCardDataContractExtensions.ConvertToFamilyCoverage fills
 * FamilyCoverageDataContract.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using System.ComponentModel.DataAnnotations;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Validator;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Pharmacy.DataContract.Patient.Enum;

namespace Pharmacy.DataContract.Patient
{
    /// <summary>
    /// Groups billing contact data: phone, address, province, country and the AccountDataContract
    /// used for billing. Nothing in this type links these values or checks them against each other.
    /// </summary>
    [DataContract]
    public class AccountReceivableInformationDataContract
    {
        [DataMember]
        public string BillingPhoneNumber { get; set; }
        [DataMember]
        public Infrastructure.DataContract.Address.AddressDataContract BillingAddress { get; set; }
        [DataMember]
        public Infrastructure.DataContract.CDM.ProvinceDataContract BillingProvince { get; set; }
        [DataMember]
        public Infrastructure.DataContract.CDM.CountryDataContract BillingCountry { get; set; }
        [DataMember]
        public AccountDataContract BillingAccount { get; set; }
    }
    
    [DataContract]
    [UssIncluded(Name = "AdverseReaction")]
    public class AdverseReactionDataContract :
        DataContractBase,
        ICloneable
    {
        /// <summary>
        /// ObjectValidator runs the nested object's own validation rules when this contract is
        /// validated.
        /// </summary>
        [DataMember]
        [ObjectValidator]
        [UssIncluded(Name = "Condition")]
        public Infrastructure.DataContract.CDM.MedicalConditionDataContract Condition
        {
            get;
            set;
        }

        /// <summary>
        /// Description has a length validator bounded at 250. The two flags are that validator's
        /// own options.
        /// </summary>
        [DataMember]
        [NullStringLengthValidator(250, true, true)]
        [UssIncluded(Name = "Description")]
        public string Description
        {
            get;
            set;
        }

        [DataMember]
        [ObjectValidator]
        [UssIncluded(Name = "AdministrationRoute")]
        public ListItemDataContract AdministrationRoute
        {
            get;
            set;
        }

        #region ICloneable Members
        /// <summary>
        /// Copies only Condition, AdministrationRoute and Description. Id and UniqueId are not
        /// assigned, so the copy keeps whatever a new instance holds. Condition and
        /// AdministrationRoute are shared with the original instead of being cloned.
        /// </summary>
        new public object Clone()
        {
            return new AdverseReactionDataContract
            {
                Condition = Condition,
                AdministrationRoute = AdministrationRoute,
                Description = Description
            };
        }
        #endregion
    }

    [DataContract]
    public class AllAllergenSearchCriteriaDataContract
    {
        [DataMember]
        public AllergenSearchCriteriaDataContract AllergenSearchCriteria
        {
            get;
            set;
        }

        [DataMember]
        public PersonalAllergenSearchCriteriaDataContract PersonalAllergenSearchCriteria
        {
            get;
            set;
        }
    }

    /// <summary>
    /// This type has no [DataContract] attribute, so DataContractSerializer treats it as a plain
    /// type and serializes its public read-write properties. Allergens holds AllergenDataContract
    /// items and PersonalAllergens holds AllergenResultDataContract items.
    /// </summary>
    public class AllAllergenSearchResultDataContract
    {
        public Infrastructure.DataContract.Search.AggregateSearchResultDataContract<AllergenDataContract> Allergens
        {
            get;
            set;
        }

        public Infrastructure.DataContract.Search.AggregateSearchResultDataContract<AllergenResultDataContract> PersonalAllergens
        {
            get;
            set;
        }
    }

    [DataContract]
    public class AllergenResultDataContract
        : DataContractBase
    {
        /// <summary>
        /// Allergens is a single string, not a collection.
        /// </summary>
        [DataMember]
        public string Allergens
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Filter and sort input for patient lists built from dispenses. Both dates are nullable, so
    /// either bound can be left unset.
    /// </summary>
    [DataContract]
    public class BaseReadPatientListBaseOnDispenseDataContract
    {
        [DataMember]
        public DateTime? StartServiceDate { get; set; }
        [DataMember]
        public DateTime? EndServiceDate { get; set; }
        [DataMember]
        public PrescriptionType[] PrescriptionTypes { get; set; }
        [DataMember]
        public PatientListBasedOnDispenseOrderBy OrderBy { get; set; }
    }

    /// <summary>
    /// A single SectionToLoad value is sent with the whole array of ids.
    /// </summary>
    [DataContract]
    public class GetPatientProfilesDataContract
    {
        [DataMember]
        public Guid[] PatientUniqueIds { get; set; }
        [DataMember]
        public LoadProfileSection SectionToLoad { get; set; }
    }

    [DataContract]
    public class PatientForConversionDataContract
    {
        [DataMember]
        public List<ExternalUndoEventDataContract> ExternalUndoEvents { get; set; }
        [DataMember]
        public PatientDataContract Patient { get; set; }
    }

    [DataContract]
    public class EmrResponseDataContract : DataContractBase
    {
        /// <summary>
        /// Exception has no [DataMember], so inside this [DataContract] type it is not serialized
        /// and exists only on the side that set it.
        /// </summary>
        public Exception Exception
        {
            get;
            set;
        }
    }
    /// <summary>
    /// ConvertToFamilyCoverage fills this type. GetPatientCardByFieldValues compares cards on the
    /// same three string fields.
    /// </summary>
    [DataContract]
    public class FamilyCoverageDataContract
    {
        [DataMember]
        public Guid CardUniqueId { get; set; }
        [DataMember]
        public Guid PatientCardUniqueId { get; set; }
        [DataMember]
        public string ClientId { get; set; }
        [DataMember]
        public string GroupNumber { get; set; }
        [DataMember]
        public string CarrierId { get; set; }
    }

}
