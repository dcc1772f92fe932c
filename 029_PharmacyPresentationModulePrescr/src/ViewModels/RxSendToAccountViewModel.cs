using System.Collections.Generic;
using Infrastructure.DataContract.Enum;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Prescription.PrismEvents;
using Pharmacy.Presentation.PrismEvent;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    /// <summary>
    /// Popup view model where the account an Rx is sent to is picked. OK publishes a filled
    /// SendRxToAccountEvent; cancel, or the application going inactive, publishes one with a null
    /// payload.
    /// </summary>
    public class RxSendToAccountViewModel : CompositeViewModel
    {
        private readonly DelegateCommand _okCommand;
        private readonly DelegateCommand _cancelCommand;
        private ObservableConcurrentCollection<AccountDataContract> _accounts;
        private AccountDataContract _selectedAccount;

        public RxSendToAccountViewModel() : base(typeof(RxSendToAccountViewModel).Name)
        {
            _okCommand = new DelegateCommand(ExecuteOk, () => SelectedAccount != null);
            _cancelCommand = new DelegateCommand(ExecuteCancel);

            EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(e =>
            {
                if (!e.Show || e.SmartPopupType != ShellRibbonMenuSmartPopupType.RxSendToAccount) return;

                // The accounts offered come with the show event; a reopened popup starts with none picked.
                Accounts = new ObservableConcurrentCollection<AccountDataContract>((e as ShowShellRibbonMenuSmartPopupEventWithData<List<AccountDataContract>>)?.AdditionalData ?? new List<AccountDataContract>());
                SelectedAccount = null;
            });
        }

        public override void OnApplicationInactive(ApplicationInactiveEvent e)
        {
            ExecuteCancel();
        }

        public ObservableConcurrentCollection<AccountDataContract> Accounts
        {
            get => _accounts ?? (_accounts = new ObservableConcurrentCollection<AccountDataContract>());
            set
            {
                _accounts = value;
                RaisePropertyChanged(() => Accounts);
            }
        }

        public AccountDataContract SelectedAccount
        {
            get => _selectedAccount;
            set
            {
                _selectedAccount = value;
                RaisePropertyChanged(() => SelectedAccount);
                _okCommand.RaiseCanExecuteChanged();
            }
        }

        public DelegateCommand OkCommand => _okCommand;

        public DelegateCommand CancelCommand => _cancelCommand;

        private void ExecuteOk()
        {
            PublishSendRxToAccountEvent(new SendRxToAccountDataContract { AccountUniqueId = SelectedAccount.UniqueId });
        }

        private void ExecuteCancel()
        {
            PublishSendRxToAccountEvent(null);
        }

        private void PublishSendRxToAccountEvent(SendRxToAccountDataContract sendRxToAccountDataContract)
        {
            EventManager.Publish(new SendRxToAccountEvent
            {
                SendRxToAccountDataContract = sendRxToAccountDataContract
            });
            EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent
            {
                Show = false,
                SmartPopupType = ShellRibbonMenuSmartPopupType.RxSendToAccount
            });
        }
    }
}
