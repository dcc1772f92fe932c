/*
 * Adjusts the clinical-problem editor, mainly for allergies and intolerances. The allergy category
 * is kept in a private field. SetAllergyCategory fills it from the allergen type of the bound
 * record or of the chosen ingredient, and the category list, the enabled flag and the save check
 * then read it. When GetFirstIngredientThatIsNonDrug reports a non-drug ingredient, the list drops
 * None and the category can be picked on a new record. Saving needs complete category-specific
 * fields and reporter details, and refuting an existing allergy puts the form back to its stored
 * values.
 */
using System;
using System.Linq;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM.Enum;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.DIS;
using Pharmacy.Presentation.Module.Patient.Interface;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.Enum;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService;
using System.Windows.Controls;
using Pharmacy.Common;
using Pharmacy.DataContract.DIS;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.Services;
using Unity;
using DateTimeContext = Infrastructure.Common.DateTimeContext;
using InformationSystem = Pharmacy.DataContract.Patient.Enum.InformationSystem;

namespace Pharmacy.Presentation.Module.Patient.ViewModels.NL
{
    public class PatientDetailClinicalProblemEditorViewModelNL : PatientDetailClinicalProblemEditorViewModel
    {
        #region Fields

        /// <summary>
        /// Backing value for AllergyCategory. SetAllergyCategory writes this field directly, which
        /// skips the setter's notifications, and then raises its own.
        /// </summary>
        private AllergyCategory _allergyCategory;
        /// <summary>
        /// Rebuilt on every read of AllergyCategoryList, so this field only holds the list that was
        /// handed out last.
        /// </summary>
        private ObservableConcurrentCollection<EnumViewModel<AllergyCategory>> _allergyCategoryList;

        #endregion

        #region Constructors and Destructor

        public PatientDetailClinicalProblemEditorViewModelNL(Func<IPatientClinicalInformationController> controller,
            IAllergySearchAutoCompleteProvider searchProvider) : base(controller, searchProvider)
        {
        }

        #endregion

        #region Override Methods

        /// <summary>
        /// Acts only after loading, and only for an existing allergy or intolerance. When the
        /// problem is refuted, the fields return to the first bound record's values, or are cleared
        /// if nothing is bound, and then history and dirty flags are reset. When it is not refuted,
        /// only the update reason is cleared. In both cases the dependent properties and the save
        /// command are refreshed.
        /// </summary>
        protected override void RefuteUpdateResetView()
        {
            if (Loading)
            {
                return;
            }

            if (!IsAllergyIntolerance || IsNewOne)
            {
                return;
            }

            if (RefutedValue)
            {
                if (Binding == null || !Binding.Any())
                {
                    // With no bound record there is nothing to restore, so the fields get empty
                    // values: severity 0, no reaction, DateTime.MinValue and no certainty.
                    Severity = 0;
                    ReportedReaction = null;
                    ActiveDate = DateTime.MinValue;
                    Certainty = ClinicalProblemsCertainty.None;
                    NoteGridViewModel.SetCurrentNote(null);
                }
                else
                {
                    // Only the first bound record is used as the source of the stored values.
                    Severity = (Int32) Binding.First().Severity;
                    // ReportedReaction holds only an id, so a record without a reaction gives null
                    // instead of being dereferenced.
                    ReportedReaction = Binding.First().ReportedReaction != null
                        ? (Guid?) Binding.First().ReportedReaction.UniqueId
                        : null;
                    ActiveDate = Binding.First().ActiveDate;
                    Certainty = Binding.First().Certainty;
                    NoteGridViewModel.SetCurrentNote(Binding.First().Note);
                }

                // Runs after the values are restored, so the form ends up showing the stored state
                // with history and dirty flags reset.
                ResetHistory();
                ClearDirtyFlags();
            }
            else
            {
                UpdateReason = ClinicalProblemsUpdateReason.None;
                ClearDirtyFlags();
            }

            // refresh view
            RaisePropertyChanged(() => Certainty);
            RaisePropertyChanged(() => EnableModification);
            RaisePropertyChanged(() => IsSeverityListEnabled);
            RaisePropertyChanged(() => IsUpdateReasonVisible);
            RaisePropertyChanged(() => IsSaveEnabled);

            SaveCommand.RaiseCanExecuteChanged();
            // Notes can be edited only while the problem is not refuted.
            NoteGridViewModel.CanModify = !RefutedValue;
        }

