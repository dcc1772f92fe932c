/*
 * Numbers allergy and intolerance kinds 0–7 as pairs, allergy then intolerance, for general, drug,
 * environmental and food. An even value is an allergy and an odd value is an intolerance.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Types d'allergie/Intolérance (Snomed).
    /// </summary>
    public enum AllergyIntoleranceType
    {
        Allergy = 0, //419145001
        Intolerance = 1, //472719008
        DrugAllergy = 2, //416098002
        DrugIntolerance = 3, //59037007
        EnvironmentalAllergy = 4, //232347008
        EnvironmentalIntolerance = 5, //426232007
        FoodAllergy = 6, //235719002
        FoodIntolerance = 7, //235719002
    }
}
