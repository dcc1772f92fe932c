/*
 * Defines a serializable country record with one localized Name, which is exposed both as a
 * DataContract member and under the UssIncluded name "Name", and which can produce a separate copy
 * of itself.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Common;
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    [UssIncluded(Name = "Country")]
    public class CountryDataContract : CdmDataContractBase, ICloneable
    {
        [DataMember]
        [UssIncluded(Name = "Name")]
        public StringDataContract Name { get; set; }

        public object Clone()
        {
            // UniqueId, Id and Deleted are copied as values; Name is replaced by the result of its
            // own Clone, and a null Name stays null.
            return new CountryDataContract
            {
                UniqueId = UniqueId,
                Id = Id,
                Name = Name == null ? null : (StringDataContract)Name.Clone(),
                Deleted = Deleted
            };
        }
    }
}
