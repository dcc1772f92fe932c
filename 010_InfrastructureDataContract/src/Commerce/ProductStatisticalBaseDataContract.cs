/*
 * Base for product statistics rows, holding only the optional pack key.
 */
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Commerce
{
    [DataContract]
    public class ProductStatisticalBaseDataContract
    {
        [DataMember]
        public Guid? PackUniqueId { get; set; }
    }
}
