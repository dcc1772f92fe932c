/*
 * Abstract base view model for a professional-service screen whose form runs in an embedded web
 * page. It decides a display mode from the active workflow, loads the service into
 * ProfessionalServiceToUpdate and publishes events about it, and builds the page address and input
 * parameters from that service. It also keeps the tab selection, attached scanned images, special
 * considerations, patient accounts and note counters in step with event-manager messages
 * subscribed in the constructor. GetCurrentProfessionalService picks between
 * ProfessionalServiceToUpdate and _selectedProfessionalService by display mode.
 * CanViewModelHandleProfessionnalService lets each derived instance react only to services of its
 * own type or source.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Threading;
using EO.WebBrowser;
using Infrastructure.Client.Security;
using Infrastructure.Common;
using Infrastructure.Common.Converter;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.EventsHistory.Enum;
using Infrastructure.DataContract.Interface;
using Infrastructure.DataContract.ProfessionalService.Enum;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.ProfessionalService.Enum;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Printing.Interface;
using Infrastructure.WPF;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Interface;
using Unity;
using Pharmacy.DataContract;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.File.Enum;
using Pharmacy.DataContract.ProfessionalService;
using Pharmacy.DataContract.ProfessionalService.Enum;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.ProfessionalService;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Container.Interface.EventsHistory;
using Pharmacy.Presentation.Container.Interface.Professional;
using Pharmacy.Presentation.Container.Interface.Note;
using Pharmacy.Presentation.Container.Interface.Scan;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.Module.ProfessionalService.Controllers;
using Pharmacy.Presentation.Module.ProfessionalService.Controllers.Interfaces;
using Pharmacy.Presentation.Module.ProfessionalService.Interface;
using Pharmacy.Presentation.Module.ProfessionalService.Controllers;
using Pharmacy.Presentation.Module.ProfessionalService.Controllers.Interfaces;
using Pharmacy.Presentation.Module.ProfessionalService.Interface;
using Pharmacy.Presentation.Module.ProfessionalService.PrismEvents;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.PrismEvents;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;

namespace Pharmacy.Presentation.Module.ProfessionalService.ViewModels
{
	/// <summary>
	/// Derived classes supply ProfessionalServiceSource, ProfessionalServiceType and
	/// ProfessionalServiceUrl, and may override the virtual hooks. Several such view models can
	/// receive the same events, so most handlers first check IsProfessionalServiceViewActive or
	/// CanViewModelHandleProfessionnalService before acting.
	/// </summary>
	public abstract class ProfessionalServiceBaseViewModel : ProfessionalServiceCompositeBaseSubViewModel
	{
		#region Ctors

		/// <summary>
		/// The controller factory is wrapped in a Lazy and runs only on the first read of
		/// Controller. The child view models are obtained through GetViewModelFactory as lazy
		/// values, so none of them is built here.
		/// </summary>
		protected ProfessionalServiceBaseViewModel(Func<IProfessionalServiceBaseController> controller,
												   string viewModelName) : base(viewModelName)
		{
			// _vigilanceError is assigned by a field initializer, which runs before this body, so
			// VigilanceError is already set. Whenever it invokes LastAction, WebAddress is
			// re-read, which switches between about:blank and the service URL according to
			// HasLoadError and CanRetry.
			VigilanceError.LastAction = () =>
			{
				RaisePropertyChanged(() => WebAddress);
			};

			_controller = new Lazy<IProfessionalServiceBaseController>(controller);
			_scannedImagesBrowser = GetViewModelFactory<IProfessionalServiceScannedImagesBrowserViewModel>();
			_specialConsiderationsGridViewModel = GetViewModelFactory<IClinicalServiceThirdPartySettingsGridViewModel>(true);
			_scannedImagesManagementViewModel = GetViewModelFactory<IScannedImagesManagementViewModel>();
			_professionalServiceEventsHistory = GetViewModelFactory<IEventsHistoryViewModel>();
			_professionalServiceNoteViewModel = GetViewModelFactory<IProfessionalServiceNoteViewModel>(true);

			// These subscriptions are made for every instance. ShowNotesEvent is subscribed
			// elsewhere, only when ProfessionalServiceNoteViewModel is first read.
			EventManager.Subscribe<EditProfessionalServiceEvent>(OnEditProfessionalService);
			EventManager.Subscribe<ClearProfessionalServiceCompositeViewEvent>(OnClearProfessionalService);
			EventManager.Subscribe<SetScannedImagesTabVisibilityEvent>(OnSetScannedImagesTabVisibility);
			EventManager.Subscribe<ProfessionalServiceSelectedEvent>(OnProfessionalServiceSelected);
			EventManager.Subscribe<DeleteAttachedImageEvent>(OnDeleteAttachedImage);
			EventManager.Subscribe<ShowAttachedImagesEvent>(OnShowAttachedImages);
			EventManager.Subscribe<ShowSpecialConsiderationsEditorEvent>(OnShowSpecialConsiderationsEditor);
			EventManager.Subscribe<ScannedImageDetachedEvent>(OnScannedImageDetached);
			EventManager.Subscribe<DisplayProfessionalServiceEvent>(OnDisplayProfessionalServiceEvent);

			EventManager.Subscribe<PatientChangedProfessionalServiceEvent>(OnPatientChanged);
		}

		#endregion

		#region Enum

		/// <summary>
		/// Create and Edit make GetCurrentProfessionalService return ProfessionalServiceToUpdate.
		/// None and Display make it return the service chosen through
		/// ProfessionalServiceSelectedEvent.
		/// </summary>
		public enum ProfessionalServiceDisplayMode
		{
			None,
			Display,
			Edit,
			Create
		}

		#endregion

		#region Variables

		/// <summary>
		/// Set by OnProfessionalServiceSelected and cleared when a workflow is initialized. It
		/// drives the events-history tab and is the current service in None or Display mode.
		/// </summary>
		private Pharmacy.DataContract.ProfessionalService.ProfessionalServiceDataContract _selectedProfessionalService;
		private readonly VigilanceErrorViewModel _vigilanceError = new VigilanceErrorViewModel();
		/// <summary>
		/// Service being created, edited or shown. LoadProfessionalService assigns it only when
		/// this instance handles the service. GetProfessionalServiceInput, OnSaveClick and the
		/// enablement properties read it.
		/// </summary>
		protected Pharmacy.DataContract.ProfessionalService.ProfessionalServiceDataContract ProfessionalServiceToUpdate;
		protected ProfessionalServiceDisplayMode ViewDisplayMode = ProfessionalServiceDisplayMode.None;
		/// <summary>
		/// OnClearProfessionalService resets both of these to Guid.Empty. OnEditProfessionalService
		/// also resets _loadingProfessionalServiceUniqueId once a load completes.
		/// </summary>
		protected Guid _displayedProfessionalService = Guid.Empty;
		protected Guid _loadingProfessionalServiceUniqueId = Guid.Empty;
		protected Guid _professionalServiceLoadingInVigilance = Guid.Empty;
		protected bool _loadingProfessionalService;

		#endregion

		#region VieModels Lazy Loading

		private readonly Lazy<IProfessionalServiceBaseController> _controller;
		private readonly Lazy<IProfessionalServiceScannedImagesBrowserViewModel> _scannedImagesBrowser;
		private readonly Lazy<IScannedImagesManagementViewModel> _scannedImagesManagementViewModel;
		private readonly Lazy<IEventsHistoryViewModel> _professionalServiceEventsHistory;
		private readonly Lazy<IProfessionalServiceNoteViewModel> _professionalServiceNoteViewModel;

		public IScannedImagesManagementViewModel ScannedImagesManagementViewModel
		{
			get { return _scannedImagesManagementViewModel.Value; }
		}

		protected DataContract.Prescription.ThirdPartySpecialConsiderationDataContract[] SpecialConsiderations { get; set; }
		/// <summary>
		/// Read only through SpecialConsiderationsGridViewModel, so that the update handler gets
		/// attached before the grid is first used.
		/// </summary>
		private Lazy<IClinicalServiceThirdPartySettingsGridViewModel> _specialConsiderationsGridViewModel { get; set; }

		public IClinicalServiceThirdPartySettingsGridViewModel SpecialConsiderationsGridViewModel
		{
			get
			{
				// IsValueCreated is checked before Value is touched, so OnDataModelItemsUpdated is
				// attached exactly once, on the call that creates the grid view model.
				// ScannedImages and ProfessionalServiceNoteViewModel use the same pattern.
				if (!_specialConsiderationsGridViewModel.IsValueCreated)
				{
					_specialConsiderationsGridViewModel.Value.DataModelItemsUpdatedFunc += OnDataModelItemsUpdated;
				}
				return _specialConsiderationsGridViewModel.Value;
			}
		}

		/// <summary>
		/// Set from every DisplayProfessionalServiceEvent. Any instance publishes that event from
		/// LoadProfessionalService, so this holds the source of the last service displayed by any
		/// of them.
		/// </summary>
		protected ProfessionalServiceSource ActualProfessionalServiceSource { get; private set; }

		protected IProfessionalServiceBaseController Controller
		{
			get { return _controller.Value; }
		}

		public VigilanceErrorViewModel VigilanceError
		{
			get { return _vigilanceError; }
		}

		public IProfessionalServiceScannedImagesBrowserViewModel ScannedImages
		{
			get
			{
				// The add command is configured once, when the browser view model is created. It
				// publishes ShowAttachedImagesEvent, which OnShowAttachedImages handles, and its
				// can-execute check is always true.
				if (!_scannedImagesBrowser.IsValueCreated)
				{
					_scannedImagesBrowser.Value.SetAddCommandMethod(delegate
					{
						EventManager.Publish(new ShowAttachedImagesEvent
						{
							ShowAttachedImages = true
						});
					},
						() => true);

				}
				return _scannedImagesBrowser.Value;
			}
		}

		/// <summary>
		/// Resolved from the global Unity container on first use and cached in _applicationLogger
		/// afterwards.
		/// </summary>
		protected IApplicationLogger ApplicationLogger
		{
			get
			{
				if (_applicationLogger == null)
				{
					_applicationLogger = GlobalContainer.Unity.Resolve<IApplicationLogger>();
				}
				return _applicationLogger;
			}
		}

		private IApplicationLogger _applicationLogger;

		public IEventsHistoryViewModel ProfessionalServiceEventsHistory
		{
			get
			{
				return _professionalServiceEventsHistory.Value;
			}
		}

		#endregion
		/// <summary>
		/// Each account item refreshes its own localized text before the collection is re-raised.
		/// Reading the grid and note properties here creates those view models if they do not yet
		/// exist.
		/// </summary>
		public override void OnLanguageChange(CultureInfo culture)
		{
			base.OnLanguageChange(culture);
			foreach (AccountViewModel clinicalServiceAccount in ClinicalServiceAccounts)
			{
				clinicalServiceAccount.RefreshLocalization();
			}
			RaisePropertyChanged(() => ClinicalServiceAccounts);
			SpecialConsiderationsGridViewModel.OnLanguageChange(culture);
			ProfessionalServiceNoteViewModel.OnLanguageChange(culture);
		}

		/// <summary>
		/// A missing workflow or missing professional data context gives false through the
		/// null-conditional call. A submitted workflow still reads false while HasLoadError is set.
		/// </summary>
		public bool IsWorkflowSubmitted
		{
			get
			{
				object obj;
				var wdc = ViewModelFactory.ApplicationContext.ActiveWorkflow?.GetProfessionalDataContext(out obj);

				return wdc != null && wdc.IsSubmitted && !HasLoadError;
			}
		}

		/// <summary>
		/// True only when the active workflow is an update workflow keyed on this service's
		/// UniqueId. An update workflow opened for any other service gives false.
		/// </summary>
		protected bool IsInWorkflowUpdateProfessional(Pharmacy.DataContract.ProfessionalService.ProfessionalServiceDataContract professionalService)
		{
			return professionalService != null &&
				   ViewModelFactory.ApplicationContext.ActiveWorkflow != null &&
				   ViewModelFactory.ApplicationContext.ActiveWorkflow.Key == professionalService.UniqueId &&
				   ViewModelFactory.ApplicationContext.ActiveWorkflow.WorkflowType == WorkflowType.UpdateProfessionalService;
		}

		protected bool IsInWorkflowCreateProfessional(Pharmacy.DataContract.ProfessionalService.ProfessionalServiceDataContract professionalService)
		{
			return professionalService != null &&
				   ViewModelFactory.ApplicationContext.ActiveWorkflow != null &&
				   ViewModelFactory.ApplicationContext.ActiveWorkflow.Key == professionalService.UniqueId &&
				   ViewModelFactory.ApplicationContext.ActiveWorkflow.WorkflowType == WorkflowType.CreateProfessionalService;
		}

		private bool IsInWorkflowCreateOrUpdate()
		{
			return IsInWorkflowUpdateProfessional(ProfessionalServiceToUpdate)
				   || IsInWorkflowCreateProfessional(ProfessionalServiceToUpdate);
		}

		/// <summary>
		/// With no active patient, the account check is skipped and the result depends only on the
		/// create or update workflow test.
		/// </summary>
		public bool IsClinicalServiceAccountsEnabled
		{
			get
			{
				//if patient doesn t have personnal account, disable the accounts drodown list
				if (ViewModelFactory.ApplicationContext.ActivePatient != null
					&& (ViewModelFactory.ApplicationContext.ActivePatient.AccountCollection == null || ViewModelFactory.ApplicationContext.ActivePatient.AccountCollection.Length == 0))
				{
					return false;
				}

				return IsInWorkflowCreateOrUpdate();
			}
		}

		/// <summary>
		/// Keeps only entries that are not automatic selections or notifications, so
		/// SpecialConsiderations holds just the user-editable ones. The handler always returns
		/// true.
		/// </summary>
		private bool OnDataModelItemsUpdated(ThirdPartySpecialConsiderationDataContract[] thirdPartySpecialConsiderations)
		{
			SpecialConsiderations = thirdPartySpecialConsiderations.Where(sc => !sc.IsAutomaticSelectionOrNotification()).ToArray();
			return true;
		}

		/// <summary>
		/// Notes can be edited only inside the ConsultPatient workflow. With no active workflow
		/// this is false.
		/// </summary>
		public bool IsNotesEnabled => ViewModelFactory.ApplicationContext.ActiveWorkflow != null &&
										   ViewModelFactory.ApplicationContext.ActiveWorkflow.WorkflowType == WorkflowType.ConsultPatient;

		/// <summary>
		/// The checks run in a fixed order: a patient without cards, then a submitted workflow,
		/// both disable the editor. In Newfoundland and Labrador only the create workflow for this
		/// service enables it. Elsewhere a loaded service under consult patient, create or update
		/// enables it.
		/// </summary>
		public bool IsSpecialConsiderationEnabled
		{
			get
			{
				//if patient doesn t have a BenefitPlan, disable the Special Consideration
				if (ViewModelFactory.ApplicationContext.ActivePatient != null
					&& (ViewModelFactory.ApplicationContext.ActivePatient.PatientCardCollection == null || ViewModelFactory.ApplicationContext.ActivePatient.PatientCardCollection.Length == 0))
				{
					return false;
				}

				object obj;
				var wdc = ViewModelFactory.ApplicationContext.ActiveWorkflow?.GetProfessionalDataContext(out obj);

				bool isSubmitted = wdc != null && wdc.IsSubmitted;
				if (isSubmitted)
				{
					return false;
				}

				if (ViewModelFactory.ApplicationContext.ActiveProvince.IsNewfoundlandAndLabrador())
				{
					return IsInWorkflowCreateProfessional(ProfessionalServiceToUpdate);
				}

				return ProfessionalServiceToUpdate != null && (IsInConsultPatientWorkflow || IsInWorkflowCreateOrUpdate());
			}
		}

		/// <summary>
		/// Logs under one fixed error code, together with the current user context.
		/// </summary>
		public void LogMessageToDiagnostic(Exception ex)
		{
			ApplicationLogger.LogError(ex, ErrorCode.EmbeddedPharmacyApplicationException,
				ViewModelFactory.UserContextManager.Current);
		}

		/// <summary>
		/// Only the three workflow types listed below produce a data context. Any other type leaves
		/// workflow null, so nothing is loaded and ViewDisplayMode keeps its previous value.
		/// </summary>
		protected override void InitializeFromWorkflowDataContext(IWorkflowDataContext workflowDataContext)
		{
			object workflow = null;
			object tmp;
			switch (workflowDataContext.WorkflowType)
			{
				case WorkflowType.CreateProfessionalService:
					workflow = workflowDataContext.GetProfessionalDataContext(out tmp);
					// For the pharmacy-application source, an already submitted create workflow
					// opens read-only. Otherwise it opens in Create mode and clears HasLoadError,
					// and that setter refreshes the browser region. Every other source always
					// opens in Create.
					if (ProfessionalServiceSource == ProfessionalServiceSource.PharmacyApplication)
					{
						if ((workflow as WorkingWorkflowDataContract<ProfessionalServiceDataContract>).IsSubmitted)
						{
							ViewDisplayMode = ProfessionalServiceDisplayMode.Display;
						}
						else
						{
							ViewDisplayMode = ProfessionalServiceDisplayMode.Create;
							HasLoadError = false;
						}
					}
					else
					{
						ViewDisplayMode = ProfessionalServiceDisplayMode.Create;
					}

					break;
				case WorkflowType.UpdateProfessionalService:
					workflow = workflowDataContext.GetProfessionalDataContext(out tmp);

					object autoUpdateParam;
					// Only a boxed true under AutomaticUpdateParam gives Display. A missing entry,
					// false or a value of another type gives Edit.
					workflowDataContext.TryGetRequestData("AutomaticUpdateParam", out autoUpdateParam);
					var result = autoUpdateParam as bool?;
					if (result != null && result.Value)
					{
						ViewDisplayMode = ProfessionalServiceDisplayMode.Display;
					}
					else
					{
						ViewDisplayMode = ProfessionalServiceDisplayMode.Edit;
					}

					break;
				case WorkflowType.DocumentManagement:
					workflow = workflowDataContext.GetProfessionalDataContext(out tmp);
					ViewDisplayMode = ProfessionalServiceDisplayMode.Display;
					break;
			}

			//Update the current ProfessionalService with the WorkflowDataContextValue
			if (workflow != null)
			{
				var value = (workflow as WorkingWorkflowDataContract<ProfessionalServiceDataContract>).DataContract;
				// Dirty flags are kept, since the load passes false. When the service belongs to
				// another type or source, both service references are cleared so this instance
				// does not keep acting on a previous service.
				if (CanViewModelHandleProfessionnalService(value))
				{
					ProfessionalServiceToUpdate = value;
					LoadProfessionalService(ProfessionalServiceToUpdate, ViewDisplayMode, false);

					// In Create or Edit mode this tests the service just assigned. In Display mode
					// it tests _selectedProfessionalService, which is the value about to be
					// cleared.
					if (IsProfessionalServiceViewActive)
					{
						//Reset note panel
						ProfessionalServiceNoteViewModel.ClearNotes();
						// Note counters and the selected service are reset so the notes badge and
						// the events-history tab start empty for the newly loaded service.
						NotesAlertVisibility = false;
						NoteAlertCount = 0;
						_selectedProfessionalService = null;
						RaisePropertyChanged(() => IsEventsHistoryTabVisible);
					}
				}
				else
				{
					//in case cancel a create professional in DC module and keepin screen active, reset the professionalService object
					ProfessionalServiceToUpdate = null;
					_selectedProfessionalService = null;
				}
			}
		}

		/// <summary>
		/// A service this instance cannot handle is ignored. The save/cancel can-execute event is
		/// still published in every case, so buttons re-evaluate either way.
		/// </summary>
		protected virtual void LoadProfessionalService(
			Pharmacy.DataContract.ProfessionalService.ProfessionalServiceDataContract professionalService,
			ProfessionalServiceDisplayMode displayMode, bool clearDirtyFlags)
		{
			if (CanViewModelHandleProfessionnalService(professionalService))
			{
				if (clearDirtyFlags)
				{
					ClearDirtyFlags();
				}

				ProfessionalServiceToUpdate = professionalService;

				//The javascript page will be reloaded then this will be call 
				//so the details will be refreshed too
				RaisePropertyChanged(() => WebAddress);

				// Runs after WebAddress is raised. The display event carries this subclass's
				// service type and the service's own source, which every instance then records in
				// ActualProfessionalServiceSource.
				LoadProfessionalServiceDetails(professionalService);
				EventManager.Publish(new DisplayProfessionalServiceEvent()
				{
					ServiceType = ProfessionalServiceType,
					ProfessionalServiceSource = professionalService.ProfessionalServiceSource
				});
			}

			EventManager.Publish(new ProfessionalServiceSaveCancelCanExecuteChangedEvent());
		}

		/// <summary>
		/// Unlike LoadProfessionalService, the third parties and special considerations below are
		/// applied without the handling check. PatientThirdParties is set before
		/// LoadSpecialConsideration so the grid already has it when the load runs.
		/// </summary>
		protected void OnEditProfessionalService(EditProfessionalServiceEvent e)
		{
			_professionalServiceEditDataContext = null;
			LoadProfessionalService(e.ProfessionalService, e.DisplayMode, e.ClearDirtyFlags);

			SpecialConsiderationsGridViewModel.PatientThirdParties = e.PatientThirdParties;
			LoadSpecialConsideration(e.ProfessionalService);
			// These properties depend on the ProfessionalServiceToUpdate just assigned, so they
			// are raised only after the load.
			RaisePropertyChanged(() => IsSpecialConsiderationEnabled);
			RaisePropertyChanged(() => IsNotesEnabled);

			RaisePropertyChanged(() => IsClinicalServiceAccountsEnabled);
			RaisePropertyChanged(() => IsWorkflowSubmitted);

			_loadingProfessionalServiceUniqueId = Guid.Empty;
		}

		/// <summary>
		/// Compared with each service's source in CanViewModelHandleProfessionnalService.
		/// </summary>
		protected internal abstract ProfessionalServiceSource ProfessionalServiceSource { get; }

		/// <summary>
		/// Null means services are matched by source alone. GetProfessionalServiceInput sends the
		/// enum default in that case.
		/// </summary>
		protected internal abstract ProfessionalServiceType? ProfessionalServiceType { get; }

		/// <summary>
		/// The argument is dereferenced, so it must not be null. ImagesCount becomes the number of
		/// attachments, or 0 when there are none, and that setter updates the scanned-images tab
		/// visibility.
		/// </summary>
		protected internal virtual void LoadProfessionalServiceDetails(
			Pharmacy.DataContract.ProfessionalService.ProfessionalServiceDataContract professionalServiceDataContract)
		{
			if (professionalServiceDataContract.AttachedImages != null)
			{
				ImagesCount = professionalServiceDataContract.AttachedImages.Length;
			}
			else
			{
				ImagesCount = 0;
			}
		}

		/// <summary>
		/// There is no handling check, so every subscribed instance clears its ids and image count
		/// and returns to the detail tab.
		/// </summary>
		protected virtual void OnClearProfessionalService(ClearProfessionalServiceCompositeViewEvent e)
		{
			_professionalServiceEditDataContext = null;

			_displayedProfessionalService = Guid.Empty;
			_loadingProfessionalServiceUniqueId = Guid.Empty;

			ImagesCount = 0;

			SelectedTabIndex = DetailTabIndex;
		}

		/// <summary>
		/// The selection is always recorded and the detail tab selected. Notes are forwarded only
		/// when this instance handles the service; in Display mode IsProfessionalServiceViewActive
		/// already tests the new selection.
		/// </summary>
		private void OnProfessionalServiceSelected(ProfessionalServiceSelectedEvent professionalServiceSelectedEvent)
		{
			_selectedProfessionalService = professionalServiceSelectedEvent.ProfessionalService;
			SelectedTabIndex = DetailTabIndex;
			if (IsProfessionalServiceViewActive || CanViewModelHandleProfessionnalService(professionalServiceSelectedEvent.ProfessionalService))
			{
				ProfessionalServiceNoteViewModel.OnProfessionalServiceSelected(professionalServiceSelectedEvent);
			}
		}

		#region Browser

		private bool _hasLoadError;

		/// <summary>
		/// Acts only on a real change. Setting true hides the loading panel and stops the vigilance
		/// retry indicator before HasLoadError is raised.
		/// </summary>
		public bool HasLoadError
		{
			get
			{
				return _hasLoadError;
			}

			set
			{
				if (value != _hasLoadError)
				{
					_hasLoadError = value;
					UpdateBrowserRegion();

					if (_hasLoadError)
					{
						IsLoadingPanelVisible = false;
						VigilanceError.RetryInProgress(false);
					}
					RaisePropertyChanged(() => HasLoadError);
				}
			}
		}

		private bool _isLoadingPanelVisible;

		public bool IsLoadingPanelVisible
		{
			get { return _isLoadingPanelVisible; }
			set
			{
				if (value != _isLoadingPanelVisible)
				{
					_isLoadingPanelVisible = value;
					// Derived classes react to both HasLoadError and IsLoadingPanelVisible through
					// this one hook.
					UpdateBrowserRegion();
					RaisePropertyChanged(() => IsLoadingPanelVisible);
				}
			}
		}

		/// <summary>
		/// Empty by default. Derived classes override it to show or hide the browser area.
		/// </summary>
		protected virtual void UpdateBrowserRegion()
		{
		}


		/// <summary>
		/// A new WebAddress is built on each read. For example, with HasLoadError true but CanRetry
		/// false, the service URL is still returned, whereas a retryable error or no active patient
		/// returns about:blank.
		/// </summary>
		public WebAddress WebAddress
		{
			get
			{
				if (ViewModelFactory.ApplicationContext.ActivePatient == null || (_hasLoadError && VigilanceError.CanRetry))
				{
					return WebAddress.AboutBlank;
				}

				return new WebAddress { Address = ProfessionalServiceUrl, AuthorizationHeader = GetAuthorizationHeader() };
			}
		}

		/// <summary>
		/// No authorization header is sent unless a derived class overrides this.
		/// </summary>
		protected virtual AuthorizationHeader GetAuthorizationHeader()
		{
			return null;
		}

		/// <summary>
		/// ActivePatient is dereferenced here, so a patient must be active. Product and
		/// HealthProfessional are filled only when their ids exist. GetDisProduct and
		/// GetDisHealthProfessional return values only when those ids are absent, so each pair is
		/// mutually exclusive.
		/// </summary>
		protected virtual ProfessionalServiceInputParamDataContract GetProfessionalServiceInput(ProfessionalServiceOperation operation)
		{
			return new ProfessionalServiceInputParamDataContract()
			{
				Type = ProfessionalServiceType.GetValueOrDefault(),
				Source = ProfessionalServiceSource,
				Operation = operation,
				Patient = new DataContractBase(ViewModelFactory.ApplicationContext.ActivePatient.UniqueId),
				SelectedPrescriptionServices = ProfessionalServiceToUpdate?.SelectedPrescriptionServices,
				SelectedElectronicPrescriptionServices = ProfessionalServiceToUpdate?.SelectedElectronicPrescriptionServices,
				Product = ProfessionalServiceToUpdate?.ProductUniqueId == null ? null : new DataContractBase(ProfessionalServiceToUpdate.ProductUniqueId.Value),
				HealthProfessional = ProfessionalServiceToUpdate?.HealthProfessionalUniqueId == null ? null : new DataContractBase(ProfessionalServiceToUpdate.HealthProfessionalUniqueId.Value),
				DisProduct = GetDisProduct(),
				DisHealthProfessional = GetDisHealthProfessional(),
				RxNumber = GetRxNumber(),
				ProfessionalServiceSavedServiceData = ProfessionalServiceToUpdate?.ProfessionalServiceSavedServiceData
			};
		}

		/// <summary>
		/// Returns null unless the service has no product id and carries a DisRxNumber. After that
		/// check a previously saved DisProduct wins, the two Beern sources get null, and otherwise
		/// the product is rebuilt from two payload fields.
		/// </summary>
		private Infrastructure.DataContract.CDM.ProductDataContract GetDisProduct()
		{
			//Validates that this is a direct dispense with a drug
			if (ProfessionalServiceToUpdate == null || ProfessionalServiceToUpdate.ProductUniqueId != null || string.IsNullOrEmpty(ProfessionalServiceToUpdate.DisRxNumber))
			{
				return null;
			}

			//It the DisProduct object has previously been saved, we take it from here
			if (ProfessionalServiceToUpdate.DisProduct != null)
			{
				return ProfessionalServiceToUpdate.DisProduct;
			}

			if (ProfessionalServiceToUpdate.ProfessionalServiceSource == ProfessionalServiceSource.BeernEncounter ||
					ProfessionalServiceToUpdate.ProfessionalServiceSource == ProfessionalServiceSource.BeernVaccinAdministration)
				return null;

			var payload = DataInterchangeFormatConverter.ToExpando(ProfessionalServiceToUpdate.Payload);
			payload.TryGetValue("s_produit_din", out string din);
			payload.TryGetValue("s_produit_detail", out string productName);


			return new Infrastructure.DataContract.CDM.ProductDataContract
			{
				ProductIdentifier = new Infrastructure.DataContract.CDM.ProductIdentifierDataContract { Value = din },
				Name = new Infrastructure.DataContract.Common.StringDataContract(productName, productName),
			};
		}

		/// <summary>
		/// Null when no service is loaded, otherwise the service's RxNumber.
		/// </summary>
		private long? GetRxNumber()
		{
			if (ProfessionalServiceToUpdate == null)
				return default(long?);

			return ProfessionalServiceToUpdate.RxNumber;
		}

		/// <summary>
		/// Uses the same gate as GetDisProduct, but when nothing was saved it returns an empty
		/// contract instead of null.
		/// </summary>
		private Infrastructure.DataContract.CDM.HealthProfessionalDataContract GetDisHealthProfessional()
		{
			//Validates that this is a direct dispense with a drug
			if (ProfessionalServiceToUpdate == null || ProfessionalServiceToUpdate.HealthProfessionalUniqueId != null || string.IsNullOrEmpty(ProfessionalServiceToUpdate.DisRxNumber))
			{
				return null;
			}

			//It the DisHealthProfessional object has previously been saved, we take it from here
			if (ProfessionalServiceToUpdate.DisHealthProfessional != null)
			{
				return ProfessionalServiceToUpdate.DisHealthProfessional;
			}

			return new Infrastructure.DataContract.CDM.HealthProfessionalDataContract();
		}

		/// <summary>
		/// Null by default. OnSaveClick treats null or empty output as nothing to save.
		/// </summary>
		protected internal virtual string GetProfessionalServiceOutput()
		{
			return null;
		}

		/// <summary>
		/// Called from the page script. The first check means services whose source is
		/// PharmacyAccess never publish a save or update here.
		/// </summary>
		protected void OnSaveClick(object sender, JSExtInvokeArgs e)
		{
			//we don't want to update the accpharparameter when in ppop
			if (ProfessionalServiceToUpdate?.ProfessionalServiceSource == ProfessionalServiceSource.PharmacyAccess)
				return;

			//Should not be the case but if there's not any ProfessionalServiceOutput, do nothing
			if (string.IsNullOrEmpty(GetProfessionalServiceOutput()))
				return;

			// A service with a non-empty id that is not in its own create workflow gets its
			// payload overwritten and an update event. Otherwise a save event carries the raw
			// output. For example, a service in a create workflow keyed on its own id goes to the
			// save path even though its id is set.
			if (!(ViewModelFactory.ApplicationContext.ActiveWorkflow != null && ProfessionalServiceToUpdate != null
				&& ViewModelFactory.ApplicationContext.ActiveWorkflow.Key == ProfessionalServiceToUpdate.UniqueId
				&& ViewModelFactory.ApplicationContext.ActiveWorkflow.WorkflowType == WorkflowType.CreateProfessionalService)
				&& ProfessionalServiceToUpdate != null && ProfessionalServiceToUpdate.UniqueId != Guid.Empty)
			{
				ProfessionalServiceToUpdate.Payload = GetProfessionalServiceOutput();
				EventManager.Publish(new UpdateProfessionalServiceEvent()
				{
					ProfessionalService = ProfessionalServiceToUpdate
				});
			}
			else
			{
				EventManager.Publish(new SaveProfessionalServiceEvent() { ProfessionalServiceOutput = GetProfessionalServiceOutput() });
			}
		}

		/// <summary>
		/// Virtual so derived views can add steps; by default only the cancel event is published.
		/// </summary>
		protected virtual void OnCancelClick(object sender, JSExtInvokeArgs e)
		{
			EventManager.Publish(new CancelProfessionalServiceEvent());
		}

		public void HandleInvokeScriptError(Exception ex)
		{
			HandleInvokeScriptError(ex, null);
		}

		/// <summary>
		/// Setting HasLoadError first hides the loading panel and triggers the browser-region hook.
		/// The published event carries the script name and parameters for logging.
		/// </summary>
		public void HandleInvokeScriptError(Exception ex, string scriptName, object[] param = null)
		{
			HasLoadError = true;
			//To log the exception
			EventManager.Publish(new InvokeScriptErrorEvent() { Exception = ex, ScriptName = scriptName, Parameter = param });
		}

		/// <summary>
		/// Resolved from the view model container on every read, not cached.
		/// </summary>
		public IHtmlToPdfConverter HtmlToPdfConverter
		{
			get { return ViewModelFactory.ViewModelContainer.Resolve<IHtmlToPdfConverter>(); }
		}

		#endregion

		#region TabControl

		/// <summary>
		/// Positions compared against SelectedTabIndex: details 0, other details 1, scanned images
		/// 2, notes 3, events history 4.
		/// </summary>
		private int _selectedTabIndex;
		public static int DetailTabIndex => 0;
		public static int OtherDetailTabIndex => 1;
		public static int ScannedImagesTabIndex => 2;
		public static int NotesTabIndex => 3;
		public static int EventsHistoryTabIndex => 4;

		/// <summary>
		/// Only a real change loads data. Moving to the scanned-images tab reads attachments
		/// through the controller. Moving to events history loads history only when a service is
		/// selected. The visibility raise at the end happens on every set.
		/// </summary>
		public int SelectedTabIndex
		{
			get
			{
				return _selectedTabIndex;
			}
			set
			{
				if (value != _selectedTabIndex)
				{
					_selectedTabIndex = value;
					RaisePropertyChanged(() => SelectedTabIndex);
					if (_selectedTabIndex == ScannedImagesTabIndex)
						LoadAttachedImages();

					else if (_selectedTabIndex == EventsHistoryTabIndex && _selectedProfessionalService != null)
						ProfessionalServiceEventsHistory.SetEventsHistoryData(ReferenceType.ProfessionalService, _selectedProfessionalService.UniqueId);
				}

				RaisePropertyChanged(() => IsEventsHistoryTabVisible);
			}
		}

		/// <summary>
		/// A selected service whose UniqueId is Guid.Empty hides the history tab.
		/// </summary>
		public bool IsEventsHistoryTabVisible
		{
			get
			{
				return _selectedProfessionalService != null && _selectedProfessionalService.UniqueId != Guid.Empty;
			}
		}

		#endregion

		#region Images

		/// <summary>
		/// Passes the current service's attachments, or null when there is no current service, to
		/// the controller. The files come back through PreLoadAttachedImageCollection.
		/// </summary>
		private void LoadAttachedImages()
		{
			Controller.ReadAttachedImages(new ReadAttachedImageParameterDataContract { AttachedImages = GetCurrentProfessionalService()?.AttachedImages }, PreLoadAttachedImageCollection);
		}

		/// <summary>
		/// Each returned file takes the table reference and attached date of its matching
		/// attachment, with the date defaulting to the current UTC time when unset. Files without a
		/// match keep their values. The list is then shown.
		/// </summary>
		private void PreLoadAttachedImageCollection(FileInfoDataContract[] fileInfos)
		{
			foreach (var fileInfo in fileInfos)
			{
				var attachedImage = GetCurrentProfessionalService()?.AttachedImages.FirstOrDefault(ai => ai.FileInfoUniqueId == fileInfo.UniqueId);
				if (attachedImage != null)
				{
					fileInfo.TableReference = attachedImage.TableReference;
					fileInfo.AttachedDate = attachedImage.AttachedDate ?? DateTime.UtcNow;
				}
			}

			LoadAttachedImageCollection(fileInfos);
		}

		private void LoadAttachedImageCollection(FileInfoDataContract[] array)
		{
			// The Clear request replaces what the browser shows. The array is passed under the key
			// typeof(FileInfoDataContract[]).Name.
			RequestNavigate(ScannedImages, NavigationRequestType.Clear, new ViewParameterCollection
			{
				{typeof (FileInfoDataContract[]).Name, array}
			});
		}

		/// <summary>
		/// The setter has no equality check, so scanned-images visibility is raised on every
		/// assignment. The tab shows whenever the count is above 0.
		/// </summary>
		public int ImagesCount
		{
			get { return _imagesCount; }
			set
			{
				_imagesCount = value;
				RaisePropertyChanged(() => IsScannedImagesTabVisible);
			}
		}

		public bool IsScannedImagesTabVisible
		{
			get { return ImagesCount > 0; }
		}

		private int _imagesCount;

		/// <summary>
		/// Writes the backing field directly, which gives the same visibility result as the
		/// ImagesCount setter. Every instance applies it, since there is no handling check.
		/// </summary>
		private void OnSetScannedImagesTabVisibility(SetScannedImagesTabVisibilityEvent e)
		{
			_imagesCount = e.ImagesCount;
			RaisePropertyChanged(() => IsScannedImagesTabVisible);
		}

		/// <summary>
		/// Only the active view opens the attach popup. In the callback, a cancelled response or an
		/// empty image list does nothing, and images already attached are filtered out before
		/// attaching and saving.
		/// </summary>
		public void OnShowAttachedImages(ShowAttachedImagesEvent e)
		{
			if (IsProfessionalServiceViewActive)
			{
				ShowShellRibbonMenuSmartPopupEvent attachScannedImagesEvent = new ShowShellRibbonMenuSmartPopupEventWithDataAndResponseCallback<AttachScannedImagesAdditionalData, AttachScannedImagesResponse>
				{
					Show = true,
					SmartPopupType = ShellRibbonMenuSmartPopupType.AttachScannedImages,
					AdditionalData = new AttachScannedImagesAdditionalData
					{
						FileAssociationTableReference = FileAssociationTableReference.ClinicalService
					},
					ResponseCallback = response =>
					{
						if (!response.IsCancelled)
						{
							if (response.Value?.Images != null && response.Value.Images.Any())
							{
								var imageToAttach = response.Value.Images.Where(i => !ScannedImages.IsAttachedImageAlreadyAttached(i.UniqueId)).ToList();

								if (imageToAttach.Any())
								{
									ScannedImages.AttachScannedImages(imageToAttach, true);
									SaveAttachedImages(imageToAttach);
								}
							}
						}
					}
				};
				EventManager.Publish(attachScannedImagesEvent);
			}
		}

		/// <summary>
		/// The ribbon's intervention/authorization code opens the special-consideration editor of the
		/// shown service on its special-consideration tab, while its special considerations can be edited.
		/// </summary>
		private void OnShowSpecialConsiderationsEditor(ShowSpecialConsiderationsEditorEvent e)
		{
			if (IsProfessionalServiceViewActive && IsSpecialConsiderationEnabled)
			{
				SelectedTabIndex = OtherDetailTabIndex;
				SpecialConsiderationsGridViewModel.ShowSpecialConsiderationsEditor(SpecialConsiderationsGridViewModel.PatientThirdParties, null);
			}
		}

		/// <summary>
		/// Dates are converted to UTC. The targets are the services that another view reports as
		/// selected; only when that list is empty is the current service used instead.
		/// </summary>
		private void SaveAttachedImages(List<FileInfoDataContract> attachedImageList)
		{
			if (IsProfessionalServiceViewActive)
			{
				var images = attachedImageList.Select(imageInfo => new AttachedImageDataContract
				{
					FileInfoUniqueId = imageInfo.UniqueId,
					AttachedDate = imageInfo.AttachedDate.ToUniversalTime(),
					TableReference = imageInfo.TableReference
				}).ToList();

				var professionalServices = GetSelectedClinicalServices();
				if (!professionalServices.Any() && GetCurrentProfessionalService() != null)
				{
					professionalServices = new List<DataContract.ProfessionalService.ProfessionalServiceDataContract>(new[] { GetCurrentProfessionalService() });
				}

				AttachImagesToProfessionnalServices(images, professionalServices);
			}
		}

		/// <summary>
		/// One entry is built per service and image pair; for example, 2 services and 3 images give
		/// 6 entries, each holding one image id. Each service's array then grows by all the images,
		/// and a null array becomes just the new images.
		/// </summary>
		private void AttachImagesToProfessionnalServices(List<AttachedImageDataContract> images, List<DataContract.ProfessionalService.ProfessionalServiceDataContract> professionalServices)
		{
			//in case both lists are null/empty
			if (professionalServices == null || professionalServices.Count == 0 || images == null || images.Count == 0)
			{
				return;
			}

			var currentProfessionalService = GetCurrentProfessionalService();

			var professionalServiceList = new ProfessionalServiceAttachedImagesDataContractList
			{
				AttachedImagesDataContracts = professionalServices.SelectMany(professionalServiceDataContract => images, (professionalServiceDataContract, imageInfo) => new ProfessionalServiceAttachedImagesDataContract
				{
					UniqueId = professionalServiceDataContract.UniqueId,
					Number = professionalServiceDataContract.Number,
					AttachedImages = new[] { imageInfo.FileInfoUniqueId },
					TableReference = imageInfo.TableReference,
				}).ToArray()
			};

			foreach (var professionalService in professionalServices)
			{
				professionalService.AttachedImages = (professionalService.AttachedImages != null
					? professionalService.AttachedImages.Concat(images).ToArray()
					: null) ?? images.ToArray();

				// Only the current service moves ImagesCount and switches to the scanned-images
				// tab. Other target services change only their arrays.
				if (professionalService == currentProfessionalService)
				{
					ImagesCount = ImagesCount + images.Count;
					if (ImagesCount > 0)
					{
						SelectedTabIndex = ScannedImagesTabIndex;
					}
				}
			}

			//It s important to use a dedicated event to updates Accprof lists if we are in creation mode and PS is not saved yet
			if (ViewDisplayMode == ProfessionalServiceDisplayMode.Create && professionalServices.Count == 1 && professionalServices.Single() == currentProfessionalService)
			{
				// The controller call is skipped when the current service, in Create mode, is the
				// only target. In every other case the update event is published from the
				// controller callback.
				EventManager.Publish(new UpdateAttachedImagesEvent() { ImagesToAdd = images, ProfessionalServicesToUpdate = professionalServices });
			}
			else
			{
				Controller.AttachImageToMultipleProfessionalServices(professionalServiceList, result =>
				{
					EventManager.Publish(new UpdateAttachedImagesEvent() { ImagesToAdd = images, ProfessionalServicesToUpdate = professionalServices });
				});
			}
		}

		/// <summary>
		/// Create and Edit use the service being worked on. None and Display use the last selected
		/// service.
		/// </summary>
		private DataContract.ProfessionalService.ProfessionalServiceDataContract GetCurrentProfessionalService()
		{
			switch (ViewDisplayMode)
			{
				case ProfessionalServiceDisplayMode.Create:
				case ProfessionalServiceDisplayMode.Edit:
					return ProfessionalServiceToUpdate;
				default:
					return _selectedProfessionalService;
			}
		}

		/// <summary>
		/// The list is read back from the same event object after Publish, so it is whatever a
		/// subscriber stored in ClinicalServices.
		/// </summary>
		private List<DataContract.ProfessionalService.ProfessionalServiceDataContract> GetSelectedClinicalServices()
		{
			var getSelectedClinicalServiceEvent = new GetSelectedClinicalServiceEvent();
			EventManager.Publish(getSelectedClinicalServiceEvent);
			return getSelectedClinicalServiceEvent.ClinicalServices;
		}

		#endregion

		/// <summary>
		/// True when the current service, as chosen by display mode, matches this instance's type
		/// or source.
		/// </summary>
		protected bool IsProfessionalServiceViewActive
		{
			get
			{
				var pro = GetCurrentProfessionalService();
				return CanViewModelHandleProfessionnalService(pro);
			}
		}

		/// <summary>
		/// Two rules give a match. A service of this instance's type whose source is PharmacyAccess
		/// matches. A typeless instance matches on source alone. For example, an instance with a
		/// type set never matches a service of that type from the PharmacyApplication source.
		/// </summary>
		protected bool CanViewModelHandleProfessionnalService(Pharmacy.DataContract.ProfessionalService.ProfessionalServiceDataContract professionalService)
		{
			if (professionalService != null)
			{
				if ((professionalService.Type == ProfessionalServiceType && professionalService.ProfessionalServiceSource == ProfessionalServiceSource.PharmacyAccess) ||
					(ProfessionalServiceType == null && professionalService.ProfessionalServiceSource == ProfessionalServiceSource))
				{
					return true;
				}
			}

			return false;
		}

		protected bool IsInConsultPatientWorkflow
		{
			get
			{
				return ViewModelFactory.ApplicationContext.ActiveWorkflow != null && ViewModelFactory.ApplicationContext.ActiveWorkflow.WorkflowType == WorkflowType.ConsultPatient;
			}
		}

		/// <summary>
		/// Ignored for a null event or image, or when the view is not active. The local copy is
		/// removed only when both file id and table reference match, yet DetachImage is called on
		/// the controller either way.
		/// </summary>
		private void OnDeleteAttachedImage(DeleteAttachedImageEvent deleteAttachedImageEvent)
		{
			if (deleteAttachedImageEvent?.ImageToDelete == null || !IsProfessionalServiceViewActive)
				return;
			var imageToDelete = new AttachedImageDataContract
			{
				FileInfoUniqueId = deleteAttachedImageEvent.ImageToDelete.FileInfoDataContract.UniqueId,
				AttachedDate = deleteAttachedImageEvent.ImageToDelete.AttachedDate,
				TableReference = deleteAttachedImageEvent.ImageToDelete.TableReference
			};
			var currentProfessionalService = GetCurrentProfessionalService();
			var existingImage = currentProfessionalService.AttachedImages?.FirstOrDefault(ai => ai.FileInfoUniqueId == imageToDelete.FileInfoUniqueId && ai.TableReference == imageToDelete.TableReference);

			if (existingImage != null)
			{
				var imageList = currentProfessionalService.AttachedImages.ToList();
				imageList.Remove(existingImage);
				currentProfessionalService.AttachedImages = imageList.ToArray();
				ImagesCount--;
			}

			var professionalServiceDataContract = new ProfessionalServiceAttachedImagesDataContract
			{
				UniqueId = currentProfessionalService.UniqueId,
				Number = currentProfessionalService.Number,
				AttachedImages = new[] { deleteAttachedImageEvent.ImageToDelete.FileInfoDataContract.UniqueId },
				TableReference = deleteAttachedImageEvent.ImageToDelete.TableReference
			};
			Controller.DetachImage(professionalServiceDataContract);

			// Back to the detail tab once the last image is gone, since the scanned-images tab is
			// then hidden.
			if (ImagesCount == 0)
			{
				SelectedTabIndex = DetailTabIndex;
			}
		}

		/// <summary>
		/// Acts only when the event names a non-empty service id equal to the current service's id.
		/// Here the local attachment is matched by file id alone.
		/// </summary>
		private void OnScannedImageDetached(ScannedImageDetachedEvent scannedImageDetachedEvent)
		{
			var professionalService = GetCurrentProfessionalService();
			if (!scannedImageDetachedEvent.ProfessionalServiceUniqueId.Equals(Guid.Empty))
			{
				if (professionalService != null && scannedImageDetachedEvent.ProfessionalServiceUniqueId.Equals(professionalService.UniqueId))
				{
					ScannedImages.DetachImage(new FileInfoDataContract { UniqueId = scannedImageDetachedEvent.ImageUniqueId });
					var attachedImage = professionalService.AttachedImages?.FirstOrDefault(ai => ai.FileInfoUniqueId == scannedImageDetachedEvent.ImageUniqueId);
					var imageList = professionalService.AttachedImages?.ToList();
					if (attachedImage != null && imageList != null)
					{
						imageList.Remove(attachedImage);
						professionalService.AttachedImages = imageList.ToArray();
						ImagesCount--;
					}
					if (ImagesCount == 0)
					{
						SelectedTabIndex = DetailTabIndex;
					}
				}
			}
		}

		/// <summary>
		/// Used by WebAddress as the page address whenever no blank page is required.
		/// </summary>
		protected abstract internal string ProfessionalServiceUrl { get; }


		private void OnDisplayProfessionalServiceEvent(DisplayProfessionalServiceEvent obj)
		{
			ActualProfessionalServiceSource = obj.ProfessionalServiceSource;
		}

		/// <summary>
		/// _loadingAccount stays true while the list is rebuilt. An explicit account collection
		/// always wins. A null patient clears everything. A different patient reloads from that
		/// patient. The same patient keeps the existing list and only re-raises it.
		/// </summary>
		private void OnPatientChanged(PatientChangedProfessionalServiceEvent obj)
		{
			_loadingAccount = true;
			if (obj.AccountCollection != null)
			{
				_clinicalServiceAccounts = LoadAccounts(obj.AccountCollection, obj.PersonalAccount);
				RaisePropertyChanged(() => ClinicalServiceAccounts);
				_loadingAccount = false;
				return;
			}
			// if patient null, reset account list and selection
			else if (obj.Patient == null)
			{
				_clinicalServiceAccounts = new ObservableConcurrentCollection<AccountViewModel>();
				ClinicalServiceAccountItem = null;
				_clinicalServiceAccount = null;
				_patientUniqueId = null;
			}
			else if (_patientUniqueId == null || obj.Patient.UniqueId != _patientUniqueId)
			{
				_clinicalServiceAccounts = LoadAccounts(obj.Patient.AccountCollection, obj.Patient.PersonalAccount);
				_patientUniqueId = obj.Patient.UniqueId;
			}

			RaisePropertyChanged(() => ClinicalServiceAccounts);

			_loadingAccount = false;
		}

		/// <summary>
		/// Selects the account item whose id equals the service's account id, then sets the bound
		/// id from that item, so it becomes null when no item matches.
		/// </summary>
		protected void SetPatientAccount(DataContract.ProfessionalService.ProfessionalServiceDataContract professionalService)
		{
			var accountUniqueId = professionalService?.Account?.UniqueId;
			var accountItem = ClinicalServiceAccounts.FirstOrDefault(csa => csa.AccountUniqueId == accountUniqueId);

			ClinicalServiceAccountItem = accountItem;
			ClinicalServiceAccount = accountItem?.AccountUniqueId;
		}

		/// <summary>
		/// Protected so derived classes can tell account-list rebuilds apart from user changes.
		/// </summary>
		protected bool _loadingAccount;
		private Guid? _patientUniqueId;
		/// <summary>
		/// Cleared by OnEditProfessionalService and OnClearProfessionalService.
		/// </summary>
		protected DataContract.ProfessionalService.ProfessionalServiceInputDataContract _professionalServiceEditDataContext;

		/// <summary>
		/// When nothing is loaded, each read returns a new empty collection that is not stored.
		/// </summary>
		public ObservableConcurrentCollection<AccountViewModel> ClinicalServiceAccounts
		{
			get
			{
				return _clinicalServiceAccounts ?? new ObservableConcurrentCollection<AccountViewModel>();
			}
		}

		/// <summary>
		/// Adds one item per patient account. A Personal item is added only when none exists, using
		/// Guid.Empty when no personal account is given. An empty item always comes last. For
		/// example, one group account and no personal account give group, personal with empty id,
		/// then empty.
		/// </summary>
		private ObservableConcurrentCollection<AccountViewModel> LoadAccounts(IEnumerable<Pharmacy.DataContract.Patient.AccountDataContract> patientAccounts, Pharmacy.DataContract.Patient.AccountDataContract personalAccount)
		{
			var accounts = new ObservableConcurrentCollection<AccountViewModel>();

			//PatientAccounts
			if (patientAccounts != null)
			{
				foreach (var account in patientAccounts)
				{
					accounts.Add(new AccountViewModel(account.UniqueId, account.Type));
				}
			}

			//Add Personnal Account when patient has no Personnal account but has other account 
			if (accounts.All(a => a.AccountType != AccountType.Personal))
			{
				accounts.Add(personalAccount != null ? new AccountViewModel(personalAccount.UniqueId, personalAccount.Type) : new AccountViewModel(Guid.Empty, AccountType.Personal));
			}

			//add empty to allow the view to reset the selection
			accounts.Add(new AccountViewModel());

			// Looks up the currently selected account id in ClinicalServiceAccounts and stores the
			// match, or null, as both the selected item and id.
			var accountItem = ClinicalServiceAccounts.FirstOrDefault(csa => csa.AccountUniqueId == _clinicalServiceAccount);

			_clinicalServiceAccountItem = accountItem;
			_clinicalServiceAccount = accountItem?.AccountUniqueId;

			return accounts;
		}

		private ObservableConcurrentCollection<AccountViewModel> _clinicalServiceAccounts;
		private Guid? _clinicalServiceAccount;

		public virtual Guid? ClinicalServiceAccount
		{
			get
			{
				return _clinicalServiceAccount;
			}
			[NotifyWhenDirty]
			set
			{
				// Raises only on a real change.
				if (_clinicalServiceAccount != value)
				{
					_clinicalServiceAccount = value;
					RaisePropertyChanged(() => ClinicalServiceAccount);
				}
			}
		}

		private AccountViewModel _clinicalServiceAccountItem;

		public AccountViewModel ClinicalServiceAccountItem
		{
			get
			{
				return _clinicalServiceAccountItem;
			}
			set
			{
				if (_clinicalServiceAccountItem != value)
				{
					_clinicalServiceAccountItem = value;
					RaisePropertyChanged(() => ClinicalServiceAccountItem);
				}
			}
		}

		protected void LoadSpecialConsideration(Pharmacy.DataContract.ProfessionalService.ProfessionalServiceDataContract professionalService)
		{
			// A null service loads an empty array rather than null.
			SpecialConsiderations = professionalService != null ? professionalService.SpecialConsiderations : new ThirdPartySpecialConsiderationDataContract[0];
			SpecialConsiderationsGridViewModel.CurrentClinicalService = professionalService;
			// The grid load is queued on the UI thread. SpecialConsiderations is read when the
			// delegate runs, so a later assignment made before then is what gets loaded.
			Dispatcher.LaunchInUiThread(() =>
			{
				SpecialConsiderationsGridViewModel.LoadSpecialConsiderationCollection(SpecialConsiderations);
			}, DispatcherPriority.Normal);
		}

		private int _notesTotalCount;

		public int NotesTotalCount
		{
			get { return _notesTotalCount; }
			set
			{
				if (_notesTotalCount == value)
				{
					return;
				}
				_notesTotalCount = value;
				RaisePropertyChanged(() => NotesTotalCount);
			}
		}

		private bool _isNotesVisible;

		public bool IsNotesVisible
		{
			get { return _isNotesVisible; }
			set
			{
				if (_isNotesVisible == value)
				{
					return;
				}
				_isNotesVisible = value;
				RaisePropertyChanged(() => IsNotesVisible);
			}
		}

		private bool _containsAlert;

		/// <summary>
		/// Backed by _containsAlert. OnNotePropertyChanged sets it whenever the note view model
		/// reports a positive alert count.
		/// </summary>
		public bool NotesAlertVisibility
		{
			get { return _containsAlert; }
			set
			{
				if (_containsAlert == value)
				{
					return;
				}
				_containsAlert = value;
				RaisePropertyChanged(() => NotesAlertVisibility);
			}
		}

		private int _noteAlertCount;

		public int NoteAlertCount
		{
			get { return _noteAlertCount; }
			set
			{
				if (_noteAlertCount == value)
				{
					return;
				}
				_noteAlertCount = value;
				RaisePropertyChanged(() => NoteAlertCount);
			}
		}

		/// <summary>
		/// The first read wires property changes, subscribes to ShowNotesEvent and hands over two
		/// callbacks. Until something reads this property, note events are not handled by this
		/// instance.
		/// </summary>
		public IProfessionalServiceNoteViewModel ProfessionalServiceNoteViewModel
		{
			get
			{
				if (!_professionalServiceNoteViewModel.IsValueCreated)
				{
					_professionalServiceNoteViewModel.Value.PropertyChanged += OnNotePropertyChanged;
					EventManager.Subscribe<ShowNotesEvent>(OnShowNotesEvent);
					_professionalServiceNoteViewModel.Value.IsProfessionalServiceViewActive += () => IsProfessionalServiceViewActive;
					_professionalServiceNoteViewModel.Value.CanViewModelHandleProfessionnalService += professionalService => CanViewModelHandleProfessionnalService(professionalService);
				}

				return _professionalServiceNoteViewModel.Value;
			}
		}

		/// <summary>
		/// Switches to the notes tab only when notes exist, the notes tab is not already selected,
		/// and the event targets the patient professional-service module.
		/// </summary>
		private void OnShowNotesEvent(ShowNotesEvent obj)
		{
			if (SelectedTabIndex != NotesTabIndex && NotesTotalCount > 0 && obj.ModuleType == ModuleType.PatientProfessionalService)
			{
				UpdateSelectedTabIndex(NotesTabIndex);
			}
		}

		/// <summary>
		/// Ignored when the view is inactive. Opening a new note selects the notes tab. Closing the
		/// editor with no notes left returns to the detail tab.
		/// </summary>
		private void OnNotePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (!IsProfessionalServiceViewActive)
			{
				return;
			}

			if (e.PropertyName == nameof(IProfessionalServiceNoteViewModel.ActiveNoteCount) || e.PropertyName == nameof(IProfessionalServiceNoteViewModel.ContainsNote))
			{
				IsNotesVisible = ProfessionalServiceNoteViewModel.ContainsNote;
				NotesTotalCount = ProfessionalServiceNoteViewModel.ActiveNoteCount;
			}
			else if (e.PropertyName == nameof(IProfessionalServiceNoteViewModel.AlertCount))
			{
				NotesAlertVisibility = ProfessionalServiceNoteViewModel.AlertCount > 0;
				NoteAlertCount = ProfessionalServiceNoteViewModel.AlertCount;
			}
			else if (e.PropertyName == nameof(IProfessionalServiceNoteViewModel.ShowEditNew))
			{
				if (ProfessionalServiceNoteViewModel.ShowEditNew && SelectedTabIndex != NotesTabIndex)
				{
					UpdateSelectedTabIndex(NotesTabIndex);
				}
				else if (!ProfessionalServiceNoteViewModel.ShowEditNew && ProfessionalServiceNoteViewModel.NoteTotalCount == 0)
				{
					UpdateSelectedTabIndex(DetailTabIndex);
				}
			}
		}

		/// <summary>
		/// Sets the field directly, so the setter's image or history loading and its events-history
		/// visibility raise are skipped. Leaving the events-history tab queues a scroll of its grid
		/// back to the top.
		/// </summary>
		private void UpdateSelectedTabIndex(int selectedTabIndex)
		{
			if (selectedTabIndex == _selectedTabIndex)
				return;

			if (_selectedTabIndex == EventsHistoryTabIndex)
				Dispatcher.RunInUiThread(() =>
				{
					if (ProfessionalServiceEventsHistory.ScrollGridToTop != null)
					{
						ProfessionalServiceEventsHistory.ScrollGridToTop();
					}
				}, DispatcherPriority.Normal);

			_selectedTabIndex = selectedTabIndex;
			RaisePropertyChanged(() => SelectedTabIndex);
		}

		/// <summary>
		/// Browser contract for the web view: the EO web control, script invocation by name, and a
		/// check that the control is created.
		/// </summary>
		public interface IEoWebBrowser
		{
			EO.Wpf.WebControl WebControl { get; }
			object InvokeScript(string scriptName);
			void ValidateCreateWebControl();
		}
	}
}
