/*
 * Edits a list of clinical information items, either dispensing options or compliance packs, whose
 * first element is the item on screen. SetCurrentClinicalInformationItem installs the list, primes
 * the note grid and calls Load to reset the editor. For a new entry, the semicolon-separated
 * TagName text is matched against search results in ItemsList. Those matches decide which
 * compliance pack printing formats are offered and whether saving is allowed. DoSave and
 * AddDispensingOption then either build fresh contracts or stamp the existing one, and pass the
 * resulting array to DispensingOptionGridViewModel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Infrastructure.Common;
using Infrastructure.Common.Exception;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Printing;
using Infrastructure.WPF.ViewModelService.DirtyFlag;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Note;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Container.Interface.Note;
using Pharmacy.Presentation.Converter;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.ViewModelService.Navigation;
using NavigationResult = Pharmacy.Presentation.ViewModelService.Navigation.NavigationResult;
using Pharmacy.Presentation.ViewModelService.Persistence;
using Pharmacy.Presentation.ViewportManager;

namespace Pharmacy.Presentation.ViewModel
{
	/// <summary>
	/// The TypeConverter attribute binds this class to ViewModelConverter, with
	/// IDispensingOptionEditorViewModel as the second type argument.
	/// </summary>
	[TypeConverter(typeof(ViewModelConverter<DispensingOptionEditorViewModel, IDispensingOptionEditorViewModel>))]
	public class DispensingOptionEditorViewModel : ContainerViewModel, IDispensingOptionEditorViewModel
	{
		/// <summary>
		/// The note grid is created lazily through the factory set up in the constructor, and is
		/// only built on the first read of NoteGridViewModel.
		/// </summary>
		private readonly Lazy<INoteGridViewModel> _noteGridViewModel;

	    public INoteGridViewModel NoteGridViewModel
	    {
	        get { return _noteGridViewModel.Value; }
	    }

		private readonly PrintingFormatConverter _printingFormatConverter;
		#region Public Properties

		/// <summary>
		/// The first element is the item being edited. For a new entry it is a placeholder that
		/// DoSave and AddDispensingOption remove after appending the real entries.
		/// </summary>
		public List<ClinicalInformationItemDataContract> Binding { get; set; }

		public IDispensingOptionGridViewModel DispensingOptionGridViewModel { get; set; }

		/// <summary>
		/// Holds mixed objects: Load adds the item name as a plain string, while tag lookups only
		/// consider DispensingOptionSearchResultDataContract entries, so the string never matches a
		/// tag.
		/// </summary>
		public ObservableConcurrentCollection<object> ItemsList { get; set; }

		/// <summary>
		/// Reassigned on every read of CompliancePackFormatList, so
		/// IsDispensingOptionFormatListVisible reflects whichever list was built most recently.
		/// </summary>
		private ObservableConcurrentCollection<EnumViewModel<CompliancePackPrintingFormat>> _compliancePackFormatList = new ObservableConcurrentCollection<EnumViewModel<CompliancePackPrintingFormat>>();
		#endregion

		public DispensingOptionEditorViewModel()
			: base(typeof(DispensingOptionEditorViewModel).Name)
		{
			ItemsList = new ObservableConcurrentCollection<object>();
			CancelCommand = new DelegateCommand(DoCancel);
			// Save availability comes from IsSaveEnabled, a computed value, so every input it
			// depends on must call RaiseCanExecuteChanged to refresh the button.
			SaveCommand = new DelegateCommand(DoSave, CanDoSave);
			_noteGridViewModel = GetViewModelFactory<INoteGridViewModel>();
			_printingFormatConverter = new PrintingFormatConverter();
		}

		/// <summary>
		/// Binding must be set before this runs, because Any on a null list throws;
		/// SetCurrentClinicalInformationItem assigns it first.
		/// </summary>
		public void Load()
		{
			ItemsList.Clear();
			HasValidationError = false;
			// A named first item is shown read-only and seeded into ItemsList; otherwise TagName
			// is blanked so a new entry starts with no tags.
			if (Binding.Any() && Binding.First().Name != null)
			{
				ReadOnlyText = Binding.First().Name;
				ItemsList.Add(Binding.First().Name);
			}
			else
			{
				TagName = "";
			}            

			NoteDetail = string.Empty;
			NoteGridViewModel.IsBtnNoteVisible = true;

			SaveCommand.RaiseCanExecuteChanged();
			// Dirty flags are cleared after the resets above, so the values set here become the
			// unmodified baseline.
			ClearDirtyFlags();
		}

		private bool _hasValidationError;
		public bool HasValidationError
		{
			get { return _hasValidationError; }
			set
			{
				_hasValidationError = value;
				RaisePropertyChanged(() => HasValidationError);
				// IsSaveEnabled reads this flag, so the button binding must be told as well.
				RaisePropertyChanged(() => IsSaveEnabled);
			}
		}

        private string[] _listOfInvalidString;
        public string[] ListOfInvalidString
        {
            get
            {
                if (_listOfInvalidString == null)
                    return null;

                return _listOfInvalidString;
            }
            set { _listOfInvalidString = value; RaisePropertyChanged(() => ListOfInvalidString); }
        }

	    private List<string> _listOfExcludedString;

	    public List<string> ListOfExcludedString
	    {
	        get { return _listOfExcludedString; }
	        set
	        {
	            _listOfExcludedString = value;
	            RaisePropertyChanged(() => ListOfExcludedString);
	        }
	    }

        private bool _isNewOne;
		public bool IsNewOne
		{
			get { return _isNewOne; }
			set
			{
				_isNewOne = value;
				RaisePropertyChanged(() => IsNewOne);
			}
		}

		public bool IsDispensingOptionFormatListVisible
		{
			get { return _compliancePackFormatList.Any(); }
		}

		/// <summary>
		/// Splits TagName on the delimiter, dropping empty pieces, and walks the tags in order. It
		/// returns the first tag that names a compliance pack search result in ItemsList. For
		/// example, "A;;B" gives ["A","B"]; if only B is a compliance pack result, B's result is
		/// returned. It returns null when the text is empty or nothing matches.
		/// </summary>
		private DispensingOptionSearchResultDataContract GetDispensingOptionPackagingMethod()
		{
			if (string.IsNullOrEmpty(TagName))
				return null;

			var tags = TagName.Split(new[] { TagDelimiter }, StringSplitOptions.RemoveEmptyEntries);
			foreach (var tag in tags)
			{
				var dispensingOption =
					ItemsList.FirstOrDefault(o => o is DispensingOptionSearchResultDataContract && ((DispensingOptionSearchResultDataContract)o).Name == tag && ((DispensingOptionSearchResultDataContract)o).Type == DispensingOptionType.DispensingOptionCompliancePack) as DispensingOptionSearchResultDataContract;
				if (dispensingOption != null)
					return dispensingOption;
			}
			return null;
		}

		public bool IsSectionDetailEnabled
		{
			get { return false; }
		}

		public bool IsSectionAvailable
		{
			get { return false; }
		}

        public bool IsSaveEnabled
        {
            // Because && binds tighter than ||, this reads as (new and valid) or not new, so an
            // existing item can always be saved. A new one needs no validation error and a
            // non-empty TagName. It also needs a chosen format whenever the format list has
            // entries; for example, a compliance pack tag with offered formats but no selection
            // keeps Save disabled.
            get { return IsNewOne && !HasValidationError && !string.IsNullOrEmpty(TagName) 
                && (IsDispensingOptionFormatListVisible && SelectedCompliancePackFormat != null || !IsDispensingOptionFormatListVisible) || !IsNewOne; }
        }

		public DateTime Date
		{
            // A Creation of DateTime.MinValue marks an item not yet stored, which shows the
            // current UTC time instead. Otherwise the first item is cast to DataEntryDataContract
            // for its Modification time. A non-null Binding must hold at least one item here.
            get { return (Binding != null && Binding.First().Creation != DateTime.MinValue) ? ((DataEntryDataContract)Binding.First()).Modification : DateTimeContext.UtcNow; }
		}

        public string Username
        {
            get
            {
                if (ViewModelFactory.UserContextManager.Current == null)
                    return string.Empty;

                return ViewModelFactory.UserContextManager.Current.FullName;
            }
        }

		private string _noteDetail;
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
		/// Null Binding and unrecognised item types both fall back to MedicationImage. Compliance
		/// packs report the compliance pack type, and dispensing options report their own Type.
		/// </summary>
		public DispensingOptionType Category
		{
			get
			{
			    if (Binding == null)
			        return DispensingOptionType.MedicationImage;

                if (Binding.First() is PharmacyCompliancePackDataContract)
                    return DispensingOptionType.DispensingOptionCompliancePack;

                if (Binding.First() is PharmacyDispensingOptionDataContract dispensingOption)
                    return dispensingOption.Type;

			    return DispensingOptionType.MedicationImage;
            }
			set
			{
			    // Only dispensing option items store a category, and notifications fire only on an
			    // actual change. Setting it on a compliance pack does nothing.
			    if (Binding.First() is PharmacyDispensingOptionDataContract dispensingOption)
                {
                    if (!dispensingOption.Type.Equals(value))
                    {
                        dispensingOption.Type = value;
                        RaisePropertyChanged(() => Category);
                        RaisePropertyChanged(() => IsSaveEnabled);
                        SaveCommand.RaiseCanExecuteChanged();
                    }
                }
			}
		}

		private ObservableConcurrentCollection<EnumViewModel<MedicalConditionType>> _categoryList;
		public ObservableConcurrentCollection<EnumViewModel<MedicalConditionType>> CategoryList
		{
            // Built once on first read, listing every MedicalConditionType except Drg.
            get { return _categoryList ?? (_categoryList = EnumViewModel<MedicalConditionType>.GetItems(converter: null, filteredFunc: item => item != MedicalConditionType.Drg)); }
		}

		public ObservableConcurrentCollection<EnumViewModel<CompliancePackPrintingFormat>> CompliancePackFormatList
		{
            get
            {
                // Rebuilt on each read from the current tags: all printing formats, filtered
                // through IsFormatSupported for the matched pack, ordered by display text. With no
                // matching pack the list is empty, which hides it.
                var selectedPackMethod = GetDispensingOptionPackagingMethod();
                if (selectedPackMethod != null && selectedPackMethod.Type == DispensingOptionType.DispensingOptionCompliancePack)
                    return _compliancePackFormatList = new ObservableConcurrentCollection<EnumViewModel<CompliancePackPrintingFormat>>(EnumViewModel<CompliancePackPrintingFormat>.GetItems(_printingFormatConverter)
                                                               .Where(d=>IsFormatSupported(d.Value, selectedPackMethod))
                                                               .OrderBy(format => format.Text));
                return _compliancePackFormatList = new ObservableConcurrentCollection<EnumViewModel<CompliancePackPrintingFormat>>();
            }
		}

		private EnumViewModel<CompliancePackPrintingFormat> _selectedCompliancePackFormat;
		public EnumViewModel<CompliancePackPrintingFormat> SelectedCompliancePackFormat
		{
			get { return _selectedCompliancePackFormat; }
			set 
			{
				_selectedCompliancePackFormat = value;
				RaisePropertyChanged(() => SelectedCompliancePackFormat);
                // The chosen format is part of the IsSaveEnabled rule for new compliance packs, so
                // the command is re-queried.
                SaveCommand.RaiseCanExecuteChanged();
			}
		}

		private bool IsFormatSupported(CompliancePackPrintingFormat format, DispensingOptionSearchResultDataContract selectedPack)
		{
			// The configuration is fetched on every call; without it no format is supported.
			var supportedFormat = ViewModelFactory.ApplicationContext.GetConfiguration<CompliancePackSupportedPrintingFormatsDataContract>(ConfigurationProperty.CompliancePackActivations);
			if (supportedFormat == null)
				return false;

			// These three formats are never offered, whatever the configuration says.
			if (format == CompliancePackPrintingFormat.ShadedBoxes ||
				format == CompliancePackPrintingFormat.Tabular ||
				format == CompliancePackPrintingFormat.Classical)
				return false;

			var selectedCompliancePackPrintingType = selectedPack.DispensingOption.StandardDispensingOption.ToCompliancePackPrintingType();
			// The pack's standard option maps to a printing type, and the format must share at
			// least one bit with the PrintingFormats flags of a configuration entry of that type.
			// For example, flags 0b0110 ANDed with format 0b0100 give 0b0100, which is greater
			// than zero, so the format is supported.
			return supportedFormat.CompliancePackSupportedPrintingFormats.Exists(cp=>cp.Type == selectedCompliancePackPrintingType && (cp.PrintingFormats & format) > 0);
		}



		public string EditorTitle
		{
			get { return Pharmacy.Presentation.ViewModel.Resources.DispensingOptionEditorViewModel.DispensingOptions; }
		}

		public string TagControlTitle
		{
			get { return Pharmacy.Presentation.ViewModel.Resources.DispensingOptionEditorViewModel.Options; }
		}

		/// <summary>
		/// Both tag splits, in GetDispensingOptionPackagingMethod and DoSave, use this character,
		/// so tags are written as "A;B".
		/// </summary>
		public char TagDelimiter
		{
			get { return ';'; }
		}

		private string _tagName;
		public virtual string TagName
		{
			get { return _tagName; }
			set
			{
				// Runs only on a real change. CompliancePackFormatList is raised before
				// IsDispensingOptionFormatListVisible, so a view rebuilding the list refreshes the
				// backing field before visibility is read.
				if (_tagName != value)
				{
					_tagName = value;
					RaisePropertyChanged(() => TagName);
					RaisePropertyChanged(() => IsSectionDetailEnabled);
					RaisePropertyChanged(() => CompliancePackFormatList);
					RaisePropertyChanged(() => IsDispensingOptionFormatListVisible);
					SaveCommand.RaiseCanExecuteChanged();
				}
			}
		}

		public virtual bool DefaultOptionIsVisible
		{
			// Existing compliance packs show the default-option toggle; new entries and other
			// categories hide it.
			get { return !IsNewOne && Category == DispensingOptionType.DispensingOptionCompliancePack; }
		}

		public virtual bool IsDefaultOption
		{
			// The pattern match yields null for non-pack items, so those read as false and ignore
			// writes.
			get { return Binding == null ? false :
				Binding.First() as PharmacyCompliancePackDataContract is var cp && cp != null && cp.IsDefaultOption; }
			set 
			{
				if (Binding.First() as PharmacyCompliancePackDataContract is var cp && cp != null && cp.IsDefaultOption != value) 
				{
					cp.IsDefaultOption = value;
					RaisePropertyChanged(() => IsDefaultOption);
				}
			}
		}

		#region Commands

		public DelegateCommand SaveCommand  { get; }

		public DelegateCommand CancelCommand  { get; }

		private bool CanDoSave()
		{
			return IsSaveEnabled;
		}

		[ValidationErrorHandling]
		public virtual void DoSave()
		{
			// A save with editing disabled runs the cancel path instead and stops there.
			if (!IsEditionEnabled)
			{
				DoCancel();
				return;
			}

			// Pending note edits are flushed into the note grid before its contents are copied out
			// below.
			NoteGridViewModel.SaveModifiedNote();
			NoteGridViewModel.DoAddNote();

			IsInError = false;
			if (IsNewOne)
			{
				// The first compliance pack result in ItemsList order, not tag order. Only the tag
				// carrying this name receives the selected printing format.
				var compliancePass = ItemsList.FirstOrDefault(o => o is DispensingOptionSearchResultDataContract && ((DispensingOptionSearchResultDataContract)o).Type == DispensingOptionType.DispensingOptionCompliancePack) as DispensingOptionSearchResultDataContract;
				// TagName is non-empty here on the new-entry path, because IsSaveEnabled blocks
				// Save otherwise; Split would throw on null.
				var tags = TagName.Split(new[] { TagDelimiter }, StringSplitOptions.RemoveEmptyEntries);
				foreach (var tag in tags)
				{
					// Each tag is matched by name against any search result. A tag with no match
					// still yields an entry, with a Guid.Empty item code and Category as its type.
					var dispensingOptionSelected =
						ItemsList.FirstOrDefault(o => o is DispensingOptionSearchResultDataContract && ((DispensingOptionSearchResultDataContract)o).Name == tag) as DispensingOptionSearchResultDataContract;

					// Starts empty and is filled by reference from the note grid. An empty result
					// leaves the dispensing option's Note null, and compliance pack entries never
					// receive the note.
					var noteDetail = new NoteDetailDataContract[0];
					AssignDataContext(NoteGridViewModel, ref noteDetail);

					if (dispensingOptionSelected?.DispensingOption is CompliancePackDataContract)
 					{
                        // PrintingFormat is set only for the tag equal to compliancePass's name,
                        // and only when a format is selected. For tags "P;Q" with P as the
                        // compliance result and a format chosen, P gets the format and Q gets
                        // null.
                        Binding.Add(new PharmacyCompliancePackDataContract
                        {
                            Creation = DateTimeContext.UtcNow,
                            Modification = DateTimeContext.UtcNow,
                            CreationUserIdentifier = new UserIdentifierDataContract()
                            {
                                UniqueId = ViewModelFactory.UserContextManager.Current.UserUid,
                                UserName = ViewModelFactory.UserContextManager.Current.FullName
                            },
                            ModificationUserIdentifier = new UserIdentifierDataContract()
                            {
                                UniqueId = ViewModelFactory.UserContextManager.Current.UserUid,
                                UserName = ViewModelFactory.UserContextManager.Current.FullName
                            },
                            ItemCode = RequestHelper.CreateRequest(dispensingOptionSelected?.UniqueId ?? Guid.Empty),
                            Name = tag,
                            PrintingFormat = (compliancePass?.Name != tag || SelectedCompliancePackFormat == null) ? (CompliancePackPrintingFormat?) null : SelectedCompliancePackFormat.Value

                        });
                    }
                    else
 					{
                        Binding.Add(new PharmacyDispensingOptionDataContract
                        {
                            Creation = DateTimeContext.UtcNow,
                            Modification = DateTimeContext.UtcNow,
                            CreationUserIdentifier = new UserIdentifierDataContract()
                            {
                                UniqueId = ViewModelFactory.UserContextManager.Current.UserUid,
                                UserName = ViewModelFactory.UserContextManager.Current.FullName
                            },
                            ModificationUserIdentifier = new UserIdentifierDataContract()
                            {
                                UniqueId = ViewModelFactory.UserContextManager.Current.UserUid,
                                UserName = ViewModelFactory.UserContextManager.Current.FullName
                            },
                            IsFromCdm = dispensingOptionSelected != null && dispensingOptionSelected.Type != 0,
                            ItemCode = RequestHelper.CreateRequest(dispensingOptionSelected?.UniqueId ?? Guid.Empty),
                            Name = tag,
                            Type = dispensingOptionSelected?.Type ?? Category,
                            Note = noteDetail.Length == 0 ? null : new NoteDataContract
                            {
                                Subject = new SubjectDataContract { Name = tag },
                                NoteDetails = noteDetail
                            }
                        });
                    }
				}
                // Drops the placeholder that was first before the loop. For example, [placeholder]
                // with tags "A;B" becomes [placeholder,A,B] and then [A,B].
                if (Binding.Any())
				Binding.Remove(Binding.First());
			}
			else
			{
				// Existing item: only the modification stamp is refreshed, note details are
				// replaced only if the item already has a note, and dispensing options get
				// Category written back.
				Binding.First().Modification = DateTimeContext.UtcNow;
				Binding.First().ModificationUserIdentifier = new UserIdentifierDataContract()
				{
					UniqueId = ViewModelFactory.UserContextManager.Current.UserUid,
					UserName = ViewModelFactory.UserContextManager.Current.FullName
				};
				var note = Binding.First().Note;
				if (note != null)
				{
					var noteDetail = new NoteDetailDataContract[0];
					AssignDataContext(NoteGridViewModel, ref noteDetail);
					note.NoteDetails = noteDetail;
				}

                if (Binding.First() is PharmacyDispensingOptionDataContract pharmacyDispensingOptionDataContract)
                    pharmacyDispensingOptionDataContract.Type = Category;
            }
			// The editor is emptied before handing over. The TagName setter also re-raises the
			// format list and save state.
			TagName = string.Empty;
			ItemsList.Clear();

            // The grid receives a copy of the list as an array, along with whether these entries
            // are new.
            if (DispensingOptionGridViewModel != null)
                DispensingOptionGridViewModel.DoSave(Binding.ToArray(), IsNewOne);
        }

        /// <summary>
        /// Dirty flags are cleared first, so the discarded edits no longer count as changes.
        /// </summary>
        public void DoCancel()
		{
			ClearDirtyFlags();
            ItemsList.Clear();
            if (DispensingOptionGridViewModel != null)
                DispensingOptionGridViewModel.DoCancel();
        }

		private string _readOnlyText;
		public string ReadOnlyText
		{
			get { return _readOnlyText; }
			set
			{
				if (_readOnlyText != value)
				{
					_readOnlyText = value;
					RaisePropertyChanged(() => ReadOnlyText);
				}
			}
		}

		#endregion

		/// <summary>
		/// After the base dirty handling, Save is re-queried so its state follows each tracked
		/// change.
		/// </summary>
		public override void HandleDirtyFlag(string propertyName)
		{
			base.HandleDirtyFlag(propertyName);

			SaveCommand.RaiseCanExecuteChanged();
		}

		private bool _isEditionEnabled = true;
		public bool IsEditionEnabled
		{
			get { return _isEditionEnabled; }
			set
			{
				if (_isEditionEnabled == value)
				{
					return;
				}
				_isEditionEnabled = value;
				RaisePropertyChanged(() => IsEditionEnabled);
			}
		}

		/// <summary>
		/// Same as the new-entry path of DoSave, but for a single retrieved option named by filter,
		/// with no note and no printing format. It forces IsNewOne to true, and a null option
		/// yields a Guid.Empty code and Category as type.
		/// </summary>
		public void AddDispensingOption(DispensingOptionDataContract dispensingOptionRetreived, string filter)
		{
            IsNewOne = true;
            NoteGridViewModel.SaveModifiedNote();
            NoteGridViewModel.DoAddNote();

			IsInError = false;

            if (dispensingOptionRetreived is CompliancePackDataContract)
            {
                Binding.Add(new PharmacyCompliancePackDataContract
                {
                    Creation = DateTimeContext.UtcNow,
                    Modification = DateTimeContext.UtcNow,
                    CreationUserIdentifier = new UserIdentifierDataContract()
                    {
                        UniqueId = ViewModelFactory.UserContextManager.Current.UserUid,
                        UserName = ViewModelFactory.UserContextManager.Current.FullName
                    },
                    ModificationUserIdentifier = new UserIdentifierDataContract()
                    {
                        UniqueId = ViewModelFactory.UserContextManager.Current.UserUid,
                        UserName = ViewModelFactory.UserContextManager.Current.FullName
                    },
                    ItemCode = RequestHelper.CreateRequest(dispensingOptionRetreived?.UniqueId ?? Guid.Empty),
                    Name = filter
                });
            }
            else
            {
                Binding.Add(new PharmacyDispensingOptionDataContract
                {
                    Creation = DateTimeContext.UtcNow,
                    Modification = DateTimeContext.UtcNow,
                    CreationUserIdentifier = new UserIdentifierDataContract()
                    {
                        UniqueId = ViewModelFactory.UserContextManager.Current.UserUid,
                        UserName = ViewModelFactory.UserContextManager.Current.FullName
                    },
                    ModificationUserIdentifier = new UserIdentifierDataContract()
                    {
                        UniqueId = ViewModelFactory.UserContextManager.Current.UserUid,
                        UserName = ViewModelFactory.UserContextManager.Current.FullName
                    },
                    IsFromCdm = dispensingOptionRetreived != null && dispensingOptionRetreived.Type != 0,
                    ItemCode = RequestHelper.CreateRequest(dispensingOptionRetreived?.UniqueId ?? Guid.Empty),
                    Name = filter,
                    Type = dispensingOptionRetreived?.Type ?? Category
                });
            }
            // Removes the first element, the placeholder, leaving the added entry at the end for
            // the grid.
            if (Binding.Any())
            Binding.Remove(Binding.First());

            ItemsList.Clear();
            if (DispensingOptionGridViewModel != null)
                DispensingOptionGridViewModel.DoSave(Binding.ToArray(), IsNewOne);
		}

        /// <summary>
        /// Accepts every navigation request, which leads straight to OnNavigatedTo below.
        /// </summary>
        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
		{
			return true;
		}

        /// <summary>
        /// Navigating here always throws. The editor is prepared through
        /// SetCurrentClinicalInformationItem instead.
        /// </summary>
        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
		{
			throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
		}

        public void SetDetailDispensingOptionEditionEnable(bool enabled)
		{
			IsEditionEnabled = enabled;
		}

		public void SetCurrentClinicalInformationItem(List<ClinicalInformationItemDataContract> clinicalInformationItems, bool isNewOne, string[] invalidStrings)
		{
			// Active stays false and Loading true while state is swapped, and both are restored
			// only after the full refresh below.
			Active = false;
			Loading = true;
            ClearDirtyFlags();
            // IsNewOne is set before Binding and Load, because Load and the note grid both read
            // it.
            IsNewOne = isNewOne;
			Binding = clinicalInformationItems;
            ListOfInvalidString = invalidStrings;

            var clinicalInformationItem = Binding?.FirstOrDefault();
		    // The note grid follows the first item's note, and is cleared when that item is
		    // missing or has no note.
		    NoteGridViewModel.SetCurrentNote(clinicalInformationItem?.Note);
		    NoteGridViewModel.IsNewOne = IsNewOne;
            if (clinicalInformationItem?.Note == null)
                NoteGridViewModel.ClearDataModel();

			Load();
			// An empty property name notifies bindings that every property may have changed,
			// covering the computed ones.
			RaisePropertyChanged(string.Empty);
			Active = true;
			Loading = false;
		}
	}
}
