/*
 * Coverage lookup made of three Guid keys: product, third party and classification. An omitted key
 * arrives as Guid.Empty, not null.
 */
namespace Infrastructure.DataContract.CDM
{
    using Infrastructure.DataContract.Attributes;
    using Infrastructure.DataContract.Resources.CDM;
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;

    [DataContract]
    public class ReadProductThirdPartyCoverageDataContract
    {
        [DataMember]
        public Guid ProductUniqueId { get; set; }

        [DataMember]
        public Guid ThirdPartyUniqueId { get; set; }

        [DataMember]
        public Guid ClassificationUniqueId { get; set; }
    }
}
