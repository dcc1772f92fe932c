/*
 * Declares the reads behind a patient's clinical information: creatinine clearance formulas, list
 * items for severities, certainties, reaction codes and update reasons, personal relationships,
 * ingredients, allergen types and professional types.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using System;

namespace Pharmacy.Presentation.Controller
{
    public interface IPatientClinicalInformationController
    {
        void ReadFormulaList(bool onlyCalculationFomula, Action<CreatinineClearanceFormulaDataContract[]> callback);
        void InitializeCreatinineClearanceFormula();
        /// <summary>
        /// Each of these list reads both returns an array and takes a callback typed with the same
        /// array, so callers must be ready for the result to arrive either way.
        /// </summary>
        ListItemDataContract[] ReadAllSeverities(Action<ListItemDataContract[]> severitiesAvailableCallback);
        ListItemDataContract[] ReadAllCertainties(Action<ListItemDataContract[]> certaintiesAvailableCallback);
        ListItemDataContract[] ReadAllReactionCodes(Action<ListItemDataContract[]> reactionCodesAvailableCallback);
        PersonalRelationshipDataContract[] ReadAllPersonalRelationships(Action<PersonalRelationshipDataContract[]> personalRelationshipsAvailableCallback);
        ListItemDataContract[] ReadAllUpdateReasons(Action<ListItemDataContract[]> updateReasonsAvailableCallback);
        IngredientDataContract ReadIngredient(DataContractBase ingredient);
        AllergenTypeDataContract ReadAllergenTypeForAllergenTypeDetail(Guid allergenTypeDetailUniqueId);
        /// <summary>
        /// Allergen type details are found by a standard AllergyIntoleranceType, and an allergen
        /// type is found by a detail's unique id.
        /// </summary>
        AllergenTypeDetailDataContract ReadAllergenTypeDetailByStandardType(AllergyIntoleranceType allergyIntoleranceType);
        ProfessionalTypeDataContract ReadProfessionalTypeDataContract(StandardProfessionalType standardProfessionalType);
    }
}
