/*
 * Lets the user edit one patient-group row: the group, file number, admission date, location
 * fields, departure and return dates, and departure reason are kept as local copies of a bound
 * PatientGroupDataContract. SetPatientDetailGroupEditorData sets the mode and the Binding, and
 * Load (or RefreshPatientDetailGroupEditor) copies the Binding's fields into the editor properties
 * and picks the initial focus. Each setter raises change notifications and, for an existing row,
 * reports a dirty flag when the new value differs from the Binding. Save writes every field back
 * into the Binding and passes a ModalResult to ParentGridViewModel, while cancel, or the
 * application becoming inactive, passes a Cancel result instead. The group is picked through a
 * lazily created search view-model, and typing in it clears the group, which disables save.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using Infrastructure.Common;
using Infrastructure.Common.Exception;
using Infrastructure.Common.Helpers;
using Infrastructure.WPF.ViewModelService.DirtyFlag;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Pharmacy.DataContract.Group;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Event;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewModelService;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    /// <summary>View-model for hospitalized patient grid row editor.</summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    [SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly")]
    [TypeConverter(typeof(ViewModelConverter<PatientDetailGroupEditorViewModel, IPatientDetailGroupEditorViewModel>))]
    public class PatientDetailGroupEditorViewModel : ContainerViewModel<PatientGroupDataContract>, IPatientDetailGroupEditorViewModel
    {
        /// <summary>
        /// Enabled only while CanDoSave holds; setters that affect that rule call
        /// RaiseCanExecuteChanged on it.
        /// </summary>
        private readonly DelegateCommand _saveCommand;
        private readonly DelegateCommand _cancelCommand;

        // SEARCH
        private readonly Lazy<IGroupSearchViewModel> _searchViewModelFactory;

        /// <summary>
        /// The first read creates the search view-model and attaches both handlers; IsValueCreated
        /// guards this so they are attached only once, and reading _searchViewModelFactory.Value
        /// directly before this getter would create it without handlers.
        /// </summary>
        public IGroupSearchViewModel GroupSearchViewModel
        {
            get
            {
                if (this._searchViewModelFactory.IsValueCreated == false)
                {
                    this._searchViewModelFactory.Value.SearchResultChosenEvent += this.OnSearchSelectionEvent;
                    this._searchViewModelFactory.Value.SearchStringChangingEvent += this.OnSearchStringChangingEvent;
                }
                return this._searchViewModelFactory.Value;
            }
        }

        /// <summary>
        /// DoCancel and DoSave dereference this without a null check, so it must be set before
        /// either runs, including the cancel triggered by ApplicationInactiveEvent.
        /// </summary>
        public IPatientDetailGroupViewModel ParentGridViewModel { get; set; }

        #region Ctor

        public PatientDetailGroupEditorViewModel() : base(typeof(PatientDetailGroupEditorViewModel).Name)
        {
            this._cancelCommand = new DelegateCommand(this.DoCancel);
            this._saveCommand = new DelegateCommand(this.DoSave, this.CanDoSave);

            // Creation is deferred: the notification below does not build the search view-model,
            // since the getter runs only when something reads it.
            this._searchViewModelFactory = this.GetViewModelFactory<IGroupSearchViewModel>(true);
            base.RaisePropertyChanged(() => this.GroupSearchViewModel);

            // Whenever the application goes inactive the edit is abandoned exactly as if Cancel
            // had been pressed.
            base.EventManager.Subscribe<ApplicationInactiveEvent>(e =>
            {
                this.DoCancel();
            });
        }

        #endregion

        #region Buttons event

        private void DoCancel()
        {
            // A cancel carries no data and isNew false, whatever mode the editor is in; the search
            // text is then emptied for the next edit.
            this.ParentGridViewModel.DoCancel(new ModalResult<PatientGroupDataContract>(ModalResult<PatientGroupDataContract>.Button.Cancel, false, null));
            this.GroupSearchViewModel.SetSearchStringValue(string.Empty);
        }

        /// <summary>
        /// Example: a group with a non-empty UniqueId, departure on the 10th and return on the 5th
        /// makes the dates incoherent, so save stays disabled.
        /// </summary>
        private bool CanDoSave()
        {
            return this.Group != null
                   && this.Group.UniqueId != Guid.Empty
                   && this.AreTemporarilyDeactivateDatesCoherent();
        }

        private void DoSave()
        {
            // Binding must be non-null here; the same Binding instance is updated in place and
            // then handed to the parent, so the parent sees the edited object rather than a copy.
            this.Binding.Group = this.Group;
            this.Binding.FileNumber = this.FileNumber;
            this.Binding.AdmissionDate = this.AdmissionDate;
            this.Binding.Wing = this.Wing;
            this.Binding.Floor = this.Floor;
            this.Binding.Room = this.Room;
            this.Binding.Bed = this.Bed;
            this.Binding.Table = this.Table;
            this.Binding.DepartureDate = this.DepartureDate;
            this.Binding.ReturnDate = this.ReturnDate;
            this.Binding.DepartureReason = this.DepartureReason;

            // IsNewOne lets the parent tell an added row from an updated one.
            this.ParentGridViewModel.DoSave(new ModalResult<PatientGroupDataContract>(ModalResult<PatientGroupDataContract>.Button.Save, this.IsNewOne, this.Binding));
            this.GroupSearchViewModel.SetSearchStringValue(string.Empty);
        }

        public DelegateCommand SaveCommand { get { return this._saveCommand; } }

        public DelegateCommand CancelCommand { get { return this._cancelCommand; } }

        private GroupDataContract _group;

        /// <summary>Related group</summary>
        public GroupDataContract Group
        {
            get { return this._group; }
            set
            {
                // Groups are compared by reference, so a different instance with equal content
                // still counts as a change.
                if (value == this._group) return;

                this._group = value;
                this.RaisePropertyChanged(() => this.Group);

                // Group is part of the save rule, so the command must re-evaluate.
                this.SaveCommand.RaiseCanExecuteChanged();
            }
        }


        private string _fileNumber;

        [SuppressMessage("Microsoft.Design", "CA1044:PropertiesShouldNotBeWriteOnly")]
        public virtual string FileNumber
        {
            get { return this._fileNumber; }
            set
            {
                if (value == this._fileNumber) return;

                this._fileNumber = value;
                this.RaisePropertyChanged(() => this.FileNumber);

                // Dirty tracking applies only to an existing row with a Binding. Null and empty
                // strings count as equal: Binding null with value "" is not dirty, Binding null
                // with "123" is dirty, and Binding "123" with null is dirty.
                if(this.IsNewOne == false && this.Binding != null)
                {
                    if (string.IsNullOrEmpty(this.Binding.FileNumber) && !string.IsNullOrEmpty(this._fileNumber) ||
                       (!string.IsNullOrEmpty(this.Binding.FileNumber) && !this.Binding.FileNumber.Equals(this._fileNumber)))
                    {
                        this.HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => this.FileNumber));
                    }
                }
            }
        }


        private DateTime? _admissionDate;

        [SuppressMessage("Microsoft.Design", "CA1044:PropertiesShouldNotBeWriteOnly")]
        public virtual DateTime? AdmissionDate
        {
            get { return this._admissionDate; }
            set
            {
                if (value == this._admissionDate) return;

                this._admissionDate = value;
                this.RaisePropertyChanged(() => this.AdmissionDate);

                if(this.IsNewOne == false && this.Binding != null)
                {
                    // Dates are compared by calendar day only, so two values on the same day with
                    // different times are not a change; going from null to a value, or from a
                    // value to null, always is.
                    if(this.Binding.AdmissionDate.HasValue == true
                           && this._admissionDate.HasValue == true
                           && this.Binding.AdmissionDate.Value.Date != this._admissionDate.Value.Date
                       || this.Binding.AdmissionDate.HasValue == false && this._admissionDate.HasValue
                       || this.Binding.AdmissionDate.HasValue && this._admissionDate.HasValue == false)
                    {
                        this.HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => this.AdmissionDate));
                    }
                }
            }
        }


        private string _wing;

        [SuppressMessage("Microsoft.Design", "CA1044:PropertiesShouldNotBeWriteOnly")]
        public virtual string Wing
        {
            get { return this._wing; }
            set
            {
                if (value == this._wing) return;

                this._wing = value;
                this.RaisePropertyChanged(() => this.Wing);

                if(this.IsNewOne == false && this.Binding != null)
                {
                    // Same null-or-empty-aware comparison against the Binding as FileNumber.
                    if (string.IsNullOrEmpty(this.Binding.Wing) && !string.IsNullOrEmpty(this._wing) ||
                       (!string.IsNullOrEmpty(this.Binding.Wing) && !this.Binding.Wing.Equals(this._wing)))
                    {
                        this.HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => this.Wing));
                    }
                }
            }
        }


        private string _floor;

        [SuppressMessage("Microsoft.Design", "CA1044:PropertiesShouldNotBeWriteOnly")]
        public virtual string Floor
        {
            get { return this._floor; }
            set
            {
                if (value == this._floor) return;

                this._floor = value;
                this.RaisePropertyChanged(() => this.Floor);

                if(this.IsNewOne == false && this.Binding != null)
                {
                    // Same comparison rule as FileNumber, applied to Floor.
                    if (string.IsNullOrEmpty(this.Binding.Floor) && !string.IsNullOrEmpty(this._floor) ||
                       (!string.IsNullOrEmpty(this.Binding.Floor) && !this.Binding.Floor.Equals(this._floor)))
                    {
                        this.HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => this.Floor));
                    }
                }
            }
        }


        private string _room;

        [SuppressMessage("Microsoft.Design", "CA1044:PropertiesShouldNotBeWriteOnly")]
        public virtual string Room
        {
            get { return this._room; }
            set
            {
                if (value == this._room) return;

                this._room = value;
                this.RaisePropertyChanged(() => this.Room);

                if(this.IsNewOne == false && this.Binding != null)
                {
                    // Same comparison rule as FileNumber, applied to Room.
                    if (string.IsNullOrEmpty(this.Binding.Room) && !string.IsNullOrEmpty(this._room) ||
                       (!string.IsNullOrEmpty(this.Binding.Room) && !this.Binding.Room.Equals(this._room)))
                    {
                        this.HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => this.Room));
                    }
                }
            }
        }


        private string _bed;

        [SuppressMessage("Microsoft.Design", "CA1044:PropertiesShouldNotBeWriteOnly")]
        public virtual string Bed
        {
            get { return this._bed; }
            set
            {
                if (value == this._bed) return;
                
                this._bed = value;
                this.RaisePropertyChanged(() => this.Bed);

                if(this.IsNewOne == false && this.Binding != null)
                {
                    // Same comparison rule as FileNumber, applied to Bed.
                    if (string.IsNullOrEmpty(this.Binding.Bed) && !string.IsNullOrEmpty(this._bed) ||
                       (!string.IsNullOrEmpty(this.Binding.Bed) && !this.Binding.Bed.Equals(this._bed)))
                    {
                        this.HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => this.Bed));
                    }
                }
            }
        }


        private string _table;

        [SuppressMessage("Microsoft.Design", "CA1044:PropertiesShouldNotBeWriteOnly")]
        public virtual string Table
        {
            get { return this._table; }
            set
            {
                if (value == this._table) return;

                this._table = value;
                this.RaisePropertyChanged(() => this.Table);

                if(this.IsNewOne == false && this.Binding != null)
                {
                    // Same comparison rule as FileNumber, applied to Table.
                    if (string.IsNullOrEmpty(this.Binding.Table) && !string.IsNullOrEmpty(this._table) ||
                       (!string.IsNullOrEmpty(this.Binding.Table) && !this.Binding.Table.Equals(this._table)))
                    {
                        this.HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => this.Table));
                    }
                }
            }
        }


        private bool _isNewOne;

        /// <summary>
        /// Chooses between add and edit behaviour: it switches off dirty tracking, picks the
        /// initial focus in Load and is passed to the parent on save.
        /// </summary>
        public bool IsNewOne
        {
            get { return this._isNewOne; }
            set
            {
                if (value == this._isNewOne) return;

                this._isNewOne = value;
                this.RaisePropertyChanged(() => this.IsNewOne);
                // IsGroupSearchRequiredFieldVisible is derived from IsNewOne, so its binding must
                // be told too.
                this.RaisePropertyChanged(() => this.IsGroupSearchRequiredFieldVisible);
            }
        }

        private bool _isFileNumberFocus;

        /// <summary>
        /// Only Load sets this; the view binds to it to move focus to the file number field.
        /// </summary>
        public bool IsFileNumberFocus
        {
            get { return this._isFileNumberFocus; }
            private set
            {
                if (value == this._isFileNumberFocus) return;

                this._isFileNumberFocus = value;
                this.RaisePropertyChanged(() => this.IsFileNumberFocus);
            }
        }

        /// <summary>
        /// The group search is only marked required when adding a row.
        /// </summary>
        public bool IsGroupSearchRequiredFieldVisible { get { return this.IsNewOne; } }

        /// <summary>
        /// Derived state: departed and not yet returned. Setting true stamps today as departure and
        /// clears the return; setting false stamps today as the return but keeps any departure.
        /// Example: with no departure date, setting false leaves a return date without a departure,
        /// so the dates become incoherent and save is disabled.
        /// </summary>
        public bool IsTemporarilyDeactivated
        {
            get { return this.DepartureDate.HasValue && this.ReturnDate.HasValue == false; }
            set
            {
                if (value == true)
                {
                    // Each date setter raises IsTemporarilyDeactivated itself, so this setter
                    // raises nothing of its own.
                    this.DepartureDate = DateTime.Today;
                    this.ReturnDate = null;
                }
                else
                {
                    this.ReturnDate = DateTime.Today;
                }
            }
        }


        private DateTime? _departureDate;

        [SuppressMessage("Microsoft.Design", "CA1044:PropertiesShouldNotBeWriteOnly")]
        public virtual DateTime? DepartureDate
        {
            get { return this._departureDate; }
            set
            {
                if (value == this._departureDate) return;

                this._departureDate = value;
                this.RaisePropertyChanged(() => this.DepartureDate);
                // Both the derived flag and the save rule depend on this date.
                this.RaisePropertyChanged(() => this.IsTemporarilyDeactivated);
                this.SaveCommand.RaiseCanExecuteChanged();
                if (this.IsNewOne == false && this.Binding != null)
                {
                    if (this.Binding.DepartureDate.HasValue == true
                           && this._departureDate.HasValue == true
                           && this.Binding.DepartureDate.Value.Date != this._departureDate.Value.Date
                       || this.Binding.DepartureDate.HasValue == false && this._departureDate.HasValue
                       || this.Binding.DepartureDate.HasValue && this._departureDate.HasValue == false)
                    {
                        this.HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => this.DepartureDate));
                    }
                }
            }
        }


        private DateTime? _returnDate;

        [SuppressMessage("Microsoft.Design", "CA1044:PropertiesShouldNotBeWriteOnly")]
        public virtual DateTime? ReturnDate
        {
            get { return this._returnDate; }
            set
            {
                if (value == this._returnDate) return;

                this._returnDate = value;
                this.RaisePropertyChanged(() => this.ReturnDate);
                // Both the derived flag and the save rule depend on this date.
                this.RaisePropertyChanged(() => this.IsTemporarilyDeactivated);
                this.SaveCommand.RaiseCanExecuteChanged();
                if (this.IsNewOne == false && this.Binding != null)
                {
                    if (this.Binding.ReturnDate.HasValue == true
                           && this._returnDate.HasValue == true
                           && this.Binding.ReturnDate.Value.Date != this._returnDate.Value.Date
                       || this.Binding.ReturnDate.HasValue == false && this._returnDate.HasValue
                       || this.Binding.ReturnDate.HasValue && this._returnDate.HasValue == false)
                    {
                        this.HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => this.ReturnDate));
                    }
                }
            }
        }


        private string _departureReason;

        [SuppressMessage("Microsoft.Design", "CA1044:PropertiesShouldNotBeWriteOnly")]
        public virtual string DepartureReason
        {
            get { return this._departureReason; }
            set
            {
                if (value == this._departureReason) return;

                this._departureReason = value;
                this.RaisePropertyChanged(() => this.DepartureReason);

                if(this.IsNewOne == false && this.Binding != null)
                {
                    // Same null-or-empty-aware comparison against the Binding as FileNumber.
                    if (string.IsNullOrEmpty(this.Binding.DepartureReason) && !string.IsNullOrEmpty(this._departureReason) ||
                       (!string.IsNullOrEmpty(this.Binding.DepartureReason) && !this.Binding.DepartureReason.Equals(this._departureReason)))
                    {
                        this.HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => this.DepartureReason));
                    }
                }
            }
        }

        #endregion

        #region AUTO COMPLETE

        /// <summary>
        /// Handles a choice made in the group search: the search text shows the group's formatted
        /// name and number, and Group is taken from the result.
        /// </summary>
        protected virtual void OnSearchSelectionEvent(object sender, SearchResultChosenEventArgs e)
        {
            // An empty selection leaves the current group untouched.
            if (e.Choice == null || e.Choice.Value == null)
                return;

            // The cast assumes the chosen value is a GroupSearchResultDataContract; any other type
            // throws InvalidCastException.
            var group = (GroupSearchResultDataContract)e.Choice.Value;

            if (group != null)
            {
                this.GroupSearchViewModel.SetSearchStringValue(PatientGroupHelper.GroupNameAndNumberFormatted(group.Name, group.Number));
                this.Group = group.Group;

                this.SaveCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Any edit to the search text drops the chosen group, so save stays disabled until a
        /// result is picked again.
        /// </summary>
        protected void OnSearchStringChangingEvent(object sender, SearchStringChangedEventArgs e)
        {
            this.Group = null;
        }

        #endregion

        /// <summary>
        /// With a null Binding every field is reset to null. With a Binding each field receives the
        /// Binding's own value, so the dirty checks in the setters find no difference.
        /// </summary>
        public void Load()
        {
            this.Group = this.Binding == null ? null : this.Binding.Group;
            this.FileNumber = this.Binding == null ? null : this.Binding.FileNumber;
            this.AdmissionDate = this.Binding == null ? null : this.Binding.AdmissionDate;
            this.Wing = this.Binding == null ? null : this.Binding.Wing;
            this.Floor = this.Binding == null ? null : this.Binding.Floor;
            this.Room = this.Binding == null ? null : this.Binding.Room;
            this.Bed = this.Binding == null ? null : this.Binding.Bed;
            this.Table = this.Binding == null ? null : this.Binding.Table;
            this.DepartureDate = this.Binding == null ? null : this.Binding.DepartureDate;
            this.ReturnDate = this.Binding == null ? null : this.Binding.ReturnDate;
            this.DepartureReason = this.Binding == null ? null : this.Binding.DepartureReason;

            // The search text is prefilled only when the Binding has a group; otherwise it keeps
            // whatever text it had.
            if(this.Binding != null && this.Binding.Group != null)
                this.GroupSearchViewModel.SetSearchStringValue(PatientGroupHelper.GroupNameAndNumberFormatted(this.Binding.Group.Name, this.Binding.Group.Number));

            // Re-raised so views bound to IsNewOne refresh even if its value did not change.
            this.RaisePropertyChanged(() => this.IsNewOne);

            // Both focus flags are cleared first because the setters ignore same-value
            // assignments; this way setting one of them to true below always raises a
            // notification, even if it was already true.
            this.GroupSearchViewModel.IsSearchStringFocused = false;
            this.IsFileNumberFocus = false;

            if (this.IsNewOne)
            {
                this.GroupSearchViewModel.IsSearchStringFocused = true;
            }
            else
            {
                this.IsFileNumberFocus = true;
            }

            // Final re-evaluation once all fields and the mode are in place.
            this.SaveCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// The dates are coherent when there is no return date, or when departure is on or before
        /// the return day. Example: departure and return on the same day gives true, and a return
        /// date without a departure gives false.
        /// </summary>
        private bool AreTemporarilyDeactivateDatesCoherent()
        {
            if (this.ReturnDate.HasValue == false)
                return true;

            if (this.DepartureDate.HasValue == false)
                return false;

            return this.DepartureDate.Value.Date <= this.ReturnDate.Value.Date;
        }

        /// <summary>
        /// Puts the editor into a new mode with a new Binding: Active and Loading wrap the change,
        /// and dirty flags from the previous row are cleared before the new data arrives. IsNewOne
        /// is assigned before Binding, so the mode is already correct when the Binding changes.
        /// </summary>
        public void SetPatientDetailGroupEditorData(bool isNewOne, PatientGroupDataContract patientGroup)
        {
            //Deactivate to avoid evaluation
            base.Active = false;

            this.Loading = true;

            this.ClearDirtyFlags();

            this.IsNewOne = isNewOne;
            this.Binding = patientGroup;

            base.Active = true;

            this.Loading = false;
        }

        /// <summary>
        /// Re-reads every editor field from the current Binding.
        /// </summary>
        public void RefreshPatientDetailGroupEditor()
        {
            this.Load();
        }
        #region NAVIGATION

        /// <summary>
        /// This editor cannot be a navigation target; any navigation request reaching it throws
        /// instead of being handled.
        /// </summary>
        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(this.GetType(), requestType.ToString());
        }

        /// <summary>
        /// Reaching this editor through navigation always throws; it is set up through
        /// SetPatientDetailGroupEditorData instead.
        /// </summary>
        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(this.GetType(), requestType.ToString());
        }

        #endregion
    }
}
