using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// An establishment as a third party (e.g. the DIS registry) knows it.
    /// </summary>
    [DataContract]
    public class EstablishmentThirdPartyDataContract : CdmDataContractBase, ICloneable
    {
        [DataMember]
        public Guid ThirdPartyUniqueId { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string License { get; set; }

        [DataMember]
        public string EstablishmentType { get; set; }

        [DataMember]
        public string Address { get; set; }

        [DataMember]
        public string City { get; set; }

        [DataMember]
        public string Province { get; set; }

        [DataMember]
        public string PostalCode { get; set; }

        [DataMember]
        public string Country { get; set; }

        public object Clone()
        {
            var copy = (EstablishmentThirdPartyDataContract)MemberwiseClone();
            copy.HierarchyInformation = HierarchyInformation == null ? null : (HierarchyDataContractBase)HierarchyInformation.Clone();
            return copy;
        }
    }
}
