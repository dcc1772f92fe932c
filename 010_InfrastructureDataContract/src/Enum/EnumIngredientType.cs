/*
 * Ingredient kinds stored in a short, with explicit values from Standard at 0 to Contrast at 21.
 * No member takes 5, so casting 5 to this type yields a value with no name.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(global::Infrastructure.DataContract.Resources.Enum.EnumIngredientType))]
    public enum EnumIngredientType : short
    {
        /// <summary>
        /// Standard is 0, so an unset ingredient type reads as Standard.
        /// </summary>
        Standard = 0,
        NoKnownAllergies = 1,
        NoKnownDrugAllergies = 2,
        NoKnownDrugIntolerances = 3,
        NoKnownIntolerances = 4,
        AllergenGroup = 6,
        FirstDataBank = 7,
        Pharmaceutical = 8,
        Nhp = 9,
        Hm = 10,
        Generic = 11,
        DrugIngredient = 12,
        Food = 13,
        OTC = 14,
        OffFormulary = 15,
        ManufactureSpecific = 16,

        /// <summary>
        /// Allergen categories of the Alberta allergy search: vaccine, other medication,
        /// environmental, chemical and contrast agent ingredients.
        /// </summary>
        Vaccin = 17,
        OtherMedication = 18,
        Environemental = 19,
        Chemical = 20,
        Contrast = 21
    }
}
