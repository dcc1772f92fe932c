using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Infrastructure.DataContract.Enum;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Prescription.Enum;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Event.Prescription;
using Pharmacy.Presentation.Container.Interface.Prescription;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Prescription.Interface;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    /// <summary>
    /// Sign-off popup of the selected prescriptions: shows the patient name and the sign-off
    /// steps, and answers OK with the sign-offs the user made through the show event's callback.
    /// </summary>
    public class StakeHolderParametersViewModel : ContainerViewModel, IStakeHolderParametersViewModel
    {
        #region Fields

        private readonly Lazy<IPrescriptionStakeholderController> _controller;
        private Action<SmartPopupResponse<PrescriptionServiceSignatureChangedDataContract[]>> _responseCallback;
        private readonly List<PrescriptionServiceSignatureChangedDataContract> _signOffs = new List<PrescriptionServiceSignatureChangedDataContract>();
        private string _patientName;
        private bool _isShowEditor;
        private bool _isExistSignOff;
        private readonly Lazy<IPrescriptionStakeHolderEditorViewModel> _stakeHolderEditor;
        private PrescriptionStakeholderGridViewItemModel _selectedStep;

        #endregion

        #region Constructor

        public StakeHolderParametersViewModel(Func<IPrescriptionStakeholderController> controller)
            : base(typeof(StakeHolderParametersViewModel).Name)
        {
            _controller = new Lazy<IPrescriptionStakeholderController>(controller);
            Steps = new ObservableCollection<PrescriptionStakeholderGridViewItemModel>();

            _stakeHolderEditor = GetViewModelFactory<IPrescriptionStakeHolderEditorViewModel>();
            OkCommand = new DelegateCommand(OkCommandExecute);
            CancelCommand = new DelegateCommand(CancelCommandExecute);

            // Losing application focus counts as a cancel, so the caller always gets an answer.
            EventManager.Subscribe<ApplicationInactiveEvent>(e => CancelCommandExecute());
            EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(e =>
            {
                if (!e.Show || e.SmartPopupType != ShellRibbonMenuSmartPopupType.RxSignedOff)
                    return;

                if (e is ShowShellRibbonMenuSmartPopupEventWithDataAndResponseCallback<StakeHolderParametersAdditionalData, PrescriptionServiceSignatureChangedDataContract[]> evt)
                {
                    _responseCallback = evt.ResponseCallback;
                    Load(evt.AdditionalData);
                }
            });
        }

        #endregion

        #region Properties

        private IPrescriptionStakeholderController Controller => _controller.Value;

        public string PatientName
        {
            get => _patientName;
            set
            {
                _patientName = value;
                RaisePropertyChanged(() => PatientName);
            }
        }

        /// <summary>
        /// One row per sign-off step, in the display order of the sign-off list.
        /// </summary>
        public ObservableCollection<PrescriptionStakeholderGridViewItemModel> Steps { get; }

        /// <summary>
        /// True while the stakeholder editor popup is open; the view's shortcuts wait meanwhile.
        /// </summary>
        public bool IsShowEditor
        {
            get => _isShowEditor;
            set
            {
                _isShowEditor = value;
                RaisePropertyChanged(() => IsShowEditor);
            }
        }

        /// <summary>
        /// The sign-off of the chosen step, in the editor popup; its save keeps the sign-off, its
        /// save or cancel closes it.
        /// </summary>
        public IPrescriptionStakeHolderEditorViewModel StakeHolderEditor
        {
            get
            {
                if (!_stakeHolderEditor.IsValueCreated)
                {
                    Subscribe<StakeHoldersEditorViewModelEvent.CancelEvent>(_stakeHolderEditor.Value, e => IsShowEditor = false);
                    Subscribe<StakeHoldersEditorViewModelEvent.UpdateBindingEvent>(_stakeHolderEditor.Value, e =>
                    {
                        if (e.Argument is PrescriptionServiceSignatureChangedDataContract signOff && _selectedStep != null)
                        {
                            _signOffs.RemoveAll(s => s.Type == signOff.Type);
                            _signOffs.Add(signOff);
                            _selectedStep.SetCurrentPrescriptionServiceSignature(signOff);
                        }
                        IsShowEditor = false;
                    });
                }
                return _stakeHolderEditor.Value;
            }
        }

        /// <summary>A step the user may sign opens its sign-off (the one already made here, else a new one) in the editor.</summary>
        public PrescriptionStakeholderGridViewItemModel SelectedStep
        {
            get => _selectedStep;
            set
            {
                _selectedStep = value;
                RaisePropertyChanged(() => SelectedStep);
                if (value == null || !value.HavePermissionTo)
                    return;

                var activeUser = ViewModelFactory.ApplicationContext.ActiveUser;
                var signOff = _signOffs.FirstOrDefault(s => s.Type == value.Type) ?? new PrescriptionServiceSignatureChangedDataContract
                {
                    Type = value.Type,
                    State = SignatureState.Active,
                    UserUniqueId = activeUser.UserUid,
                    UserFullName = activeUser.FullName,
                    Date = DateTime.UtcNow
                };
                StakeHolderEditor.SetCurrentPrescriptionServiceSignature(signOff);
                IsShowEditor = true;
            }
        }

        /// <summary>
        /// True when the selected prescriptions already hold sign-offs.
        /// </summary>
        public bool IsExistSignOff
        {
            get => _isExistSignOff;
            set
            {
                _isExistSignOff = value;
                RaisePropertyChanged(() => IsExistSignOff);
            }
        }

        public DelegateCommand OkCommand { get; private set; }

        public DelegateCommand CancelCommand { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        /// Signs the step whose shortcut is the given code for the active user, when the user may
        /// sign it.
        /// </summary>
        public void AutomaticSignOff(string code)
        {
            var step = Steps.FirstOrDefault(s => s.Shortcut == code);
            if (step == null || !step.HavePermissionTo)
                return;

            var activeUser = ViewModelFactory.ApplicationContext.ActiveUser;
            var signOff = new PrescriptionServiceSignatureChangedDataContract
            {
                Type = step.Type,
                State = SignatureState.Active,
                UserUniqueId = activeUser.UserUid,
                UserFullName = activeUser.FullName,
                Date = DateTime.UtcNow
            };

            // A step signed twice keeps only its last sign-off.
            _signOffs.RemoveAll(s => s.Type == step.Type);
            _signOffs.Add(signOff);
            step.SetCurrentPrescriptionServiceSignature(signOff);
        }

        private void Load(StakeHolderParametersAdditionalData additionalData)
        {
            Steps.Clear();
            _signOffs.Clear();
            IsExistSignOff = false;
            PatientName = additionalData?.PatientName;

            var signOffListItems = Controller.ReadSignOffListItems();
            if (signOffListItems != null)
            {
                foreach (var signOffListItem in signOffListItems.OrderBy(i => i.DisplayIndex))
                {
                    Steps.Add(new PrescriptionStakeholderGridViewItemModel(signOffListItem));
                }
            }

            if (additionalData?.PrescriptionServiceUniqueIds == null || !additionalData.PrescriptionServiceUniqueIds.Any())
                return;

            Controller.GetListStakeholderType(additionalData.PrescriptionServiceUniqueIds, stakeholderTypes =>
            {
                if (stakeholderTypes == null)
                    return;

                IsExistSignOff = stakeholderTypes.Any();
                foreach (var stakeholderType in stakeholderTypes)
                {
                    foreach (var step in Steps.Where(s => s.Type == stakeholderType.StakeholderType))
                    {
                        step.AllSignaturesAreByTheCurrentUser = stakeholderType.AllSignaturesAreByTheCurrentUser;
                    }
                }
            });
        }

        private void OkCommandExecute()
        {
            _responseCallback?.Invoke(_signOffs.ToArray());
            ClosePopup();
        }

        private void CancelCommandExecute()
        {
            _responseCallback?.Invoke(SmartPopupResponseExtensions.CancelledResponse<PrescriptionServiceSignatureChangedDataContract[]>());
            ClosePopup();
        }

        private void ClosePopup()
        {
            EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent
            {
                Show = false,
                SmartPopupType = ShellRibbonMenuSmartPopupType.RxSignedOff
            });

            // Reset after the close, so a later inactive event finds no callback.
            _responseCallback = null;
            _signOffs.Clear();
        }

        #endregion
    }
}
