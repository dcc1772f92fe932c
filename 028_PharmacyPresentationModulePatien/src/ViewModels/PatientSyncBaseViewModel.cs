/*
 * Forms the base of patient sync view models that compare local patient data with a DIS profile.
 * It keeps the display mode, the view visibility, whether masked data is included, and two
 * mutually exclusive select-all flags for the local and remote sides. Each change to those flags
 * asks the derived class to redraw its differences grid. RefreshPatientSyncData applies only the
 * arguments that are not null, in a fixed order, and derived classes supply the list rebuild
 * through RefreshDisplayedList. Both navigation overrides throw, so this class cannot be used as a
 * navigation target.
 */
using Infrastructure.Common.Exception;

using Microsoft.Practices.Prism.Regions;
using Unity;

using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Patient.Enum;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.ViewModelService.Navigation;
using NavigationResult = Pharmacy.Presentation.ViewModelService.Navigation.NavigationResult;
using Pharmacy.Presentation.ViewportManager;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public abstract class PatientSyncBaseViewModel : ContainerViewModel, IPatientSyncDisViewModel
    {
        #region Properties

        public const string ConstDisplayMode = "DisplayMode";
        public const string ConstIsViewVisible = "IsViewVisible";
        public const string ConstShowAllInformation = "ShowAllInformation";
        private DifferenceDisplayMode _displayMode;
        private bool _isMaskedDataIncluded;
        private bool _isViewVisible;
        private bool _localAllChecked;
        private bool _remoteAllChecked;

        protected PatientSyncBaseViewModel(string name)
            : base(name)
        {
        }

        public abstract ViewportViews ViewportViewType { get; }
        public IPatientSyncCompositeViewModel PatientSyncCompositeViewModel { get; set; }
        public virtual string HeaderText { get; set; }
        public PatientDataContract CurrentPatient { get; set; }
        public DifferenceDisplayMode DisplayMode
        {
            get { return _displayMode; }
            set
            {
                _displayMode = value;
                RaisePropertyChanged(() => DisplayMode);
                RaisePropertyChanged(() => DisplayModeVisibilityLocal);
                RaisePropertyChanged(() => DisplayModeVisibilityRemote);
            }
        }

        /// <summary>
        /// Does nothing here; derived classes override it to rebuild their list, and
        /// RefreshPatientSyncData can call it with a null profile.
        /// </summary>
        public virtual void RefreshDisplayedList(DisProfileDataContract disProfile)
        {
        }

        public void InitializeDifferences(DisProfileDataContract disProfile)
        {
            // Resets to the reduced view before rebuilding, so a new profile always starts with
            // all information hidden.
            DisplayAllInformation = false;
            RefreshDisplayedList(disProfile);
        }

        public bool IsIndividualDifferenceEnabled
        {
            // Individual rows are editable only while neither side is selected as a whole.
            get { return (!_remoteAllChecked && !_localAllChecked); }
        }

        public bool LocalAllChecked
        {
            get { return _localAllChecked; }
            set
            {
                _localAllChecked = value;
                RaisePropertyChanged(() => LocalAllChecked);
                if (_localAllChecked)
                {
                    // Clears the other flag through its field rather than its setter, so the grid
                    // is updated once per set instead of twice.
                    _remoteAllChecked = false;
                    RaisePropertyChanged(() => RemoteAllChecked);
                }
                UpdateDifferencesGrid();
            }
        }

        public bool RemoteAllChecked
        {
            get { return _remoteAllChecked; }

            set
            {
                // When masked data is included, any attempt to check all remote items stores
                // false; for example, true with masked data gives false, yet the notification and
                // the grid update still run.
                _remoteAllChecked = (!IsMaskedDataIncluded & value);
                RaisePropertyChanged(() => RemoteAllChecked);

                if (_remoteAllChecked)
                {
                    _localAllChecked = false;
                    RaisePropertyChanged(() => LocalAllChecked);
                }

                UpdateDifferencesGrid();
            }
        }

        public bool IsMaskedDataIncluded
        {
            get { return _isMaskedDataIncluded; }
            set
            {
                if (value == _isMaskedDataIncluded)
                {
                    return;
                }
                _isMaskedDataIncluded = value;

                RaisePropertyChanged(() => IsMaskedDataIncluded);
                // Remote visibility depends on the masked flag, so it is announced again here;
                // local visibility does not depend on it.
                RaisePropertyChanged(() => DisplayModeVisibilityRemote);
            }
        }

        public bool IsViewVisible
        {
            get { return _isViewVisible; }
            set
            {
                _isViewVisible = value;
                RaisePropertyChanged(() => IsViewVisible);
            }
        }

        public virtual bool DisplayModeVisibilityLocal
        {
            get { return DisplayModeVisibility; }
        }

        public virtual bool DisplayModeVisibilityRemote
        {
            get { return (DisplayModeVisibility && (!IsMaskedDataIncluded)); }
        }

        protected bool DisplayModeVisibility
        {
            get { return (DisplayMode == DifferenceDisplayMode.Synchronize); }
        }

        public bool DisplayAllInformation { get; set; }

        protected abstract void UpdateDifferencesGrid();

        #endregion

        public virtual void RefreshPatientSyncData(PatientDataContract patient,
            DisProfileDataContract disProfile,
            DifferenceDisplayMode? displayMode,
            bool? isVisible,
            bool? showAll, bool? secondaryPhnInformation = null)
        {
            DisProfileDataContract profile = null;
            // Each null argument leaves the matching state untouched.
            if (patient != null)
            {
                CurrentPatient = patient;
            }
            if (disProfile != null)
            {
                profile = disProfile;
                InitializeDifferences(profile);
            }
            if (displayMode != null)
            {
                DisplayMode = displayMode.Value;
            }
            if (isVisible != null)
            {
                IsViewVisible = isVisible.Value;
            }
            if (showAll != null)
            {
                DisplayAllInformation = showAll.Value;
                // profile is still null here when no disProfile was passed, so
                // RefreshDisplayedList receives null. When both disProfile and showAll are given,
                // the list is rebuilt twice: first with all information hidden, then with the
                // requested setting.
                RefreshDisplayedList(profile);
            }
        }

        protected override bool IsNavigationTarget(NavigationRequestType requestType,
            ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType,
            ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }
    }
}
