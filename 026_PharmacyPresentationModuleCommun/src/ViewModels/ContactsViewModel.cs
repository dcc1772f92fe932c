/*
 * Drives the contacts address-book smart popup: it lists global health providers and personal
 * contacts, searches both through IMessagingController, and hands a personal contact back to
 * whoever opened the popup. A Contacts show event that carries a response callback stores that
 * callback and calls PrepareAddressBook, which clears both lists and reloads personal contacts
 * only. The LaunchSearch command is the only path that also queries the global directory, while
 * editing Criteria re-runs only the personal search. Results arrive through SearchCallback and
 * SearchCallbackPersonal, which wrap each contract in a data model and append it. Add or cancel
 * invokes the stored callback, then publishes a hide event and clears the callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;
using Infrastructure.DataContract.Search;
using Infrastructure.WPF.ViewModelService;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Pharmacy.Common.Helper;
using Pharmacy.DataContract.AddressBook;
using Pharmacy.DataContract.TorsaTro;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.Module.Communications.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Communications.Interface;
using Pharmacy.Presentation.Module.Communications.Events;
using Pharmacy.Presentation.PrismEvent;

namespace Pharmacy.Presentation.Module.Communications.ViewModels
{
    public class ContactsViewModel : ContainerViewModel
    {
        #region Fields

        /// <summary>
        /// Tab positions read by AddContactCommandCanExecute to pick which selection must be valid;
        /// PrepareAddressBook opens on the personal tab (0).
        /// </summary>
        private const int GlobalAddressBookTabIndex = 1;
        private const int PersonalContactsTabIndex = 0;
        private string _criteria;
        private readonly IMessagingController _messagingController;
        private readonly ObservableConcurrentCollection<IHealthProviderDataModel> _healthProviders;
        private readonly ObservableConcurrentCollection<IPersonalContactDataModel> _personalContacts;
        private IHealthProviderDataModel _selectedHealthProvider;
        private IPersonalContactDataModel _selectedPersonalContact;
        /// <summary>
        /// Set only from a Contacts show event with a callback; CloseAddressBook nulls it, so an
        /// add or cancel without a new show event reports to nobody.
        /// </summary>
        private Action<SmartPopupResponse<IPersonalContactDataModel>> _responseCallback;
        /// <summary>
        /// Created on first access of MessagingErrorViewModel; that one instance is also handed to
        /// every health provider item built in SearchCallback.
        /// </summary>
        private readonly Lazy<IMessagingErrorViewModel> _messagingErrorViewModelFactory;
        private bool _isLookingForFaxContact;
        private bool _isSearching;
        private bool _isSearchingPersonal;
        private bool _canEdit;
        private int _selectedTabIndex;
        #endregion

        #region Properties
        public ObservableConcurrentCollection<IHealthProviderDataModel> HealthProviders
        {
            get
            {
                return _healthProviders;
            }
        }

        public ObservableConcurrentCollection<IPersonalContactDataModel> PersonalContacts
        {
            get
            {
                return _personalContacts;
            }
        }

        public IMessagingErrorViewModel MessagingErrorViewModel
        {
            get
            {
                return _messagingErrorViewModelFactory.Value;
            }
        }
        #endregion

        #region Constructor

        public ContactsViewModel(IMessagingController messagingController)
            : base(typeof(ContactsViewModel).Name)
        {
            _healthProviders = new ObservableConcurrentCollection<IHealthProviderDataModel>();
            _personalContacts = new ObservableConcurrentCollection<IPersonalContactDataModel>();

            _messagingController = messagingController;
            _messagingErrorViewModelFactory = GetViewModelFactory<IMessagingErrorViewModel>(true);

            CloseAddressBookCommand = new DelegateCommand(CloseAddressBookCommandExecute);
            // The bool? parameter is the double-click flag forwarded into the hide event;
            // CanExecute ignores it.
            AddContactCommand = new DelegateCommand<bool?>(AddContactCommandExecute, AddContactCommandCanExecute);
            NewPersonalContactCommand = new DelegateCommand(NewPersonalContactCommandExecute);
            LaunchSearch = new DelegateCommand(() => OnLaunchSearch(false, true));
            // Fax mode is pushed from outside and copied onto every listed item by the
            // IsLookingForFaxContact setter.
            EventManager.Subscribe<AddressBookSetFaxContactPreferenceEvent>(b => { IsLookingForFaxContact = b.IsLookingForFaxContact; });
            // Deactivating the application closes the popup as a cancellation, so a waiting caller
            // still receives a response.
            EventManager.Subscribe<PrismEvent.ApplicationInactiveEvent>(_ => { CloseAddressBookCommandExecute(); });
            EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(e =>
            {
                // Hide events, other popup types and show events without a response callback are
                // ignored, leaving the address book unprepared.
                if (e.Show && e.SmartPopupType == ShellRibbonMenuSmartPopupType.Contacts)
                {
                    var callbackEvent = e as PrismEvent.ShowShellRibbonMenuSmartPopupEventWithResponseCallback<IPersonalContactDataModel>;
                    if (callbackEvent != null)
                    {
                        _responseCallback = callbackEvent.ResponseCallback;
                        PrepareAddressBook();
                    }
                }
            });
        }

        #endregion Constructor

        #region Commands
        public DelegateCommand<bool?> AddContactCommand { get; set; }
        
        public DelegateCommand NewPersonalContactCommand { get; set; }
        
        public DelegateCommand CloseAddressBookCommand { get; protected set; }
        
        public DelegateCommand LaunchSearch { get; protected set; }

        #endregion Commands

        #region Properties

        /// <summary>
        /// Turned off while the add/edit contact popup is open and back on when it answers.
        /// </summary>
        public bool CanEdit
        {
            get
            {
                return _canEdit;
            }
            set
            {
                if (value != _canEdit)
                {
                    _canEdit = value;
                    RaisePropertyChanged(() => CanEdit);
                }
            }
        }

        public bool IsLookingForFaxContact
        {
            get { return _isLookingForFaxContact; }
            set
            {
                // Unchanged value returns early, skipping the item loops and notifications.
                if (IsLookingForFaxContact == value) return;
                _isLookingForFaxContact = value;
                if (HealthProviders != null)
                {
                    foreach (IHealthProviderDataModel a in HealthProviders)
                    {
                        a.IsLookingForFaxContact = value;
                    }
                }

                if (PersonalContacts != null)
                {
                    foreach (IPersonalContactDataModel a in PersonalContacts)
                    {
                        a.IsLookingForFaxContact = value;
                    }
                }

                RaisePropertyChanged(() => IsLookingForFaxContact);
                // Items now carry the new flag, so Add's enabled state is re-queried.
                AddContactCommand.RaiseCanExecuteChanged();
            }
        }
        #endregion Properties

        #region Public Method

        /// <summary>
        /// Starts a popup session: cancels pending searches, clears both lists and the error
        /// banner, then loads personal contacts; the global list stays empty until LaunchSearch
        /// runs.
        /// </summary>
        public void PrepareAddressBook()
        {
            CanEdit = true;

            ResetSearch();
            ResetSearchPersonal();

            // If Criteria was not already empty its setter fires a non-direct personal search;
            // e.g. on first open _criteria is null, so a search starts here and the next line
            // cancels it via ResetSearchPersonal and restarts it as direct.
            Criteria = string.Empty;
            OnLaunchSearch(true, true);

            RaisePropertyChanged(() => IsAddContactVisible);

            // The setter has no equality check, so this always re-raises and re-evaluates Add.
            SelectedTabIndex = PersonalContactsTabIndex;
        }
        #endregion Public Method

        #region Private Methods

        /// <summary>
        /// Only the global search is cancelled and cleared here; the personal list is kept until
        /// the next PrepareAddressBook.
        /// </summary>
        private void CloseAddressBook(bool? isDoubleClick)
        {
            ResetSearch();
            // A null double-click flag is sent as false.
            ShowShellRibbonMenuSmartPopupEvent closeSmartPopupEvent = new PrismEvent.ShowShellRibbonMenuSmartPopupEventWithData<bool>()
            {
                Show = false,
                SmartPopupType = ShellRibbonMenuSmartPopupType.Contacts,
                AdditionalData = isDoubleClick ?? false
            };
            EventManager.Publish(closeSmartPopupEvent);
            // Cleared after publishing so no further response can reach the previous caller.
            _responseCallback = null;
        }

        #endregion Private Methods
        
        #region Commands method

        private void CloseAddressBookCommandExecute()
        {
            // The caller gets a cancelled response before the popup is hidden.
            if (_responseCallback != null) _responseCallback(SmartPopupResponseExtensions.CancelledResponse<IPersonalContactDataModel>());
            CloseAddressBook(false);
        }
        
        private void AddContactCommandExecute(bool? isDoubleClick)
        {
            // Re-checks the rule because Execute can be reached without a CanExecute check; when
            // not allowed nothing is sent and the popup stays open.
            if (!AddContactCommandCanExecute(isDoubleClick)) return;
            // The response carries SelectedPersonalContact, whichever tab is selected.
            if (_responseCallback != null) _responseCallback(new SmartPopupResponse<IPersonalContactDataModel>(SelectedPersonalContact));
            CloseAddressBook(isDoubleClick);
        }

        private bool AddContactCommandCanExecute(bool? isDoubleClick)
        {
            // Tab 1 needs a selected health provider whose CanSelectContact is true; any other
            // index checks the personal selection, e.g. index 0 with no personal selection gives
            // false.
            return SelectedTabIndex == GlobalAddressBookTabIndex ? SelectedHealthProvider != null && SelectedHealthProvider.CanSelectContact : SelectedPersonalContact != null && SelectedPersonalContact.CanSelectContact;
        }

        public bool IsAddContactVisible
        {
            get { return true; }
        }

        #endregion Commands method

        #region Criteria

        public string Criteria
        {
            get
            {
                return _criteria;
            }
            set
            {
                // An unchanged value triggers no search.
                if (_criteria == value) return;
                _criteria = value;
                RaisePropertyChanged(() => Criteria);
                // Each change re-runs only the personal search, non-direct.
                OnCriteriaChanged(Criteria);
            }
        }

        public bool IsSearching
        {
            get { return _isSearching; }
            set
            {
                if (value.Equals(_isSearching)) return;
                _isSearching = value;
                RaisePropertyChanged(() => IsSearching);
            }
        }

       public bool IsSearchingPersonal
        {
            get { return _isSearchingPersonal; }
            set
            {
                if (value.Equals(_isSearchingPersonal)) return;
                _isSearchingPersonal = value;
                RaisePropertyChanged(() => IsSearchingPersonal);
            }
        }

        public void OnCriteriaChanged(string criteria)
        {
            OnLaunchSearch(true, false);
        }

        /// <summary>
        /// onlyPersonalTab skips the global directory; direct is passed through to the controller
        /// unchanged. The personal side is always reset and searched, even for blank criteria,
        /// since StartSearchPersonal has no blank check.
        /// </summary>
        private void OnLaunchSearch(bool onlyPersonalTab, bool direct)
        {
            if (!onlyPersonalTab)
            {
                ResetSearch();
                if (string.IsNullOrWhiteSpace(Criteria))
                {
                    // Blank criteria list favorites instead, and the favorites arrive through the
                    // same SearchCallback as search results.
                    _messagingController.ListFavorites(SearchCallback, () => { IsSearching = true; });
                }
                else
                {
                    StartSearch(Criteria, direct);
                }
            }
            ResetSearchPersonal();
            StartSearchPersonal(Criteria, direct);
        }

        /// <summary>
        /// Cancels the pending provider search, empties the list and passes null to
        /// RefreshResponse, which collapses the error banner.
        /// </summary>
        private void ResetSearch()
        {
            _messagingController.CancelSearchHealthProvider();
            IsSearching = false;
            HealthProviders.Clear();
            MessagingErrorViewModel.RefreshResponse(null);
        }

        private void ResetSearchPersonal()
        {
            _messagingController.CancelSearchPersonalHealthProvider();
            IsSearchingPersonal = false;
            PersonalContacts.Clear();
        }

        private void StartSearch(string criteria, bool direct = false)
        {
            // Blank criteria make no controller call, so IsSearching stays false.
            if (string.IsNullOrWhiteSpace(criteria)) return;

            var searchCriteria = new SearchCriteriaDataContract { Keywords = criteria };

            // The last lambda raises the busy flag when the controller starts the search;
            // SearchCallback lowers it.
            _messagingController.SearchHealthProvider(searchCriteria, SearchCallback, direct, () => { IsSearching = true; });
        } 
        #endregion Criteria

        #region Provider Callback

        /// <summary>
        /// Clears the busy flag, shows or hides the error for result.Exception, then appends
        /// providers ordered by "First Last" full name to the list emptied earlier by ResetSearch.
        /// </summary>
        public void SearchCallback(TorsaTroSearchHealthProviderResponseDataContract result)
        {
            IsSearching = false;
            MessagingErrorViewModel.RefreshResponse(result.Exception);

            // An empty or null provider list still updates the error banner but adds nothing.
            if (result.HealthProviders == null || !result.HealthProviders.Any()) return;

            foreach (HealthProviderDataContract healthProviderDataContract in result.HealthProviders.OrderBy(i=>i.HealthProfessional.FullName(FullNameFormat.FirstSpaceLast, true)))
            {
                var item = ViewModelFactory.GetViewModelFactory<IHealthProviderDataModel>();
                item.MessagingErrorViewModel = MessagingErrorViewModel;
                item.Binding = healthProviderDataContract;
                // New items take the current fax mode so they match items already updated by the
                // IsLookingForFaxContact setter.
                item.IsLookingForFaxContact = IsLookingForFaxContact;
                HealthProviders.Add(item);
            }
        }
        #endregion Provider Callback

        #region Personal contact Callback

        private void StartSearchPersonal(string criteria, bool direct = false)
        {
            // Filters are requested only when the public fax contact directory configuration is
            // off.
            bool addfilters = !ViewModelFactory.ApplicationContext.GetConfiguration<bool>(ConfigurationProperty.ActivatePublicFaxContactDirectory);
            var searchCriteria = new SearchCriteriaDataContract { Keywords = criteria };

            _messagingController.SearchPersonalHealthProvider(searchCriteria, SearchCallbackPersonal, direct, () => { IsSearchingPersonal = true; }, addfilters);
        }

        /// <summary>
        /// Clears the busy flag and appends contacts ordered by FirstName; a null or empty result
        /// adds nothing.
        /// </summary>
        public void SearchCallbackPersonal(List<AddressBookContactDataContract> result)
        {
            IsSearchingPersonal = false;
            if (result == null || !result.Any()) return;

            foreach (AddressBookContactDataContract addressBookContactDataContract in result.OrderBy(i => i.FirstName))
            {
                var item = ViewModelFactory.GetViewModelFactory<IPersonalContactDataModel>();
                // Each item's update and delete events are routed to the callbacks below.
                Subscribe<Events.PersonalContactDataModelEvent.UpdateEvent>(item, PersonalContactUpdateEventCallback);
                Subscribe<Events.PersonalContactDataModelEvent.DeleteEvent>(item, PersonalContactDeleteEventCallback);
                item.Binding = addressBookContactDataContract;
                item.IsLookingForFaxContact = IsLookingForFaxContact;
                PersonalContacts.Add(item);
            }
        }

        /// <summary>
        /// Deletes through the controller, then removes the first listed item with the same
        /// UniqueId; First throws if no listed item matches.
        /// </summary>
        private void PersonalContactDeleteEventCallback(Events.PersonalContactDataModelEvent.DeleteEvent deleteEvent)
        {
            _messagingController.DeleteAddressBookContact(deleteEvent.Argument);
            PersonalContacts.Remove(PersonalContacts.First(i => i.Binding.UniqueId == deleteEvent.Argument.UniqueId));
        }

        /// <summary>
        /// Reopens the add/edit popup on the edited contact; the list reloads only if that popup is
        /// not cancelled.
        /// </summary>
        private void PersonalContactUpdateEventCallback(Events.PersonalContactDataModelEvent.UpdateEvent updateEvent)
        {
            AddEditContact(updateEvent.Argument);
        }
        #endregion Personal contact Callback

        #region Tabs Events

        #region Index

        /// <summary>
        /// No equality check, so every set re-raises and re-evaluates Add.
        /// </summary>
        public int SelectedTabIndex
        {
            get { return _selectedTabIndex; }
            set
            {
                _selectedTabIndex = value;
                RaisePropertyChanged(() => SelectedTabIndex);
                AddContactCommand.RaiseCanExecuteChanged();
            }
        }
        #endregion Index

        #region Global   

        /// <summary>
        /// Changing the selection re-evaluates whether Add is allowed on the global tab.
        /// </summary>
        public IHealthProviderDataModel SelectedHealthProvider
        {
            get
            {
                return _selectedHealthProvider;
            }
            set
            {
                _selectedHealthProvider = value;
                RaisePropertyChanged(() => SelectedHealthProvider);
                AddContactCommand.RaiseCanExecuteChanged();
            }
        }

        #endregion Global

        #region Personal

        /// <summary>
        /// Changing the selection re-evaluates whether Add is allowed on the personal tab.
        /// </summary>
        public IPersonalContactDataModel SelectedPersonalContact
        {
            get
            {
                return _selectedPersonalContact;
            }
            set
            {
                _selectedPersonalContact = value;
                RaisePropertyChanged(() => SelectedPersonalContact);
                AddContactCommand.RaiseCanExecuteChanged();
            }
        }

        private void NewPersonalContactCommandExecute()
        {
            // An empty contract makes the shared editor act as "new contact".
            AddEditContact(new AddressBookContactDataContract());
        }

        /// <summary>
        /// Disables editing and publishes an AddEditContact show event carrying the contact; its
        /// callback re-enables editing and, unless cancelled, reloads personal contacts with a
        /// direct search.
        /// </summary>
        private void AddEditContact(AddressBookContactDataContract contact)
        {
            CanEdit = false;
            var setPersonalContactSmartPopup = new PrismEvent.ShowShellRibbonMenuSmartPopupEventWithDataAndResponseCallback<AddressBookContactDataContract, EmptyDataContract>
                                                   {
                                                       Show = true,
                                                       SmartPopupType = ShellRibbonMenuSmartPopupType.AddEditContact,
                                                       AdditionalData = contact,
                                                       ResponseCallback = response =>
                                                                              {
                                                                                  CanEdit = true;
                                                                                  if (!response.IsCancelled)
                                                                                      OnLaunchSearch(true, true);
                                                                              }
                                                   };
            EventManager.Publish<ShowShellRibbonMenuSmartPopupEvent>(setPersonalContactSmartPopup);
        }
        #endregion Personal 

        #endregion Tabs Events
    }
}
