namespace Infrastructure.DataContract.CDM.Enum
{
    /// <summary>
    /// <code>None</code> - No errors.<br/>
    /// <code>PackSizeNotFound</code> - Pack size was not found in the database.<br/>
    /// <code>PackNotFound</code> - Pack data was not found in the database.<br/>
    /// </summary>
    public enum BatchInventoryUpdateErrorState
    {
        /// <summary>
        /// The values are implicit, starting at 0 for None. Reordering them would change the stored
        /// or transmitted numbers.
        /// </summary>
        None,
        PackSizeNotFound,
        PackNotFound,
    }
}
