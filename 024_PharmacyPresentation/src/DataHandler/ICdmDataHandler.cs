using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.ExternalSystem;
using System;

namespace Pharmacy.Presentation.DataHandler
{
    /// <summary>
    /// Cdm Data handler interface
    /// </summary>
    public interface ICdmDataHandler
    {
        PersonalRelationshipDataContract ReadPersonalRelationship(DataContractBase personalRelationship);
        /// <summary>
        /// Read all personal relationships.
        /// </summary>
        /// <returns>
        /// An array of PersonalRelationshipDataContract.
        /// </returns>
        PersonalRelationshipDataContract[] ReadAllPersonalRelationship();

        /// <summary>
        /// Read all allergen type.
        /// </summary>
        /// <returns>
        /// An array of AllergenTypeDataContract.
        /// </returns>
        AllergenTypeDataContract[] ReadAllAllergenType();

        /// <summary>
        /// Reads the specific type of professional.
        /// According to .NET difinition.
        /// All licenses with the same type have the same role and permissions.
        /// </summary>
        /// <param name="professionalType">The professional type.</param>
        /// <returns>
        /// A ProfessionalTypeDataContract.
        /// </returns>
        ProfessionalTypeDataContract ReadProfessionalTypeDataContract(Infrastructure.DataContract.Enum.StandardProfessionalType professionalType);

        /// <summary>
        /// Read all professional types.
        /// </summary>
        /// <returns>
        /// An array of ProfessionalTypeDataContract.
        /// </returns>
        ProfessionalTypeDataContract[] ReadAllProfessionalTypes();

        /// <summary>
        /// Read the professional type.
        /// </summary>
        /// <param name="professionalTypeUniqueId">The professional type unique identifier.</param>
        /// <returns>The ProfessionalTypeDataContract.</returns>
        ProfessionalTypeDataContract ReadProfessionalType(Guid professionalTypeUniqueId);

        /// <summary>
        /// Read all establishment types.
        /// </summary>
        /// <returns>An array of EstablishmentTypeDataContract.</returns>
        EstablishmentTypeDataContract[] ReadAllEstablishmentTypes();

        /// <summary>
        /// Read the establishment type by unique id.
        /// </summary>
        /// <param name="establishmentTypeUniqueId">The unique id of the establishment type.</param>
        /// <returns>An EstablishmentTypeDataContract.</returns>
        EstablishmentTypeDataContract ReadEstablishmentType(Guid establishmentTypeUniqueId);

        /// <summary>
        /// Read all chains.
        /// </summary>
        /// <returns>An array of ChainDataContract.</returns>
        ChainDataContract[] ReadAllChains();

        /// <summary>
        /// Read the chain by unique id.
        /// </summary>
        /// <param name="chainUniqueId">The ChainUniqueId.</param>
        /// <returns>A ChainDataContract.</returns>
        ChainDataContract ReadChain(Guid chainUniqueId);

        /// <summary>
        /// Gets the issu data by code.
        /// </summary>
        /// <param name="code">The code.</param>
        /// <returns>
        /// The issue info regarding the specified code if found; otherwise <c>null</c>.
        /// </returns>
        DetectedIssueDataContract ReadDetectedIssusCode(string code);

        /// <summary>
        /// Returns the all detected issus codes.
        /// </summary>
        /// <returns>
        /// A Collection of issue info regarding the specified code if found; otherwise <c>null</c>.
        /// </returns>
        DetectedIssueDataContract[] ReadAllDetectedIssusCode();

        /// <summary>
        /// Returns the all detected issus management  codes.
        /// </summary>
        /// <returns>
        /// A Collection of issue info regarding the specified code if found; otherwise <c>null</c>.
        /// </returns>
        DetectedIssueManagementDataContract[] ReadAllDetectedIssusManagementCode();

        /// <summary>
        /// Returns true if severity is cached.
        /// </summary>
        bool IsSeverityCached { get; }

        /// <summary>
        /// Returns true if Certainty code is cached
        /// </summary>
        bool IsCertaintyCached { get; }

        /// <summary>
        /// Returns true if Reaction code is cahed
        /// </summary>
        bool IsReactionCodeCached { get; }

        /// <summary>
        /// Returns true if Update reason code is cached
        /// </summary>
        bool IsUpdateReasonCached { get; }

        /// <summary>
        /// Returns true if personal relationship is cached
        /// </summary>
        bool IsPersonalRelationshipCached { get; }

        /// <summary>
        /// Read the severity list
        /// </summary>
        /// <returns>
        /// A ListItem collection.
        /// </returns>
        ListItemDataContract[] ReadAllSeverity();

