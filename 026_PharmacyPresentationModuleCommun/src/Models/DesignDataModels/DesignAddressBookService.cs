using Pharmacy.Presentation.Module.Communications.Controllers.Interfaces;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace Pharmacy.Presentation.Module.Communications.Models.DesignDataModels
{
    //
    // Summary:
    //     Implements the IAddressBookController interface with empty design-time behaviour.
    public class DesignAddressBookService : IAddressBookController
    {
        //
        // Summary:
        //     Gets the collection of contacts.
        public ObservableCollection<Contact> Contacts
        {
            get
            {
                // May return null if the setter was given null.
                return _contacts;
            }
            set
            {
                // Assigning here raises neither PropertyChanged nor ContactsChanged, so a view
                // bound to the earlier collection keeps showing that one.
                _contacts = value;
            }
        }

        //
        // Summary:
        //     Occurs when a property value changes.
        public event PropertyChangedEventHandler PropertyChanged;

        //
        // Summary:
        //     Occurs when the contact collection changes.
        public event EventHandler ContactsChanged;

        //
        // Summary:
        //     Initializes a new instance of the DesignAddressBookService class.
        public DesignAddressBookService() { }
        //
        // Summary:
        //     Loads contacts from a data source.
        public void LoadContacts() { }
        //
        // Summary:
        //     Adds a new contact to the collection.
        //
        // Parameters:
        //   contact:
        //     The contact to add.
        public void AddContact(Contact contact) { }
        //
        // Summary:
        //     Updates an existing contact in the collection.
        //
        // Parameters:
        //   contact:
        //     The contact to update.
        public void UpdateContact(Contact contact) { }
        //
        // Summary:
        //     Deletes a contact from the collection.
        //
        // Parameters:
        //   contact:
        //     The contact to delete.
        public void DeleteContact(Contact contact) { }

        /// <summary>
        /// Starts as an empty collection, so designers binding to Contacts see zero items rather
        /// than null. The add, update and delete methods never touch it; only the setter changes
        /// what it holds.
        /// </summary>
        private ObservableCollection<Contact> _contacts = new ObservableCollection<Contact>();

    }
}
