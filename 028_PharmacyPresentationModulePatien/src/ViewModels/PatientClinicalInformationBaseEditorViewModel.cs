namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
	using System;
	using Microsoft.Practices.Prism.Commands;
	using Microsoft.Practices.Prism.ViewModel;
	using Pharmacy.Presentation.Container;
	using System.Collections.Generic;
	using Pharmacy.DataContract.Patient;
	using Pharmacy.Presentation.ViewModel.Interface;
	using Pharmacy.Presentation.Controller;
	using Pharmacy.Presentation.ViewModelService;
	using System.Linq;
	using Pharmacy.Presentation.Container.Interface.Note;
	using Pharmacy.Presentation.ViewModel;
	using Pharmacy.Presentation.Module.Patient.Interface;
	using Infrastructure.Common;
	using System.Configuration;
	using Pharmacy.Presentation.Helpers;
	using Pharmacy.Presentation.Context;
	using Pharmacy.Presentation.DIS;
	using Infrastructure.DataContract.CDM;
	using Infrastructure.DataContract.Enum;
	using Infrastructure.DataContract.Interface;

	/// <remarks>
	/// <para><b>Usage Notes:</b> This class is an abstract base class for all of the
	/// specific clinical information editor view models. The main sections this class
	/// encapsulates are: save/cancel commands, validation state, date information,
	/// reported by/informant, health professional search, clinical information note grid
	/// and note detail. It contains:</para>
	/// <para>Lifecycle methods DoSave, DoCancel and CanDoSave, which are abstract and must be
	/// implemented by derived classes.</para>
	/// <para>Reported by group has ReportedBy, IsReportedDateAvailable, ReportedDate, and Provider 
	/// and Guardian group which has InformantFirstName, InformantLastName, 
	/// InformantIdentifier, InformantProfessionalType, and InformantRelation properties. From within this group, there are
	/// IsSectionHealthcareProviderIsAvailable and IsSectionGuardianIsAvailable properties. Changing the reporter
	/// resets all informant values.</para>
	/// </remarks>
	public abstract class PatientClinicalInformationBaseEditorViewModel<TDataContract, TTypeNoteGridViewModel>
		: ContainerViewModel<List<TDataContract>> 
		where TDataContract : ClinicalInformationItemDataContract, new()
		where TTypeNoteGridViewModel : class, INoteGridViewModel
	{
		#region constructor and save/cancel command implementation
		/// <summary>
		/// Lazy reference to the clinical information controller.
		/// </summary>
		readonly Lazy<IPatientClinicalInformationController> _controller;

		/// <remarks>
		/// <para>The backer for the <see cref="IsNewOne"/> property.</para>
		/// </remarks>
		bool _isNewOne;

		/// <remarks>
		/// <para>The backer for the <see cref="HasValidationError"/> property.</para>
		/// </remarks>
		bool _hasValidationError;

		/// <remarks>
		/// <para>The backer for the <see cref="HasValidationAlert"/> property.</para>
		/// </remarks>
		bool _hasValidationAlert;

		/// <summary>
		/// Token used by various extensions to keep track of alert sources as some error handling and events are not
		/// being handled via the view model in all instances.  For things like note entries, the events are in the view,
		/// which is why they are keeping track of these alert tokens.
		/// </summary>
		/// <value>null</value>
		string _alertToken;

		/// <remarks>
		/// <para>The backer for the <see cref="ReportedDate"/> property.</para>
		/// </remarks>
		DateTime? _reportedDate;

		/// <remarks>
		/// <para>The backer for the <see cref="ReportedByList"/> property.</para>
		/// </remarks>
		ObservableConcurrentCollection<EnumViewModel<ReporterType>> _reportedByList;

		/// <remarks>
		/// <para>The backer for the <see cref="ReportedBy"/> property.</para>
		/// </remarks>
		Pharmacy.DataContract.Patient.ReporterType _reportedBy;

		/// <summary>
		/// Determines whether the editor can currently be saved.
		/// </summary>
		public abstract bool CanDoSave();

		/// <summary>
		/// Saves the editor content.
		/// </summary>
		public abstract void DoSave();

		/// <summary>
		/// Cancels the editing.
		/// </summary>
		public abstract void DoCancel();

		/// <summary>
		/// Gets the clinical information controller.
		/// </summary>
		protected IPatientClinicalInformationController Controller
		{
			get { return _controller.Value; }
		}

		/// <remarks>
		/// <para>The save command.</para>
		/// </remarks>
		public DelegateCommand SaveCommand { get; private set; }

		/// <remarks>
		/// <para>The cancel command.</para>
		/// </remarks>
		public DelegateCommand CancelCommand { get; private set; }

		/// <remarks>
		/// <para>The selected tab index, useful for any clinical information editor UI view        
        /// that contains a tab control; changing it clears the health professional search.</para>
		/// </remarks>
		int _selectedTabIndex;

		/// <summary>
        /// Provides a base constructor for all editor view models that need
        /// to implement a user interface component. It sets up the commands,
        /// the note grid, the health professional search and the lazy controller
        /// used in this base editor view model.
        /// </summary>
		/// <param name="viewModelName"> The view model name that can be retrieved
		/// throughout the app for this view model. Must be unique.</param>
        /// <param name="controller">A factory for the clinical information controller.</param>
		protected PatientClinicalInformationBaseEditorViewModel(string viewModelName, Func<IPatientClinicalInformationController> controller)
			: base(viewModelName)
		{
			//easy cmds
			CancelCommand = new DelegateCommand(DoCancel);
			// CanDoSave is the save command's guard, so every setter below that can change the
			// outcome calls RaiseCanExecuteChanged; otherwise the Save button keeps its old
			// enabled state.
			SaveCommand = new DelegateCommand(DoSave, CanDoSave);

			//overkill for some view models, but our base class for editors knows ahead of time that derived classes
			//will need a grid
			_noteGridViewModel = GetViewModelFactory<TTypeNoteGridViewModel>(true);

			//make the view model - none of these move at this point so a 2 word binding to bring up the instance is fine
            _healthcareSearchProviderFactory = GetViewModelFactory<IHealthcareProviderSearchViewModel>();
            // The HealthcareSearchProvider getter subscribes to the search events when it first
            // creates the instance, so the first read, here or from a binding, is what wires
            // result selection and error handling.
            RaisePropertyChanged(() => HealthcareSearchProvider);
                        
            //always initialize the readonly controller backer
            _controller = new Lazy<IPatientClinicalInformationController>(controller);
		}

		/// <remarks>
		/// <para>Is the view enabled - default value is <c>true</c>.</para>
		/// </remarks>
		public virtual bool IsViewEnabled { get { return true; } }

		/// <summary>
		/// Describes whether or not the editor is in a mode that will permit modification.
		/// </summary>
		/// <value>true</value>
		public virtual bool EnableModification { get { return true; } }

		/// <summary>
		/// Describes whether or not the reporter information is required.
		/// </summary>
		/// <value>false</value>
		public virtual bool IsReporterInfoRequired { get { return false; } }

		/// <summary>
		/// Gets or sets the label text of the MCP text block.
		/// </summary>
		public virtual string MCPTextBlockLabel { get; set; }
		#endregion

		/// <remarks>
		/// <para>It is <c>true</c> when it is a new record. While <c>true</c>, changes
		/// are not compared against the bound clinical information items.</para>
		/// </remarks>
		public bool IsNewOne
		{
			get { return _isNewOne; }
			set
			{
				_isNewOne = value;
				RaisePropertyChanged(() => IsNewOne);
			}
		}

		#region validation and property to validate complete state for save

		/// <remarks>
		/// <para>Setting this property re-evaluates whether save is available.</para>
		/// </remarks>
		public bool HasValidationError
		{
			get { return _hasValidationError; }
			set
			{
				_hasValidationError = value;
				RaisePropertyChanged(() => HasValidationError);
				SaveCommand.RaiseCanExecuteChanged();
			}
		}

		/// <remarks>
		/// <para>Setting this property re-evaluates whether save is available.</para>
		/// </remarks>
		public bool HasValidationAlert
		{
			get
			{
				return _hasValidationAlert;
			}
			set { 
				_hasValidationAlert = value; 
				RaisePropertyChanged(() => HasValidationAlert); 
				SaveCommand.RaiseCanExecuteChanged();
			}
		}

		/// <summary>
		/// Gets a string that explains what the duplicate is and the action (if necessary) that
		/// should be taken.  It is important to note that this should be an allert (i.e. non-blocking) in the event of
		/// a duplicate.
		/// </summary>
		/// <value>String.Empty</value>
		public virtual string DuplicateAlert { get { return string.Empty; } }

		/// <summary>
		/// Set by extensions that call this vm in the case that an alert needs to be resolved prior to saving.  All
		/// view models could probably use this, this is mostly a hack because of the notegrid display.  The token in question
		/// is the tag name which is defined per vm instance.
		/// </summary>
		/// <value>null</value>
		public string AlertToken
		{
			get { return _alertToken; }
			set
			{
				_alertToken = value;
				// DuplicateAlert is the property the view binds to, and a derived override may
				// compute it from the token. Changing the token therefore notifies DuplicateAlert
				// instead of AlertToken.
				RaisePropertyChanged(() => DuplicateAlert);
			}
		}

		#endregion

		#region dates

		/// <summary>
		/// Gets the title of the tag control.
		/// </summary>
		public abstract string TagControlTitle { get; }

		/// <summary>
		/// Gets or sets the tag name of this editor.
		/// </summary>
		public abstract string TagName { get; set; }
		/// <remarks>
		/// <para>Gets or sets the date the information was reported.</para>
		/// </remarks>
		public virtual DateTime? ReportedDate
		{
			get { return _reportedDate; }
			set
			{
				_reportedDate = value;
				RaisePropertyChanged(() => ReportedDate);
				// Existing records are compared against the informant on the first bound item; new
				// records skip the comparison entirely.
				if (false == IsNewOne)
				{
					// The field is dirty when there is no binding, when an empty binding gets a
					// date, when the date differs from the bound informant's, or when there is no
					// bound informant and a date is set. For example, a bound date of 1 March
					// changed to 2 March is flagged, while clearing the date on an empty binding
					// is not. Once flagged, setting it back does not remove the flag here.
					if (null == Binding || ((Binding.Any() == false && value.HasValue) ||
						((Binding.Any() && null != Binding.First().Informant && Binding.First().Informant.ReportedDate != value) ||
						(Binding.Any() && null == Binding.First().Informant && value.HasValue))))
					{
						HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => ReportedDate));
					}
				}

				SaveCommand.RaiseCanExecuteChanged();
			}
		}

		/// <summary>
		/// Can the reported date be shown and edited.
		/// </summary>
		public bool IsReportedDateAvailable { get { return ReportedBy != Pharmacy.DataContract.Patient.ReporterType.Undefined; } }

		/// <remarks>
		/// <para>Gets the list of reporter types.</para>
		/// </remarks>
		public ObservableConcurrentCollection<EnumViewModel<ReporterType>> ReportedByList
		{
			get { return _reportedByList ?? (_reportedByList = EnumViewModel<ReporterType>.GetItems(new Pharmacy.Presentation.Converter.ReporterTypeConverter())); }
		}

		/// <remarks>
		/// <para>Gets or sets who reported the information.</para>
		/// </remarks>
		public virtual Pharmacy.DataContract.Patient.ReporterType ReportedBy
		{
			get { return _reportedBy; }
			set
			{
				// Reselecting the same reporter must return here. Falling through would wipe the
				// informant fields the user already entered.
				if (_reportedBy == value)
				{
					return;
				}

				_reportedBy = value;
				RaisePropertyChanged(() => ReportedBy);
				// These values are all derived from ReportedBy, so bindings are notified of each
				// of them whenever the reporter changes.
				RaisePropertyChanged(() => IsReporterInfoRequired);
				RaisePropertyChanged(() => IsSectionHealthcareProviderIsAvailable);
				RaisePropertyChanged(() => IsSectionGuardianIsAvailable);
				RaisePropertyChanged(() => IsReportedDateAvailable);

				//reset whatever reported date value we had
				if (!_reportedDate.HasValue && _reportedBy != ReporterType.Undefined)
				{
					//set reported date now when the value selected is not none and prev val is not a value
					ReportedDate = DateTimeContext.Now;
				}
				else if (_reportedBy == ReporterType.Undefined)
				{
					//clear out reported date now when its none - the select rdn for none will effectively be the "doesn't apply"
					//with a 1 click approach
					ReportedDate = null;
				}

				//reset everything here for the informant
				_informantFirstName = null;
				_informantLastName = null;
				_informantIdentifier = null;
				_informantProfessionalType = null;
				_informantRelation = null;

				RemoveDirtyFlag(PropertySupport.ExtractPropertyName(() => InformantFirstName));
				RemoveDirtyFlag(PropertySupport.ExtractPropertyName(() => InformantLastName));
				RemoveDirtyFlag(PropertySupport.ExtractPropertyName(() => InformantIdentifier));
				RemoveDirtyFlag(PropertySupport.ExtractPropertyName(() => InformantProfessionalType));
                // This removes a flag stored under the text property's name, matching the name
                // used elsewhere for that flag.
                RemoveDirtyFlag("InformantProfessionalTypeText");
				RemoveDirtyFlag(PropertySupport.ExtractPropertyName(() => InformantRelation));

				//spit out notifications too
				RaisePropertyChanged(() => InformantFirstName);
				RaisePropertyChanged(() => InformantLastName);
				RaisePropertyChanged(() => InformantIdentifier);
				RaisePropertyChanged(() => InformantProfessionalType);
				RaisePropertyChanged(() => InformantProfessionalTypeText);
				RaisePropertyChanged(() => InformantRelation);
				RaisePropertyChanged(() => IsInformantNameDirty);
				RaisePropertyChanged(() => IsInformantIdentifierDirty);
				RaisePropertyChanged(() => IsInformantProfessionalTypeDirty);

				// The reporter's own dirty check runs after the informant reset and compares
				// against the bound informant's Type, or against None when there is no informant.
				if (false == IsNewOne)
				{
					if (null == Binding || ((Binding.Any() == false && _reportedBy != ReporterType.Undefined)
						|| (Binding.Any() && null != Binding.First().Informant && Binding.First().Informant.Type != _reportedBy) ||
						(Binding.Any() && null == Binding.First().Informant && _reportedBy != ReporterType.Undefined)))
					{
						HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => ReportedBy));
					}
				}
				SaveCommand.RaiseCanExecuteChanged();
			}
		}

		/// <summary>
        /// Gets or sets a zero based index of the selected tab item during a search.
        /// </summary>
		public int SelectedTabIndex
		{
			get { return _selectedTabIndex; }
			set
			{
				// Changing tabs clears both the results and the search text, so a result from one
				// tab cannot be chosen while another tab is showing.
				if (_selectedTabIndex != value)
				{
					_selectedTabIndex = value;
					RaisePropertyChanged(() => SelectedTabIndex);
					HealthcareSearchProvider.ClearSearchResults();
					HealthcareSearchProvider.SetSearchStringValue(null);
				}
			}
		}
		#endregion

		#region Reported by other members

		/// <summary>
		/// AutoSearch event that all descendents of this base class want to know about
		/// </summary>
		protected void OnHealthcareSearchProviderSearchResultChosenEvent(object sender, SearchResultChosenEventArgs e)
		{
			// A null choice, or one that is not a health professional, leaves the informant
			// untouched.
			if (null == e.Choice || null == e.Choice.Value)
			{
				return;
			}

			HealthProfessionalDataContract hp = e.Choice.Value as HealthProfessionalDataContract;

			if (null == hp)
			{
				return;
			}

			//no reason to show informant name next to search, and it causes this code to fire
			//off an exit empty string search
			HealthcareSearchProvider.SetSearchStringValue(string.Empty);
			InformantFirstName = hp.FirstName;
			InformantLastName = hp.LastName;
			InformantIdentifier = hp.ProfessionalLicense;
			// The type comes from the nested ProfessionalType, so a professional with no
			// ProfessionalType would fail here.
			InformantProfessionalType = hp.ProfessionalType.StandardProfessionalType;
		}

		/// <summary>Property backer for <see cref="HealthcareSearchProvider"/></summary>
		readonly Lazy<IHealthcareProviderSearchViewModel> _healthcareSearchProviderFactory;

		/// <summary>
		/// Access to the property that holds the healthcare search view model/autocomplete ctrl
		/// </summary>
		public IHealthcareProviderSearchViewModel HealthcareSearchProvider
		{
			get
			{
				//wire the event listeners once, when the search view model gets created
				if (false == _healthcareSearchProviderFactory.IsValueCreated)
				{
					_healthcareSearchProviderFactory.Value.SearchResultChosenEvent += OnHealthcareSearchProviderSearchResultChosenEvent;
                    _healthcareSearchProviderFactory.Value.SearchResultErrorsChangedEvent += OnAutoSearchErrorsChanged;
				}

				return _healthcareSearchProviderFactory.Value;
			}
		}

		/// <summary>
		/// Errors in the search control can change whether save is allowed, so the command is
		/// re-evaluated.
		/// </summary>
		protected void OnAutoSearchErrorsChanged(object sender, SearchResultErrorsChangedEventArgs e)
		{
			//re-evaluate whether save is available when the auto search errors change
			SaveCommand.RaiseCanExecuteChanged();
		}

		/// <remarks>
		/// <para>This property defines whether or not the provider is available.</para>
		/// </remarks>
		public bool IsSectionHealthcareProviderIsAvailable
		{
			get { return ReportedBy == ReporterType.HealthcareProvider; }
		}

		/// <remarks>
		/// <para>This property defines whether or not the guardian/parent is available.</para>
		/// </remarks>
		public bool IsSectionGuardianIsAvailable
		{
			get { return ReportedBy == ReporterType.Guardian; }
		}

		/// <remarks>
		/// <para>The backer for the InformantFirstName property.</para>
		/// </remarks>
		string _informantFirstName;

		/// <summary>
		/// Gets and sets the <see cref="InformantFirstName"/> property.
		/// </summary>
		public virtual string InformantFirstName
		{
			get { return _informantFirstName; }
			set
			{
				_informantFirstName = value;
				RaisePropertyChanged(() => InformantFirstName);
				if (false == IsNewOne)
				{
					// The rule is the same as for ReportedDate. A null or empty name only counts
					// as a change when there is a bound informant whose name differs.
					if (null == Binding || ((Binding.Any() == false && !String.IsNullOrEmpty(_informantFirstName))
						|| (Binding.Any() && null != Binding.First().Informant && Binding.First().Informant.FirstName != _informantFirstName) ||
						(Binding.Any() && null == Binding.First().Informant && !String.IsNullOrEmpty(_informantFirstName))))
					{
						HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => InformantFirstName));
						RaisePropertyChanged(() => IsInformantNameDirty);
					}
				}
				SaveCommand.RaiseCanExecuteChanged();
			}
		}

		/// <remarks>
		/// <para>The backer for the InformantLastName property.</para>
		/// </remarks>
		string _informantLastName;

		/// <summary>
		/// Gets and sets the <see cref="InformantLastName"/> property.
		/// </summary>
		public virtual string InformantLastName
		{
			get { return _informantLastName; }
			set
			{
				_informantLastName = value;
				RaisePropertyChanged(() => InformantLastName);
				if (false == IsNewOne)
				{
					if (null == Binding || ((Binding.Any() == false && !String.IsNullOrEmpty(_informantLastName))
						|| (Binding.Any() && null != Binding.First().Informant && Binding.First().Informant.LastName != _informantLastName) ||
						(Binding.Any() && null == Binding.First().Informant && !String.IsNullOrEmpty(_informantLastName))))
					{
						HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => InformantLastName));
						RaisePropertyChanged(() => IsInformantNameDirty);
					}
				}
				SaveCommand.RaiseCanExecuteChanged();
			}
		}

		/// <remarks>
		/// <para>The backer for the InformantIdentifier property.</para>
		/// </remarks>
		string _informantIdentifier;

		/// <remarks>
		/// <para>The backer for the InformantProfessionalType property.</para>
		/// </remarks>
		StandardProfessionalType? _informantProfessionalType;

		/// <summary>
		/// Gets and sets the <see cref="InformantIdentifier"/> property.
		/// </summary>
        public virtual string InformantIdentifier
		{
			get { return _informantIdentifier; }
			set
			{
				_informantIdentifier = value;
				RaisePropertyChanged(() => InformantIdentifier);
				if (false == IsNewOne)
				{
					if (null == Binding || ((Binding.Any() == false && !String.IsNullOrEmpty(_informantIdentifier))
						|| (Binding.Any() && null != Binding.First().Informant && Binding.First().Informant.Identifier != _informantIdentifier) ||
						(Binding.Any() && null == Binding.First().Informant && !String.IsNullOrEmpty(_informantIdentifier))))
					{
						HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => InformantIdentifier));
						RaisePropertyChanged(() => IsInformantIdentifierDirty);
					}
				}
				SaveCommand.RaiseCanExecuteChanged();
			}
		}

		/// <summary>
		/// Gets and sets the <see cref="InformantProfessionalType"/> property.
		/// </summary>
        public virtual StandardProfessionalType? InformantProfessionalType
		{
			get { return _informantProfessionalType; }
			set
			{
				// InformantProfessionalTypeText is derived from this value, so it is notified too.
				_informantProfessionalType = value;
				RaisePropertyChanged(() => InformantProfessionalType);
				RaisePropertyChanged(() => InformantProfessionalTypeText);
				if (false == IsNewOne)
				{
					// The type is compared as a nullable, so a bound type set to null counts as
					// different from a selected type.
					if (null == Binding || ((Binding.Any() == false && _informantProfessionalType.HasValue)
						|| (Binding.Any() && null != Binding.First().Informant && Binding.First().Informant.ProfessionalType != _informantProfessionalType) ||
						(Binding.Any() && null == Binding.First().Informant && _informantProfessionalType.HasValue)))
					{
						HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => InformantProfessionalType));
						RaisePropertyChanged(() => IsInformantProfessionalTypeDirty);
					}
				}
				SaveCommand.RaiseCanExecuteChanged();
			}
		}

		/// <summary>
		/// Gets the professional type text.
		/// </summary>
		public string InformantProfessionalTypeText
		{
			get 
			{
				// The description is looked up through the controller on every read, in the
				// current language. An unset type or an unknown type both show an empty string.
				if (InformantProfessionalType.HasValue)
				{
					var ptype = Controller.ReadProfessionalTypeDataContract(InformantProfessionalType.Value);
					if (null != ptype)
					{
						return ptype.Description.Current;
					}
				}
				return string.Empty; 
			}
		}

		/// <remarks>
		/// <para>The backer for the InformantRelation property.</para>
		/// </remarks>
		Guid? _informantRelation;

        /// <summary>
        /// Gets and sets the <see cref="InformantRelation"/> property.
        /// </summary>
        /// <value> A value of <see cref="Guid.Empty"/> is stored as <c>null</c>.
        /// </value>
        public virtual Guid? InformantRelation
        {
            get
            {
                return _informantRelation;
            }
            set
            {
                // Guid.Empty is stored as null, so choosing the empty selection clears the
                // relation instead of saving an empty id.
                _informantRelation = (value == Guid.Empty) ? null : value;
                RaisePropertyChanged(() => InformantRelation);
                if (false == IsNewOne)
                {
                    // Relations are compared by UniqueId. A change counts as dirty when there is
                    // no binding, when a value is set on an empty binding, when the id differs,
                    // when a bound relation is cleared, or when a value is set where the binding
                    // has no informant or no relation.
                    if (null == Binding || ((Binding.Any() == false && _informantRelation.HasValue)
              || (Binding.Any() && null != Binding.First().Informant && null != Binding.First().Informant.Relation && _informantRelation.HasValue &&
                        Binding.First().Informant.Relation.UniqueId != _informantRelation.Value) ||
              (Binding.Any() && null != Binding.First().Informant && null != Binding.First().Informant.Relation && !_informantRelation.HasValue) ||
              (Binding.Any() && (null == Binding.First().Informant || null == Binding.First().Informant.Relation) && _informantRelation.HasValue)))
                    {
                        HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => InformantRelation));
                    }
                }
                SaveCommand.RaiseCanExecuteChanged();

            }
        }

		/// <remarks>
		/// <para>The backer for the <see cref="InformantRelationList"/> property.</para>
		/// </remarks>
		ObservableConcurrentCollection<PersonalRelationshipDataContract> _informantRelationList;

		/// <summary>
		/// Gets a reference to the informant relation observable collection. This collection
		/// comes from the code table and is loaded on first access.
		/// </summary>
		public ObservableConcurrentCollection<PersonalRelationshipDataContract> InformantRelationList
		{
			get
			{
				//this is a lazy instantiated code table
				if (null == _informantRelationList)
				{
					LoadInformantRelationList();
				}

				return _informantRelationList;
			}
		}

		void LoadInformantRelationList()
		{
			//the same collection code runs for the immediate result and for the deferred callback
			var personalRels = Controller.ReadAllPersonalRelationships(
				delegate(PersonalRelationshipDataContract[] list) { 
					CreateInformantRelationList(list);
					RaisePropertyChanged(() => InformantRelationList); }
				);

			// A null result means the data will arrive through the callback. Until then the getter
			// returns null.
			if (null != personalRels)
			{
				//success case
				CreateInformantRelationList(personalRels);
			}
		}

		void CreateInformantRelationList(PersonalRelationshipDataContract[] informantRelations)
		{
			// Names are sorted by their current-language text, which is why a language change
			// rebuilds the list.
			_informantRelationList = new ObservableConcurrentCollection<PersonalRelationshipDataContract>(
					informantRelations.OrderBy(c => c.Name.Current));
			// A blank contract is inserted at index 0 after sorting, so the empty choice always
			// stays first.
			_informantRelationList.Insert(0, new PersonalRelationshipDataContract());
		}

		/// <summary>
		/// Whether the informant first or last name is dirty.
		/// </summary>
		public bool IsInformantNameDirty
		{
			// The first and last names share one indicator, so a change to either marks the name
			// as edited.
			get { return IsPropertyDirty(PropertySupport.ExtractPropertyName(() => InformantFirstName)) ||
                    IsPropertyDirty(PropertySupport.ExtractPropertyName(() => InformantLastName)); }
		}

		/// <summary>
		/// Whether the informant identifier is dirty.
		/// </summary>
		public bool IsInformantIdentifierDirty
		{
			get { return IsPropertyDirty(PropertySupport.ExtractPropertyName(() => InformantIdentifier)); }
		}

		/// <summary>
		/// Whether the informant professional type is dirty.
		/// </summary>
		public bool IsInformantProfessionalTypeDirty
		{
			get { return IsPropertyDirty(PropertySupport.ExtractPropertyName(() => InformantProfessionalType)); }
		}
		#endregion

		#region notes

		/// <summary>
		/// Gets the tag delimeter, always ;
		/// </summary>
		public char TagDelimiter
		{
			get { return ';'; }
		}

		/// <summary>
		/// Describes whether or not the info tooltip should be shown.
		/// </summary>
		/// <value>false</value>
		public virtual bool ShowInfoTooltip
		{
			get { return false; }
		}

		/// <summary>
		/// Provides formatted info tooltip text.
		/// </summary>
		/// <value>null</value>
		public virtual string InfoTooltip
		{
			get { return null; }
		}

		/// <summary>
		/// Describes whether or not the allergy category is visible.
		/// </summary>
		/// <value>false</value>
		public virtual bool IsAllergyCategoryVisible
		{
			get { return false; }
		}

		/// <summary>
		/// Describes whether or not the allergy category is enabled.
		/// Default is false.
		/// </summary>
		/// <value>false</value>
		public virtual bool IsAllergyCategoryEnabled
		{
			get { return false; }
		}

		/// <summary>
		/// Gets whether the DIS is activated and the active patient is included on the DIS.
		/// </summary>
		public bool IsDisActivatedAndPatientIncluded
		{
			get
			{
                // Both checks must pass: the application must have DIS activated, and the active
                // patient must be included on it.
                return ViewModelFactory.ApplicationContext.IsDisActivated() && DisDataHandler.IsPatientIncludedOnDIs(ViewModelFactory.ApplicationContext.ActivePatient);
			}
		}
		#endregion

        /// <summary>
        /// The backer for the ReadOnlyText property.
        /// </summary>
        string _readOnlyText;

        /// <summary>
        /// Text describing why this view model is in a read-only state. If it exists (i.e. not null or String.Empty),
        /// views can use it to inform users that their view is read-only.
        /// </summary>
        public string ReadOnlyText
        {
            get { return _readOnlyText; }
            set
            {
                // Notifications are raised only when the text actually changes.
                if (_readOnlyText != value)
                {
                    _readOnlyText = value;
                    RaisePropertyChanged(() => ReadOnlyText);
                }
            }
        }

        /// <summary>
        /// The backer for the NoteGridViewModel property.
        /// </summary>
        readonly Lazy<TTypeNoteGridViewModel> _noteGridViewModel;

        /// <summary>
        /// Gets the NoteGridViewModel for this view model.
        /// </summary>
		public INoteGridViewModel NoteGridViewModel
        {
            get { return _noteGridViewModel.Value; }
        }

        /// <summary>
        /// Backer for the NoteDetail property.
        /// </summary>
        string _noteDetail;

        /// <summary>
        /// Property that is required for every single clinical information editor view and style of screen
        /// design because every view must keep a item description text box.
        /// </summary>
        public string NoteDetail
        {
            get { return _noteDetail; }
            set
            {
                _noteDetail = value;
                RaisePropertyChanged(() => NoteDetail);
            }
        }

		/// <summary>
		/// Describes whether or not the problem type is enabled.
		/// </summary>
		public virtual bool IsProblemTypeEnabled
		{
			get { return true; }
		}

		#region new auditing items

		/// <summary>
		/// The responsible health professional.
		/// </summary>
		protected HealthProfessionalDataContract Responsible { get; set; }

		/// <summary>
		/// The data entry date of the first bound item.
		/// </summary>
		public virtual DateTime? DataEntryDate
		{
            get
            {
                // Only the first bound item supplies the audit values; an empty or null binding
                // yields no entry date.
                if (null != Binding && Binding.Any())
                {
                    return Binding.First().DataEnterDate;
                }

                return default(DateTime?);
            }
		}

		/// <summary>
		/// Read only name of the supervisor to display in the group box with the data dates item.
		/// </summary>
		public string SupervisorName
		{
			get
			{
				if (null == Responsible)
				{
					return null;
				}

				// The license comes first, separated from the full name by a space. For example, a
				// license "12345" and the name "Ann Lee" give "12345 Ann Lee".
				return string.Format("{0} {1}", Responsible.ProfessionalLicense, Responsible.FullName());
			}
		}

		/// <summary>
		/// Address of the service location, set by derived classes.
		/// </summary>
		public string ServiceLocationAddress { get; set; }

		/// <summary>
		/// The creation date of the data element or current time should the date not have a value.
		/// </summary>
		public DateTime CreationDate
		{
			get
			{
                // DateTime.MinValue is treated as never set. In that case the current UTC time,
                // converted to local time, is shown instead.
                if (null != Binding && Binding.Any() && Binding.First().Creation != DateTime.MinValue)
				{
					return Binding.First().Creation;
				}

				return DateTimeContext.UtcNow.ToLocalTime();
			}
		}

		/// <summary>
		/// The username from the creation context on load, or the current user when there is none.
		/// </summary>
		public string CreationUsername
		{
			get
			{
				// The bound creator wins. Otherwise the current user's full name is shown, or null
				// when nobody is logged in.
				if (null != Binding && Binding.Any() && null != Binding.First().CreationUserIdentifier)
				{
                    return Binding.First().CreationUserIdentifier.UserName;
				}

				if (null == ViewModelFactory.UserContextManager.Current)
				{
					return null;
				}

				return ViewModelFactory.UserContextManager.Current.FullName;
			}
		}

		/// <summary>
		/// The date of the last data element modification or nullable if the modification date matches the creation date.
		/// </summary>
		public DateTime? ModificationDate
		{
            get
            {
                // Equal creation and modification times mean the item was never changed after
                // creation, so no modification date is shown.
                if (null != Binding && Binding.Any() && Binding.First().Modification != Binding.First().Creation)
                {
                    return Binding.First().Modification;
                }

                return null;
            }
		}

		/// <summary>
		/// The username from the modifying context on load, or null when the item was not modified after creation.
		/// </summary>
		public string ModificationUsername
		{
            get
            {
				//only show the mod user name if the dates are different, that exactly defines it and is verifiable
				if (null != Binding && Binding.Any() &&
					null != Binding.First().ModificationUserIdentifier &&
					Binding.First().Modification != Binding.First().Creation)
				{
					return Binding.First().ModificationUserIdentifier.UserName;
				}

				return null;
            }
		}

		#endregion

		/// <summary>
		///  Reset relevant informant calculations
		/// </summary>
		/// <param name="culture"></param>
		public override void OnLanguageChange(System.Globalization.CultureInfo culture)
		{
			base.OnLanguageChange(culture);

			// Dropping the list forces the next read to reload it and sort the names in the new
			// language. The professional type text is also language dependent and is refreshed
			// along with it.
			_informantRelationList = null;
			RaisePropertyChanged(() => InformantRelationList);
			RaisePropertyChanged(() => InformantProfessionalTypeText);
		}
	}
}
