/*
 * Declares an address book view that adds contacts to token auto-completion and raises
 * property-change notifications. It exposes a contact collection, a collection view source, the
 * current selection and a selection command.
 */
using Infrastructure.WPF.Collections;
using Infrastructure.WPF.TokenizedTextBox.Implementation;
using Pharmacy.Presentation.Module.Communications.Models;
using Microsoft.Practices.Prism.Commands;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Pharmacy.Presentation.Module.Communications.Views.Interfaces
{
    public interface IAddressBook : ITokenAutoCompleteView, INotifyPropertyChanged
    {
        ObservableCollection<Contact> Contacts { get; }
        AutoRefreshCollectionViewSource ContactsView { get; set; }
        Contact SelectedContact { get; set; }

        DelegateCommand<Contact> SelectContactCommand { get; }

        /// <summary>
        /// Each lookup takes a single string key and returns one Contact rather than a collection.
        /// </summary>
        Contact GetContactByEmailAddress(string emailAddress);
        Contact GetContactByFaxNumber(string faxNumber);
    }
}
