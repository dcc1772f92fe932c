/*
 * Returns a collection of matching file descriptions together with an optional total count.
 */
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.File
{
    [DataContract]
    public class FileSearchDataContractResponse
    {
        [DataMember]
        public int? TotalCount { get; set; }

        [DataMember]
        public FileInfoDataContractCollection FileInfoDataContractCollection { get; set; }
    }
}
