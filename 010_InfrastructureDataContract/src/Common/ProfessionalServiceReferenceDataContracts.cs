using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.ProfessionalService.Enum;

namespace Infrastructure.DataContract.Common
{
    /// <summary>
    /// A type of service (spot service, other...) of the hardcoded reference lists.
    /// </summary>
    [DataContract]
    public class ServiceTypeDataContract : DataContractBase, ICloneable
    {
        [DataMember]
        public StringDataContract Description { get; set; }

        [DataMember]
        public bool IsDefault { get; set; }

        public object Clone()
        {
            return new ServiceTypeDataContract
            {
                Id = Id,
                UniqueId = UniqueId,
                Description = Description == null ? null : (StringDataContract)Description.Clone(),
                IsDefault = IsDefault
            };
        }
    }

    /// <summary>
    /// A professional service subtype with its claim code and clinical service id.
    /// </summary>
    [DataContract]
    public class ProfessionalServiceSubtypeDataContract : ICloneable
    {
        [DataMember]
        public ProfessionalServiceSubtype ProfessionalServiceSubtype { get; set; }

        [DataMember]
        public ProfessionalServiceType ProfessionalServiceType { get; set; }

        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public string ClinicalServiceId { get; set; }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }

    /// <summary>
    /// Which third party covers a professional service subtype for the patients of a province,
    /// in order of priority, and what it requires.
    /// </summary>
    [DataContract]
    public class ProfessionalServiceCoverageDataContract : ICloneable
    {
        /// <summary>
        /// The patient's coverage is required unless the entry says otherwise.
        /// </summary>
        public ProfessionalServiceCoverageDataContract()
        {
            PatientCoverageRequired = true;
        }

        [DataMember]
        public ProfessionalServiceSubtype ProfessionalServiceSubType { get; set; }

        [DataMember]
        public Guid ThirdPartyUniqueId { get; set; }

        [DataMember]
        public EnumCanadaProvince ProvincePhn { get; set; }

        [DataMember]
        public int Priority { get; set; }

        [DataMember]
        public bool PatientCoverageRequired { get; set; }

        /// <summary>
        /// Null when the third party asks for no additional information.
        /// </summary>
        [DataMember]
        public AdditionalInformationRequestCode? InformationRequested { get; set; }

        /// <summary>
        /// Marks the entries that the Law 31 changes (Quebec) affect.
        /// </summary>
        [DataMember]
        public bool AffectedByNewLaw31 { get; set; }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
