namespace Infrastructure.DataContract.Interface
{
    /// <summary>
    /// Generic interface for all data contracts involving identifier and a set of guid.
    /// </summary>
    public interface IDataContractBase<out TObject> : IDataContractBase where TObject : class, IDataContractBase
    {
        /// <summary>
        /// This method converts the current instance into a <see langword="DataContractBase"/> instance.
        /// </summary>
        /// <returns>A <see cref="TObject"/> object.</returns>
        TObject ToDataContractBase();
    }
}
