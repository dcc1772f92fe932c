namespace Infrastructure.DataContract.CDM.Enum
{
    /// <summary>
    /// <code>NoUpdate</code> - User has no operation on this product.<br/>
    /// <code>Created</code> - Product is newly created. No need to synchronize main and validation.<br/>
    /// <code>Updated</code> - Product is to be updated, so need to synchronize main and validation.<br/>
    /// </summary>
    public enum BatchInventoryUpdateUpdateState
    {
        /// <summary>
        /// Only Updated requires synchronizing main and validation. Created and NoUpdate skip that
        /// step, as the type summary describes.
        /// </summary>
        NoUpdate,
        Created,
        Updated
    }
}
