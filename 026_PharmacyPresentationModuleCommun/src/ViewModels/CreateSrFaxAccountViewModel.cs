/*
 * Backs the form that connects the pharmacy to a fax account. The constructor fills in the email
 * from configuration and shows an error at once if the establishment has no fax number. Opening a
 * session sends the account number, password and email to the messaging controller, with
 * FaxConfigurationCallback as the reply. That callback marks the result as a wrong login, a
 * general activation error or a success. On success it records the fax type, and in every case it
 * asks the communication window to reload. Create account only opens the confirmation popup.
 */
using System;
using Pharmacy.Presentation.PrismEvent;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Messaging;
using Infrastructure.DataContract.Messaging.Fax;
using Pharmacy.Presentation.Module.Communications.Controllers.Interfaces;
using Pharmacy.Presentation.Container;
using Microsoft.Practices.Prism.Commands;

namespace Pharmacy.Presentation.Module.Communications.ViewModels
{
    public class CreateSrFaxAccountViewModel : ContainerViewModel
    {
        /// <summary>
        /// The controller comes from the factory only on the first read of MessagingController.
        /// </summary>
        private readonly Lazy<IMessagingController> _messagingController;
        
        private string _srFaxAccountNumber;
        private string _srFaxLoginPassword;
        private string _pharmacyEmailAddress;
        private bool _isFaxConfigurationInProgress;
        private string _faxConfigurationErrorMessage;
        /// <summary>
        /// Kept apart from the error message, so a wrong login can be shown differently from other
        /// failures.
        /// </summary>
        private bool _isFaxConfigurationIncorrectLoginErrorMessage;
        
         public CreateSrFaxAccountViewModel(Func<IMessagingController> messagingControllerFactory) : base(typeof(CreateSrFaxAccountViewModel).Name)
         {
             // The commands must exist before PharmacyEmailAddress is set below, because that
             // setter calls OpenSessionCommand.RaiseCanExecuteChanged.
             OpenSessionCommand = new DelegateCommand(OpenSessionCommandExecute, OpenSessionCommandCanExecute);
             CreateAccountCommand = new DelegateCommand(CreateAccountCommandExecute, CreateAccountCommandCanExecute);
             
             PharmacyEmailAddress = ViewModelFactory.ApplicationContext.GetConfiguration<string>(ConfigurationProperty.SrFaxFaxEmail);
             
             _messagingController = new Lazy<IMessagingController>(messagingControllerFactory);
             
             // This message is not the activation error, so FaxConfigurationCallback never clears
             // it.
             if (!IsEstablishmentFaxNumberConfigured)
             {
                 FaxConfigurationErrorMessage = Resources.CreateSrFaxAccountViewModel.FaxNumberError;
             }
         }
        
        public IMessagingController MessagingController => _messagingController.Value;

        public DelegateCommand OpenSessionCommand { get; set; }
        private void OpenSessionCommandExecute()
        {
            // Stays true until FaxConfigurationCallback sets it back to false.
            IsFaxConfigurationInProgress = true;
            
            var settings = new ConfigurationFaxDataContract
            {
                TenantId = ViewModelFactory.UserContextManager.Current.TenantId,
                AccountNumber = SrFaxAccountNumber,
                Email = PharmacyEmailAddress,
                Password = SrFaxLoginPassword,
                Establishment = ViewModelFactory.ApplicationContext.ActiveEstablishment,
                FaxSubject = Resources.CreateSrFaxAccountViewModel.FaxSubject,
                FaxBody = Resources.CreateSrFaxAccountViewModel.FaxBody
            };
            
            // The result comes only through FaxConfigurationCallback, which also clears the
            // in-progress flag.
            MessagingController.FaxConfiguration(settings, FaxConfigurationCallback);
        }

