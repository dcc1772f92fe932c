namespace Infrastructure.DataContract.CDM.Enum
{
    /// <summary>
    /// The Type of Operators
    /// </summary>
    public enum Operator
    {
        /// <summary>
        /// None
        /// </summary>
        None = 0,

        /// <summary>
        /// And
        /// </summary>
        And = 1,

        /// <summary>
        /// Or
        /// </summary>
        Or = 2
    }
}
