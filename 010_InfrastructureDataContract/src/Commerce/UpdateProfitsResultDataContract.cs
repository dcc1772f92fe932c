/*
 * Result of a profit update, carrying a single integer count.
 */
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Commerce
{
    [DataContract]
    public class UpdateProfitsResultDataContract
    {
        [DataMember]
        public int Count { get; set; }
    }
}
