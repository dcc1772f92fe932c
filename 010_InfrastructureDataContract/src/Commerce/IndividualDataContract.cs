using Infrastructure.DataContract.Commerce.Attributes;
using Infrastructure.DataContract.Commerce.Enum;
using Infrastructure.DataContract.Resources.Commerce;
using Newtonsoft.Json;
using System;
using System.ComponentModel.DataAnnotations;

namespace Infrastructure.DataContract.Commerce
{
    using System.Runtime.Serialization;

    /// <summary>
    /// The data contract for individual client.
    /// </summary>
    [DataContract]
    public class IndividualDataContract : ClientDataContract
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="IndividualDataContract"/> class.
        /// </summary>
        public IndividualDataContract()
        {
            // Every instance built in code starts out typed as an individual client.
            // DataContractSerializer creates objects without running constructors, so after WCF
            // deserialization the type is whatever the payload carries.
            this.Type = ClientType.Individual;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the last name of individual client.
        /// </summary>
        [WebApi]
        [DataMember(IsRequired = true)]
        [Required(ErrorMessageResourceType = typeof(ValidationRes), ErrorMessageResourceName = "Required")]
        [StringLength(50, ErrorMessageResourceType = typeof(ValidationRes), ErrorMessageResourceName = "Type_MaximumLength")]
        [Display(ResourceType = typeof(IndividualDataContractRes), Name = "LastName")]
        public string LastName { get; set; }

        /// <summary>
        /// Gets or sets the first name of individual client.
        /// </summary>
        [WebApi]
        [DataMember]
        [StringLength(50, ErrorMessageResourceType = typeof(ValidationRes), ErrorMessageResourceName = "Type_MaximumLength")]
        [Display(ResourceType = typeof(IndividualDataContractRes), Name = "FirstName")]
        public string FirstName { get; set; }

        /// <summary>
        /// Gets or sets the middle name of individual client.
        /// </summary>
        [WebApi]
        [DataMember]
        [StringLength(50, ErrorMessageResourceType = typeof(ValidationRes), ErrorMessageResourceName = "Type_MaximumLength")]
        [Display(ResourceType = typeof(IndividualDataContractRes), Name = "MiddleName")]
        public string MiddleName { get; set; }

        /// <summary>
        /// Gets or sets the birth date of individual client.
        /// </summary>
        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(IndividualDataContractRes), Name = "BirthDate")]
        public DateTime? BirthDate { get; set; }

        /// <summary>
        /// Gets or sets the title of individual client.
        /// </summary>
        [WebApi]
        [DataMember]
        [StringLength(10, ErrorMessageResourceType = typeof(ValidationRes), ErrorMessageResourceName = "Type_MaximumLength")]
        [Display(ResourceType = typeof(IndividualDataContractRes), Name = "Title")]
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets the gender flag of indiviual client.
        /// </summary>
        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(IndividualDataContractRes), Name = "Gender")]
        public byte? Gender { get; set; }

        /// <summary>
        /// Optional link to a patient record. It has no Required attribute and is not marked
        /// IsRequired, so null is valid and means no patient is linked. Like the other optional
        /// members, it stays null when the payload omits it.
        /// </summary>
        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(IndividualDataContractRes), Name = "PatientOID")]
        public Guid? PatientOID { get; set; }

        #endregion
    }
}
