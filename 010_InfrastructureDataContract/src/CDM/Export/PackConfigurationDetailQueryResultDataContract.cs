/*
 * Carries one pack configuration query row through DataContractSerializer, where only members
 * marked DataMember are serialized. Each row holds the configuration together with the pack's id
 * and descriptive values such as DIN, product name, strength, form, manufacturer, categories and
 * pack size.
 */
using Infrastructure.DataContract.Common;
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    [DataContract]
    public class PackConfigurationDetailQueryResultDataContract : DataContractBase
    {
        [DataMember]
        public PackConfigurationDataContract PackConfiguration { get; set; }

        /// <summary>
        /// A Guid here, while the XML export contract holds the pack id as a string attribute.
        /// </summary>
        [DataMember]
        public Guid PackUniqueId { get; set; }

        [DataMember]
        public bool IsNew { get; set; }

        [DataMember]
        public string Din { get; set; }

        [DataMember]
        public StringDataContract ProductName { get; set; }

        [DataMember]
        public StringDataContract Strength { get; set; }

        [DataMember]
        public StringDataContract FormName { get; set; }

        [DataMember]
        public StringDataContract ManufacturerName { get; set; }

        [DataMember]
        public StringDataContract Categories { get; set; }

        [DataMember]
        public string Ahfs { get; set; }

        [DataMember]
        public StringDataContract PackSize { get; set; }

        [DataMember]
        public string GenericCode { get; set; }
    }
}
