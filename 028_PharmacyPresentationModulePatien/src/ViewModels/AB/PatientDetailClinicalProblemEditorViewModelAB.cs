/*
 * Drives an editor for clinical problems (allergy, intolerance, adverse reaction, directive and
 * other categories) by overriding the base editor's visibility, enabling and validation
 * properties. Most flags come from IsAllergyIntolerance, IsNewOne, Refute, IsDirty and Category,
 * and the first record in Binding supplies stored values for existing items. The class holds its
 * own update reason and allergy category, and the Controller fills the lists for both. Setting
 * UpdateReason, or calling HandleDirtyFlag, re-raises IsUpdateReasonVisible and IsSaveEnabled and
 * refreshes SaveCommand. RefuteUpdateResetView reacts to refute toggling by restoring or clearing
 * edited fields and then clearing dirty flags.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;

using Infrastructure.Common;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract;

using Microsoft.Practices.Prism.ViewModel;

using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Patient.Enum;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.Interface;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Module.Patient.ViewModels.AB
{
    public class PatientDetailClinicalProblemEditorViewModelAB : PatientDetailClinicalProblemEditorViewModel
    {
        #region Fields

        private bool _isOnlyPrivateNotes;

        /// <summary>
        /// The update reason applies when an existing allergy or intolerance is edited. Its list is
        /// loaded lazily on first read and reloaded, with notification, on language change.
        /// </summary>
        private ClinicalProblemsUpdateReason _updateReason;
        private ObservableConcurrentCollection<EnumViewModel<ClinicalProblemsUpdateReason>> _updateReasonList;

        /// <summary>
        /// SetAllergyCategory writes this field directly. The list field is rebuilt on every read
        /// of AllergyCategoryList and is not a cache.
        /// </summary>
        private AllergyCategory _allergyCategory;
        private ObservableConcurrentCollection<EnumViewModel<AllergyCategory>> _allergyCategoryList;

        #endregion


        #region Constructor

        public PatientDetailClinicalProblemEditorViewModelAB(
            Func<IPatientClinicalInformationController> controller,
            IAllergySearchAutoCompleteProvider searchProvider) : base(controller, searchProvider)
        {
        }

        #endregion

     
        #region Properties

        public override bool IsOnlyPrivateNotes
        {
            get { return _isOnlyPrivateNotes; }
            // Every set copies the value to the note grid so its private-only filter stays in
            // step. No change notification is raised here.
            set { _isOnlyPrivateNotes = value; NoteGridViewModel.IsOnlyPrivate = _isOnlyPrivateNotes; }
        }

        public override string MCPTextBlockLabel
        {
            get { return Resources.PatientDetailClinicalProblemEditorViewModel.PHN;}
        }

        public override bool ShowInfoTooltip
        {
            get { return IsAllergyIntolerance; }
        }
     
        public override bool IsAllergyCategoryVisible
        {
            get { return IsAllergyIntolerance; }
        }

        public override bool IsAllergyCategoryEnabled
        {
            get
            {
                bool drugFound;
                // Only the out flag is used here, and the returned ingredient is discarded. The
                // category can be edited only for a new allergy or intolerance when the flag is
                // set.
                GetFirstIngredientThatIsNonDrug(out drugFound);
                return IsAllergyIntolerance && IsNewOne && drugFound;
            }
        }

        /// <summary>
        /// Items whose first bound record comes from InformationSystem.DIS are read-only; an empty
        /// or null binding also disables the view.
        /// </summary>
        public override bool IsViewEnabled
        {
            get
            {
                return Binding != null && Binding.Any() && !(((ClinicalInformationItemDataContract) Binding.First()).System == InformationSystem.DIS);
            }
        }

        public override bool EnableModification
        {
            get
            {
                // Only an existing, refuted allergy or intolerance is locked. Other categories,
                // new entries, or Refute false all allow modification.
                return !IsAllergyIntolerance || IsNewOne || !Refute;
            }
        }

        public override bool IsSectionReportedReaction
        {
            get
            {
                return Category == ClinicalProblemsType.AdverseReaction && !IsIngredientSelectedNotStandard;
            }
        }

        public override bool IsHistoryVisible
        {
            get { return !IsNewOne && IsAllergyIntolerance && !IsIngredientSelectedNotStandard; }
        }

        public override bool IsCategoryIntolerance
        {
            get
            {
                return Category == ClinicalProblemsType.Intolerance;
            }
        }

        public override bool IsUpdateReasonVisible
        {
            get
            {
                // Shown only for an existing allergy or intolerance that is refuted and has
                // unsaved changes. While shown, IsClinicalProblemsPropertiesSet blocks saving
                // until the reason is not None.
                return IsAllergyIntolerance && !IsNewOne && Refute && IsDirty;
            }
        }

        #region UpdateReason

        public override ClinicalProblemsUpdateReason UpdateReason
        {
            get { return _updateReason; }
            set
            {
                _updateReason = value;
                // Notifications fire before the dirty check, so bindings and the save command
                // re-evaluate even when the value matches the stored one.
                RaisePropertyChanged(()=> UpdateReason);
                SaveCommand.RaiseCanExecuteChanged();

                // New items are never flagged here. An existing item is marked dirty when Binding
                // is null, when Binding is empty and the reason is not None, or when the reason
                // differs from the first bound record. For example, stored None set to another
                // reason marks it dirty, and setting it back to None does not.
                if (!IsNewOne)
                {
                    if (Binding == null || (!Binding.Any() && _updateReason != ClinicalProblemsUpdateReason.None 
                        || Binding.Any() && Binding.First().UpdateReason != _updateReason))
                    {
                        HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => UpdateReason));
                    }
                }
            }
        }

        public override ObservableConcurrentCollection<EnumViewModel<ClinicalProblemsUpdateReason>> UpdateReasonList
        {
            get
            {
                if (_updateReasonList == null)
                {
                    // The first load passes false because the getter returns the value itself.
                    LoadUpdateReasonList(false);
                }
                return _updateReasonList;
            }
        }

        private void LoadUpdateReasonList(bool raisePropertyChanged)
        {
            // A non-null return value is applied at once with the caller's flag. A list delivered
            // through the callback is applied with notification so bindings pick it up.
            var updateReasons = Controller.ReadAllUpdateReasons(
                list =>
                    {
                        SetUpdateReasonList(list, true);
                    });
            if (updateReasons != null)
            {
                SetUpdateReasonList(updateReasons, raisePropertyChanged);
            }
        }

        private void SetUpdateReasonList(ListItemDataContract[] updateReasons, bool raisePropertyChanged)
        {
            // The list is replaced, not merged.
            _updateReasonList = EnumViewModel<ClinicalProblemsUpdateReason>.GetItems(updateReasons);
            if(raisePropertyChanged)
                RaisePropertyChanged(() => UpdateReasonList);
        }

        #endregion

        #region Allergy Category

        public override AllergyCategory AllergyCategory
        {
            get { return _allergyCategory; }
            set
            {
                _allergyCategory = value;
                RaisePropertyChanged(()=> AllergyCategory);
                SaveCommand.RaiseCanExecuteChanged();
            }
        }

        public override ObservableConcurrentCollection<EnumViewModel<AllergyCategory>> AllergyCategoryList
        {
            get
            {
                bool drugFound;
                GetFirstIngredientThatIsNonDrug(out drugFound);

                // Error is always excluded. Drug is also excluded when the out flag is set.
                var allergyCategory = drugFound
                                          ? EnumHelper<AllergyCategory>.GetValuesExcept(AllergyCategory.Error,AllergyCategory.Drug)
                                          : EnumHelper<AllergyCategory>.GetValuesExcept(AllergyCategory.Error);

                _allergyCategoryList = EnumViewModel<AllergyCategory>.GetItems(allergyCategory);
                return _allergyCategoryList;
            }
        }

        #endregion

        public override ObservableCollection<ListItemDataContract> SeverityListObservable
        {
            get
            {
                // Both collections are rebuilt on every read. The Intolerance category gets the
                // intolerance severities and every other category gets the general list.
                SeverityListObservableCollection = new ObservableCollection<ListItemDataContract>(GetSeverityList);
                SeverityIntoleranceListObservableCollection = new ObservableCollection<ListItemDataContract>(GetSeverityIntoleranceList);

                if (!IsCategoryIntolerance)
                {
                    return SeverityListObservableCollection;
                }

                return SeverityIntoleranceListObservableCollection;
            }
        }

        public override bool IsSaveEnabled
        {
            get
            {
                // Starts true only for categories with no special rules. Each special category
                // below adds its own condition, and the results are ORed together.
                var isSaveEnabled =
                    Category != ClinicalProblemsType.Undefined &&
                    Category != ClinicalProblemsType.AdverseReaction && 
                    Category != ClinicalProblemsType.Intolerance &&
                    Category != ClinicalProblemsType.Directive;

                // Directive and Intolerance pass here only while IsDisActivated() is false. When
                // it is true, the stricter checks below apply.
                var directiveEnabled = Category == ClinicalProblemsType.Directive
                                       && !ViewModelFactory.ApplicationContext.IsDisActivated();

                var intoleranceEnabled = Category == ClinicalProblemsType.Intolerance
                                        && !ViewModelFactory.ApplicationContext.IsDisActivated(); 

                // Certainty counts as known when its enum value is non-zero.
                var knownEnabled =  (int) ProblemsCertainty != 0;

                // An adverse reaction needs known certainty and a non-zero allergy category. Its
                // severity must not be Unknown unless the selected ingredient is not standard.
                var adverseReactionEnabled =
                    Category == ClinicalProblemsType.AdverseReaction && knownEnabled &&
                    (Severity != (int) Pharmacy.DataContract.Patient.Enum.Severity.Unknown || IsIngredientSelectedNotStandard) &&
                     (int)AllergyCategory != 0;

                var intoleranceEnabledCheck = (Category == ClinicalProblemsType.Intolerance) && knownEnabled && (Severity != (int) Pharmacy.DataContract.Patient.Enum.Severity.Unknown) 
                    && ViewModelFactory.ApplicationContext.IsDisActivated() && (int)AllergyCategory != 0;

                // With && binding tighter than ||, a directive passes when the adverse-reaction
                // fields are hidden for DIS. Otherwise it needs both AdverseReaction and
                // AdministrationRoute set, severity not Unknown, and DIS activated.
                var disExclusionEnabled =
                    Category == ClinicalProblemsType.Directive 
                    && (!AdverseReactionFieldVisibleForDis 
                    || (AdverseReaction != null && AdministrationRoute != null) 
                    && ( Severity != (int)Pharmacy.DataContract.Patient.Enum.Severity.Unknown) && ViewModelFactory.ApplicationContext.IsDisActivated());

                isSaveEnabled = adverseReactionEnabled || intoleranceEnabledCheck
                                || intoleranceEnabled || disExclusionEnabled || directiveEnabled || isSaveEnabled;;

                // Patient or NoAdditionalInformation pass as they are. The two Disnayer reporter
                // types need both informant names, and any other reporter type blocks saving.
                var informantEnabled =
                    ReportedBy == ReporterType.NoAdditionalInformation ||
                    ReportedBy == ReporterType.Patient ||
                    (ReportedBy == ReporterType.DisnayerCareGiverInformed && !string.IsNullOrEmpty(InformantFirstName) && !string.IsNullOrEmpty(InformantLastName)) ||
                    (ReportedBy == ReporterType.DisnayerParentInformed && !string.IsNullOrEmpty(InformantFirstName) && !string.IsNullOrEmpty(InformantLastName));

                isSaveEnabled = isSaveEnabled && informantEnabled;

                // IsClinicalProblemsPropertiesSet can only turn the flag off, and severity None
                // then fails. The result replaces the flag because the earlier result was passed
                // in as the argument.
                var intensityEnabled = IsClinicalProblemsPropertiesSet(isSaveEnabled) &&
                                       (int) Pharmacy.DataContract.Patient.Enum.Severity.None != Severity;

                isSaveEnabled = intensityEnabled;

                // DIS-sourced or empty bindings always return false. Otherwise, new items also
                // need no validation errors or alerts and a non-empty TagName, while existing
                // items need only the flag.
                if(IsViewEnabled)
                    return IsNewOne && !HasValidationError && !HasValidationAlert && isSaveEnabled & !string.IsNullOrEmpty(TagName) || (!IsNewOne && isSaveEnabled);

                return false;
            }
        }
     
        #endregion

        public override void HandleDirtyFlag(string propertyName)
        {
            // IsUpdateReasonVisible depends on IsDirty, so it and the save state are re-raised
            // after the base marks the property dirty.
            base.HandleDirtyFlag(propertyName);

            RaisePropertyChanged(() => IsUpdateReasonVisible);
            RaisePropertyChanged(() => IsSaveEnabled);
            SaveCommand.RaiseCanExecuteChanged();
        }

        protected override void InitReportedBy()
        {
            // New reports default to the patient as reporter, with the current UTC time taken from
            // DateTimeContext.
            ReportedBy = ReporterType.Patient;
            ReportedDate = DateTimeContext.UtcNow;
        }

        protected override void RefuteUpdateResetView()
        {
            // Runs only for an existing allergy or intolerance outside loading. New items and
            // other categories ignore refute toggling.
            if (Loading)
                return;

            if(!IsAllergyIntolerance || (IsAllergyIntolerance && IsNewOne))
                return;

            // When refuted, edited fields revert to the first bound record, or to blank defaults
            // with no binding, and then history and dirty flags are cleared.
            if (RefutedValue)
            {
                if (Binding == null || !Binding.Any())
                {
                    Severity = (int)Pharmacy.DataContract.Patient.Enum.Severity.None;
                    ReportedReaction = null;
                    ActiveDate = DateTime.MinValue;
                    Certainty = ClinicalProblemsCertainty.None;
                    NoteGridViewModel.SetCurrentNote(null);
                }
                else
                {
                    Severity = (int)Binding.First().Severity;
                    ReportedReaction = (Binding.First()).ReportedReaction != null ? (Binding.First()).ReportedReaction.UniqueId : (Guid?) null;
                    ActiveDate = Binding.First().ActiveDate;
                    Certainty = Binding.First().Certainty;
                    NoteGridViewModel.SetCurrentNote((Binding.First()).Note);
                }

                ResetHistory();
                ClearDirtyFlags();
            }
            else
            {
                // Un-refuting resets the reason. Its setter may call HandleDirtyFlag, so
                // ClearDirtyFlags must run after it to leave the item clean.
                UpdateReason = ClinicalProblemsUpdateReason.None;
                ClearDirtyFlags();
            }

            RaisePropertyChanged(() => Certainty);
            RaisePropertyChanged(() => EnableModification);
            RaisePropertyChanged(() => IsSeverityListEnabled);
            RaisePropertyChanged(() => IsUpdateReasonVisible);
            RaisePropertyChanged(() => IsSaveEnabled);
            SaveCommand.RaiseCanExecuteChanged();

            // Notes cannot be edited while the item is refuted.
            NoteGridViewModel.CanModify = !RefutedValue;
        }

        #region OnLanguageChange

        public override void OnLanguageChange(System.Globalization.CultureInfo culture)
        {
            base.OnLanguageChange(culture);

            // The list is reloaded with notification so its item texts follow the new culture.
            LoadUpdateReasonList(true);
        }

        #endregion

        /// <summary>
        /// Receives the earlier save result and can only change it to false. An adverse reaction or
        /// intolerance with severity None and a standard ingredient fails. Otherwise, any category
        /// except Directive or Undefined fails when the reporter is NoAdditionalInformation.
        /// Existing adverse reactions and intolerances whose update reason is shown also need a
        /// reason other than None.
        /// </summary>
        protected override bool IsClinicalProblemsPropertiesSet(bool selectionOk)
        {
            if((Category == ClinicalProblemsType.AdverseReaction || Category == ClinicalProblemsType.Intolerance)
                && Severity == (int) Pharmacy.DataContract.Patient.Enum.Severity.None  && !IsIngredientSelectedNotStandard)
                {
                    selectionOk = false;
                }

                

            else if (Category != ClinicalProblemsType.Directive && Category != ClinicalProblemsType.Undefined && ReportedBy == ReporterType.NoAdditionalInformation)
            {
                selectionOk = false;
            }

            if (!IsNewOne)
            {
                if (Category == ClinicalProblemsType.AdverseReaction || Category == ClinicalProblemsType.Intolerance)
                {
                    if (IsUpdateReasonVisible && UpdateReason == ClinicalProblemsUpdateReason.None)
                    {
                        selectionOk = false;
                    }
                }
            }


            return selectionOk;
        }

        protected override void SetAllergyCategory()
        {
            // Stays empty when no ingredient or stored allergen type is found, and is still passed
            // to GetEnumByDescription.
            var allergyCategory = string.Empty;

            if (IsNewOne)
            {
                bool drugFound;
                var firstNonDrugIngredient = GetFirstIngredientThatIsNonDrug(out drugFound);
                // New items use the first non-drug ingredient when the out flag is set, otherwise
                // the currently selected ingredient.
                firstNonDrugIngredient = drugFound ? firstNonDrugIngredient : GetCurrentSelectedIngredient();

                if (firstNonDrugIngredient != null)
                {
                    allergyCategory = firstNonDrugIngredient.AllergenType.Code;
                }
            }
            else
            {
                if (Binding != null && Binding.Any())
                {
                    var allergenTypeDetailUniqueId = Binding.First().AllergenTypeDetailUniqueId;
                    // Existing items read the allergen type through the Controller from the stored
                    // detail id, when that id is present and not Guid.Empty. When that yields
                    // nothing, the selected ingredient is used instead.
                    if (allergenTypeDetailUniqueId != null && (Binding.First().AllergenTypeDetailUniqueId != null &&
                                                              Binding.First().AllergenTypeDetailUniqueId.Value != Guid.Empty))
                    {

                        if (Binding.First().AllergenTypeDetailUniqueId != null)
                        {
                            allergyCategory =
                                Controller.ReadAllergenTypeForAllergenTypeDetail(Binding.First().AllergenTypeDetailUniqueId.Value).
                                    Code;
                        }
                    }
                }
                
                if (allergyCategory == string.Empty)
                {
                    var ingredient = GetCurrentSelectedIngredient();

                    if (ingredient != null)
                    {
                        allergyCategory = ingredient.AllergenType.Code;
                    }
                }
            }

            // The backing field is set directly, so the setter's SaveCommand refresh is skipped,
            // and the three notifications below follow. AllergyCategoryList is raised first
            // because its contents depend on the ingredient.
            _allergyCategory = EnumHelper<AllergyCategory>.GetEnumByDescription(allergyCategory);

            RaisePropertyChanged(() => AllergyCategoryList);
            RaisePropertyChanged(() => AllergyCategory);
            RaisePropertyChanged(() => IsAllergyCategoryEnabled);
        }

        /// <summary>
        /// Returns null without a detail, and the detail's id without an item code. Otherwise it
        /// reads the ingredient and returns null when its allergen type code equals the Drug
        /// description, so drug ingredients store no detail id.
        /// </summary>
        protected override Guid? GetAllergenTypeDetailUniqueId(AllergenTypeDetailDataContract allergenTypeDetail, DataContractBase itemCode)
        {
            if (allergenTypeDetail == null)
                return null;

            if(itemCode == null)
                return allergenTypeDetail.UniqueId;


            var ingredient = Controller.ReadIngredient(new DataContractBase(itemCode.UniqueId));
            if (ingredient != null && ingredient.AllergenType.Code == EnumHelper<AllergyCategory>.GetEnumDescription(AllergyCategory.Drug))
                return null;

            return allergenTypeDetail.UniqueId;
        }

        /// <summary>
        /// Only the Food and Product categories map to a standard type, using the intolerance
        /// variant when the category is Intolerance. For example, Food with Intolerance maps to
        /// FoodIntolerance. Any other category leaves the type null and returns null without
        /// calling the Controller.
        /// </summary>
        protected override AllergenTypeDetailDataContract GetAllergenTypeDetailForAllergyIntoleranceWithoutIngredient(ClinicalProblemsType clinicalProblemsType)
        {
            AllergenTypeDetailDataContract allergenTypeDetail = null;

            AllergyIntoleranceType? allergyIntoleranceType;
            allergyIntoleranceType = null;

            switch (AllergyCategory)
            {
                case AllergyCategory.Food:
                    allergyIntoleranceType = IsCategoryIntolerance ? AllergyIntoleranceType.FoodIntolerance : AllergyIntoleranceType.Food;
                    break;

                case AllergyCategory.Product:
                    allergyIntoleranceType = IsCategoryIntolerance ? AllergyIntoleranceType.ProductIntolerance : AllergyIntoleranceType.Product;
                    break;
            }

            if (allergyIntoleranceType != null)
            {
                allergenTypeDetail = Controller.ReadAllergenTypeDetailByStandardType(allergyIntoleranceType.Value);
            }

            return allergenTypeDetail;
        }

        protected override ListItemDataContract[] GetSeverityList
        {
            get
            {
                var severityList = base.GetSeverityList;
                var list = severityList;
                // Unknown is offered only when editing an existing item whose current severity is
                // Unknown, so the stored value stays selectable. Every other case filters Unknown
                // out.
                if (!IsNewOne && Severity.HasValue && Severity.Value == (int)Pharmacy.DataContract.Patient.Enum.Severity.Unknown)
                {
                    list = severityList;
                }
                else
                {
                    list = severityList.Where(s => s.StandardValue != (int)Pharmacy.DataContract.Patient.Enum.Severity.Unknown).ToArray();
                }
                return list;
            }
        }
    }
}
