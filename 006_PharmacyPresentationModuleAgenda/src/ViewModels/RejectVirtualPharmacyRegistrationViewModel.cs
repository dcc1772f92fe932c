using System;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.Module.Agenda.Model;
using Pharmacy.Presentation.PrismEvent;

namespace Pharmacy.Presentation.Module.Agenda.ViewModels
{
    /// <summary>
    /// Popup that rejects an online (virtual pharmacy) registration with a reason. It opens on the
    /// show event of its popup type, answers the caller through the response callback and closes.
    /// </summary>
    public class RejectVirtualPharmacyRegistrationViewModel : ContainerViewModel
    {
        private readonly IPharmacyLinkController _pharmacyLinkController;

        private RejectVirtualPharmacyRegistrationAdditionalData _additionalData;
        private Action<SmartPopupResponse<EmptyDataContract>> _responseCallback;
        private string _rejectReason;

        public RejectVirtualPharmacyRegistrationViewModel(IPharmacyLinkController pharmacyLinkController)
            : base(typeof(RejectVirtualPharmacyRegistrationViewModel).Name)
        {
            _pharmacyLinkController = pharmacyLinkController;

            RejectCommand = new DelegateCommand(RejectCommandExecute, RejectCommandCanExecute);
            CancelCommand = new DelegateCommand(CancelCommandExecute);

            EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(e =>
            {
                if (e.Show && e is ShowShellRibbonMenuSmartPopupEventWithData<RejectVirtualPharmacyRegistrationAdditionalData> eventWithData && e.SmartPopupType == ShellRibbonMenuSmartPopupType.RejectVirtualPharmacyRegistration)
                {
                    _additionalData = eventWithData.AdditionalData;
                    _responseCallback = (e as ShowShellRibbonMenuSmartPopupEventWithDataAndResponseCallback<RejectVirtualPharmacyRegistrationAdditionalData, EmptyDataContract>)?.ResponseCallback;
                    RejectReason = string.Empty;
                }
            });
        }

        #region Properties

        public string RejectReason
        {
            get { return _rejectReason; }
            set
            {
                _rejectReason = value;
                RaisePropertyChanged(() => RejectReason);
                RejectCommand.RaiseCanExecuteChanged();
            }
        }

        #endregion

        #region Commands

        public DelegateCommand RejectCommand { get; private set; }

        private void RejectCommandExecute()
        {
            _pharmacyLinkController.RejectVirtualPharmacyRegistration(new RejectVirtualPharmacyRegistrationRequestDataContract
            {
                PatientLinkGuid = _additionalData.PatientLinkGuid,
                RejectReason = RejectReason,
            });

            _responseCallback?.Invoke(new EmptyDataContract());
            ClosePopup();
        }

        private bool RejectCommandCanExecute()
        {
            return _additionalData != null && !string.IsNullOrWhiteSpace(RejectReason);
        }

        public DelegateCommand CancelCommand { get; private set; }

        private void CancelCommandExecute()
        {
            _responseCallback?.Invoke(SmartPopupResponseExtensions.CancelledResponse<EmptyDataContract>());
            ClosePopup();
        }

        #endregion

        /// <summary>
        /// Publishing Show = false for this popup type closes it; the state is then cleared.
        /// </summary>
        private void ClosePopup()
        {
            EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent
            {
                Show = false,
                SmartPopupType = ShellRibbonMenuSmartPopupType.RejectVirtualPharmacyRegistration
            });

            _additionalData = null;
            _responseCallback = null;
            RejectReason = string.Empty;
        }
    }
}
