namespace Infrastructure.DataContract.Commerce.Enum
{
    /// <summary>
    /// Represents the item compound level.
    /// </summary>
    public enum ItemCompoundLevel : byte
    {
        /// <summary>
        /// Component
        /// </summary>
        Product = 0,

        /// <summary>
        /// Compound
        /// </summary>
        Compound = 1,

        /// <summary>
        /// Ingredient.
        /// </summary>
        CompoundIngredient = 2
    }
}
