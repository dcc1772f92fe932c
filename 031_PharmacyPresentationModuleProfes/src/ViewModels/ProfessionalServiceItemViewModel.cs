/*
 * Wraps one professional service record for display as a list item and exposes its formatted
 * fields, claim and coverage flags, linked prescriptions and sibling group items to bindings. An
 * Add navigation request swaps in a new record and carries the old prescription summaries over
 * when the new record has none. A NavigateFor request sets the selection quietly. Checking raises
 * a checked event and then selects the item. Selecting raises a selected event carrying the
 * record. The commands raise events to open a linked prescription, select another service of the
 * same group, or request the notes view. Most getters read the wrapped record without a null
 * check, so it must be set before they are bound.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using Infrastructure.Common.Collection;
using Infrastructure.Common.Extension;
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.ProfessionalService.Enum;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.ProfessionalService;
using Pharmacy.Presentation.Container;
using static Pharmacy.Presentation.Container.Event.PorfessionalService.ProfessionalServiceItemViewModelEvent;
using ProfessionalServiceSelectedEvent = Pharmacy.Presentation.Container.Event.PorfessionalService.ProfessionalServiceItemViewModelEvent.ProfessionalServiceSelectedEvent;
using ProfessionalServiceItemViewModelResources = Pharmacy.Presentation.Module.ProfessionalService.ViewModels.Resources.ProfessionalServiceItemViewModel;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.Workflow;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.ProfessionalService;
using Pharmacy.DataContract.Claim;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Prescription.Enum;
using Pharmacy.Common.Helper;

namespace Pharmacy.Presentation.Module.ProfessionalService.ViewModels
{
	/// <summary>
	/// List item view model whose displayed values are computed from the wrapped record on each
	/// read. Only the selection and check state are held here.
	/// </summary>
	public sealed class ProfessionalServiceItemViewModel : ContainerViewModel
	{
		/// <summary>
		/// Written directly by NavigateFor navigation, which skips the setter and so raises no
		/// selection event.
		/// </summary>
		private bool _isSelected;
        private bool _isChecked;
        private ProfessionalServiceDataContract _professionalService;

        /// <summary>
        /// Lazily read from configuration on first use and then cached for the life of this
        /// instance. Null means it has not been read yet.
        /// </summary>
        private bool? _isNotCoveredAmountSummaryDisplayVisible;

        #region Constructor.

        /// <summary>
        /// Passes the type name to the base container. The three commands are created here because
        /// their properties have no public setter.
        /// </summary>
        public ProfessionalServiceItemViewModel()
            : base(typeof(ProfessionalServiceItemViewModel).Name)
        {
            ViewLinkedCommand = new DelegateCommand<ProfessionalServicePrescriptionSummaryDataContract>(OnViewLinkedCommand);
            ViewGroupItemCommand = new DelegateCommand<ProfessionalServiceGroupItemDataContract>(OnViewGroupItemCommand);
            ShowNotesCommand = new DelegateCommand(OnShowNotesCommand);
        }

        #endregion

        #region Event.

        /// <summary>
        /// Only the type name and the date are re-announced, so bindings re-read the localized type
        /// text and the date after a culture switch.
        /// </summary>
        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);

            // Refresh data.
            RaisePropertyChanged(() => ProfessionalServiceType);
            RaisePropertyChanged(() => ProfessionalServiceDate);
        }

        /// <summary>
        /// Add replaces the wrapped record. NavigateFor only updates selection. Both report success
        /// with no extra result, and other request types go to the base class.
        /// </summary>
        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            switch (requestType)
            {
                case NavigationRequestType.Add:
                    {
                        // Snapshots the current summaries into a list before the record is
                        // replaced, so they survive the swap.
                        var summaries = ProfessionalService != null && ProfessionalService.ProfessionalServicePrescriptionSummaries != null
                            ? ProfessionalService.ProfessionalServicePrescriptionSummaries.ToList()
                            : null;
                        var newService = parameterCollection.Item<ProfessionalServiceDataContract>();

                        // Summaries carry over only when the incoming record's summaries are null,
                        // not when they are empty. For example, an old record with two summaries
                        // and a new record with null gives the new record an array of those two. A
                        // new record with an empty array stays empty.
                        if (summaries != null && newService.ProfessionalServicePrescriptionSummaries == null)
                        {
                            newService.ProfessionalServicePrescriptionSummaries = summaries.ToArray();
                        }

                        ProfessionalService = newService;
                    }
                    return new NavigationResult(true, null);

                case NavigationRequestType.NavigateFor:
                    // Sets the field and raises the property change itself instead of going
                    // through IsSelected, so selecting by navigation does not raise
                    // ProfessionalServiceSelectedEvent back to listeners.
                    _isSelected = parameterCollection.Item<bool>();
                    RaisePropertyChanged(() => IsSelected);
                    return new NavigationResult(true, null);

                default:
                    return base.OnNavigatedTo(requestType, parameterCollection);
            }
        }

        /// <summary>
        /// Accepts a request only when the collection holds the value type that OnNavigatedTo will
        /// read for it: a service record for Add and a bool for NavigateFor.
        /// </summary>
        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            switch (requestType)
            {
                case NavigationRequestType.Add:
                    return parameterCollection.Any()
                        && parameterCollection.Contains<ProfessionalServiceDataContract>();

                case NavigationRequestType.NavigateFor:
                    return parameterCollection.Any()
                        && parameterCollection.Contains<bool>();

                default:
                    return base.IsNavigationTarget(requestType, parameterCollection);
            }
        }

        #endregion

        #region Properties.

        /// <summary>
        /// Update the selection of the control.
        /// </summary>
        public bool IsSelected
        {
            get => _isSelected;
            // Does nothing when the value is unchanged. A selected event is raised only on the
            // change to true, and deselection raises nothing beyond the property change.
            set
            {
                if (_isSelected == value)
                    return;

                _isSelected = value;
                RaisePropertyChanged(() => IsSelected);

                if (_isSelected)
                {
                    OnSelectionChange();
                }
            }
        }

        public bool IsChecked
        {
            get => _isChecked;
            // The checked event fires on both checking and unchecking. Checking then also sets
            // IsSelected, which raises the selected event only if the item was not already
            // selected, so the checked event always comes first.
            set
            {
                if (_isChecked == value)
                {
                    return;
                }

                _isChecked = value;
                RaisePropertyChanged(() => IsChecked);

                OnChecked();

                if(_isChecked)
                {
                    IsSelected = true;
                }
            }
        }

        private void OnSelectionChange()
        {
            Raise(new ProfessionalServiceSelectedEvent(this, ProfessionalService));
        }

        private void OnChecked()
        {
            Raise(new ProfessionalServiceCheckedEvent(this, ProfessionalService));
        }

        public ProfessionalServiceDataContract ProfessionalService
        {
            get => this._professionalService;
            // Raising a change with an empty property name tells bindings that every property may
            // have changed, so all the derived getters below are re-read after a swap.
            internal set
            {
                this._professionalService = value;
                RaisePropertyChanged(string.Empty);
            }
        }

        public bool IsDeleted
        {
            get
            {
                // Any status other than Active counts as deleted.
                return _professionalService.Status != RecordStatus.Active;
            }
        }

        public string ProfessionalServiceType
        {
            get
            {
                return GetProfessionalServiceType();
            }
        }

        public string ProfessionalServiceSubtype
        {
            get
            {
                return GetProfessionalServiceSubtype();
            }
        }

        public DateTime ProfessionalServiceDate
        {
            get
            {
                // The record stores the date in UTC. It is shown in local time, and the setter
                // converts back to UTC before storing.
                return _professionalService.ServiceDate.ToLocalTime();
            }
            set
            {
                _professionalService.ServiceDate = value.ToUniversalTime();
                RaisePropertyChanged(() => ProfessionalServiceDate);
                // The text form is derived from the same date, so it must be re-announced along
                // with it.
                RaisePropertyChanged(() => ProfessionalServiceDateText);
            }
        }

        public string ProfessionalServiceDateText
        {
            get
            {
                // Joins the resource label and the local date in the current culture's short date
                // pattern ("d").
                return ProfessionalServiceItemViewModelResources.ProfessionalServiceDate + " " + _professionalService.ServiceDate.ToLocalTime().ToString("d");
            }
        }

        public ClaimStatus? ProfessionalServiceClaimStatus
        {
            get
            {
                return _professionalService.ClaimStatus;
            }

            set
            {
                _professionalService.ClaimStatus = value;
                RaisePropertyChanged(() => ProfessionalServiceClaimStatus);
            }
        }

        public bool IsAllClaimRefused
        {
            get
            {
                return _professionalService.ClaimTransactions.AllClaimRefused(TransferType.Pending);
            }
        }

        private bool IsNotCoveredAmountSummaryDisplayVisible
        {
            get
            {
                if (!_isNotCoveredAmountSummaryDisplayVisible.HasValue)
                {
                    var display = ViewModelFactory.ApplicationContext.GetConfiguration<NotCoveredAmountRxDisplay>(ConfigurationProperty.NotCoveredAmountRxDisplay);
                    // Only two of the display options turn the summary indicator on.
                    _isNotCoveredAmountSummaryDisplayVisible = display == NotCoveredAmountRxDisplay.RxSummaryIconAndColor || display == NotCoveredAmountRxDisplay.RxSummaryAndRxDetailIconAndColor;
                }

                return _isNotCoveredAmountSummaryDisplayVisible.Value;
            }
        }

        public bool IsNotCoveredAmount
        {
            get
            {
                // Returns false when every claim is refused, when the configured display option
                // hides this indicator, or when the total cost is unknown. A refused service
                // therefore never also reports a not-covered amount.
                if (!IsAllClaimRefused && IsNotCoveredAmountSummaryDisplayVisible)
                {
                    if (_professionalService.TotalCost.HasValue)
                    {
                        return _professionalService.ClaimTransactions.IsNotCoveredAmount(_professionalService.TotalCost.Value);
                    }
                }
                return false;
            }
        }

        public bool IsAllClaimRefusedOrIsNotCoveredAmount
        {
            get
            {
                return IsAllClaimRefused || IsNotCoveredAmount;
            }
        }

        public string ProfessionalUndoMessageId
        {
            get
            {
                return _professionalService.DisUndoMessageId;
            }
        }

        public bool HasRxInformationDis
        {
            get
            {
                // True only for the two service types checked here, and only when the DIS
                // prescription number is present and differs from DisHelper.OTCRxDisNumber.
                if(_professionalService.GetProfessionalServiceType() == Infrastructure.DataContract.ProfessionalService.Enum.ProfessionalServiceType.Antibiotherapie || 
                   _professionalService.GetProfessionalServiceType() == Infrastructure.DataContract.ProfessionalService.Enum.ProfessionalServiceType.PreventMedicationPostOpe)
                {
                    if (!string.IsNullOrEmpty(_professionalService.DisRxNumber))
                    {
                        return _professionalService.DisRxNumber != DisHelper.OTCRxDisNumber;
                    }
                }

                return false;
            }
        }

        public string ProfessionalRxNumber
        {
            get 
            {
                if (!_professionalService.RxNumber.HasValue)
                {
                    return null;
                }

                // Zero-pads to eight digits, for example 1234 becomes "00001234". A record without
                // a number yields null.
                return _professionalService.RxNumber.Value.ToString("00000000");
            }
        }

        public string ProfessionalDisRxNumber
        {
            get
            {
                // Normalizes a null number to an empty string, so bindings never receive null
                // here.
                if(string.IsNullOrEmpty(_professionalService.DisRxNumber))
                {
                    return string.Empty;
                }

                return _professionalService.DisRxNumber;
            }
        }

        public long ProfessionalServiceNumber
        {
            get
            {
                return _professionalService.Number;
            }
            set
            {
                _professionalService.Number = value;
                RaisePropertyChanged(() => ProfessionalServiceNumber);
            }
        }

        /// <summary>
        /// Picks the first non-empty name in this order: the clinical service type description
        /// reached through the subtype, then the title from an administrative service's
        /// deserialized payload, then the localized text of Type. When Type is null, its default
        /// enum value is used.
        /// </summary>
        private string GetProfessionalServiceType()
        {
       
            if(!string.IsNullOrEmpty(_professionalService.ClinicalServiceSubType?.ClinicalServiceType?.Description?.Current))
            {
                return _professionalService.ClinicalServiceSubType.ClinicalServiceType.Description.Current;
            }

            if (_professionalService.ProfessionalServiceSource == ProfessionalServiceSource.AdministrativeService)
            {
                var data = AdministrativeServicePayloadDataExtensions.Deserialize(_professionalService.Payload);
                if (data != null)
                {
                    // Builds a two-language string from the payload's English and French titles so
                    // its Current text can be read like the description above.
                    var title = new Infrastructure.DataContract.Common.StringDataContract(data.ClinicalServiceTitleEn, data.ClinicalServiceTitleFr);

                    if(!string.IsNullOrEmpty(title.Current))
                    {
                        return title.Current;
                    }
                }
            }

            return _professionalService.Type.GetValueOrDefault().GetLocalizedText();
        }

        private string GetProfessionalServiceSubtype()
        {
            // Null-safe at each step, so a missing record or title gives null.
            return _professionalService?.Title?.Current;
        }

        public string PharmacistName
        {
            get
            {
                // Returns an empty string when no record is set. Otherwise returns the first and
                // last names in title case, separated by one space.
                if (_professionalService == null) return string.Empty;

                return string.Format("{0} {1}",
                                      _professionalService.PharmacistFirstName.ToTitleCase(),
                                      _professionalService.PharmacistLastName.ToTitleCase());
            }
        }

        public ObservableCollection<ProfessionalServicePrescriptionSummaryDataContract> PrescriptionSummaries
        {
            get
            {
                // Builds a new collection on every read and returns null rather than an empty
                // collection when there are no summaries. IsLinkedTextVisible below tests the same
                // condition.
                if (_professionalService != null && _professionalService.ProfessionalServicePrescriptionSummaries != null &&
                    _professionalService.ProfessionalServicePrescriptionSummaries.Any())
                {
                    return new ObservableCollection<ProfessionalServicePrescriptionSummaryDataContract>(_professionalService.ProfessionalServicePrescriptionSummaries);
                }

                return null;
            }
        }

        public DelegateCommand<ProfessionalServicePrescriptionSummaryDataContract> ViewLinkedCommand { get; }

        /// <summary>
        /// Ignores a missing item, an empty prescription id or the absence of an active patient.
        /// Otherwise it asks to open the active patient's consultation on the prescription view,
        /// with the item's prescription forced as the selection.
        /// </summary>
        private void OnViewLinkedCommand(ProfessionalServicePrescriptionSummaryDataContract item)
        {
            if (item == null || item.UniqueId == Guid.Empty)
            {
                return;
            }

            if(ViewModelFactory.ApplicationContext.ActivePatient == null)
            {
                return;
            }

            var parameter = new ConsultationPatientFileParameter(ViewModelFactory.ApplicationContext.ActivePatient.UniqueId, true, false, false, null, null, null)
            {
                ShowPatientFile = false,
                ShowPrescription = true,
                PrescriptionIdentifier = item.UniqueId,
                PrescriptionServiceUniqueId = Guid.Empty,
                ForceSelectionPrescription = true
            };

            Raise(new StartConsultationPatientFile(this, parameter));
        }

        public bool IsLinkedTextVisible
        {
            get
            {
                return _professionalService != null && _professionalService.ProfessionalServicePrescriptionSummaries != null &&
                       _professionalService.ProfessionalServicePrescriptionSummaries.Any();
            }

        }

        public DelegateCommand<ProfessionalServiceGroupItemDataContract> ViewGroupItemCommand { get; }

        /// <summary>
        /// Ignores a missing item, an empty service id or the absence of an active patient.
        /// </summary>
        private void OnViewGroupItemCommand(ProfessionalServiceGroupItemDataContract item)
        {
            if (item == null || item.ProfessionalServiceUniqueId == Guid.Empty)
            {
                return;
            }

            if (ViewModelFactory.ApplicationContext.ActivePatient == null)
            {
                return;
            }


            // The event carries a stub record that holds only the sibling's UniqueId, so handlers
            // must resolve the rest of the service from that id.
            Raise(new ProfessionalServiceSelectedEvent(this, new ProfessionalServiceDataContract() { UniqueId = item.ProfessionalServiceUniqueId }));
        }

        public bool IsProfessionalServiceGroupItemsVisible
        {
            get
            {
                // True when the group has any item at all, the entry for this service included.
                return _professionalService != null && _professionalService.ProfessionalServiceGroup != null && _professionalService.ProfessionalServiceGroup.Items != null && _professionalService.ProfessionalServiceGroup.Items.Any();
            }
        }

        public ObservableCollection<ProfessionalServiceGroupItemDataContract> ProfessionalServiceGroupItems
        {
            get
            {
                // Lists the group's items minus the entry for this service and returns null when
                // nothing remains. For example, a group of three that includes this service yields
                // two items, and a group holding only this service yields null.
                if (_professionalService != null && _professionalService.ProfessionalServiceGroup != null && _professionalService.ProfessionalServiceGroup.Items != null && _professionalService.ProfessionalServiceGroup.Items.Any(psg=>psg.ProfessionalServiceUniqueId != _professionalService.UniqueId))
                {
                    return new ObservableCollection<ProfessionalServiceGroupItemDataContract>(_professionalService.ProfessionalServiceGroup.Items.Where(psg=> psg.ProfessionalServiceUniqueId != _professionalService.UniqueId));
                }

                return null;
            }
        }

        public bool HasNote
        {
            get
            {
                return _professionalService != null && _professionalService.HasNote;
            }
        }

        public bool HasAlertNote
        {
            get
            {
                return _professionalService != null && _professionalService.HasAlertNote;
            }
        }

        /// <summary>
        /// The note flags are read from the record and raise no change notification of their own,
        /// so callers invoke this after notes change to refresh the indicators.
        /// </summary>
        public void RefreshHasNote()
        {
            RaisePropertyChanged(() => HasNote);
            RaisePropertyChanged(() => HasAlertNote);
        }

        public DelegateCommand ShowNotesCommand { get; private set; }

        private void OnShowNotesCommand()
        {
            // The published event names only the module type and carries no reference to this
            // particular service.
            EventManager.Publish(new ShowNotesEvent { ModuleType = Pharmacy.DataContract.ModuleType.PatientProfessionalService });
        }

        #endregion
    }
}
