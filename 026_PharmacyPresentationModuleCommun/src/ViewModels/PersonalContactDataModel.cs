/*
 * Wraps one address book contact for display, reading name, email and fax from Binding. Its update
 * and delete commands raise events that carry this model and its contract to whoever handles them.
 */
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Module.Communications.Events;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.AddressBook;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Communications.Interface;
using Pharmacy.Presentation.Module.Communications.Models;
using Pharmacy.Presentation.Module.Communications.Views;
using System.ComponentModel.Composition;

namespace Pharmacy.Presentation.Module.Communications.ViewModels
{
    public sealed class PersonalContactDataModel : ContainerViewModel<AddressBookContactDataContract>, IPersonalContactDataModel
    {
        private bool _isLookingForFaxContact;

        public DelegateCommand UpdateCommand { get; set; }

        public DelegateCommand DeleteCommand { get; set; }

        public PersonalContactDataModel()
            : base(typeof(HealthProviderDataModel).Name)
        {
            UpdateCommand = new DelegateCommand(UpdateCommandExecute);
            DeleteCommand = new DelegateCommand(DeleteCommandExecute);
        }

        public bool IsLookingForFaxContact
        {
            get
            {
                return _isLookingForFaxContact;
            }
            set
            {
                // The change notification is raised only when the value actually changes.
                if (IsLookingForFaxContact == value) return;
                _isLookingForFaxContact = value;
                RaisePropertyChanged(() => IsLookingForFaxContact);
            }
        }

        public bool CanSelectContact
        {
            get
            {
                // This is true only while a fax contact is being sought and the contact has a
                // non-blank fax number.
                return IsLookingForFaxContact && !string.IsNullOrWhiteSpace(FaxNumber);
            }
        }

        public string FullName
        {
            // The first and last names are joined with one space, and a null part becomes empty,
            // so FirstName "Ann" with no LastName yields "Ann " with a trailing space.
            get { return GetValue(() => $"{Binding.FirstName} {Binding.LastName}"); }
        }

        public string EmailAddress
        {
            get { return GetValue(() => Binding.Email); }
        }

        public string FaxNumber
        {
            get { return GetValue(() => Binding.Fax); }
        }

        public string DisplayName
        {
            // DisplayName currently returns the same text as FullName.
            get { return GetValue(() => FullName); }
        }

        private void UpdateCommandExecute()
        {
            // The event passes both this model and its contract, so a handler can act on the
            // contact without holding a reference to the view model.
            Raise(new PersonalContactDataModelEvent.UpdateEvent(this, Binding));
        }

        private void DeleteCommandExecute()
        {
            Raise(new PersonalContactDataModelEvent.DeleteEvent(this, Binding));
        }
    }
}
