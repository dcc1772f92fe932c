/*
 * Drives a popup editor that creates or edits a prescription data-entry task item as a refill, new
 * or transfer prescription. The popup opens when a ShowShellRibbonMenuSmartPopupEvent with Show
 * set and this popup type arrives carrying additional data and a response callback. LoadData then
 * asks the pharmacy link controller for patients and an establishment, and the callback fills the
 * form. Choosing a prescription starts a second request whose callback sets the eligibility flags
 * that drive the warnings and Save. Save writes the form into a TaskItemDataContract for the
 * callback, and Cancel sends a cancelled response; both close the popup and reset all state
 * through InitializeData.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Infrastructure.Client;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.Interface;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Commands;
using Unity;
using Unity.Resolution;
using Pharmacy.DataContract.AR;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Search;
using Pharmacy.DataContract.TaskItem;
using Pharmacy.DataContract.Transaction;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Common;
using Pharmacy.Presentation.ViewModel.Resources;
using System.ComponentModel;
using RxDataEntryTaskItemEditorViewModelResource = Pharmacy.Presentation.ViewModel.Resources.RxDataEntryTaskItemEditorViewModel;
using TaskItemType = Pharmacy.DataContract.TaskItem.TaskItemType;

namespace Pharmacy.Presentation.ViewModel
{
	/// <summary>
	/// ViewModel for RxDataEntryTaskItemEditorView.
	/// </summary>
	public class RxDataEntryTaskItemEditorViewModel : ContainerViewModel, IAttachedImagesEditorControlViewModelParent
	{
		#region Constructor

		/// <summary>
		/// Constructor which initializes data.
		/// </summary>
		public RxDataEntryTaskItemEditorViewModel(Func<IPharmacyLinkController> pharmacyLinkController, IRxNumberSearchAutoCompleteViewModel rxNumberSearchAutoCompleteViewModel, Func<IEstablishmentSearchViewModel> establishmentSearchViewModelFactory)
			: base(typeof(RxDataEntryTaskItemEditorViewModel).Name)
		{
			// The factory runs on first access of EstablishmentSearchViewModel. InitializeData
			// touches that property, so the instance is in fact created during construction.
			_lazyEstablishmentSearchViewModel = new Lazy<IEstablishmentSearchViewModel>(establishmentSearchViewModelFactory);
			_pharmacyLinkController = new Lazy<IPharmacyLinkController>(pharmacyLinkController);
			// The new-prescription and transfer tabs each get their own attached-images view
			// model, so their image lists and counts stay apart. ParameterOverride passes this
			// instance as the constructor argument named parent.
			_attachedImagesNewRxEditorControlViewModel = this.GetViewModelFactory<IAttachedImagesEditorControlViewModel>(dependencies: new ParameterOverride("parent", this));
			_attachedImagesTransferRxEditorControlViewModel = this.GetViewModelFactory<IAttachedImagesEditorControlViewModel>(dependencies: new ParameterOverride("parent", this));
			// Both collections must exist before InitializeData runs, because it calls Clear on
			// them.
			TransferRxItems = new ObservableCollection<TransferRxItemViewModel>();
			PatientList = new ObservableCollection<PatientDataContractModel>();

			RxNumberSearchAutoCompleteViewModel = rxNumberSearchAutoCompleteViewModel;
			// Choosing a search result selects a prescription, and editing the search text drops
			// the current selection.
			RxNumberSearchAutoCompleteViewModel.SearchResultChosenEvent += OnRxNumberSearchResultChosen;
			RxNumberSearchAutoCompleteViewModel.SearchStringChangingEvent += OnRxNumberSearchStringChanging;
			// SaveCommand must be created before InitializeData, because nearly every setter it
			// calls invokes SaveCommand.RaiseCanExecuteChanged.
			SaveCommand = new DelegateCommand(SaveCommandExecute, SaveCommandCanExecute);
			CancelCommand = new DelegateCommand(CancelCommandExecute);
			InitializeData();
			// When the application goes inactive, the popup is cancelled. The callback is called
			// only if a popup session is active, and the state is reset either way.
			EventManager.Subscribe<ApplicationInactiveEvent>(e => this.CancelCommandExecute());

			EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(e =>
			{
				// Hide events, including the one ClosePopup publishes, and events for other popup
				// types are ignored.
				if (e.Show == true && e.SmartPopupType == ShellRibbonMenuSmartPopupType.RxDataEntryTaskItemEditor)
				{
					// Only the subclass that carries additional data and a response callback opens
					// an editing session; a plain show event is ignored.
					var eWithData = e as ShowShellRibbonMenuSmartPopupEventWithDataAndResponseCallback<RxDataEntryTaskItemEditorAdditionalData, TaskItemDataContract>;
					if (eWithData != null)
					{
						// Both values are stored before LoadData, which returns at once when
						// _additionalData is null.
						this._additionalData = eWithData.AdditionalData;
						_responseCallback = eWithData.ResponseCallback;
						LoadData();
					}
				}
			});
		}

		#endregion Constructor
		#region Fields
		/// <summary>
		/// Holds the task being edited, the work-order responsible and the current work order's
		/// prescription ids. It is set when the popup is shown and cleared by InitializeData.
		/// </summary>
		RxDataEntryTaskItemEditorAdditionalData _additionalData;
		/// <summary>
		/// A null value means no popup session is open. Save and Cancel then skip the callback but
		/// still close and reset.
		/// </summary>
		Action<SmartPopupResponse<TaskItemDataContract>> _responseCallback;
		/// <summary>
		/// The last result loaded by LoadLastPrescriptionServiceCallback. A refill save reads it.
		/// </summary>
		PrescriptionServiceDataContract _prescriptionServiceToRefill;
		private readonly Lazy<IPharmacyLinkController> _pharmacyLinkController;
		protected IPharmacyLinkController PharmacyLinkController => _pharmacyLinkController.Value;
		private readonly Lazy<IAttachedImagesEditorControlViewModel> _attachedImagesNewRxEditorControlViewModel;
		public IAttachedImagesEditorControlViewModel AttachedImagesNewRxEditorControlViewModel => _attachedImagesNewRxEditorControlViewModel.Value;
		private readonly Lazy<IAttachedImagesEditorControlViewModel> _attachedImagesTransferRxEditorControlViewModel;
		public IAttachedImagesEditorControlViewModel AttachedImagesTransferRxEditorControlViewModel => _attachedImagesTransferRxEditorControlViewModel.Value;
		private readonly Lazy<IEstablishmentSearchViewModel> _lazyEstablishmentSearchViewModel;
		/// <summary>
		/// Caches the instance once its two event handlers are attached, so they are attached only
		/// once.
		/// </summary>
		private IEstablishmentSearchViewModel _establishmentSearchViewModel;
		#endregion Fields

		#region Properties

		public IEstablishmentSearchViewModel EstablishmentSearchViewModel
		{
			get
			{
				// The first access creates the lazy instance and subscribes to it, and later
				// accesses return the cached one.
				if (_establishmentSearchViewModel == null)
				{
					_establishmentSearchViewModel = _lazyEstablishmentSearchViewModel.Value;
					_establishmentSearchViewModel.SearchResultChosenEvent += OnEstablishmentSearchSelection;
					_establishmentSearchViewModel.SearchStringChangingEvent += OnEstablishmentSearchStringChanging;
				}
				return _establishmentSearchViewModel;
			}
		}
		ObservableCollection<PatientDataContractModel> _patientList;
		/// <summary>
		/// Gets or sets the list of selectable patients.
		/// </summary>
		public ObservableCollection<PatientDataContractModel> PatientList
		{
			get
			{
				return _patientList;
			}
			set
			{
				_patientList = value;
				RaisePropertyChanged(() => this.PatientList);
			}
		}

		PatientDataContractModel _selectedPatient;
		/// <summary>
		/// Gets or sets the selected patient of the Pharmacy document to process.
		/// </summary>
		public PatientDataContractModel SelectedPatient
		{
			get
			{
				return _selectedPatient;
			}
			set
			{
				// The rest of this setter must follow the field assignment, because the search
				// scope and the cleared prescription depend on the new patient.
				_selectedPatient = value;
				RaisePropertyChanged(() => this.SelectedPatient);
				// A null patient clears the rx number search scope.
				RxNumberSearchAutoCompleteViewModel.PatientUniqueId = _selectedPatient?.UniqueId;
				// A prescription belongs to the previous patient, so it is dropped. Through the
				// SelectedPrescription setter, this also resets the eligibility flags and cancels
				// any pending prescription lookup.
				SelectedPrescription = null;
				SaveCommand.RaiseCanExecuteChanged();
			}
		}

		TaskItemType _selectedTaskItemType;
		/// <summary>
		/// Gets or sets the selected TaskItemType. Refill or New.
		/// </summary>
		public TaskItemType SelectedTaskItemType
		{
			get
			{
				return _selectedTaskItemType;
			}
			set
			{
				_selectedTaskItemType = value;
				// The warning texts and the tab flags all depend on the task type, so they are
				// raised together with it.
				RaisePropertyChanged(() => this.SelectedTaskItemType);
				RaisePropertyChanged(() => this.SelectedPrescriptionWarningIndicatorText);
				RaisePropertyChanged(() => this.WarningIndicatorText);
				RaisePropertyChanged(() => this.IsRefillRxSelected);
				RaisePropertyChanged(() => this.IsNewRxSelected);
				RaisePropertyChanged(() => this.IsTransferRxSelected);
				SaveCommand.RaiseCanExecuteChanged();
			}
		}
		/// <summary>
		/// Gets the view model used for rx number search.
		/// </summary>
		public IRxNumberSearchAutoCompleteViewModel RxNumberSearchAutoCompleteViewModel { get; private set; }

		/// <summary>
		/// These three flags let the view show the section for the selected task type.
		/// </summary>
		public bool IsRefillRxSelected => SelectedTaskItemType == TaskItemType.RefillRx;
		public bool IsNewRxSelected => SelectedTaskItemType == TaskItemType.NewRx;
		public bool IsTransferRxSelected => SelectedTaskItemType == TaskItemType.TransferRx;

		RxNumberSearchResultDataContract _selectedPrescription;
		/// <summary>
		/// Gets or sets the selected prescription of the Pharmacy document to process.
		/// </summary>
		public RxNumberSearchResultDataContract SelectedPrescription
		{
			get
			{
				return _selectedPrescription;
			}
			set
			{
				// The setter first shows the selection in the search box and refreshes Save. It
				// then clears the three eligibility flags so no stale warning remains, and finally
				// starts loading the new prescription's service data.
				_selectedPrescription = value;
				RaisePropertyChanged(() => this.SelectedPrescription);
				RefreshRxNumberSearchString();
				SaveCommand.RaiseCanExecuteChanged();

				IsSelectedPrescriptionNotEligibleForOrder = false;
				IsSelectedPrescriptionAlreadyInAnOrder = false;
				IsSelectedPrescriptionNotRefillable = false;
				// This always cancels the previous request first, so a result for an earlier
				// selection is not applied after the selection changes.
				LoadPrescriptionServiceToRefill();
			}
		}

		#region IsLoadingPrescriptionServiceToRefill
		bool _isLoadingPrescriptionServiceToRefill;
		/// <summary>
		/// Gets or sets the Is Loading Prescription Service To Refill.
		/// </summary>
		public bool IsLoadingPrescriptionServiceToRefill
		{
			get { return _isLoadingPrescriptionServiceToRefill; }
			// While this is true, SaveCommandCanExecute returns false for RefillRx, so a refill
			// cannot be saved before its eligibility is known.
			set { _isLoadingPrescriptionServiceToRefill = value; RaisePropertyChanged(() => this.IsLoadingPrescriptionServiceToRefill); SaveCommand.RaiseCanExecuteChanged(); }
		}
		#endregion

		#region IsSelectedPrescriptionNotEligibleForOrder
		bool _isSelectedPrescriptionNotEligibleForOrder;
		/// <summary>
		/// Gets or sets the Is selected prescription not a valid prescription to refill.
		/// </summary>
		public bool IsSelectedPrescriptionNotEligibleForOrder
		{
			get { return _isSelectedPrescriptionNotEligibleForOrder; }
			// Setting this flag also refreshes both warning texts and Save, because a not-eligible
			// prescription blocks saving.
			set { _isSelectedPrescriptionNotEligibleForOrder = value; RaisePropertyChanged(() => this.IsSelectedPrescriptionNotEligibleForOrder); RaisePropertyChanged(() => this.SelectedPrescriptionWarningIndicatorText); RaisePropertyChanged(() => this.WarningIndicatorText); SaveCommand.RaiseCanExecuteChanged(); }
		}
		#endregion

		#region IsSelectedPrescriptionAlreadyInAnOrder
		bool _isSelectedPrescriptionAlreadyInAnOrder;
		/// <summary>
		/// Gets or sets the Is selected prescription is already in a new prescription.
		/// </summary>
		public bool IsSelectedPrescriptionAlreadyInAnOrder
		{
			get { return _isSelectedPrescriptionAlreadyInAnOrder; }
			set { _isSelectedPrescriptionAlreadyInAnOrder = value; RaisePropertyChanged(() => this.IsSelectedPrescriptionAlreadyInAnOrder); RaisePropertyChanged(() => this.SelectedPrescriptionWarningIndicatorText); RaisePropertyChanged(() => this.WarningIndicatorText); SaveCommand.RaiseCanExecuteChanged(); }
		}
		#endregion

		#region IsSelectedPrescriptionNotRefillable
		bool _isSelectedPrescriptionNotRefillable;
		/// <summary>
		/// Gets or sets a value indicating whether [selected prescription is not refillable].
		/// </summary>
		/// <value>
		/// <c>true</c> if [currently selected prescription is refillable]; otherwise, <c>false</c>.
		/// </value>
		public bool IsSelectedPrescriptionNotRefillable
		{
			get { return _isSelectedPrescriptionNotRefillable; }
			// This flag does not refresh Save, because it does not block saving. It only turns the
			// saved type into RenewRx.
			set { _isSelectedPrescriptionNotRefillable = value; RaisePropertyChanged(() => this.IsSelectedPrescriptionNotRefillable);}
		}
		#endregion
		/// <summary>
		/// The text appears only for RefillRx. Not-eligible takes priority over already-in-order,
		/// and null means there is no warning.
		/// </summary>
		public string SelectedPrescriptionWarningIndicatorText
		{
			get
			{
				if (this.SelectedTaskItemType == TaskItemType.RefillRx)
				{
					if (this.IsSelectedPrescriptionNotEligibleForOrder == true)
					{
						return RxDataEntryTaskItemEditorViewModelResource.SelectedPrescriptionNotEligibleForOrder;
					}
					if (this.IsSelectedPrescriptionAlreadyInAnOrder == true)
					{
						return RxDataEntryTaskItemEditorViewModelResource.SelectedPrescriptionAlreadyInAnOrder;
					}
				}
				return null;
			}
		}
		/// <summary>
		/// Any non-empty value disables Save. Each task type has its own rule, and a null return
		/// means the current state can be saved.
		/// </summary>
		public string WarningIndicatorText
		{
			get
			{
				if (this.SelectedTaskItemType == TaskItemType.RefillRx)
				{
					if (this.IsSelectedPrescriptionNotEligibleForOrder == true)
					{
						return RxDataEntryTaskItemEditorViewModelResource.SelectedPrescriptionNotEligibleForOrder;
					}
					if (this.IsSelectedPrescriptionAlreadyInAnOrder == true)
					{
						return RxDataEntryTaskItemEditorViewModelResource.SelectedPrescriptionAlreadyInAnOrder;
					}
				}
				else if (this.SelectedTaskItemType == TaskItemType.NewRx)
				{
					// A new prescription needs at least one attached image. With zero images, this
					// message is returned and Save stays disabled.
					if (AttachedImagesNewRxEditorControlViewModel.ImageCount == 0)
					{
						return RxDataEntryTaskItemEditorViewModelResource.AtLeastOneImageForNewPrescription;
					}
				}
				else if (this.SelectedTaskItemType == TaskItemType.TransferRx)
				{
					// A transfer warns only when it has no image, is not a transfer-all and no row
					// has content. For example, zero images, TransferAllRx false and a single
					// empty row gives the message; typing into that row clears it.
					if (this.AttachedImagesTransferRxEditorControlViewModel.ImageCount == 0 && TransferAllRx == false)
					{
						// All returns true for an empty collection, but InitializeData and the
						// load callback always leave at least one trailing empty row.
						if (this.TransferRxItems.All(i => i.IsEmpty()))
						{
							return RxDataEntryTaskItemEditorViewModelResource.AtLeastOneImageForNewPrescription;
						}
					}
				}
				return null;
			}
		}

		EstablishmentDataContract _establishment;
		public EstablishmentDataContract Establishment
		{
			get
			{
				return _establishment;
			}
			set
			{
				_establishment = value;
				RaisePropertyChanged(() => this.Establishment);
				// A transfer cannot be saved without an establishment, so Save is refreshed
				// whenever this changes.
				SaveCommand.RaiseCanExecuteChanged();
			}
		}

		ObservableCollection<TransferRxItemViewModel> _transferRxItems;
		public ObservableCollection<TransferRxItemViewModel> TransferRxItems
		{
			get
			{
				return _transferRxItems;
			}
			set
			{
				_transferRxItems = value;
				RaisePropertyChanged(() => this.TransferRxItems);
			}
		}
		/// <summary>
		/// Each row receives this method as its callback at construction, so the grid always ends
		/// with one empty row. For example, the user fills the only row, the last row is no longer
		/// empty, and a new empty row is appended, making the count 2.
		/// </summary>
		private void TransferRxItemsRaisePropertyChanged()
		{
			if (this.TransferRxItems.Count > 0 && !this.TransferRxItems.Last().IsEmpty())
			{
				this.TransferRxItems.Add(new TransferRxItemViewModel(TransferRxItemsRaisePropertyChanged));
			}
			// Row content feeds the transfer warning and Save availability.
			RaisePropertyChanged(() => this.WarningIndicatorText);
			SaveCommand.RaiseCanExecuteChanged();
		}

		/// <summary>
		/// Removes at most one row: the first one whose ProductName is blank, unless that row is
		/// the trailing placeholder. It returns whether a row was removed. For example, rows [A,
		/// blank, B, blank] lose the second row and return true, while rows [A, blank] return
		/// false.
		/// </summary>
		public bool RemoveEmptyTransferPrescription()
		{
			if (this.TransferRxItems == null || this.TransferRxItems.Count == 0)
			{
				return false;
			}
			TransferRxItemViewModel emptyItem = this.TransferRxItems.FirstOrDefault(transfer => string.IsNullOrWhiteSpace(transfer.ProductName));
			if (emptyItem != null && emptyItem != this.TransferRxItems.LastOrDefault())
			{
				this.TransferRxItems.Remove(emptyItem);
				return true;
			}
			return false;
		}

		bool _transferAllRx;
		public bool TransferAllRx
		{
			get
			{
				return _transferAllRx;
			}
			set
			{
				// The guard skips notifications when the value is unchanged.
				if (_transferAllRx != value)
				{
					_transferAllRx = value;
					// Turning transfer-all off clears AllTransferRxDeferred, so that flag can be
					// true only together with transfer-all.
					if (!_transferAllRx)
					{
						AllTransferRxDeferred = false;
					}
					RaisePropertyChanged(() => this.TransferAllRx);
					RaisePropertyChanged(() => this.WarningIndicatorText);
					SaveCommand.RaiseCanExecuteChanged();
				}
			}
		}

		bool _allTransferRxDeferred;
		public bool AllTransferRxDeferred
		{
			get
			{
				return _allTransferRxDeferred;
			}
			set
			{
				if (_allTransferRxDeferred != value)
				{
					_allTransferRxDeferred = value;
					RaisePropertyChanged(() => this.AllTransferRxDeferred);
				}
			}
		}

		string _prescriptionNote;
		public string PrescriptionNote
		{
			get { return _prescriptionNote; }
			// This value is saved as the task item's Comment.
			set { _prescriptionNote = value; RaisePropertyChanged(() => this.PrescriptionNote); }
		}

		#endregion Properties

		#region Commands

		/// <summary>
		/// Gets the command to save.
		/// </summary>
		public DelegateCommand SaveCommand { get; }

		/// <summary>
		/// Gets the command to cancel.
		/// </summary>
		public DelegateCommand CancelCommand { get; }

		/// <summary>
		/// Executes when the SaveCommand is executed.
		/// </summary>
		private void SaveCommandExecute()
		{
			// Without a callback, no task item is built, but the popup still closes and resets.
			if (_responseCallback != null)
			{
				// When editing, the existing task item object is modified in place; otherwise a
				// new one is created.
				var taskItemDataContract = _additionalData.RxDataEntryTaskItem;
				if (taskItemDataContract == null)
				{
					taskItemDataContract = new TaskItemDataContract();
				}
				// SaveCommandCanExecute returns false without a patient, so SelectedPatient is set
				// whenever Save is enabled.
				taskItemDataContract.PatientUniqueId = this.SelectedPatient.UniqueId;
				taskItemDataContract.PatientLastName = this.SelectedPatient.LastName;
				taskItemDataContract.PatientFirstName = this.SelectedPatient.FirstName;
				// Every type-specific field is reset first, so values from the item's previous
				// type do not survive a type change. The branches below fill only what the chosen
				// type needs.
				taskItemDataContract.Payload = null;
				taskItemDataContract.AttachedImages = null;
				taskItemDataContract.Type = this.SelectedTaskItemType;
				taskItemDataContract.Description = string.Empty;
				taskItemDataContract.Comment = PrescriptionNote;
				taskItemDataContract.PrescriptionId = null;
				taskItemDataContract.PrescriptionIdentifier = null;
				taskItemDataContract.PrescriptionRxNumber = null;
				taskItemDataContract.PrescriptionProductName = null;
				taskItemDataContract.PrescriptionMedicationStrength = null;
				taskItemDataContract.PrescriptionMedicationForm = null;
				taskItemDataContract.PrescriptionWrittenDate = null;
				taskItemDataContract.PrescriptionStatus = RecordStatus.Unknown;
				taskItemDataContract.IsPrescriptionCompound = false;

				// A refill with no loaded service data keeps type RefillRx and carries no
				// prescription details.
				if (this.SelectedTaskItemType == TaskItemType.RefillRx && this._prescriptionServiceToRefill != null)
				{
					// An eligible prescription that is not refillable is saved as RenewRx. The
					// load callback brings it back as RefillRx for editing.
					if (this.IsSelectedPrescriptionNotRefillable)
					{
						taskItemDataContract.Type = TaskItemType.RenewRx;
					}
					taskItemDataContract.FillPrescriptionServiceInfos(_prescriptionServiceToRefill);
				}
				if (this.SelectedTaskItemType == TaskItemType.NewRx)
				{
					if (this.AttachedImagesNewRxEditorControlViewModel.ImageCount > 0)
					{
						// Each file id from the new-prescription image editor becomes one attached
						// image entry.
						taskItemDataContract.AttachedImages = this.AttachedImagesNewRxEditorControlViewModel.FileInfoUniqueIds.Select(i => new AttachedImageDataContract() { FileInfoUniqueId = i }).ToArray();
					}
					taskItemDataContract.FillPayloadNewRx(onFile: false, fillNow: true);
				}
				else if (SelectedTaskItemType == TaskItemType.TransferRx)
				{
					if (this.AttachedImagesTransferRxEditorControlViewModel.ImageCount > 0)
					{
						taskItemDataContract.AttachedImages = this.AttachedImagesTransferRxEditorControlViewModel.FileInfoUniqueIds.Select(i => new AttachedImageDataContract() { FileInfoUniqueId = i }).ToArray();
					}
					List<Pharmacy.DataContract.TaskItem.TaskItemPayloadTransferRxItemRequestDataContract> transferRxItemList = null;
					List<TransferRxItemViewModel> validTransferRxitems = new List<TransferRxItemViewModel>();
					// Individual rows are used only when not transferring everything. Empty rows
					// are skipped, and the list stays null when no row has content.
					if (!TransferAllRx)
					{
						validTransferRxitems = this.TransferRxItems.Where(i => !i.IsEmpty()).ToList();
						if (validTransferRxitems.Any())
						{
							transferRxItemList = validTransferRxitems.Select(i => new Pharmacy.DataContract.TaskItem.TaskItemPayloadTransferRxItemRequestDataContract() { ProductName = i.ProductName, RxNumber = i.RxNumber, IsDeferred = i.IsDeferred }).ToList();
						}
					}
					// With transfer-all, the single AllTransferRxDeferred flag picks exactly one
					// of the two actions. Otherwise each flag is set if any row matches. For
					// example, rows [A deferred, B not deferred] set both flags true.
					bool transferFromRxActionOnFile = (TransferAllRx && AllTransferRxDeferred) || (!TransferAllRx && validTransferRxitems.Any(i => i.IsDeferred));
					bool outsideRxActionOnFile = (TransferAllRx && !AllTransferRxDeferred) || (!TransferAllRx && validTransferRxitems.Any(i => !i.IsDeferred));
					taskItemDataContract.FillPayloadTransferRx(transferFromRxActionOnFile, outsideRxActionOnFile, Establishment, TransferAllRx, transferRxItemList);
				}
				// The task item is passed where a SmartPopupResponse is expected, so it goes
				// through that type's implicit conversion.
				_responseCallback(taskItemDataContract);
			}
			ClosePopup();
		}

		/// <summary>
		/// Determines whether the SaveCommand can execute.
		/// </summary>
		private bool SaveCommandCanExecute()
		{
			// The warning check comes first, so each type branch below can assume its warning
			// condition is already satisfied.
			if (string.IsNullOrWhiteSpace(this.WarningIndicatorText) == false)
				return false;
			if (this.SelectedPatient == null)
				return false;
			else if (this.SelectedTaskItemType == TaskItemType.RefillRx)
			{
				// A refill needs a selected prescription whose eligibility lookup has finished.
				return this.SelectedPrescription != null && IsLoadingPrescriptionServiceToRefill == false;
			}
			else if (SelectedTaskItemType == TaskItemType.NewRx)
			{
				return AttachedImagesNewRxEditorControlViewModel.ImageCount > 0;
			}
			else if (SelectedTaskItemType == TaskItemType.TransferRx)
			{
				// A transfer always needs an establishment. After that, any image, transfer-all,
				// or at least one filled row is enough.
				if (this.Establishment == null)
					return false;
				// WarningIndicatorText has to be empty to get here
				return AttachedImagesTransferRxEditorControlViewModel.ImageCount > 0 || TransferAllRx == true || this.TransferRxItems.Any(i => !i.IsEmpty());
			}
			// Reached only for task types other than these three, loaded from an existing task.
			return true;
		}

		/// <summary>
		/// Executes when the CancelCommand is executed.
		/// </summary>
		private void CancelCommandExecute()
		{
			// This is the only path that reports a cancelled response. It is also reached through
			// ApplicationInactiveEvent.
			if (_responseCallback != null)
			{
				_responseCallback(SmartPopupResponseExtensions.CancelledResponse<TaskItemDataContract>());
			}
			ClosePopup();
		}

		/// <summary>
		/// Closes the popup.
		/// </summary>
		private void ClosePopup()
		{
			// Pending controller requests are cancelled before the form is reset.
			this.PharmacyLinkController.CancelGetPrescriptionInformation();
			this.PharmacyLinkController.CancelGetRxDataEntryTaskItemEditorInformation();
			var e = new ShowShellRibbonMenuSmartPopupEvent();
			// The hide event goes to the shell. The constructor's handler ignores it because Show
			// is false.
			e.Show = false;
			e.SmartPopupType = ShellRibbonMenuSmartPopupType.RxDataEntryTaskItemEditor;
			EventManager.Publish(e);
			// Resetting clears _responseCallback, so a later Save or Cancel without a new show
			// event calls no callback.
			InitializeData();
		}

		/// <summary>
		/// Initializes the data.
		/// </summary>
		private void InitializeData()
		{
			// The session references are cleared before the properties are reset. The defaults
			// afterwards are a RefillRx type, transfer-all, and one empty transfer row.
			_additionalData = null;
			_responseCallback = null;
			_prescriptionServiceToRefill = null;
			SelectedTaskItemType = TaskItemType.RefillRx;

			RxNumberSearchAutoCompleteViewModel.ClearSearchResults(false);
			RxNumberSearchAutoCompleteViewModel.PatientUniqueId = null;
			// Setting the prescription to null also cancels any pending prescription lookup
			// through LoadPrescriptionServiceToRefill.
			SelectedPrescription = null;
			IsLoadingPrescriptionServiceToRefill = false;
			IsSelectedPrescriptionNotEligibleForOrder = false;
			IsSelectedPrescriptionAlreadyInAnOrder = false;
			IsSelectedPrescriptionNotRefillable = false;
			// Both image editors are reset by loading with null arguments.
			AttachedImagesNewRxEditorControlViewModel.LoadImage(null, null);
			AttachedImagesTransferRxEditorControlViewModel.LoadImage(null, null);
			EstablishmentSearchViewModel.ClearSearchResults(false);
			EstablishmentSearchViewModel.SetSearchStringValue(null, false);
			Establishment = null;
			TransferAllRx = true;
			AllTransferRxDeferred = false;
			PrescriptionNote = null;
			TransferRxItems.Clear();
			// The transfer grid starts with its single empty placeholder row, which
			// TransferRxItemsRaisePropertyChanged builds on.
			TransferRxItems.Add(new TransferRxItemViewModel(TransferRxItemsRaisePropertyChanged));
			RaisePropertyChanged(() => this.TransferRxItems);
			// The patient is cleared last, and its setter also clears the prescription and the
			// search scope again.
			SelectedPatient = null;
			PatientList.Clear();
			RaisePropertyChanged(() => this.PatientList);
		}

		/// <summary>
		/// Loads the data for the editor.
		/// </summary>
		private void LoadData()
		{
			// With no additional data there is nothing to load, so the form keeps its reset state.
			if (_additionalData == null)
			{
				return;
			}
			// Deserialize TaskItemPayloadTransferRxRequestDataContract before calling PharmacyLinkController.GetRxDataEntryTaskItemEditorInformation, because the data will get replaced by EstablishmentDataContract in the callback
			TaskItemPayloadTransferRxRequestDataContract taskItemPayloadTransferRxRequest = null;
			Guid? establishmentUniqueId = null;
			if (_additionalData.RxDataEntryTaskItem != null && _additionalData.RxDataEntryTaskItem.Type == TaskItemType.TransferRx)
			{
				taskItemPayloadTransferRxRequest = TaskItemPayloadDataContractExtensions.DeserializeTransferRxRequest(_additionalData.RxDataEntryTaskItem.Payload);
				Guid tempEstablishmentUniqueId;
				// An establishment id that cannot be parsed, or is missing, leaves
				// establishmentUniqueId null, so the request is sent without one.
				if (Guid.TryParse(taskItemPayloadTransferRxRequest.EstablishmentUniqueId, out tempEstablishmentUniqueId))
				{
					establishmentUniqueId = tempEstablishmentUniqueId;
				}
			}
			// The lambda captures the deserialized payload so the callback can rebuild the
			// transfer rows from it.
			this.PharmacyLinkController.GetRxDataEntryTaskItemEditorInformation(new GetRxDataEntryTaskItemEditorInformationRequestDataContract() { EstablishmentUniqueId = establishmentUniqueId, WorkOrderResponsibleType = _additionalData.WorkOrderResponsibleType, WorkOrderResponsibleUniqueId = _additionalData.WorkOrderResponsibleUniqueId }, callbackResult => this.GetRxDataEntryTaskItemEditorInformationCallback(callbackResult, taskItemPayloadTransferRxRequest));
		}

		/// <summary>
		/// Called when the editor information has been loaded.
		/// </summary>
		private void GetRxDataEntryTaskItemEditorInformationCallback(RxDataEntryTaskItemEditorInformationDataContract rxDataEntryTaskItemEditorInformation, TaskItemPayloadTransferRxRequestDataContract taskItemPayloadTransferRxRequest)
		{
			// A null result leaves the form in its reset state with no patients to choose from.
			if (rxDataEntryTaskItemEditorInformation == null)
			{
				return;
			}
			if (rxDataEntryTaskItemEditorInformation.Patients != null && rxDataEntryTaskItemEditorInformation.Patients.Any())
			{
				PatientList.AddRange(rxDataEntryTaskItemEditorInformation.Patients.Select(i => new PatientDataContractModel(i)));
			}
			// An establishment returned by the controller is selected and its name is put into the
			// search box.
			if (rxDataEntryTaskItemEditorInformation.Establishment != null)
			{
				this.Establishment = rxDataEntryTaskItemEditorInformation.Establishment;
				this.EstablishmentSearchViewModel.SetSearchStringValue(this.Establishment.Name, false);
			}
			// A non-null stored task means an existing item is being edited; otherwise a new one
			// is being created.
			if (this._additionalData.RxDataEntryTaskItem != null)
			{
				var taskItem = this._additionalData.RxDataEntryTaskItem;
				// If the stored patient is not in the list, the first patient is used; with no
				// patients the selection stays empty.
				SelectedPatient = PatientList.FirstOrDefault(i => i.UniqueId == taskItem.PatientUniqueId) ?? PatientList.FirstOrDefault();
				// A saved RenewRx is edited as a RefillRx, so Save takes the refill branch again and
				// saves RenewRx back while the prescription is still not refillable.
				SelectedTaskItemType = taskItem.Type == TaskItemType.RenewRx ? TaskItemType.RefillRx : taskItem.Type;
				// The stored comment becomes the editable note.
				PrescriptionNote = taskItem.Comment;
				// The patient is selected before the prescription, because the SelectedPatient
				// setter clears SelectedPrescription. The rebuilt search result then triggers a
				// fresh eligibility lookup.
				if (taskItem.Type == TaskItemType.RefillRx || taskItem.Type == TaskItemType.RenewRx)
				{
					SelectedPrescription = ConvertToRxNumberSearchResult(taskItem);
				}
				else if (taskItem.Type == TaskItemType.NewRx)
				{
					AttachedImagesNewRxEditorControlViewModel.LoadFileInfo(taskItem.AttachedImages);
				}
				else if (taskItem.Type == TaskItemType.TransferRx)
				{
					AttachedImagesTransferRxEditorControlViewModel.LoadFileInfo(taskItem.AttachedImages);
					// The rows are rebuilt from the stored payload, and a trailing empty row is
					// always added at the end.
					TransferRxItems.Clear();
					if (taskItemPayloadTransferRxRequest != null)
					{
						TransferAllRx = taskItemPayloadTransferRxRequest.TransferAllRx;
						// Deferral is kept only for transfer-all, which matches the rule in the
						// TransferAllRx setter.
						AllTransferRxDeferred = TransferAllRx && taskItemPayloadTransferRxRequest.TransferFromRxActionOnFile;
						if (taskItemPayloadTransferRxRequest.TransferRxItemList != null)
						{
							foreach (var transfRxItem in taskItemPayloadTransferRxRequest.TransferRxItemList)
							{
								TransferRxItems.Add(new TransferRxItemViewModel(TransferRxItemsRaisePropertyChanged, transfRxItem.ProductName, transfRxItem.RxNumber, transfRxItem.IsDeferred));
							}
						}
					}
					TransferRxItems.Add(new TransferRxItemViewModel(TransferRxItemsRaisePropertyChanged));
				}
				// An empty property name tells bindings that all properties may have changed.
				RaisePropertyChanged(string.Empty);
				SaveCommand.RaiseCanExecuteChanged();
			}
			else
			{
				// For a new task item, the first patient is preselected. If the list is empty, no
				// patient is selected.
				SelectedPatient = PatientList.FirstOrDefault();
			}
		}

		private void OnRxNumberSearchResultChosen(object sender, SearchResultChosenEventArgs e)
		{
			// Choices that are missing, or whose value is not an rx number search result, leave
			// the selection unchanged.
			if (e.Choice == null || e.Choice.Value == null)
				return;
			RxNumberSearchResultDataContract rxNumberSearchResult = e.Choice.Value as RxNumberSearchResultDataContract;
			if (rxNumberSearchResult != null)
			{
				SelectedPrescription = rxNumberSearchResult;
			}
		}

		private void OnRxNumberSearchStringChanging(object sender, SearchStringChangedEventArgs e)
		{
			// Only an existing selection is dropped. Typing with nothing selected does not run the
			// setter, which would otherwise reset the search text to empty.
			if (SelectedPrescription != null)
			{
				SelectedPrescription = null;
			}
		}

		private void RefreshRxNumberSearchString()
		{
			if (SelectedPrescription == null)
			{
				RxNumberSearchAutoCompleteViewModel.SetSearchStringValue(string.Empty, false);
			}
			else
			{
				// The box shows '#' and the rx number, then the short-format written date, product
				// name, strength and form, separated by spaces. For example, rx number 1234 gives
				// "#1234 " followed by the other four parts.
				var searchString = $"#{SelectedPrescription.RxNumber} {SelectedPrescription.WrittenDate:d} {SelectedPrescription.ProductName} {SelectedPrescription.Strength} {SelectedPrescription.Form}";
				RxNumberSearchAutoCompleteViewModel.SetSearchStringValue(searchString, false, searchItemUniqueId: SelectedPrescription.UniqueId);
			}
		}

		private void OnEstablishmentSearchSelection(object sender, SearchResultChosenEventArgs e)
		{
			if (e.Choice == null || e.Choice.Value == null)
				return;
			// The chosen value is cast directly to an establishment, and its name replaces the
			// search text.
			Infrastructure.DataContract.CDM.EstablishmentDataContract establishment = (Infrastructure.DataContract.CDM.EstablishmentDataContract)e.Choice.Value;
			if (establishment != null)
			{
				this.EstablishmentSearchViewModel.SetSearchStringValue(establishment.Name, false);
			}
			this.Establishment = establishment;
		}

		private void OnEstablishmentSearchStringChanging(object sender, SearchStringChangedEventArgs e)
		{
			// Editing the search text drops the chosen establishment, which disables Save for a
			// transfer until a new one is chosen.
			this.Establishment = null;
			this.EstablishmentSearchViewModel.SetSearchStringValue(null, false);
		}

		private void LoadPrescriptionServiceToRefill()
		{
			// Cancelling first means a cleared selection also stops any pending lookup.
			this.PharmacyLinkController.CancelGetPrescriptionInformation();
			if (this.SelectedPrescription != null)
			{
				this.IsLoadingPrescriptionServiceToRefill = true;
				// The edited task item's own id is passed as the item to exclude, and the result
				// is handled by LoadLastPrescriptionServiceCallback.
				this.PharmacyLinkController.GetPrescriptionInformation(new GetPrescriptionInformationForRxDataEntryRefillRequestDataContract() { PrescriptionIdentifier = this.SelectedPrescription.PrescriptionIdentifier, TaskItemUniqueIdToExcludeForOrder = this._additionalData?.RxDataEntryTaskItem?.UniqueId }, getPrescriptionInformationForRxDataEntryRefillResponse =>
				{
					this.LoadLastPrescriptionServiceCallback(getPrescriptionInformationForRxDataEntryRefillResponse);
				});
			}
		}

		private void LoadLastPrescriptionServiceCallback(GetPrescriptionInformationForRxDataEntryRefillResponseDataContract getPrescriptionInformationForRxDataEntryRefillResponse)
		{
			_prescriptionServiceToRefill = getPrescriptionInformationForRxDataEntryRefillResponse.PrescriptionService;
			// The three flags are mutually exclusive, in priority order: not eligible, then
			// already in an order, then not refillable. Each later flag is set only when the
			// earlier ones are false.
			this.IsSelectedPrescriptionNotEligibleForOrder = _prescriptionServiceToRefill.IsPrescriptionEligibleForOrder() == false;
			// A prescription counts as already in an order when the current work order's
			// prescription ids contain it, or when the response reports AlreadyInWorkOrder.
			this.IsSelectedPrescriptionAlreadyInAnOrder = this.IsSelectedPrescriptionNotEligibleForOrder == false && (_additionalData?.CurrentWorkOrderPrescriptionUniqueIds?.Contains(_prescriptionServiceToRefill.PrescriptionSpecific.UniqueId) == true || getPrescriptionInformationForRxDataEntryRefillResponse.AlreadyInWorkOrder);
			// For example, an eligible prescription that is not in any order and not refillable
			// sets only this flag, so Save stores it as RenewRx.
			this.IsSelectedPrescriptionNotRefillable = this.IsSelectedPrescriptionNotEligibleForOrder == false && this.IsSelectedPrescriptionAlreadyInAnOrder == false && _prescriptionServiceToRefill.IsNotRefillable();
			// The loading flag is cleared last, so Save is re-enabled only after all three flags
			// are set.
			this.IsLoadingPrescriptionServiceToRefill = false;
		}

		/// <summary>
		/// Converts a task item to an rx number search result.
		/// </summary>
		private RxNumberSearchResultDataContract ConvertToRxNumberSearchResult(TaskItemDataContract taskItem)
		{
			// A stored task without a prescription identifier gives null, which leaves no
			// prescription selected.
			if (taskItem.PrescriptionIdentifier == null)
				return null;
			RxNumberSearchResultDataContract rxNumberSearchResult = new RxNumberSearchResultDataContract()
			{
				PrescriptionIdentifier = taskItem.PrescriptionIdentifier.Value,
				RxNumber = taskItem.PrescriptionRxNumber.GetValueOrDefault(),
				ProductName = taskItem.PrescriptionProductName,
				Strength = taskItem.PrescriptionMedicationStrength,
				Form = taskItem.PrescriptionMedicationForm,
				WrittenDate = taskItem.PrescriptionWrittenDate ?? DateTime.MinValue,
				Status = taskItem.PrescriptionStatus,
			};
			return rxNumberSearchResult;
		}

		#endregion Commands

		#region IAttachedImagesEditorControlViewModelParent Members

		/// <summary>
		/// Gives the attached-images editors the currently selected patient's id, which is null
		/// when no patient is selected.
		/// </summary>
		public Guid? PatientUniqueId => SelectedPatient?.UniqueId;

		public bool IsAttachedImagesEditorEnabled => true;

		public void AddImageCommandExecute(List<FileInfoDataContract> newImages)
		{
			// The image count drives both the new and transfer warnings and Save availability, so
			// both are refreshed after an add.
			RaisePropertyChanged(() => this.WarningIndicatorText);
			SaveCommand.RaiseCanExecuteChanged();
		}

		public void DeleteImageCommandExecute(RxDataEntryRequestImage image)
		{
			// The refresh runs again after a delete, because removing the last image can bring
			// back the new-prescription warning.
			RaisePropertyChanged(() => this.WarningIndicatorText);
			SaveCommand.RaiseCanExecuteChanged();

		}
		#endregion
	}
}
