namespace Infrastructure.Common.Compare.Interface
{
    /// <summary>
    /// Compares data contracts: items are paired by key, then deep-compared.
    /// </summary>
    public interface IDataContractComparer<in TData> where TData : class
    {
        /// <summary>
        /// Gets an object that represent a key (or identifier) of the <see cref="TData"/>
        /// This key will be used to find the <see cref="TData"/> to be compared with.
        /// </summary>
        /// <param name="data"> The data to compare </param>
        /// <returns> An object that represent the key of the <see cref="TData"/>. </returns>
        object GetKey(TData data);

        /// <summary>
        /// Compares two keys and returns true if they are the same.
        /// null before when added
        /// null after when remove
        /// </summary>
        /// <param name="beforeKey"> The before key. </param>
        /// <param name="afterKey"> The after key. </param>
        /// <returns> true, if after key and before key are the same </returns>
        bool CompareKey(object beforeKey, object afterKey);

        /// <summary>
        /// Deeps compare before and after
        /// </summary>
        /// <param name="before"> The before. </param>
        /// <param name="after"> The after. </param>
        /// <returns> True if they are the same. </returns>
        bool Compare(TData before, TData after);
    }
}
