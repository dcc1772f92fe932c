/*
 * Wraps one clinical problem record (its Binding) as a row of a patient clinical information grid,
 * turning its codes into display text and writing row edits back into it. Severity, certainty and
 * reaction texts come from lists read through the CDM data handler. Ingredient and allergen type
 * come from the parent grid view model, which also refreshes the grid and patient header after
 * edits. The Category and IsActive setters change the record only when the value differs, mark
 * that property dirty, raise notifications and call the parent. SetCurrentModel loads a record
 * with Loading set and dirty flags cleared, then rebuilds the note list.
 */
using Infrastructure.Common.Exception;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using Microsoft.Practices.Prism.ViewModel;
using Pharmacy.DataContract.Note;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Patient.Enum;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.ViewModelService.Navigation;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using Pharmacy.Presentation.Converter;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    [TypeConverter(typeof(ViewModelConverter<PatientClinicalInformationGridViewItemModel, IPatientClinicalInformationGridViewItemModel>))]
    public class PatientClinicalInformationGridViewItemModel : GridViewItemModel<ClinicalProblemsDataContract>, IPatientClinicalInformationGridViewItemModel
    {
        /// <summary>
        /// Lazily filled by CdmIngredient; it stays null until a lookup returns something, so each
        /// read retries the lookup.
        /// </summary>
        private IngredientDataContract _ingredient;
        private ObservableConcurrentCollection<EnumViewModel<ClinicalProblemsType>> _categoryList;
        /// <summary>
        /// Cached category text for ItemType; the Category setter clears it.
        /// </summary>
        private string _itemType;
        private ObservableCollection<PatientNoteViewModel> _patientNotes;
        private bool _showNote;
        /// <summary>
        /// Cached allergen type name; null or empty counts as not cached, so an empty result is
        /// looked up again on the next read.
        /// </summary>
        private string _allergenType;

        /// <summary>
        /// Source of the severity, certainty and reaction code lists; the getters read the full
        /// list on every access.
        /// </summary>
        private ICdmDataHandler CdmDataHandler { get; set; }

        public PatientClinicalInformationGridViewItemModel(ICdmDataHandler cdmDataHandler)
            : base(typeof(PatientClinicalInformationGridViewItemModel).Name)
        {
            CdmDataHandler = cdmDataHandler;
        }

        /// <summary>
        /// Get or set parent grid view model
        /// </summary>
        public IPatientClinicalInformationGridViewModel PatientClinicalInformationGridViewModel { get; set; }

        /// <summary>
        /// Asks the parent grid for the ingredient only when the item code has a non-empty unique
        /// id and a parent is set; otherwise it returns null without caching, so a read after the
        /// parent is attached can still find it.
        /// </summary>
        private IngredientDataContract CdmIngredient
        {
            get
            {
                if (_ingredient != null)
                {
                    return _ingredient;
                }

                if (Binding.ItemCode != null)
                {
                    if (!Binding.ItemCode.UniqueId.Equals(Guid.Empty) && PatientClinicalInformationGridViewModel != null)
                    {
                        _ingredient = PatientClinicalInformationGridViewModel.GetIngredient(Binding.ItemCode);
                    }
                }
                return _ingredient;
            }
        }


        #region Methods

        /// <summary>
        /// Notifies every displayed property so bindings reread the record; the cached ingredient,
        /// type text and allergen type are not cleared here.
        /// </summary>
        public override void RefreshDataModel()
        {
            RaisePropertyChanged(() => ItemType);
            RaisePropertyChanged(() => IsFromCdm);
            RaisePropertyChanged(() => BindingName);
            RaisePropertyChanged(() => CategoryList);
            RaisePropertyChanged(() => Category);
            RaisePropertyChanged(() => Severity);
            RaisePropertyChanged(() => IsActive);
            RaisePropertyChanged(() => Note);
            RaisePropertyChanged(() => HasNote);
            RaisePropertyChanged(() => LastUpdate);
            RaisePropertyChanged(() => Username);
            RaisePropertyChanged(() => ShowNote);
            RaisePropertyChanged(() => System);
            RaisePropertyChanged(() => SystemName);
            RaisePropertyChanged(() => Refuted);
            RaisePropertyChanged(() => AllergenType);
            RaisePropertyChanged(() => ShowVigilance);
            RaisePropertyChanged(() => ReportedReactionText);
        }

        /// <summary>
        /// On language change call
        /// </summary>
        public override void OnLanguageChange(CultureInfo culture)
        {
            // Base handling runs first, then only the properties whose text depends on the
            // language are notified.
            base.OnLanguageChange(culture);

            RaisePropertyChanged(() => BindingName);
            RaisePropertyChanged(() => SystemName);
            RaisePropertyChanged(() => Certainty);
            RaisePropertyChanged(() => Severity);
            RaisePropertyChanged(() => Refuted);
            RaisePropertyChanged(() => AllergenType);
            RaisePropertyChanged(() => ReportedReactionText);
        }

        /// <summary>
        /// Set dirty flag to true from row model
        /// </summary>
        public override void SetDirtyRow()
        {
            // Marks each edited or shown column dirty and notifies it; ShowVigilance is only
            // notified, as it is derived and not stored.
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => ItemType));
            RaisePropertyChanged(() => ItemType);

            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => IsFromCdm));
            RaisePropertyChanged(() => IsFromCdm);

            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => BindingName));
            RaisePropertyChanged(() => BindingName);

            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => Category));
            RaisePropertyChanged(() => Category);

            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => Severity));
            RaisePropertyChanged(() => Severity);

            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => IsActive));
            RaisePropertyChanged(() => IsActive);

            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => Note));
            RaisePropertyChanged(() => Note);

            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => LastUpdate));
            RaisePropertyChanged(() => LastUpdate);

            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => Username));
            RaisePropertyChanged(() => Username);

            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => ShowNote));
            RaisePropertyChanged(() => ShowNote);

            RaisePropertyChanged(() => ShowVigilance);
        }

        #endregion

        #region Properties

        public virtual bool IsFromCdm
        {
            get
            {
                return Binding.IsFromCdm;
            }
        }

        /// <summary>
        /// Only records bound to vigilance can show it, and only when no ingredient is known or the
        /// ingredient is generic; a bound record with a non-generic ingredient gives false.
        /// </summary>
        public virtual bool ShowVigilance
        {
            get
            {
                if (!Binding.IsBindToVigilance)
                {
                    return false;
                }
                return CdmIngredient == null || CdmIngredient.IngredientType == EnumIngredientType.Generic;
            }
        }

        /// <summary>
        /// Get the type list
        /// </summary>
        public ObservableConcurrentCollection<EnumViewModel<ClinicalProblemsType>> CategoryList
        {
            // Built once per row from all ClinicalProblemsType values except Other, with texts
            // from the type converter.
            get { return _categoryList ?? (_categoryList = new ObservableConcurrentCollection<EnumViewModel<ClinicalProblemsType>>(EnumViewModel<ClinicalProblemsType>.GetItems(new ClinicalProblemsTypeConverter(), null).Where(t => !t.Value.Equals(ClinicalProblemsType.Other)).ToList())); }
        }

        /// <summary>
        /// Get the type
        /// </summary>
        public virtual string ItemType
        {
            get
            {
                // Only a found text is cached. A category change resets the cached text, so
                // ItemType follows the current category.
                if (_itemType != null)
                {
                    return _itemType;
                }

                // If the category is not in the list, for example Other, an empty string is
                // returned and nothing is cached, so the lookup repeats on every read.
                var item = CategoryList.FirstOrDefault(s => s.Value == Category);
                if (item != null)
                {
                    return _itemType = item.Text;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Represent the view model data binding value friendly name
        /// </summary>
        public virtual string BindingName
        {
            get
            {
                // The ingredient name in the current language wins when an ingredient was found;
                // otherwise the record's own name is shown.
                return CdmIngredient != null ? CdmIngredient.Name.Current : Binding.Name;
            }
        }

        /// <summary>
        /// Get or set row data type
        /// </summary>
        public virtual ClinicalProblemsType Category
        {
            set
            {
                if (!Binding.Type.Equals(value))
                {
                    // The dirty flag is set before the record changes, and the cached text is
                    // cleared so the ItemType notification yields the new category's text.
                    HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => Category));
                    Binding.Type = value;
                    _itemType = null;

                    RaisePropertyChanged(() => Category);
                    RaisePropertyChanged(() => ItemType);

                    if (PatientClinicalInformationGridViewModel != null)
                    {
                        PatientClinicalInformationGridViewModel.RefreshGrid();
                    }
                }
            }
            get
            {
                return Binding.Type;
            }
        }

        /// <summary>
        /// Get whether the active status property is visible
        /// </summary>
        public virtual Visibility IsActiveVisible
        {
            get
            {
                // Hidden rather than Collapsed, so the column keeps its space when Ontario's DIS
                // is active.
                if (ViewModelFactory.ApplicationContext.IsDisProvinceActivated(EnumCanadaProvince.Ontario))
                {
                    return Visibility.Hidden;
                }
                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Get the severity
        /// </summary>
        public virtual string Severity
        {
            get
            {
                // Matches the record's severity enum, cast to int, against each entry's
                // StandardValue; no match or a missing text gives an empty string.
                var item = CdmDataHandler.ReadAllSeverity().FirstOrDefault(i => i.StandardValue == (int)Binding.Severity);
                return item != null && item.Text != null ? item.Text.Current : string.Empty;
            }
        }

        /// <summary>
        /// Get the certainty
        /// </summary>
        public virtual string Certainty
        {
            get
            {
                // Same lookup as Severity, against the certainty list.
                var item = CdmDataHandler.ReadAllCertainty().FirstOrDefault(i => i.StandardValue == (int)Binding.Certainty);
                return item != null && item.Text != null ? item.Text.Current : string.Empty;
            }
        }

        /// <summary>
        /// Skipped while Loading, so loading a record does not refresh the header.
        /// </summary>
        private void RefreshPatientHeader()
        {
            if (PatientClinicalInformationGridViewModel != null && !Loading)
            {
                PatientClinicalInformationGridViewModel.RefreshPatientHeader();
            }
        }

        public virtual bool IsActive
        {
            set
            {
                // Changes only on a real flip: Inactive to true or Active to false. A status that
                // is neither is left alone by both values, yet the getter reports it as active.
                if (Binding.Status == ClinicalInformationItemStatus.Inactive && value ||
                    Binding.Status == ClinicalInformationItemStatus.Active && !value)
                {
                    HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => IsActive));
                    Binding.Status = value ? ClinicalInformationItemStatus.Active : ClinicalInformationItemStatus.Inactive;
                    RaisePropertyChanged(() => IsActive);

                    if (PatientClinicalInformationGridViewModel != null)
                    {
                        PatientClinicalInformationGridViewModel.RefreshGrid();
                    }

                    // The header is refreshed after the grid, and only when not loading.
                    RefreshPatientHeader();
                }
            }
            get
            {
                return Binding.Status != ClinicalInformationItemStatus.Inactive;
            }
        }

        public bool IsActiveEnable
        {
            get
            {
                // In Manitoba, only the source system decides: rows from the DIS can never be toggled
                // here, whatever their refuted state or category.
                if (ViewModelFactory.ApplicationContext.IsDisProvinceActivated(EnumCanadaProvince.Manitoba))
                {
                    return Binding != null && Binding.System != InformationSystem.DIS;
                }
                // Outside Manitoba the toggle is disabled only when all three hold: refuted,
                // allergy or intolerance, and Ontario's DIS active. A refuted allergy with Ontario
                // inactive stays enabled.
                return !Refuted || !IsAllergyIntolerance || !ViewModelFactory.ApplicationContext.IsDisProvinceActivated(EnumCanadaProvince.Ontario);
            }
        }

        /// <summary>
        /// Get or set the note
        /// </summary>
        public NoteDataContract Note
        {
            get
            {
                return Binding.Note;
            }
            set
            {
                // Replacing the note does not set a dirty flag; it notifies Note and HasNote and
                // rebuilds PatientNotes from the new note.
                Binding.Note = value;
                RaisePropertyChanged(() => Note);
                RaisePropertyChanged(() => HasNote);
                BuildPatientNotes();
            }
        }

        private void BuildPatientNotes()
        {
            // A new collection is assigned first, so with no note or no note details the list ends
            // up empty instead of keeping old entries.
            PatientNotes = new ObservableCollection<PatientNoteViewModel>();

            if (Binding.Note == null || Binding.Note.NoteDetails == null)
            {
                return;
            }

            // Details are added oldest first by creation date, and inferred details are left out
            // of the list.
            foreach (var noteDetailDataContract in Binding.Note.NoteDetails.OrderBy(nd => nd.CreationDate))
            {
                if (!noteDetailDataContract.Inferred)
                {
                    PatientNotes.Add(new PatientNoteViewModel(ViewModelFactory.ApplicationContext.ActiveCultureName, ViewModelFactory.ApplicationContext.ActiveProvince, noteDetailDataContract));
                }
            }

            RaisePropertyChanged(() => PatientNotes);
        }

        /// <summary>
        /// Get or set collection of patient notes
        /// </summary>
        public ObservableCollection<PatientNoteViewModel> PatientNotes
        {
            get { return _patientNotes; }
            set
            {
                _patientNotes = value;
                RaisePropertyChanged(() => PatientNotes);
            }
        }

        public bool HasNote
        {
            get
            {
                return Note.HasActiveNoteDetails();
            }
        }

        public DateTime? LastUpdate
        {
            get
            {
                // The stored modification time is shown in local time.
                return Binding.Modification.ToLocalTime();
            }
        }

        /// <summary>
        /// Reads the user name of the record's last modifier.
        /// </summary>
        public string Username { get { return Binding.ModificationUserIdentifier.UserName; } }

        /// <summary>
        /// Raises a notification only when the value actually changes.
        /// </summary>
        public bool ShowNote
        {
            get { return _showNote; }
            set
            {
                if (_showNote == value)
                {
                    return;
                }

                _showNote = value;
                RaisePropertyChanged(() => ShowNote);
            }
        }

        public InformationSystem System
        {
            get { return Binding.System; }
        }

        public string SystemName
        {
            get
            {
                // Localized name of the source system.
                return EnumHelper<InformationSystem>.GetLocalizedText(System, null);
            }
        }

        public bool Refuted
        {
            get
            {
                return Binding.Refute;
            }
        }

        public string AllergenType
        {
            get
            {
                // A non-empty cached value is returned at once; otherwise the lookup below runs
                // again.
                if (!string.IsNullOrEmpty(_allergenType)) return _allergenType;

                // With an ingredient that has an allergen type, its name is used only for
                // allergies and intolerances; for other categories the result stays unset and the
                // parent lookup is not tried.
                if (CdmIngredient != null && CdmIngredient.AllergenType != null)
                {
                    if (IsAllergyIntolerance)
                    {
                        _allergenType = CdmIngredient.AllergenType.Name.Current;
                    }
                }
                else if (PatientClinicalInformationGridViewModel != null)
                {
                    // Without such an ingredient, the parent grid resolves the name from the
                    // record itself.
                    _allergenType = PatientClinicalInformationGridViewModel.ReadAllergenTypeName(Binding);
                }

                return _allergenType;
            }
        }

        public string ReportedReactionText
        {
            get
            {
                string text = string.Empty;
                // A single reaction code on the record takes priority and is resolved by unique id
                // against the CDM reaction list; an empty or missing list gives an empty string.
                if (Binding.ReportedReaction != null)
                {
                    var reportedReactionList = CdmDataHandler.ReadAllReactionCode();
                    if (reportedReactionList == null || !reportedReactionList.Any())
                    {
                        return string.Empty;
                    }
                    var item = reportedReactionList.FirstOrDefault(rc => rc.UniqueId == Binding.ReportedReaction.UniqueId);
                    text = item != null ? item.Text.Current : string.Empty;
                }
                else
                {
                    // Otherwise the flags value lists the reactions; null or None gives an empty
                    // string.
                    if (Binding.ReportedReactionsList != null && Binding.ReportedReactionsList != ReportedReaction.None)
                    {
                        // Each fixed reaction whose flag is set contributes its description in the
                        // fixed collection's order; two set flags give "first, second".
                        var reportedReactions = HardcodedCollections.ReportedReactions.Where(rr => Binding.ReportedReactionsList.Value.HasFlag(rr.ReportedReaction)).Select(rr => rr.Description.Current).ToList();
                        text = reportedReactions.Aggregate((current, next) => current + ", " + next);
                    }
                }

                return text;
            }
        }

        private bool IsAllergyIntolerance
        {
            // True for the Allergy and Intolerance categories, the two kinds that AllergenType and
            // IsActiveEnable treat specially.
            get { return Category == ClinicalProblemsType.Allergy || Category == ClinicalProblemsType.Intolerance; }
        }
        #endregion

        #region Overrides

        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            // Every navigation request is accepted as targeting this row.
            return true;
        }

        #endregion

        /// <summary>
        /// Set the pass in data contract as the binding data contract
        /// </summary>
        public void SetCurrentClinicalProblems(ClinicalProblemsDataContract clinicalProblemsDataContract)
        {
            // Active is off and Loading is on while the record is swapped, and dirty flags are
            // cleared first so the load is not seen as an edit.
            Active = false;
            Loading = true;
            ClearDirtyFlags();

            Binding = clinicalProblemsDataContract;
            // Notes are rebuilt from the new record before the row becomes active again.
            BuildPatientNotes();

            Active = true;
            Loading = false;
        }

        #region Implement NavigationModel

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            // Rows cannot be filled by navigation; any navigation to one throws, and records come
            // in through SetCurrentModel.
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        #endregion

        #region Implement IPersistenceService
        /// <summary>
        /// Assign current form data context to in parameter dataContract
        /// </summary>
        /// <param name="dataContract">Data context being assigned</param>
        public override void AssignDataContext(ref ClinicalProblemsDataContract dataContract)
        {
            // Returns the bound record itself, so property edits already written into it are
            // included.
            dataContract = Binding;
        }

        #endregion

        public override void SetCurrentModel(ClinicalProblemsDataContract model)
        {
            // Loading a model uses the same steps as SetCurrentClinicalProblems.
            SetCurrentClinicalProblems(model);
        }

    }
}
