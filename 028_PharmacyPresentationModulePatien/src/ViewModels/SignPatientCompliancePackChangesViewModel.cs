/*
 * A popup view model that lists a patient's compliance pack changes and lets the user sign
 * prescriptions or sign a new pack version. It opens when a matching show event arrives with the
 * pack data and a response callback. Those are stored and the changes are requested from the
 * controller, whose callback fills ChangeList. Signature add and remove requests clear and reload
 * the list. Signing the pack, signing every prescription, cancelling or the application going
 * inactive all close the popup through ClosePopup. ClosePopup also resets the stored data, so the
 * next show starts empty.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Microsoft.Practices.ObjectBuilder2;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.CompliancePack;
using Pharmacy.DataContract.CompliancePack.Enum;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.Module.Patient.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Patient.Model;
using Pharmacy.Presentation.PrismEvent;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    /// <summary>
    /// # Sign Patient Compliance Pack Changes
    /// Provides functionality to sign compliance pack changes.
    /// </summary>
    public class SignPatientCompliancePackChangesViewModel : ContainerViewModel
    {
        #region Private variables

        /// <summary>
        /// The pack data and response callback from the latest show event. InitializeData sets both
        /// to null, so every command and callback here must cope with them being null.
        /// </summary>
        private PatientCompliancePackDataContract _additionalData;
        private Action<SmartPopupResponse<EmptyDataContract>> _responseCallback;

        /// <summary>
        /// The controller is created by the injected factory on first access through
        /// PatientCompliancePackController, not in the constructor.
        /// </summary>
        private readonly Lazy<IPatientCompliancePackController> _patientCompliancePackController;

        private bool _isLoading;
        private bool _isSaving;

        private ObservableCollection<PatientCompliancePackChangeViewModel> _changeList;

        #endregion

        #region Properties

        private IPatientCompliancePackController PatientCompliancePackController => _patientCompliancePackController.Value;

        #endregion

        #region Constructor

        public SignPatientCompliancePackChangesViewModel(
            Func<IPatientCompliancePackController> patientCompliancePackControllerFactory)
            : base(typeof(SignPatientCompliancePackChangesViewModel).Name)
        {

            _patientCompliancePackController = new Lazy<IPatientCompliancePackController>(patientCompliancePackControllerFactory);

            // ChangeList must exist before InitializeData runs below, because InitializeData calls
            // Clear on it.
            ChangeList = new ObservableCollection<PatientCompliancePackChangeViewModel>();

            SignCompliancePackCommand = new DelegateCommand(SignCompliancePackCommandExecute, SignCompliancePackCommandCanExecute);
            SignAllRxAndCompliancePackCommand = new DelegateCommand(SignCompliancePackCommandExecute, SignAllRxAndCompliancePackCommandCanExecute);
            SignAllRxCommand = new DelegateCommand(SignAllRxCommandExecute, SignAllRxCommandCanExecute);
            CancelCommand = new DelegateCommand(CancelCommandExecute, CancelCommandCanExecute);
            AddSignatureCommand = new DelegateCommand(AddSignatureCommandExecute, AddSignatureCommandCanExecute);
            RemoveSignatureCommand = new DelegateCommand(RemoveSignatureCommandExecute, RemoveSignatureCommandCanExecute);
            ViewMoreDetailsCommand = new DelegateCommand<PatientCompliancePackChangeViewModel>(ViewMoreDetailsCommandExecute);

            // Called before the subscriptions are made, so the view model starts with no pack
            // data, no callback and an empty list.
            InitializeData();

            // This calls the cancel method directly rather than the command, so
            // CancelCommandCanExecute is not checked and it also runs while IsSaving is true. With
            // no popup open, the callback is null, so only the close and reset steps take effect.
            EventManager.Subscribe<ApplicationInactiveEvent>(e =>
            {
                CancelCommandExecute();
            });

            EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(e =>
            {
                // Other popup types and hide events are ignored. A show event that does not carry
                // both data and a response callback is also ignored.
                if (e.Show && e.SmartPopupType == ShellRibbonMenuSmartPopupType.SignPatientCompliancePackChanges)
                {
                    if (e is ShowShellRibbonMenuSmartPopupEventWithDataAndResponseCallback<PatientCompliancePackDataContract, EmptyDataContract> showSmartPopupEventWithDataAndResponseCallback)
                    {
                        _additionalData = showSmartPopupEventWithDataAndResponseCallback.AdditionalData;
                        _responseCallback = showSmartPopupEventWithDataAndResponseCallback.ResponseCallback;

                        LoadData(_additionalData);
                    }
                }
            });
        }

        #endregion

        #region Properties

        /// <summary>
        /// The setter refreshes every visibility flag and every command whose state depends on the
        /// progress bar. CancelCommand is not refreshed here because it depends only on IsSaving.
        /// </summary>
        public bool IsLoading
        {
            get => _isLoading;
            set
            {
                _isLoading = value;

                RaisePropertyChanged(() => IsLoading);
                RaisePropertyChanged(() => IsProgressBarVisible);
                RaisePropertyChanged(() => IsAllRxMustBeSignedWarningVisible);
                RaisePropertyChanged(() => IsButtonSignAllRxAndCompliancePackVisible);
                RaisePropertyChanged(() => IsButtonSignAllRxVisible);

                SignCompliancePackCommand.RaiseCanExecuteChanged();
                SignAllRxAndCompliancePackCommand.RaiseCanExecuteChanged();
                SignAllRxCommand.RaiseCanExecuteChanged();
                AddSignatureCommand.RaiseCanExecuteChanged();
                RemoveSignatureCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Same refresh as IsLoading, plus CancelCommand, because cancelling is blocked only while
        /// a save is in flight.
        /// </summary>
        public bool IsSaving
        {
            get => _isSaving;
            set
            {
                _isSaving = value;

                RaisePropertyChanged(() => IsSaving);
                RaisePropertyChanged(() => IsProgressBarVisible);
                RaisePropertyChanged(() => IsAllRxMustBeSignedWarningVisible);
                RaisePropertyChanged(() => IsButtonSignAllRxAndCompliancePackVisible);
                RaisePropertyChanged(() => IsButtonSignAllRxVisible);

                SignCompliancePackCommand.RaiseCanExecuteChanged();
                SignAllRxAndCompliancePackCommand.RaiseCanExecuteChanged();
                SignAllRxCommand.RaiseCanExecuteChanged();
                CancelCommand.RaiseCanExecuteChanged();
                AddSignatureCommand.RaiseCanExecuteChanged();
                RemoveSignatureCommand.RaiseCanExecuteChanged();
            }
        }

        public bool IsProgressBarVisible => IsLoading || IsSaving;

        public ObservableCollection<PatientCompliancePackChangeViewModel> ChangeList
        {
            get => _changeList;
            set
            {
                _changeList = value;
                RaisePropertyChanged(() => ChangeList);
            }
        }

        /// <summary>
        /// An empty or null list reads as all checked, because All returns true when there are no
        /// items. Setting the property checks or unchecks every item; the property changed event is
        /// not raised here.
        /// </summary>
        public bool IsAllChangesChecked
        {
            get
            {
                if (ChangeList != null)
                    return ChangeList.All(c => c.IsChecked);
                return true;
            }
            set
            {
                ChangeList.ForEach(c => c.IsChecked = value);
            }
        }

        #endregion

        #region Warning properties

        /// <summary>
        /// False as soon as one change has a type other than None and no signature date. For
        /// example, a None change without a date and a Removed change with a date give true. Adding
        /// an unsigned change of any other type gives false.
        /// </summary>
        public bool AreAllRxSigned
        {
            get
            {
                if (ChangeList != null)
                    return !ChangeList.Any(c => c.DataContract != null && c.DataContract.ChangeType != PatientCompliancePackChangeType.None && !c.DataContract.SignatureDate.HasValue);
                return true;
            }
        }

        /// <summary>
        /// The warning stays hidden while loading or saving, even when unsigned prescriptions
        /// exist.
        /// </summary>
        public bool IsAllRxMustBeSignedWarningVisible => !IsProgressBarVisible && !AreAllRxSigned;

        /// <summary>
        /// Exactly one of the two sign-all buttons can be visible, depending on whether the user
        /// has the compliance pack sign-off role. Both are hidden while the warning is hidden.
        /// </summary>
        public bool IsButtonSignAllRxAndCompliancePackVisible => IsAllRxMustBeSignedWarningVisible && HasSignCompliancePackAccess;

        public bool IsButtonSignAllRxVisible => IsAllRxMustBeSignedWarningVisible && !HasSignCompliancePackAccess;

        #endregion

        #region Security properties

        /// <summary>
        /// Read from the user context each time it is accessed. No property changed event is raised
        /// for it, so bound values refresh only when another notification recomputes them.
        /// </summary>
        public bool HasSignCompliancePackAccess => ViewModelFactory.UserContextManager.HasCurrentUserRoleAccess(RoleAccessSignoff.PatientCompliancePack);

        #endregion

        #region Commands

        public DelegateCommand SignCompliancePackCommand { get; private set; }

        public DelegateCommand SignAllRxAndCompliancePackCommand { get; private set; }

        public DelegateCommand SignAllRxCommand { get; private set; }

        public DelegateCommand CancelCommand { get; private set; }

        public DelegateCommand AddSignatureCommand { get; private set; }

        public DelegateCommand RemoveSignatureCommand { get; private set; }

        public DelegateCommand<PatientCompliancePackChangeViewModel> ViewMoreDetailsCommand { get; private set; }

        #endregion

        #region Command implementation

        /// <summary>
        /// Shared by SignCompliancePackCommand and SignAllRxAndCompliancePackCommand. Every change
        /// except Removed ones is included, whether it is signed or not and including None changes.
        /// It returns without doing anything when there is no patient.
        /// </summary>
        private void SignCompliancePackCommandExecute()
        {
            if (_additionalData?.Patient == null)
                return;
            var allPrescriptionIds = ChangeList
                .Where(c => c.DataContract != null && c.DataContract.ChangeType != PatientCompliancePackChangeType.Removed)
                .Select(c => c.DataContract.PrescriptionIdentifier);

            // Set before the request is sent, so every command except ViewMoreDetails is disabled
            // until the callback clears it.
            IsSaving = true;

            var signNewPatientCompliancePackVersionRequestDataContract = new SignNewPatientCompliancePackVersionRequestDataContract
            {
                PatientUniqueId = _additionalData.Patient.UniqueId,
                DispensingCode = _additionalData.DispensingCode,
                PrintingFormat = _additionalData.PrintingFormat,
                PrintingPreference = _additionalData.PrintingPreference,
                PrescriptionIdentifiers = allPrescriptionIds.ToList()
            };

            PatientCompliancePackController.SignNewPatientCompliancePackVersion(signNewPatientCompliancePackVersionRequestDataContract, SignNewPatientCompliancePackVersionCallback);
        }

        private bool SignCompliancePackCommandCanExecute()
        {
            // Plain pack signing is refused while any prescription is unsigned. The sign-all
            // variant below omits that check and only requires the role.
            return !IsProgressBarVisible && !IsAllRxMustBeSignedWarningVisible && HasSignCompliancePackAccess;
        }

        private bool SignAllRxAndCompliancePackCommandCanExecute()
        {
            return !IsProgressBarVisible && HasSignCompliancePackAccess;
        }

        /// <summary>
        /// This is the path for users without the sign-off role. It adds signatures to every
        /// unsigned change whose type is not None, regardless of checkboxes. When there are none,
        /// the popup closes without calling the controller.
        /// </summary>
        private void SignAllRxCommandExecute()
        {
            if (_additionalData == null)
                return;
            var allUnsignedPrescriptionIds = ChangeList
                .Where(c => c.DataContract != null && c.DataContract.ChangeType != PatientCompliancePackChangeType.None && !c.DataContract.SignatureDate.HasValue)
                .Select(c => c.DataContract.PrescriptionIdentifier);

            if (!allUnsignedPrescriptionIds.Any())
            {
                ClosePopup();
                return;
            }

            IsSaving = true;

            var updatePatientCompliancePackSignaturesRequestDataContract = new UpdatePatientCompliancePackSignaturesRequestDataContract
            {
                PatientUniqueId = _additionalData.Patient.UniqueId,
                DispensingCode = _additionalData.DispensingCode,
                PrintingFormat = _additionalData.PrintingFormat,
                PrintingPreference = _additionalData.PrintingPreference,
                Action = UpdatePatientCompliancePackSignatureAction.Add,
                PrescriptionIdentifiers = allUnsignedPrescriptionIds.ToList()
            };

            // SignAllRxCallback closes the popup instead of reloading, so the user does not see
            // the updated signatures here.
            PatientCompliancePackController.UpdatePatientCompliancePackSignatures(updatePatientCompliancePackSignaturesRequestDataContract, SignAllRxCallback);
        }

        private bool SignAllRxCommandCanExecute()
        {
            return !IsProgressBarVisible && !HasSignCompliancePackAccess;
        }

        private void CancelCommandExecute()
        {
            // The cancelled response is sent before ClosePopup, because ClosePopup sets
            // _responseCallback to null.
            _responseCallback?.Invoke(SmartPopupResponseExtensions.CancelledResponse<EmptyDataContract>());

            ClosePopup();
        }

        private bool CancelCommandCanExecute()
        {
            return !IsSaving;
        }

        private void AddSignatureCommandExecute()
        {
            UpdatePatientCompliancePackSignatures(UpdatePatientCompliancePackSignatureAction.Add);
        }

        private bool AddSignatureCommandCanExecute()
        {
            // Needs at least one checked change that is unsigned and whose type is not None.
            // RaiseSelectionChanged refreshes this when checkboxes change.
            return !IsProgressBarVisible && GetSelectedUnsignedChanges().Any();
        }

        private void RemoveSignatureCommandExecute()
        {
            UpdatePatientCompliancePackSignatures(UpdatePatientCompliancePackSignatureAction.Remove);
        }

        private bool RemoveSignatureCommandCanExecute()
        {
            return !IsProgressBarVisible && GetSelectedSignedChanges().Any();
        }

        /// <summary>
        /// This opens a separate diff popup for one prescription by publishing a show event. The
        /// event carries the same patient, dispensing and printing values plus that prescription's
        /// identifier, and no response callback.
        /// </summary>
        private void ViewMoreDetailsCommandExecute(PatientCompliancePackChangeViewModel changeViewModel)
        {
            if (changeViewModel?.DataContract == null || _additionalData?.Patient == null)
                return;

            ShowShellRibbonMenuSmartPopupEvent showPatientCompliancePackChangeDiffSmartPopupEvent = new ShowShellRibbonMenuSmartPopupEventWithData<PatientCompliancePackChangeDiffAdditionalData>
            {
                Show = true,
                SmartPopupType = ShellRibbonMenuSmartPopupType.PatientCompliancePackChangeDiff,
                AdditionalData = new PatientCompliancePackChangeDiffAdditionalData
                {
                    PatientUniqueId = _additionalData.Patient.UniqueId,
                    DispensingCode = _additionalData.DispensingCode,
                    PrintingFormat = _additionalData.PrintingFormat,
                    PrintingPreference = _additionalData.PrintingPreference,
                    PrescriptionIdentifier = changeViewModel.DataContract.PrescriptionIdentifier
                }
            };

            EventManager.Publish(showPatientCompliancePackChangeDiffSmartPopupEvent);
        }

        #endregion

        #region Actions

        private void ClosePopup()
        {
            // Any change request still pending is cancelled first, so a late result does not fill
            // the list after the reset below.
            PatientCompliancePackController.CancelGetPatientCompliancePackChanges();

            var closePopupEvent = new ShowShellRibbonMenuSmartPopupEvent
            {
                Show = false,
                SmartPopupType = ShellRibbonMenuSmartPopupType.SignPatientCompliancePackChanges
            };
            EventManager.Publish(closePopupEvent);

            //Make sure data is Initialized when internal ClosePopup is executed.
            InitializeData();
        }

        private void InitializeData()
        {
            _additionalData = null;
            _responseCallback = null;
            ChangeList.Clear();
            RaisePropertyChanged(() => ChangeList);
        }

        /// <summary>
        /// The callback appends to ChangeList rather than replacing it, so the list must already be
        /// empty. ClosePopup, the constructor and UpdatePatientCompliancePackSignaturesCallback
        /// clear it before each load.
        /// </summary>
        private void LoadData(PatientCompliancePackDataContract patientCompliancePack)
        {
            if (patientCompliancePack?.Patient == null)
                return;

            IsLoading = true;

            var getPatientCompliancePackChangesRequestDataContract = new GetPatientCompliancePackChangesRequestDataContract
            {
                PatientUniqueId = patientCompliancePack.Patient.UniqueId,
                DispensingCode = patientCompliancePack.DispensingCode,
                PrintingFormat = patientCompliancePack.PrintingFormat,
                PrintingPreference = patientCompliancePack.PrintingPreference
            };

            PatientCompliancePackController.GetPatientCompliancePackChanges(getPatientCompliancePackChangesRequestDataContract, GetPatientCompliancePackChangesCallback);
        }

        /// <summary>
        /// Add sends the checked unsigned changes and Remove sends the checked signed ones. None
        /// changes are excluded from both. For example, with A checked and unsigned, B checked and
        /// signed, and C checked of type None, Add sends [A], Remove sends [B], and C is never
        /// sent.
        /// </summary>
        private void UpdatePatientCompliancePackSignatures(UpdatePatientCompliancePackSignatureAction action)
        {
            if (_additionalData == null)
                return;

            // The query is deferred: Any runs it once, and ToList runs it again against ChangeList
            // when the request is built.
            var allPrescriptionIds = (action == UpdatePatientCompliancePackSignatureAction.Add ?
                    GetSelectedUnsignedChanges() : GetSelectedSignedChanges())
                .Select(c => c.DataContract.PrescriptionIdentifier);

            if (!allPrescriptionIds.Any())
                return;

            IsSaving = true;

            var updatePatientCompliancePackSignaturesRequestDataContract = new UpdatePatientCompliancePackSignaturesRequestDataContract
            {
                PatientUniqueId = _additionalData.Patient.UniqueId,
                DispensingCode = _additionalData.DispensingCode,
                PrintingFormat = _additionalData.PrintingFormat,
                PrintingPreference = _additionalData.PrintingPreference,
                Action = action,
                PrescriptionIdentifiers = allPrescriptionIds.ToList()
            };

            PatientCompliancePackController.UpdatePatientCompliancePackSignatures(updatePatientCompliancePackSignaturesRequestDataContract, UpdatePatientCompliancePackSignaturesCallback);
        }

        #endregion

        #region Service callbacks

        /// <summary>
        /// A null result adds nothing and raises no list notifications, but IsLoading is still
        /// cleared so the commands become usable again.
        /// </summary>
        private void GetPatientCompliancePackChangesCallback(List<PatientCompliancePackChangeDataContract> changes)
        {
            if (changes != null)
            {
                foreach (var change in changes)
                {
                    var changeViewModel = new PatientCompliancePackChangeViewModel(change, this);
                    ChangeList.Add(changeViewModel);
                }

                // Adding items raises no change for the derived flags, so each one that reads
                // ChangeList is refreshed here. Only SignCompliancePackCommand is refreshed
                // directly, and the rest follow from the IsLoading setter below.
                RaisePropertyChanged(() => ChangeList);
                RaisePropertyChanged(() => IsAllChangesChecked);
                RaisePropertyChanged(() => IsAllRxMustBeSignedWarningVisible);
                RaisePropertyChanged(() => IsButtonSignAllRxAndCompliancePackVisible);
                RaisePropertyChanged(() => IsButtonSignAllRxVisible);

                SignCompliancePackCommand.RaiseCanExecuteChanged();
            }

            IsLoading = false;
        }

        /// <summary>
        /// The list is cleared before LoadData so the reload does not duplicate entries. IsSaving
        /// is cleared first, then LoadData sets IsLoading, so the progress bar stays shown until
        /// the new changes arrive.
        /// </summary>
        private void UpdatePatientCompliancePackSignaturesCallback(EmptyDataContract emptyDataContract)
        {
            ChangeList.Clear();
            IsSaving = false;
            LoadData(_additionalData);
        }

        private void SignNewPatientCompliancePackVersionCallback(EmptyDataContract emptyDataContract)
        {
            // The result is passed to the caller before ClosePopup resets the callback and pack
            // data.
            _responseCallback?.Invoke(emptyDataContract);

            ClosePopup();
            // Cleared after the popup has closed and its state was reset, which leaves the view
            // model ready for the next show event.
            IsSaving = false;
        }

        private void SignAllRxCallback(EmptyDataContract emptyDataContract)
        {
            ClosePopup();
            IsSaving = false;
        }

        #endregion

        #region Helper methods

        /// <summary>
        /// Changes of type None never count as signable or removable, whatever their signature date
        /// or checkbox.
        /// </summary>
        private IEnumerable<PatientCompliancePackChangeViewModel> GetSelectedUnsignedChanges()
        {
            return ChangeList.Where(c => c.IsChecked && c.DataContract != null && c.DataContract.ChangeType != PatientCompliancePackChangeType.None &&
                                         !c.DataContract.SignatureDate.HasValue);
        }

        private IEnumerable<PatientCompliancePackChangeViewModel> GetSelectedSignedChanges()
        {
            return ChangeList.Where(c => c.IsChecked && c.DataContract != null && c.DataContract.ChangeType != PatientCompliancePackChangeType.None &&
                                         c.DataContract.SignatureDate.HasValue);
        }

        /// <summary>
        /// Public so that code outside this class can report checkbox changes. It refreshes the
        /// select-all state and the add and remove commands, whose enabled state depends on the
        /// selection. The sign commands are not refreshed because they do not depend on the
        /// selection.
        /// </summary>
        public void RaiseSelectionChanged()
        {
            RaisePropertyChanged(() => IsAllChangesChecked);
            AddSignatureCommand.RaiseCanExecuteChanged();
            RemoveSignatureCommand.RaiseCanExecuteChanged();
        }

        #endregion
    }
}
