using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// What the pharmacy adds of its own to a health professional.
    /// </summary>
    [DataContract]
    public class HealthProfessionalPersonalizedDataContract : CdmDataContractBase, ICloneable
    {
        [DataMember]
        public string AdditionalInfo { get; set; }

        public object Clone()
        {
            var copy = (HealthProfessionalPersonalizedDataContract)MemberwiseClone();
            copy.HierarchyInformation = HierarchyInformation == null ? null : (HierarchyDataContractBase)HierarchyInformation.Clone();
            return copy;
        }
    }
}
