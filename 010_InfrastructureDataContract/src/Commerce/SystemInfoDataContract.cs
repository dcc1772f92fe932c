/*
 * Describes the running system and current user for a client: version, tenant, user identity and
 * language, the establishment's name and address, an activation date and two module-access flags.
 * The constructor sets ActivationDate to a fixed default that callers or serializers may
 * overwrite, and every other member starts at its type's default. Each member is a serialized data
 * member that also carries the WebApi attribute.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Commerce.Attributes;
using Infrastructure.DataContract.Resources.Commerce;
using Newtonsoft.Json;

namespace Infrastructure.DataContract.Commerce
{
    [DataContract]
    [KeyLess]
    public class SystemInfoDataContract : CommerceDataContractBase
    {
        /// <summary>
        /// Runs for instances created with new and for serializers that call the constructor;
        /// DataContractSerializer does not call it, so a deserialized instance gets ActivationDate
        /// only from the payload.
        /// </summary>
        public SystemInfoDataContract()
        {
            ActivationDate = new DateTime(2016, 9, 1);
        }

        [DataMember]
        [WebApi]
        [Display(ResourceType = typeof(SystemInfoDataContractRes), Name = "Version")]
        public String Version { get; set; }

        [DataMember]
        [WebApi]
        [Display(ResourceType = typeof(SystemInfoDataContractRes), Name = "TenantId")]
        public Int32 TenantId { get; set; }

        [DataMember]
        [WebApi]
        [Display(ResourceType = typeof(SystemInfoDataContractRes), Name = "UserName")]
        public String UserName { get; set; }

        /// <summary>
        /// Nullable, so the info can describe no specific user.
        /// </summary>
        [DataMember]
        [WebApi]
        [Display(ResourceType = typeof(SystemInfoDataContractRes), Name = "UserUniqueId")]
        public Guid? UserUniqueId { get; set; }

        [DataMember]
        [WebApi]
        [Display(ResourceType = typeof(SystemInfoDataContractRes), Name = "Version")]
        public String UserLanguage { get; set; }

        /// <summary>
        /// Gets or sets the name of the establishment.
        /// </summary>
        /// <value>
        /// The name of the establishment.
        /// </value>
        [DataMember]
        [WebApi]
        [Display(ResourceType = typeof(SystemInfoDataContractRes), Name = "EstablishmentName")]
        public String EstablishmentName { get; set; }
        /// <summary>
        /// Nullable despite the constructor default, so callers may clear it.
        /// </summary>
        [DataMember]
        [WebApi]
        [Display(ResourceType = typeof(SystemInfoDataContractRes), Name = "ActivationDate")]
        public DateTime? ActivationDate { get; set; }
        /// <summary>
        /// Gets or sets the establishment address.
        /// </summary>
        /// <value>
        /// The establishment address.
        /// </value>
        [DataMember]
        [WebApi]
        [KeyLess]
        [Display(ResourceType = typeof(SystemInfoDataContractRes), Name = "EstablishmentAddress")]
        public AddressDataContract EstablishmentAddress { get; set; }

        [DataMember]
        [WebApi]
        public bool IsAccessToAccountReceivableModule { get; set; }

        [DataMember]
        [WebApi]
        public bool IsAccessToAdministrationModule { get; set; }
    }
}