        private void FaxConfigurationCallback(MessagingResponseBase messagingResponse)
        {
            IsFaxConfigurationInProgress = false;

            // Only an exception whose message exactly equals this text counts as a wrong login.
            // Any other text, including a difference in case, is treated as a general failure.
            IsFaxConfigurationIncorrectLoginErrorMessage = messagingResponse.Exception != null && 
                                                           messagingResponse.Exception.Message == "invalid login/password";
            // Any other exception shows the activation error. A call without an exception, or a
            // wrong login, goes on to the clearing branch.
            if (messagingResponse.Exception != null && !IsFaxConfigurationIncorrectLoginErrorMessage)
            {
                FaxConfigurationErrorMessage = Resources.CreateSrFaxAccountViewModel.FaxAccountActivationError;
            }
            else if (_faxConfigurationErrorMessage == Resources.CreateSrFaxAccountViewModel.FaxAccountActivationError)
            {
                // Only an earlier activation error is cleared. The comparison uses the backing
                // field because the getter adds the support line. The missing-fax-number message
                // set in the constructor stays.
                FaxConfigurationErrorMessage = null;
            }

            // Counts as success only with no error message and no wrong login. If the
            // constructor's fax-number error is still set, the fax type is not recorded even after
            // a clean response.
            if (string.IsNullOrEmpty(FaxConfigurationErrorMessage) && !IsFaxConfigurationIncorrectLoginErrorMessage)
            {
                ViewModelFactory.ApplicationContext
                    .UpdateConfigurationCache(ConfigurationProperty.FaxType, FaxType.SrFax);
            }
            
            // Published whatever the outcome, so the communication window reloads after success
            // and after failure.
            EventManager.Publish(new ShowCommunicationWindowEvent
            {
                ReloadConfiguration = true
            });
        }

        private bool OpenSessionCommandCanExecute()
        {
            // All three fields must be non-empty and the establishment must have a fax number.
            return !string.IsNullOrEmpty(SrFaxAccountNumber)
                   && !string.IsNullOrEmpty(SrFaxLoginPassword)
                   && !string.IsNullOrEmpty(PharmacyEmailAddress)
                   && IsEstablishmentFaxNumberConfigured;
        }
        public  DelegateCommand CreateAccountCommand { get; set; }
        private bool CreateAccountCommandCanExecute()
        {
            return IsEstablishmentFaxNumberConfigured;
        }
        private void CreateAccountCommandExecute()
        {
            var showShellPopup = new ShowShellRibbonMenuSmartPopupEvent
            {
                Show = true,
                SmartPopupType = ShellRibbonMenuSmartPopupType.CreateSrFaxAccountConfirmation
            };
            EventManager.Publish(showShellPopup);
        }

        public string SrFaxAccountNumber
        {
            get => _srFaxAccountNumber;
            set
            {
                _srFaxAccountNumber = value;
                
                RaisePropertyChanged(() => SrFaxAccountNumber);
                // Each input setter re-checks OpenSessionCommand, because all three fields are
                // part of its rule.
                OpenSessionCommand.RaiseCanExecuteChanged();
            }
        }

        public string SrFaxLoginPassword
        {
            get => _srFaxLoginPassword;
            set
            {
                _srFaxLoginPassword = value;
                
                RaisePropertyChanged(() => SrFaxLoginPassword);
                OpenSessionCommand.RaiseCanExecuteChanged();
            }
        }

        public string PharmacyEmailAddress
        {
            get => _pharmacyEmailAddress;
            set
            {
                _pharmacyEmailAddress = value;
                
                RaisePropertyChanged(() => PharmacyEmailAddress);
                OpenSessionCommand.RaiseCanExecuteChanged();
            }
        }

        public bool IsEstablishmentFaxNumberConfigured =>
            !string.IsNullOrEmpty(ViewModelFactory.ApplicationContext.ActiveEstablishment.FaxNumber);

        public bool IsFaxConfigurationInProgress
        {
            get => _isFaxConfigurationInProgress;
            set
            {
                _isFaxConfigurationInProgress = value;
                
                RaisePropertyChanged(() => IsFaxConfigurationInProgress);
            } 
        }

        public string FaxConfigurationErrorMessage
        {
            // A non-empty message gets the support line after a blank line, for example "X\n\n"
            // followed by the support text. Null or empty gives an empty string.
            get => string.IsNullOrEmpty(_faxConfigurationErrorMessage)
                ? string.Empty
                : $"{_faxConfigurationErrorMessage}\n\n{Resources.CreateSrFaxAccountViewModel.ContactTechnicalSupportCenter}";
            set
            {
                _faxConfigurationErrorMessage = value;
                
                RaisePropertyChanged(() => FaxConfigurationErrorMessage);
            }
        }

        public bool IsFaxConfigurationIncorrectLoginErrorMessage
        {
            get => _isFaxConfigurationIncorrectLoginErrorMessage;
            set
            {
                _isFaxConfigurationIncorrectLoginErrorMessage = value;
                
                RaisePropertyChanged(() => IsFaxConfigurationIncorrectLoginErrorMessage);
            }
        }
    }
}
