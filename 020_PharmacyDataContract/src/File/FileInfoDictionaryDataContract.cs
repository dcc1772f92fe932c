/*
 * Serializable map from a long key to the array of files stored under it.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.File
{
    [CollectionDataContract]
    public class FileInfoDictionaryDataContract : Dictionary<long, FileInfoDataContract[]>
    {
    }
}
