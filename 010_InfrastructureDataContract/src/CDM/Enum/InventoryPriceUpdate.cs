namespace Infrastructure.DataContract.CDM.Enum
{
    /// <summary>
    /// The inventory price update scheme
    /// </summary>
    public enum InventoryPriceUpdate
    {
        /// <summary>
        /// Only adjust the price is the product default vendor is the same as a the transaction vendor.
        /// </summary>
        OnlyIfDefaultVendor,

        /// <summary>
        /// The pricing will be adjusted for every transactions 
        /// </summary>
        Always,

        /// <summary>
        /// The pricing will not be adjusted. But wall calculations will be carried out.
        /// </summary>
        Never
    }
}
