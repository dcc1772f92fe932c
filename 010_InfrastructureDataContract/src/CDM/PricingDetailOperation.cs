namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Operation that needs to be computed
    /// </summary>
    public enum PricingDetailOperation
    {
        /// <summary>
        /// Not an Operator
        /// </summary>
        Nop = 0,

        /// <summary>
        /// Addition
        /// </summary>
        Addition,
        
        /// <summary>
        /// Substraction
        /// </summary>
        Substraction,

        /// <summary>
        /// Multiplication
        /// </summary>
        Multiplication,
    
        /// <summary>
        /// Division
        /// </summary>
        Division,
    }
}
