namespace Infrastructure.DataContract.CDM.Enum
{
     /// <summary>
    /// Represents criterias available in the Catalog interface.
    /// </summary>
    public enum Criteria
    {
        /// <summary>
        /// None
        /// </summary>
        None = 0,

        /// <summary>
        /// Name
        /// </summary>
        Name = 1,

        /// <summary>
        /// Strength
        /// </summary>
        Strength = 2,

        /// <summary>
        /// Form
        /// </summary>
        Form = 3,

        /// <summary>
        /// Manufacturer
        /// </summary>
        Manufacturer = 4,

        /// <summary>
        /// Generic name
        /// </summary>
        GenericName = 5,

        /// <summary>
        /// Ahfs
        /// </summary>
        Ahfs = 6,

        /// <summary>
        /// Pack size
        /// </summary>
        PackSize = 7,

        /// <summary>
        /// Generic code
        /// </summary>
        GenericCode = 8,

        /// <summary>
        /// Legal status
        /// </summary>
        LegalStatus = 9,

        /// <summary>
        /// Schedule
        /// </summary>
        Schedule = 10,

        /// <summary>
        /// Category
        /// </summary>
        Category = 11,

        /// <summary>
        /// Public insurer priority
        /// </summary>
        PublicInsurerPriority = 12,

        /// <summary>
        /// Private insurer priority
        /// </summary>
        PrivateInsurerPriority = 13,

        /// <summary>
        /// Fee code
        /// </summary>
        FeeCode = 14,

        /// <summary>
        /// Fee session
        /// </summary>
        FeeSession = 15,

        /// <summary>
        /// Markup
        /// </summary>
        Markup = 16,

        /// <summary>
        /// Import restriction
        /// </summary>
        ImportRestricted = 17,

        /// <summary>
        /// Supplier
        /// </summary>
        Supplier = 18,

        /// <summary>
        /// Apply wholesaler markup ceiling
        /// </summary>
        ApplyWholesalerMarkupCeiling = 19,
    }
}
