/*
 * Walks a user through registering a mobile number for SMS in two steps: entering the number sends
 * a validation code, and entering that code saves the number onto the application user. The task
 * and CDM service clients are created lazily, on first use, from the factories passed in.
 * RemindMeLater and DontAskAgain record the user's choice on a freshly re-read copy of
 * ApplicationUser and then close. The save path and DontAskAgain also publish
 * SMSConfigChangedEvent. SendSms and ValidValidationCode share the sent code and its send time
 * through private fields.
 */
using System;
using System.Windows.Input;
using Pharmacy.Presentation.Composite;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.ExternalSystem;
using Infrastructure.Proxy;
using Infrastructure.Common.Helpers;

using Microsoft.Practices.Prism.Commands;

using Pharmacy.Common.Helper;
using Pharmacy.Presentation.PrismEvent;
using ForgotPasswordViewModelResources = Pharmacy.Presentation.ViewModel.Resources.ForgotPasswordViewModel;
using MobilePhoneReminderViewModelResources = Pharmacy.Presentation.ViewModel.Resources.MobilePhoneReminderViewModel;

namespace Pharmacy.Presentation.ViewModel
{
    public class MobilePhoneReminderViewModel : CompositeViewModel
    {
        #region Constructor

        /// <summary>
        /// Wrapping the factories in Lazy delays creating each client until a command first needs
        /// it; that one instance is then reused.
        /// </summary>
        public MobilePhoneReminderViewModel(Func<ITaskServiceSimpleClient> taskClientFactory, Func<IPharmacyCdmServiceSimpleClient> pharmacyCdmClientFactory)
        {
            _taskClientFactory = new Lazy<ITaskServiceSimpleClient>(taskClientFactory);
            _pharmacyCdmClientFactory = new Lazy<IPharmacyCdmServiceSimpleClient>(pharmacyCdmClientFactory);
            _activateCommand = new DelegateCommand(ActivateExecute, ActivateCanExecute);
            _remindMeLaterCommand = new DelegateCommand(RemindMeLaterExecute);
            _dontAskAgainCommand = new DelegateCommand(DontAskAgainExecute);
            _generateNewValidationCodeCommand = new DelegateCommand(GenerateNewValidationCodeExecute);
            Step = MobilePhoneReminderStep.EnterMobilePhone;
        }

        #endregion

        #region Connection

        private readonly Lazy<ITaskServiceSimpleClient> _taskClientFactory;
        protected ITaskServiceSimpleClient TaskClient
        {
            get { return _taskClientFactory.Value; }
        }

        private readonly Lazy<IPharmacyCdmServiceSimpleClient> _pharmacyCdmClientFactory;
        protected IPharmacyCdmServiceSimpleClient PharmacyCdmClient
        {
            get { return _pharmacyCdmClientFactory.Value; }
        }

        #endregion

        #region Properties

        public Action CloseAction { get; set; }

        public Action FocusValidationCodeTextBoxAction { get; set; }

        private ApplicationUserDataContract _applicationUser;
        /// <summary>
        /// Assigning a user recomputes whether Don't Ask Again is offered. A null reminder count
        /// counts as zero, so counts 0 to 6 hide the button and 7 or more show it. Assigning null
        /// leaves the visibility unchanged, and this property raises no change notification.
        /// </summary>
        public ApplicationUserDataContract ApplicationUser
        {
            get { return _applicationUser; }
            set
            {
                _applicationUser = value;

                if (_applicationUser != null)
                {
                    IsDontAskAgainButtonVisible = _applicationUser.MobilePhoneReminderCount.GetValueOrDefault() >= 7;
                }
            }
        }

        private void RefreshApplicationUser()
        {
            // Re-reads the user by UniqueId, so the changes made next apply to the current server
            // copy rather than the one first assigned. Going through the setter also recomputes
            // the button visibility. ApplicationUser must be non-null, which every caller checks
            // first.
            ApplicationUser = PharmacyCdmClient.ReadApplicationUser(new ReadApplicationUserRequestDataContract { ApplicationUserUniqueId = ApplicationUser.UniqueId });
        }

        private string _mobilePhoneNumber;
        public string MobilePhoneNumber
        {
            get { return _mobilePhoneNumber; }
            set
            {
                _mobilePhoneNumber = value;

                RaisePropertyChanged(() => MobilePhoneNumber);
                // During the first step, Activate's CanExecute depends on this number.
                _activateCommand.RaiseCanExecuteChanged();
            }
        }

