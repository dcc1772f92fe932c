/*
 * Gathers one or more medical conditions for a patient profile simulator and hands them to the
 * owning simulator view model. Load and Clear reset the editor. The user types condition names
 * into TagName, separated by TagDelimiter. DoSave splits that text into one
 * ProfileSimulatorMedicalConditionViewModel per name, matching each against search results in
 * ConditionsList, and passes the array to ProfileSimulatorViewModel. DoCancel only forwards to
 * that owner. Several section flags are fixed values, so the shared editor layout shows only the
 * condition-related parts.
 */
using Infrastructure.Common;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.WPF.ViewModelService.DirtyFlag;
using Infrastructure.WPF.ViewModelService.Event;
using Infrastructure.WPF.ViewModelService.Validation;
using Microsoft.Practices.Prism.Commands;
using Unity;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Note;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.ViewportManager;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using MedicalConditionDataContract = Pharmacy.DataContract.Patient.MedicalConditionDataContract;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    [System.ComponentModel.TypeConverter(typeof(ViewModelConverter<PatientProfileSimulatorMedicalConditionEditorViewModel, IPatientProfileSimulatorMedicalConditionEditorViewModel>))]
    public class PatientProfileSimulatorMedicalConditionEditorViewModel : PatientProfileSimulatorClinicalProblemBaseEditorViewModel<MedicalConditionDataContract>, IPatientProfileSimulatorMedicalConditionEditorViewModel
    {
        /// <summary>
        /// Passes this type's name and the controller factory to the base class; the search
        /// provider is set here so autocomplete works before Load is called.
        /// </summary>
        public PatientProfileSimulatorMedicalConditionEditorViewModel(Func<IPatientClinicalInformationController> controller)
            : base(typeof(PatientProfileSimulatorMedicalConditionEditorViewModel).Name, controller)
        {
            SearchProvider = new MedicalConditionSearchAutoCompleteProvider();
        }

        /// <summary>
        /// Receives the save and cancel results; while null, DoSave builds items and drops them,
        /// and DoCancel does nothing.
        /// </summary>
        public IProfileSimulatorViewModel ProfileSimulatorViewModel { get; set; }

        public void Load()
        {
            // Resets every editable field to its empty state so a reused editor shows no values
            // from the previous entry.
            ConditionsList.Clear();
            HasValidationError = false;
            TagName = ""; Category = MedicalConditionType.Undefined;
            ActiveDate = DateTime.MinValue; EndDate = null;
            ServiceLocationAddress = null; Responsible = null;
            ReportedDate = null; ReportedBy = ReporterType.Undefined;
            InformantFirstName = null; InformantLastName = null; InformantIdentifier = null;
            InformantRelation = null; InformantProfessionalType = null;
            // An empty property name tells bindings that every property changed; Category is then
            // also raised by name.
            RaisePropertyChanged(string.Empty);
            RaisePropertyChanged<MedicalConditionType>(() => Category);
            // TagName is now empty, so this re-evaluation disables Save through CanDoSave.
            SaveCommand.RaiseCanExecuteChanged();
        }

        public override bool CanDoSave()
        {
            // Save is enabled as soon as any text has been typed, whether or not it matches a
            // search result.
            return !string.IsNullOrEmpty(TagName); ;
        }

        public override void DoSave()
        {
            var result = new List<IProfileSimulatorMedicalConditionViewModel>();
            // Empty pieces between adjacent or trailing delimiters are dropped, so a doubled or
            // trailing delimiter does not create a blank condition; a name typed twice gives two
            // items.
            var tags = TagName.Split(new char[] { TagDelimiter }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var tag in tags)
            {
                // Takes the first search result whose Name equals the tag exactly, with case
                // counted; free text with no match leaves this null.
                var conditionSearchResult = ConditionsList.FirstOrDefault(o => o is MedicalConditionSearchResultDataContract && ((MedicalConditionSearchResultDataContract)o).Name == tag) as MedicalConditionSearchResultDataContract;

                // Each tag gets its own informant instance, but all of them carry the same values
                // from the form.
                var informant = new InformantDataContract()
                {
                    Type = ReportedBy,
                    ReportedDate = ReportedDate,
                    FirstName = InformantFirstName,
                    LastName = InformantLastName,
                    Identifier = InformantIdentifier,
                    Relation = InformantRelation == null ? null : new DataContractBase(InformantRelation.Value),
                    ProfessionalType = InformantProfessionalType
                };

                // Every tag shares the form's category, dates, informant and responsible values.
                // IsFromCdm is true only for a matched result whose type is not Personal.
                // Unmatched tags get an ItemCode built from Guid.Empty. Creation and modification
                // both use the current user and time.
                var medicalConditions = new MedicalConditionDataContract()
                {
                    Creation = DateTimeContext.UtcNow,
                    Modification = DateTimeContext.UtcNow,
                    CreationUserIdentifier = new UserIdentifierDataContract
                    {
                        UniqueId = ViewModelFactory.UserContextManager.Current.UserUid,
                        UserName = ViewModelFactory.UserContextManager.Current.FullName
                    },
                    ModificationUserIdentifier = new UserIdentifierDataContract
                    {
                        UniqueId = ViewModelFactory.UserContextManager.Current.UserUid,
                        UserName = ViewModelFactory.UserContextManager.Current.FullName
                    },
                    IsFromCdm = conditionSearchResult != null && conditionSearchResult.Type != EnumMedicalConditionSearchResultType.Personal,
                    ItemCode = RequestHelper.CreateRequest(conditionSearchResult != null ? conditionSearchResult.UniqueId : Guid.Empty),
                    Name = tag,
                    Note = new NoteDataContract()
                    {
                        Subject = new SubjectDataContract()
                        {
                            Name = tag
                        },
                        NoteDetails = new NoteDetailDataContract[0]
                    },
                    Type = Category,
                    Status = ClinicalInformationItemStatus.Active,
                    ActiveDate = ActiveDate,
                    EndDate = EndDate,
                    Informant = informant,
                    Responsible = Responsible
                };

                // A new view model is resolved from the container for each tag, then marked active
                // and given its contract.
                var vm = ViewModelFactory.ViewModelContainer.Resolve<ProfileSimulatorMedicalConditionViewModel>();
                vm.IsActive = true;
                vm.MedicalConditions = medicalConditions;
                result.Add(vm);
            }
            // The whole batch is handed over at once, in the order the tags were typed.
            if (ProfileSimulatorViewModel != null)
            {
                ProfileSimulatorViewModel.DoSaveMedicalCondition(result.ToArray());
            }
        }

        public override void DoCancel()
        {
            if (ProfileSimulatorViewModel != null)
            {
                ProfileSimulatorViewModel.DoCancelMedicalCondition();
            }
        }

        /// <summary>
        /// This and the flags below return constants, so the property-changed events raised from
        /// Category always read the same values.
        /// </summary>
        public bool IsSeveritySectionEnabled
        {
            get
            {
                return false;
            }
        }

        public bool IsConditionsPatientTypeVisible
        {
            get
            {
                return true;
            }
        }

        public bool IsSectionDateEnabled
        {
            get
            {
                return true;
            }
        }

        public bool IsSectionCertaintyEnabled
        {
            get
            {
                return false;
            }
        }

        public bool IsSectionAdverseReaction
        {
            get
            {
                return false;
            }
        }

        public bool IsAllergenTextBoxEnabled
        {
            get
            {
                return false;
            }
        }

        public bool IsConditionTextBoxEnabled
        {
            get
            {
                return true;
            }
        }

        public string EditorTitle
        {
            get { return Resources.PatientClinicalInformationItemEditorViewModel.MedicalConditionsLifestyle; }
        }

        public override string TagControlTitle
        {
            get { return Resources.PatientClinicalInformationItemEditorViewModel.Conditions; }
        }

        /// <summary>
        /// Depends on ConditionsList, yet it is re-raised from the TagName setter, so typing is
        /// what refreshes the details section.
        /// </summary>
        public bool IsSectionDetailEnabled
        {
            // False until search results have been loaded into ConditionsList.
            get { return ConditionsList != null && ConditionsList.Any(); }
        }

        private string _tagName;
        public override string TagName
        {
            get { return _tagName; }
            set
            {
                // Notifies only on a real change, and each change re-evaluates whether Save is
                // allowed.
                if (_tagName != value)
                {
                    _tagName = value;
                    RaisePropertyChanged(() => TagName);
                    RaisePropertyChanged(() => IsSectionDetailEnabled);
                    SaveCommand.RaiseCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// Severity and Certainty accept values, but their lists are always null, so there is
        /// nothing to choose from.
        /// </summary>
        public object Severity { get; set; }

        public object SeverityList
        {
            get { return null; }
        }

        public object Certainty { get; set; }

        public object CertaintyList
        {
            get { return null; }
        }



        private MedicalConditionType _category;
        public virtual MedicalConditionType Category
        {
            get { return _category; }
            set
            {
                // Comparing the enum values stops repeated assignments of the same category from
                // sending notifications.
                if (!_category.Equals(value))
                {
                    _category = value;
                    RaisePropertyChanged(() => Category);
                    RaisePropertyChanged(() => IsSectionAdverseReaction);
                    RaisePropertyChanged(() => IsSectionCertaintyEnabled);
                    SaveCommand.RaiseCanExecuteChanged();
                }
            }
        }


        private ObservableConcurrentCollection<EnumViewModel<MedicalConditionType>> _categoryList;
        public ObservableConcurrentCollection<EnumViewModel<MedicalConditionType>> CategoryList
        {
            get
            {
                // Built once on first read and cached; the filter leaves out
                // NoKnownMedicalConditions, so it cannot be picked as a category.
                return _categoryList ?? (_categoryList = EnumViewModel<MedicalConditionType>.GetItems(null, item => item != MedicalConditionType.NoKnownMedicalConditions));
            }
        }

        protected override bool IsNavigationTarget(ViewModelService.Navigation.NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            // Accepts every navigation request, so navigation always reaches OnNavigatedTo.
            return true;
        }

        protected override ViewModelService.Navigation.NavigationResult OnNavigatedTo(ViewModelService.Navigation.NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            // Opening this editor by navigation always throws, with the type and request kind in
            // the exception.
            throw new Infrastructure.Common.Exception.RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        /// <summary>
        /// clears this instance
        /// </summary>
        public void Clear()
        {
            // Active stays false and Loading stays true while fields are reset, and both are
            // restored only after Load finishes.
            this.Active = false;
            this.Loading = true;
            // Dirty flags are cleared before the reset, so a freshly cleared editor starts in a
            // clean, unchanged state.
            this.ClearDirtyFlags();
            IsNewOne = true;
            // Binding is replaced with a single blank contract whose status is Active and whose
            // ItemCode is empty.
            Binding = new List<MedicalConditionDataContract>() { 
                new MedicalConditionDataContract(){ ItemCode = new DataContractBase(), Status = ClinicalInformationItemStatus.Active} 
            };


            // Load runs while Active is false and Loading is true, so all of its field resets
            // happen inside that window.
            Load();
            this.Active = true;
            this.Loading = false;
        }
    }
}
