using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Resources.CDM;
using Infrastructure.DataContract.Validator;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Data Contract for TER Warning Code
    /// </summary>
    [DataContract]
    public class WarningCodeDataContract : CdmDataContractBase
    {
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(WarningCodeDataContractRes), Name = nameof(WarningCodeDataContractRes.Name))]
        [LocalizedStringRequired]
        [LocalizedStringLength(255)]
        public StringDataContract Name { get; set; }

        /// <summary>
        /// Gets or sets the Image.
        /// </summary>
        /// <value>
        /// The Image.
        /// </value>
        [DataMember]
        public ImageDataContract Image { get; set; }
    }
}
