using System;
using Infrastructure.DataContract.Enum;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.Module.Patient.Enum;
using Pharmacy.Presentation.Module.Patient.Model;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    /// <summary>
    /// Popup that asks how the new pharmacy link pairing code is given to the patient: on a
    /// printed leaflet or by e-mail to the address entered.
    /// </summary>
    public class PatientPharmacyLinkNewCodeViewModel : ContainerViewModel
    {
        #region Fields

        private Action<SmartPopupResponse<PatientPharmacyLinkNewCodeResponse>> _responseCallback;
        private PharmacyLinkPairingCodeMethod _selectedPairingCodeMethod;
        private string _pairingCodeEmail;

        #endregion

        #region Constructor

        public PatientPharmacyLinkNewCodeViewModel()
            : base(nameof(PatientPharmacyLinkNewCodeViewModel))
        {
            PairingCodeMethodList = EnumViewModel<PharmacyLinkPairingCodeMethod>.GetItems();
            OKCommand = new DelegateCommand(OKCommandExecute, OKCommandCanExecute);
            CancelCommand = new DelegateCommand(CancelCommandExecute);

            EventManager.Subscribe<ApplicationInactiveEvent>(e => CancelCommandExecute());
            EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(e =>
            {
                if (e.Show && e.SmartPopupType == ShellRibbonMenuSmartPopupType.PatientPharmacyLinkNewCode
                    && e is ShowShellRibbonMenuSmartPopupEventWithDataAndResponseCallback<PatientPharmacyLinkNewCodeAdditionalData, PatientPharmacyLinkNewCodeResponse> data)
                {
                    _responseCallback = data.ResponseCallback;
                    SelectedPairingCodeMethod = data.AdditionalData?.PairingCodeMethod ?? PharmacyLinkPairingCodeMethod.Leaflet;
                    PairingCodeEmail = data.AdditionalData?.PairingCodeEmail;
                }
            });
        }

        #endregion

        #region Properties

        public ObservableConcurrentCollection<EnumViewModel<PharmacyLinkPairingCodeMethod>> PairingCodeMethodList { get; }

        public PharmacyLinkPairingCodeMethod SelectedPairingCodeMethod
        {
            get { return _selectedPairingCodeMethod; }
            set
            {
                _selectedPairingCodeMethod = value;
                RaisePropertyChanged(() => SelectedPairingCodeMethod);
                RaisePropertyChanged(() => IsPairingCodeEmailEnabled);
                OKCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// The e-mail is asked for only when the code is sent by e-mail.
        /// </summary>
        public bool IsPairingCodeEmailEnabled => SelectedPairingCodeMethod == PharmacyLinkPairingCodeMethod.Email;

        public string PairingCodeEmail
        {
            get { return _pairingCodeEmail; }
            set
            {
                _pairingCodeEmail = value;
                RaisePropertyChanged(() => PairingCodeEmail);
                OKCommand.RaiseCanExecuteChanged();
            }
        }

        #endregion

        #region Commands

        public DelegateCommand OKCommand { get; }

        public DelegateCommand CancelCommand { get; }

        private bool OKCommandCanExecute()
        {
            return _responseCallback != null && (!IsPairingCodeEmailEnabled || !string.IsNullOrWhiteSpace(PairingCodeEmail));
        }

        private void OKCommandExecute()
        {
            var responseCallback = _responseCallback;
            var response = new PatientPharmacyLinkNewCodeResponse
            {
                PairingCodeMethod = SelectedPairingCodeMethod,
                PairingCodeEmail = IsPairingCodeEmailEnabled ? PairingCodeEmail : null
            };
            ClosePopup();
            responseCallback?.Invoke(response);
        }

        private void CancelCommandExecute()
        {
            if (_responseCallback == null)
            {
                return;
            }

            var responseCallback = _responseCallback;
            ClosePopup();
            responseCallback.Invoke(SmartPopupResponseExtensions.CancelledResponse<PatientPharmacyLinkNewCodeResponse>());
        }

        #endregion

        #region Methods

        private void ClosePopup()
        {
            _responseCallback = null;
            EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent
            {
                Show = false,
                SmartPopupType = ShellRibbonMenuSmartPopupType.PatientPharmacyLinkNewCode
            });
        }

        #endregion
    }
}
