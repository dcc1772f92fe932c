/*
 * An address book view that passes nearly all of its data, commands, lookups and property-change
 * notifications through to a view model created in the constructor. It also serves the view
 * model's contact view as the fixed token source for an auto-complete text box. Listeners learn of
 * a choice through the Selected event, which fires when the view model reports a chosen contact or
 * when Return is released in the contacts list.
 */
namespace Pharmacy.Presentation.Module.Communications.Views
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Windows.Input;
    using Infrastructure.WPF.TokenizedTextBox.Implementation;
    using Microsoft.Practices.Prism.Commands;
    using Pharmacy.Presentation.Helpers;
    using Pharmacy.Presentation.Module.Communications.Interface;
    using Pharmacy.Presentation.Module.Communications.Models;
    using Pharmacy.Presentation.Module.Communications.Views.Interfaces;

    public partial class AddressBook : IAddressBook, ITokenAutoCompleteView, INotifyPropertyChanged, ITokenAutoCompleteViewStaticSource
    {
        public AddressBook()
        {
            // The view model is created first, because the subscription below and every forwarding
            // member read it.
            ViewModel = ViewModelCreator.TryCreateByInterface<IAddressBookViewModel>();
            InitializeComponent();
            DataContext = ViewModel;
            ContactsList.PreviewKeyUp += ContactsListPreviewKeyUp;

            // Re-raises the view model's choice as Selected, so a listener of Selected alone hears
            // both kinds of choice.
            ViewModel.ContactSelected += ViewModelContactSelected;
        }

        private void ViewModelContactSelected(object sender, Utils.EventArgs<Contact> e)
        {
            OnSelected(e);
        }

        private void ContactsListPreviewKeyUp(object sender, KeyEventArgs e)
        {
            // Only Return raises Selected, and the key event arguments are passed on, so handlers
            // get no contact from them.
            if (e.Key == System.Windows.Input.Key.Return)
                OnSelected(e);
        }

        #region Implementation of IAddressBook
        #region Events

        public event EventHandler<System.EventArgs> Selected;
        public event EventHandler<Utils.EventArgs<Contact>> ContactSelected
        {
            // Handlers are attached to the view model that is current at the time, so replacing
            // ViewModel later leaves them on the old one.
            add { ViewModel.ContactSelected += value; }
            remove { ViewModel.ContactSelected -= value; }
        }

        #endregion
        #region Event Invokers

        public void OnSelected(System.EventArgs e)
        {
            // Copying to a local keeps an unsubscribe between the null check and the call from
            // clearing the handler.
            EventHandler<System.EventArgs> handler = Selected;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        #endregion
        #region Properties

        protected IAddressBookViewModel ViewModel
        {
            get;
            set;
        }

        public ObservableCollection<Contact> Contacts
        {
            get { return ViewModel.Contacts; }
        }

        public Infrastructure.WPF.Collections.AutoRefreshCollectionViewSource ContactsView
        {
            get
            {
                return ViewModel.ContactsView;
            }
            set
            {
                ViewModel.ContactsView = value;
            }
        }

        public Contact SelectedContact
        {
            get { return ViewModel.SelectedContact; }
            set { ViewModel.SelectedContact = value; }
        }

        public DelegateCommand<Contact> SelectContactCommand
        {
            get { return ViewModel.SelectContactCommand; }
        }
        #endregion
        #region Public Methods and Operators

        public Contact GetContactByEmailAddress(string emailAddress)
        {
            return ViewModel.GetContactByEmailAddress(emailAddress);
        }

        public Contact GetContactByFaxNumber(string faxNumber)
        {
            return ViewModel.GetContactByFaxNumber(faxNumber);
        }

        public event PropertyChangedEventHandler PropertyChanged
        {
            add { ViewModel.PropertyChanged += value; }
            remove { ViewModel.PropertyChanged -= value; }
        }
        #endregion

        #endregion

        #region Implementation of ITokenAutoCompleteViewStaticSource
        public ITokenCollectionProvider SelectedTokenCollectionProvider { get; set; }
        public System.ComponentModel.ICollectionView Tokens
        {
            get
            {
                // Reads the live view of the view model's contact source, so the current item and
                // filtering follow it.
                return ((System.Windows.Data.CollectionViewSource)ViewModel.ContactsView).View;
            }
            set
            {
                throw new InvalidOperationException("Addressbook has a custom source.");
            }
        }

        public bool Filter(string searchString, object o)
        {
            // Each call overwrites the view model's shared FilterText before testing, so typing
            // "sm" filters the contact through the view model's rule for "sm".
            ViewModel.FilterText = searchString;

            return ViewModel.ApplyFilterToContact((Contact)o);
        }

        public void GetCurrentItems(Action<IEnumerable<object>> callback)
        {
            // Hands back only the current item in a one-element collection, which holds a single
            // null when nothing is current.
            callback(new ObservableCollection<object> { Tokens.CurrentItem });
        }
        #endregion
    }
}
