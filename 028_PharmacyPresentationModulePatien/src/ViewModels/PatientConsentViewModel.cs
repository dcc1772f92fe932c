/*
 * Backs a patient consent panel with four sections: Dis registration and synchronization, TorsaTro
 * enrollment, PharmacyLink profile links, and external provider links, plus a child grid of
 * standard consents. A patient contract arrives through SetPatientConsentData or the Binding
 * setter, which loads it as CurrentBinding and calls RefreshViewWithBinding to rebuild each
 * section's derived properties and command states. User commands change CurrentBinding in place,
 * mark it dirty and raise notifications, and pending remote actions are held as state such as
 * DisWaiting and TorsaTroSyncType. AssignDataContext then copies the edited parts into the
 * contracts the caller saves, while remote work is handed to PatientComposite, the event manager
 * and the lazily created controllers.
 */
using Infrastructure.Common.Collection;
using Infrastructure.Common.Exception;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.ExternalSystem.Enum;
using Infrastructure.DataContract.USS;
using Infrastructure.DataContract.Workflow;
using Infrastructure.WPF;
using Infrastructure.Workflow.Client.Interface;
using Microsoft.Practices.ObjectBuilder2;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.TorsaTro;
using Pharmacy.DataContract.TorsaTro.Enum;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.DIS;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.Module.Patient.Enum;
using Pharmacy.Presentation.Module.Patient.Helper;
using Pharmacy.Presentation.Module.Patient.Interface;
using Pharmacy.Presentation.Module.Patient.Model;
using Pharmacy.Presentation.Module.Patient.ViewModels.Resources;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewModelService.Persistence;
using Pharmacy.Presentation.Workflow;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using PatientConsentViewModelResources = Pharmacy.Presentation.Module.Patient.ViewModels.Resources.PatientConsentViewModel;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    /// <summary>
    /// The type converter attribute ties this class to ViewModelConverter with
    /// IPatientConsentViewModel as its interface type argument.
    /// </summary>
    [TypeConverter(typeof(ViewModelConverter<PatientConsentViewModel, IPatientConsentViewModel>))]
    public class PatientConsentViewModel: ContainerViewModel<PatientDataContract>, IPatientConsentViewModel
    {
        /// <summary>
        /// Last Dis profile accepted by OnDisplayDisProfileEvent for this patient. It drives the
        /// synchronize visibility and message getters, and it is the profile that
        /// OnDisStartSynchronize sends. A null profile clears IsDisSynchronized but leaves this
        /// field as it was.
        /// </summary>
        private DisProfileDataContract _disProfile;
        /// <summary>
        /// The Dis handler, the patient controller and the workflow controller are all resolved on
        /// first use through Lazy wrappers built from the constructor's factory delegates, so
        /// constructing this view model does not create them.
        /// </summary>
        protected IDisDataHandler DisDataHandler
        {
            get
            {
                return _disDataHandler.Value;
            }
        }
        private IPatientModuleController PatientModuleController
        {
            get
            {
                return _patientController.Value;
            }
        }

        /// <summary>
        /// Set from outside. Every call into it is guarded by a null check, so while it is unset,
        /// Dis add (outside British Columbia), Dis synchronize and TorsaTro enrollment change only
        /// local state, and GetCurrentPatientEventRaised returns null.
        /// </summary>
        public IPatientDetailCompositeViewModel PatientComposite { get; set; }

        private IWorkflowClientController WorkflowClientController
	    {
            get
            {
                return _workflowClientControllerFactory.Value;
            }
      	}

        private readonly Lazy<IDisDataHandler> _disDataHandler;
        private readonly Lazy<IPatientModuleController> _patientController; 
        private readonly Lazy<IWorkflowClientController> _workflowClientControllerFactory;

        /// <summary>
        /// Reads the activation flags, builds every command with its CanExecute predicate, creates
        /// lazy child view models, subscribes to the external provider and PharmacyLink events, and
        /// finally publishes requests for the provider lists. The subscriptions come before those
        /// requests, so replies to them reach the handlers.
        /// </summary>
        public PatientConsentViewModel(Func<IDisDataHandler> disDataHandler, Func<IPatientModuleController> patientController, Func<IWorkflowClientController> workflowClientControllerFactory) : base(typeof (PatientConsentViewModel).Name)
        {
            _disDataHandler = new Lazy<IDisDataHandler>(disDataHandler);
            _patientController = new Lazy<IPatientModuleController>(patientController);
            _workflowClientControllerFactory = new Lazy<IWorkflowClientController>(workflowClientControllerFactory);

            // Reads TorsaTro and PharmacyLink activation once. Nothing else here re-reads them, so
            // the flags keep their constructor-time values for the life of the instance.
            LoadConfiguration();
            DisAddPatientCommand = new DelegateCommand(OnDisAddPatient, () => IsDisAddEnable);
            DisStartSynchronizeCommand = new DelegateCommand(OnDisStartSynchronize, OnDisCanStartSynchronize);
            // Set through the backing field so that neither change notification nor the
            // NotifyWhenDirty setter runs during construction.
            _torsaTroSyncType = TorsaTroSyncType.Basic;
            TorsaTroAddPatient = new DelegateCommand(OnAddTorsaTroPatient, CanAddTorsaTroPatient);
            TorsaTroRemovePatient = new DelegateCommand(OnRemoveTorsaTroPatient, IsPatientActivatedOnTorsaTro);
            TorsaTroResetPassword = new DelegateCommand(OnResetTorsaTroPassword, IsPatientActivatedOnTorsaTro);
            TorsaTroReactivateAccount = new DelegateCommand(OnReactivateTorsaTroAccount, IsPatientActivatedOnTorsaTro);
            PharmacyLinkAddPatient = new DelegateCommand(OnAddPharmacyLinkPatient, CanAddPharmacyLinkPatient);
            PharmacyLinkAddCaregiver = new DelegateCommand(OnAddPharmacyLinkCaregiver);
            PharmacyLinkRemovePatient = new DelegateCommand(OnRemovePharmacyLinkPatient, CanRemovePharmacyLinkPatient);
            DeleteCaregiverLinkToPharmacyLink = new DelegateCommand<PatientPharmacyLinkItemViewModel>(OnDeleteCaregiverLinkToPharmacyLink, CanDeleteCaregiverLinkToPharmacyLink);
            PharmacyLinkGoToPatient = new DelegateCommand<PatientPharmacyLinkItemViewModel>(OnPharmacyLinkGoToPatient);
            PharmacyLinkGetNewCode = new DelegateCommand<PatientPharmacyLinkItemViewModel>(OnPharmacyLinkGetNewCode, CanPharmacyLinkGetNewCode);
            PharmacyLinkClearExpirationDate = new DelegateCommand<PatientPharmacyLinkItemViewModel>(OnPharmacyLinkClearExpirationDate, CanPharmacyLinkClearExpirationDate);

            AddLinkToExternalProvider = new DelegateCommand<ExternalProviderItemViewModel>(onAddExternalProvider, CanAddExternalProvider);
            DeleteLinkToExternalProvider = new DelegateCommand<ExternalProviderItemViewModel>(onDeleteLinkToExternalProvider, CanDeleteLinkToExternalProvider);

            // The grid and the two enrollment editors are lazy. Their getters below give each
            // child a back-reference to this view model the first time it is created.
            _patientConsentGridViewModel = GetViewModelFactory<IPatientConsentGridViewModel>();
            // Both enrollment editors pass raiseDirtyEvent false, while the consent grid uses the
            // factory's default.
            _torsaTroEnrollmentEditorViewModel = GetViewModelFactory<IPatientTorsaTroEnrollmentEditorViewModel>(raiseDirtyEvent: false);
            // Enrollment method from configuration. OnAddTorsaTroPatient uses it to decide whether
            // the editor must be shown, and RefreshTorsaTroSection uses it to pick the default
            // enrollment type.
            _torsaTroEnrollmentMethod = ViewModelFactory.ApplicationContext.GetConfiguration<Infrastructure.DataContract.Enum.TorsaTroEnrollmentMethodType>(ConfigurationProperty.TorsaTroEnrollmentMethod);

            _patientPharmacyLinkEnrollmentEditorViewModel = GetViewModelFactory<IPatientPharmacyLinkEnrollmentEditorViewModel>(raiseDirtyEvent: false);

            // These handlers receive the replies to the requests published by
            // GetExternalProviderList at the end of the constructor.
            EventManager.Subscribe<LoadExternalProviderConfigurationListEvent>(OnLoadExternalProviderConfigurationListEvent);
            EventManager.Subscribe<LoadExternalProviderListEvent>(OnLoadExternalProviderListEvent);
            EventManager.Subscribe<ProviderStatusRefreshEvent>(OnProviderStatusRefreshEvent);
            EventManager.Subscribe<PharmacyLinkPatientRegistrationUpdatedEvent>(OnPharmacyLinkPatientRegistrationUpdatedEvent);

            GetExternalProviderList();
        }

        /// <summary>
        /// Reads a fresh profile for the current Binding from the Dis handler, overlays the four
        /// secondary fields from the contract, and hands it to DisStartSynchronize in
        /// SecondaryPhnInformation mode. That method drops the call when no profile has been loaded
        /// yet or when this profile's UniqueId differs from KeyIdentifier.
        /// </summary>
        private void OnDisDisplaySecondaryInformation(DisPatientSecondaryInfoDataContract disPatientSecondaryInfoDataContract)
        {
            DisProfileDataContract disProfile = DisDataHandler.GetPatientProfile(Binding);

            disProfile.SecondaryPhn = disPatientSecondaryInfoDataContract.SecondaryPhn == null ? null : disPatientSecondaryInfoDataContract.SecondaryPhn;
            disProfile.ClinicalProblems = disPatientSecondaryInfoDataContract.Allergies == null ? null : disPatientSecondaryInfoDataContract.Allergies;
            disProfile.Notes = disPatientSecondaryInfoDataContract.Note == null ? null : disPatientSecondaryInfoDataContract.Note;
            disProfile.ProfessionalServices = disPatientSecondaryInfoDataContract.ProfessionalServices == null ? null : disPatientSecondaryInfoDataContract.ProfessionalServices;

            DisStartSynchronize(disProfile, DisplayInformation.SecondaryPhnInformation);
        }

        #region PatientView Paramenter

        public EnumPatientViewState PatientViewState { get; set; }

        /// <summary>
        /// True for any view state other than Read and Idle. It makes DisWaiting possible and,
        /// outside British Columbia, disables the Dis add button while the patient is being edited.
        /// </summary>
        private bool IsCreateOrUpdate
        {
            get
            {
                return ViewState != Infrastructure.Workflow.Client.Enum.ViewState.Read && ViewState != Infrastructure.Workflow.Client.Enum.ViewState.Idle;
            }
        }

        #endregion

        /*********************************************
         * DIS
         * *******************************************/
        #region DIS

         private bool? _isDisSynchronized;
        /// <summary>
        /// Three states: null while no profile is known, then the profile's IsSynchronized value.
        /// The private setter raises the message and both visibility properties because all of them
        /// read this value.
        /// </summary>
        public bool? IsDisSynchronized
        {
            private set
            {
                if (_isDisSynchronized == value)
                {
                    return;
                }
                _isDisSynchronized = value;

                RaisePropertyChanged(() => IsDisSynchronized);
                RaisePropertyChanged(() => DisSyncMessage);
                RaisePropertyChanged(() => DisStartSynchronizeVisibility);
                RaisePropertyChanged(() => DisSynchronizeErrorVisibility);
            }
            get
            {
                return _isDisSynchronized;
            }
        }

        public DelegateCommand DisAddPatientCommand { get; private set; }

		public DelegateCommand DisStartSynchronizeCommand { get; private set; }

		/// <summary>
		/// British Columbia uses the Nms resource strings; every other province uses the Dis ones.
		/// DisTitle and WaitingMessage below follow the same rule.
		/// </summary>
		public string DisAddPatientToolTip
		{
			get
			{
				if (ViewModelFactory.ApplicationContext.ActiveProvince == EnumCanadaProvince.BritishColumbia)
				{
					return PatientConsentViewModelResources.NmsAddPatientToolTip;
				}
				return PatientConsentViewModelResources.DisAddPatientToolTip;
			}
		}

		private string WaitingMessage
		{
			get
			{
				if (ViewModelFactory.ApplicationContext.ActiveProvince == EnumCanadaProvince.BritishColumbia)
				{
					return PatientConsentViewModelResources.NmsWaiting;
				}
				return PatientConsentViewModelResources.DisWaiting;
			}
		}

		/// <summary>
		/// Picks the text in order of precedence. For an included patient, British Columbia first
		/// shows the waiting text or the list item text, Quebec appends the key in parentheses, and
		/// with the 2025 requirements active the text reflects confirmation. For a patient not
		/// included, the order is excluded, then waiting, then null for British Columbia, then not
		/// included. Example: a Quebec patient with key K gives DisIncluded followed by " (K)".
		/// </summary>
		public string DisConsentMessage
		{
			get
			{
				if (DisIncluded)
				{
					if (ViewModelFactory.ApplicationContext.ActiveProvince == EnumCanadaProvince.BritishColumbia)
					{
						if (DisWaiting)
						{
							return WaitingMessage;
						}

						// An included British Columbia patient that is not waiting and has no list
						// item id falls through to the checks below and gets the generic included
						// text.
						if (CurrentBinding.DisPatient.ListItemUniqueId != null)
						{
							return GetListItem(CurrentBinding.DisPatient.ListItemUniqueId.Value);
						}
					}

					if (ViewModelFactory.ApplicationContext.ActiveProvince == EnumCanadaProvince.Quebec)
					{
						return PatientConsentViewModelResources.DisIncluded + " (" + CurrentBinding.DisPatient.PatientKey + ")";
					}

					if (IsEHRRequirements2025Active)
					{
						return DisConfirmed ?                 PatientConsentViewModelResources.DisIncludedConfirmed : PatientConsentViewModelResources.DisIncludedUnconfirmed;
					}

					return PatientConsentViewModelResources.DisIncluded;
                }

		        if (DisExcluded)
				{
					return PatientConsentViewModelResources.DisExcluded;
				}

		        if (DisWaiting)
				{
                    return WaitingMessage;
				}

                if (ViewModelFactory.ApplicationContext.ActiveProvince == EnumCanadaProvince.BritishColumbia)
				{
			        return null;
				}

				return IsEHRRequirements2025Active ? PatientConsentViewModelResources.DisNotIncludedUnconfirmed : PatientConsentViewModelResources.DisNotIncluded;
			}
		}

		public Visibility NmsAddButtonVisibility
		{
			get
			{
				return ViewModelFactory.ApplicationContext.ActiveProvince == EnumCanadaProvince.BritishColumbia ? Visibility.Visible : Visibility.Collapsed;
			}
		}

		public Visibility DisAddButtonVisibility
		{
			get
			{
				return ViewModelFactory.ApplicationContext.ActiveProvince == EnumCanadaProvince.BritishColumbia ? Visibility.Collapsed : Visibility.Visible;
			}
		}

		/// <summary>
		/// Static cache shared by every instance. The first GetListItem call fills it from the
		/// British Columbia PatientIdentificationNms list; nothing shown clears or reloads it.
		/// </summary>
		private static ConcurrentDictionnary<Infrastructure.DataContract.Common.StringDataContract> _listItemValue;

		/// <summary>
		/// Returns the Current text stored for the list item id, loading the whole list through the
		/// patient controller on first use.
		/// </summary>
		private string GetListItem(Guid listItemUniqueId)
		{
			if (_listItemValue == null)
			{
				_listItemValue = new ConcurrentDictionnary<Infrastructure.DataContract.Common.StringDataContract>();
				ListDataContract sourceStatus = PatientModuleController.ReadAllListItem(StandardList.PatientIdentificationNms, EnumCanadaProvince.BritishColumbia);
				sourceStatus.Items.ForEach(li => _listItemValue.Add(li.UniqueId, li.Text));
			}
			return _listItemValue[listItemUniqueId].Current;
		}

		public string DisTitle
		{
			get
			{
				if (ViewModelFactory.ApplicationContext.ActiveProvince == EnumCanadaProvince.BritishColumbia)
				{
					return PatientConsentViewModelResources.NmsTitle;
				}

				return PatientConsentViewModelResources.DisTitle;
			}
		}

        /// <summary>
        /// Decision table: British Columbia gives Collapsed; excluded or no profile gives Hidden; a
        /// profile without Demographic whose sync failed gives Collapsed (the error shows instead);
        /// unknown sync state gives Hidden; otherwise Visible. Example: profile with Demographic
        /// and IsDisSynchronized false gives Visible, so the user can start a synchronization.
        /// </summary>
        public Visibility DisStartSynchronizeVisibility
        {
            get
            {
				if (ViewModelFactory.ApplicationContext.ActiveProvince == EnumCanadaProvince.BritishColumbia)
				{
					return Visibility.Collapsed;
				}
                if (DisExcluded || _disProfile == null)
                {
                    return Visibility.Hidden;
                }

                if (_disProfile != null && _disProfile.Demographic == null)
                {
                    if (IsDisSynchronized != null)
                    {
                         if (!IsDisSynchronized.Value)
                         {
                             return Visibility.Collapsed;
                         }
                        
                    }
                }

		        if (IsDisSynchronized == null)
                {
                    return Visibility.Hidden;
                }

                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Visible in exactly the case where DisStartSynchronizeVisibility collapses for a failed
        /// sync: a profile is loaded, it has no Demographic, and IsDisSynchronized is false.
        /// </summary>
        public Visibility DisSynchronizeErrorVisibility
        {
            get
            {
                if (_disProfile != null && _disProfile.Demographic == null)
                {
                    if (IsDisSynchronized != null)
                    {
						if (!IsDisSynchronized.Value)
						{
							return Visibility.Visible;
						}
                    }
                }
                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Hidden for British Columbia, and hidden while waiting or excluded; otherwise the sync
        /// message area is shown.
        /// </summary>
        public Visibility DisSyncMessageVisibility
        {
            get
            {
				if (ViewModelFactory.ApplicationContext.ActiveProvince == EnumCanadaProvince.BritishColumbia)
				{
					return Visibility.Hidden;
				}
                if (!DisWaiting && !DisExcluded)
                {
                    return Visibility.Visible;
                }
                return Visibility.Hidden;
            }
        }

        /// <summary>
        /// Empty while waiting or not included. Otherwise, with an unknown sync state and either no
        /// profile or a profile with Demographic, it asks the user to validate; a profile without
        /// Demographic whose sync failed reports a communication error; then false or null gives
        /// not synchronized and true gives synchronized.
        /// </summary>
        public string DisSyncMessage
        {
            get
            {
                // The resource culture is set from ActiveCultureName before any string is read, so
                // the text follows the application's active culture.
                PatientConsentViewModelResources.Culture = CultureInfo.GetCultureInfo(ViewModelFactory.ApplicationContext.ActiveCultureName);
                if (DisWaiting || !DisIncluded)
                {
                    return string.Empty;
                }

                if (_disProfile == null || _disProfile.Demographic != null)
                {
                    if (IsDisSynchronized == null)
                    {
                        return PatientConsentViewModelResources.DisValidateSync;
                    }
                }

                if (_disProfile.Demographic == null)
                {
                    if (IsDisSynchronized != null)
                    {
						if (!IsDisSynchronized.Value)
						{
							return PatientConsentViewModelResources.SyncErrorCommunication;
						}
                    }
                }

                if (IsDisSynchronized == null || IsDisSynchronized == false)
                {
                    return PatientConsentViewModelResources.DisNotSync;
                }
                return PatientConsentViewModelResources.DisSync;
            }
        }

        /// <summary>
        /// Included means a Dis record exists, it is not flagged as excluded (a null Excluded
        /// counts as not excluded), and its PatientKey is non-empty.
        /// </summary>
        public bool DisIncluded
        {
            get
            {
                if(CurrentBinding.DisPatient == null)
                {
                    return false;
                }

                if(CurrentBinding.DisPatient.Excluded.HasValue == true)
                {
                    if(CurrentBinding.DisPatient.Excluded.Value == true)
                    {
                        return false;
                    }
                }
                return !string.IsNullOrEmpty(CurrentBinding.DisPatient.PatientKey);
            }
        }
        
        /// <summary>
        /// Uses the same exclusion rule as DisIncluded but then looks only at ConfirmationDate, so
        /// a record with a confirmation date and no key still counts as confirmed.
        /// </summary>
        public bool DisConfirmed
        {
            get
            {
                if (CurrentBinding.DisPatient == null)
                {
                    return false;
                }

                if (CurrentBinding.DisPatient.Excluded.HasValue == true)
                {
                    if (CurrentBinding.DisPatient.Excluded.Value == true)
                    {
                        return false;
                    }
                }
                return CurrentBinding.DisPatient.ConfirmationDate.HasValue; 
            }
        }

        /// <summary>
        /// Shown only when the 2025 requirements are active and the patient is not confirmed,
        /// including when there is no Dis record.
        /// </summary>
        public bool IsDisUnconfirmedWarningVisible
        {
            get { return !DisConfirmed && IsEHRRequirements2025Active; }
        }

        /// <summary>
        /// True only when the record exists and Excluded holds true; a null Excluded counts as not
        /// excluded.
        /// </summary>
        public bool DisExcluded
        {
            get 
            {
                if(CurrentBinding.DisPatient == null)
                {
                    return false;
                }

                if (CurrentBinding.DisPatient.Excluded.HasValue == true)
                {
                    return CurrentBinding.DisPatient.Excluded.Value;
                }
                return false; 
            }
        }

        /// <summary>
        /// True if inclusion to DIS is waiting. (pending on a patient add /update)
        /// </summary>
        private bool _disWaiting;
        /// <summary>
        /// The getter masks the stored flag: it reports true only while the view is creating or
        /// updating and the patient is not yet included. The stored flag can therefore stay true
        /// while the property reads false, for example after the view returns to Read. The setter
        /// raises change notifications only when the stored flag changes.
        /// </summary>
        public virtual bool DisWaiting
        {
            get
            {
                return _disWaiting && IsCreateOrUpdate && !DisIncluded;
            }
            [NotifyWhenDirty]
            set
            {
                if (_disWaiting == value)
                {
                    return;
                }

                _disWaiting = value;

                RaisePropertyChanged(() => DisWaiting);
                RaisePropertyChanged(() => DisWaitingOnUpdate);
				RaisePropertyChanged(() => DisConsentMessage);
				RaisePropertyChanged(() => DisSyncMessage);
            }
        }

        /// <summary>
        /// Narrows DisWaiting to the Update view state.
        /// </summary>
        public bool DisWaitingOnUpdate
        {
            get
            {
                return DisWaiting && ViewState == Infrastructure.Workflow.Client.Enum.ViewState.Update;
            }
        }

        /// <summary>
        /// OnDemand and Animal persons can never be added. Outside British Columbia the button is
        /// off while editing, on when there is no Dis record, and otherwise on only when the key is
        /// empty. In British Columbia it is on whenever the type allows. Example: outside British
        /// Columbia, view in Read, record with key K gives false.
        /// </summary>
        public bool IsDisAddEnable
        {
            get
            {
                if (CurrentBinding.Type == PersonType.OnDemand || CurrentBinding.Type == PersonType.Animal)
                {
                    return false;
                }

                if (IsCreateOrUpdate && ViewModelFactory.ApplicationContext.ActiveProvince != EnumCanadaProvince.BritishColumbia)
                {
                    return false;
                }

                if (CurrentBinding.DisPatient == null || ViewModelFactory.ApplicationContext.ActiveProvince == EnumCanadaProvince.BritishColumbia)
                {
                    return true;
                }

                return string.IsNullOrEmpty(CurrentBinding.DisPatient.PatientKey);
            }
        }

        /// <summary>
        /// British Columbia queues the addition locally for the next save; every other province
        /// hands the request to PatientComposite, and nothing happens when that is unset.
        /// </summary>
        private void OnDisAddPatient()
        {

            if (ViewModelFactory.ApplicationContext.ActiveProvince == EnumCanadaProvince.BritishColumbia)
            {   
                if (CurrentBinding.DisPatient == null)
                {
                    // Creates the record on first use, with the external system chosen for the
                    // active province.
                    CurrentBinding.DisPatient = new ExternalPatientDataContract { ExternalSystem = Infrastructure.DataContract.DIS.DisUtilities.GetDisExternalSystemByProvince(ViewModelFactory.ApplicationContext.ActiveProvince) };
                }

                // Clearing the list item and the key makes DisIncluded false, which the DisWaiting
                // getter needs before it can report true. AddToDisRequested marks the record for
                // the save, and the Binding setter clears it again on the original contract after
                // a load.
                CurrentBinding.DisPatient.ListItemUniqueId = null;
                CurrentBinding.DisPatient.PatientKey = null;
                CurrentBinding.DisPatient.AddToDisRequested = true;
                DisWaiting = true;
            }
            else
            {
                if (PatientComposite != null)
                {
                    PatientComposite.AddDisPatientEvent();
                }
            }
        }

        private bool _displayModeDifferent;

        public bool DisplayModeDifferent
        {
            get
            {
                return _displayModeDifferent;
            }
            set
            {
                if (_displayModeDifferent == value)
                {
                    return;
                }
                _displayModeDifferent = value;

                RaisePropertyChanged(() => DisplayModeDifferent);
            }
        }

        /// <summary>
        /// Outside an activated Alberta Dis, synchronizing is always allowed; with it, the command
        /// is blocked while the DisSystemOffline setting is true. OnProviderStatusRefreshEvent asks
        /// the command to re-evaluate this.
        /// </summary>
        private bool OnDisCanStartSynchronize()
        {
            if (!ViewModelFactory.ApplicationContext.IsDisProvinceActivated(EnumCanadaProvince.Alberta))
            {
                return true;
            }
            return !ViewModelFactory.ApplicationContext.GetConfiguration<bool>(ConfigurationProperty.DisSystemOffline);
        }

        private void OnDisStartSynchronize()
        {
            DisStartSynchronize(_disProfile, DisplayInformation.DifferencesInformation);
        }

        /// <summary>
        /// Does nothing until a profile has been loaded, or when the given profile belongs to
        /// another patient (UniqueId differs from KeyIdentifier). The last argument passed to
        /// PatientComposite is true only for the secondary information display.
        /// </summary>
        private void DisStartSynchronize(DisProfileDataContract disProfile, DisplayInformation displayMode)
        {
            if(_disProfile == null)
            {
                return;
            }

            if(disProfile.UniqueId != KeyIdentifier)
            {
                return;
            }

            if (PatientComposite != null)
            {
                PatientComposite.DisStartSynchronize(true, disProfile, displayMode == DisplayInformation.SecondaryPhnInformation);
            }
        }

        /// <summary>
        /// Recomputes the stored waiting flag from the current state, raises every derived Dis
        /// property, then loads the Dis profile for the current Binding from the handler and
        /// applies it through OnDisplayDisProfileEvent.
        /// </summary>
        private void RefreshDisSection()
        {
            DisWaiting = IsCreateOrUpdate && !DisIncluded;

            RaisePropertyChanged(() => DisIncluded);
            RaisePropertyChanged(() => DisConfirmed);
            RaisePropertyChanged(() => IsDisUnconfirmedWarningVisible);
            RaisePropertyChanged(() => DisExcluded);
            RaisePropertyChanged(() => DisConsentMessage);
            RaisePropertyChanged(() => DisSyncMessage);
            RaisePropertyChanged(() => DisStartSynchronizeVisibility);
            RaisePropertyChanged(() => DisSynchronizeErrorVisibility);

            DisProfileDataContract disProfile = DisDataHandler.GetPatientProfile(Binding);
            OnDisplayDisProfileEvent(disProfile);
        }

        /// <summary>
        /// Drops a profile that belongs to another patient. A null profile resets the sync state to
        /// unknown; an accepted one is stored and its IsSynchronized value copied. Both visibility
        /// properties are raised again because _disProfile may have changed without
        /// IsDisSynchronized changing.
        /// </summary>
        public void OnDisplayDisProfileEvent(DisProfileDataContract disProfile)
        {
            if (disProfile != null && disProfile.UniqueId != KeyIdentifier)
            {
                return;
            }
            if (disProfile == null)
            {
                IsDisSynchronized = null;
            }
            else
            {
                _disProfile = disProfile;
                IsDisSynchronized = disProfile.IsSynchronized;
            }

            RaisePropertyChanged(() => DisStartSynchronizeVisibility);
            RaisePropertyChanged(() => DisSynchronizeErrorVisibility);
        }

        
        #endregion

        /*********************************************
         * TorsaTro
         * *******************************************/
        #region TorsaTro
        public DelegateCommand TorsaTroAddPatient { get; private set; }

        public DelegateCommand TorsaTroRemovePatient { get; private set; }

        public DelegateCommand TorsaTroResetPassword { get; private set; }

        public DelegateCommand TorsaTroReactivateAccount { get; private set; }

        private bool _isTorsaTroActivated;
        /// <summary>
        /// Read once from the on-demand service setting in LoadConfiguration. Every TorsaTro
        /// command's CanExecute depends on it.
        /// </summary>
        public bool IsTorsaTroActivated
        {
            private set
            {
                if (_isTorsaTroActivated == value)
                {
                    return;
                }
                _isTorsaTroActivated = value;
                RaisePropertyChanged(()=> IsTorsaTroActivated);
            }
            get { return _isTorsaTroActivated; }
        }

        /// <summary>
        /// All four TorsaTro commands depend on the sync state, so each method that changes
        /// TorsaTroSyncType calls this afterwards to update the buttons.
        /// </summary>
        private void RefreshTorsaTroButtons()
        {
            TorsaTroAddPatient.RaiseCanExecuteChanged();
            TorsaTroRemovePatient.RaiseCanExecuteChanged();
            TorsaTroResetPassword.RaiseCanExecuteChanged();
            TorsaTroReactivateAccount.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Adding is possible only while the service is active and no TorsaTro action is pending
        /// (state Basic).
        /// </summary>
        private bool CanAddTorsaTroPatient()
        {
            return IsTorsaTroActivated && _torsaTroSyncType == TorsaTroSyncType.Basic;
        }

        private void OnAddTorsaTroPatient()
        {
          // With email enrollment, activation is saved right away. Otherwise a patient without a
          // TorsaTro key must first go through the enrollment editor, and a second click closes
          // the editor.
          if (_torsaTroEnrollmentMethod != TorsaTroEnrollmentMethodType.Email)
          {
              if (CurrentBinding.TorsaTroPatient == null || string.IsNullOrEmpty(CurrentBinding.TorsaTroPatient.PatientKey))
              {
                  if (!TorsaTroShowEnrollmentEditor)
                  {
                      InitializeTorsaTroEnrollmentView();
                      return;
                  }
                  TorsaTroShowEnrollmentEditor = false;
                  return;
              }
          }
            // Reached with the Email enrollment method, or when the patient already has a TorsaTro
            // key: saves right away with the Email type and no birth date or email.
            DoTorsaTroEnrollmentSave(TorsaTroEnrollmentType.Email, null, null);
        }

        private bool _torsaTroShowEnrollmentEditor;
        /// <summary>
        /// Raises change notification on every assignment, even when the value does not change.
        /// </summary>
        public bool TorsaTroShowEnrollmentEditor
        {
            set
            {
                _torsaTroShowEnrollmentEditor = value;
                RaisePropertyChanged(() => TorsaTroShowEnrollmentEditor);
            }
            get { return _torsaTroShowEnrollmentEditor; }
        }

        private readonly Lazy<IPatientTorsaTroEnrollmentEditorViewModel> _torsaTroEnrollmentEditorViewModel;

        private readonly TorsaTroEnrollmentMethodType _torsaTroEnrollmentMethod;

        /// <summary>
        /// Gives the editor a reference back to this view model just before its first instance is
        /// returned, so the editor exists with the link in place.
        /// </summary>
        public virtual IPatientTorsaTroEnrollmentEditorViewModel TorsaTroEnrollmentEditorViewModel
        {
            get
            {
                if (!_torsaTroEnrollmentEditorViewModel.IsValueCreated)
                {
                    _torsaTroEnrollmentEditorViewModel.Value.PatientConsentViewModel = this;
                }
                return _torsaTroEnrollmentEditorViewModel.Value;
            }
        }

        /// <summary>
        /// Fills the editor from the current Binding and the current enrollment type (chosen by
        /// RefreshTorsaTroSection from configuration), then shows it.
        /// </summary>
        private void InitializeTorsaTroEnrollmentView()
        {
            TorsaTroEnrollmentEditorViewModel.SetPatientTorsaTroEnrollmentEditorData(Binding, TorsaTroEnrollmentType);
            TorsaTroShowEnrollmentEditor = true;
        }

        /// <summary>
        /// Hides the editor and makes sure a TorsaTro record exists. It then marks the section as
        /// pending with the chosen enrollment type, updates the buttons, and forwards the
        /// enrollment details to PatientComposite when that is set.
        /// </summary>
        public void DoTorsaTroEnrollmentSave(TorsaTroEnrollmentType enrollmentType, DateTime? birthDate, string email)
        {
            TorsaTroShowEnrollmentEditor = false;

            if (CurrentBinding.TorsaTroPatient == null)
            {
                CurrentBinding.TorsaTroPatient = new ExternalPatientDataContract { ExternalSystem = ExternalSystems.TorsaTro };
            }
            // Marking the section as Complete disables all TorsaTro buttons until the sync state
            // returns to Basic.
            TorsaTroSyncType = TorsaTroSyncType.Complete;
            TorsaTroEnrollmentType = enrollmentType;

            RefreshTorsaTroButtons();
            if (PatientComposite != null)
            {
                PatientComposite.OnAddTorsaTroPatient(enrollmentType, birthDate, email);
            }
        }

        public void DoTorsaTroEnrollmentCancel()
        {
            TorsaTroShowEnrollmentEditor = false;
        }

        /// <summary>
        /// Remove, reset password and reactivate need an active service, an existing TorsaTro
        /// record and no pending action.
        /// </summary>
        private bool IsPatientActivatedOnTorsaTro()
        {
            return IsTorsaTroActivated && CurrentBinding.TorsaTroPatient != null && _torsaTroSyncType == TorsaTroSyncType.Basic;
        }

        private void OnRemoveTorsaTroPatient()
        {
            // A patient with no key was never created in TorsaTro, so removing it only drops
            // the local record and needs no Removal sync.
            bool isPatientFromTorsaTro = !string.IsNullOrEmpty(CurrentBinding.TorsaTroPatient.PatientKey);

            // The record is cleared locally right away. A Removal state is reported with the save
            // through AssignDataContext.
            CurrentBinding.TorsaTroPatient = null;
            TorsaTroSyncType = isPatientFromTorsaTro ? TorsaTroSyncType.Removal : TorsaTroSyncType.Basic;

            RefreshTorsaTroButtons();
        }

        /// <summary>
        /// Keeps the record and marks a password reset, always with the Email enrollment type. The
        /// state leaves Basic, so every TorsaTro button is disabled until the state is reset.
        /// </summary>
        private void OnResetTorsaTroPassword()
        {
            TorsaTroSyncType = TorsaTroSyncType.ResetPassword;
            TorsaTroEnrollmentType = TorsaTroEnrollmentType.Email;

            RefreshTorsaTroButtons();
        }

        /// <summary>
        /// Same pattern as the password reset, with the ReactivateAccount state.
        /// </summary>
        private void OnReactivateTorsaTroAccount()
        {
            TorsaTroSyncType = TorsaTroSyncType.ReactivateAccount;
            TorsaTroEnrollmentType = TorsaTroEnrollmentType.Email;

            RefreshTorsaTroButtons();
        }

        private TorsaTroSyncType _torsaTroSyncType;
        /// <summary>
        /// The setter carries NotifyWhenDirty and, on an actual change, also raises the message and
        /// tooltip that depend on the state.
        /// </summary>
        public virtual TorsaTroSyncType TorsaTroSyncType
        {
            get { return _torsaTroSyncType; }
            [NotifyWhenDirty]
            set
            {
                if (_torsaTroSyncType == value)
                {
                    return;
                }

                _torsaTroSyncType = value;

                RaisePropertyChanged(()=> TorsaTroSyncType);
                RaisePropertyChanged(()=> TorsaTroSyncMessage);
                RaisePropertyChanged(()=> TorsaTroSyncToolTip);
            }
        }

        public string TorsaTroSyncMessage
        {
            get
            {
                // Each pending state maps to its waiting or action text.
                switch (TorsaTroSyncType)
                {
                    case TorsaTroSyncType.Complete:
                        return PatientConsentViewModelResources.TorsaTroWaiting;
                    case TorsaTroSyncType.Removal:
                        return PatientConsentViewModelResources.TorsaTroDeleteWaiting;
                    case TorsaTroSyncType.ResetPassword:
                        return PatientConsentViewModelResources.TorsaTroResetPassword;
                    case TorsaTroSyncType.ReactivateAccount:
                        return PatientConsentViewModelResources.TorsaTroReactivateAccount;
                    // In the idle state the message shows the TorsaTro patient key, or nothing
                    // if the patient is not enrolled.
                    case TorsaTroSyncType.Basic:
                        if (CurrentBinding.TorsaTroPatient != null && !string.IsNullOrEmpty(CurrentBinding.TorsaTroPatient.PatientKey))
                        {
                            return CurrentBinding.TorsaTroPatient.PatientKey;
                        }
                        return string.Empty;
                    default:
                        {
                            return string.Empty;
                        }
                }
            }
        }

        /// <summary>
        /// Offers the add text while the patient has no TorsaTro key and the sync text once one
        /// exists.
        /// </summary>
        public string TorsaTroSyncToolTip
        {
            get
            {
                if(CurrentBinding.TorsaTroPatient == null || string.IsNullOrEmpty(CurrentBinding.TorsaTroPatient.PatientKey))
                {
                    return PatientConsentViewModelResources.TorsaTroAddPatient;
                }

                return PatientConsentViewModelResources.TorsaTroSyncPatient;
            }
        }

        /// <summary>
        /// Set from configuration, from server sync data, or by the add, reset and reactivate
        /// actions. The editor is opened with it, and the save receives it through
        /// AssignDataContext.
        /// </summary>
        private TorsaTroEnrollmentType TorsaTroEnrollmentType { get; set; }

        private void RefreshTorsaTroSection()
        {
            // The sync state is reset for existing patients (non-empty UniqueId) or when there is
            // no TorsaTro record. A new patient with a pending record keeps its pending Complete.
            // The default enrollment type follows the configured method.
            if (CurrentBinding.TorsaTroPatient == null || CurrentBinding.UniqueId != Guid.Empty)
            {
                TorsaTroSyncType = TorsaTroSyncType.Basic;
                TorsaTroEnrollmentType = _torsaTroEnrollmentMethod == TorsaTroEnrollmentMethodType.Email ? TorsaTroEnrollmentType.Email : TorsaTroEnrollmentType.Card;
            }

            RaisePropertyChanged(()=> TorsaTroSyncMessage);
            RaisePropertyChanged(()=> TorsaTroSyncToolTip);

            RefreshTorsaTroButtons();
        }

        /// <summary>
        /// Takes the state and enrollment type reported by the server, so a pending action shown in
        /// the panel matches the stored synchronization. A null contract leaves the state
        /// unchanged.
        /// </summary>
        private void RefreshTorsaTroSync(TorsaTroSynchronizationDataContract synchronization)
        {
            if (synchronization == null)
            {
                return;
            }

            TorsaTroSyncType = synchronization.SyncType;
            TorsaTroEnrollmentType = synchronization.EnrollmentType;
            RefreshTorsaTroButtons();
        }

        #endregion

        /*********************************************
         * PharmacyLink
         * *******************************************/
        #region PharmacyLink

        #region Delegate Commands

        public DelegateCommand PharmacyLinkAddPatient { get; private set; } 

        public DelegateCommand PharmacyLinkAddCaregiver { get; private set; }

        public DelegateCommand PharmacyLinkRemovePatient { get; private set; }

        public DelegateCommand<PatientPharmacyLinkItemViewModel> DeleteCaregiverLinkToPharmacyLink { get; private set; }

        public DelegateCommand<PatientPharmacyLinkItemViewModel> PharmacyLinkGoToPatient { get; private set; }

        public DelegateCommand<PatientPharmacyLinkItemViewModel> PharmacyLinkGetNewCode { get; private set; }

        public DelegateCommand<PatientPharmacyLinkItemViewModel> PharmacyLinkClearExpirationDate { get; private set; }

        #endregion

        #region Activation and Visibility

        private bool _isPharmacyLinkActivated;
        /// <summary>
        /// Read once from the on-demand service setting in LoadConfiguration. It gates adding a
        /// patient link.
        /// </summary>
        public bool IsPharmacyLinkActivated
        {
            get { return _isPharmacyLinkActivated; }
            private set
            {
                if (_isPharmacyLinkActivated == value)
                {
                    return;
                }
                _isPharmacyLinkActivated = value;
                RaisePropertyChanged(() => IsPharmacyLinkActivated);
            }
        }

        /// <summary>
        /// Refreshes the command states and the two visibility flags that depend on the main
        /// account and configuration. RefreshPharmacyLinkSection calls it after each rebuild.
        /// </summary>
        void RefreshPharmacyLinkButtons()
        {
            PharmacyLinkAddPatient.RaiseCanExecuteChanged();
            PharmacyLinkRemovePatient.RaiseCanExecuteChanged();
            PharmacyLinkGetNewCode.RaiseCanExecuteChanged();
            DeleteCaregiverLinkToPharmacyLink.RaiseCanExecuteChanged();

            RaisePropertyChanged(() => IsPharmacyLinkAddPatientVisible);
            RaisePropertyChanged(() => IsPharmacyLinkGetNewCodeVisible);
        }

        /// <summary>
        /// Uses the same predicate as the add command's CanExecute, so the button's visibility and
        /// its enabled state agree.
        /// </summary>
        public bool IsPharmacyLinkAddPatientVisible => CanAddPharmacyLinkPatient();


        /// <summary>
        /// Requires the activated service, at least one of the two link creation options in
        /// configuration, and no main account yet.
        /// </summary>
        private bool CanAddPharmacyLinkPatient()
        {
            return IsPharmacyLinkActivated && IsPatientPortalLinkCreationAllowed && !PatientIsPharmacyLinkMain();
        }

        /// <summary>
        /// Stops with a message popup when the person type does not support PharmacyLink, and stops
        /// when the helper reports the service offline. Otherwise it toggles the enrollment editor
        /// in patient mode: the first click opens it, the next closes it.
        /// </summary>
        private void OnAddPharmacyLinkPatient()
        {
            if (!CheckIfPatientTypeIsValid())
            {
                return;
            }

            if (PatientPharmacyLinkHelper.CheckIfPharmacyLinkIsOffline(EventManager, ViewModelFactory.ApplicationContext))
            {
                return;
            }
            if (!PharmacyLinkShowEnrollmentEditor)
            {
                InitializePharmacyLinkEnrollmentView(false);
                return;
            }
            PharmacyLinkShowEnrollmentEditor = false;
        }

        /// <summary>
        /// Requires the system-level new-code option and an existing main account.
        /// </summary>
        public bool IsPharmacyLinkGetNewCodeVisible => IsPatientPortalLinkNewCodeAllowed && PatientIsPharmacyLinkMain();

        /// <summary>
        /// Same checks and toggle as adding a patient, but the editor opens in caregiver mode.
        /// </summary>
        private void OnAddPharmacyLinkCaregiver()
        {
            if (!CheckIfPatientTypeIsValid())
            {
                return;
            }

            if (PatientPharmacyLinkHelper.CheckIfPharmacyLinkIsOffline(EventManager, ViewModelFactory.ApplicationContext))
            {
                return;
            }

            if (!PharmacyLinkShowEnrollmentEditor)
            {
                InitializePharmacyLinkEnrollmentView(true);
                return;
            }
            PharmacyLinkShowEnrollmentEditor = false;
        }

        #endregion

        #region View and Display

        private bool _pharmacyLinkShowEnrollmentEditor;
        /// <summary>
        /// Raises change notification on every assignment, like the TorsaTro editor flag.
        /// </summary>
        public bool PharmacyLinkShowEnrollmentEditor
        {
            set
            {
                _pharmacyLinkShowEnrollmentEditor = value;
                RaisePropertyChanged(() => PharmacyLinkShowEnrollmentEditor);
            }
            get { return _pharmacyLinkShowEnrollmentEditor; }
        }

        private readonly Lazy<IPatientPharmacyLinkEnrollmentEditorViewModel> _patientPharmacyLinkEnrollmentEditorViewModel;

        /// <summary>
        /// Sets the back-reference before the editor's first instance is returned, as the TorsaTro
        /// editor getter does.
        /// </summary>
        public virtual IPatientPharmacyLinkEnrollmentEditorViewModel PharmacyLinkEnrollmentEditorViewModel
        {
            get
            {
                if (!_patientPharmacyLinkEnrollmentEditorViewModel.IsValueCreated)
                {
                    _patientPharmacyLinkEnrollmentEditorViewModel.Value.PatientConsentViewModel = this;
                }

                return _patientPharmacyLinkEnrollmentEditorViewModel.Value;
            }
        }

        #endregion

        #region Methods

        private void InitializePharmacyLinkEnrollmentView(bool isCaregiverMode)
        {
            PharmacyLinkEnrollmentEditorViewModel.SetPatientPharmacyLinkEnrollmentEditorData(isCaregiverMode);
            PharmacyLinkShowEnrollmentEditor = true;
        }

        /// <summary>
        /// Hides the editor and creates the profile container if needed. A main account link is
        /// stored only when none exists yet; a caregiver link is appended. Any other link type, or
        /// a second main account, is not stored, but the section is rebuilt either way. Example:
        /// with two caregivers, saving a caregiver link leaves a three-element array.
        /// </summary>
        public void DoPharmacyLinkEnrollmentSave(PatientPharmacyLinkDataContract patientPharmacyLink)
        {
            PharmacyLinkShowEnrollmentEditor = false;

            if (CurrentBinding.PharmacyLinkProfiles == null)
            {
                CurrentBinding.PharmacyLinkProfiles = new PharmacyLinkProfilesDataContract();
            }
            if (!PatientIsPharmacyLinkMain() && patientPharmacyLink.LinkType == PatientPharmacyLinkType.MainAccount)
            {
                CurrentBinding.PharmacyLinkProfiles.MainAccount = patientPharmacyLink;
                // Marks the PharmacyLinkProfiles property as dirty by name, because the change is
                // inside the contract rather than through a view model setter.
                HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => CurrentBinding.PharmacyLinkProfiles));
            }
            else if (patientPharmacyLink.LinkType == PatientPharmacyLinkType.Caregiver)
            {
                // The caregiver array is copied to a list, extended and assigned back as a new
                // array, so the contract gets a new array reference.
                var caregivers = new List<PatientPharmacyLinkDataContract>();
                if (CurrentBinding.PharmacyLinkProfiles.Caregivers != null)
                {
                    caregivers = CurrentBinding.PharmacyLinkProfiles.Caregivers.ToList();
                }
                caregivers.Add(patientPharmacyLink);
                CurrentBinding.PharmacyLinkProfiles.Caregivers = caregivers.ToArray();
                HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => CurrentBinding.PharmacyLinkProfiles));
            }

            RefreshPharmacyLinkSection();
        }

        #endregion

        #region Collections

        /// <summary>
        /// Each collection is created on first read. RefreshPharmacyLinkSection clears and refills
        /// the existing instances rather than replacing them, so views bound to them keep the same
        /// collection.
        /// </summary>
        private ObservableConcurrentCollection<PatientPharmacyLinkItemViewModel> _pharmacyLinkPatientDependents;
        public ObservableConcurrentCollection<PatientPharmacyLinkItemViewModel> PharmacyLinkPatientDependents
        {
            get { return _pharmacyLinkPatientDependents ?? (_pharmacyLinkPatientDependents = new ObservableConcurrentCollection<PatientPharmacyLinkItemViewModel>()); }
            set
            {
                _pharmacyLinkPatientDependents = value;
                RaisePropertyChanged(() => PharmacyLinkPatientDependents);
            }
        }

        private ObservableConcurrentCollection<PatientPharmacyLinkItemViewModel> _pharmacyLinkSharedProfiles;
        public ObservableConcurrentCollection<PatientPharmacyLinkItemViewModel> PharmacyLinkSharedProfiles
        {
            get { return _pharmacyLinkSharedProfiles ?? (_pharmacyLinkSharedProfiles = new ObservableConcurrentCollection<PatientPharmacyLinkItemViewModel>()); }
            set
            {
                _pharmacyLinkSharedProfiles = value;
                RaisePropertyChanged(() => PharmacyLinkSharedProfiles);
            }
        }

        /// <summary>
        /// Singular title for zero or one shared profile, plural for two or more.
        /// SharingToProfilesContentTitle below applies the same rule.
        /// </summary>
        public string SharedProfilesContentTitle => PharmacyLinkSharedProfiles.Count <= 1 ? Pharmacy.Presentation.ViewModel.Resources.PharmacyLinkModel.SharedProfile_Content : Pharmacy.Presentation.ViewModel.Resources.PharmacyLinkModel.SharedProfiles_Content;

        private ObservableConcurrentCollection<PatientPharmacyLinkItemViewModel> _pharmacyLinkSharingToProfiles;
        public ObservableConcurrentCollection<PatientPharmacyLinkItemViewModel> PharmacyLinkSharingToProfiles
        {
            get { return _pharmacyLinkSharingToProfiles ?? (_pharmacyLinkSharingToProfiles = new ObservableConcurrentCollection<PatientPharmacyLinkItemViewModel>()); }
            set
            {
                _pharmacyLinkSharingToProfiles = value;
                RaisePropertyChanged(() => PharmacyLinkSharingToProfiles);
            }
        }

        public string SharingToProfilesContentTitle => PharmacyLinkSharingToProfiles.Count <= 1 ? Pharmacy.Presentation.ViewModel.Resources.PharmacyLinkModel.SharingToProfile_Content : Pharmacy.Presentation.ViewModel.Resources.PharmacyLinkModel.SharingToProfiles_Content;

        private ObservableConcurrentCollection<PatientPharmacyLinkItemViewModel> _pharmacyLinkAnimalDependents;
        public ObservableConcurrentCollection<PatientPharmacyLinkItemViewModel> PharmacyLinkAnimalDependents
        {
            get { return _pharmacyLinkAnimalDependents ?? (_pharmacyLinkAnimalDependents = new ObservableConcurrentCollection<PatientPharmacyLinkItemViewModel>()); }
            set
            {
                _pharmacyLinkAnimalDependents = value;
                RaisePropertyChanged(() => PharmacyLinkAnimalDependents);
            }
        }

        private ObservableConcurrentCollection<PatientPharmacyLinkItemViewModel> _pharmacyLinkCaregivers;
        public ObservableConcurrentCollection<PatientPharmacyLinkItemViewModel> PharmacyLinkCaregivers
        {
            get { return _pharmacyLinkCaregivers ?? (_pharmacyLinkCaregivers = new ObservableConcurrentCollection<PatientPharmacyLinkItemViewModel>()); }
            set
            {
                _pharmacyLinkCaregivers = value;
                RaisePropertyChanged(() => PharmacyLinkCaregivers);
            }
        }

        public void DoPharmacyLinkEnrollmentCancel()
        {
            PharmacyLinkShowEnrollmentEditor = false;
        }

        #endregion

        #region Patient Profile Link Creation

        /// <summary>
        /// A patient is a PharmacyLink main account when its profiles contain a MainAccount link.
        /// </summary>
        bool PatientIsPharmacyLinkMain()
        {
            return CurrentBinding.PharmacyLinkProfiles?.MainAccount != null;
        }

        /// <summary>
        /// A deferred registration link counts as an existing link for removal and for the sync
        /// message.
        /// </summary>
        bool PatientHasDeferredCodeCreated()
        {
            return CurrentBinding.PharmacyLinkProfiles?.DeferredRegistrationLink != null;
        }

        private bool CanRemovePharmacyLinkPatient()
        {
            return PatientIsPharmacyLinkMain() || PatientHasDeferredCodeCreated();
        }

        /// <summary>
        /// Stops when the helper reports the service offline or when there is neither a main
        /// account nor a deferred registration link. Otherwise it clears both, marks the profiles
        /// dirty and rebuilds the section.
        /// </summary>
        private void OnRemovePharmacyLinkPatient()
        {
            if (PatientPharmacyLinkHelper.CheckIfPharmacyLinkIsOffline(EventManager, ViewModelFactory.ApplicationContext))
            {
                return;
            }

            if (CurrentBinding.PharmacyLinkProfiles == null || (CurrentBinding.PharmacyLinkProfiles.MainAccount == null && CurrentBinding.PharmacyLinkProfiles.DeferredRegistrationLink == null))
            {
                return;
            }

            CurrentBinding.PharmacyLinkProfiles.MainAccount = null;
            CurrentBinding.PharmacyLinkProfiles.DeferredRegistrationLink = null;

            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => CurrentBinding.PharmacyLinkProfiles));
            RefreshPharmacyLinkSection();
        }

        /// <summary>
        /// True when any active PharmacyLink task item is an active dashboard item. A null list
        /// gives false through the comparison with true.
        /// </summary>
        public bool ConfirmationOnPharmacyLinkRemovePatient
        {
            get
            {
                return CurrentBinding.ActivePharmacyLinkTaskItems?.Any(i => i.IsActiveDashboardItem()) == true;
            }
        }

        #endregion

        #region Caregiver Profile Link Creation
        /// <summary>
        /// A null item cannot be deleted. Links from a shared source can always be deleted; any
        /// other link only when it is a caregiver link.
        /// </summary>
        private bool CanDeleteCaregiverLinkToPharmacyLink(PatientPharmacyLinkItemViewModel arg)
        {
            if (arg != null)
            {
                if (arg.PatientPharmacyLink.LinkSource.IsSharedLink())
                {
                    return true;
                }

                return arg.PatientPharmacyLink.IsCaregiver();
            }

            return false;
        }

        /// <summary>
        /// Removes the item's contract from the array that matches its link type: SharedBy from
        /// SharedProfiles, SharedTo from SharingToProfiles, Caregiver from Caregivers. List.Remove
        /// drops the first element equal to that contract, and the array is replaced by a copy. The
        /// section is rebuilt even when nothing was removed.
        /// </summary>
        private void OnDeleteCaregiverLinkToPharmacyLink(PatientPharmacyLinkItemViewModel obj)
        {
            if (PatientPharmacyLinkHelper.CheckIfPharmacyLinkIsOffline(EventManager, ViewModelFactory.ApplicationContext))
            {
                return;
            }
            if (obj != null && obj.PatientPharmacyLink != null)
            {
                if (obj.PatientPharmacyLink.LinkType == PatientPharmacyLinkType.SharedBy)
                {
                    if (CurrentBinding.PharmacyLinkProfiles.SharedProfiles != null)
                    {
                        var patientPharmacyLink = CurrentBinding.PharmacyLinkProfiles.SharedProfiles.ToList();
                        patientPharmacyLink.Remove(obj.PatientPharmacyLink);
                        CurrentBinding.PharmacyLinkProfiles.SharedProfiles = patientPharmacyLink.ToArray();
                        HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => CurrentBinding.PharmacyLinkProfiles));
                    }
                }
                else if (obj.PatientPharmacyLink.LinkType == PatientPharmacyLinkType.SharedTo)
                {
                    if (CurrentBinding.PharmacyLinkProfiles.SharingToProfiles != null)
                    {
                        var patientPharmacyLink = CurrentBinding.PharmacyLinkProfiles.SharingToProfiles.ToList();
                        patientPharmacyLink.Remove(obj.PatientPharmacyLink);
                        CurrentBinding.PharmacyLinkProfiles.SharingToProfiles = patientPharmacyLink.ToArray();
                        HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => CurrentBinding.PharmacyLinkProfiles));
                    }
                }
                else if (obj.PatientPharmacyLink.LinkType == PatientPharmacyLinkType.Caregiver)
                {
                    if (CurrentBinding.PharmacyLinkProfiles.Caregivers != null)
                    {
                        var patientPharmacyLink = CurrentBinding.PharmacyLinkProfiles.Caregivers.ToList();
                        patientPharmacyLink.Remove(obj.PatientPharmacyLink);
                        CurrentBinding.PharmacyLinkProfiles.Caregivers = patientPharmacyLink.ToArray();
                        HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => CurrentBinding.PharmacyLinkProfiles));
                    }
                }
            }

            RefreshPharmacyLinkSection();
        }
        /// <summary>
        /// Opens the linked person's patient file. For main account, dependent and SharedBy links
        /// that is the PatientUniqueId; for SharedTo and caregiver links it is the
        /// CaregiverUniqueId. Nothing happens when the needed id has no value.
        /// </summary>
        private void OnPharmacyLinkGoToPatient(PatientPharmacyLinkItemViewModel obj)
        {
            if (obj.PatientPharmacyLink != null)
            {
                if (obj.PatientPharmacyLink.LinkType == PatientPharmacyLinkType.MainAccount
                    || obj.PatientPharmacyLink.LinkType == PatientPharmacyLinkType.Dependent
                    || obj.PatientPharmacyLink.LinkType == PatientPharmacyLinkType.SharedBy)
                {
                    if (obj.PatientUniqueId.HasValue)
                    {
                        WorkflowClientController.StartConsultationPatientFile(new ConsultationPatientFileParameter(obj.PatientUniqueId.Value, true));
                    }
                }
                else if (obj.PatientPharmacyLink.LinkType == PatientPharmacyLinkType.SharedTo ||
                         obj.PatientPharmacyLink.LinkType == PatientPharmacyLinkType.Caregiver)
                {
                    if (obj.CaregiverUniqueId.HasValue)
                    {
                        WorkflowClientController.StartConsultationPatientFile(new ConsultationPatientFileParameter(obj.CaregiverUniqueId.Value, true));
                    }
                }
            }
        }
        #endregion

        #region New Code
        /// <summary>
        /// A null argument means the command targets the main account; a non-null argument is
        /// considered only when it is a caregiver link. Example: a main account whose source is in
        /// NewCodeSupportedLinkSources and whose status is RegistrationPending gives true; the same
        /// link with any other status gives false.
        /// </summary>
        private bool CanPharmacyLinkGetNewCode(PatientPharmacyLinkItemViewModel arg)
        {
            var isMainAccount = arg == null;
            PatientPharmacyLinkDataContract currentLink = null;
            if (isMainAccount)
            {
                currentLink = CurrentBinding?.PharmacyLinkProfiles?.MainAccount;
            }
            else if (arg != null && arg.PatientPharmacyLink?.IsCaregiver() == true)
            {
                currentLink = arg?.PatientPharmacyLink;
            }

            // A new code is offered only for link sources listed in NewCodeSupportedLinkSources
            // and only while the status is RegistrationPending.
            return currentLink != null && PatientPharmacyLinkSourceExtensions.NewCodeSupportedLinkSources.Contains(currentLink.LinkSource) && currentLink.LinkStatus == LinkStatus.RegistrationPending;
        }

        /// <summary>
        /// Stops when the helper reports the service offline or when there is no target link.
        /// Otherwise it publishes a smart popup prefilled with the current method (Email for an
        /// email pairing source, Leaflet for every other source) and email. The link changes only
        /// in the popup's callback, and only when the user does not cancel.
        /// </summary>
        private void OnPharmacyLinkGetNewCode(PatientPharmacyLinkItemViewModel obj)
        {
            if (PatientPharmacyLinkHelper.CheckIfPharmacyLinkIsOffline(EventManager, ViewModelFactory.ApplicationContext))
            {
                return;
            }

            var isMainAccount = obj == null;
            PatientPharmacyLinkDataContract patientPharmacyLink = isMainAccount ? (CurrentBinding?.PharmacyLinkProfiles?.MainAccount) : (obj?.PatientPharmacyLink);

            if (patientPharmacyLink == null)
            {
                return;
            }

            PatientPharmacyLinkNewCodeAdditionalData additionalData = new PatientPharmacyLinkNewCodeAdditionalData
            {
                PairingCodeMethod = patientPharmacyLink.LinkSource == PatientPharmacyLinkSource.EmailPairingCode ? PharmacyLinkPairingCodeMethod.Email : PharmacyLinkPairingCodeMethod.Leaflet,
                PairingCodeEmail = patientPharmacyLink.PairingCodeEmail,
            };

            var popupEvent = new ShowShellRibbonMenuSmartPopupEventWithDataAndResponseCallback<PatientPharmacyLinkNewCodeAdditionalData, PatientPharmacyLinkNewCodeResponse>
                      {
                          Show = true,
                          SmartPopupType = ShellRibbonMenuSmartPopupType.PatientPharmacyLinkNewCode,
                          AdditionalData = additionalData,
                          ResponseCallback = response =>
                          {
                              if (!response.IsCancelled)
                              {
                                  // A new pairing code is requested by resetting the link to an
                                  // unsaved state: an empty UniqueId, a RegistrationPending status and no
                                  // code or expiry date. The save then treats it as a fresh link.
                                  // The method the user picked in the popup overrides the link
                                  // source.
                                  patientPharmacyLink.UniqueId = Guid.Empty;
                                  patientPharmacyLink.LinkStatus = LinkStatus.RegistrationPending;
                                  patientPharmacyLink.PairingCode = null;
                                  patientPharmacyLink.PairingCodeExpiryDate = null;
                                  patientPharmacyLink.LinkSource = response.Value.PairingCodeMethod == PharmacyLinkPairingCodeMethod.Email ? PatientPharmacyLinkSource.EmailPairingCode : PatientPharmacyLinkSource.LeafletPairingCode;
                                  patientPharmacyLink.PairingCodeEmail = response.Value.PairingCodeEmail;

                                  // A main account's status is shown through
                                  // PharmacyLinkSyncMessage, so that property is raised; a
                                  // caregiver row shows its own LinkStatus, which is set directly
                                  // on the item view model.
                                  if (isMainAccount)
                                  {
                                      RaisePropertyChanged(() => PharmacyLinkSyncMessage);
                                  }
                                  else if (obj != null)
                                  {
                                      obj.LinkStatus = LinkStatus.RegistrationPending;
                                  }

                                  HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => CurrentBinding.PharmacyLinkProfiles));
                              }

                          }
                      };
            EventManager.Publish<ShowShellRibbonMenuSmartPopupEvent>(popupEvent);
        }
        #endregion

        #region Dependents or Caregivers Clear Expiration date
        /// <summary>
        /// Only expired caregiver links can have their expiry cleared.
        /// </summary>
        private bool CanPharmacyLinkClearExpirationDate(PatientPharmacyLinkItemViewModel pplViewModel)
        {
            if (pplViewModel?.PatientPharmacyLink != null && pplViewModel.PatientPharmacyLink.LinkType == PatientPharmacyLinkType.Caregiver && pplViewModel.PatientPharmacyLink.IsExpired())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// CanExecute is checked again here before anything changes, and the offline check comes
        /// first. The item is flagged as cleared, its expiry date removed and its status message
        /// updated in place, so the section is not rebuilt.
        /// </summary>
        private void OnPharmacyLinkClearExpirationDate(PatientPharmacyLinkItemViewModel pplViewModel)
        {
            if (PatientPharmacyLinkHelper.CheckIfPharmacyLinkIsOffline(EventManager, ViewModelFactory.ApplicationContext))
            {
                return;
            }

            if (CanPharmacyLinkClearExpirationDate(pplViewModel))
            {
                pplViewModel.ExpiredLinkCleared = true;
                pplViewModel.PatientPharmacyLink.LinkExpiryDate = null;
                pplViewModel.UpdateLinkMessageStatus();
                HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => CurrentBinding.PharmacyLinkProfiles));
            }
        }
        #endregion

        #region General Properties
        /// <summary>
        /// The five Has flags test the bound collections. RefreshPharmacyLinkSection raises all of
        /// them after each rebuild.
        /// </summary>
        public bool IsPharmacyLinkHasPatientDependents => PharmacyLinkPatientDependents != null && PharmacyLinkPatientDependents.Count > 0;

        public bool IsPharmacyLinkHasAnimalDependents => PharmacyLinkAnimalDependents != null && PharmacyLinkAnimalDependents.Count > 0;

        public bool IsPharmacyLinkHasCaregivers => PharmacyLinkCaregivers != null && PharmacyLinkCaregivers.Count > 0;

        public bool IsPharmacyLinkHasSharedProfiles => PharmacyLinkSharedProfiles != null && PharmacyLinkSharedProfiles.Count > 0;

        public bool IsPharmacyLinkHasSharingToProfiles => PharmacyLinkSharingToProfiles != null && PharmacyLinkSharingToProfiles.Count > 0;

        /// <summary>
        /// The main account's status message takes precedence over the deferred registration
        /// link's; with neither, or with no profiles, the message is empty.
        /// </summary>
        public string PharmacyLinkSyncMessage
        {
            get
            {
                if (CurrentBinding?.PharmacyLinkProfiles != null)
                {
                    if (CurrentBinding.PharmacyLinkProfiles.MainAccount != null)
                    {
                        return CurrentBinding.PharmacyLinkProfiles.MainAccount.LinkStatusMessage();
                    }

                    if (CurrentBinding.PharmacyLinkProfiles.DeferredRegistrationLink != null)
                    {
                        return CurrentBinding.PharmacyLinkProfiles.DeferredRegistrationLink.LinkStatusMessage();
                    }
                }
                return string.Empty;
            }
        }
        #endregion

        #region Configurations

        /// <summary>
        /// Link creation is allowed when either the pairing code option or the activation code
        /// option is set in PharmacyLinkEnablingOptions.
        /// </summary>
        public bool IsPatientPortalLinkCreationAllowed =>
            ViewModelFactory.ApplicationContext.GetConfiguration<PharmacyLinkEnablingOptions>(ConfigurationProperty.PharmacyLinkEnablingOptions).HasFlag(PharmacyLinkEnablingOptions.AuthorizeLinkingPatientUsingPairingCode)
            || ViewModelFactory.ApplicationContext.GetConfiguration<PharmacyLinkEnablingOptions>(ConfigurationProperty.PharmacyLinkEnablingOptions).HasFlag(PharmacyLinkEnablingOptions.AuthorizeLinkingPatientUsingPatientActivationCode);
          

        /// <summary>
        /// Read from the system-level options, which are a separate enum from
        /// PharmacyLinkEnablingOptions.
        /// </summary>
        public bool IsPatientPortalLinkNewCodeAllowed =>
                ViewModelFactory.ApplicationContext.GetConfiguration<PharmacyLinkEnablingOptionsSystem>(ConfigurationProperty.PharmacyLinkEnablingOptionsSystem).HasFlag(PharmacyLinkEnablingOptionsSystem.AuthorizePatientPortalLinkNewCode);

        /// <summary>
        /// True when the deletion flag is set in PharmacyLinkEnablingOptions.
        /// </summary>
        public bool IsPatientPortalLinkDeletionAllowed =>
                ViewModelFactory.ApplicationContext.GetConfiguration<PharmacyLinkEnablingOptions>(ConfigurationProperty.PharmacyLinkEnablingOptions).HasFlag(PharmacyLinkEnablingOptions.AuthorizePatientPortalLinkDeletion);
        #endregion

        #region Refreshing

        /// <summary>
        /// Clears all five collections, then rebuilds them from
        /// CurrentBinding.PharmacyLinkProfiles, wrapping each contract in a new item view model, so
        /// no selection or state from a previous item view model is kept. Afterwards it raises the
        /// Has flags, sync message, confirmation flag and titles, and refreshes the buttons.
        /// </summary>
        private void RefreshPharmacyLinkSection()
        {
            PharmacyLinkPatientDependents.Clear();
            PharmacyLinkAnimalDependents.Clear();
            PharmacyLinkCaregivers.Clear();
            PharmacyLinkSharingToProfiles.Clear();
            PharmacyLinkSharedProfiles.Clear();
            if (CurrentBinding.PharmacyLinkProfiles != null)
            {
                if (CurrentBinding.PharmacyLinkProfiles.Dependents != null)
                {
                    // Dependents are split by PatientType: Animal goes to the animal list,
                    // everything else to the patient list. A dependent with no PatientType is
                    // compared using the enum's default value.
                    PharmacyLinkPatientDependents.AddRange(CurrentBinding.PharmacyLinkProfiles.Dependents.Where(i => i.PatientType.GetValueOrDefault() != PersonType.Animal).Select(i => new PatientPharmacyLinkItemViewModel(i)));

                    PharmacyLinkAnimalDependents.AddRange(CurrentBinding.PharmacyLinkProfiles.Dependents.Where(i => i.PatientType.GetValueOrDefault() == PersonType.Animal).Select(i => new PatientPharmacyLinkItemViewModel(i)));
                }
                if (CurrentBinding.PharmacyLinkProfiles.Caregivers != null)
                {
                    PharmacyLinkCaregivers.AddRange(CurrentBinding.PharmacyLinkProfiles.Caregivers.Select(i => new PatientPharmacyLinkItemViewModel(i)));
                }
                if (CurrentBinding.PharmacyLinkProfiles.SharedProfiles != null)
                {
                    PharmacyLinkSharedProfiles.AddRange(CurrentBinding.PharmacyLinkProfiles.SharedProfiles.Select(i => new PatientPharmacyLinkItemViewModel(i)));
                }
                if (CurrentBinding.PharmacyLinkProfiles.SharingToProfiles != null)
                {
                    PharmacyLinkSharingToProfiles.AddRange(CurrentBinding.PharmacyLinkProfiles.SharingToProfiles.Select(i => new PatientPharmacyLinkItemViewModel(i)));
                }
            }

            RaisePropertyChanged(() => IsPharmacyLinkHasPatientDependents);
            RaisePropertyChanged(() => IsPharmacyLinkHasAnimalDependents);
            RaisePropertyChanged(() => IsPharmacyLinkHasCaregivers);
            RaisePropertyChanged(() => IsPharmacyLinkHasSharedProfiles);
            RaisePropertyChanged(() => IsPharmacyLinkHasSharingToProfiles);
            RaisePropertyChanged(() => PharmacyLinkSyncMessage);
            RaisePropertyChanged(() => ConfirmationOnPharmacyLinkRemovePatient);
            RaisePropertyChanged(() => SharedProfilesContentTitle);
            RaisePropertyChanged(() => SharingToProfilesContentTitle);

            RefreshPharmacyLinkButtons();
        }

        #endregion

        #endregion

        /*********************************************
         * External Provider
         * *******************************************/
        #region External Provider
        private ObservableConcurrentCollection<ExternalProviderItemViewModel> _externalProviderList;
        public ObservableConcurrentCollection<ExternalProviderItemViewModel> ExternalProviderList
        {
            get { return _externalProviderList ?? (_externalProviderList = new ObservableConcurrentCollection<ExternalProviderItemViewModel>()); }
            set
            {
                _externalProviderList = value;
                RaisePropertyChanged(() => ExternalProviderList);
            }
        }

        /// <summary>
        /// UniqueId of the last provider list event applied, so a repeated delivery of the same
        /// event is ignored.
        /// </summary>
        private Guid? _lastdExternalProviderListEventUniqueId;
        /// <summary>
        /// Rebuilds the list only for an event whose UniqueId differs from the last one applied.
        /// Providers are added in Name order, each wrapped with a null second argument. A null
        /// event or a null provider array leaves the list empty.
        /// </summary>
        private void OnLoadExternalProviderListEvent(LoadExternalProviderListEvent loadExternalProviderListEvent)
        {
            if (!_lastdExternalProviderListEventUniqueId.HasValue || _lastdExternalProviderListEventUniqueId != loadExternalProviderListEvent?.UniqueId)
            {
                _lastdExternalProviderListEventUniqueId = loadExternalProviderListEvent?.UniqueId;

                using (ExternalProviderList.DeferRefresh())
                {
                    ExternalProviderList.Clear();
                    loadExternalProviderListEvent?.ExternalProviders?
                                .OrderBy(r => r.Name)
                                .ForEach(pharmacy => ExternalProviderList.Add(new ExternalProviderItemViewModel(pharmacy, null)));
                }
            }
        }

        /// <summary>
        /// The getter returns a new array built from Binding, or null when there is no Binding or
        /// no providers. The setter carries NotifyWhenDirty and writes to Binding, and it is
        /// ignored while Binding is null.
        /// </summary>
        public virtual PatientPersonalizationExternalProviderDataContract[] ExternalProviders
        {
            get
            {
                if (Binding == null || Binding.ExternalProviders == null)
                {
                    return null;
                }

                return Binding.ExternalProviders.ToArray();
            }
            [NotifyWhenDirty]
            set
            {
                if (Binding != null)
                {
                    Binding.ExternalProviders = value;
                }
            }
        }

        /// <summary>
        /// Provider configurations from the last configuration event. RefreshExternalProviderLink
        /// reads them to find providers applied to every patient.
        /// </summary>
        private ExternalProviderConfigurationDataContract[] ExternalProviderConfigurations { get; set; }

        private Guid? _lastdExternalProviderConfigurationListEventUniqueId;
        /// <summary>
        /// Same deduplication by UniqueId as the provider list handler, but the event is used
        /// without a null check.
        /// </summary>
        private void OnLoadExternalProviderConfigurationListEvent(LoadExternalProviderConfigurationListEvent loadExternalProviderConfigurationListEvent)
        {
            if (!_lastdExternalProviderConfigurationListEventUniqueId.HasValue || _lastdExternalProviderConfigurationListEventUniqueId.Value != loadExternalProviderConfigurationListEvent.UniqueId)
            {
                _lastdExternalProviderConfigurationListEventUniqueId = loadExternalProviderConfigurationListEvent.UniqueId;
                ExternalProviderConfigurations = loadExternalProviderConfigurationListEvent.ExternalProviderConfigurations;
            }
        }

        /// <summary>
        /// Asks for the provider list and the configuration list. The replies arrive through the
        /// two Load handlers subscribed in the constructor.
        /// </summary>
        private void GetExternalProviderList()
        {
            EventManager.Publish(new GetExternalProviderListEvent());
            EventManager.Publish(new GetExternalProviderConfigurationListEvent());
        }

		public DelegateCommand<ExternalProviderItemViewModel> DeleteLinkToExternalProvider { get; private set; }
		public DelegateCommand<ExternalProviderItemViewModel> AddLinkToExternalProvider { get; private set; }

        /// <summary>
        /// A link can be removed only from a linked provider that configuration does not apply to
        /// every patient.
        /// </summary>
        private bool CanDeleteLinkToExternalProvider(ExternalProviderItemViewModel item)
        {
            return item != null && item.IsLinked && !item.IsAlwaysApply;
        }

        /// <summary>
        /// Marks the item unlinked and drops every Binding provider entry with the same service id.
        /// The item's flags change even when Binding has no provider entries, and both commands
        /// re-evaluate afterwards.
        /// </summary>
        private void onDeleteLinkToExternalProvider(ExternalProviderItemViewModel item)
        {
            if (item != null)
            {
                item.IsLinked = false;
                item.PatientPersonalizationType = null;
                if (ExternalProviders != null)
                {
                    ExternalProviders = ExternalProviders.Where(i => i.ServiceUniqueId() != item.ServiceUniqueId).ToArray();
                }
            }

            AddLinkToExternalProvider.RaiseCanExecuteChanged();
            DeleteLinkToExternalProvider.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Mirror of the delete rule: the provider must be unlinked and not applied to every
        /// patient by configuration.
        /// </summary>
        private bool CanAddExternalProvider(ExternalProviderItemViewModel item)
        {
            return item != null && !item.IsLinked && !item.IsAlwaysApply;
        }

        /// <summary>
        /// Marks the item linked and appends a Provider entry whose Value is the service id as a
        /// string, starting a new one-element array when Binding has none.
        /// </summary>
        private void onAddExternalProvider(ExternalProviderItemViewModel item)
        {
            if (item != null)
            {
                item.IsLinked = true;
                PatientPersonalizationExternalProviderDataContract newExternalProvider = new PatientPersonalizationExternalProviderDataContract
                {
                    Category = PatientPersonalizationCategory.Provider,
                    Value = item.ServiceUniqueId.ToString()
                };

                ExternalProviders = ExternalProviders == null ? new []{ newExternalProvider } : ExternalProviders.Concat(new[] { newExternalProvider }).ToArray();
            }

            AddLinkToExternalProvider.RaiseCanExecuteChanged();
            DeleteLinkToExternalProvider.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// The activation date comes from configuration as a string. An empty or unparseable value
        /// makes this false; otherwise it is true from that date onward, compared against
        /// DateTime.Today, so the activation day itself counts.
        /// </summary>
        private bool IsEHRRequirements2025Active
        {
            get
            {
                string activationDate = ViewModelFactory.ApplicationContext.GetConfiguration<string>(ConfigurationProperty.EHRRequirementsActivationDate2025);
                return DateTime.TryParse(activationDate, out DateTime date) && DateTime.Today >= date;
            }
        }
        #endregion

        #region Configuration
        /// <summary>
        /// Sets the activation flags through their private setters, so change notifications are
        /// raised.
        /// </summary>
        private void LoadConfiguration()
        {
            IsTorsaTroActivated = ViewModelFactory.ApplicationContext.IsOnDemandServiceActive(OnDemandService.TorsaTro);
            IsPharmacyLinkActivated = ViewModelFactory.ApplicationContext.IsOnDemandServiceActive(OnDemandService.PatientPortalPharmacyLink);
        }
        #endregion

        #region binding
        /// <summary>
        /// Loads the original contract as the working binding, updates the provider link flags,
        /// then rebuilds every section.
        /// </summary>
        private void Load()
        {
            CurrentBinding = OriginalBinding;
            RefreshExternalProviderLink();
            RefreshViewWithBinding();
        }

        /// <summary>
        /// For each provider in the list, the first Binding entry with the same service id decides
        /// IsLinked and the personalization type. IsAlwaysApply is set when any configuration for
        /// that service has an ApplyToPatient value other than None. It runs from Load, so the
        /// flags reflect the provider list and configurations present at that moment.
        /// </summary>
        private void RefreshExternalProviderLink()
        {
            foreach (var provider in ExternalProviderList)
            {
                var links = Binding != null && Binding.HasExternalProviders() ? Binding.ExternalProviders.FirstOrDefault(ep => ep.ServiceUniqueId() == provider.ServiceUniqueId) : null;

                provider.IsLinked = links != null;
                provider.PatientPersonalizationType = links?.Type;
                provider.IsAlwaysApply = ExternalProviderConfigurations != null && ExternalProviderConfigurations.Any(epc => epc.ExternalProviderServiceUniqueId == provider.ServiceUniqueId && epc.ApplyToPatient != ExternalProviderConfigurationApplyType.None);
            }

        }

        /// <summary>
        /// With no patient, the base InitializeBinding sets up the binding and every section is
        /// rebuilt from it.
        /// </summary>
        private void ReInitialize()
        {
            InitializeBinding(); ;
            RefreshViewWithBinding();
        }

        /// <summary>
        /// The getter exposes the working binding. The setter stores the original, reinitializes on
        /// null, otherwise loads it. After the load it clears AddToDisRequested on the original's
        /// Dis record, so a request queued by OnDisAddPatient does not carry over to newly loaded
        /// data.
        /// </summary>
        public override PatientDataContract Binding
        {
            get
            {
                return CurrentBinding;
            }
            set
            {
                OriginalBinding = value;

                if (OriginalBinding == null)
                {
                    ReInitialize();
                    return;
                }
                Load();
                if (OriginalBinding.DisPatient != null)
                {
                    OriginalBinding.DisPatient.AddToDisRequested = false;
                }
            }
        }

        /// <summary>
        /// Dis, TorsaTro and PharmacyLink sections are rebuilt first because the command predicates
        /// raised afterwards read the state they set.
        /// </summary>
        public virtual void RefreshViewWithBinding()
        {
            RefreshDisSection();
            RefreshTorsaTroSection();
            RefreshPharmacyLinkSection();

            DisAddPatientCommand.RaiseCanExecuteChanged();
            DisStartSynchronizeCommand.RaiseCanExecuteChanged();

			AddLinkToExternalProvider.RaiseCanExecuteChanged();
			DeleteLinkToExternalProvider.RaiseCanExecuteChanged();
		}

        /// <summary>
        /// Raises the strings whose text depends on the active culture, so they are read again in
        /// the new language.
        /// </summary>
        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);
            RaisePropertyChanged(() => DisConsentMessage);
            RaisePropertyChanged(() => DisSyncMessage);
            RaisePropertyChanged(() => TorsaTroSyncMessage);
            RaisePropertyChanged(() => TorsaTroSyncToolTip);
        } 
        #endregion

        #region External call

        /// <summary>
        /// Marks the view inactive and loading, and clears dirty flags before assigning the
        /// patient, so loading is not treated as an edit. When a patient is present, the consent
        /// grid is filled from its standard consent collection; then the new-patient flag is raised
        /// and the view is reactivated.
        /// </summary>
        public void SetPatientConsentData(PatientDataContract patient)
        {
            Active = false;
            Loading = true;
            ClearDirtyFlags();
            Binding = patient;
            if (Binding != null)
            {
                PatientConsentGridViewModel.SetConsentGridViewData(Binding.StandardPatientConsentCollection);
            }
            RaisePropertyChanged(() => IsNewOnePatient);
            Active = true;
            Loading = false; 
        }

        /// <summary>
        /// The public refresh entry points below ignore a null argument and hand the data to the
        /// matching private handler or to the consent grid.
        /// </summary>
        public void RefreshDisPatient(DisProfileDataContract disProfile)
        {
            if (disProfile != null)
            {
                OnDisplayDisProfileEvent(disProfile);
            }
        }

        public void RefreshPatientConsents(PatientConsentDataContract[] patientConsents)
        {
            if (patientConsents != null)
            {
                PatientConsentGridViewModel.SetConsentGridViewData(patientConsents);
            }
        }
        public void RefreshTorsaTroSynchronization(TorsaTroSynchronizationDataContract torsaTroSynchronizationData)
        {
            if (torsaTroSynchronizationData != null)
            {
                RefreshTorsaTroSync(torsaTroSynchronizationData);
            }
        }

        public void RefreshDisPatientSecondary(DisPatientSecondaryInfoDataContract disPatientSecondaryData)
        {
            if (disPatientSecondaryData != null)
            {
                OnDisDisplaySecondaryInformation(disPatientSecondaryData);
            }
        }

        /// <summary>
        /// Asks the consent grid to create a consent item when the grid view model is available.
        /// </summary>
        public void RefreshAddConsent()
        {
            if (PatientConsentGridViewModel != null)
            {
                PatientConsentGridViewModel.CreateConsentGridItem();
            }
        }

        #endregion

        #region Nagigation
        /// <summary>
        /// Any navigation request throws RequestNavigateDeprecatedException; this view model is
        /// driven through SetPatientConsentData and the refresh methods.
        /// </summary>
        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, Pharmacy.Presentation.ViewportManager.ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        protected override bool IsNavigationTarget(NavigationRequestType requestType, Pharmacy.Presentation.ViewportManager.ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }
        #endregion

		/// <summary>
		/// Copies the Dis, TorsaTro, PharmacyLink and external provider references from the working
		/// binding onto the contract being saved. The consents go through a ref local so the grid
		/// can replace the collection, which is then assigned back. Both the contract and Binding
		/// must be non-null.
		/// </summary>
		public void AssignDataContext(ref PatientDataContract dataContract)
		{
			dataContract.DisPatient = Binding.DisPatient;
			dataContract.TorsaTroPatient = Binding.TorsaTroPatient;
			dataContract.PharmacyLinkProfiles = Binding.PharmacyLinkProfiles;
            var allConsents = dataContract.StandardPatientConsentCollection;
            PatientConsentGridViewModel.AssignDataContext(ref allConsents);
            dataContract.StandardPatientConsentCollection = allConsents;
			dataContract.ExternalProviders = Binding.ExternalProviders;
		}


	    /// <summary>
	    /// Reports the pending TorsaTro action with the save. A null contract is ignored.
	    /// </summary>
	    public void AssignDataContext(ref TorsaTroSynchronizationDataContract dataContract)
	    {
	        if (dataContract == null)
	        {
	            return;
	        }
            // The pending action and enrollment type (for example Removal after
            // OnRemoveTorsaTroPatient, or Complete after an enrollment) go out with the save.
            dataContract.SyncType = TorsaTroSyncType;
            dataContract.EnrollmentType = TorsaTroEnrollmentType;
	    }

        #region patient Consent grid viewModel
        /// <summary>
        /// Sets the grid's parent reference before its first instance is returned.
        /// </summary>
        public IPatientConsentGridViewModel PatientConsentGridViewModel
        {
            get
            {
                if (!_patientConsentGridViewModel.IsValueCreated)
                {
                    _patientConsentGridViewModel.Value.PatientConsentParentViewModel = this;
                }
                return _patientConsentGridViewModel.Value;
            }
        }
        private readonly Lazy<IPatientConsentGridViewModel> _patientConsentGridViewModel;
        #endregion

	    /// <summary>
	    /// Asks PatientComposite for the current patient, and outputs null when no composite is
	    /// set.
	    /// </summary>
	    public void GetCurrentPatientEventRaised(out PatientDataContract patientArgument)
		{
            if (PatientComposite != null)
            {
                PatientComposite.GetCurrentPatientEventRaised(out patientArgument);
                return;
            }

            patientArgument = null;
        }

        /// <summary>
        /// Provider status can change the DisSystemOffline setting, so the synchronize command's
        /// CanExecute is evaluated again.
        /// </summary>
        private void OnProviderStatusRefreshEvent(ProviderStatusRefreshEvent e)
        {
            DisStartSynchronizeCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Acts only when the current master workflow is a patient consultation whose InstanceId is
        /// the updated patient's id. It retrieves the stash under a fixed key, reads it back with
        /// the same key, and converts it to a patient with an explicit cast. Assigning Binding
        /// reruns Load, so every section reflects the updated registration.
        /// </summary>
        private void OnPharmacyLinkPatientRegistrationUpdatedEvent(PharmacyLinkPatientRegistrationUpdatedEvent registrationEvent)
        {
            if (registrationEvent == null || registrationEvent.PharmacylinkRegistrationUpdateData == null)
            {
                return;
            }

            IMasterWorkflowDataContext workFlow = WorkflowClientController.CurrentMasterWorkflowDataContext;
            if (workFlow != null && workFlow.WorkflowType == WorkflowType.ConsultPatient && workFlow.InstanceId == registrationEvent.PharmacylinkRegistrationUpdateData.PatientUniqueId)
            {
                workFlow.RetrieveStash("ConsultPatientRetrieveStash");
                object stashData;
                PatientDataContract patient = null;
                workFlow.TryGetRequestData("ConsultPatientRetrieveStash", out stashData);
                if (stashData != null)
                {
                    patient = (PatientDataContract)(stashData as WorkingWorkflowDataContract<PatientDataContract>);
                    if (patient != null)
                    {
                        Binding = patient;
                        RaisePropertyChanged(() => PharmacyLinkSyncMessage);
                        PharmacyLinkRemovePatient.RaiseCanExecuteChanged();
                    }
                }
            }
        }


        /// <summary>
        /// True when any caregiver link points to a caregiver patient with the given id; no
        /// profiles or no caregivers give false.
        /// </summary>
        public bool IsPatientAlreadyCaregiverToCurrentPatient(Guid patientUniqueId)
        {
           return CurrentBinding?.PharmacyLinkProfiles?.Caregivers?.Any(c => c.CaregiverPatient != null && c.CaregiverPatient.UniqueId == patientUniqueId) == true;
        }

        public PatientDataContract GetCurrentBinding()
        {
            return CurrentBinding;
        }

        /// <summary>
        /// For a person type that PharmacyLink does not support, it publishes a message popup and
        /// returns false so the calling command stops.
        /// </summary>
        bool CheckIfPatientTypeIsValid()
        {
            if (!PersonTypeExtensions.IsPharmacyLinkSupported(CurrentBinding.Type))
            {
                var response = new ShowShellRibbonMenuSmartPopupEventShowMessage
                {
                    Show = true,
                    SmartPopupType = ShellRibbonMenuSmartPopupType.ShowMessage,
                    AdditionalData = new ShowMessageAdditionalData
                    {
                        Title = PatientConsentViewModelResources.PharmacyLinkPatientTypeValidationTitle,
                        Content = PatientConsentViewModelResources.PharmacyLinkPatientTypeValidationContent,
                        OkCommandVisible = true
                    }
                };
                EventManager.Publish<ShowShellRibbonMenuSmartPopupEvent>(response);
                return false;
            }
            return true;
        }
        /// <summary>
        /// A patient counts as new when there is no binding or its UniqueId is still empty.
        /// </summary>
        public bool IsNewOnePatient => CurrentBinding == null || CurrentBinding.UniqueId == Guid.Empty;
    }
}
