namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Names the list of sign-off items for the list caches:
    /// ListCacheManager&lt;SignOffListItemDataContract, SignOffType&gt; keeps that list apart from
    /// the other lists of SignOffListItemDataContract. The list items carry the codes, so the type
    /// has no members of its own.
    /// </summary>
    public enum SignOffType
    {
    }
}
