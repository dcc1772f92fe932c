/*
 * Request to create or update one client's address, holding the client key and the address to
 * store for it.
 */
using System;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using Infrastructure.DataContract.Commerce.Attributes;
using Infrastructure.DataContract.Resources.Commerce;

namespace Infrastructure.DataContract.Commerce
{
    public class CreateOrUpdateClientAddressDataContract
    {
        [DataMember]
        public Guid ClientUniqueId { get; set; }

        [DataMember]
        public AddressDataContract Address { get; set; }
    }
}
