/*
 * Backs the popup that adds or edits an address-book contact. It opens when a show event of the
 * AddEditContact type arrives with a contact and a response callback. The contact becomes Binding
 * and the callback is kept. Field setters write straight into Binding and clear any error on
 * display. Saving chooses add or update from the contact's UniqueId, answers the callback and
 * closes. Cancelling, or the application going inactive, sends a cancelled response instead.
 * ClosePopup then drops the callback.
 */
using System;
using System.Linq.Expressions;
using Pharmacy.DataContract.AddressBook;
using Pharmacy.Presentation.PrismEvent;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Pharmacy.Presentation.Module.Communications.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Communications.Interface;
using Pharmacy.Presentation.Container;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.Presentation.Model;

namespace Pharmacy.Presentation.Module.Communications.ViewModels
{
    public class AddEditContactViewModel : ContainerViewModel<AddressBookContactDataContract>
    {
        private readonly IMessagingController _messagingController;
        /// <summary>
        /// Lazy, so the error view model is only built the first time something reads
        /// MessagingErrorViewModel.
        /// </summary>
        private readonly Lazy<IMessagingErrorViewModel> _messagingErrorViewModelFactory;
        /// <summary>
        /// Set by the opening event and set back to null in ClosePopup. The null-conditional
        /// invokes below tolerate it being unset.
        /// </summary>
        private Action<SmartPopupResponse<EmptyDataContract>> _responseCallback;

        public IMessagingErrorViewModel MessagingErrorViewModel => _messagingErrorViewModelFactory.Value;

        public AddEditContactViewModel(IMessagingController messagingController) : base(typeof(AddEditContactViewModel).Name)
        {
            _messagingController = messagingController;
            _messagingErrorViewModelFactory = GetViewModelFactory<IMessagingErrorViewModel>();
            
            SaveCommand = new DelegateCommand(SaveCommandExecute, SaveCommandCanExecute);
            CloseCommand = new DelegateCommand(CloseCommandExecute);
            // Going inactive counts as a cancel, so a waiting caller still receives a cancelled
            // response.
            EventManager.Subscribe((ApplicationInactiveEvent _) => CloseCommandExecute());

            EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(e =>
            {
                // Hide events and events for other popup types are ignored.
                if (!e.Show || e.SmartPopupType != ShellRibbonMenuSmartPopupType.AddEditContact) return;
                // A show event without the data-and-callback payload gets past the first check but
                // changes nothing, so the earlier Binding and callback stay in place.
                if (e is ShowShellRibbonMenuSmartPopupEventWithDataAndResponseCallback<AddressBookContactDataContract, EmptyDataContract> data)
                {
                    Binding = data.AdditionalData;
                    _responseCallback = data.ResponseCallback;
                }
            });
        }

        public override AddressBookContactDataContract Binding
        {
            get => base.Binding;
            set
            {
                ResetError();

                base.Binding = value;

                // An empty property name tells WPF bindings that every property changed.
                // FirstName, EditorTitle and the rest therefore reread the new contact.
                RaisePropertyChanged(string.Empty);
                SaveCommand.RaiseCanExecuteChanged();
            }
        }

        public string EditorTitle 
        {
            get
            {
                // A contact whose UniqueId is Guid.Empty gets the add title. Any other contact
                // gets the edit title.
                return IsNewContact() ?
                    Resources.AddEditContactViewModel.AddContact :
                    Resources.AddEditContactViewModel.EditContact;
            }
        }

        public DelegateCommand SaveCommand { get; set; }

        private bool SaveCommandCanExecute()
        {
            // Only first and last name are required; Email and Fax may be blank. IsNullOrEmpty is
            // used, so a name made only of spaces is accepted.
            return !string.IsNullOrEmpty(FirstName) && !string.IsNullOrEmpty(LastName);
        }

        private bool IsNewContact()
        {
            return GetValue(() => Binding.UniqueId == Guid.Empty);
        }

        private void SaveCommandExecute()
        {
            // Clears the previous failure before retrying, so an old error does not stay next to a
            // new result.
            ResetError();
            
            try
            {
                if (IsNewContact())
                {
                    _messagingController.AddAddressBookContact(Binding);
                }
                else
                {
                    _messagingController.UpdateAddressBookContact(Binding);
                }
                
                // Reached only if the add or update call returned without throwing, so the caller
                // is told of success only after the controller accepted the contact.
                _responseCallback?.Invoke(new EmptyDataContract());

                ClosePopup();
            }
            catch (Exception e)
            {
                // On failure the popup stays open with the error shown and the callback kept. The
                // user can correct the fields and save again.
                MessagingErrorViewModel.RefreshResponse(e);
            }
        }

        public DelegateCommand CloseCommand { get; set; }

        private void CloseCommandExecute()
        {
            _responseCallback?.Invoke(SmartPopupResponseExtensions.CancelledResponse<EmptyDataContract>()); 
            ClosePopup();
        }

        private void ClosePopup()
        {
            var showShellPopup = new ShowShellRibbonMenuSmartPopupEvent
            {
                Show = false,
                SmartPopupType = ShellRibbonMenuSmartPopupType.AddEditContact
            };
            EventManager.Publish(showShellPopup);
            // Cleared after the hide event so a later close or inactive event does not answer a
            // caller that was already answered.
            _responseCallback = null;
        }

        private void ResetError()
        {
            // Passing null clears the error display. Every setter and each save attempt starts
            // this way.
            MessagingErrorViewModel.RefreshResponse(null);
        }

        #region General
        
        public string FirstName
        {
            get => GetValue(() => Binding.FirstName);
            set
            {
                ResetError();

                // Edits go into Binding itself, so the object later passed to the controller
                // already holds them.
                GetValue(() => Binding.FirstName = value);
                
                RaisePropertyChanged<string>(() => FirstName);
                // The name is part of the save rule, so the command's enabled state is checked
                // again. The Email and Fax setters leave it alone.
                SaveCommand.RaiseCanExecuteChanged();
            }
        }
        
        public string LastName
        {
            get => GetValue(() => Binding.LastName);
            set
            {
                ResetError();

                GetValue(() => Binding.LastName = value);
                
                RaisePropertyChanged<string>(() => LastName);
                SaveCommand.RaiseCanExecuteChanged();
            }
        }
        
        public string Email
        {
            get => GetValue(() => Binding.Email);
            set
            {
                ResetError();

                GetValue(() => Binding.Email = value);
                
                RaisePropertyChanged<string>(() => Email);
            }
        }

        public string Fax
        {
            get => GetValue(() => Binding.Fax);
            set
            {
                ResetError();

                GetValue(() => Binding.Fax = value);
                
                RaisePropertyChanged<string>(() => Fax);
            }
        }

        #endregion
    }
}
