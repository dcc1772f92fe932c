using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Resources.CDM;
using Infrastructure.DataContract.Validator;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Parameter Data Contract
    /// </summary>
    [DataContract]
    public class ParameterDataContract : CdmDataContractBase, ICloneable
    {
        /// <summary>
        /// Gets or sets the Parameter Name.
        /// </summary>
        /// <value>
        /// The Name.
        /// </value>
        [DataMember(IsRequired = true)]
        [LocalizedStringRequired]
        [Display(ResourceType = typeof(ParameterDataContractRes), Name = "Name")]
        [LocalizedStringLength(250)]
        public StringDataContract Name { get; set; }

        /// <summary>
        /// Gets or sets the Parameter type.
        /// </summary>
        /// <value>
        /// The format type.
        /// </value>
        [DataMember(IsRequired = true)]
        [Display(ResourceType = typeof(ParameterDataContractRes), Name = "FormatType")]
        public FormatType FormatType { get; set; }

        /// <summary>
        /// Gets or sets the group parameter.
        /// </summary>
        /// <value>
        /// The group parameter.
        /// </value>
        [DataMember]
        [Display(ResourceType = typeof(ParameterDataContractRes), Name = "Group")]
        [Required(ErrorMessageResourceType = typeof(ParameterDataContractRes), ErrorMessageResourceName = "GroupRequired")]
        public GroupParameter Group { get; set; }

        /// <summary>
        /// Gets or sets the maximum override level.
        /// </summary>
        /// <value>
        /// The maximum override level.
        /// </value>
        [DataMember(IsRequired = true)]
        public ConfigurationCategory MaximumOverrideLevel { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is system parameter.
        /// </summary>
        [DataMember(IsRequired = true)]
        public bool SystemParameter { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is environmental.
        /// </summary>
        [DataMember(IsRequired = true)]
        public bool IsEnvironmental { get; set; }

        /// <summary>
        /// Clones the specified copy.
        /// </summary>
        /// <param name="copy">The copy.</param>
        public void Clone(ParameterDataContract copy)
        {
            // Name is assigned by reference, so the copy and the source share one
            // StringDataContract, and changing its text through either one shows in both.
            copy.Name = Name;
            copy.FormatType = FormatType;
            // Group is also shared by reference rather than copied, unlike what the Clone summary
            // below says.
            copy.Group = Group;
            copy.SystemParameter = SystemParameter;
            copy.MaximumOverrideLevel = MaximumOverrideLevel;
            // SystemParameter is assigned twice; the second assignment has no effect on the
            // result.
            copy.SystemParameter = SystemParameter;
            copy.IsEnvironmental = IsEnvironmental;

            // The base fields are copied last, after the fields declared here; nothing in this
            // method depends on that order.
            base.Clone(copy);
        }

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns>
        /// A Deep copy of the ParameterDataContract.
        /// </returns>
        public object Clone()
        {
            // The object returned is only as deep as Clone(ParameterDataContract) makes it: Name
            // and Group remain shared with the source.
            ParameterDataContract copiedDataContract = new ParameterDataContract();
            Clone(copiedDataContract);
            return copiedDataContract;
        }
    }
}
