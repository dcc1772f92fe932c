using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Message;

namespace Infrastructure.DataContract.DIS
{
    /// <summary>
    /// Unique ids the caller passes in to look up the full common request information.
    /// </summary>
    [DataContract]
    public class ReadDisCommonRequestInformation
    {
        #region Properties

        [DataMember]
        public Guid DataEntererUniqueId { get; set; }

        [DataMember]
        public Guid ResponsiblalnoTrocistUniqueId { get; set; }

        [DataMember]
        public Guid EstablishmentUniqueId { get; set; }

        [DataMember]
        public Guid ThirdPartyUniqueId { get; set; }

        [DataMember]
        public bool ExcludalnoTrocist { get; set; }

        #endregion
    }

    /// <summary>
    /// Who enters the data, the responsible pharmacist, and where the service happens, sent with
    /// each DIS request.
    /// </summary>
    [DataContract]
    public class DisCommonRequestInformationDataContract : DataContractBase, ICloneable
    {
        #region Properties

        [DataMember]
        public HealthProfessionalDataContract DataEnterer { get; set; }

        [DataMember]
        public HealthProfessionalLicenseDataContract DataEntererLicense { get; set; }

        [DataMember]
        public CodesetDataContract DataEntererProfessionalTypeCodeset { get; set; }

        [DataMember]
        public HealthProfessionalDataContract ResponsiblalnoTrocist { get; set; }

        [DataMember]
        public HealthProfessionalLicenseDataContract ResponsiblalnoTrocistLicense { get; set; }

        [DataMember]
        public CodesetDataContract ResponsiblalnoTrocistProfessionalTypeCodeset { get; set; }

        [DataMember]
        public EstablishmentDataContract ServiceLocation { get; set; }
        
        [DataMember]
        public TenantThirdPartyConfigurationDataContract ServiceLocationCredential { get; set; }

        #endregion

        /// <summary>
        /// Every member is dereferenced without a null check, so any null member makes Clone throw
        /// NullReferenceException.
        /// </summary>
        public object Clone()
        {
            return new DisCommonRequestInformationDataContract()
            {
                DataEnterer = (HealthProfessionalDataContract)this.DataEnterer.Clone(),
                DataEntererLicense = (HealthProfessionalLicenseDataContract)this.DataEntererLicense.Clone(),
                DataEntererProfessionalTypeCodeset = (CodesetDataContract)this.DataEntererProfessionalTypeCodeset.Clone(),
                ResponsiblalnoTrocist = (HealthProfessionalDataContract)this.ResponsiblalnoTrocist.Clone(),
                ResponsiblalnoTrocistLicense = (HealthProfessionalLicenseDataContract)this.ResponsiblalnoTrocistLicense.Clone(),
                ResponsiblalnoTrocistProfessionalTypeCodeset = (CodesetDataContract)this.ResponsiblalnoTrocistProfessionalTypeCodeset.Clone(),
                ServiceLocation = (EstablishmentDataContract)this.ServiceLocation.Clone(),
                ServiceLocationCredential = (TenantThirdPartyConfigurationDataContract) this.ServiceLocationCredential.Clone()
            };
        }
    }
}
