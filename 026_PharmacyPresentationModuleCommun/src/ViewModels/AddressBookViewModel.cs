/*
 * Shows an address book's contacts so the user can filter, select and look them up. The contacts
 * come from an IAddressBookController: the one resolved from the container, or a
 * DesignAddressBookService with sample data in the designer. ContactsView wraps that collection.
 * It groups contacts by AlphabeticalSortGroup, sorts them by group and then Name, and filters them
 * through ApplyFilterToContact. The view is rebuilt each time the controller reports that Contacts
 * changed. The fax-preference event sets IsLookingForFaxContact, which sets DisableIfMissingFax on
 * every contact and changes which fields the filter searches. Choosing a contact raises
 * ContactSelected.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using Infrastructure.Common.Helpers;
using Infrastructure.WPF.Collections;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Module.Communications.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Communications.Events;
using Pharmacy.Presentation.Module.Communications.Interface;
using Pharmacy.Presentation.Module.Communications.Models;
using Pharmacy.Presentation.Module.Communications.Utils;
using Pharmacy.Presentation.Module.Communications.Models.DesignDataModels;
using System.ComponentModel;
using System.Windows.Data;
using Unity;
using Infrastructure.WPF;

namespace Pharmacy.Presentation.Module.Communications.ViewModels
{
    public class AddressBookViewModel : ContainerViewModel, IAddressBookViewModel
    {
        #region Fields
        /// <summary>
        /// The controller owns the contact collection. Contacts forwards to it, so whatever the
        /// controller holds is what this view model shows.
        /// </summary>
        private readonly IAddressBookController _addressBookController;

        public event EventHandler<EventArgs<Contact>> ContactSelected;

        protected void RaiseContactSelected(EventArgs<Contact> e)
        {
            // Copying the delegate to a local first means a handler removed between the null check
            // and the call cannot cause a null invocation.
            var handler = ContactSelected;
            if (handler != null) handler(this, e);
        }


        /// <summary>
        /// The lookup methods, Add and Delete lock this object around their access to Contacts.
        /// </summary>
        protected object SyncRoot = new object();

        #endregion

        #region Constructor

        /// <summary>
        /// The controller must be assigned before the three setup calls below, because each of them
        /// uses it or Contacts.
        /// </summary>
        public AddressBookViewModel()
			: base(typeof(AddressBookViewModel).Name)
		{
            if (Infrastructure.WPF.Helpers.UI.IsInDesignMode)
		    {
                _addressBookController = new DesignAddressBookService();
                AddDesignModeData();
		    }
		    else
		    {
                _addressBookController = ViewModelFactory.ViewModelContainer.Resolve<IAddressBookController>();
		        // Keeps IsLookingForFaxContact in step with
		        // AddressBookSetFaxContactPreferenceEvent messages, which this view model does not
		        // publish itself.
		        EventManager.Subscribe<AddressBookSetFaxContactPreferenceEvent>(
		            addressBook => { IsLookingForFaxContact = addressBook.IsLookingForFaxContact; });
		    }

            SetupContactsChangeDetection();
            SetupContactCollectionView();
            InitCommands();
        }

        #endregion

        #region FilterText property (string, two-way)

        private string _filterText;
        public string FilterText
        {
            get { return _filterText; }
            set
            {
                if (_filterText == value) return;

                _filterText = value;
                RaisePropertyChanged(() => FilterText);
            }
        }
        #endregion

        #region Contacts property (ObservableCollection<Contact>, read-only)

        /// <summary>
        /// There is no backing field, so when the controller replaces its collection this property
        /// returns the new one at once. SetupContactCollectionView then raises the change
        /// notification.
        /// </summary>
        public ObservableCollection<Contact> Contacts
        {
            get { return _addressBookController.Contacts; }
        }
        #endregion

        #region FilteredContacts property (List<Contact>, two-way)
        private List<Contact> _filteredContacts = new List<Contact>();
        public List<Contact> FilteredContacts
        {
            get { return _filteredContacts; }
            set
            {
                if (ReferenceEquals(_filteredContacts, value)) return;

                _filteredContacts = value;
                RaisePropertyChanged(() => FilteredContacts);
            }
        }
        #endregion

        #region ContactsView property (AutoRefreshCollectionViewSource, two-way)

        private AutoRefreshCollectionViewSource _contactsView;
        public AutoRefreshCollectionViewSource ContactsView
        {
            get
            {
                return _contactsView;
            }
            set
            {
                if (Equals(_contactsView, value))
                    return;
                _contactsView = value;
                RaisePropertyChanged(() => ContactsView);
            }
        }
        #endregion

        #region SelectedContact property (Contact, two-way)
        private Contact _selectedContact;
        public Contact SelectedContact
        {
            get { return _selectedContact; }
            set
            {
                // Only a different instance counts as a change, so assigning the already selected
                // contact raises neither PropertyChanged nor ContactSelected.
                if (ReferenceEquals(_selectedContact, value)) return;

                _selectedContact = value;
                RaisePropertyChanged(() => SelectedContact);
                // Subscribers are notified after SelectedContact already holds the new value.
                RaiseContactSelected(new EventArgs<Contact>(SelectedContact));
            }
        }
        #endregion

        #region IsLookingForFaxContact property (bool, two-way)

        private bool _isLookingForFaxContact;

        /// <summary>
        /// Writes the current fax mode into every contact. It runs when the mode changes and after
        /// each view rebuild, so contacts in a newly supplied collection also get the flag.
        /// </summary>
        private void ResetFaxDisable()
        {
            foreach(var contact in Contacts)
            {
                contact.DisableIfMissingFax = _isLookingForFaxContact;
            }
        }

        public bool IsLookingForFaxContact
        {
            get { return _isLookingForFaxContact; }
            set
            {
                // The getter returns the field, so this compares the new value with the stored
                // value before anything is flagged or notified.
                if (IsLookingForFaxContact == value)
                    return;

                _isLookingForFaxContact = value;
                // The contacts are updated before the notification, so bindings that react to it
                // already see the new DisableIfMissingFax values.
                ResetFaxDisable();
                RaisePropertyChanged(() => IsLookingForFaxContact);
            }
        }

        #endregion

        #region Design-time Data

        /// <summary>
        /// The second sample has no Fax. Turning on fax mode at the end gives the designer a mix of
        /// contacts with DisableIfMissingFax set, with and without a fax number.
        /// </summary>
        private void AddDesignModeData()
        {
            Contacts.Add(new Contact
			{
				Email = "Clark.Kent@abc.com",
				Fax = "+1 123 654 7890",
				FirstName = "Clark",
				LastName = "Kent",
				UniqueId = Guid.NewGuid()
			});
            Contacts.Add(new Contact 
			{
				Email = "Jane.Doe@Alphabet.com",
				FirstName = "Jane",
				LastName = "Doe",
				UniqueId = Guid.NewGuid()
			});
            this.IsLookingForFaxContact = true;
        }
        #endregion

        #region Presentation methods

        private void SetupContactsChangeDetection()
        {
            // Only a PropertyChanged for Contacts triggers a rebuild; other property names are
            // ignored by the handler.
            _addressBookController.PropertyChanged += AddressBookControllerPropertyChanged;
            
        }

        private void AddressBookControllerContactsChanged(object sender, System.EventArgs e)
        {
            SetupContactCollectionView();
        }

        private void AddressBookControllerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The property name comes from an expression, so renaming Contacts keeps this
            // comparison correct.
            if (e.PropertyName == ExToString.MemberName<IAddressBookController>(x => x.Contacts))
                SetupContactCollectionView();
        }
        #endregion

        #region Commands

        protected void InitCommands()
        {
            SelectContactCommand = new DelegateCommand<Contact>(SelectContactCommandExecute, SelectContactCommandCanExecute);
        }

        #endregion

        #region Public Methods

        public Contact GetContactByEmailAddress(string emailAddress)
        {
            // Uses exact, case-sensitive equality and returns the first match, or null when there
            // is none.
            lock (SyncRoot)
                return Contacts.FirstOrDefault(s => s.Email == emailAddress);
        }

        public Contact GetContactByFaxNumber(string faxNumber)
        {
            // A contact matches if its raw Fax equals the argument, or if both values are equal
            // after PhoneNumberHelper.StripPhoneNumber. Differently formatted numbers can
            // therefore still be found.
            lock (SyncRoot)
                return Contacts.FirstOrDefault(s => s.Fax == faxNumber || PhoneNumberHelper.StripPhoneNumber(s.Fax) == PhoneNumberHelper.StripPhoneNumber(faxNumber));
        }

        public void Add(Contact contact)
        {
            lock(SyncRoot)
                Contacts.Add(contact);
        }

        public void Delete(Contact contact)
        {
            lock (SyncRoot)
                Contacts.Remove(contact);
        }

        #endregion

        #region ContactCollectionView

        /// <summary>
        /// Detaches the old view's grouping, sorting and filter handler before a fresh source is
        /// built around the current Contacts. The old source then no longer calls
        /// ContactsViewFilter.
        /// </summary>
        private void SetupContactCollectionView()
        {

            if (ContactsView != null)
            {
                ContactsView.GroupDescriptions.Clear();
                ContactsView.SortDescriptions.Clear();
                ContactsView.SortDescriptions.Clear();
                ContactsView.Filter -= ContactsViewFilter;
                ContactsView.View.Refresh();
            }

            ContactsView = null;
            ContactsView = new AutoRefreshCollectionViewSource { Source = Contacts };

            // Sorting on the grouping key first keeps the groups in ascending order. The second
            // sort orders contacts by Name within each group.
            ContactsView.GroupDescriptions.Add(
                new PropertyGroupDescription(ExToString.MemberName<Contact>(c => c.AlphabeticalSortGroup)));
            ContactsView.SortDescriptions.Add(
                new SortDescription(ExToString.MemberName<Contact>(c => c.AlphabeticalSortGroup), ListSortDirection.Ascending));
            ContactsView.SortDescriptions.Add(
                new SortDescription(ExToString.MemberName<Contact>(c => c.Name), ListSortDirection.Ascending));
            ContactsView.Filter += ContactsViewFilter;
            // Refreshing applies the new filter and sort straight away.
            ContactsView.View.Refresh();
            // A rebuild may bring in contacts that have not yet received the current fax-mode
            // flag.
            ResetFaxDisable();
            RaisePropertyChanged(() => Contacts);
        }

        private void ContactsViewFilter(object sender, FilterEventArgs e)
        {
            // The direct cast relies on the source being the Contacts collection, which holds only
            // Contact items.
            var contact = (Contact)e.Item;
            e.Accepted = CanShowContact(contact);
        }

        public DelegateCommand<Contact> SelectContactCommand { get; protected set; }

        private static bool SelectContactCommandCanExecute(Contact arg)
        {
            return true;
        }

        /// <summary>
        /// Assigning SelectedContact raises ContactSelected only when the instance changes. The
        /// explicit raise fires in every case, so picking the contact that is already selected
        /// still notifies listeners.
        /// </summary>
        private void SelectContactCommandExecute(Contact arg)
        {
            SelectedContact = arg;
            RaiseContactSelected(new EventArgs<Contact>(arg));
        }

        private bool CanShowContact(Contact c)
        {
            return !HaveFilterText() || ApplyFilterToContact(c);
        }

        /// <summary>
        /// A filter of two or more characters matches a substring anywhere; one character matches
        /// only at the start. For example, "A" matches first name "ANNA" but not "MARIA", while
        /// "AR" matches "MARIA". Email is searched only outside fax mode, and Fax only in fax mode.
        /// </summary>
        public bool ApplyFilterToContact(Contact c)
        {
            if (string.IsNullOrEmpty(_filterText))
                return true;

            // The cached fields are compared case-sensitively with this uppercased filter. Fax is
            // compared raw against the uppercased filter, and also after both are passed through
            // StripPhoneNumber when the filter is longer than one character.
            var filter = _filterText.ToUpper();
            if (_filterText.Length > 1)
            {
                return c.FirstNameUpperCaseCache.Contains(filter) || 
                    c.LastNameUpperCaseCache.Contains(filter) ||
                    (!IsLookingForFaxContact && c.EmailUpperCaseCache.Contains(filter)) ||
                    (IsLookingForFaxContact && c.Fax != null && c.Fax.Contains(filter)) || 
                    (IsLookingForFaxContact && c.Fax != null && PhoneNumberHelper.StripPhoneNumber(c.Fax) != null && PhoneNumberHelper.StripPhoneNumber(filter) != null && PhoneNumberHelper.StripPhoneNumber(c.Fax).Contains(PhoneNumberHelper.StripPhoneNumber(filter)));
            }
            
            return c.FirstNameUpperCaseCache.StartsWith(filter) || 
                c.LastNameUpperCaseCache.StartsWith(filter) ||
                (!IsLookingForFaxContact && c.EmailUpperCaseCache.StartsWith(filter)) ||
                (IsLookingForFaxContact && c.Fax != null && c.Fax.StartsWith(filter));
        }

        private bool HaveFilterText()
        {
            return !string.IsNullOrEmpty(_filterText);
        }

        #endregion
    }
}
