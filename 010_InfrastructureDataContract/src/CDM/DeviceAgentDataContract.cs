/*
 * Describes a device agent for WCF data contract serialization, with DataAnnotations rules whose
 * messages and display names come from DeviceAgentDataContractRes. The scalar fields carry
 * StandardImportField, while the workstation and deployment data are nested contracts with no
 * rules of their own.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.CDM;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;


namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class DeviceAgentDataContract : CdmDataContractBase
    {
        #region Members

        /// <summary>
        /// Required rejects null, empty and whitespace-only text by default, and StringLength caps
        /// the name at 50 characters.
        /// </summary>
        [DataMember]
        [StandardImportField]
        [Required(ErrorMessageResourceType = typeof(DeviceAgentDataContractRes),
                  ErrorMessageResourceName = "Name_Required")]
        [StringLength(50,
                      ErrorMessageResourceType = typeof(DeviceAgentDataContractRes),
                      ErrorMessageResourceName = "Name_MaximumLength")]
        [Display(ResourceType = typeof(DeviceAgentDataContractRes), Name = "Name")]
        public string Name { get; set; }

        /// <summary>
        /// Optional: StringLength lets null through and only caps the length at 20.
        /// </summary>
        [DataMember]
        [StandardImportField]
        [StringLength(20,
                      ErrorMessageResourceType = typeof(DeviceAgentDataContractRes),
                      ErrorMessageResourceName = "Version_MaximumLength")]
        [Display(ResourceType = typeof(DeviceAgentDataContractRes), Name = "Version")]
        public string Version { get; set; }

        /// <summary>
        /// The error resource names use the UserName_ spelling while the display key is Username,
        /// and each must match its resource entry exactly.
        /// </summary>
        [DataMember]
        [StandardImportField]
        [Required(ErrorMessageResourceType = typeof(DeviceAgentDataContractRes),
                  ErrorMessageResourceName = "UserName_Required")]
        [StringLength(50,
                      ErrorMessageResourceType = typeof(DeviceAgentDataContractRes),
                      ErrorMessageResourceName = "UserName_MaximumLength")]
        [Display(ResourceType = typeof(DeviceAgentDataContractRes), Name = "Username")]
        public string Username { get; set; }

        /// <summary>
        /// Required, but with no length limit.
        /// </summary>
        [DataMember]
        [StandardImportField]
        [System.ComponentModel.DataAnnotations.Required(ErrorMessageResourceType = typeof(DeviceAgentDataContractRes),
                  ErrorMessageResourceName = "Password_Required")]
        [Display(ResourceType = typeof(DeviceAgentDataContractRes), Name = "Password")]
        public string Password { get; set; }

        /// <summary>
        /// Validator.TryValidateObject does not descend into nested objects, so neither this nor
        /// DeviceAgentDeployData is checked by these rules, and both may be null.
        /// </summary>
        [DataMember]
        public WorkStationDataContract Workstation { get; set; }
        
        [DataMember]
        [StandardImportField]
        public bool IsExternal { get; set; }
        
        [DataMember]
        public DeviceAgentDeployDataContract DeviceAgentDeployData { get; set; }

        #endregion
    }
}
