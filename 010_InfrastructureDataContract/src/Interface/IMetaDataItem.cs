namespace Infrastructure.DataContract.Interface
{
    /// <summary>
    /// Describe the meta data item contract
    /// </summary>
    public interface IMetaDataItem
    {
        /// <summary>
        /// The name or key of the meta data item
        /// </summary>
        string MetaDataTag { get; set; }
        /// <summary>
        /// The value of the meta data item
        /// </summary>
        string MetaDataValue { get; set; }
    }
}
