/*
 * Pairs a product with a pack, and defines a list type that serializes as a collection and looks
 * entries up by product or pack unique id.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Interface;

namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroProductInformationDataContract : IDataContract
    {
        [DataMember]
        public ProductDataContract Product { get; set; }

        [DataMember]
        public PackDataContract Pack { get; set; }
    }

    [CollectionDataContract]
    public class TorsaTroProductInformationsDataContract : List<TorsaTroProductInformationDataContract>
    {
        /// <summary>
        /// Returns the first entry whose Product is non-null and has this UniqueId, or null when
        /// none matches; entries with a null Product are skipped instead of causing an exception.
        /// </summary>
        public TorsaTroProductInformationDataContract FindProductInformation(Guid productUniqueId)
        {
            return Find(p => p.Product != null && p.Product.UniqueId == productUniqueId);
        }

        /// <summary>
        /// Same search, keyed on Pack.UniqueId.
        /// </summary>
        public TorsaTroProductInformationDataContract FindProductInformationByProductPack(Guid packUniqueId)
        {
            return Find(p => p.Pack != null && p.Pack.UniqueId == packUniqueId);
        }
    }
}
