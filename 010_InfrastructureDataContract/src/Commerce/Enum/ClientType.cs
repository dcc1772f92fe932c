namespace Infrastructure.DataContract.Commerce.Enum
{
    /// <summary>
    /// Represents the client type
    /// </summary>
    public enum ClientType 
    {
        /// <summary>
        /// Unknowned
        /// </summary>
        Client,

        /// <summary>
        /// Individual (Persona)
        /// </summary>
        Individual,

        /// <summary>
        /// Business (Company)
        /// </summary>
        Business
    }
}