        private string _validationCode;
        public string ValidationCode
        {
            get { return _validationCode; }
            set
            {
                _validationCode = value;

                RaisePropertyChanged(() => ValidationCode);
                _activateCommand.RaiseCanExecuteChanged();
            }
        }

        private MobilePhoneReminderStep _step;
        public MobilePhoneReminderStep Step
        {
            get { return _step; }
            set
            {
                _step = value;
                RaisePropertyChanged(() => Step);
                RefreshSteps();
            }
        }

        /// <summary>
        /// Unlike the forgot-password flow, these flags do not depend on any loading state.
        /// </summary>
        public bool IsEnterMobilePhoneStep
        {
            get { return Step == MobilePhoneReminderStep.EnterMobilePhone; }
        }

        public bool IsEnterValidationCodeStep
        {
            get { return Step == MobilePhoneReminderStep.EnterValidationCode; }
        }

        private bool _isDontAskAgainButtonVisible;
        public bool IsDontAskAgainButtonVisible
        {
            get { return _isDontAskAgainButtonVisible; }
            set
            {
                _isDontAskAgainButtonVisible = value;
                RaisePropertyChanged(() => IsDontAskAgainButtonVisible);
            }
        }

        /// <summary>
        /// Any step other than EnterMobilePhone shows the validation-code title.
        /// </summary>
        public string WindowTitle
        {
            get
            {
                return IsEnterMobilePhoneStep
                    ? MobilePhoneReminderViewModelResources.EnterMobilePhoneWindowTitle
                    : MobilePhoneReminderViewModelResources.EnterValidationCodeWindowTitle;
            }
        }

        private string _enterValidationCodeInformationMessage;
        public string EnterValidationCodeInformationMessage
        {
            get { return _enterValidationCodeInformationMessage; }
            set
            {
                _enterValidationCodeInformationMessage = value;
                RaisePropertyChanged(() => EnterValidationCodeInformationMessage);
            }
        }

        private string _enterValidationCodeStepWarningMessage;
        public string EnterValidationCodeStepWarningMessage
        {
            get { return _enterValidationCodeStepWarningMessage; }
            set
            {
                _enterValidationCodeStepWarningMessage = value;
                RaisePropertyChanged(() => EnterValidationCodeStepWarningMessage);
            }
        }

        private void RefreshSteps()
        {
            RaisePropertyChanged(() => IsEnterMobilePhoneStep);
            RaisePropertyChanged(() => IsEnterValidationCodeStep);
            RaisePropertyChanged(() => WindowTitle);
        }

        #endregion

        #region Activate

        private readonly DelegateCommand _activateCommand;
        public ICommand ActivateCommand
        {
            get { return _activateCommand; }
        }

        /// <summary>
        /// The first step sends a code to the typed number before the number is saved anywhere. The
        /// second step saves only after the code is accepted; a rejected code returns without
        /// closing, so the warning stays visible.
        /// </summary>
        private void ActivateExecute()
        {
            switch (Step)
            {
                case MobilePhoneReminderStep.EnterMobilePhone:
                    EnterValidationCodeInformationMessage = string.Format(ForgotPasswordViewModelResources.EnterValidationCodeInformationMessage,
                        PhoneNumberHelper.Mask(MobilePhoneNumber));

                    SendSms();
                    Step = MobilePhoneReminderStep.EnterValidationCode;

                    if (FocusValidationCodeTextBoxAction != null)
                    {
                        FocusValidationCodeTextBoxAction();
                    }

                    break;

                case MobilePhoneReminderStep.EnterValidationCode:
                    if (!ValidValidationCode())
                    {
                        return;
                    }

                    SaveMobilePhoneNumber();
                    Close();
                    break;
            }
        }

        /// <summary>
        /// The number must pass PhoneNumberHelper.IsValid before a code can be requested, and a
        /// code must be non-blank before it can be checked. Any other step is always enabled.
        /// </summary>
        private bool ActivateCanExecute()
        {
            switch (Step)
            {
                case MobilePhoneReminderStep.EnterMobilePhone:
                    return PhoneNumberHelper.IsValid(MobilePhoneNumber);
                case MobilePhoneReminderStep.EnterValidationCode:
                    return !string.IsNullOrWhiteSpace(ValidationCode);
                default:
                    return true;
            }
        }

