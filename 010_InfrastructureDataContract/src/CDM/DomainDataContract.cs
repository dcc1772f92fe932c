using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.CDM;
using Infrastructure.DataContract.Resources.Validator;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Represents the domain.
    /// </summary>
    [DataContract()]
    public class DomainDataContract : CdmDataContractBase
    {
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        [DataMember]
        [StandardImportField]
        [StringLength(250, ErrorMessageResourceType = typeof(StandardValidationMessage), ErrorMessageResourceName = "FieldIsTooLong")]
        [Required(ErrorMessageResourceType = typeof(StandardValidationMessage), ErrorMessageResourceName = "FieldIsRequired")]
        [Display(ResourceType = typeof(DomainDataContractRes), Name = "Name")]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the name of the LDAP server.
        /// </summary>
        /// <value>
        /// The name of the LDAP server.
        /// </value>
        [DataMember]
        [StandardImportField]
        [StringLength(250, ErrorMessageResourceType = typeof(StandardValidationMessage), ErrorMessageResourceName = "FieldIsTooLong")]
        [Display(ResourceType = typeof(DomainDataContractRes), Name = "LdapServer")]
        public string LdapServer { get; set; }

        /// <summary>
        /// Gets a value indicating whether the LDAP connection is active.
        /// </summary>
        public bool IsLdapActive
        {
            // Derived from LdapServer and has no setter or DataMember attribute, so it is computed
            // on each side from the serialized server name.
            get
            {
                // Null and empty both mean LDAP is inactive. A whitespace-only name still counts
                // as active, because IsNullOrEmpty does not trim.
                return !string.IsNullOrEmpty(this.LdapServer);
            }
        }
    }
}
