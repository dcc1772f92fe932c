/*
 * Drives a popup editor that creates or edits a patient's pre-authorized refill. It sorts the
 * patient's prescriptions into included, added and excluded lists and derives one shared sync date
 * and days supply for them. A show-popup event carrying the patient data starts LoadData, and its
 * asynchronous callback fills the three lists and either the stored refill's settings or suggested
 * defaults. After that, every schedule setter reruns CalculateSyncData, which pushes the current
 * sync date and period into each included and added detail. Saving builds a refill data contract,
 * creates or updates it through the patient controller, and in the completion callback starts a
 * workflow for added prescriptions set to start now before closing. Cancel, a successful save and
 * the application going inactive all end in ClosePopup, which resets every field through
 * InitializeData so the same instance can be reopened.
 */
namespace Pharmacy.Presentation.ViewModel
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Linq;
	using System.Windows;
	using System.Windows.Data;
	using Infrastructure.Common.Helpers;
	using Infrastructure.DataContract;
	using Infrastructure.DataContract.Enum;
	using Infrastructure.DataContract.Formatter;
	using Infrastructure.DataContract.Helper;
	using Infrastructure.DataContract.Printing;
	using Infrastructure.DataContract.Security;
	using Infrastructure.WPF;
	using Microsoft.Practices.Prism.Commands;
	using Pharmacy.Common.Helper;
	using Pharmacy.DataContract;
	using Pharmacy.DataContract.AR.Enum;
	using Pharmacy.DataContract.Patient;
	using Pharmacy.DataContract.Patient.Enum;
	using Pharmacy.DataContract.Prescription;
	using Pharmacy.DataContract.Prescription.Enum;
	using Pharmacy.DataContract.Printing;
	using Pharmacy.DataContract.TaskItem;
	using Pharmacy.DataContract.Workflow;
	using Pharmacy.Presentation.Container;
	using Pharmacy.Presentation.Controller;
	using Pharmacy.Presentation.Helpers;
	using Pharmacy.Presentation.Model;
	using Pharmacy.Presentation.PrismEvent;
	using PreAuthorizedRefillEditorViewModelResources = Pharmacy.Presentation.ViewModel.Resources.PreAuthorizedRefillEditorViewModel;
	using Pharmacy.Presentation.Workflow;

	/// <summary>
	/// Keeps its state in plain fields behind notifying properties. InitializeData and the load
	/// callback write the fields directly and then notify once through RaiseAllProperties, while
	/// the public schedule setters recompute sync data on each change.
	/// </summary>
	public class PreAuthorizedRefillEditorViewModel : ContainerViewModel
	{
		#region Private Fields

		/// <summary>
		/// Patient and request data from the event that opened the editor. It is null while the
		/// editor is closed, and LoadData and saving then do nothing.
		/// </summary>
		private PreAuthorizedRefillEditorAdditionalData _additionalData;
		/// <summary>
		/// Stored refill returned by the load in edit mode. Null means a new refill is being
		/// created, which drives IsEditMode, the start-mode column width and the choice between
		/// create and update on save.
		/// </summary>
		private PreAuthorizedRefillDataContract _preAuthorizedRefill;
		/// <summary>
		/// Set from the opening request and forced to true when a stored refill has a SyncOnly
		/// recurrence. It has no public setter.
		/// </summary>
		private bool _isSyncOnlyMode;
		/// <summary>
		/// Cached by CalculateSyncData so that a prescription added later in edit mode gets the
		/// same sync date and period as the existing ones without a full recalculation.
		/// </summary>
		private DateTime _lastCalculatedSyncDate;
		private short _lastCalculatedDaysSupply;
		/// <summary>
		/// Resolved on first use through the factory passed to the constructor, not at
		/// construction.
		/// </summary>
		private readonly Lazy<IPatientModuleController> _patientController;
		private readonly Lazy<IWorkflowClientController> _workflowClientController;

		#endregion
		#region Protected Properties

		protected IPatientModuleController PatientController
		{
			get
			{
				return _patientController.Value;
			}
		}

		protected IWorkflowClientController WorkflowClientController { get { return _workflowClientController.Value; } }

		#endregion
		#region Public Constructors

		/// <summary>
		/// Collections and commands must exist before InitializeData runs. That method clears the
		/// three collections and raises SaveCommand's CanExecuteChanged, and both calls would fail
		/// on null. It also builds PrePayModeList and DeliveryRouteTypeList through the application
		/// context.
		/// </summary>
		public PreAuthorizedRefillEditorViewModel(
			Func<IPatientModuleController> patientController,
			Func<IWorkflowClientController> workflowClientController)
			: base(typeof(PreAuthorizedRefillEditorViewModel).Name)
		{
			_patientController = new Lazy<IPatientModuleController>(patientController);
			_workflowClientController = new Lazy<IWorkflowClientController>(workflowClientController);

			IncludedPrescriptions = new ObservableConcurrentCollection<PreAuthorizedRefillEditorDetailViewModel>();
			AddedPrescriptions = new ObservableConcurrentCollection<PreAuthorizedRefillEditorDetailViewModel>();
			ExcludedPrescriptions = new ObservableConcurrentCollection<PreAuthorizedRefillEditorDetailViewModel>();

			SaveCommand = new DelegateCommand(SaveCommandExecute, SaveCommandCanExecute);
			CancelCommand = new DelegateCommand(CancelCommandExecute, CancelCommandCanExecute);
			RemoveFromIncludedPrescriptionsCommand = new DelegateCommand<PreAuthorizedRefillEditorDetailViewModel>(RemoveFromIncludedPrescriptionsCommandExecute);
			AddToAddedPrescriptionsCommand = new DelegateCommand<PreAuthorizedRefillEditorDetailViewModel>(AddToAddedPrescriptionsCommandExecute);
			RemoveFromAddedPrescriptionsCommand = new DelegateCommand<PreAuthorizedRefillEditorDetailViewModel>(RemoveFromAddedPrescriptionsCommandExecute);
			SuggestNewDateCommand = new DelegateCommand<PreAuthorizedRefillEditorDetailViewModel>(SuggestNewDateCommandExecute);
			InvertQtyLockedCommand = new DelegateCommand<PreAuthorizedRefillEditorDetailViewModel>(InvertQtyLockedCommandExecute);

			InitializeData();

			// Going inactive closes the popup and discards any unsaved edits through ClosePopup.
			EventManager.Subscribe<ApplicationInactiveEvent>((e) => { CancelCommandExecute(); });
			EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>((e) =>
			{
				// Only a show event for this editor type reacts. Hide events, other popup types
				// and payloads of another data type are ignored, so no load starts for them.
				if (e.Show && e.SmartPopupType == ShellRibbonMenuSmartPopupType.PreAuthorizedRefillEditor)
				{
					var eData = e as ShowShellRibbonMenuSmartPopupEventWithData<PreAuthorizedRefillEditorAdditionalData>;
					if (eData != null)
					{
						// The data must be stored before LoadData, which reads the patient and
						// sync-only flag from this field.
						_additionalData = eData.AdditionalData;
						LoadData();
					}
				}
			});
		}

		/// <summary>
		/// Re-localizes the enum-backed lists in place and then renotifies every property, so
		/// titles and formatted texts built from resources are re-read in the new culture.
		/// </summary>
		public override void OnLanguageChange(System.Globalization.CultureInfo culture)
		{
			base.OnLanguageChange(culture);
			EnumViewModel<PreAuthorizedRefillStatus>.RefreshLocalization(this.StatusList);
			RaisePropertyChanged(() => this.StatusList);
			foreach (ARPrePayModeViewModel p in PrePayModeList)
			{
				p.RefreshLocalization();
			}
			foreach (DeliveryRouteTypeViewModel drt in DeliveryRouteTypeList)
			{
				drt.RefreshLocalization();
			}
			RaiseAllProperties();
		}

		/// <summary>
		/// True if the view models has loaded all data from service
		/// </summary>
		private bool _isLoading;
		public bool IsLoading
		{
			get
			{
				return _isLoading;
			}
			set
			{
				_isLoading = value;
				// IsProgressBarVisible combines loading and saving, and SaveCommandCanExecute
				// refuses while it is true, so Save must be re-queried whenever either flag
				// changes.
				RaisePropertyChanged(() => IsLoading);
				RaisePropertyChanged(() => IsProgressBarVisible);
				SaveCommand.RaiseCanExecuteChanged();
			}
		}

		/// <summary>
		/// True after saving and before returning to the caller
		/// </summary>
		private bool _isSaving;
		public bool IsSaving
		{
			get
			{
				return _isSaving;
			}
			set
			{
				_isSaving = value;
				RaisePropertyChanged(() => IsSaving);
				RaisePropertyChanged(() => IsProgressBarVisible);
				SaveCommand.RaiseCanExecuteChanged();
				// Cancel is also blocked while a save is in flight, so the popup can't be reset
				// under a pending save callback.
				CancelCommand.RaiseCanExecuteChanged();
			}
		}

		public bool IsProgressBarVisible
		{
			get
			{
				return IsLoading || IsSaving;
			}
		}

		public bool IsSyncOnlyMode
		{
			get
			{
				return _isSyncOnlyMode;
			}
		}

		public bool IsPersonnalized
		{
			get
			{
				// False when creating, because there is no stored refill to read the flag from.
				return _preAuthorizedRefill != null && _preAuthorizedRefill.IsPersonnalized;
			}
		}

		public String Title
		{
			get
			{
				if (!_isSyncOnlyMode) return PreAuthorizedRefillEditorViewModelResources.PreAuthorizedRefillTitle;
				return PreAuthorizedRefillEditorViewModelResources.SyncOnlyTitle;
			}
		}

		public String IncludedPrescriptionsTitle
		{
			get
			{
				// The resource string takes the list count as its argument, so the title goes
				// stale unless it is renotified after each move between lists.
				return string.Format(PreAuthorizedRefillEditorViewModelResources.IncludedPrescriptionsTitle, IncludedPrescriptions.Count);
			}
		}

		private ObservableConcurrentCollection<PreAuthorizedRefillEditorDetailViewModel> _includedPrescriptions;
		public ObservableConcurrentCollection<PreAuthorizedRefillEditorDetailViewModel> IncludedPrescriptions
		{
			get
			{
				return _includedPrescriptions;
			}
			set
			{
				_includedPrescriptions = value;
				RaisePropertyChanged(() => IncludedPrescriptions);
			}
		}

		public String AddedPrescriptionsTitle
		{
			get
			{
				return string.Format(PreAuthorizedRefillEditorViewModelResources.AddedPrescriptionsTitle, AddedPrescriptions.Count);
			}
		}

		private ObservableConcurrentCollection<PreAuthorizedRefillEditorDetailViewModel> _addedPrescriptions;
		public ObservableConcurrentCollection<PreAuthorizedRefillEditorDetailViewModel> AddedPrescriptions
		{
			get
			{
				return _addedPrescriptions;
			}
			set
			{
				_addedPrescriptions = value;
				RaisePropertyChanged(() => AddedPrescriptions);
			}
		}

		public String ExcludedPrescriptionsTitle
		{
			get
			{
				// With the filter off, the title shows only the total. Otherwise it shows the
				// visible count of the filtered view followed by the full count, for example 3 of
				// 10 when seven entries come from the rest of the profile.
				if (ShowAllRxes) return string.Format(PreAuthorizedRefillEditorViewModelResources.ExcludedPrescriptionsTitle, ExcludedPrescriptions.Count);
				return string.Format(PreAuthorizedRefillEditorViewModelResources.FilteredExcludedPrescriptionsTitle, ExcludedPrescriptionsCollectionView.Count, ExcludedPrescriptions.Count);
			}
		}

		private ObservableConcurrentCollection<PreAuthorizedRefillEditorDetailViewModel> _excludedPrescriptions;
		public ObservableConcurrentCollection<PreAuthorizedRefillEditorDetailViewModel> ExcludedPrescriptions
		{
			get
			{
				return _excludedPrescriptions;
			}
			set
			{
				_excludedPrescriptions = value;
				RaisePropertyChanged(() => ExcludedPrescriptions);
			}
		}

		private ListCollectionView _excludedPrescriptionsCollectionView;
		public ListCollectionView ExcludedPrescriptionsCollectionView
		{
			get
			{
				// Created once over the excluded collection and then tracks its adds and removes.
				if (_excludedPrescriptionsCollectionView == null)
					_excludedPrescriptionsCollectionView = new ListCollectionView(ExcludedPrescriptions);
				// Reassigning the filter on every read makes the view re-evaluate it. A binding
				// that re-reads this property after RaiseAllProperties therefore picks up a
				// ShowAllRxes change.
				_excludedPrescriptionsCollectionView.Filter = ExcludedPrescriptionFilter;
				return _excludedPrescriptionsCollectionView;
			}
		}
		/// <summary>
		/// Hides prescriptions that came from the rest of the profile (the AllOthers list of the
		/// load) unless ShowAllRxes is on. Any item that is not a detail view model is hidden.
		/// </summary>
		private bool ExcludedPrescriptionFilter(object item)
		{
			if (ShowAllRxes)
				return true;

			PreAuthorizedRefillEditorDetailViewModel detail = item as PreAuthorizedRefillEditorDetailViewModel;
			return detail != null && !detail.IsOtherRxFromProfile;
		}

		private bool _showAllRxes;
		public bool ShowAllRxes
		{
			get
			{
				return _showAllRxes;
			}
			set
			{
				_showAllRxes = value;
				// Renotifying everything makes bindings re-read the collection view, which
				// re-filters it, and the excluded title with its visible count.
				RaiseAllProperties();
			}
		}

		public bool IsEditMode
		{
			get
			{
				return _preAuthorizedRefill != null;
			}
		}

		public GridLength StartModeGridLength
		{
			get
			{
				// A fixed width of 145 pixels in edit mode and zero when creating, so that part of
				// the layout is collapsed for new refills.
				return new GridLength(IsEditMode ? 145 : 0, GridUnitType.Pixel);
			}
		}

		private Int16 _periodDayBased;
		public Int16 PeriodDayBased
		{
			get
			{
				return _periodDayBased;
			}
			set
			{
				if (_periodDayBased != value)
				{
					_periodDayBased = value;
					// The field is assigned before recalculating so CalculateSyncData reads the
					// new period. Each detail is updated before the view is told of the change.
					CalculateSyncData(false);
					RaisePropertyChanged(() => PeriodDayBased);
				}
			}
		}

		private DateTime _dateDayBased;
		public DateTime DateDayBased
		{
			get
			{
				return _dateDayBased;
			}
			set
			{
				if (_dateDayBased != value)
				{
					_dateDayBased = value;
					CalculateSyncData(false);
					RaisePropertyChanged(() => DateDayBased);
				}
			}
		}
		private PreAuthorizedRefillRecurrenceType _recurrenceType;
		public PreAuthorizedRefillRecurrenceType RecurrenceType
		{
			get
			{
				return _recurrenceType;
			}
			set
			{
				if (_recurrenceType != value)
				{
					_recurrenceType = value;
					CalculateSyncData(false);
					RaisePropertyChanged(() => RecurrenceType);
				}
			}
		}

		private bool _isRefillTypePartial;
		public bool IsRefillTypePartial
		{
			get
			{
				return _isRefillTypePartial;
			}
			set
			{
				if (_isRefillTypePartial != value)
				{
					_isRefillTypePartial = value;
					CalculateSyncData(false);
					RaisePropertyChanged(() => IsRefillTypePartial);
				}
			}
		}

		private Int16 _periodMonthBased;
		public Int16 PeriodMonthBased
		{
			get
			{
				return _periodMonthBased;
			}
			set
			{
				if (_periodMonthBased != value)
				{
					// Clamped to 28 because SetRefillTypeDate builds a date with this value as the
					// day of month, and days 29 to 31 don't exist in every month. For example, 31
					// is stored as 28. The equality check runs before the clamp, so 30 on a stored
					// 28 still recalculates.
					if (value > 28) value = 28;
					_periodMonthBased = value;
					CalculateSyncData(false);
					RaisePropertyChanged(() => PeriodMonthBased);
					// Both month-based dates and their texts depend on this period through
					// SetRefillTypeDate, which CalculateSyncData has just rerun.
					RaisePropertyChanged(() => PartialDateMonthBased);
					RaisePropertyChanged(() => PartialDateMonthBasedText);
					RaisePropertyChanged(() => ExtendedDateMonthBased);
					RaisePropertyChanged(() => ExtendedDateMonthBasedText);
				}
			}
		}

		private DateTime _partialDateMonthBased;
		public DateTime PartialDateMonthBased
		{
			get
			{
				return _partialDateMonthBased;
			}
			set
			{
				if (_partialDateMonthBased != value)
				{
					// Only SetRefillTypeDate assigns this date. It notifies the bound text but
					// does not recalculate sync data, which avoids a loop with CalculateSyncData.
					_partialDateMonthBased = value;
					RaisePropertyChanged(() => PartialDateMonthBased);
					RaisePropertyChanged(() => PartialDateMonthBasedText);
				}
			}
		}

		public String PartialDateMonthBasedText
		{
			get
			{
				// The date is formatted as year-month-day regardless of the active culture.
				return string.Format(PreAuthorizedRefillEditorViewModelResources.MonthBasedRefillTypePartialRadioButtonContent, PartialDateMonthBased.ToString("yyyy-MM-dd"));
			}
		}

		private DateTime _extendedDateMonthBased;
		public DateTime ExtendedDateMonthBased
		{
			get
			{
				return _extendedDateMonthBased;
			}
			set
			{
				if (_extendedDateMonthBased != value)
				{
					_extendedDateMonthBased = value;
					RaisePropertyChanged(() => ExtendedDateMonthBased);
					RaisePropertyChanged(() => ExtendedDateMonthBasedText);
				}
			}
		}

		public String ExtendedDateMonthBasedText
		{
			get
			{
				return string.Format(PreAuthorizedRefillEditorViewModelResources.MonthBasedRefillTypeExtendedRadioButtonContent, ExtendedDateMonthBased.ToString("yyyy-MM-dd"));
			}
		}

		private Int16 _periodSyncOnly;
		public Int16 PeriodSyncOnly
		{
			get
			{
				return _periodSyncOnly;
			}
			set
			{
				if (_periodSyncOnly != value)
				{
					_periodSyncOnly = value;
					CalculateSyncData(false);
					RaisePropertyChanged(() => PeriodSyncOnly);
				}
			}
		}

		private DateTime _dateSyncOnly;
		public DateTime DateSyncOnly
		{
			get
			{
				return _dateSyncOnly;
			}
			set
			{
				if (_dateSyncOnly != value)
				{
					_dateSyncOnly = value;
					CalculateSyncData(false);
					RaisePropertyChanged(() => DateSyncOnly);
				}
			}
		}

		public ObservableConcurrentCollection<EnumViewModel<PreAuthorizedRefillStatus>> StatusList
		{
			get
			{
				// Limits the statuses offered to those with an entry in the status order map.
				return EnumViewModel<PreAuthorizedRefillStatus>.GetItems(null, i => PreAuthorizedRefillStatusExtensions.PreAuthorizedRefillStatusOrder.ContainsKey(i));
			}
		}

		private PreAuthorizedRefillStatus _status;
		public PreAuthorizedRefillStatus Status
		{
			get
			{
				return _status;
			}
			set
			{
				if (_status != value)
				{
					_status = value;
					RaisePropertyChanged(() => Status);
				}
			}
		}

		private string _comment;
		public string Comment
		{
			get
			{
				return _comment;
			}
			set
			{
				if (_comment != value)
				{
					_comment = value;
					RaisePropertyChanged(() => Comment);
				}
			}
		}

		private bool _usePatientDefaultServicePreferences;
		public bool UsePatientDefaultServicePreferences
		{
			get
			{
				return _usePatientDefaultServicePreferences;
			}
			set
			{
				_usePatientDefaultServicePreferences = value;
				RaisePropertyChanged(() => UsePatientDefaultServicePreferences);
				SaveCommand.RaiseCanExecuteChanged();
			}
		}

		public String PatientDefaultPrePayMode
		{
			get
			{
				// Empty text when there is no patient or the patient has no default pre-pay mode.
				// Otherwise the enum's localized name.
				if (_additionalData?.Patient?.AutoRefillPrePayMode == null)
					return String.Empty;
				return EnumHelper.GetLocalizedText(_additionalData.Patient.AutoRefillPrePayMode.Value);
			}
		}

		public bool IsPatientDefaultAutoCharge
		{
			get
			{
				if (_additionalData == null)
					return false;
				// The null-conditional makes a missing patient compare as false rather than throw.
				return _additionalData.Patient?.AutoRefillPrePayMode == ARPrePayMode.AutoCharge;
			}
		}

		public Decimal? PatientDefaultMaxPaymentAmount
		{
			get
			{
				return _additionalData?.Patient?.AutoRefillMaxPaymentAmount;
			}
		}

		public String PatientDefaultDeliveryRouteType
		{
			get
			{
				if (_additionalData?.Patient?.AutoRefillDeliveryRouteType == null)
					return String.Empty;
				return EnumHelper.GetLocalizedText(_additionalData.Patient.AutoRefillDeliveryRouteType.Value);
			}
		}

		private ObservableConcurrentCollection<ARPrePayModeViewModel> _prePayModeList;
		public ObservableConcurrentCollection<ARPrePayModeViewModel> PrePayModeList
		{
			get
			{
				// Built once and cached, so later configuration changes aren't reflected until a
				// new instance exists.
				if (_prePayModeList == null)
				{
					List<ARPrePayMode> supportedPaymentTypes = WorkOrderDataHelper.GetSupportedPaymentTypes(
						ViewModelFactory.ApplicationContext.IsOnDemandServiceActive(OnDemandService.OnlinePayments),
						ViewModelFactory.ApplicationContext.GetConfiguration<DeliveryRouteTypeActivation>(ConfigurationProperty.DeliveryTypes), null);
					// The first entry wraps null and stands for no selection. InitializeData
					// selects it, and SaveCommandCanExecute rejects it when patient defaults are
					// off.
					var prePayModeItems = new List<ARPrePayModeViewModel>
					{
						new ARPrePayModeViewModel(null)
					};
					prePayModeItems.AddRange(supportedPaymentTypes.Select(pt => new ARPrePayModeViewModel(pt)));
					_prePayModeList = new ObservableConcurrentCollection<ARPrePayModeViewModel>(prePayModeItems);
				}
				return _prePayModeList;
			}
		}

		private ARPrePayModeViewModel _selectedPrePayMode;
		public ARPrePayModeViewModel SelectedPrePayMode
		{
			get
			{
				return _selectedPrePayMode;
			}
			set
			{
				_selectedPrePayMode = value;
				RaisePropertyChanged(() => SelectedPrePayMode);
				// IsAutoCharge is derived from the selection, so it is renotified with it.
				RaisePropertyChanged(() => IsAutoCharge);
				SaveCommand.RaiseCanExecuteChanged();
			}
		}

		public bool IsAutoCharge
		{
			get
			{
				ARPrePayModeViewModel vm = SelectedPrePayMode;
				if (vm == null)
					return false;
				return vm.Value == ARPrePayMode.AutoCharge;
			}
		}

		private Decimal? _maxPaymentAmount;
		public Decimal? MaxPaymentAmount
		{
			get
			{
				return _maxPaymentAmount;
			}
			set
			{
				_maxPaymentAmount = value;
				RaisePropertyChanged(() => MaxPaymentAmount);
			}
		}

		private ObservableConcurrentCollection<DeliveryRouteTypeViewModel> _deliveryRouteTypeList;
		public ObservableConcurrentCollection<DeliveryRouteTypeViewModel> DeliveryRouteTypeList
		{
			get
			{
				if (_deliveryRouteTypeList == null)
				{
					List<DeliveryRouteType> supportedDeliveryRouteTypes = WorkOrderDataHelper.GetSupportedDeliveryTypes(
						ViewModelFactory.ApplicationContext.GetConfiguration<DeliveryRouteTypeActivation>(ConfigurationProperty.DeliveryTypes));
					// Pickup is never offered as a refill delivery route, even when configuration
					// activates it.
					supportedDeliveryRouteTypes.Remove(DeliveryRouteType.Pickup);
					// As with the pre-pay list, a leading null entry marks no selection and blocks
					// saving while patient defaults are off.
					var deliveryRouteTypeItems = new List<DeliveryRouteTypeViewModel>
					{
						new DeliveryRouteTypeViewModel(null)
					};
					deliveryRouteTypeItems.AddRange(supportedDeliveryRouteTypes.Select(drt => new DeliveryRouteTypeViewModel(drt)));
					_deliveryRouteTypeList = new ObservableConcurrentCollection<DeliveryRouteTypeViewModel>(deliveryRouteTypeItems);
				}
				return _deliveryRouteTypeList;
			}
		}

		private DeliveryRouteTypeViewModel _selectedDeliveryRouteType;
		public DeliveryRouteTypeViewModel SelectedDeliveryRouteType
		{
			get
			{
				return _selectedDeliveryRouteType;
			}
			set
			{
				_selectedDeliveryRouteType = value;
				RaisePropertyChanged(() => SelectedDeliveryRouteType);
				SaveCommand.RaiseCanExecuteChanged();
			}
		}

		public String SaveTitle
		{
			get
			{
				if (!_isSyncOnlyMode) return PreAuthorizedRefillEditorViewModelResources.SaveTitle;
				return PreAuthorizedRefillEditorViewModelResources.SyncTitle;
			}
		}

		public DelegateCommand SaveCommand { get; }
		/// <summary>
		/// Warns before saving when any added prescription has a quantity alert. The message lists
		/// each one as RxNumber - Product, one per line, for example two alerts give two lines.
		/// Only the Continue button proceeds to the real save, while Modify or closing the message
		/// leaves the editor open unchanged. Without alerts the save runs at once.
		/// </summary>
		private void SaveCommandExecute()
		{
			if (AddedPrescriptions.Any(i => i.QtyHasAlert))
			{
				String message = String.Empty;
				foreach (var prescription in AddedPrescriptions.Where(i => i.QtyHasAlert))
				{
					if (!String.IsNullOrEmpty(message))
						message += Environment.NewLine;
					message += prescription.RxNumber + " - " + prescription.Product;
				}
				var buttonModify = new ShowMessageAdditionalDataButton
				{
					ResponseGuid = Guid.NewGuid(),
					Text = StringDataContractHelper.GetLocalizedMessage(PreAuthorizedRefillEditorViewModelResources.ResourceManager, "ButtonModify")
				};
				var buttonContinue = new ShowMessageAdditionalDataButton
				{
					ResponseGuid = Guid.NewGuid(),
					Text = StringDataContractHelper.GetLocalizedMessage(PreAuthorizedRefillEditorViewModelResources.ResourceManager, "ButtonContinue")
				};
				ShowShellRibbonMenuSmartPopupEvent eShowMessage = new ShowShellRibbonMenuSmartPopupEventShowMessage
				{
					Show = true,
					SmartPopupType = ShellRibbonMenuSmartPopupType.ShowMessage,
					AdditionalData = new ShowMessageAdditionalData
					{
						Title = PreAuthorizedRefillEditorViewModelResources.SaveFractionnedQtyTitle,
						Content = String.Format(PreAuthorizedRefillEditorViewModelResources.SaveFractionnedQty, message),
						CustomButtonList = new List<ShowMessageAdditionalDataButton>
							{
								buttonModify,
								buttonContinue
							}
					},
					ResponseCallback = response =>
					{
						// Buttons are told apart by the GUIDs generated for this message, so a
						// response from another message can't match Continue.
						if (response?.CustomButtonSelected != null && response.CustomButtonSelected == buttonContinue.ResponseGuid)
						{
							InternalSaveCommandExecute();
						}
					}
				};
				EventManager.Publish(eShowMessage);
			}
			else
			{
				InternalSaveCommandExecute();
			}
		}
		private void InternalSaveCommandExecute()
		{
			// Nothing is saved without a patient, and IsSaving is not set, so the editor stays
			// usable.
			if (_additionalData?.Patient == null)
				return;
			// Set IsSaving value at true
			IsSaving = true;

			// Create the PreAuthorizedRefill object
			PreAuthorizedRefillDataContract preAuthorizedRefill = _preAuthorizedRefill;
			// Edit mode reuses and mutates the loaded contract in place, while creation starts a
			// new one for the patient. The status set here is overwritten by both branches below.
			if (preAuthorizedRefill == null)
				preAuthorizedRefill = new PreAuthorizedRefillDataContract()
				{
					Patient = _additionalData.Patient.ToDataContractBase(),
					Status = PreAuthorizedRefillStatus.Enrolled
				};
			preAuthorizedRefill.Comment = this.Comment;
			// A sync-only refill always gets the Synchronize status and carries no service
			// preferences.
			if (_isSyncOnlyMode)
			{
				preAuthorizedRefill.Status = PreAuthorizedRefillStatus.Synchronize;
				preAuthorizedRefill.UsePatientDefaultServicePreferences = false;
				preAuthorizedRefill.PrePayMode = null;
				preAuthorizedRefill.MaxPaymentAmount = null;
				preAuthorizedRefill.DeliveryRouteType = null;
			}
			else
			{
				preAuthorizedRefill.Status = _status;
				preAuthorizedRefill.UsePatientDefaultServicePreferences = UsePatientDefaultServicePreferences;
				// With patient defaults on, the three preference fields are saved as null so the
				// patient's own defaults apply.
				preAuthorizedRefill.PrePayMode = (UsePatientDefaultServicePreferences) ?
					null : this.SelectedPrePayMode?.Value; // set to null if use patient default
				preAuthorizedRefill.MaxPaymentAmount = (UsePatientDefaultServicePreferences) ?
					null : this.MaxPaymentAmount; // set to null if use patient default
				preAuthorizedRefill.DeliveryRouteType = (UsePatientDefaultServicePreferences) ?
					null : this.SelectedDeliveryRouteType?.Value; // set to null if use patient default
			}
			preAuthorizedRefill.LastOperation = DateTime.Now;
			preAuthorizedRefill.RecurrenceType = RecurrenceType;
			switch (RecurrenceType)
			{
				case PreAuthorizedRefillRecurrenceType.DayBased:
					preAuthorizedRefill.Recurrence = PeriodDayBased;
					preAuthorizedRefill.NextOperation = DateDayBased.Date;
					break;
				case PreAuthorizedRefillRecurrenceType.MonthBased:
					preAuthorizedRefill.Recurrence = PeriodMonthBased;
					// Month-based refills store the partial date (the next occurrence of the
					// chosen day) or the extended date one month later, depending on the refill
					// type.
					preAuthorizedRefill.NextOperation = (IsRefillTypePartial) ? PartialDateMonthBased.Date : ExtendedDateMonthBased.Date;
					break;
				case PreAuthorizedRefillRecurrenceType.SyncOnly:
					preAuthorizedRefill.Recurrence = PeriodSyncOnly;
					preAuthorizedRefill.NextOperation = DateSyncOnly.Date;
					break;
			}
			// Union keeps the added entries first and drops an included entry that is the same
			// object as an added one.
			preAuthorizedRefill.PreAuthorizedRefillDetails = AddedPrescriptions.Union(IncludedPrescriptions).
				Select(i => i.ToPreAuthorizedRefillDetail()).ToList();

			preAuthorizedRefill.ResetNextFields();

			// Create Workflow object
			WorkflowPreAuthorizedRefillsDataContract preAuthorizedRefills = new WorkflowPreAuthorizedRefillsDataContract()
			{
				Action = PreAuthorizedRefillAction.Create,
				PatientUniqueId = _additionalData.Patient.UniqueId,
				NewRefills = AddedPrescriptions.
					Where(i => i.StartMode == PreAuthorizedRefillStartMode.Now).
					Select(i => new PreAuthorizedRefillNewRefillDataContract
					{
						RxNumber = i.PrescriptionService.RxNumber(),
						RefillDate = null,
						RefillDaysSupply = (i.RefillDaysSupply > 0) ? i.RefillDaysSupply : (short?)null,
						RefillQuantity = i.RefillQuantity,
						NextDaysSupply = (i.NextDaysSupply > 0) ? i.NextDaysSupply : (short?)null,
						NextQuantity = (decimal)i.NextQuantity
					}).
					ToArray()
			};

			// Check if creation or update
			Action<PreAuthorizedRefillDataContract, Action<Guid>> saveAction;
			// An empty id means the contract was never stored, so it is created. Otherwise the
			// stored refill is updated.
			if (preAuthorizedRefill.UniqueId == Guid.Empty)
				saveAction = PatientController.CreatePreAuthorizedRefill;
			else
				saveAction = PatientController.UpdatePreAuthorizedRefill;

			// The callback receives the refill's id and uses it to start the workflow, which is
			// needed for a newly created refill whose id is only known after creation. The finally
			// block clears IsSaving even if starting the workflow or closing throws.
			saveAction(preAuthorizedRefill,
				(preAuthorizedRefillUniqueId) =>
				{
					try
					{
						if (preAuthorizedRefills.NewRefills.Any())
						{
							preAuthorizedRefills.PreAuthorizedRefillUniqueId = preAuthorizedRefillUniqueId;
							WorkflowClientController.StartPreAuthorizedRefillsWorkflow(preAuthorizedRefills);
						}
						ClosePopup();
					}
					finally
					{
						IsSaving = false;
					}
				});
		}
		/// <summary>
		/// Save is allowed only when nothing is loading or saving, and when explicit preferences
		/// are used instead of patient defaults, both a real delivery route and a real pre-pay mode
		/// are chosen. At least one included or added prescription must also exist. Sync-only mode
		/// skips the preference check because saving clears those fields.
		/// </summary>
		private bool SaveCommandCanExecute()
		{
			if (IsProgressBarVisible)
				return false;		

			// validate pat. def. or selected values are filled
			if (!_isSyncOnlyMode && !UsePatientDefaultServicePreferences)
			{
				if (this.SelectedDeliveryRouteType?.Value.HasValue != true)
					return false;
				if (this.SelectedPrePayMode?.Value.HasValue != true)
					return false;
			}

			// Check if the user has at least one prescription to save
			if (!IncludedPrescriptions.Any() && !AddedPrescriptions.Any())
				return false;

			return true;
		}

		public DelegateCommand CancelCommand { get; }
		private void CancelCommandExecute()
		{
			ClosePopup();
		}
		private bool CancelCommandCanExecute()
		{
			return !IsSaving;
		}

		public DelegateCommand<PreAuthorizedRefillEditorDetailViewModel> RemoveFromIncludedPrescriptionsCommand { get; }
		/// <summary>
		/// Moves an included prescription back to the excluded list. The identifier check ignores
		/// details that aren't currently included. RaiseAllProperties refreshes the list titles,
		/// the filtered view and the Save state.
		/// </summary>
		private void RemoveFromIncludedPrescriptionsCommandExecute(PreAuthorizedRefillEditorDetailViewModel preAuthorizedRefillEditorDetail)
		{
			if (preAuthorizedRefillEditorDetail == null)
				return;
			if (!IncludedPrescriptions.Any(i => i.PrescriptionService.PrescriptionSpecific.PrescriptionIdentifier == preAuthorizedRefillEditorDetail.PrescriptionService.PrescriptionSpecific.PrescriptionIdentifier))
				return;
			IncludedPrescriptions.Remove(preAuthorizedRefillEditorDetail);
			ExcludedPrescriptions.Add(preAuthorizedRefillEditorDetail);
			RaiseAllProperties();
		}

		public DelegateCommand<PreAuthorizedRefillEditorDetailViewModel> AddToAddedPrescriptionsCommand { get; }
		/// <summary>
		/// Moves a prescription into the added list unless one with the same identifier is already
		/// there. When creating, it starts now and all details are recalculated. In edit mode, only
		/// this detail gets the cached sync date and period, then waits for the sync date and has
		/// its refill quantity cleared.
		/// </summary>
		private void AddToAddedPrescriptionsCommandExecute(PreAuthorizedRefillEditorDetailViewModel preAuthorizedRefillEditorDetail)
		{
			if (preAuthorizedRefillEditorDetail == null)
				return;
			if (AddedPrescriptions.Any(i => i.PrescriptionService.PrescriptionSpecific.PrescriptionIdentifier == preAuthorizedRefillEditorDetail.PrescriptionService.PrescriptionSpecific.PrescriptionIdentifier))
				return;
			AddedPrescriptions.Add(preAuthorizedRefillEditorDetail);
			ExcludedPrescriptions.Remove(preAuthorizedRefillEditorDetail);
			if (!IsEditMode)
			{
				preAuthorizedRefillEditorDetail.StartMode = PreAuthorizedRefillStartMode.Now;
				CalculateSyncData(false);
			}
			else
			{
				// Uses the values cached by the last CalculateSyncData, so the new detail lines up
				// with the existing ones without recalculating them.
				preAuthorizedRefillEditorDetail.CalculateSyncFields(_lastCalculatedSyncDate.Date, _lastCalculatedDaysSupply);
				preAuthorizedRefillEditorDetail.StartMode = PreAuthorizedRefillStartMode.AtSyncDate;
				preAuthorizedRefillEditorDetail.ClearRefillQty();
			}
			RaiseAllProperties();
		}

		public DelegateCommand<PreAuthorizedRefillEditorDetailViewModel> RemoveFromAddedPrescriptionsCommand { get; }
		private void RemoveFromAddedPrescriptionsCommandExecute(PreAuthorizedRefillEditorDetailViewModel preAuthorizedRefillEditorDetail)
		{
			if (preAuthorizedRefillEditorDetail == null)
				return;
			if (!AddedPrescriptions.Any(i => i.PrescriptionService.PrescriptionSpecific.PrescriptionIdentifier == preAuthorizedRefillEditorDetail.PrescriptionService.PrescriptionSpecific.PrescriptionIdentifier))
				return;
			AddedPrescriptions.Remove(preAuthorizedRefillEditorDetail);
			ExcludedPrescriptions.Add(preAuthorizedRefillEditorDetail);
			RaiseAllProperties();
		}

		public DelegateCommand<PreAuthorizedRefillEditorDetailViewModel> SuggestNewDateCommand { get; }
		/// <summary>
		/// Offers the prescription's due date as the new sync date. A due date of today or earlier
		/// is pushed forward by one days supply, for example a due date two days ago with 30 days
		/// supply suggests 28 days from today.
		/// </summary>
		private void SuggestNewDateCommandExecute(PreAuthorizedRefillEditorDetailViewModel preAuthorizedRefillEditorDetail)
		{
			if (preAuthorizedRefillEditorDetail == null)
				return;

			DateTime prescriptionDueDate = preAuthorizedRefillEditorDetail.DueDate;
			if (prescriptionDueDate <= DateTime.Today)
				prescriptionDueDate = prescriptionDueDate.AddDays(preAuthorizedRefillEditorDetail.DaysSupply);

			ShowShellRibbonMenuSmartPopupEvent eMessage = new ShowShellRibbonMenuSmartPopupEventShowMessage
			{
				Show = true,
				SmartPopupType = ShellRibbonMenuSmartPopupType.ShowMessage,
				AdditionalData = new ShowMessageAdditionalData
				{
					Title = PreAuthorizedRefillEditorViewModelResources.SynchronizeDialogMessageTitle,
					Content = string.Format(PreAuthorizedRefillEditorViewModelResources.SynchronizeDialogMessage,
								preAuthorizedRefillEditorDetail.Product,
								DateTimeFormatter.GetLocalizedDate(prescriptionDueDate,
									LanguageHelper.ConvertToCultureInfo(ViewModelFactory.ApplicationContext.ActiveCultureName),
									TimeZoneInfo.Local)
								),
					YesCommandVisible = true,
					NoCommandVisible = true
				},
				ResponseCallback = response =>
				{
					if (response?.YesCommandSelected == true)
					{
						// Yes sets the sync-only date in sync-only mode. Otherwise it switches to
						// day-based recurrence first, so the recalculation triggered by the date
						// setter runs the day-based case.
						if (IsSyncOnlyMode)
							DateSyncOnly = prescriptionDueDate;
						else
						{
							RecurrenceType = PreAuthorizedRefillRecurrenceType.DayBased;
							DateDayBased = prescriptionDueDate;
						}
					}
				}
			};
			EventManager.Publish(eMessage);
		}

		public DelegateCommand<PreAuthorizedRefillEditorDetailViewModel> InvertQtyLockedCommand { get; }
		/// <summary>
		/// Flips the quantity lock on the given detail. A null parameter is ignored.
		/// </summary>
		private void InvertQtyLockedCommandExecute(PreAuthorizedRefillEditorDetailViewModel preAuthorizedRefillEditorDetail)
		{
			if (preAuthorizedRefillEditorDetail == null)
				return;
			preAuthorizedRefillEditorDetail.QtyLocked = !preAuthorizedRefillEditorDetail.QtyLocked;
		}

		/// <summary>
		/// Cancels any pending info request so a late response can't refill the reset editor. It
		/// then hides the popup and resets all state for the next opening.
		/// </summary>
		private void ClosePopup()
		{
			PatientController.CancelGetPreAuthorizedRefillInfoAsync();
			ShowShellRibbonMenuSmartPopupEvent closePopupEvent = new ShowShellRibbonMenuSmartPopupEvent
			{
				Show = false,
				SmartPopupType = ShellRibbonMenuSmartPopupType.PreAuthorizedRefillEditor
			};
			EventManager.Publish(closePopupEvent);
			InitializeData();
		}

		/// <summary>
		/// Writes fields directly, bypassing the setters, so no per-field recalculation runs, then
		/// notifies once at the end. The defaults are day-based recurrence every 30 days from
		/// today, the patient's default preferences, no selection in either list, and a month-based
		/// day equal to today's day capped at 28, for example the 31st gives 28.
		/// </summary>
		private void InitializeData()
		{
			_additionalData = null;
			_showAllRxes = false;
			_preAuthorizedRefill = null;
			_status = PreAuthorizedRefillStatus.Enrolled;
			_comment = null;
			_usePatientDefaultServicePreferences = true;
			_selectedPrePayMode = PrePayModeList.FirstOrDefault();
			_maxPaymentAmount = null;
			_selectedDeliveryRouteType = DeliveryRouteTypeList.FirstOrDefault();
			_includedPrescriptions.Clear();
			_addedPrescriptions.Clear();
			_excludedPrescriptions.Clear();
			_recurrenceType = PreAuthorizedRefillRecurrenceType.DayBased;
			_periodDayBased = 30;
			_dateDayBased = DateTime.Today;
			_isRefillTypePartial = true;
			_periodMonthBased = (Int16)((DateTime.Today.Day > 28) ? 28 : DateTime.Today.Day);
			_partialDateMonthBased = DateTime.Today;
			_extendedDateMonthBased = DateTime.Today;
			_isSyncOnlyMode = false;
			_periodSyncOnly = 30;
			_dateSyncOnly = DateTime.Today;
			// The sync-only flag was just cleared, so this fills both month-based dates from the
			// default day.
			SetRefillTypeDate();
			RaiseAllProperties();
		}

		/// <summary>
		/// Sets IsLoading, which disables Save until the callback ends. The sync-only flag and
		/// titles are updated before the request so the header is correct while loading.
		/// </summary>
		private void LoadData()
		{
			if (_additionalData?.Patient == null)
				return;
			IsLoading = true;

			_isSyncOnlyMode = _additionalData.SyncOnlyMode;

			RaisePropertyChanged(() => Title);
			RaisePropertyChanged(() => SaveTitle);

			PatientController.GetPreAuthorizedRefillInfoAsync(
				new GetPreAuthorizedRefillInfoRequestDataContract
				{
					PatientUniqueId = _additionalData.Patient.UniqueId,
					PreAuthorizedRefillUniqueId = _additionalData.PreAuthorizedRefillUniqueId,
					SyncOnlyMode = _isSyncOnlyMode
				},
				GetPreAuthorizedRefillInfoCallback);
		}
		/// <summary>
		/// A null response only ends loading and leaves the lists empty. Otherwise the suggested
		/// prescriptions go to the added list starting now, and the excluded and remaining profile
		/// prescriptions go to the excluded list. Prescriptions from the rest of the profile are
		/// flagged so the filter can hide them.
		/// </summary>
		private void GetPreAuthorizedRefillInfoCallback(PreAuthorizedRefillInfoDataContract getPreAuthorizedRefillInfoResponse)
		{
			if (getPreAuthorizedRefillInfoResponse != null)
			{
				_preAuthorizedRefill = getPreAuthorizedRefillInfoResponse.PreAuthorizedRefill;

				if (getPreAuthorizedRefillInfoResponse.Included != null && getPreAuthorizedRefillInfoResponse.Included.Count > 0)
				{
					IncludedPrescriptions.AddRange(getPreAuthorizedRefillInfoResponse.Included.
						Select(i => new PreAuthorizedRefillEditorDetailViewModel(i, otherRxFromProfile: false)));
				}
				if (getPreAuthorizedRefillInfoResponse.Suggested != null && getPreAuthorizedRefillInfoResponse.Suggested.Count > 0)
				{
					AddedPrescriptions.AddRange(getPreAuthorizedRefillInfoResponse.Suggested.
						Select(i => new PreAuthorizedRefillEditorDetailViewModel(i, otherRxFromProfile: false) { StartMode = PreAuthorizedRefillStartMode.Now }));
				}
				if (getPreAuthorizedRefillInfoResponse.Excluded != null && getPreAuthorizedRefillInfoResponse.Excluded.Count > 0)
				{
					ExcludedPrescriptions.AddRange(getPreAuthorizedRefillInfoResponse.Excluded.
						Select(i => new PreAuthorizedRefillEditorDetailViewModel(i, otherRxFromProfile: false)));
				}
				if (getPreAuthorizedRefillInfoResponse.AllOthers != null && getPreAuthorizedRefillInfoResponse.AllOthers.Count > 0)
				{
					ExcludedPrescriptions.AddRange(getPreAuthorizedRefillInfoResponse.AllOthers.
						Select(i => new PreAuthorizedRefillEditorDetailViewModel(i, otherRxFromProfile: true)));
				}

				// The suggested values go through the setters, so each one recalculates sync data
				// for the details added above.
				if (getPreAuthorizedRefillInfoResponse.SuggestedPreAuthorizedRefillsPeriod != null)
					PeriodDayBased = getPreAuthorizedRefillInfoResponse.SuggestedPreAuthorizedRefillsPeriod.Value;
				if (getPreAuthorizedRefillInfoResponse.SuggestedPreAuthorizedRefillsDate != null)
					DateDayBased = getPreAuthorizedRefillInfoResponse.SuggestedPreAuthorizedRefillsDate.Value;

				// In edit mode, the stored refill's settings overwrite the suggestions through the
				// fields, without triggering recalculation. A month-based refill restores only the
				// day, because both month-based dates are derived from it. A SyncOnly recurrence
				// switches the editor into sync-only mode.
				if (_preAuthorizedRefill != null)
				{
					_status = _preAuthorizedRefill.Status;
					_comment = _preAuthorizedRefill.Comment;
					_usePatientDefaultServicePreferences = _preAuthorizedRefill.UsePatientDefaultServicePreferences;
					// A null stored mode or route matches the leading null entry of each list.
					_selectedPrePayMode = PrePayModeList.FirstOrDefault(ppm => ppm.Value == _preAuthorizedRefill.PrePayMode);
					_maxPaymentAmount = _preAuthorizedRefill.MaxPaymentAmount;
					_selectedDeliveryRouteType = DeliveryRouteTypeList.FirstOrDefault(drt => drt.Value == _preAuthorizedRefill.DeliveryRouteType);

					_recurrenceType = _preAuthorizedRefill.RecurrenceType;
					switch (_preAuthorizedRefill.RecurrenceType)
					{
						case PreAuthorizedRefillRecurrenceType.DayBased:
							_periodDayBased = _preAuthorizedRefill.Recurrence;
							_dateDayBased = _preAuthorizedRefill.NextOperation;
							break;
						case PreAuthorizedRefillRecurrenceType.MonthBased:
							_periodMonthBased = _preAuthorizedRefill.Recurrence;
							break;
						case PreAuthorizedRefillRecurrenceType.SyncOnly:
							_isSyncOnlyMode = true;
							_periodSyncOnly = _preAuthorizedRefill.Recurrence;
							_dateSyncOnly = _preAuthorizedRefill.NextOperation;
							break;
					}
				}
				// Only a new refill is treated as an initial sync.
				CalculateSyncData(_preAuthorizedRefill == null);
				RaiseAllProperties();
			}
			IsLoading = false;
		}

		/// <summary>
		/// Refreshes the month-based dates and then derives the sync date and days supply for the
		/// active recurrence. Every included and added detail receives them, while excluded ones
		/// are left untouched. Setters call it on each change, and it may re-enter itself through
		/// the setters it assigns.
		/// </summary>
		private void CalculateSyncData(bool initialSync)
		{
			DateTime dateMonthBased = SetRefillTypeDate();
			// on initial creation set values
			if (!IsEditMode && AddedPrescriptions != null && initialSync)
			{
				// On first load of a new refill, the day-based date is copied into the sync-only
				// date. That setter recurses once with initialSync false, which doesn't reach this
				// branch again.
				DateSyncOnly = DateDayBased;
				PeriodDayBased = PeriodDayBased;
			}

			// Sync-only mode always recalculates with the SyncOnly recurrence. The setter recurses
			// only when the recurrence actually changes.
			if (_isSyncOnlyMode)
				RecurrenceType = PreAuthorizedRefillRecurrenceType.SyncOnly;
			switch (RecurrenceType)
			{
				case PreAuthorizedRefillRecurrenceType.DayBased:
					_lastCalculatedSyncDate = DateDayBased;
					_lastCalculatedDaysSupply = PeriodDayBased;
					break;
				case PreAuthorizedRefillRecurrenceType.MonthBased:
					_lastCalculatedSyncDate = dateMonthBased;
					// The period is the length of the month that starts at the sync date. For
					// example, from the 15th of a 30-day month to the 15th of the next month gives
					// 30. The day is at most 28, so AddMonths keeps the same day.
					_lastCalculatedDaysSupply = (short)(_lastCalculatedSyncDate.AddMonths(1) - _lastCalculatedSyncDate).Days;
					break;
				case PreAuthorizedRefillRecurrenceType.SyncOnly:
					_lastCalculatedSyncDate = DateSyncOnly;
					_lastCalculatedDaysSupply = PeriodSyncOnly;
					break;
				default:
					// A recurrence value outside the three handled cases stops the calculation
					// with an exception.
					throw new NotImplementedException("RecurrenceType not implemented");
			}

			foreach (PreAuthorizedRefillEditorDetailViewModel i in IncludedPrescriptions)
			{
				i.CalculateSyncFields(_lastCalculatedSyncDate.Date, _lastCalculatedDaysSupply);
			}
			foreach (PreAuthorizedRefillEditorDetailViewModel i in AddedPrescriptions)
			{
				i.CalculateSyncFields(_lastCalculatedSyncDate.Date, _lastCalculatedDaysSupply);
			}
		}

		/// <summary>
		/// Computes the next occurrence of the chosen day of month as the partial date, and one
		/// month later as the extended date, then returns the one matching the refill type. In
		/// sync-only mode it returns today and leaves both dates unchanged.
		/// </summary>
		private DateTime SetRefillTypeDate()
		{
			DateTime dateMonthBased = DateTime.Today;
			if (!_isSyncOnlyMode)
			{
				// A day already past this month moves to next month, for example day 15 seen on
				// the 20th. A day equal to today stays in this month. The month can only reach 13,
				// which rolls over to January of next year.
				int month = (DateTime.Today.Month + ((PeriodMonthBased < DateTime.Today.Day) ? 1 : 0));
				int year = DateTime.Today.Year;
				if (month > 12)
				{
					month = 1;
					year++;
				}
				DateTime movePeriod = new DateTime(year, month, PeriodMonthBased);
				PartialDateMonthBased = movePeriod;

				if (IsRefillTypePartial)
					dateMonthBased = movePeriod;

				movePeriod = movePeriod.AddMonths(1);
				ExtendedDateMonthBased = movePeriod;
				if (!IsRefillTypePartial)
					dateMonthBased = movePeriod;
			}
			return dateMonthBased;
		}

		/// <summary>
		/// Notifies every bindable property and re-queries Save. It is used after bulk field writes
		/// and list moves, so each binding re-reads its value and the excluded view re-applies its
		/// filter.
		/// </summary>
		private void RaiseAllProperties()
		{
			RaisePropertyChanged(() => ShowAllRxes);
			RaisePropertyChanged(() => IsEditMode);
			RaisePropertyChanged(() => StartModeGridLength);

			RaisePropertyChanged(() => IsSyncOnlyMode);
			RaisePropertyChanged(() => Title);
			RaisePropertyChanged(() => SaveTitle);
			RaisePropertyChanged(() => RecurrenceType);
			RaisePropertyChanged(() => IsRefillTypePartial);
			RaisePropertyChanged(() => PeriodMonthBased);
			RaisePropertyChanged(() => PeriodDayBased);
			RaisePropertyChanged(() => DateDayBased);
			RaisePropertyChanged(() => PartialDateMonthBased);
			RaisePropertyChanged(() => PartialDateMonthBasedText);
			RaisePropertyChanged(() => ExtendedDateMonthBased);
			RaisePropertyChanged(() => ExtendedDateMonthBasedText);
			RaisePropertyChanged(() => PeriodSyncOnly);
			RaisePropertyChanged(() => DateSyncOnly);
			RaisePropertyChanged(() => Comment);
			RaisePropertyChanged(() => Status);
			RaisePropertyChanged(() => UsePatientDefaultServicePreferences);
			RaisePropertyChanged(() => PatientDefaultPrePayMode);
			RaisePropertyChanged(() => IsPatientDefaultAutoCharge);
			RaisePropertyChanged(() => PatientDefaultMaxPaymentAmount);
			RaisePropertyChanged(() => PatientDefaultDeliveryRouteType);
			RaisePropertyChanged(() => SelectedPrePayMode);
			RaisePropertyChanged(() => MaxPaymentAmount);
			RaisePropertyChanged(() => SelectedDeliveryRouteType);

			RaisePropertyChanged(() => IncludedPrescriptions);
			RaisePropertyChanged(() => IncludedPrescriptionsTitle);
			RaisePropertyChanged(() => AddedPrescriptions);
			RaisePropertyChanged(() => AddedPrescriptionsTitle);
			RaisePropertyChanged(() => ExcludedPrescriptions);
			RaisePropertyChanged(() => ExcludedPrescriptionsCollectionView);
			RaisePropertyChanged(() => ExcludedPrescriptionsTitle);
			RaisePropertyChanged(() => IsPersonnalized);

			SaveCommand.RaiseCanExecuteChanged();
		}
		#endregion
	}
}