        #endregion

        #region RemindMeLater

        private readonly DelegateCommand _remindMeLaterCommand;
        public ICommand RemindMeLaterCommand
        {
            get { return _remindMeLaterCommand; }
        }

        /// <summary>
        /// Without a user there is nothing to record, and the dialog stays open.
        /// </summary>
        private void RemindMeLaterExecute()
        {
            if (ApplicationUser == null)
            {
                return;
            }

            RefreshApplicationUser();
            ApplicationUser.LastMobilePhoneReminder = DateTime.Now;
            // Example: a stored count of null becomes 1, and a count of 6 becomes 7, which makes
            // Don't Ask Again visible the next time this user is assigned.
            ApplicationUser.MobilePhoneReminderCount = (short)(ApplicationUser.MobilePhoneReminderCount.GetValueOrDefault() + 1);
            PharmacyCdmClient.UpdateApplicationUser(ApplicationUser);

            Close();
        }

        #endregion

        #region DontAskAgain

        private readonly DelegateCommand _dontAskAgainCommand;
        public ICommand DontAskAgainCommand
        {
            get { return _dontAskAgainCommand; }
        }

        private void DontAskAgainExecute()
        {
            if (ApplicationUser == null)
            {
                return;
            }

            RefreshApplicationUser();
            // Only the flag is set; the reminder count and its timestamp are left as they were.
            ApplicationUser.NeverSubscribeSMS = true;
            PharmacyCdmClient.UpdateApplicationUser(ApplicationUser);

            EventManager.Publish(new SMSConfigChangedEvent());

            Close();
        }

        #endregion

        #region GenerateNewValidationCode

        private readonly DelegateCommand _generateNewValidationCodeCommand;
        public ICommand GenerateNewValidationCodeCommand
        {
            get { return _generateNewValidationCodeCommand; }
        }

        private void GenerateNewValidationCodeExecute()
        {
            SendSms();
        }

        #endregion

        #region Private

        private string _sentValidationCode;
        private DateTime? _validationCodeTimestamp;

        /// <summary>
        /// Unlike the forgot-password variant, the request always goes to TaskClient.SubscribeSMS,
        /// so a code and a timestamp are always recorded. Calling it again replaces both, which
        /// invalidates the earlier code and restarts its expiry window.
        /// </summary>
        private void SendSms()
        {
            _sentValidationCode = ValidationCodeGenerator.Generate(6);

            var smsData = new SmsRequestDataContract
            {
                PhoneNumber = MobilePhoneNumber,
                Message = string.Format(
                    ForgotPasswordViewModelResources.SmsMessage,
                    _sentValidationCode)
            };

            TaskClient.SubscribeSMS(smsData);

            _validationCodeTimestamp = DateTime.Now;
        }

        /// <summary>
        /// A wrong code is reported before expiry is checked. The timeout, in minutes, is read from
        /// the application context configuration on every check rather than cached. For example,
        /// with a timeout of 20, a code sent at 10:00 is accepted until 10:20.
        /// </summary>
        private bool ValidValidationCode()
        {
            if (ValidationCode != _sentValidationCode)
            {
                EnterValidationCodeStepWarningMessage = MobilePhoneReminderViewModelResources.WrongValidationCode;
                return false;
            }

            if (DateTime.Now > _validationCodeTimestamp.Value.AddMinutes(ViewModelFactory.ApplicationContext.GetConfiguration<int>(ConfigurationProperty.MobilePhoneNumberSubscribingTimeOut)))
            {
                EnterValidationCodeStepWarningMessage = MobilePhoneReminderViewModelResources.ExpiredValidationCode;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Without a user the number is not stored, yet ActivateExecute still closes the dialog
        /// afterwards.
        /// </summary>
        private void SaveMobilePhoneNumber()
        {
            if (ApplicationUser == null)
                return;

            RefreshApplicationUser();
            ApplicationUser.MobilePhoneNumber = MobilePhoneNumber;
            PharmacyCdmClient.UpdateApplicationUser(ApplicationUser);

            EventManager.Publish(new SMSConfigChangedEvent());
        }

        /// <summary>
        /// Closing is skipped silently when no CloseAction has been assigned.
        /// </summary>
        private void Close()
        {
            if (CloseAction != null)
            {
                CloseAction();
            }
        }

        #endregion
    }
}
