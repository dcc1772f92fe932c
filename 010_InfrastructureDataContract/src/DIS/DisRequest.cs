/*
 * Two contracts for the parties to a DIS request. ReadDisCommonRequestInformation holds only the
 * unique ids of the data enterer, responsible pharmacist, establishment and third party, plus an
 * ExcludePharmacist flag. DisCommonRequestInformationDataContract holds the full professional,
 * license, codeset, establishment and credential objects. The full form can be deep-copied through
 * Clone.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Message;

namespace Infrastructure.DataContract.DIS
{
    /// <summary>
    /// Id-only form: each party is a Guid, and Guid.Empty is what an unset id holds.
    /// </summary>
    [DataContract]
    public class ReadDisCommonRequestInformation
    {
        #region Properties

        [DataMember]
        public Guid DataEntererUniqueId { get; set; }

        [DataMember]
        public Guid ResponsiblePharmacistUniqueId { get; set; }

        [DataMember]
        public Guid EstablishmentUniqueId { get; set; }

        [DataMember]
        public Guid ThirdPartyUniqueId { get; set; }

        [DataMember]
        public bool ExcludePharmacist { get; set; }

        #endregion
    }

    /// <summary>
    /// Full form: each party is stored as the contract object itself, not as its id.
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
        public HealthProfessionalDataContract ResponsiblePharmacist { get; set; }

        [DataMember]
        public HealthProfessionalLicenseDataContract ResponsiblePharmacistLicense { get; set; }

        [DataMember]
        public CodesetDataContract ResponsiblePharmacistProfessionalTypeCodeset { get; set; }

        [DataMember]
        public EstablishmentDataContract ServiceLocation { get; set; }
        
        [DataMember]
        public TenantThirdPartyConfigurationDataContract ServiceLocationCredential { get; set; }

        #endregion

        /// <summary>
        /// Clones each of the eight members through its own Clone and casts it back to its type.
        /// Nothing checks for null, so every member must be set before the call or a
        /// NullReferenceException is thrown. Members inherited from DataContractBase are not
        /// assigned by this initializer, so they take their defaults in the copy.
        /// </summary>
        public object Clone()
        {
            return new DisCommonRequestInformationDataContract()
            {
                DataEnterer = (HealthProfessionalDataContract)this.DataEnterer.Clone(),
                DataEntererLicense = (HealthProfessionalLicenseDataContract)this.DataEntererLicense.Clone(),
                DataEntererProfessionalTypeCodeset = (CodesetDataContract)this.DataEntererProfessionalTypeCodeset.Clone(),
                ResponsiblePharmacist = (HealthProfessionalDataContract)this.ResponsiblePharmacist.Clone(),
                ResponsiblePharmacistLicense = (HealthProfessionalLicenseDataContract)this.ResponsiblePharmacistLicense.Clone(),
                ResponsiblePharmacistProfessionalTypeCodeset = (CodesetDataContract)this.ResponsiblePharmacistProfessionalTypeCodeset.Clone(),
                ServiceLocation = (EstablishmentDataContract)this.ServiceLocation.Clone(),
                ServiceLocationCredential = (TenantThirdPartyConfigurationDataContract) this.ServiceLocationCredential.Clone()
            };
        }
    }
}
