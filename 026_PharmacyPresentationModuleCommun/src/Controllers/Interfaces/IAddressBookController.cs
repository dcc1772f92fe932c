/*
 * Contract for a controller that holds the observable contact list and applies add, update and
 * delete to it. PropertyChanged lets views notice when Contacts is replaced.
 */
using Pharmacy.Presentation.Module.Communications.Models;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Pharmacy.Presentation.Module.Communications.Controllers.Interfaces
{
    public interface IAddressBookController
    {
        ObservableCollection<Contact> Contacts { get; set; }

        void AddContact(Contact contact);
        void UpdateContact(Contact contact);
        void DeleteContact(Contact contact);

        event PropertyChangedEventHandler PropertyChanged;
    }
}
