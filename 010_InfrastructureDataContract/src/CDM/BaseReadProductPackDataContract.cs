/*
 * Abstract base for product-pack read contracts. It holds the language, province, optional service
 * date and default cost base, which derived contracts inherit and serialize.
 */
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public abstract class BaseReadProductPackDataContract
    {
        [DataMember]
        public DataContract.Enum.SoftwareLanguage Language { get; set; }

        [DataMember]
        public DataContract.Enum.EnumCanadaProvince Province { get; set; }

        [DataMember]
        public DateTime? ServiceDate { get; set; }

        [DataMember]
        public DataContract.Enum.PriceType DefaultCostBase { get; set; }
    }
}
