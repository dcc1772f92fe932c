namespace Infrastructure.DataContract.Commerce.Enum
{
    /// <summary>
    /// Represents the origin of a sale in Invoice DC.
    /// </summary>
    public enum Origin
    {
        /// <summary>
        /// Coming from an unknown source
        /// </summary>
        Unknown = 1,

        /// <summary>
        /// From Cyvivex
        /// </summary>
        Cyvivex = 2,

        /// <summary>
        /// From AssystRX
        /// </summary>
        AssystRx = 3,

        /// <summary>
        /// From Lasuite
        /// </summary>
        Lasuite = 4,

        /// <summary>
        /// From paype
        /// </summary>
        ElectronicPayment = 5,

        /// <summary>
        /// From LApos
        /// </summary>
        LPOS = 6
    }
}
