using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Commerce.Attributes;
using Infrastructure.DataContract.Resources.Commerce;

namespace Infrastructure.DataContract.Commerce
{
    /// <summary>
    /// Client data contract.
    /// </summary>
    [DataContract]
    public class ClientDataContract : CommerceDataContractBase
    {
        /// <summary>
        /// Home label constant
        /// </summary>
        private const string HomeLabel = "Home";

        /// <summary>
        /// Initializes a new instance of the <see cref="ClientDataContract"/> class.
        /// </summary>
        public ClientDataContract()
        {
            // Both lists start empty so callers can add to them and read HomeAddress on a fresh
            // instance without a null check. The data contract serializer does not run
            // constructors, though, so these defaults do not apply to deserialized instances.
            Phones = new List<PhoneDataContract>();
            Addresses = new List<AddressDataContract>();
            // Default kind for a plain client. BusinessDataContract overwrites this in its own
            // constructor, which runs after this one.
            Type = Enum.ClientType.Client;
            // New clients are charged to their account by default. Only this constructor sets it;
            // deserialized instances take the value from the message.
            IsChargedToAccount = true;
        }

        /// <summary>
        /// Gets or sets the language.
        /// </summary>
        /// <value>
        /// The language.
        /// </value>
        [WebApi]
        [DataMember]
        [StringLength(25, ErrorMessageResourceType = typeof(ValidationRes), ErrorMessageResourceName = "Type_MaximumLength")]
        [Display(ResourceType = typeof(ClientDataContractRes), Name = "Language")]
        public string Language { get; set; }

        /// <summary>
        /// Gets or sets the email.
        /// </summary>
        /// <value>
        /// The email.
        /// </value>
        [WebApi]
        [DataMember]
        [StringLength(250, ErrorMessageResourceType = typeof(ValidationRes), ErrorMessageResourceName = "Type_MaximumLength")]
        [Display(ResourceType = typeof(ClientDataContractRes), Name = "Email")]
        public string Email { get; set; }

        /// <summary>
        /// Gets or sets the account unique identifier.
        /// </summary>
        /// <value>
        /// The account unique identifier.
        /// </value>
        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(ClientDataContractRes), Name = "AccountUniqueId")]
        public Guid? AccountUniqueId { get; set; }

        /// <summary>
        /// Gets or sets the payer unique identifier.
        /// </summary>
        /// <value>
        /// The payer unique identifier.
        /// </value>
        [DataMember]
        [Display(ResourceType = typeof(ClientDataContractRes), Name = "PayerUniqueId")]
        public Guid? PayerUniqueId { get; set; }

        /// <summary>
        /// Gets or sets the shipping information.
        /// </summary>
        /// <value>
        /// The shipping information.
        /// </value>
        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(ClientDataContractRes), Name = "Addresses")]
        public List<AddressDataContract> Addresses { get; set; }

        /// <summary>
        /// Gets the home shipping address.
        /// </summary>
        /// <value>
        /// The home shipping address.
        /// </value>
        public AddressDataContract HomeAddress
        {
            // Computed from Addresses and has no DataMember attribute, so it is never serialized
            // and always reflects the current list.
            get
            {
                // Matches the label exactly and case-sensitively, so an address labelled "home" is
                // not found. Returns null when no address carries the label, and when several do,
                // the first in list order wins. Throws if Addresses has been set to null, because
                // the constructor's empty list is the only guard against that.
                return Addresses.FirstOrDefault(a => a.Label == HomeLabel);
            }
        }

        /// <summary>
        /// Gets or sets the phones.
        /// </summary>
        /// <value>
        /// The phones.
        /// </value>
        [WebApi]
        [DataMember]
        [KeyLess]
        [Display(ResourceType = typeof(ClientDataContractRes), Name = "Phones")]
        public List<PhoneDataContract> Phones { get; set; }

        /// <summary>
        /// Gets or sets a flag indicating whether client is eligible to auto payment.
        /// </summary>
        /// <value>
        /// Is Elligible To Pre-Authorized Bill.
        /// </value>
        [WebApi]
        [DataMember]
        [KeyLess]
        [Display(ResourceType = typeof(ClientDataContractRes), Name = "IsElligibleToPreAuthorizedBill")]
        public bool? IsElligibleToPreAuthorizedBill { get; set; }

        /// <summary>
        /// Gets or sets the client's summary.
        /// </summary>
        /// <value>
        /// The summary.
        /// </value>
        [WebApi]
        [DataMember]
        [KeyLess]
        [Display(ResourceType = typeof(ClientDataContractRes), Name = "Summary")]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Used as a serialization contract")]
        public ClientSummaryDataContract Summary { get; set; }

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        /// <value>
        /// The type.
        /// </value>
        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(ClientDataContractRes), Name = "Type")]
        public Enum.ClientType Type { get; set; }

        /// <summary>
        /// Gets or sets the is charged to account flag.
        /// </summary>
        /// <value>
        /// The is charged to account flag.
        /// </value>
        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(ClientDataContractRes), Name = "IsChargedToAccount")]
        public bool IsChargedToAccount { get; set; }

        /// <summary>
        /// Gets or sets the default phone number.
        /// </summary>
        /// <value>
        /// The default phone number.
        /// </value>
        [WebApi]
        [DataMember]
        [StringLength(25, ErrorMessageResourceType = typeof(ClientDataContractRes), ErrorMessageResourceName = "PhoneNumber_MaximumLength")]
        [Display(ResourceType = typeof(ClientDataContractRes), Name = "DefaultPhoneNumber")]
        public string DefaultPhoneNumber { get; set; }
    }
}
