namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Represent the available options when coose the value to update with the new adjustment feature.
    /// </summary>
    public enum ProfitUpdateValueType : short
    {
        /// <summary>
        /// Stored as short; values are contiguous from 0 and name the value to update.
        /// </summary>
        PriceTypeCDM = 0,

        AcquisitionCostPharmacy = 1,

        ProfitPharmacy = 2,

        AcquisitionCostCommerce = 3,

        UnitAcquisitionCostCommerce = 4,

        TransactionCreationDateCommerce = 5
    }
}
