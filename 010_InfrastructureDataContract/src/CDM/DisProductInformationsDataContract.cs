/*
 * List of product information entries, serialized as a collection, with a lookup by pack id.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [CollectionDataContract]
    public class DisProductInformationsDataContract : List<DisProductInformationDataContract>
    {
        /// <summary>
        /// Returns the first entry whose PackUniqueId equals the argument, or null when none
        /// matches; it compares pack ids, not ProductUniqueId.
        /// </summary>
        public DisProductInformationDataContract FindProductInformation(Guid productPackUniqueId)
        {
            return this.Find(p => p.PackUniqueId == productPackUniqueId);
        }
    }
}
