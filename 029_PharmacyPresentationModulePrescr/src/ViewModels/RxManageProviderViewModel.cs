using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Infrastructure.DataContract.Enum;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    /// <summary>
    /// Popup view model where each external provider is set to include, exclude or leave as is on
    /// the prescriptions; answers the RxManageExternalProvider popup through its response callback.
    /// </summary>
    public class RxManageProviderViewModel : CompositeViewModel
    {
        private Action<SmartPopupResponse<List<ExternalProviderSelectItemViewModel>>> _responseCallback;
        private readonly DelegateCommand _okCommand;
        private readonly ICommand _cancelCommand;
        private ObservableConcurrentCollection<ExternalProviderSelectItemViewModel> _externalProviderList;

        public RxManageProviderViewModel() : base(typeof(RxManageProviderViewModel).Name)
        {
            _okCommand = new DelegateCommand(DoSave);
            _cancelCommand = new DelegateCommand(DoCancel);

            // Losing application focus counts as a cancel, so the waiting caller always gets an answer.
            EventManager.Subscribe<ApplicationInactiveEvent>(e => DoCancel());

            EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(e =>
            {
                if (!e.Show || e.SmartPopupType != ShellRibbonMenuSmartPopupType.RxManageExternalProvider) return;

                if (e is ShowShellRibbonMenuSmartPopupEventWithDataAndResponseCallback<List<ExternalProviderSelectItemViewModel>, List<ExternalProviderSelectItemViewModel>> context)
                {
                    _responseCallback = context.ResponseCallback;
                    ExternalProviderList = new ObservableConcurrentCollection<ExternalProviderSelectItemViewModel>(context.AdditionalData);
                }
            });
        }

        public ObservableConcurrentCollection<ExternalProviderSelectItemViewModel> ExternalProviderList
        {
            get => _externalProviderList ?? (_externalProviderList = new ObservableConcurrentCollection<ExternalProviderSelectItemViewModel>());
            set
            {
                _externalProviderList = value;
                RaisePropertyChanged(() => ExternalProviderList);
            }
        }

        public DelegateCommand OkCommand => _okCommand;

        /// <summary>
        /// Answers with the providers set to include or exclude; those left as is are not sent.
        /// </summary>
        public void DoSave()
        {
            ClosePopup(ExternalProviderList.Where(i => i.RxManageProviderSelection != ExternalProviderSelectItemViewModel.IncludeExcludeEnum.DoNotModify).ToList());
        }

        public ICommand CancelCommand => _cancelCommand;

        public void DoCancel()
        {
            ClosePopup(null);
        }

        private void ClosePopup(List<ExternalProviderSelectItemViewModel> externalProviders)
        {
            if (externalProviders != null)
            {
                _responseCallback?.Invoke(externalProviders);
            }
            else
            {
                _responseCallback?.Invoke(SmartPopupResponseExtensions.CancelledResponse<List<ExternalProviderSelectItemViewModel>>());
            }

            // Cleared after one use so a later cancel or inactive event cannot answer twice.
            _responseCallback = null;

            EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent
            {
                Show = false,
                SmartPopupType = ShellRibbonMenuSmartPopupType.RxManageExternalProvider
            });
        }
    }
}