        /// <summary>
        /// Editable only when at least one record is bound and the first one's system is not DIS. A
        /// null or empty binding disables the view.
        /// </summary>
        public override Boolean IsViewEnabled
        {
            get
            {
                return Binding != null && Binding.Any() &&
                       Binding.First().System != InformationSystem.DIS;
            }
        }

        public override Boolean IsHistoryVisible
        {
            get
            {
                // History needs an existing record, an active DIS and an allergy or intolerance,
                // so a new entry never shows it.
                return !IsNewOne && IsDisActivated && IsAllergyIntolerance;
            }
        }

        public override Boolean IsAdministrationRouteRequired
        {
            get
            {
                return false;
            }
        }

        public override Boolean IsSectionDescriptionRequired
        {
            get
            {
                return true;
            }
        }

        public override Boolean IsReporterInfoRequired
        {
            get
            {
                // Reporter details become required as soon as any reporter type other than None is
                // chosen.
                return ReportedBy != ReporterType.None;
            }
        }

        public override Boolean IsSaveEnabled
        {
            get
            {
                // The category gate passes in any of these cases. Condition needs a certainty and
                // a category other than None. Intolerance needs a category other than None, and
                // also a certainty when DIS is active. AdverseReaction passes whenever DIS is
                // inactive. Otherwise AdverseReaction needs a description, and, when
                // AdverseReactionFieldVisibleForDis is true, also a reaction and an active DIS.
                // Any defined category outside these three passes. Undefined never passes.
                Boolean valueToSave = ((Category == ClinicalProblemsType.Condition)
                                        && (ProblemsCertainty != ClinicalProblemsCertainty.None)
                                        && (AllergyCategory != AllergyCategory.None))

                                      || ((Category == ClinicalProblemsType.Intolerance)
                                        && (AllergyCategory != AllergyCategory.None)
                                        && (!this.ViewModelFactory.ApplicationContext.IsDisActivated() || (this.ViewModelFactory.ApplicationContext.IsDisActivated() && ProblemsCertainty != ClinicalProblemsCertainty.None)))
                                      || ((Category == ClinicalProblemsType.AdverseReaction)
                                          && ((AdverseReactionFieldVisibleForDis == false || AdverseReaction != null)
                                              && !String.IsNullOrEmpty(ReactionDescription)
                                              && (AdverseReactionFieldVisibleForDis == false ||
                                                  this.ViewModelFactory.ApplicationContext.IsDisActivated())))
                                        || ((Category == ClinicalProblemsType.AdverseReaction) && !this.ViewModelFactory.ApplicationContext.IsDisActivated())


                                      || ((Category != ClinicalProblemsType.Undefined) && (Category != ClinicalProblemsType.Condition)
                                          && (Category != ClinicalProblemsType.Intolerance) && (Category != ClinicalProblemsType.AdverseReaction));

                Boolean reporterInfoComplete;

                // Reporter details are checked only when the category gate passed, and each
                // reporter type needs its own fields. Inferred needs only a reported date.
                // PatientPhysician needs a date, both informant names and an identifier. Other
                // needs a date, both names and a relation. Any other case counts as incomplete.
                if (valueToSave)
                {
                    if (ReportedBy == ReporterType.None)
                    {
                        reporterInfoComplete = true;
                    }
                    else if ((ReportedBy == ReporterType.Inferred) && ReportedDate.HasValue)
                    {
                        reporterInfoComplete = true;
                    }
                    else if ((ReportedBy == ReporterType.PatientPhysician)
                             && ReportedDate.HasValue && !String.IsNullOrEmpty(InformantFirstName) &&
                                 !String.IsNullOrEmpty(InformantLastName) && !String.IsNullOrEmpty(InformantIdentifier))
                    {
                        reporterInfoComplete = true;
                    }
                    else if ((ReportedBy == ReporterType.Other) && ReportedDate.HasValue && !String.IsNullOrEmpty(InformantFirstName) &&
                                 !String.IsNullOrEmpty(InformantLastName))
                    {
                        reporterInfoComplete = InformantRelation.HasValue;
                    }
                    else
                    {
                        reporterInfoComplete = false;
                    }
                }
                else
                {
                    reporterInfoComplete = false;
                }

                // The base check receives the reporter result. Severity blocks saving only when it
                // is exactly 0 and required, so a null severity passes.
                valueToSave = IsClinicalProblemsPropertiesSet(reporterInfoComplete)
                              && (!Severity.HasValue || Severity != 0 || !IsSeverityRequired);

                // A new record also needs no validation errors or alerts and a non-empty TagName.
                // An existing record needs only the combined check.
                return (IsNewOne && !HasValidationError && !HasValidationAlert && valueToSave && !String.IsNullOrEmpty(TagName))
                    || (!IsNewOne && valueToSave);
            }
        }

