using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.CDM;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// WorkStation Data Contract
    /// </summary>
    [DataContract]
    public  class WorkStationDataContract : CdmDataContractBase
    {
        /// <summary>
        /// Gets or sets the address.
        /// </summary>
        /// <value>
        /// The address.
        /// </value>
        [DataMember]
        [StandardImportField]
        [StringLength(25, ErrorMessageResourceType = typeof(WorkStationDataContractRes), ErrorMessageResourceName = nameof(WorkStationDataContractRes.AddressMaximumLength))]
        [Display(ResourceType = typeof(WorkStationDataContractRes), Name = nameof(WorkStationDataContractRes.Address))]
        public string Address { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        [DataMember]
        [StandardImportField]       
        [Required(ErrorMessageResourceType = typeof(WorkStationDataContractRes), ErrorMessageResourceName = nameof(WorkStationDataContractRes.NameRequired))]
        [StringLength(50, ErrorMessageResourceType = typeof(WorkStationDataContractRes), ErrorMessageResourceName = nameof(WorkStationDataContractRes.NameMaximumLength))]
        [Display(ResourceType = typeof(WorkStationDataContractRes), Name = nameof(WorkStationDataContractRes.Name))]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the pharmacy.
        /// </summary>
        /// <value>
        /// The pharmacy.
        /// </value>
        [DataMember]
        public TenantDataContract Tenant { get; set; }
    }
}
