namespace Infrastructure.DataContract.Address
{
    /// <summary>
    /// Street type
    /// </summary>
    public enum AddressStreetType
    {
        /// <summary>
        /// None
        /// </summary>
        None = 0,

        /// <summary>
        /// Other
        /// </summary>
        Other = 10,

        /// <summary>
        /// Avenue
        /// </summary>
        Avenue = 20,

        /// <summary>
        /// Court
        /// </summary>
        Court = 30,
        
        /// <summary>
        /// Crecent
        /// </summary>
        Crescent = 40,
        
        /// <summary>
        /// Drive
        /// </summary>
        Drive = 50,

        /// <summary>
        /// Road
        /// </summary>
        Road = 60,

        /// <summary>
        /// Street
        /// </summary>
        Street = 70,
        
        /// <summary>
        /// BOULEVARD
        /// </summary>
        Boulevard = 80
    }
}
