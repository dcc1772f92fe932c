/*
 * Editor for adding clinical problems, titled as allergies and intolerances, to a patient profile
 * simulator. Clear resets the bound data to one new active problem and calls Load, which empties
 * every input field. The user types one or more tags into TagName, split by TagDelimiter, and
 * picks a category, certainty and severity. Each setter of these re-evaluates SaveCommand through
 * CanDoSave. DoSave turns each tag into a separate ClinicalProblemsDataContract wrapped in a
 * resolved view model and hands the batch to ProfileSimulatorViewModel. The severity and certainty
 * lists are read from the controller on first access.
 */
using Infrastructure.Common;
using Infrastructure.Common.Exception;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Message;
using Infrastructure.WPF.ViewModelService.DirtyFlag;
using Infrastructure.WPF.ViewModelService.Validation;
using Microsoft.Practices.Prism.Commands;
using Unity;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.Interface;
using Pharmacy.Presentation.Module.Patient.ViewModels.Resources;
using DataContractPatient = Pharmacy.DataContract.Patient;
using PresentationContract = Pharmacy.Presentation.Container.Interface.Patient;
using PresentationInterface = Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.DataContract.Common;
using Pharmacy.Presentation.Services;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.ViewModelService.Event;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.ViewModel.Interface;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Threading;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    using System.Runtime.InteropServices;
    using System.Windows.Data;

    using Infrastructure.DataContract.Enum;


    using ReportedByType = DataContractPatient.ReporterType;

    [TypeConverter(typeof(ViewModelConverter<PatientProfileSimulatorClinicalProblemEditorViewModel, IPatientProfileSimulatorClinicalProblemEditorViewModel>))]
    public class PatientProfileSimulatorClinicalProblemEditorViewModel : PatientProfileSimulatorClinicalProblemBaseEditorViewModel<ClinicalProblemsDataContract>, IPatientProfileSimulatorClinicalProblemEditorViewModel
    {
        /// <summary>
        /// Passes its own type name and the controller factory to the base class and keeps the
        /// allergy search provider for tag lookup.
        /// </summary>
        public PatientProfileSimulatorClinicalProblemEditorViewModel(IAllergySearchAutoCompleteProvider searchProvider, Func<IPatientClinicalInformationController> controller)
            : base(typeof(PatientProfileSimulatorClinicalProblemEditorViewModel).Name, controller)
        {
            SearchProvider = searchProvider;
        }

        /// <summary>
        /// Returns every field to its empty state. It does not reset the severity and certainty
        /// lists, which stay loaded.
        /// </summary>
        public void Load()
        {
            AllergensList.Clear();

            HasValidationError = false;

            TagName = "";

            // Severity becomes 0, not null, so a save without a change casts 0 to
            // ClinicalProblemsSeverity instead of taking the Undefined branch in DoSave.
            Severity = 0;
            Category = ClinicalProblemsType.Undefined;
            Certainty = ClinicalProblemsCertainty.Undefined;
            ActiveDate = DateTime.MinValue;
            ServiceLocationAddress = null;
            Responsible = null;

            ReportedDate = null;
            ReportedBy = ReportedByType.Undefined;
            InformantFirstName = null;
            InformantLastName = null;
            InformantIdentifier = null;
            InformantRelation = null;
            InformantProfessionalType = null;

            // An empty property name tells WPF bindings that every property changed, so all fields
            // reset above refresh at once.
            RaisePropertyChanged(string.Empty);
            RaisePropertyChanged(() => Category);

            // TagName is now empty, so CanDoSave returns false and the save button disables.
            SaveCommand.RaiseCanExecuteChanged();
        }

        public IProfileSimulatorViewModel ProfileSimulatorViewModel { get; set; }

        #region ProfileSimulatorViewModel Override Methods

        /// <summary>
        /// Category Undefined never saves. Condition needs a certainty other than Undefined. Every
        /// other category saves without one. In all cases TagName must be non-empty. For example,
        /// Condition with Undefined certainty and TagName "x" gives false. A TagName made only of
        /// delimiters passes here but yields no tags in DoSave.
        /// </summary>
        public override bool CanDoSave()
        {
            return
                ((this.Category == ClinicalProblemsType.Condition && this.Certainty != ClinicalProblemsCertainty.Undefined) ||
                 this.Category == ClinicalProblemsType.Immunization || this.Category == ClinicalProblemsType.AdverseReaction ||
                 (this.Category != ClinicalProblemsType.Undefined && this.Category != ClinicalProblemsType.Condition && this.Category != ClinicalProblemsType.Immunization && this.Category != ClinicalProblemsType.AdverseReaction)) &&
                !string.IsNullOrEmpty(this.TagName);
        }

        public override void DoSave()
        {
            IngredientDataContract ingredientApproved = null;
            
            List<IProfileSimulatorClinicalProblemViewModel> clinicalProblems = new List<IProfileSimulatorClinicalProblemViewModel>();
            // RemoveEmptyEntries drops the empty pieces left by leading, trailing or doubled
            // delimiters, so each remaining tag becomes one problem. Repeated tags produce
            // repeated problems.
            string[] tags = TagName.Split(new[] { TagDelimiter }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < tags.Length; i++)
            {
                string tag = tags[i];
                // A tag is matched first against allergen search results by exact Name. The first
                // match wins.
                var foundAllergen = AllergensList.FirstOrDefault(o => o is AllergenSearchResultDataContract && ((AllergenSearchResultDataContract)o).Name == tag) as AllergenSearchResultDataContract;
                Request<DataContractBase> itemCode = RequestHelper.CreateRequest(foundAllergen == null ? Guid.Empty : foundAllergen.UniqueId);
                if (foundAllergen == null)
                {
                    // With no allergen match, the tag is tried against ingredients by their
                    // current name. If neither matches, the item code holds Guid.Empty.
                    ingredientApproved = AllergensList.FirstOrDefault(o => o is IngredientDataContract && ((IngredientDataContract)o).Name.Current == tag) as IngredientDataContract;
                    itemCode = RequestHelper.CreateRequest(ingredientApproved == null ? Guid.Empty : ingredientApproved.UniqueId);
                }
                // Every problem in one save gets its own informant object, built from the same
                // informant fields.
                var informant = new InformantDataContract
                {
                    Type = ReportedBy,
                    ReportedDate = ReportedDate,
                    FirstName = InformantFirstName,
                    LastName = InformantLastName,
                    Identifier = InformantIdentifier,
                    Relation = InformantRelation.HasValue ? new DataContractBase(InformantRelation.Value) : null,
                    ProfessionalType = InformantProfessionalType
                };
                // Both creation and modification are stamped with the current user and UtcNow.
                // IsFromCdm is true only when the tag matched an allergen or ingredient.
                var data = new ClinicalProblemsDataContract
                {
                    Creation = Infrastructure.Common.DateTimeContext.UtcNow,
                    Modification = Infrastructure.Common.DateTimeContext.UtcNow,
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
                    IsFromCdm = (foundAllergen != null || ingredientApproved != null),
                    ItemCode = itemCode,
                    Name = tag,
                    Note = new Pharmacy.DataContract.Note.NoteDataContract
                    {
                        Subject = new Pharmacy.DataContract.Note.SubjectDataContract
                        {
                            Name = tag
                        },
                        NoteDetails = new Pharmacy.DataContract.Note.NoteDetailDataContract[0]
                    },

                    #region ClinicalProblemsDataContract specific
                    Severity = Severity.HasValue ? (ClinicalProblemsSeverity)Severity.Value : ClinicalProblemsSeverity.Undefined,
                    Type = this.Category,
                    Certainty = this.Certainty,
                    Status = Pharmacy.DataContract.Patient.ClinicalInformationItemStatus.Active,
                    ActiveDate = this.ActiveDate,
                    Refute = false,

                    #endregion


                    Informant = informant,
                    Responsible = Responsible,
                    AdverseReaction = null,
                };
                // A fresh clinical problem view model is resolved from the container for each tag,
                // so the batch holds distinct instances.
                var profileSimulatorViewModel = ViewModelFactory.ViewModelContainer.Resolve<IProfileSimulatorClinicalProblemViewModel>();
                profileSimulatorViewModel.SetProfileSimulatorClinicalProblemData(data);
                clinicalProblems.Add(profileSimulatorViewModel);

            }

            // With no ProfileSimulatorViewModel set, the built problems are discarded and nothing
            // is saved.
            if (ProfileSimulatorViewModel != null)
            {
                ProfileSimulatorViewModel.DoSaveClinicalProblem(clinicalProblems.ToArray());
            }
        }

        public override void DoCancel()
        {
            if (ProfileSimulatorViewModel != null)
            {
                ProfileSimulatorViewModel.DoCancelClinicalProblem();
            }
        }

        #endregion

        #region Control View Models

        public bool IsSeveritySectionEnabled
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
                return false;
            }
        }

        /// <summary>
        /// Certainty is disabled for adverse reactions. This matches CanDoSave, which does not
        /// require a certainty for that category.
        /// </summary>
        public bool IsSectionCertaintyEnabled
        {
            get { return !IsSectionAdverseReaction; }
        }

        public bool IsSectionAdverseReaction
        {
            get
            {
                return this.Category == ClinicalProblemsType.AdverseReaction;
            }
        }

        public bool IsAllergenTextBoxEnabled
        {
            get
            {
                return true;

            }
        }

        public bool IsConditionTextBoxEnabled
        {
            get
            {
                return false;
            }
        }

        public string EditorTitle
        {
            get
            {
                return Resources.PatientClinicalInformationItemEditorViewModel.AllergiesIntolerances;
            }
        }

        public override string TagControlTitle
        {
            get { return Resources.PatientClinicalInformationItemEditorViewModel.Allergens; }
        }

        #endregion

        #region Data Binding methods

        /// <summary>
        /// True only when the allergen list holds at least one entry. The TagName setter raises it
        /// so the binding rechecks after typing.
        /// </summary>
        public bool IsSectionDetailEnabled
        {
            get
            {
                return AllergensList != null && AllergensList.Any();
            }
        }



        private string _tagName;
        /// <summary>
        /// Notifications and the save recheck fire only when the text actually changes.
        /// </summary>
        public override string TagName
        {
            get
            {
                return _tagName;
            }
            set
            {
                if (_tagName != value)
                {
                    _tagName = value;
                    RaisePropertyChanged(() => TagName);
                    RaisePropertyChanged(() => IsSectionDetailEnabled);
                    SaveCommand.RaiseCanExecuteChanged();
                }
            }
        }

        private int? _severity;
        public virtual int? Severity
        {
            get
            {
                return _severity;
            }
            set
            {
                if (_severity != value)
                {
                    _severity = value;
                    RaisePropertyChanged(() => Severity);
                    SaveCommand.RaiseCanExecuteChanged();
                }
            }
        }

        private ListItemDataContract[] _severityList;
        /// <summary>
        /// The first read triggers the controller load. A list returned at once is given back by
        /// this same read.
        /// </summary>
        public ListItemDataContract[] SeverityList
        {
            get
            {
                if (_severityList == null)
                {
                    LoadSeverityList(false);
                }
                return _severityList;
            }
        }

        /// <summary>
        /// ReadAllSeverities gets a callback that stores a list with notification, so the binding
        /// re-reads it. A list returned directly is stored without notification because the getter
        /// is about to return it.
        /// </summary>
        private void LoadSeverityList(bool raisePropertyChanged)
        {
            var services = Controller.ReadAllSeverities(severityList => UpdateSeverityList(severityList, true));
            if (services != null)
            {
                UpdateSeverityList(services, raisePropertyChanged);
            }
        }

        private void UpdateSeverityList(ListItemDataContract[] severities, bool raisePropertyChanged)
        {
            _severityList = severities;
            if (raisePropertyChanged)
            {
                RaisePropertyChanged(() => SeverityList);
            }
        }


        private ClinicalProblemsType _category;
        /// <summary>
        /// Changing the category also refreshes the adverse-reaction and certainty-section flags
        /// and the save button, since all three depend on it.
        /// </summary>
        public virtual ClinicalProblemsType Category
        {
            get
            {
                return _category;
            }
            set
            {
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

        /// <summary>
        /// A new collection is built on every read. VitalSign is excluded and items are sorted by
        /// their display text.
        /// </summary>
        public ObservableConcurrentCollection<EnumViewModel<ClinicalProblemsType>> CategoryList
        {
            get
            {
                return new ObservableConcurrentCollection<EnumViewModel<ClinicalProblemsType>>(EnumViewModel<ClinicalProblemsType>.GetItems(new Pharmacy.Presentation.Converter.ClinicalProblemsTypeConverter()).Where(t => t.Value != ClinicalProblemsType.VitalSign).OrderBy(t => t.Text).ToList());
            }
        }

        private ClinicalProblemsCertainty _certainty;
        /// <summary>
        /// Unlike Category, this setter has no equality check, so it notifies and rechecks save on
        /// every assignment.
        /// </summary>
        public virtual ClinicalProblemsCertainty Certainty
        {
            get
            {
                return _certainty;
            }
            set
            {
                _certainty = value;
                RaisePropertyChanged(() => Certainty);
                SaveCommand.RaiseCanExecuteChanged();
            }
        }

        private ObservableConcurrentCollection<EnumViewModel<ClinicalProblemsCertainty>> _certaintyList;
        public ObservableConcurrentCollection<EnumViewModel<ClinicalProblemsCertainty>> CertaintyList
        {
            get
            {
                if (_certaintyList == null)
                {
                    LoadCertaintyList(false);
                }
                return _certaintyList;
            }
        }

        /// <summary>
        /// Same direct-return and callback pattern as LoadSeverityList, for the certainty list.
        /// </summary>
        private void LoadCertaintyList(bool raisePropertyChanged)
        {
            var certainties = Controller.ReadAllCertainties(certaintyList => UpdateCertaintyList(certaintyList, true));
            if (certainties != null)
            {
                UpdateCertaintyList(certainties, raisePropertyChanged);
            }
        }

        private void UpdateCertaintyList(ListItemDataContract[] certainties, bool raisePropertyChanged)
        {
            // The list items from the controller are turned into enum view models for binding.
            _certaintyList = EnumViewModel<ClinicalProblemsCertainty>.GetItems(certainties);
            if (raisePropertyChanged)
            {
                RaisePropertyChanged(() => CertaintyList);
            }
        }

        #endregion
        
        #region Unwanted inherited methods from PatientClinicalBaseEnumEditorViewModel

        /// <summary>
        /// Every navigation request is accepted as targeting this view.
        /// </summary>
        protected override bool IsNavigationTarget(NavigationRequestType requestType, Pharmacy.Presentation.ViewportManager.ViewParameterCollection parameterCollection)
        {
            return true;
        }

        /// <summary>
        /// Any navigation that reaches this view throws RequestNavigateDeprecatedException with the
        /// type and request name, even though IsNavigationTarget accepts all requests.
        /// </summary>
        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, Pharmacy.Presentation.ViewportManager.ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        #endregion
            
        #region IPatientSyncClinicalInformationEditorViewModel

        /// <summary>
        /// Prepares the editor for a new entry. Active is false and Loading is true while dirty
        /// flags are cleared, the binding is replaced and Load resets the fields. Only then is the
        /// view model marked active and finished loading again.
        /// </summary>
        public void Clear()
        {
            Active = false;
            Loading = true;

            ClearDirtyFlags();

            IsNewOne = true;
            // The binding becomes a single new problem with an empty item code and Active status.
            Binding = new List<DataContractPatient.ClinicalProblemsDataContract>
            {
                new DataContractPatient.ClinicalProblemsDataContract
                {
                    ItemCode = new DataContractBase(),
                    Status = DataContractPatient.ClinicalInformationItemStatus.Active
                }
            };
            // Resetting the invalid strings to an empty array clears any earlier validation input.
            ListOfInvalidString = new string[0];
            Load();

            Active = true;
            Loading = false;
        }

        #endregion
    }
}
