using Infrastructure.WPF.Collections;
using Infrastructure.WPF.ViewModelService.Validation;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Module.Communications.Models;
using Pharmacy.Presentation.Module.Communications.Utils;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Pharmacy.Presentation.Module.Communications.Interface
{
    /// <summary>
    /// This interface is used for Address Book View
    /// </summary>
    public interface IAddressBookViewModel
        : IContainerViewModel
    {
        /// <summary>
        /// The view will use the contact when a selection is done.
        /// </summary>
        event EventHandler<EventArgs<Contact>> ContactSelected;

        /// <summary>
        /// This is the list of contacts that the viewModel use internaly.
        /// </summary>
        ObservableCollection<Contact> Contacts { get; }

        /// <summary>
        /// The view use this class to do filtering.
        /// </summary>
        AutoRefreshCollectionViewSource ContactsView { get; set; }

        /// <summary>
        /// When double click or "Continue" button is clicked this property is filled
        /// </summary>
        Contact SelectedContact { get; set; }

        /// <summary>
        /// Command to change the state in the SelectContact state, and update the SelectedContact.
        /// </summary>
        DelegateCommand<Contact> SelectContactCommand { get; }

        /// <summary>
        /// Return a contact for the corresponding email address in the Contacts list.
        /// </summary>
        /// <param name="emailAddress">The wanted address</param>
        /// <returns>The contact with the corresponding address</returns>
        Contact GetContactByEmailAddress(string emailAddress);
        /// <summary>
        /// Return a contact for the corresponding fax number in the Contacts list.
        /// </summary>
        /// <param name="faxNumber">The wanted fax number</param>
        /// <returns>The contact with the corresponding number</returns>
        Contact GetContactByFaxNumber(string faxNumber);

        /// <summary>
        /// Also raised for FilterText changes so the view can refresh.
        /// </summary>
        event PropertyChangedEventHandler PropertyChanged;

        string FilterText { get; set; }

        /// <summary>
        /// Returns true when the contact matches the current FilterText.
        /// </summary>
        bool ApplyFilterToContact(Contact c);
    }
}