        public override Boolean IsCategoryIntolerance
        {
            get
            {
                return Category == ClinicalProblemsType.Intolerance;
            }
        }

        public override Boolean ShowInfoTooltip
        {
            get
            {
                return IsAllergyIntolerance;
            }
        }

        public override Boolean IsAllergyCategoryVisible
        {
            get
            {
                return IsAllergyIntolerance;
            }
        }

        /// <summary>
        /// The category can be picked by hand only for a new allergy or intolerance whose
        /// ingredient lookup reports a non-drug ingredient. In every other case the value comes
        /// from SetAllergyCategory.
        /// </summary>
        public override Boolean IsAllergyCategoryEnabled
        {
            get
            {
                Boolean isNonDrugIngredientFound;
                GetFirstIngredientThatIsNonDrug(out isNonDrugIngredientFound);

                return IsAllergyIntolerance && IsNewOne && isNonDrugIngredientFound;
            }
        }

        public override AllergyCategory AllergyCategory
        {
            get { return _allergyCategory; }
            // Raising CanExecuteChanged makes the save command re-read IsSaveEnabled, which
            // depends on the category.
            set
            {
                _allergyCategory = value;

                RaisePropertyChanged(() => AllergyCategory);
                SaveCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Read-only views and categories outside Condition, Intolerance and AdverseReaction get an
        /// empty blackout list. For those three categories, every date from one day after now
        /// onward is blacked out, and an active date already in the future is pulled back to now.
        /// </summary>
        protected override void InitActiveBlackoutDates()
        {
            if (!EnableModification)
            {
                ActiveBlackoutDates = new CalendarDateRange[] { };
                                      
                return;
            }

            switch (Category)
            {
                case ClinicalProblemsType.Condition:
                case ClinicalProblemsType.Intolerance:
                case ClinicalProblemsType.AdverseReaction:
                    ActiveBlackoutDates = new CalendarDateRange[] {new CalendarDateRange(DateTimeContext.Now.AddDays(1), DateTime.MaxValue)};
                    if ((ActiveDate != null) && ActiveDate > DateTimeContext.Now)
                    {
                        ActiveDate = DateTimeContext.Now;
                    }
                    break;
                default:
                    ActiveBlackoutDates = new CalendarDateRange[] { };
                                          
                    break;
            }
        }

        protected override void InitReportedBy()
        {
            ReportedBy = ReporterType.Inferred;
            ReportedDate = DateTimeContext.UtcNow;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Built fresh on each read. It holds all enum values when no non-drug ingredient is found,
        /// otherwise every value except None, so the user has to pick a real category.
        /// </summary>
        public override ObservableConcurrentCollection<EnumViewModel<AllergyCategory>> AllergyCategoryList
        {
            get
            {
                Boolean isNonDrugIngredientFound;
                GetFirstIngredientThatIsNonDrug(out isNonDrugIngredientFound);
                AllergyCategory[] allergyCategories;
                if (!isNonDrugIngredientFound)
                {
                    allergyCategories = EnumHelper<AllergyCategory>.GetValues();
                }
                else
                {
                    allergyCategories =
                        EnumHelper<AllergyCategory>.GetValuesExcept(
                            new[] {AllergyCategory.None});
                }
                _allergyCategoryList = EnumViewModel<AllergyCategory>.GetItems(allergyCategories, null);

                return _allergyCategoryList;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// A new record takes the allergen type code from the non-drug ingredient if one is found,
        /// otherwise from the selected ingredient. An existing record first reads the allergen type
        /// through the bound record's AllergenTypeDetailUniqueId, skipped when that is null or
        /// Guid.Empty. The resulting code is then matched against the enum descriptions.
        /// </summary>
        protected override void SetAllergyCategory()
        {
            String allergenTypeCode = String.Empty;

            if (IsNewOne)
            {
                Boolean isNonDrugIngredientFound;
                IngredientDataContract firstIngredient = GetFirstIngredientThatIsNonDrug(out isNonDrugIngredientFound);
                IngredientDataContract ingredient = isNonDrugIngredientFound ? firstIngredient : GetCurrentSelectedIngredient();
                if (ingredient != null)
                {
                    allergenTypeCode = ingredient.AllergenType.Code;
                }
            }
            else
            {

                if ((Binding != null) && Binding.Any())
                {
                    //verify if we have AllergenTypeDetailUniqueId
                    if (Binding.First().AllergenTypeDetailUniqueId != null
                        && (Binding.First().AllergenTypeDetailUniqueId != Guid.Empty))
                    {
                        if (Binding.First().AllergenTypeDetailUniqueId != null)
                            allergenTypeCode = Controller.ReadAllergenTypeForAllergenTypeDetail(
                                (Guid)Binding.First().AllergenTypeDetailUniqueId).Code;
                    }
                }


                // An empty code here means the bound record gave no allergen type detail, so the
                // selected ingredient is tried instead.
                if (allergenTypeCode == String.Empty)
                {

                    IngredientDataContract ingredient = GetCurrentSelectedIngredient();


                    if (ingredient != null)
                    {
                        allergenTypeCode = ingredient.AllergenType.Code;
                    }
                }

                
            }
            // Written to the field rather than the property, so the notifications below are raised
            // here. The list is refreshed too, because its contents depend on the ingredient.
            _allergyCategory =
                    EnumHelper<AllergyCategory>.GetEnumByDescription(allergenTypeCode);

            RaisePropertyChanged(() => AllergyCategoryList);
            RaisePropertyChanged(() => AllergyCategory);
            RaisePropertyChanged(() => IsAllergyCategoryEnabled);
        }

        /// <summary>
        /// Returns null when there is no detail, and the detail id when there is no item code.
        /// Otherwise it reads the ingredient for the item code and returns null if that
        /// ingredient's allergen type code equals the description of AllergyCategory.None.
        /// </summary>
        protected override Guid? GetAllergenTypeDetailUniqueId(AllergenTypeDetailDataContract allergenTypeDetail,
            DataContractBase itemCode)
        {
            if (allergenTypeDetail == null)
            {
                return null;
            }

            if (itemCode == null)
            {
                return allergenTypeDetail.UniqueId;
            }

            // If the code is one of the non drug ingredient we cannot save the allergen type detail
            IngredientDataContract ingredient = Controller.ReadIngredient(new DataContractBase(itemCode.UniqueId));
            if (ingredient != null && ingredient.AllergenType.Code ==
                EnumHelper<AllergyCategory>.GetEnumDescription(AllergyCategory.None))
            {
                return null;
            }
            return allergenTypeDetail.UniqueId;
        }

        /// <summary>
        ///     Allergy intolerance can have a allergen type detail and and no ingredient
        ///     in that cases we need to build the allergen type detail based on the
        ///     type to be able to save the allergy
        /// </summary>
        protected override AllergenTypeDetailDataContract GetAllergenTypeDetailForAllergyIntoleranceWithoutIngredient(
            ClinicalProblemsType clinicalProblemsType)
        {
            AllergenTypeDetailDataContract allergenTypeDetail = null;

            AllergyIntoleranceType? allergyIntoleranceType = null;
            // Each category maps to its intolerance or allergy variant through
            // IsCategoryIntolerance. For example, NonMedicinal with an Intolerance category gives
            // NonMedicinalIntolerance. None, or any other value, leaves the type null, and then
            // null is returned without asking the controller.
            switch (AllergyCategory)
            {
                case AllergyCategory.Drug:
                    allergyIntoleranceType = IsCategoryIntolerance
                        ? AllergyIntoleranceType.DrugIntolerance
                        : AllergyIntoleranceType.DrugAllergy;
                    break;
                case AllergyCategory.NonMedicinal:
                    allergyIntoleranceType = IsCategoryIntolerance
                        ? AllergyIntoleranceType.NonMedicinalIntolerance
                        : AllergyIntoleranceType.NonMedicinalAllergy;
                    break;
                case AllergyCategory.Other:
                    allergyIntoleranceType = IsCategoryIntolerance
                        ? AllergyIntoleranceType.OtherIntolerance
                        : AllergyIntoleranceType.OtherAllergy;
                    break;
            }

            if (allergyIntoleranceType != null)
            {
                allergenTypeDetail = Controller.ReadAllergenTypeDetailByStandardType((AllergyIntoleranceType)allergyIntoleranceType);
            }

            return allergenTypeDetail;
        }
        #endregion
    }
}
