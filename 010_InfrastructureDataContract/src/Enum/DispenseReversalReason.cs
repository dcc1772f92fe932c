namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Names the list of dispense reversal reasons (standard list DispenseReversalReason) for the
    /// list caches: ListCacheManager&lt;ListItemDataContract, DispenseReversalReason&gt; keeps that
    /// list apart from the other lists of ListItemDataContract. The list items carry the codes, so
    /// the type has no members of its own.
    /// </summary>
    public enum DispenseReversalReason
    {
    }
}
