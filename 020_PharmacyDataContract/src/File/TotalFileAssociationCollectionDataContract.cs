/*
 * Serializable dictionary from long keys to int values.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.File
{
    [CollectionDataContract]
    public class TotalFileAssociationCollectionDataContract : Dictionary<long, int>
    {
    }
}
