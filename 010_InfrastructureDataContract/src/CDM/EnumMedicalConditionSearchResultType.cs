namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Extends the definition of clincal confition to include lifestyle
    /// </summary>
    public enum EnumMedicalConditionSearchResultType
    {
        /// <summary>
        /// The condition is a normal clinical condition.
        /// </summary>
        MedicalCondition,

        /// <summary>
        /// The condition is a life style.
        /// </summary>
        Lifestyle,

        /// <summary>
        /// The condition was an entered by Pharmacien. 
        /// </summary>
        Personal,

        /// <summary>
        /// The condition comes from the global list, not from the CDM.
        /// </summary>
        MtzGlobal
    }
}
