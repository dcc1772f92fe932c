namespace Infrastructure.DataContract.Common
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Paging manager data contract.
    /// </summary>
    [DataContract]
    public class PagingDataContract
    {
        /// <summary>
        /// Gets or sets the starting point.
        /// </summary>
        [DataMember(IsRequired = true)]
        public int Start { get; set; }

        /// <summary>
        /// Gets or sets the number of elements per page.
        /// </summary>
        [DataMember(IsRequired = true)]
        public int Size { get; set; }
    }
}
