/*
 * Copies a Contact's stored fields into the address-book data contract used outside the view
 * model.
 */
using Pharmacy.DataContract.AddressBook;

namespace Pharmacy.Presentation.Module.Communications.Models
{
    public static class ContactExtensions
    {
        /// <summary>
        /// DisplayName and the derived name values are not copied; calling this on a null contact
        /// throws NullReferenceException when the first property is read.
        /// </summary>
        public static AddressBookContactDataContract ToDataContract(this Contact localEntity)
        {
            var dataContract = new AddressBookContactDataContract()
            {
                Email = localEntity.Email,
                FirstName = localEntity.FirstName,
                LastName = localEntity.LastName,
                Username = localEntity.Username,
                Id = localEntity.Id,
                UniqueId = localEntity.UniqueId,
                Fax = localEntity.Fax
            };

            return dataContract;
        }
    }
}
