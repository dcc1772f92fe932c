namespace Infrastructure.DataContract.Enum
{
    public enum StandardCompoundingType
    {
        /// <summary>
        /// Implicit values from TopicalCream = 0 to Suppository = 10. Adding a member before
        /// Suppository renumbers it.
        /// </summary>
        TopicalCream,
        TopicalOintment,
        LotionForExternalUse,        
        LiquidForInternalUse,
        PowderForExternalUse,
        PowderForInternalUse,
        ParentalInjection,
        ParentalInfusion,
        EyeDrop,
        EarDrop,
        Suppository,        
        /// <summary>
        /// Set to 255 so it stays apart from the implicit range, even if types are added before it.
        /// </summary>
        Other = 255,

        /// <summary>
        /// Non-drug or label
        /// </summary>
        NonDrugOrLabel = 11,

        /// <summary>
        /// Non-sterile compound
        /// </summary>
        NonSterileCompound = 12,

        /// <summary>
        /// Non-sterile preparation
        /// </summary>
        NonSterilePreparation = 13,

        /// <summary>
        /// No compounding type (listed last)
        /// </summary>
        None = 14
    }
}
