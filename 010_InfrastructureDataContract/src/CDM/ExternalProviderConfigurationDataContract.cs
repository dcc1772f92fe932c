/*
 * Links a CDM record to an external provider service and holds its RxInheritance and
 * ApplyToPatient settings, with Id and UniqueId coming from the base class. The service id must be
 * present and non-empty. Because a Guid can never be null, Required alone always passes, so the
 * NonEmptyGuid attribute carries the empty check. Clone makes a standalone copy through
 * ICloneable.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Resources.Validator;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// ExternalProviderConfiguration datacontract
    /// </summary>
    [DataContract]
    public class ExternalProviderConfigurationDataContract : CdmDataContractBase, ICloneable
    {
		
		/// <summary>
        /// External Provider Service identifier
        /// </summary>
        [DataMember]
        [Required(ErrorMessageResourceType = typeof(StandardValidationMessage), ErrorMessageResourceName = "FieldIsRequired")]
        [NonEmptyGuid(ErrorMessageResourceType = typeof(NotGuidEmptyValidator), ErrorMessageResourceName = "DefaultNonNegatedMessageTemplate")]
        public Guid ExternalProviderServiceUniqueId { get; set; }

        /// <summary>
        /// Gets or sets RxInheritance value
        /// </summary>
        [DataMember]
        public RxInheritanceType RxInheritance { get; set; }

        /// <summary>
        /// Gets or sets ApplyToPatient value
        /// </summary>
        [DataMember]
        public ExternalProviderConfigurationApplyType ApplyToPatient { get; set; }

        #region ICloneable Members

        /// <summary>
        /// Clone method
        /// </summary>
        /// <returns>Cloned object</returns>
        public object Clone()
        {
            // Only Id, UniqueId and the three declared properties are set on the copy; other
            // members of the base are left at their defaults.
            return new ExternalProviderConfigurationDataContract
                    {
                        Id = this.Id,
                        UniqueId = this.UniqueId,
                        ExternalProviderServiceUniqueId = ExternalProviderServiceUniqueId,
                        RxInheritance = RxInheritance,
                        ApplyToPatient = ApplyToPatient
                    };
        }

        #endregion
    }
}
