namespace Infrastructure.DataContract.CDM.Enum
{
    /// <summary>
    /// Represents criteria types available in the Catalog interface.
    /// </summary>
    public enum CriteriaType
    {
        /// <summary>
        /// None
        /// </summary>
        None = 0,

        /// <summary>
        /// Contains
        /// </summary>
        Contains = 1,

        /// <summary>
        /// Equals
        /// </summary>
        Equal = 2,

        /// <summary>
        /// Begin with
        /// </summary>
        BeginsWith = 3,

        /// <summary>
        /// Ends with
        /// </summary>
        EndsWith = 4,

        /// <summary>
        /// Greater than
        /// </summary>
        GreaterThan = 5,

        /// <summary>
        /// Greater or equal
        /// </summary>
        GreaterOrEqual = 6,

        /// <summary>
        /// Lesser than
        /// </summary>
        LesserThan = 7,

        /// <summary>
        /// Lesser or equal
        /// </summary>
        LesserOrEqual = 8,

        /// <summary>
        /// List of values, separated by commas
        /// </summary>
        InUids = 9,

        /// <summary>
        /// Different from
        /// </summary>
        DifferentFrom = 10
    }
}
