/*
 * Serializable list of file descriptions, sent as a named collection type.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.File
{
    [CollectionDataContract]
    public class FileInfoDataContractCollection : List<FileInfoDataContract>
    {
    }
}
