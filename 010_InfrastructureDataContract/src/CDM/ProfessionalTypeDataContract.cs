using System;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Resources.CDM;
using Infrastructure.DataContract.Validator;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Professional Type defines a group of professionals who can prescribe medications. 
    /// It allows definition of  groups such as Doctors, 
    /// Optometrists, Podiatrists, Dentists and Midwives, etc. 
    /// These groups can then be categorised in a hierarchical structure to provide an organisational structure of the professionals.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible")]
    [DataContract]
    [UssIncluded(Name = "ProfessionalType")]
    public class ProfessionalTypeDataContract: CdmDataContractBase, ICloneable
    {
        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>The description.</value>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(ProfessionalTypeDataContractRes),
             Name = "Description"
            )]
        [DisplayFormat(DataFormatString="{0:x}")]
        [LocalizedStringRequired]
        [LocalizedStringLength(50)]
        [UssIncluded(Name = "Description")]
        public StringDataContract Description{get;set;}

        /// <summary>
        /// Gets or sets the type of the professional.
        /// </summary>
        /// <value>The type of the professional.</value>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(ProfessionalTypeDataContractRes),
             Name = "ProfessionalType"
            )]
        [EnumValueExists]
        [UssIncluded(Name = "StandardProfessionalType")]
        public StandardProfessionalType StandardProfessionalType { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="ProfessionalTypeDataContract"/> is prescriber.
        /// </summary>
        /// <value><c>true</c> if prescriber; otherwise, <c>false</c>.</value>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(ProfessionalTypeDataContractRes),
             Name = "CanPrescribe"
            )]
        [UssIncluded(Name = "CanPrescribe")]
        public bool CanPrescribe { get; set; }

        /// <summary>
        /// Gets or sets the Professional Type DIS code
        /// </summary>
        [DataMember]
        public string ProfessionalTypeDisCode { get; set; }

        /// <summary>
        /// Shallow copy: Description is shared by reference, so edits to its contents show up in
        /// both objects. Base members other than Id and UniqueId are not copied.
        /// </summary>
        public Object Clone()
        {
            // The DataContract-level members shown here are copied. CanPrescribe and the enum are
            // value copies.
            return new ProfessionalTypeDataContract
            {
                Id = this.Id,
                UniqueId = this.UniqueId,
                Description = this.Description,
                ProfessionalTypeDisCode = this.ProfessionalTypeDisCode,
                StandardProfessionalType = this.StandardProfessionalType,
                CanPrescribe = this.CanPrescribe
            };
        }
    }
}
