using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// A health professional as a third party (e.g. the DIS registry) knows him.
    /// </summary>
    [DataContract]
    public class HealthProfessionalThirdPartyDataContract : CdmDataContractBase, ICloneable
    {
        [DataMember]
        public Guid ThirdPartyUniqueId { get; set; }

        [DataMember]
        public string FirstName { get; set; }

        [DataMember]
        public string LastName { get; set; }

        [DataMember]
        public string ProfessionalType { get; set; }

        [DataMember]
        public string ProfessionalTypeCodeSystem { get; set; }

        public object Clone()
        {
            var copy = (HealthProfessionalThirdPartyDataContract)MemberwiseClone();
            copy.HierarchyInformation = HierarchyInformation == null ? null : (HierarchyDataContractBase)HierarchyInformation.Clone();
            return copy;
        }
    }
}
