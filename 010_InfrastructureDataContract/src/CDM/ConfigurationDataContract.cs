/*
 * Data contract for a configuration value: an owner category, an optional owner id, a parameter
 * and a required string value. The parameterless Clone creates a new instance and hands it to the
 * filling overload.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Validator;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Resources.CDM;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class ConfigurationDataContract : CdmDataContractBase, ICloneable
    {
        [DataMember]
        [Display(ResourceType = typeof(ConfigurationDataContractRes) , Name = "OwnerCategory")]
        [StandardImportField]
        [EnumValueExists]
        public ConfigurationCategory OwnerCategory { get; set; }
        [DataMember]
        [StandardImportField]
        public Guid? OwnerUniqueId { get; set; }
        /// <summary>
        /// Parameter has no validation attributes, so a configuration with a null parameter still
        /// passes them.
        /// </summary>
        [DataMember]
        public ParameterDataContract Parameter { get; set; }
        [DataMember]
        [Display(ResourceType = typeof(ConfigurationDataContractRes), Name = "Value")]
        [Required(ErrorMessageResourceType = typeof(ConfigurationDataContractRes), ErrorMessageResourceName = "ValueRequired")]
        [StandardImportField]
        public string Value { get; set; }

        /// <summary>
        /// Fills a caller-supplied copy so subclasses can reuse it. Parameter is cloned
        /// only when present, then the base fields are copied.
        /// </summary>
        public void Clone(ConfigurationDataContract copy)
        {
            copy.OwnerCategory = OwnerCategory;
            copy.OwnerUniqueId = OwnerUniqueId;
            // The as cast gives null rather than throwing if the parameter's Clone returns some
            // other type.
            copy.Parameter = this.Parameter != null ? this.Parameter.Clone() as ParameterDataContract : null;
            copy.Value = Value;

            // Resolves to the protected CdmDataContractBase helper, which adds identity, audit and
            // a cloned hierarchy to the same instance.
            base.Clone(copy);
        }

        public object Clone()
        {
            ConfigurationDataContract copy = new ConfigurationDataContract();
            Clone(copy);
            return copy;
        }
    }
}
