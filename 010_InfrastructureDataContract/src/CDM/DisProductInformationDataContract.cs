/*
 * One product and pack entry sent with a prescription request: unique ids, pack quantity,
 * identifiers and pins, the identifier type, and device and special access flags.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Interface;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class DisProductInformationDataContract : IDataContract
    {
        [DataMember]
        public Guid ProductUniqueId { get; set; }

        [DataMember]
        public Guid PackUniqueId { get; set; }

        [DataMember]
        public decimal PackQuantity { get; set; }

        /// <summary>
        /// DevicePin and Pin are two separate strings; nothing here relates one to the other or to
        /// IsDevice.
        /// </summary>
        [DataMember]
        public string DevicePin { get; set; }

        [DataMember]
        public ProductIdentifierDataContract ProductIdentifier { get; set; }

        [DataMember]
        public StandardIdentifierType IdentifierType { get; set; }

        [DataMember]
        public bool IsDevice { get; set; }

        [DataMember]
        public bool IsSpecialAccessProgram { get; set; }

        [DataMember]
        public string Pin { get; set; }
    }
}
