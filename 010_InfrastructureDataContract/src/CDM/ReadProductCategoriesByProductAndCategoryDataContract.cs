/*
 * Bundles a list of product unique ids, one ProductCategory value and an
 * AllProductsMustBeCategorized flag into one serializable request.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class ReadProductCategoriesByProductAndCategoryDataContract
    {
        [DataMember]
        public List<Guid> ProductUniqueIds { get; set; }

        [DataMember]
        public ProductCategory ProductCategory { get; set; }

        [DataMember]
        public bool AllProductsMustBeCategorized { get; set; }
    }
}
