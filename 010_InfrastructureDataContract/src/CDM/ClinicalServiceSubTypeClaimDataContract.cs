using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Claim specific configuration associated with <see cref="ClinicalServiceSubTypeDataContract"/>
    /// </summary>
    [DataContract]
    public class ClinicalServiceSubTypeClaimDataContract: CdmDataContractBase
    {
        /// <summary>
        /// Gets or sets unique Id of the clinical service sub-type. Avoids parent recursivity.
        /// </summary>
        [DataMember]
        public Guid ClinicalServiceSubTypeUniqueId { get; set; }
        /// <summary>
        /// Gets or sets third party unique Id
        /// </summary>
        [DataMember]
        public Guid? ThirdPartyUniqueId { get; set; }
        /// <summary>
        /// Gets or sets PatientCoverageRequired flag
        /// </summary>
        [DataMember]
        public bool PatientCoverageRequired { get; set; }
        /// <summary>
        /// Gets or sets Province
        /// </summary>
        [DataMember]
        public EnumCanadaProvince? ProvincePhn { get; set; }
        /// <summary>
        /// Gets or sets Priority
        /// </summary>
        [DataMember]
        public short Priority { get; set; }
        /// <summary>
        /// Gets or sets Agreement type
        /// </summary>
        [DataMember]
        public AdjudicatorAgreementType? AgreementType { get; set; }
        /// <summary>
        /// Gets or sets PIN
        /// </summary>
        [DataMember]
        public string PIN { get; set; }
        /// <summary>
        /// Program specific consideration unique Id
        /// </summary>
        [DataMember]
        public Guid? ProgramSpecialConsiderationUniqueId { get; set; }
        /// <summary>
        /// Service code specific consideration unique Id
        /// </summary>
        [DataMember]
        public Guid? ServiceCodeSpecialConsiderationUniqueId { get; set; }
        /// <summary>
        /// Intervention code 1 specific consideration unique Id
        /// </summary>
        [DataMember]
        public Guid? InterventionCode1SpecialConsiderationUniqueId { get; set; }
        /// <summary>
        /// Intervention code 2 specific consideration unique Id
        /// </summary>
        [DataMember]
        public Guid? InterventionCode2SpecialConsiderationUniqueId { get; set; }

        /// <summary>
        /// Intervention code 3 specific consideration unique Id
        /// </summary>
        [DataMember]
        public Guid? InterventionCode3SpecialConsiderationUniqueId { get; set; }

        /// <summary>
        /// Service Type specific consideration unique Id
        /// </summary>
        [DataMember]
        public Guid? ServiceTypeSpecialConsiderationUniqueId { get; set; }
        /// <summary>
        /// Pricing policy unique id
        /// </summary>
        [DataMember]
        public Guid? PricingPolicyUniqueId { get; set; }

    }
}
