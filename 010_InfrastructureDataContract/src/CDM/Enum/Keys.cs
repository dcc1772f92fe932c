namespace Infrastructure.DataContract.CDM.Enum
{
     /// <summary>
    /// Represents search criteria keys
    /// </summary>
    public enum Keys
    {
        /// <summary>
        /// None
        /// </summary>
        None = 0,

        /// <summary>
        /// DIN
        /// </summary>
        DIN = 1,

        /// <summary>
        /// UPC
        /// </summary>
        UPC = 2,

        /// <summary>
        /// PackUniqueId
        /// </summary>
        PackUniqueId = 3,

        /// <summary>
        /// ProductUniqueId
        /// </summary>
        ProductUniqueId = 4,
    }
}
