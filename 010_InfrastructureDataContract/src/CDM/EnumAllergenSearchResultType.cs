namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Extends the definition of allergens to include products
    /// </summary>
    public enum EnumAllergenSearchResultType
    {
        /// <summary>
        /// The allergen is a medication
        /// </summary>
        Medication,

        /// <summary>
        /// The allergen is an allergen
        /// </summary>
        Allergen,

        /// <summary>
        /// The allergen was an entered by Pharmacien. 
        /// </summary>
        PersonalAllergen
    }
}
