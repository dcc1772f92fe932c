namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// The kind of CDM product search asked (CdmProductSearchCriteriaDataContract.SearchType) and
    /// the kind that found a product (SearchProductResultDataContract.SearchTypeUsed).
    /// </summary>
    public enum ProductSearchType : byte
    {
        Generic = 1,
        DINGTIN = 2,
        UPC = 3,
        GenericEquivalent = 4
    }
}
