using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.Resources.CDM;
using Infrastructure.DataContract.Validator;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Device DataContract
    /// </summary>
    [DataContract]
    public class DeviceDataContract : CdmDataContractBase
    {
        /// <summary>
        /// Starts with an empty list so callers can add configurations without a null check;
        /// Required then only fails if the list is set to null.
        /// </summary>
        public DeviceDataContract()
        {

            // An empty list still passes Required, because the attribute checks for null, not for
            // item count.
            DeviceConfigurations = new List<DeviceConfigurationDataContract>();
        }

        /// <summary>
        /// Gets or Sets the Model of the Device
        /// </summary>
        [DataMember]
        [StandardImportField]
        [StringLength(50, ErrorMessageResourceType = typeof(DeviceDataContractRes), ErrorMessageResourceName = "Model_MaximumLength")]
        [Display(ResourceType = typeof(DeviceDataContractRes), Name = "Model")]
        public string Model { get; set; }

        /// <summary>
        /// Gets or Sets the Name of the Device
        /// </summary>
        [DataMember]
        [StandardImportField]
        [Required(ErrorMessageResourceType = typeof(DeviceDataContractRes), ErrorMessageResourceName = "Name_Required")]
        [StringLength(50, ErrorMessageResourceType = typeof(DeviceDataContractRes), ErrorMessageResourceName = "Name_MaximumLength")]
        [Display(ResourceType = typeof(DeviceDataContractRes), Name = "Name")]
        public string Name { get; set; }

        /// <summary>
        /// Gets or Sets the DeviceConfiguration of the Device
        /// </summary>
        [DataMember]
        [Required(ErrorMessageResourceType = typeof(DeviceDataContractRes), ErrorMessageResourceName = "DeviceConfiguration_Required")]
        public List<DeviceConfigurationDataContract> DeviceConfigurations { get; set; }

        /// <summary>
        /// Gets or Sets the agent that runs the Device
        /// </summary>
        [DataMember]
        public DeviceAgentDataContract DeviceAgent { get; set; }

        /// <summary>
        /// Gets or Sets the Description of the Device
        /// </summary>
        [DataMember]
        [StandardImportField]
        [StringLength(200, ErrorMessageResourceType = typeof(DeviceDataContractRes), ErrorMessageResourceName = "Description_MaximumLength")]
        [Display(ResourceType = typeof(DeviceDataContractRes), Name = "Description")]
        public string Description { get; set; }

        /// <summary>
        /// Gets or Sets the Type of the Device
        /// </summary>
        [DataMember]
        [Required(ErrorMessageResourceType = typeof(DeviceDataContractRes), ErrorMessageResourceName = "Type_Required")]
        [Display(ResourceType = typeof(DeviceDataContractRes), Name = "Type")]
        [EnumValueExists]
        [StandardImportField]
        public DeviceType Type { get; set; }

        /// <summary>
        /// Gets and sets the Workstation Data Contract
        /// </summary>
        [DataMember]
        public WorkStationDataContract Workstation { get; set; }
    }
}
