/*
 * Backs the editor for one patient clinical problem (allergy, intolerance, adverse reaction and
 * other categories). It copies the first item of Binding into editable properties and writes them
 * back on save. SetCurrentClinicalProblems sets IsNewOne and Binding, then Load fills the
 * properties and clears the dirty flags. After that, each setter compares its new value with the
 * bound item and calls HandleDirtyFlag when they differ. IsSaveEnabled combines category,
 * province, informant and search-box rules to drive SaveCommand. DoSave builds one item per tag
 * for new entries or updates the bound item in place, then passes Binding to
 * PatientClinicalInformationGridViewModel.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Controls;
using System.Windows.Data;
using Infrastructure.Common;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.DIS;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.Message;
using Infrastructure.DataContract.Patient;
using Infrastructure.WPF.TokenizedTextBox.Implementation;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Note;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Converter;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.Interface;
using Pharmacy.Presentation.Module.Patient.PrismEvents;
using Pharmacy.Presentation.Module.Patient.ViewModels.Resources;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewModelService.Persistence;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.DataContract.Patient;
using MedicalConditionDataContract = Infrastructure.DataContract.CDM.MedicalConditionDataContract;
using InformantDataContract = Pharmacy.DataContract.Patient.InformantDataContract;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
  [TypeConverter(typeof (ViewModelConverter<PatientDetailClinicalProblemEditorViewModel, IPatientDetailClinicalProblemEditorViewModel>))]
  public class PatientDetailClinicalProblemEditorViewModel : PatientDetailClinicalInformationBaseEditorViewModel<ClinicalProblemsDataContract, IClinicalProblemsNoteGridViewModel, IPatientClinicalProblemsHistoryViewModel>, IPatientDetailClinicalProblemEditorViewModel
  {
    /// <summary>
    /// Maps between ClinicalInformationItemStatus and the bool Inactive flag. Load converts the
    /// stored status into Inactive, and DoSave converts Inactive back into a status unless the item
    /// is refuted.
    /// </summary>
    private readonly ClinicalInformationItemStatusConverter _converter;
    private ITokenSearchProvider _searchprovider;
    /// <summary>
    /// Only the Lazy wrappers are kept here. The matching properties attach their event handlers at
    /// the moment the inner search view model is first created.
    /// </summary>
    private readonly Lazy<IReactionSearchViewModel> _reactionSearchViewModelFactory;
    private readonly Lazy<IAdministrationRouteSearchViewModel> _administrationRouteSearchViewModelFactory;
    /// <summary>
    /// Receives the allergy autocomplete provider passed to the constructor. Setting it always
    /// raises a change notification, even when the value is the same.
    /// </summary>
    public ITokenSearchProvider SearchProvider
    {
      get
      {
        return this._searchprovider;
      }

      set
      {
        this._searchprovider = value;
        this.RaisePropertyChanged(() => this.SearchProvider);
      }
    }

    /// <summary>
    /// Optional owning grid. DoSave and DoCancel forward to it only when it has been assigned.
    /// </summary>
    public IPatientClinicalInformationGridViewModel PatientClinicalInformationGridViewModel { get; set; }

    private string[] _listOfInvalidString;
    private bool _inactive;

    private Object _notifier;

    public Object Notifier
    {
      get
      {
        return this._notifier;
      }

      set
      {
        // Only a different object reference counts as a change, since != on object compares
        // references, so re-assigning the same instance raises nothing.
        if (this._notifier != value)
        {
          this._notifier = value;
          this.RaisePropertyChanged(() => this.Notifier);
        }
      }
    }

    public PatientDetailClinicalProblemEditorViewModel(Func<IPatientClinicalInformationController> controller,
      IAllergySearchAutoCompleteProvider searchProvider)
      : base(typeof (PatientDetailClinicalProblemEditorViewModel).Name, controller)
    {
      // Starts as a standard ingredient, so the severity, certainty and patient-type sections
      // begin enabled until UpdateControlBasedOnSelectedIngredient finds otherwise.
      IsIngredientSelectedNotStandard = false;
      SearchProvider = searchProvider;

      // This subscription delivers history query results. DoHistory posts a request into the
      // workflow context, and the reply arrives as a DisClinicalProblemHistoryResultEvent handled
      // by OnDisHistoryResultEvent.
      EventManager.Subscribe<DisClinicalProblemHistoryResultEvent>(OnDisHistoryResultEvent);

      // Only the Lazy is stored here. The reaction search view model and its handlers come into
      // being on the first read of ReactionSearchViewModel.
      this._reactionSearchViewModelFactory = this.GetViewModelFactory<IReactionSearchViewModel>();
      this.RaisePropertyChanged(() => this.ReactionSearchViewModel);

      this._administrationRouteSearchViewModelFactory = this.GetViewModelFactory<IAdministrationRouteSearchViewModel>();
      this.RaisePropertyChanged(() => this.AdministrationRouteSearchViewModel);

      this._converter = new ClinicalInformationItemStatusConverter();
    }

    public IReactionSearchViewModel ReactionSearchViewModel
    {
      get
      {
        // IsValueCreated is false only before the first Value access, and the first .Value inside
        // this block creates the instance. So the three handlers are attached exactly once per
        // editor.
        if (!this._reactionSearchViewModelFactory.IsValueCreated)
        {
          this._reactionSearchViewModelFactory.Value.SearchResultChosenEvent += ReactionSearchViewModelSearchResultChosenEvent;
          this._reactionSearchViewModelFactory.Value.SearchStringChangingEvent += ReactionSearchViewModelSearchStringChangingEvent;
          this._reactionSearchViewModelFactory.Value.SearchResultErrorsChangedEvent += OnAutoSearchErrorsChanged;
        }
        return this._reactionSearchViewModelFactory.Value;
      }
    }

    public IAdministrationRouteSearchViewModel AdministrationRouteSearchViewModel
    {
      get
      {
        // Same one-time wiring as ReactionSearchViewModel, applied to the administration route
        // search box.
        if (!this._administrationRouteSearchViewModelFactory.IsValueCreated)
        {
          this._administrationRouteSearchViewModelFactory.Value.SearchResultChosenEvent += AdministrationRouteSearchViewModelSearchResultChosenEvent;
          this._administrationRouteSearchViewModelFactory.Value.SearchStringChangingEvent += AdministrationRouteSearchViewModelSearchStringChangingEvent;
          this._administrationRouteSearchViewModelFactory.Value.SearchResultErrorsChangedEvent += OnAutoSearchErrorsChanged;
        }
        return this._administrationRouteSearchViewModelFactory.Value;
      }
    }

    protected bool IsIngredientSelectedNotStandard { get; set; }

    #region Overrides of PatientDetailClinicalInformationBaseEditorViewModel<ClinicalProblemsDataContract>

    /// <summary>
    /// Runs as the user types in the route box. Text that differs from the current route name
    /// invalidates the chosen route, so the route is cleared and the field marked dirty.
    /// CanSetDirtyFlag tells the search view model whether to flag itself, which new items never
    /// do. Retyping the same text keeps the selection and sets CanSetDirtyFlag false.
    /// </summary>
    private void AdministrationRouteSearchViewModelSearchStringChangingEvent(object sender, SearchStringChangedEventArgs e)
    {
      if (e.NewValue != this.AdministrationRouteName)
      {
        this.HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => this.AdministrationRouteName));
        this.AdministrationRoute = null;
        this.AdministrationRouteName = string.Empty;
        e.CanSetDirtyFlag = !this.IsNewOne;
      }
      else
      {
        e.CanSetDirtyFlag = false;
      }
    }

    private void AdministrationRouteSearchViewModelSearchResultChosenEvent(object sender, SearchResultChosenEventArgs e)
    {
      // Empty choices are ignored. A value that is not a ListItemDataContract leaves
      // AdministrationRoute null and the displayed name empty.
      if (e.Choice == null || e.Choice.Value == null) return;
      this.AdministrationRoute = e.Choice.Value as ListItemDataContract;
      this.AdministrationRouteName = this.AdministrationRoute != null && this.AdministrationRoute.Text != null ? this.AdministrationRoute.Text.Current : string.Empty;
    }

    private void ReactionSearchViewModelSearchStringChangingEvent(object sender, SearchStringChangedEventArgs e)
    {
      // Same rule as the route handler, applied to the adverse reaction condition: changed text
      // drops the chosen condition and marks AdverseReactionName dirty.
      if (e.NewValue != this.AdverseReactionName)
      {
        this.HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => this.AdverseReactionName));
        this.AdverseReaction = null;
        this.AdverseReactionName = string.Empty;
        e.CanSetDirtyFlag = !this.IsNewOne;
      }
      else
      {
        e.CanSetDirtyFlag = false;
      }
    }

    private void ReactionSearchViewModelSearchResultChosenEvent(object sender, SearchResultChosenEventArgs e)
    {
      // A chosen value that is not a MedicalConditionDataContract gives a null AdverseReaction and
      // an empty name.
      if (e.Choice == null || e.Choice.Value == null) return;
      this.AdverseReaction = e.Choice.Value as MedicalConditionDataContract;
      this.AdverseReactionName = this.AdverseReaction != null && this.AdverseReaction.Name != null ? this.AdverseReaction.Name.Current : string.Empty;
    }

    private void OnDisHistoryResultEvent(DisClinicalProblemHistoryResultEvent e)
    {
      // Null events are ignored. Otherwise the DIS response is handed to
      // ProcessClinicalProblemHistoryResponse.
      if (e == null) return;
      this.ProcessClinicalProblemHistoryResponse(e.DisClinicalProblemHistoryResult);
    }

    public override void OnLanguageChange(CultureInfo culture)
    {
      base.OnLanguageChange(culture);

      // Category and reporter lists are re-localized in place rather than rebuilt, so existing
      // bindings to them stay valid.
      EnumViewModel<ClinicalProblemsType>.RefreshLocalization(this.CategoryList, new ClinicalProblemsTypeConverter());
      EnumViewModel<ReporterType>.RefreshLocalization(this.ReportedByList, new ReporterTypeConverter());
      // Drops the cached severity array and both observable copies. The next
      // SeverityListObservable read then reloads them from the controller in the new culture.
      this._severityList = null;
      SeverityListObservableCollection = null;
      SeverityIntoleranceListObservableCollection = null;
      this.RaisePropertyChanged(() => this.SeverityListObservable);

      // The certainty list is reloaded with notifications on, so the view picks up the new texts
      // once they arrive.
      this.LoadCertaintyList(true);
    }

    /// <summary>
    /// Copies the first bound item into the editor properties. When Binding is null or empty, each
    /// property gets its Undefined, null or empty default. SetCurrentClinicalProblems calls it
    /// after setting IsNewOne and Binding, because several setters read both to judge dirtiness.
    /// The final ClearDirtyFlags discards the dirty marks those setters raise while loading.
    /// </summary>
    public void Load()
    {
      this.ItemsList.Clear();

      this.InitActiveBlackoutDates();

      this.HasValidationError = false;
      this.HasValidationAlert = false;

      this.IsOnlyPrivateNotes = false;

      // A named bound item is shown read-only and added to ItemsList, and the CDM results and
      // ingredient-dependent controls are synced. Without a name TagName is cleared, which for a
      // new item resets every field through InitValue.
      if (this.Binding != null && this.Binding.Any() && this.Binding.First().Name != null)
      {
        this.ReadOnlyText = this.Binding.First().Name;
        this.ItemsList.Add(this.Binding.First().Name);
        this.SyncCdmSearchResults(this.TagName);
        this.UpdateControlBasedOnSelectedIngredient();
      }
      else
      {
        this.TagName = "";
      }
      this.NoteDetail = string.Empty;

      this.UpdateReason = this.Binding == null || !this.Binding.Any()
        ? ClinicalProblemsUpdateReason.Undefined : this.Binding.First().UpdateReason;
      this.Severity = this.Binding == null || !this.Binding.Any()
        ? (int) ClinicalProblemsSeverity.Undefined
        : (int) this.Binding.First().Severity;
      this.Category = this.Binding == null || !this.Binding.Any()
        ? ClinicalProblemsType.Undefined : this.Binding.First().Type;
      this.Certainty = this.Binding == null || !this.Binding.Any()
        ? ClinicalProblemsCertainty.Undefined : this.Binding.First().Certainty;
      // New items always start dated now. Existing items use the stored date, or DateTime.MinValue
      // when nothing is bound, which the ActiveDate getter reports as null.
      this.ActiveDate = this.IsNewOne
        ? DateTimeContext.Now
        : this.Binding == null || !this.Binding.Any() ? DateTime.MinValue : this.Binding.First().ActiveDate;
      this.ServiceLocationAddress = this.Binding == null || !this.Binding.Any() ? null : this.Binding.First().ServiceLocationAddress;
      this.Responsible = this.Binding == null || !this.Binding.Any() ? null : this.Binding.First().Responsible;

      if (this.Binding != null && this.Binding.Any())
      {
        this.Refute = this.Binding != null && this.Binding.Any() ? this.Binding.First().Refute : false;
        // A refuted item always shows as inactive, whatever its stored status. This matches
        // DoSave, which stores refuted items with status Hold.
        this.Inactive = (bool)this._converter.Convert(this.Binding.First().Status, typeof(bool), null, null) || this.Refute;
      }

      // Without a bound informant, the reporter type and date go back to their defaults through
      // InitReportedBy.
      if (this.Binding == null || !this.Binding.Any() || this.Binding.First().Informant == null)
      {
        this.InitReportedBy();
      }
      else
      {
        this.ReportedDate = this.Binding.First().Informant.ReportedDate;
        this.ReportedBy = this.Binding.First().Informant.Type;
      }
      this.InformantFirstName = this.Binding == null || !this.Binding.Any()
        ? null
        : (this.Binding.First().Informant == null ? null : this.Binding.First().Informant.FirstName);
      this.InformantLastName = this.Binding == null || !this.Binding.Any()
        ? null
        : (this.Binding.First().Informant == null ? null : this.Binding.First().Informant.LastName);
      this.InformantIdentifier = this.Binding == null || !this.Binding.Any()
        ? null
        : (this.Binding.First().Informant == null ? null : this.Binding.First().Informant.Identifier);
      // Relation and professional type are nullable. They stay null unless both the item and its
      // informant carry them.
      this.InformantRelation = this.Binding != null && this.Binding.Any()
        ? (this.Binding.First().Informant != null && this.Binding.First().Informant.Relation != null ? this.Binding.First().Informant.Relation.UniqueId : default(Guid?))
        : default(Guid?);
      this.InformantProfessionalType = this.Binding != null && this.Binding.Any()
        ? (this.Binding.First().Informant != null ? this.Binding.First().Informant.ProfessionalType : default(StandardProfessionalType?))
        : default(StandardProfessionalType?);
      // Route, condition and description come from the item's AdverseReaction block and are all
      // null when the item has none.
      this.AdministrationRoute = this.Binding == null || !this.Binding.Any()
        ? null
        : (this.Binding.First().AdverseReaction == null ? null : this.Binding.First().AdverseReaction.AdministrationRoute);
      this.AdverseReaction = this.Binding == null || !this.Binding.Any()
        ? null
        : (this.Binding.First().AdverseReaction == null ? null : this.Binding.First().AdverseReaction.Condition);
      this.ReactionDescription = this.Binding == null || !this.Binding.Any()
        ? null
        : (this.Binding.First().AdverseReaction == null ? null : this.Binding.First().AdverseReaction.Description);
      // The reported reaction is kept only as its UniqueId. A missing one becomes null.
      this.ReportedReaction = this.Binding == null || !this.Binding.Any()
        ? default(Guid?)
        : (this.Binding.First().ReportedReaction != null ? this.Binding.First().ReportedReaction.UniqueId : default(Guid?));

      // The search view models' dirty flags are cleared before their search strings are filled in,
      // so loading the stored names does not count as an edit.
      this.HealthcareSearchProvider.ClearSearchStringDirtyFlag(); // Initial loading
      this.ReactionSearchViewModel.ClearSearchStringDirtyFlag();
      this.AdverseReactionName = this.AdverseReaction != null ? this.AdverseReaction.Name.Current : string.Empty;
      this.AdministrationRouteSearchViewModel.ClearSearchStringDirtyFlag();
      this.AdministrationRouteName = this.AdministrationRoute != null ? this.AdministrationRoute.Text.Current : string.Empty;

      // Builds the reaction checklist with every entry except Other in its hardcoded order, and
      // Other appended last.
      var rrs = Infrastructure.DataContract.Common.HardcodedCollections.ReportedReactions
        .Where(rr => rr.ReportedReaction != Infrastructure.DataContract.Enum.ReportedReaction.Other).ToList();

      rrs.Add(Infrastructure.DataContract.Common.HardcodedCollections.ReportedReactions.First(rr => rr.ReportedReaction == Infrastructure.DataContract.Enum.ReportedReaction.Other));

      // The stored value is a flags enum, so each checklist entry is ticked when its flag is part
      // of it. For example, a stored value combining two flags ticks exactly those two entries.
      if (this.Binding != null && this.Binding.Any() && this.Binding.First().ReportedReactionsList != null)
      {
        ReportedReaction originalValue = this.Binding.First().ReportedReactionsList.Value;
        rrs.ForEach(rl => rl.IsSelected = originalValue.HasFlag(rl.ReportedReaction));
      }

      this.ReactionsList = rrs.ToArray();

      this.SaveCommand.RaiseCanExecuteChanged();
      this.HistoryCommand.RaiseCanExecuteChanged();

      this.SetAllergyCategory();

      this.ClearDirtyFlags();
    }

    /// <summary>
    /// Receives the invalid strings passed to SetCurrentClinicalProblems and raises a change
    /// notification on every assignment.
    /// </summary>
    public string[] ListOfInvalidString
    {
      get
      {
        return this._listOfInvalidString;
      }

      set
      {
        this._listOfInvalidString = value;
        this.RaisePropertyChanged(() => this.ListOfInvalidString);
      }
    }

    public override string MCPTextBlockLabel
    {
      get { return Resources.PatientDetailClinicalProblemEditorViewModel.MCP; }
    }

    public override bool IsUpdateReasonVisible
    {
      get { return false; }
    }

    public virtual ClinicalProblemsUpdateReason UpdateReason { get; set; }

    /// <summary>
    /// Returns null here. The property is virtual, so derived editors can supply a list;
    /// AllergyCategoryList below follows the same pattern.
    /// </summary>
    public virtual ObservableConcurrentCollection<EnumViewModel<ClinicalProblemsUpdateReason>> UpdateReasonList
    {
      get { return null; }
    }

    public virtual AllergyCategory AllergyCategory { get; set; }

    public virtual ObservableConcurrentCollection<EnumViewModel<AllergyCategory>> AllergyCategoryList
    {
      get { return null; }
    }

    /// <summary>
    /// The category control is enabled only while creating an item.
    /// </summary>
    public override bool IsProblemTypeEnabled
    {
      get { return this.IsNewOne; }
    }

    public override bool IsHistoryVisible
    {
      get { return false; }
    }

    protected bool IsAllergyIntolerance
    {
      get
      {
        return this.Category == ClinicalProblemsType.Allergy
               || this.Category == ClinicalProblemsType.Intolerance;
      }
    }

    /// <summary>
    /// A non-standard ingredient, as decided in UpdateControlBasedOnSelectedIngredient, disables
    /// the severity section and hides the patient-type conditions.
    /// </summary>
    public override bool IsSeveritySectionEnabled
    {
      get
      {
        return !this.IsIngredientSelectedNotStandard;
      }
    }

    public bool IsConditionsPatientTypeVisible
    {
      get
      {
        return !this.IsIngredientSelectedNotStandard;
      }
    }

    public override bool IsSectionCertaintyEnabled
    {
      // Certainty cannot be edited for adverse reactions or non-standard ingredients. The
      // information indicator shows only while the section is editable and no certainty has been
      // picked.
      get { return !this.IsSectionAdverseReaction && !this.IsIngredientSelectedNotStandard; }
    }

    public override bool IsCertaintyInformationIndicatorVisible
    {
      get { return this.IsSectionCertaintyEnabled && this.Certainty == ClinicalProblemsCertainty.Undefined; }
    }

    public override bool IsSectionAdverseReaction
    {
      get { return this.Category == ClinicalProblemsType.AdverseReaction; }
    }

    /// <summary>
    /// [client portion] check any data that should not be persisted for the given 'Category'
    /// </summary>
    public virtual bool IsSaveEnabled
    {
      get
      {
        // Each category first sets a base result. Undefined never saves. Allergy needs certainty
        // and severity when they are required. Intolerance and AdverseReaction apply their checks
        // only when DIS is activated. Other categories pass. For example, an Allergy in
        // Newfoundland and Labrador with certainty still Undefined gives false.
        bool rst;
        switch (this.Category)
        {
          case ClinicalProblemsType.Undefined:
            rst = false;
            break;
          case ClinicalProblemsType.Allergy:
            rst = (!this.IsCertaintyRequired || this.ProblemsCertainty != ClinicalProblemsCertainty.Undefined) &&
                  (!this.IsSeverityRequired || this.Severity != (int) ClinicalProblemsSeverity.Undefined);
            break;
          case ClinicalProblemsType.Intolerance:
            rst = !this.ViewModelFactory.ApplicationContext.IsDisActivated() ||
                  !this.IsCertaintyRequired || this.ProblemsCertainty != ClinicalProblemsCertainty.Undefined;
            break;
          case ClinicalProblemsType.AdverseReaction:
            rst = !this.ViewModelFactory.ApplicationContext.IsDisActivated() ||
                  (!this.AdverseReactionFieldVisibleForDis || this.AdverseReaction != null) &&
                  (!this.IsSectionDescriptionRequired || !string.IsNullOrEmpty(this.ReactionDescription));
            break;
          default:
            rst = true;
            break;
        }
        // A healthcare provider or guardian as reporter requires both informant names. Undefined
        // and Patient need none, and any other reporter type fails this step.
        rst = rst &&
              (this.ReportedBy == ReporterType.Undefined || this.ReportedBy == ReporterType.Patient ||
               this.ReportedBy == ReporterType.HealthcareProvider &&
               !string.IsNullOrEmpty(InformantFirstName) && !string.IsNullOrEmpty(InformantLastName) ||
               this.ReportedBy == ReporterType.Guardian &&
               !string.IsNullOrEmpty(InformantFirstName) && !string.IsNullOrEmpty(InformantLastName));
        // The derived-class hook must also pass, and none of the three autocomplete boxes may
        // report errors.
        rst = this.IsClinicalProblemsPropertiesSet(rst) && !this.ReactionSearchViewModel.HasErrors &&
              !this.AdministrationRouteSearchViewModel.HasErrors && !this.HealthcareSearchProvider.HasErrors;
        // && binds tighter than ||. A new item also needs no validation error or alert and a
        // non-empty TagName, while an existing item needs only the accumulated result.
        return (this.IsNewOne && !this.HasValidationError && !this.HasValidationAlert) && rst &&
               !string.IsNullOrEmpty(this.TagName) || !this.IsNewOne && rst;
      }
    }

    public override string DuplicateAlert
    {
      // A null AlertToken is formatted as an empty string, so the alert text never shows a null
      // placeholder.
      get { return string.Format(Resources.PatientDetailClinicalProblemEditorViewModel.SubstanceDuplicateAlert, this.AlertToken ?? string.Empty); }
    }


    /// <summary>
    /// Returns the passed result unchanged. Derived editors can override it to add their own
    /// required-field checks to IsSaveEnabled.
    /// </summary>
    protected virtual bool IsClinicalProblemsPropertiesSet(bool selectionOk)
    {
      return selectionOk;
    }

    public bool Inactive
    {
      get
      {
        return this._inactive;
      }

      set
      {
        this._inactive = value;
        this.RaisePropertyChanged(() => this.Inactive);
      }
    }

    /// <summary>
    /// False here, so SeverityList and SeverityListObservable return the full list unless a derived
    /// class overrides this.
    /// </summary>
    public virtual bool IsCategoryIntolerance
    {
      get
      {
        return false;
      }
    }

    private ClinicalProblemsType _category;
    public virtual ClinicalProblemsType Category
    {
      get
      {
        return this._category;
      }

      set
      {
        // The notifications and dirty check below run only on a real change. The note grid update
        // after this block runs on every assignment.
        if (!this._category.Equals(value))
        {
          this._category = value;
          this.RaisePropertyChanged(() => this.Category);
          // Many visibility and requirement properties derive from Category, so each one is
          // re-announced to keep the bindings in step.
          this.RaisePropertyChanged(() => this.IsSaveEnabled);
          this.RaisePropertyChanged(() => this.SeverityListObservable);
          this.RaisePropertyChanged(() => this.IsSeverityRequired);
          this.RaisePropertyChanged(() => this.IsCertaintyRequired);
          this.RaisePropertyChanged(() => this.IsSeverityListEnabled);
          this.RaisePropertyChanged(() => this.IsSectionAdverseReaction);
          this.RaisePropertyChanged(() => this.IsSectionCertaintyEnabled);
          this.RaisePropertyChanged(() => this.IsCertaintyInformationIndicatorVisible);
          this.RaisePropertyChanged(() => this.IsHistoryVisible);
          this.RaisePropertyChanged(() => this.IsSectionReportedReaction);
          this.RaisePropertyChanged(() => this.InfoTooltip);
          this.RaisePropertyChanged(() => this.ShowInfoTooltip);
          this.RaisePropertyChanged(() => this.IsAllergyCategoryVisible);
          this.RaisePropertyChanged(() => this.IsReactionsSectionVisible);
          this.RaisePropertyChanged(() => this.AdverseReactionFieldVisibleForDis);

          // Blackout dates and allergy category are category-dependent hooks. They run before
          // SaveCommand is re-evaluated, so it sees their results.
          this.InitActiveBlackoutDates();
          this.SetAllergyCategory();

          this.SaveCommand.RaiseCanExecuteChanged();

          if (!this.IsNewOne)
          {
            // For existing items, any assignment is dirty when Binding is null. With an empty
            // binding, any category other than Undefined is dirty. Otherwise the value is dirty
            // when it differs from the stored Type. For example, stored Allergy and new value
            // Intolerance marks Category dirty.
            if (this.Binding == null || (!this.Binding.Any() && _category != ClinicalProblemsType.Undefined
            || this.Binding.Any() && this.Binding.First().Type != _category))
            {
              this.HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => this.Category));
            }
          }
        }

        (this.NoteGridViewModel as IClinicalProblemsNoteGridViewModel).SetClinicalProblemsType(value);
      }
    }

    public ObservableConcurrentCollection<EnumViewModel<ClinicalProblemsType>> CategoryList
    {
      get
      {

        // A fresh list sorted by display text is built on each read. New items may pick any
        // category except Immunization. An existing adverse reaction can only stay an adverse
        // reaction. Other existing items may not become Immunization or AdverseReaction.
        if (this.IsNewOne)
        {
          return new ObservableConcurrentCollection<EnumViewModel<ClinicalProblemsType>>(EnumViewModel<ClinicalProblemsType>.GetItems(new ClinicalProblemsTypeConverter()).Where(t => t.Value != ClinicalProblemsType.Immunization).OrderBy(t => t.Text).ToList());
        }
        else if (this.Category == ClinicalProblemsType.AdverseReaction)
        {
          return new ObservableConcurrentCollection<EnumViewModel<ClinicalProblemsType>>(EnumViewModel<ClinicalProblemsType>.GetItems(new ClinicalProblemsTypeConverter()).Where(t => t.Value == ClinicalProblemsType.AdverseReaction).OrderBy(t => t.Text).ToList());
        }
        else
        {
          return new ObservableConcurrentCollection<EnumViewModel<ClinicalProblemsType>>(EnumViewModel<ClinicalProblemsType>.GetItems(new ClinicalProblemsTypeConverter()).Where(t => t.Value != ClinicalProblemsType.Immunization && t.Value != ClinicalProblemsType.AdverseReaction).OrderBy(t => t.Text).ToList());
        }
      }
    }

    /// <summary>
    /// In Newfoundland and Labrador, certainty and severity are required for every category except
    /// these three, Undefined included.
    /// </summary>
    private bool IsNewfoundlandAndLabradorCategoryRequired
    {
      get
      {
        return Category != ClinicalProblemsType.RiskAssessment && Category != ClinicalProblemsType.HazardAlert && Category != ClinicalProblemsType.ClinicalManagementAssessment;
      }
    }

    public override bool IsCertaintyRequired
    {
      get
      {
        if (ViewModelFactory.ApplicationContext.ActiveProvince == EnumCanadaProvince.NewfoundlandAndLabrador)
        {
          return IsNewfoundlandAndLabradorCategoryRequired;
        }
        return base.IsCertaintyRequired;
      }
    }



    public override bool IsSeverityRequired
    {
      get
      {
        if (ViewModelFactory.ApplicationContext.ActiveProvince == EnumCanadaProvince.NewfoundlandAndLabrador)
        {
          return IsNewfoundlandAndLabradorCategoryRequired;
        }
        return base.IsSeverityRequired;
      }
    }

    public override bool IsSeverityListEnabled
    {
      get
      {
        // Severity can be changed only once a category is chosen and the editor allows
        // modification.
        return this.Category != ClinicalProblemsType.Undefined && EnableModification;
      }
    }

    private int? _severity;
    public override int? Severity
    {
      get
      {
        return this._severity;
      }

      set
      {
        // Uses int? equality, so assigning null over null, or the same number again, skips the
        // notifications and the dirty check.
        if (!this._severity.Equals(value))
        {
          this._severity = value;
          this.RaisePropertyChanged(() => this.Severity);
          this.RaisePropertyChanged(() => this.IsSaveEnabled);
          this.SaveCommand.RaiseCanExecuteChanged();

          if (!this.IsNewOne)
          {
            // For existing items the value is compared with the bound severity cast to int, and
            // with an empty binding any non-zero value is dirty. For example, stored 2 and new 3
            // marks Severity dirty. Null compares unequal to any stored value.
            if (
              this.Binding == null ||
              (!this.Binding.Any() && this._severity != 0 ||
               this.Binding.Any() && (int)this.Binding.First().Severity != this._severity))
            {
              this.HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => this.Severity));
            }
          }
        }
      }
    }

    /// <summary>
    /// Raw severities from the controller. Null means not yet loaded, and the next read of
    /// GetSeverityList then triggers a load.
    /// </summary>
    private Infrastructure.DataContract.CDM.ListItemDataContract[] _severityList;
    /// <summary>
    /// Cached observable copies of the full list and the intolerance list. SeverityListObservable
    /// rebuilds each one when it is null or empty, and OnLanguageChange nulls them to force a
    /// rebuild.
    /// </summary>
    protected ObservableCollection<ListItemDataContract> SeverityListObservableCollection;
    protected ObservableCollection<ListItemDataContract> SeverityIntoleranceListObservableCollection;
    public override ObservableCollection<ListItemDataContract> SeverityListObservable
    {
      get
      {
        if (this.SeverityListObservableCollection == null || this.SeverityListObservableCollection.Count == 0)
        {
          this.SeverityListObservableCollection = new ObservableCollection<ListItemDataContract>(this.GetSeverityList);
        }
        if (this.SeverityIntoleranceListObservableCollection == null || this.SeverityIntoleranceListObservableCollection.Count == 0)
        {
          this.SeverityIntoleranceListObservableCollection = new ObservableCollection<ListItemDataContract>(this.GetSeverityIntoleranceList);
        }
        return this.IsCategoryIntolerance ? this.SeverityIntoleranceListObservableCollection : this.SeverityListObservableCollection;
      }
    }

    public override ListItemDataContract[] SeverityList
    {
      get
      {
        return this.IsCategoryIntolerance ? this.GetSeverityIntoleranceList : this.GetSeverityList;
      }
    }

    protected virtual ListItemDataContract[] GetSeverityList
    {
      get
      {
        if (this._severityList == null)
        {
          this.LoadSeverityList(false);
        }
        // ToArray hands out a copy, so callers cannot change the cached array. An empty array is
        // returned while the controller has delivered nothing.
        return this._severityList != null ? this._severityList.ToArray() : new ListItemDataContract[0];
      }
    }

    private void LoadSeverityList(bool raisePropertyChanged)
    {
      // The controller may return the list directly or deliver it later through the callback. A
      // later delivery always raises notifications so it reaches the view. A direct result raises
      // them only when the caller asks.
      var list = this.Controller.ReadAllSeverities(list =>
      {
        UpdateSeverityList(list, true);
      });
      if (list != null)
      {
        UpdateSeverityList(list, raisePropertyChanged);
      }
    }

    private void UpdateSeverityList(ListItemDataContract[] severities, bool raisePropertyChanged)
    {
      this._severityList = severities;
      if (raisePropertyChanged)
      {
        this.RaisePropertyChanged(() => this.SeverityList);
        this.RaisePropertyChanged(() => this.SeverityListObservable);
      }
    }

    protected ListItemDataContract[] GetSeverityIntoleranceList
    {
      get
      {
        // Intolerance severities are the full list minus Fatal. Entries with no StandardValue
        // compare unequal to Fatal and are kept.
        return this.GetSeverityList.Where(s => s.StandardValue != (int?)ClinicalProblemsSeverity.Fatal).ToArray();
      }
    }

    /// <summary>
    /// Backing value for Certainty. IsSaveEnabled and the edit path of DoSave read it directly,
    /// bypassing the Documented override in the getter.
    /// </summary>
    protected ClinicalProblemsCertainty ProblemsCertainty;
    public virtual ClinicalProblemsCertainty Certainty
    {
      get
      {
        // In read-only mode the getter reports Documented, whatever value is stored.
        if (!this.EnableModification)
        {
          return ClinicalProblemsCertainty.Documented;
        }
        return this.ProblemsCertainty;
      }

      set
      {
        this.ProblemsCertainty = value;
        this.RaisePropertyChanged(() => this.Certainty);
        this.RaisePropertyChanged(() => this.IsSaveEnabled);
        this.RaisePropertyChanged(() => this.IsCertaintyInformationIndicatorVisible);
        this.SaveCommand.RaiseCanExecuteChanged();

        // Unlike Severity, this setter has no equality guard, so notifications and the dirty check
        // run on every assignment, even of the same value.
        if (!this.IsNewOne)
        {
          if (this.Binding == null || (!this.Binding.Any()  && ProblemsCertainty != ClinicalProblemsCertainty.Undefined || 
            this.Binding.Any() && this.Binding.First().Certainty != this.ProblemsCertainty))
          {
            this.HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => this.Certainty));
          }
        }
      }
    }

    private ObservableConcurrentCollection<EnumViewModel<ClinicalProblemsCertainty>> _certaintyList;
    public ObservableConcurrentCollection<EnumViewModel<ClinicalProblemsCertainty>> CertaintyList
    {
      get
      {
        if (this._certaintyList == null)
        {
          this.LoadCertaintyList(false);
        }
        return this._certaintyList;
      }
    }

    private void LoadCertaintyList(bool raisePropertyChanged)
    {
      // Same load pattern as the severity list: a direct result is stored at once, and a later
      // callback stores it and raises notifications.
      var list = this.Controller.ReadAllCertainties(list =>
      {
        this.UpdateCertaintyList(list, true);
      });
      if (list != null)
      {
        this.UpdateCertaintyList(list, raisePropertyChanged);
      }
    }

    private void UpdateCertaintyList(ListItemDataContract[] certainties, bool raisePropertyChanged)
    {
      // The controller's list items are wrapped as ClinicalProblemsCertainty view models for the
      // combo box.
      this._certaintyList = EnumViewModel<ClinicalProblemsCertainty>.GetItems(certainties);
      if (raisePropertyChanged)
      {
        this.RaisePropertyChanged(() => this.CertaintyList);
      }
    }

    /// <summary>
    /// DateTime.MinValue stores "no date". The getter maps it to null and the setter maps null back
    /// to it.
    /// </summary>
    private DateTime _activeDate;
    public virtual DateTime? ActiveDate
    {
      get
      {
        return this._activeDate != DateTime.MinValue ? this._activeDate : (DateTime?)null;
      }

      set
      {
        this._activeDate = value.HasValue ? value.Value : DateTime.MinValue;
        // An ArgumentOutOfRangeException thrown while notifying listeners is swallowed, so the
        // stored date and the dirty check below still apply.
        try
        {
          this.RaisePropertyChanged(() => this.ActiveDate);
        }
        catch (ArgumentOutOfRangeException)
        {
        }

        if (!this.IsNewOne)
        {
          if (this.Binding == null || (!this.Binding.Any() && this._activeDate != DateTime.MinValue ||
                this.Binding.Any() && this.Binding.First().ActiveDate != this._activeDate))
          {
            this.HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => this.ActiveDate));
          }
        }
      }
    }
    private CalendarDateRange[] _activeBlackoutDates;

    /// <summary>
    /// Empty hook that derived editors can use to fill ActiveBlackoutDates. It is called from Load,
    /// the Category setter and InitValue.
    /// </summary>
    protected virtual void InitActiveBlackoutDates()
    {
    }

    public CalendarDateRange[] ActiveBlackoutDates
    {
      get
      {
        // Replaced on first read by an empty array, so bindings never see null.
        return this._activeBlackoutDates ?? (this._activeBlackoutDates = new CalendarDateRange[0]);
      }

      set
      {
        if (value != this._activeBlackoutDates)
        {
          this._activeBlackoutDates = value;
          this.RaisePropertyChanged(() => this.ActiveBlackoutDates);
        }
      }
    }

    public DateTime? EndDate { get; set; }

    public string EditorTitle
    {
      get { return Resources.PatientClinicalInformationItemEditorViewModel.AllergiesIntolerances; }
    }

    public override string TagControlTitle
    {
      get { return Resources.PatientClinicalInformationItemEditorViewModel.Allergens; }
    }

    private string _tagName;
    public override string TagName
    {
      get
      {
        return this._tagName;
      }

      set
      {
        // Reset on every assignment. UpdateControlBasedOnSelectedIngredient sets it again when the
        // new tags resolve to a non-standard ingredient.
        this.IsIngredientSelectedNotStandard = false;

        if (this._tagName != value)
        {
          // Clearing the tags of a new item resets every other field to its default before the new
          // value is stored. This happens after DoSave and DoCancel set TagName to empty.
          if (string.IsNullOrEmpty(value) && IsNewOne)
          {
            this.InitValue();
          }
          this._tagName = value;
          this.RaisePropertyChanged(() => this.TagName);
          this.RaisePropertyChanged(() => this.AllergyCategoryList);
          this.SyncCdmSearchResults(this.TagName);
          this.UpdateControlBasedOnSelectedIngredient();
          this.SaveCommand.RaiseCanExecuteChanged();
        }
        // IsSectionDetailEnabled is re-announced even when the tag text is unchanged.
        this.RaisePropertyChanged(() => this.IsSectionDetailEnabled);
      }
    }

    public virtual bool IsOnlyPrivateNotes { get; set; }

    protected bool RefutedValue;

    public virtual bool Refute
    {
      get
      {
        return this.RefutedValue;
      }

      set
      {
        this.RefutedValue = value;
        this.RaisePropertyChanged(() => this.Refute);
        // RefuteUpdateResetView is an empty hook here. It runs after every assignment, before the
        // dirty check.
        this.RefuteUpdateResetView();

        if (!this.IsNewOne)
        {
          if (this.Binding == null || (!this.Binding.Any() && RefutedValue ||
                this.Binding.Any() && this.Binding.First().Refute != RefutedValue))
          {
            this.HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => this.Refute));
          }
        }
      }
    }

    private Guid? _reportedReaction;
    public Guid? ReportedReaction
    {
      get
      {
        return this._reportedReaction;
      }

      set
      {
        // Guid.Empty is normalised to null, so an empty selection and no selection compare the
        // same in the dirty check and in DoSave.
        this._reportedReaction = value.HasValue && value.Value == Guid.Empty ? (Guid?)null : value;

        this.RaisePropertyChanged(() => this.ReportedReaction);

        if (!this.IsNewOne)
        {
          // Dirty when the selection was added, removed or changed compared with the bound
          // ReportedReaction, or on any assignment when Binding is null.
          if (this.Binding == null || (!this.Binding.Any() && this._reportedReaction != null ||
                (this.Binding.Any() && this.Binding.First().ReportedReaction != null && this._reportedReaction != null && this.Binding.First().ReportedReaction.UniqueId != this._reportedReaction.Value ||
                 this.Binding.Any() && this.Binding.First().ReportedReaction != null && this._reportedReaction == null ||
                 this.Binding.Any() && (this.Binding.First().ReportedReaction == null || this.Binding.First().ReportedReaction == null) && this._reportedReaction != null)))
          {
            this.HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => this.ReportedReaction));
          }
        }
        this.SaveCommand.RaiseCanExecuteChanged();
      }
    }

    private ListItemDataContract[] _reportedReactionList;
    public ListItemDataContract[] ReportedReactionList
    {
      get
      {
        if (this._reportedReactionList == null)
        {
          this.LoadReportedReactionList(false);
        }
        return this._reportedReactionList;
      }
    }

    /// <summary>
    /// Same load pattern as the severity and certainty lists, storing the reaction codes either
    /// directly or through the callback.
    /// </summary>
    private void LoadReportedReactionList(bool raisePropertyChanged)
    {
      var reactionCodes = this.Controller.ReadAllReactionCodes(reactionCodesList =>
      {
        this.UpdateReportedReactionList(reactionCodesList, true);
      });
      if (reactionCodes != null)
      {
        this.UpdateReportedReactionList(reactionCodes, raisePropertyChanged);
      }
    }

    private void UpdateReportedReactionList(ListItemDataContract[] reactionCodes, bool raisePropertyChanged)
    {
      this._reportedReactionList = reactionCodes;
      if (raisePropertyChanged)
      {
        this.RaisePropertyChanged(() => this.ReportedReactionList);
      }
    }

    /// <summary>
    /// Holds the selected condition. The displayed text lives in ReactionSearchViewModel's search
    /// string, which AdverseReactionName reads and writes.
    /// </summary>
    protected MedicalConditionDataContract AdverseReaction { get; set; }

    public virtual string AdverseReactionName
    {
      get
      {
        return this.ReactionSearchViewModel.SearchString;
      }

      set
      {
        this.ReactionSearchViewModel.SetSearchStringValue(value);

        this.RaisePropertyChanged(() => this.AdverseReactionName);
        this.SaveCommand.RaiseCanExecuteChanged();
      }
    }

    private string _reactionDescription;
    public string ReactionDescription
    {
      get
      {
        return this._reactionDescription;
      }

      set
      {
        this._reactionDescription = value;
        this.RaisePropertyChanged(() => this.ReactionDescription);

        if (!this.IsNewOne)
        {
          // For existing items, dirty when the text differs from the bound adverse reaction's
          // description. It is also dirty when non-empty text is entered for an item that had no
          // adverse reaction block.
          if (this.Binding == null || (!this.Binding.Any() && !string.IsNullOrEmpty(this._reactionDescription) ||
                (this.Binding.Any() && this.Binding.First().AdverseReaction != null && this.Binding.First().AdverseReaction.Description != this._reactionDescription ||
                 this.Binding.Any() && this.Binding.First().AdverseReaction == null && !string.IsNullOrEmpty(this._reactionDescription))))
          {
            this.HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => this.ReactionDescription));
          }
        }
        this.SaveCommand.RaiseCanExecuteChanged();
      }
    }

    /// <summary>
    /// Holds the selected route. Its display name lives in AdministrationRouteSearchViewModel's
    /// search string.
    /// </summary>
    protected ListItemDataContract AdministrationRoute { get; set; }

    public virtual string AdministrationRouteName
    {
      get
      {
        return this.AdministrationRouteSearchViewModel.SearchString;
      }

      set
      {
        this.AdministrationRouteSearchViewModel.SetSearchStringValue(value);

        this.RaisePropertyChanged(() => this.AdministrationRouteName);
        this.SaveCommand.RaiseCanExecuteChanged();
      }
    }

    public override string InfoTooltip
    {
      get
      {
        // Null while the tooltip is hidden. Otherwise it is the allergen type name of the selected
        // ingredient, which is null when no ingredient resolves.
        if (!this.ShowInfoTooltip) return null;

        var allergenType = GetAllergenType();
        return allergenType;
      }
    }


    public override bool IsReactionsSectionVisible
    {
      get
      {
        // Shown only in Quebec and Ontario, and only for the five listed categories.
        return (this.ViewModelFactory.ApplicationContext.ActiveProvince == EnumCanadaProvince.Quebec
        || this.ViewModelFactory.ApplicationContext.ActiveProvince == EnumCanadaProvince.Ontario)
        && (this.Category == ClinicalProblemsType.Allergy
               || this.Category == ClinicalProblemsType.Intolerance
               || this.Category == ClinicalProblemsType.AdverseReaction || this.Category == ClinicalProblemsType.ClinicalManagementAssessment || this.Category == ClinicalProblemsType.RiskAssessment); }
    }

    #endregion

    public override bool CanDoSave()
    {
      // SaveCommand's can-execute is IsSaveEnabled, which is why the setters call
      // RaiseCanExecuteChanged after changing any input it reads.
      return this.IsSaveEnabled;
    }

    public override void DoSave()
    {
      // Pending note edits are committed in the note grid first, so AssignDataContext below
      // collects them.
      this.NoteGridViewModel.SaveModifiedNote();
      this.NoteGridViewModel.DoAddNote();

      IngredientDataContract ingredient = null;

      this.IsInError = false;

      // For new items, one ClinicalProblemsDataContract is built per tag, and all share the
      // editor's current field values. Existing items are updated in place in the else branch.
      if (this.IsNewOne)
      {
        var allergenTypeDetail = this.GetAllergenTypeDetailForAllergyIntoleranceWithoutIngredient(this.Category);

        // RemoveEmptyEntries drops blanks, so two delimiters in a row between "A" and "B" still
        // yield just two tags.
        var tags = this.TagName.Split(new[] { this.TagDelimiter }, StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < tags.Length; i++)
        {
          string tag = tags[i];
          // A tag is matched to a CDM search result by key, trying allergen results first and
          // falling back to ingredient results.
          var result = this.CdmSearchResults.FirstOrDefault(sr => sr.Value is AllergenSearchResultDataContract && sr.Key == tag);
          var allergenSearchResult = result.Value as AllergenSearchResultDataContract;
          if (allergenSearchResult == null)
          {
            result = this.CdmSearchResults.FirstOrDefault(sr => sr.Value is IngredientDataContract && sr.Key == tag);
            ingredient = result.Value as IngredientDataContract;
          }
          // The item code wraps the matched allergen's or ingredient's id, or null when neither
          // was found.
          var itemCode = RequestHelper.CreateRequest<DataContractBase>(allergenSearchResult != null ? new DataContractBase(allergenSearchResult.UniqueId) : (ingredient != null ? new DataContractBase(ingredient.UniqueId) : null));

          var informant = new InformantDataContract
          {
            Type = this.ReportedBy,
            ReportedDate = this.ReportedDate,
            FirstName = this.InformantFirstName,
            LastName = this.InformantLastName,
            Identifier = this.InformantIdentifier,
            Relation = this.InformantRelation == null ? null : new DataContractBase(this.InformantRelation.Value),
            ProfessionalType = this.InformantProfessionalType
          };

          // An adverse reaction block is saved only when at least one of its three fields has
          // text.
          AdverseReactionDataContract adverseReaction = null;
          if (!string.IsNullOrEmpty(this.AdverseReactionName) || !string.IsNullOrEmpty(this.ReactionDescription) || !string.IsNullOrEmpty(this.AdministrationRouteName))
          {
            adverseReaction = new AdverseReactionDataContract
            {
              Condition = this.AdverseReaction,
              AdministrationRoute = this.AdministrationRoute,
              Description = this.ReactionDescription
            };
          }

          // The generic drug allergy or intolerance type detail is attached only when
          // itemCode.DataContract is null.
          Guid? allergenTypeDetailUniqueId = this.GetAllergenTypeDetailUniqueId(allergenTypeDetail, itemCode.DataContract);

          // AssignDataContext fills details from the note grid through the ref parameter. The
          // empty array is what gets saved if it leaves the value unchanged.
          NoteDetailDataContract[] details = new NoteDetailDataContract[0];
          this.AssignDataContext<NoteDetailDataContract[]>(this.NoteGridViewModel, ref details);


          var itemDataContract = new ClinicalProblemsDataContract
          {
            Creation = DateTimeContext.UtcNow,
            Modification = DateTimeContext.UtcNow,
            CreationUserIdentifier =
              new UserIdentifierDataContract
              {
                UniqueId = this.ViewModelFactory.UserContextManager.Current.UserUid,
                UserName = this.ViewModelFactory.UserContextManager.Current.FullName
              },
            ModificationUserIdentifier =
              new UserIdentifierDataContract
              {
                UniqueId = this.ViewModelFactory.UserContextManager.Current.UserUid,
                UserName = this.ViewModelFactory.UserContextManager.Current.FullName
              },
            IsFromCdm = allergenSearchResult != null || ingredient != null,
            ItemCode = itemCode,
            Name = tag,
            Note = new NoteDataContract { Subject = new SubjectDataContract { Name = tag }, NoteDetails = details },
            Severity = (ClinicalProblemsSeverity)(this.Severity ?? 0),
            UpdateReason = this.UpdateReason,
            Type = this.Category,
            AllergenTypeDetailUniqueId = allergenTypeDetailUniqueId,
            Certainty = this.Certainty,
            ActiveDate = this.ActiveDate ?? DateTime.MinValue,
            Refute = this.Refute,
            Informant = informant,
            Responsible = this.Responsible,
            AdverseReaction = adverseReaction,
            ReportedReaction = this.ReportedReaction == null ? null : new DataContractBase(this.ReportedReaction.Value),
            ReportedReactionsList = (this.ReactionsList == null || !this.ReactionsList.Any(rl => rl.IsSelected)) ? null : (ReportedReaction?)Infrastructure.DataContract.Enum.ReportedReaction.None,
          };

          // ReportedReactionsList starts as None when anything is ticked, and null otherwise. When
          // the reactions section is visible, each ticked flag is OR-ed in. For example, two
          // ticked reactions yield None combined with both flags, while a hidden section leaves
          // just None.
          if (IsReactionsSectionVisible && this.ReactionsList != null)
          {

            if (this.ReactionsList.Any(rl => rl.IsSelected))
            {
              foreach (var r in this.ReactionsList.Where(rl => rl.IsSelected))
              {
                itemDataContract.ReportedReactionsList = itemDataContract.ReportedReactionsList | r.ReportedReaction;
              }
            }
          }


          if (this.Refute)
          {
            itemDataContract.Status = ClinicalInformationItemStatus.Hold;
          }
          else
          {
            itemDataContract.Status = (ClinicalInformationItemStatus)this._converter.ConvertBack(this.Inactive, typeof(bool), null, null);
          }

            // Each new item is appended to Binding after the entries it already held.
            this.Binding.Add(itemDataContract);
        }
        if (this.Binding.Any())
        {
          // remove the item without name
          this.Binding.Remove(this.Binding.First());
        }
      }
      else
      {
        // Existing items are edited in place on the first bound element. Only the modification
        // stamp and user change; creation data is kept.
        this.Binding.First().Modification = DateTimeContext.UtcNow;
        this.Binding.First().ModificationUserIdentifier = new UserIdentifierDataContract { UniqueId = this.ViewModelFactory.UserContextManager.Current.UserUid, UserName = this.ViewModelFactory.UserContextManager.Current.FullName };

        // A missing note is created with an empty id and linked to the item through Source, so the
        // note details below have a container.
        if (this.Binding.First().Note == null)
        {
          this.Binding.First().Note = new NoteDataContract { UniqueId = Guid.Empty, CreationDate = DateTimeContext.UtcNow, Subject = new SubjectDataContract { Name = this.Binding.First().Name }, Source = new DataContractBase(this.Binding.First().UniqueId) };
        }

        NoteDetailDataContract[] details = new NoteDetailDataContract[0];
        this.AssignDataContext<NoteDetailDataContract[]>(this.NoteGridViewModel, ref details);
        this.Binding.First().Note.NoteDetails = details;


        this.Binding.First().Severity = (ClinicalProblemsSeverity)(this.Severity ?? 0);
        this.Binding.First().UpdateReason = this.UpdateReason;
        this.Binding.First().Type = this.Category;
        // Uses the raw ProblemsCertainty rather than the Certainty getter, so the Documented value
        // shown in read-only mode is not written back.
        this.Binding.First().Certainty = this.ProblemsCertainty;
        this.Binding.First().ActiveDate = this.ActiveDate ?? DateTime.MinValue;
        this.Binding.First().Refute = this.Refute;
        // On edit, a refuted item is put on hold; otherwise the Inactive checkbox is converted back
        // to a status, as in the new-item path.
        this.Binding.First().Status = this.Refute ? ClinicalInformationItemStatus.Hold : (ClinicalInformationItemStatus)this._converter.ConvertBack(this.Inactive, typeof(bool), null, null);
        if (this.Binding.First().Informant == null)
        {
          this.Binding.First().Informant = new InformantDataContract();
        }
        this.Binding.First().Informant.Type = this.ReportedBy;
        this.Binding.First().Informant.ReportedDate = this.ReportedDate;
        this.Binding.First().Informant.FirstName = this.InformantFirstName;
        this.Binding.First().Informant.LastName = this.InformantLastName;
        this.Binding.First().Informant.Identifier = this.InformantIdentifier;
        this.Binding.First().Informant.Relation = this.InformantRelation == null ? null : new DataContractBase(this.InformantRelation.Value);
        this.Binding.First().Informant.ProfessionalType = this.InformantProfessionalType;
        this.Binding.First().Responsible = this.Responsible;
        // The adverse reaction block is created or updated only when one of its fields has text.
        // With all three empty, an existing block is left as stored.
        if (!string.IsNullOrEmpty(this.AdverseReactionName) || !string.IsNullOrEmpty(this.ReactionDescription) || !string.IsNullOrEmpty(this.AdministrationRouteName))
        {
          if (this.Binding.First().AdverseReaction == null)
          {
            this.Binding.First().AdverseReaction = new AdverseReactionDataContract();
          }
          this.Binding.First().AdverseReaction.AdministrationRoute = this.AdministrationRoute;
          this.Binding.First().AdverseReaction.Condition = this.AdverseReaction;
          this.Binding.First().AdverseReaction.Description = this.ReactionDescription;
        }
        this.Binding.First().ReportedReaction = this.ReportedReaction == null ? null : new DataContractBase(this.ReportedReaction.Value);
        // Reset first, so that unticking everything or hiding the section clears the stored flags.
        // Otherwise it is rebuilt from None plus each ticked flag.
        this.Binding.First().ReportedReactionsList = null;

        if (IsReactionsSectionVisible && this.ReactionsList != null)
        {
          if (this.ReactionsList.Any(rl => rl.IsSelected))
          {
            this.Binding.First().ReportedReactionsList = (ReportedReaction?)Infrastructure.DataContract.Enum.ReportedReaction.None;
            foreach (var r in this.ReactionsList.Where(rl => rl.IsSelected))
            {
              this.Binding.First().ReportedReactionsList = this.Binding.First().ReportedReactionsList | r.ReportedReaction;
            }
          }
        }
      }

      if (this.PatientClinicalInformationGridViewModel != null)
      {
        // Hands the whole Binding to the grid together with IsNewOne.
        this.PatientClinicalInformationGridViewModel.DoSave(this.Binding.ToArray(), this.IsNewOne);
      }

      // Clearing the tags resets the editor. For a new item, the TagName setter also runs
      // InitValue.
      this.ItemsList.Clear();
      this.TagName = string.Empty;
    }

    /// <summary>
    /// Returns the type detail's id only for items with no item code. In every other case it
    /// returns null.
    /// </summary>
    protected virtual Guid? GetAllergenTypeDetailUniqueId(AllergenTypeDetailDataContract allergenTypeDetail, DataContractBase itemCode)
    {
      Guid? allergenTypeDetailUniqueId = null;
      if (allergenTypeDetail != null && itemCode == null)
      {
        allergenTypeDetailUniqueId = allergenTypeDetail.UniqueId;
      }
      return allergenTypeDetailUniqueId;
    }

    public override void DoCancel()
    {
      // Lets the owning grid cancel, then clears the tags the same way DoSave does.
      if (this.PatientClinicalInformationGridViewModel != null)
      {
        this.PatientClinicalInformationGridViewModel.DoCancel();
      }

      this.ItemsList.Clear();
      this.TagName = string.Empty;
    }

    public override void DoHistory()
    {
      // When history is already loaded, the command just toggles the panel. Otherwise history is
      // cleared and, for allergies and intolerances only, a new query is posted.
      var disProblems = this.HistoryViewModel.GetCurrentDisClinicalProblems();
      if (disProblems != null && disProblems.Any())
      {
        this.IsHistoryExpanded = !this.IsHistoryExpanded;
      }
      else
      {
        this.HistoryViewModel.Clear();
        if (this.Binding.Any())
        {
          // The active patient's id is stamped onto the bound item, which is then sent as the
          // query's ClinicalProblem.
          this.Binding.First().PatientId = new DataContractBase(this.ViewModelFactory.ApplicationContext.ActivePatient.UniqueId);
          if (this.Binding.First().Type == ClinicalProblemsType.Allergy || this.Binding.First().Type == ClinicalProblemsType.Intolerance)
          {
            this.ProcessClinicalProblemHistoryQuery();
          }
        }
      }
    }

    private void ProcessClinicalProblemHistoryQuery()
    {
      var disClinicalProblemHistories = new DisClinicalProblemHistoryDataContract { ClinicalProblem = this.Binding.First() };

      var ctx = this.ViewModelFactory.ApplicationContext.ActiveWorkflowContext;
      // The request is placed in the workflow context under a fixed key, and only during a
      // ConsultPatient workflow.
      if (ctx != null && ctx.WorkflowType == Infrastructure.DataContract.Workflow.WorkflowType.ConsultPatient)
      {
         ctx.SetData("ConsultPatient.DisAllergyIntoleranceHistoryRequest", disClinicalProblemHistories);
      }
    }

    private void ProcessClinicalProblemHistoryResponse(DisQueryResponse<DisClinicalProblemHistoryDataContract> response)
    {
      var disError = false;
      var errorDescription = string.Empty;
      // Result may be null, in which case the history items are null as well.
      var historyItems = response.Result != null
        ? response.Result.ClinicalProblemListResponse
        : null;

      if (response.Status != DisResponseStatus.Success)
      {
        disError = true;
        // Visible issue texts are joined, each followed by a newline. For example, visible issues
        // "A" and "B" give "A", newline, "B", newline.
        errorDescription = response.Issues.Where(i => i.Visible)
                                   .Aggregate(string.Empty,
                                              (text, i) => text + i.Text + Environment.NewLine);
      }

      this.HistoryViewModel.SetCurrentDisClinicalProblems(historyItems, disError, errorDescription);
      // The panel opens automatically only when items came back. An error alone leaves it as it
      // was.
      if (historyItems != null && historyItems.Any())
      {
        this.IsHistoryExpanded = true;
      }
    }

    protected virtual void RefuteUpdateResetView()
    {
    }

    private string GetAllergenType()
    {
      // Goes through GetCurrentSelectedIngredient, so for an allergen tag each read of InfoTooltip
      // may query the controller.
      var ingredient = this.GetCurrentSelectedIngredient();
      return ingredient != null ? ingredient.AllergenType.Name.Current : null;
    }

    /// <summary>
    /// Resets the fields for a blank new item. Each assignment goes through its setter, so
    /// notifications and SaveCommand updates happen here too. The setters' dirty checks do nothing,
    /// because InitValue runs only for new items.
    /// </summary>
    private void InitValue()
    {
      this.Category = ClinicalProblemsType.Undefined;
      this.Severity = null;
      this.Certainty = ClinicalProblemsCertainty.Undefined;
      this.UpdateReason = ClinicalProblemsUpdateReason.Undefined;
      this.ActiveDate = DateTimeContext.Now;
      this.Refute = false;
      this.Inactive = false;
      this.ReportedReaction = null;

      this.InitActiveBlackoutDates();
      this.InitReportedBy();

      this.InformantFirstName = null;
      this.InformantIdentifier = null;
      this.InformantLastName = null;
      this.InformantProfessionalType = null;
      this.InformantRelation = null;
    }

    /// <summary>
    /// Virtual default: no reporter type and no reported date. Load and InitValue both rely on it.
    /// </summary>
    protected virtual void InitReportedBy()
    {
      this.ReportedBy = ReporterType.Undefined;

      this.ReportedDate = null;
    }

    private void UpdateControlBasedOnSelectedIngredient()
    {
      // Starts from the standard state on every call, so switching from a non-standard ingredient
      // back to a standard one re-enables the sections and the note button.
      this.IsIngredientSelectedNotStandard = false;
      this.NoteGridViewModel.IsBtnNoteVisible = true;

      var ingredient = this.GetCurrentSelectedIngredient();
      // Standard, Hm and Nhp ingredients keep the full editor. Any other type marks the selection
      // non-standard, hides the note button, and fills in defaults for certainty and, when still
      // Undefined, category.
      if (ingredient != null
          && ingredient.IngredientType != EnumIngredientType.Standard
          && ingredient.IngredientType != EnumIngredientType.Hm
          && ingredient.IngredientType != EnumIngredientType.Nhp)
      {
        this.IsIngredientSelectedNotStandard = true;
        this.NoteGridViewModel.IsBtnNoteVisible = false;

        // These four types also restrict notes to private ones. Load sets IsOnlyPrivateNotes back
        // to false.
        if (ingredient.IngredientType == EnumIngredientType.OTC ||
            ingredient.IngredientType == EnumIngredientType.OffFormulary ||
            ingredient.IngredientType == EnumIngredientType.Generic ||
            ingredient.IngredientType == EnumIngredientType.ManufactureSpecific)
          this.IsOnlyPrivateNotes = true;

        if (this.Certainty == ClinicalProblemsCertainty.Undefined)
        {
          this.Certainty = ClinicalProblemsCertainty.Unconfirmed;
        }

        // For example, an OTC ingredient with no category chosen becomes an Allergy, and a Generic
        // one an Intolerance. Other non-standard types leave the category alone.
        if (this.Category == ClinicalProblemsType.Undefined)
        {
          switch (ingredient.IngredientType)
          {
            case EnumIngredientType.OffFormulary:
            case EnumIngredientType.OTC:
              this.Category = ClinicalProblemsType.Allergy;
              break;
            case EnumIngredientType.Generic:
            case EnumIngredientType.ManufactureSpecific:
              this.Category = ClinicalProblemsType.Intolerance;
              break;
          }
        }
      }

      this.SetAllergyCategory();

      this.RaisePropertyChanged(() => this.IsSeveritySectionEnabled);
      this.RaisePropertyChanged(() => this.IsConditionsPatientTypeVisible);
    }

    protected virtual void SetAllergyCategory()
    {
    }

    /// <summary>
    /// For new items it walks the tags in order. The first tag without an allergen match decides
    /// the result: its ingredient from ItemsList, possibly null. An allergen match is resolved
    /// through the controller and returned when found; otherwise the next tag is tried. Existing
    /// items resolve from the stored ItemCode when its id is not Guid.Empty.
    /// </summary>
    internal IngredientDataContract GetCurrentSelectedIngredient()
    {
      if (this.IsNewOne)
      {
        var tags = this.TagName.Split(new[] { this.TagDelimiter }, StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < tags.Length; i++)
        {
          string tag = tags[i];

          // Allergen results are matched on Name, while ingredients are matched on Name.Current.
          var allergenSearchResult = this.ItemsList.FirstOrDefault(o => o is AllergenSearchResultDataContract && ((AllergenSearchResultDataContract)o).Name == tag) as AllergenSearchResultDataContract;

          if (allergenSearchResult == null)
          {
            var ingredientFromTag = this.ItemsList.FirstOrDefault(o => o is IngredientDataContract && ((IngredientDataContract)o).Name.Current == tag) as IngredientDataContract;
            return ingredientFromTag;
          }

          var selectedIngredient = this.Controller.ReadIngredient(new DataContractBase(allergenSearchResult.UniqueId));

          if (selectedIngredient != null)
          {
            return selectedIngredient;
          }
        }
      }
      else if (this.Binding != null && this.Binding.Any() && this.Binding.First().ItemCode != null)
      {
        var itemCode = this.Binding.First().ItemCode;
        if (itemCode.UniqueId != Guid.Empty)
        {
          return this.Controller.ReadIngredient(this.Binding.First().ItemCode);
        }
      }

      return null;
    }

    /// <summary>
    /// Allergy maps to the drug allergy type and Intolerance to the drug intolerance type. Any
    /// other category returns null without calling the controller.
    /// </summary>
    protected virtual AllergenTypeDetailDataContract GetAllergenTypeDetailForAllergyIntoleranceWithoutIngredient(ClinicalProblemsType clinicalProblemsType)
    {
      AllergenTypeDetailDataContract allergenTypeDetailDataContract = null;
      AllergyIntoleranceType? allergyIntoleranceType = null;
      switch (clinicalProblemsType)
      {
        case ClinicalProblemsType.Allergy:
          allergyIntoleranceType = AllergyIntoleranceType.DrugAllergy;
          break;
        case ClinicalProblemsType.Intolerance:
          allergyIntoleranceType = AllergyIntoleranceType.DrugIntolerance;
          break;
      }

      if (allergyIntoleranceType != null)
      {
        allergenTypeDetailDataContract = this.Controller.ReadAllergenTypeDetailByStandardType(allergyIntoleranceType.Value);
      }

      return allergenTypeDetailDataContract;
    }

    /// <summary>
    /// Walks the tags and returns the first one whose ingredient is missing, or whose allergen type
    /// code differs from the description of AllergyCategory.Drug, setting the out flag true. The
    /// returned ingredient can be null even then. With no such tag, the flag is false and null is
    /// returned.
    /// </summary>
    protected IngredientDataContract GetFirstIngredientThatIsNonDrug(out bool ingredientListIncludesNonDrug)
    {
      var nonDrugIndicator = EnumHelper<AllergyCategory>.GetEnumDescription(AllergyCategory.Drug);

      var tags = this.TagName.Split(new[] { this.TagDelimiter }, StringSplitOptions.RemoveEmptyEntries);
      for (int i = 0; i < tags.Length; i++)
      {
        string tag = tags[i];

        var autoCompleteResult = this.ItemsList.FirstOrDefault(o => o is AllergenSearchResultDataContract && ((AllergenSearchResultDataContract)o).Name == tag) as AllergenSearchResultDataContract;

        if (autoCompleteResult == null)
        {
          var tagIngredient = this.ItemsList.FirstOrDefault(o => o is IngredientDataContract && ((IngredientDataContract)o).Name.Current == tag) as IngredientDataContract;

          if (tagIngredient == null || tagIngredient.AllergenType.Code != nonDrugIndicator)
          {
            ingredientListIncludesNonDrug = true;
            return tagIngredient;
          }
        }
        else
        {
          var selectedIngredient = this.Controller.ReadIngredient(new DataContractBase(autoCompleteResult.UniqueId));
          if (selectedIngredient == null || selectedIngredient.AllergenType.Code != nonDrugIndicator)
          {
            ingredientListIncludesNonDrug = true;
            return selectedIngredient;
          }
        }
      }
      ingredientListIncludesNonDrug = false;
      return null;
    }

    protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
    {
      // Any navigation request may target this view model.
      return true;
    }

    public void RefreshClinicalProblems(ClinicalProblemsDataContract clinicalProblemsDataContract)
    {
      // Only the note grid is refreshed, and only when the incoming item has the same UniqueId as
      // the first bound item.
      if (this.Binding != null && clinicalProblemsDataContract != null
        && this.Binding.First().UniqueId == clinicalProblemsDataContract.UniqueId)
      {
        this.NoteGridViewModel.RefreshDataModel(clinicalProblemsDataContract.Note);
      }
    }

    /// <summary>
    /// Entry point for showing an item, with Active and Loading bracketing the update. IsNewOne is
    /// set before Binding and Load, because the setters that Load triggers read it to decide
    /// dirtiness. The note grid gets the bound note, or is cleared when Binding is null.
    /// </summary>
    public void SetCurrentClinicalProblems(ClinicalProblemsDataContract[] bindings, bool newOne, string[] listOfIvalidString)
    {
      this.Active = false;
      this.Loading = true;

      ClearDirtyFlags();

      this.IsNewOne = newOne;
      ListOfInvalidString = listOfIvalidString;
      this.Binding = bindings != null ? bindings.ToList() : null;

      this.NoteGridViewModel.SetCurrentNote(
        this.Binding != null && this.Binding.Any() ? Binding.First().Note : null);
      if (this.Binding == null)
      {
        NoteGridViewModel.ClearDataModel();
      }

      // Notes can be edited for new items and for bound items that are not refuted.
      this.NoteGridViewModel.CanModify = this.IsNewOne ||
        (this.Binding != null && this.Binding.Any() && !this.Binding.First().Refute);

      this.NoteGridViewModel.IsNewOne = this.IsNewOne;

      this.Load();
      this.ResetHistory();

      // An empty property name tells the view to refresh every binding.
      this.RaisePropertyChanged(string.Empty);

      // Needs to kick this one manually in order to enable/disable the right controls
      this.RaisePropertyChanged(() => this.Category);

      this.Active = true;
      this.Loading = false;
    }

    #region Obsolete Navigation

    /// <summary>
    /// Always throws. This view model receives its data through SetCurrentClinicalProblems.
    /// </summary>
    protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
    {
      throw new Infrastructure.Common.Exception.RequestNavigateDeprecatedException(base.GetType(), requestType.ToString());
    }
    #endregion Obsolete Navigation
  }
}
