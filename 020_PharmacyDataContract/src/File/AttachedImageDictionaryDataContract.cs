/*
 * Serializable map from a key of type T to the images attached under that key.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.File
{
    [CollectionDataContract]
    public class AttachedImageDictionaryDataContract<T> : Dictionary<T, AttachedImageDataContract[]>
    {
    }
}
