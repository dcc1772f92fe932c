namespace Infrastructure.DataContract.CDM.Enum
{
    /// <summary>
    /// An inventory operation defines how a delta quantity must be applied
    /// </summary>
    public enum InventoryOperation
    {
        /// <summary>
        /// The delta quantity must be added to the inventory balance.  (if a price parameter is passed it will be ponderated with the new acquisition value). 
        /// </summary>
        Plus,

        /// <summary>
        /// The delta quantity must be removed from the inventory balance
        /// </summary>
        Minus,

        /// <summary>
        /// The delta quantity must be use to force the inventory balance to that number.
        /// </summary>
        Equal
    }
}
