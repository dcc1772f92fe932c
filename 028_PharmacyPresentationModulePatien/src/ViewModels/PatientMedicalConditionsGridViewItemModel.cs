/*
 * Wraps a single medical condition data contract as one grid row and exposes its fields to the
 * view. A record is loaded through SetCurrentModel or SetCurrentMedicalCondition, which suspend
 * the row, clear dirty flags, assign Binding and rebuild the note rows. Assigning Binding also
 * looks up the matching CDM medical condition through the grid view model held in
 * PatientMedicalConditionsGridViewModel, so that property should be set first. Most properties
 * read straight from Binding, while the IsActive setter writes the status back and asks the grid
 * and the patient header to refresh. RefreshDataModel, SetDirtyRow and OnLanguageChange push
 * change notifications so bindings re-read the values.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using Infrastructure.Common.Exception;
using Microsoft.Practices.Prism.ViewModel;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using Pharmacy.DataContract.Note;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Patient.Enum;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.Converter;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{

    /// <summary>  
    /// PatientMedicalConditionsGridViewItemModel implements the General item behavior  
    /// </summary>  
    public class PatientMedicalConditionsGridViewItemModel
            : GridViewItemModel<MedicalConditionDataContract>, IPatientMedicalConditionsGridViewItemModel
    {
        /// <summary>
        /// Filled only by the Binding setter; when it is not null, BindingName shows its current
        /// name instead of Binding.Name.
        /// </summary>
        private Infrastructure.DataContract.CDM.MedicalConditionDataContract _cdmMedicalCondition;

        /// <summary>  
        /// Delegate to edit items  
        /// </summary>  
        public Action EditItem;

        /// <summary>
        /// May be null, and every use checks for that, but the CDM lookup in the Binding setter
        /// only happens if this is assigned before Binding.
        /// </summary>
        public IPatientMedicalConditionsGridViewModel PatientMedicalConditionsGridViewModel { get; set; }

        public PatientMedicalConditionsGridViewItemModel() : base(typeof(PatientMedicalConditionsGridViewItemModel).Name)
        {
        }

        public override MedicalConditionDataContract Binding
        {
            get
            {
                return base.Binding;
            }
            set
            {
                // The base value is stored first so the Binding reads below see the new contract.
                base.Binding = value;
                if (Binding.ItemCode != null)
                {
                    // An item code whose unique id is Guid.Empty is treated as having no CDM
                    // entry, so no lookup is made.
                    if (!Binding.ItemCode.UniqueId.Equals(Guid.Empty)
                        && PatientMedicalConditionsGridViewModel != null)
                    {
                        _cdmMedicalCondition = PatientMedicalConditionsGridViewModel.GetMedicalCondition(Binding.ItemCode);
                    }
                }
            }
        }

        /// <summary>
        /// Raises change notifications for the displayed columns so bindings re-read them after the
        /// contract's content changes without Binding being reassigned.
        /// </summary>
        public override void RefreshDataModel()
        {
            // Presentation dependents  
            RaisePropertyChanged(() => IsFromCdm);
            RaisePropertyChanged(() => Name);
            RaisePropertyChanged(() => CategoryList);
            RaisePropertyChanged(() => Category);
            RaisePropertyChanged(() => IsActive);
            // Data dependents  
            RaisePropertyChanged(() => Note);
            RaisePropertyChanged(() => LastUpdate);
            RaisePropertyChanged(() => Username);
            RaisePropertyChanged(() => ShowNote);
            RaisePropertyChanged(() => System);
            RaisePropertyChanged(() => SystemName);
            RaisePropertyChanged(() => ShowVigilance);
        }

        /// <summary>
        /// Name and SystemName are re-read so they pick up the new culture, and the category texts
        /// are relocalized in place through the converter, so Category then returns text in the new
        /// language.
        /// </summary>
        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);
            RaisePropertyChanged(() => Name);
            RaisePropertyChanged(() => SystemName);
            EnumViewModel<MedicalConditionType>.RefreshLocalization(CategoryList, new MedicalConditionTypeConverter());
        }

        /// <summary>
        /// Each editable column is passed to HandleDirtyFlag and then announced. ShowVigilance is
        /// only announced and never flagged dirty.
        /// </summary>
        public override void SetDirtyRow()
        {
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => IsFromCdm));
            RaisePropertyChanged(() => IsFromCdm);
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => Name));
            RaisePropertyChanged(() => Name);
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => Category));
            RaisePropertyChanged(() => Category);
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

        #region Properties (Data dependents)
        /// <summary>
        /// Read-only and taken directly from the contract.
        /// </summary>
        public virtual bool IsFromCdm
        {
            get { return Binding.IsFromCdm; }
        }

        public virtual bool ShowVigilance
        {
            get
            {
                return Binding.IsBindToVigilance;
            }
        }
        #endregion
        #region Properties (Presentation dependents)
        /// <summary>
        /// Created lazily on first read and then reused for the row's lifetime, so OnLanguageChange
        /// relocalizes this same instance.
        /// </summary>
        private ObservableConcurrentCollection<EnumViewModel<MedicalConditionType>> _categoryList;
        /// <summary>
        /// Medical Condition Category
        /// </summary>
        public ObservableConcurrentCollection<EnumViewModel<MedicalConditionType>> CategoryList
        {
            get
            {
                // NoKnownMedicalConditions is filtered out, so a row of that type finds no match
                // in Category and shows an empty string.
                return _categoryList ?? (_categoryList = new ObservableConcurrentCollection<EnumViewModel<MedicalConditionType>>
                        (EnumViewModel<MedicalConditionType>.GetItems(null, item => !item.Equals(MedicalConditionType.NoKnownMedicalConditions))));
            }
        }

        public virtual string BindingName
        {
            get 
            {
                // The CDM name takes precedence; Binding.Name is used only when the lookup found
                // nothing or was never made.
                if(_cdmMedicalCondition != null)
                    return _cdmMedicalCondition.Name.Current;

                return Binding.Name;
            }
        }

        /// <summary>  
        /// Category name  
        /// </summary>  
        public virtual string Category
        {
            get
            {
                // Matches Binding.Type against the list values. For example, a type of
                // NoKnownMedicalConditions is not in the list, so category is null and
                // string.Empty is returned.
                var category = CategoryList.FirstOrDefault(i => i.Value == Binding.Type);

                return category == null ? string.Empty : category.Text;
            }
        }

        public virtual bool IsActive
        {
            set
            {
                // The setter acts only when the value changes the state: Inactive with true, or
                // Active with false. A status other than Active or Inactive is left unchanged,
                // although the getter reports it as active.
                if ((Binding.Status.Equals(ClinicalInformationItemStatus.Inactive) && value)
                    || (Binding.Status.Equals(ClinicalInformationItemStatus.Active) && !value))
                {
                    // The row is flagged dirty before the status is written, and the grid and
                    // header are refreshed after it, so they read the new status.
                    HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => IsActive));

                    Binding.Status = value ? ClinicalInformationItemStatus.Active : ClinicalInformationItemStatus.Inactive;
                    RaisePropertyChanged(() => IsActive);
                    if (PatientMedicalConditionsGridViewModel != null)
                    {
                        PatientMedicalConditionsGridViewModel.RefreshGrid();
                    }
                    RefreshPatientHeader();
                }
            }
            get
            {
                return !Binding.Status.Equals(ClinicalInformationItemStatus.Inactive);
            }
        }

        private void RefreshPatientHeader()
        {
            // Loading is true while SetCurrentMedicalCondition runs, so loading a record does not
            // trigger header refreshes.
            if (PatientMedicalConditionsGridViewModel != null && !Loading)
            {
                PatientMedicalConditionsGridViewModel.RefreshPatientHeader();
            }
        }

        public bool IsActiveEnabled
        {
            get
            {
                // Editing is always allowed unless the QC province is activated. In that case it
                // is only allowed for rows whose system is not DIS.
                return !ViewModelFactory.ApplicationContext.IsDisProvinceActivated(EnumCanadaProvince.Quebec)
                    || ( Binding != null && !Binding.System.Equals(InformationSystem.DIS));
            }
        }

        /// <summary>
        /// Medication Note
        /// </summary>
        public Pharmacy.DataContract.Note.NoteDataContract Note
        {
            get { return Binding.Note; }
            set
            {
                // After the note is replaced, HasNote and PatientNotes are recomputed so the note
                // indicator and list follow it.
                Binding.Note = value;

                RaisePropertyChanged(() => Note);
                RaisePropertyChanged(() => HasNote);
                BuildPatientNotes();
            }
        }

        private void BuildPatientNotes()
        {
            // The collection is always replaced, so a row without a note or note details ends up
            // with an empty list rather than stale entries.
            PatientNotes = new ObservableCollection<PatientNoteViewModel>();

            if (Binding.Note == null || Binding.Note.NoteDetails == null)
                return;

            // Details are shown oldest first, and inferred ones are skipped. For example, details
            // created at 9:00 (inferred) and 10:00 produce one entry, the 10:00 one.
            foreach (var nd in Binding.Note.NoteDetails.OrderBy(nd => nd.CreationDate))
            {
                if (!nd.Inferred)
                {
                    PatientNotes.Add(new PatientNoteViewModel(ViewModelFactory.ApplicationContext.ActiveCultureName, ViewModelFactory.ApplicationContext.ActiveProvince, nd));
                }
            }
            RaisePropertyChanged(() => PatientNotes);
        }

        private ObservableCollection<PatientNoteViewModel> _patientNotes;
        public ObservableCollection<PatientNoteViewModel> PatientNotes
        {
            get
            {
                return _patientNotes;
            }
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
                // Depends on Note; this reports only whether active note details exist, not
                // whether a note object is present.
                return Note.HasActiveNoteDetails();
            }
        }

        public DateTime? LastUpdate
        {
            // The stored modification time is shown in the local time zone.
            get { return Binding.Modification.ToLocalTime(); }
        }

        public string Username
        {
            get { return Binding.ModificationUserIdentifier.UserName; }
        }

        private bool _showNote;
        public bool ShowNote
        {
            get { return _showNote; }
            set
            {
                // Repeating the same value raises no notification.
                if (_showNote == value) return;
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
                // Localized text for System, which is why OnLanguageChange re-raises it.
                return EnumHelper<InformationSystem>.GetLocalizedText(System);
            }
        }

        public DateTime ActiveDate
        {
            get { return Binding.ActiveDate; }
        }

        public DateTime? EndDate
        {
            get { return Binding.EndDate; }
        }

        public bool IsExpired
        {
            get { return Binding.IsExpired(); }
        }

        #endregion

        /// <summary>
        /// Every navigation request is accepted as targeting this row.
        /// </summary>
        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            return true;
        }

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            // Any navigation that reaches the row throws, so rows must be loaded through
            // SetCurrentModel rather than by navigation.
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        public override void AssignDataContext(ref MedicalConditionDataContract dataContract)
        {
            // Hands the caller the current Binding through the ref parameter.
            dataContract = Binding;
        }

        public void SetCurrentMedicalCondition(MedicalConditionDataContract medicalConditionDataContract)
        {
            // Deactivating and marking Loading before Binding changes keeps the assignment's side
            // effects, such as the header refresh, from firing while the row is being filled.
            Active = false;
            Loading = true;
            // Clears dirty flags from the previously shown record so they do not carry over to the
            // new one.
            ClearDirtyFlags();
            Binding = medicalConditionDataContract;
            // Must follow the Binding assignment because it reads Binding.Note.
            BuildPatientNotes();
            Active = true;
            Loading = false;
        }

        public override void SetCurrentModel(MedicalConditionDataContract model)
        {
            // The base-class entry point delegates to the same loading sequence.
            SetCurrentMedicalCondition(model);
        }
    }

}