        /// <summary>
        /// Read the certainty list
        /// </summary>
        /// <returns>
        /// A ListItem collection.
        /// </returns>
        ListItemDataContract[] ReadAllCertainty();

        /// <summary>
        /// Read the decline Reason for list
        /// </summary>
        /// <returns>
        /// A ListItem collection.
        /// </returns>
        ListItemDataContract[] ReadAllRefusalReasons();

        /// <summary>
        /// Read the reaction code list
        /// </summary>
        /// <returns>
        /// A ListItem collection.
        /// </returns> 
        ListItemDataContract[] ReadAllReactionCode();

        /// <summary>
        /// Read the route list
        /// </summary>
        /// <returns>
        /// A ListItem collection.
        /// </returns>
        ListItemDataContract[] ReadAllRouteCode();

        /// <summary>
        /// Read an ingredient.
        /// </summary>
        /// <param name="ingredient">Unique id or name or DIN of ingredient</param>
        /// <returns>
        /// An IngredientDataContract.
        /// </returns>
        IngredientDataContract ReadIngredient(DataContractBase ingredient);

        /// <summary>
        /// Read Medical Condition
        /// </summary>
        /// <param name="medicalCondition">Unique id or name or Id of ConditionDataContract</param>
        /// <returns>Medical Condition</returns>
        MedicalConditionDataContract ReadMedicalCondition(DataContractBase medicalCondition);

        /// <summary>
        /// Read AllergenTypeDataContract For AllergenTypeDetail
        /// </summary>
        /// <param name="allergenTypeDetailUniqueId">AllergenTypeDetail unique id</param>
        /// <returns>AllergenTypeDataContract containing the allergenTypeDetail</returns>
        AllergenTypeDataContract ReadAllergenTypeForAllergenTypeDetail(Guid allergenTypeDetailUniqueId);

        /// <summary>
        /// Read AllergenType
        /// </summary>
        AllergenTypeDetailDataContract ReadAllergenTypeDetailByStandardType(Infrastructure.DataContract.Enum.AllergyIntoleranceType allergyIntoleranceType);


        /// <summary>
        /// Read All Patient Professional Services
        /// </summary>
        /// <returns>The patient professional service collection</returns>
        ListItemDataContract[] ReadAllPatientProfessionalServices();
        
        /// <summary>
        /// Read All Creatinine Clearance Formula
        /// </summary>
        CreatinineClearanceFormulaDataContract[] ReadAllCreatinineClearanceFormula();

        /// <summary>
        /// Read All SignOff List Item
        /// </summary>
        SignOffListItemDataContract[] ReadAllSignOffListItem();

        /// <summary>
        /// Reades the discontinuation reason by unique id.
        /// </summary>
        /// <param name="discontinuationReasonUniqueId">The discontinuation reason unique id.</param>
        ListItemDataContract ReadDiscontinuationReason(Guid discontinuationReasonUniqueId);

        /// <summary>
        /// Read discontinuation reason list items
        /// </summary>
        /// <param name="standardList">The standard list.</param>
        ListItemDataContract[] ReadDiscontinuationReasonListItems(Infrastructure.DataContract.Enum.StandardList standardList);
        
        /// <summary>
        /// Read discontinuation reason list items
        /// </summary>
        /// <param name="standardLists">The standard lists.</param>
        ListItemDataContract[] ReadDiscontinuationReasonListItems(Infrastructure.DataContract.Enum.StandardList[] standardLists);

        /// <summary>
        /// Reads all third party items
        /// </summary>
        ThirdPartyDataContract[] ReadAllThirdParties();

        /// <summary>
        /// Reads all dispensing option.
        /// </summary>
        DispensingOptionDataContract[] ReadAllDispensingOptions();

        /// <summary>
        /// Reads dispensing option.
        /// </summary>
        /// <param name="dispensingOption">The dispensing option.</param>
        DispensingOptionDataContract ReadDispensingOption(DataContractBase dispensingOption);

        /// <summary>
        /// Reads the province.
        /// </summary>
        /// <param name="provinceUniqueId">The province unique id.</param>
        ProvinceDataContract ReadProvince(Guid provinceUniqueId);

        /// <summary>
        /// Reads all provinces.
        /// </summary>
        ProvinceDataContract[] ReadAllProvinces();

        /// <summary>
        /// Read all updated reason
        /// </summary>
        ListItemDataContract[] ReadAllUpdateReason();

        /// <summary>
        /// Read DispenseReversalReason
        /// </summary>
        ListItemDataContract ReadDispenseReversalReason(Guid dispenseReversalReasonUniqueId);

        /// <summary>
        /// Read DispenseReversalReason
        /// </summary>
        ListItemDataContract[] ReadAllDispenseReversalReason();
    }
}
