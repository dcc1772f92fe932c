/*
 * Drives an editor for one patient medical condition, or for a batch of new ones.
 * SetCurrentMedicalConditions receives the conditions and the new-item flag, then calls Load,
 * which copies the first item's fields into editor properties and clears the dirty flags. When an
 * existing item is edited, the property setters compare each value with the first bound item and
 * report differences through HandleDirtyFlag. DoSave either builds one new contract per delimited
 * name in TagName, or writes the editor values back into the first item; it then passes the whole
 * list to PatientMedicalConditionsGridViewModel. History is requested through the active
 * workflow's data, and the reply arrives later as a subscribed event that is handed to
 * HistoryViewModel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Infrastructure.Common;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.DIS;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Workflow;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Note;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.DIS;
using Infrastructure.WPF.ViewModelService.DirtyFlag;
using Infrastructure.WPF.ViewModelService.Validation;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Container.Interface.Note;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Converter;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.PrismEvents;
using Pharmacy.Presentation.Module.Patient.ViewModels.Resources;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;
using Infrastructure.Workflow.Client.Interface;
using MedicalConditionDataContract = Pharmacy.DataContract.Patient.MedicalConditionDataContract;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    [TypeConverter(typeof(ViewModelConverter<PatientMedicalConditionEditorViewModel, IPatientMedicalConditionEditorViewModel>))]
    public class PatientMedicalConditionEditorViewModel :
        PatientDetailClinicalInformationBaseEditorViewModel<MedicalConditionDataContract, INoteGridViewModel, IPatientMedicalConditionHistoryViewModel>,
        IPatientMedicalConditionEditorViewModel, ILanguageAware
    {
        /// <summary>
        /// Maps a ClinicalInformationItemStatus to the bool Inactive flag and back; shared by the
        /// Inactive property and both branches of DoSave.
        /// </summary>
        private readonly ClinicalInformationItemStatusConverter _converter;

        private string[] _listOfInvalidString;

        #region constructor
        /// <summary>
        /// The base receives this class's name and a factory for the controller, so the controller
        /// is created on demand rather than here.
        /// </summary>
        public PatientMedicalConditionEditorViewModel(Func<IPatientClinicalInformationController> controller)
            : base(typeof(PatientMedicalConditionEditorViewModel).Name, controller)
        {
            _converter = new ClinicalInformationItemStatusConverter();

            // When the application goes inactive, pending edits are dropped through DoCancel, the
            // same path as an explicit cancel.
            EventManager.Subscribe<ApplicationInactiveEvent>(e => DoCancel());
            // History results are not returned by DoHistory; they arrive through this event after
            // the workflow handles the request.
            EventManager.Subscribe<DisMedicalConditionHistoryResultEvent>(OnDisHistoryResultEvent);
        }

        private void OnDisHistoryResultEvent(DisMedicalConditionHistoryResultEvent e)
        {
            // A null event is ignored, so no history update happens.
            if (e == null)
            {
                return;
            }

            ProcessMedicalConditionHistoryResponse(e.DisMedicalConditionHistoryResult);
        }
        /// <summary>
        /// Receives the saved list in DoSave and is cancelled in DoCancel; when it is null, both
        /// calls are skipped.
        /// </summary>
        public IPatientMedicalConditionsGridViewModel PatientMedicalConditionsGridViewModel { get; set; }
        #endregion
        #region ILanguageAware
        /// <summary>
        /// After the base handles the culture change, the display texts of the category and
        /// reporter lists are rebuilt; reading CategoryList here also creates it if it was not yet
        /// built.
        /// </summary>
        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);
            EnumViewModel<MedicalConditionType>.RefreshLocalization(CategoryList, new MedicalConditionTypeConverter());
            EnumViewModel<ReporterType>.RefreshLocalization(ReportedByList, new ReporterTypeConverter());
        }
        #endregion

        /// <summary>
        /// Shows only the first bound item, even when several are bound. A null or empty Binding
        /// yields defaults: Category Undefined, ActiveDate MinValue (which the getter shows as the
        /// current time), and null end date, address, responsible and informant fields.
        /// </summary>
        public void Load()
        {
            ItemsList.Clear();
            InitActiveBlackoutDates();
            HasValidationError = false;
            HasValidationAlert = false;
            // TagName is not set from the item here; SyncCdmSearchResults runs with whatever
            // TagName currently holds, while the name itself goes to ReadOnlyText and ItemsList.
            if (Binding != null && Binding.Any() && Binding.First().Name != null)
            {
                ReadOnlyText = Binding.First().Name;
                ItemsList.Add(Binding.First().Name);
                SyncCdmSearchResults(TagName);
            }
            else
            {
                // Setting an empty TagName on a new item triggers InitValue through the setter,
                // but only if TagName was not already empty.
                TagName = "";
            }
            NoteDetail = string.Empty;
            Category = Binding == null || !Binding.Any() ? MedicalConditionType.Undefined : Binding.First().Type;
            ActiveDate = Binding == null || !Binding.Any() ? DateTime.MinValue : Binding.First().ActiveDate;
            EndDate = Binding == null || !Binding.Any() ? (DateTime?)null : Binding.First().EndDate;
            ServiceLocationAddress = Binding == null || !Binding.Any() ? null : Binding.First().ServiceLocationAddress;
            Responsible = Binding == null || !Binding.Any() ? null : Binding.First().Responsible;

            // With no informant on the item, InitReportedBy resets the reporter to Undefined and
            // clears the reported date; the remaining informant fields are cleared by the lines
            // below.
            if (Binding == null || !Binding.Any() || Binding.First().Informant == null)
            {
                InitReportedBy();
            }
            else
            {
                ReportedDate = Binding.First().Informant.ReportedDate;
                ReportedBy = Binding.First().Informant.Type;
            }
            InformantFirstName = (Binding == null || !Binding.Any()) || Binding.First().Informant == null ? null : Binding.First().Informant.FirstName;
            InformantLastName = (Binding == null || !Binding.Any()) || Binding.First().Informant == null ? null : Binding.First().Informant.LastName;
            InformantIdentifier = (Binding == null || !Binding.Any()) || Binding.First().Informant == null ? null : Binding.First().Informant.Identifier;
            // The relation is kept only as its UniqueId; DoSave wraps it back into a
            // DataContractBase.
            InformantRelation = (Binding != null && Binding.Any()) && Binding.First().Informant != null && Binding.First().Informant.Relation != null ? Binding.First().Informant.Relation.UniqueId : (Guid?)null;
            InformantProfessionalType = (Binding != null && Binding.Any() && Binding.First().Informant != null ? Binding.First().Informant.ProfessionalType : null);

            // This runs after all assignments, so the dirty marks raised by the setters during
            // loading are discarded and the editor starts clean.
            HealthcareSearchProvider.ClearSearchStringDirtyFlag();
            SaveCommand.RaiseCanExecuteChanged();
            HistoryCommand.RaiseCanExecuteChanged();
            this.ClearDirtyFlags();
        }

        /// <summary>
        /// Set by SetCurrentMedicalConditions on every load and raises a change notification so
        /// views can pick up the new array.
        /// </summary>
        public string[] ListOfInvalidString
        {
            get
            {
                if (_listOfInvalidString == null)
                {
                    return null;
                }
                return _listOfInvalidString;
            }
            set
            {
                _listOfInvalidString = value;
                RaisePropertyChanged(() => ListOfInvalidString);
            }
        }



        #region History
        /// <summary>
        /// The history panel is never offered here; history display is driven by IsHistoryExpanded
        /// from DoHistory and the event handler.
        /// </summary>
        public override bool IsHistoryVisible
        {
            get { return false; }
        }
        public bool IsConditionsPatientTypeVisible
        {
            get { return true; }
        }
        #endregion

        /// <summary>
        /// Category is mandatory in every active province except Ontario and British Columbia;
        /// IsSaveEnabled checks this.
        /// </summary>
        public override bool IsCategoryRequired
        {
            get { return ViewModelFactory.ApplicationContext.ActiveProvince != EnumCanadaProvince.Ontario && ViewModelFactory.ApplicationContext.ActiveProvince != EnumCanadaProvince.BritishColumbia; }
        }

        #region IMedicalConditionEditorViewModel, ILifestyleEditorViewModel
        public override bool IsSectionDateEnabled
        {
            get { return true; }
        }

        /// <summary>
        /// These members satisfy shared editor interfaces; their list getters return null, so no
        /// choices are ever offered for them.
        /// </summary>
        public object Certainty { get; set; }

        public object CertaintyList
        {
            get { return null; }
        }
        public object UpdateReason { get; set; }
        public object UpdateReasonList
        {
            get { return null; }
        }
        #endregion

        #region IAllergyEditorViewModel, IAdverseReactionEditorViewModel
        public object AllergyCategory { get; set; }

        public object AllergyCategoryList
        {
            get { return null; }
        }

        /// <summary>
        /// The reporter is valid when it is Patient or Undefined, or when it is Guardian or
        /// HealthcareProvider and both informant names are filled; any other reporter type fails.
        /// For example, Guardian with first name "A" and an empty last name disables saving. A new
        /// item also needs no validation error or alert and a non-empty TagName; an existing item
        /// needs only the reporter, category and provider-search checks.
        /// </summary>
        public bool IsSaveEnabled
        {
            get
            {
                var reportedByValid = (ReportedBy == ReporterType.Patient
                   || ReportedBy == ReporterType.Undefined
                   || (ReportedBy == ReporterType.Guardian && !string.IsNullOrEmpty(InformantFirstName) && !string.IsNullOrEmpty(InformantLastName))
                   || (ReportedBy == ReporterType.HealthcareProvider && !string.IsNullOrEmpty(InformantFirstName) && !string.IsNullOrEmpty(InformantLastName))
                   );

                var result = reportedByValid
                   && (!IsCategoryRequired || Category != 0)
                   && !HealthcareSearchProvider.HasErrors
                   ;

                return (IsNewOne && result && !HasValidationError && !HasValidationAlert && !string.IsNullOrEmpty(TagName)) || (!IsNewOne && result);
            }
        }

        /// <summary>
        /// AlertToken is inserted into the localized duplicate message; when it is null, an empty
        /// string is used instead.
        /// </summary>
        public override string DuplicateAlert
        {
            get { return string.Format(Resources.PatientDetailClinicalProblemEditorViewModel.ConditionDuplicateAlert, AlertToken ?? string.Empty); }
        }
        #endregion

        #region ILifestyleEditorViewModel, IAllergyEditorViewModel

        /// <summary>
        /// The value is read from the first bound item's Status, and a null Binding reads as false.
        /// The setter writes straight into that item, so the change lands on the contract before
        /// any save.
        /// </summary>
        public bool Inactive
        {
            get
            {
                return Binding != null && (bool)_converter.Convert(Binding.First().Status, typeof(bool), null, null);
            }
            set
            {
                var status = (ClinicalInformationItemStatus)_converter.ConvertBack(value, typeof(bool), null, null);
                if (Binding.First().Status != status)
                {
                    Binding.First().Status = status;
                    RaisePropertyChanged(() => Inactive);
                }
            }
        }
        #endregion

        #region IAllergyEditorViewModel, IOtherContactEditorViewModel, IProcedureEditorViewModel, IMedicalConditionEditorViewModel, ILifestyleEditorViewModel

        private MedicalConditionType _category;

        /// <summary>
        /// For existing items, HandleDirtyFlag is called only when the new category differs from
        /// the first bound item's Type; new items skip dirty tracking. Every change also
        /// re-evaluates IsSaveEnabled and the save command.
        /// </summary>
        public virtual MedicalConditionType Category
        {
            get { return _category; }
            set
            {
                if (!_category.Equals(value))
                {
                    _category = value;
                    RaisePropertyChanged(() => Category);
                    RaisePropertyChanged(() => IsSaveEnabled);
                    SaveCommand.RaiseCanExecuteChanged();
                    if (!IsNewOne)
                    {
                        if ((Binding != null && !Binding.Any() && _category != MedicalConditionType.Undefined) || (Binding.First().Type != _category))
                        {
                            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => Category));
                        }
                    }
                }
            }
        }

        private ObservableConcurrentCollection<EnumViewModel<MedicalConditionType>> _categoryList;

        public ObservableConcurrentCollection<EnumViewModel<MedicalConditionType>> CategoryList
        {
            // Built once and cached; NoKnownMedicalConditions is left out of the selectable
            // categories.
            get { return _categoryList ?? (_categoryList = EnumViewModel<MedicalConditionType>.GetItems(null, item => item != MedicalConditionType.NoKnownMedicalConditions)); }
        }
        #endregion

        public string EditorTitle
        {
            get { return Resources.PatientClinicalInformationItemEditorViewModel.MedicalConditionsLifestyle; }
        }

        public override string TagControlTitle
        {
            get { return Resources.PatientClinicalInformationItemEditorViewModel.Conditions; }
        }

        private string _tagName;

        /// <summary>
        /// TagName can hold several condition names joined by TagDelimiter; DoSave splits them into
        /// separate conditions.
        /// </summary>
        public override string TagName
        {
            get { return _tagName; }
            set
            {
                if (_tagName != value)
                {
                    // For a new item, clearing the name resets all detail fields through InitValue
                    // before the empty value is stored.
                    if (string.IsNullOrEmpty(value) && IsNewOne)
                    {
                        InitValue();
                    }

                    _tagName = value;
                    RaisePropertyChanged(() => TagName);
                    // Each change re-syncs the CDM search results that DoSave later matches by
                    // tag, and refreshes whether the detail section is enabled.
                    SyncCdmSearchResults(TagName);
                    RaisePropertyChanged(() => IsSectionDetailEnabled);
                    SaveCommand.RaiseCanExecuteChanged();
                }
            }
        }

        #region IMedicalConditionEditorViewModel, ILifestyleEditorViewModel
        private DateTime _activeDate;

        public virtual DateTime ActiveDate
        {
            // MinValue stands for unset, so an unset date shows DateTimeContext.Now; a saved item
            // then receives that current time as its active date.
            get { return _activeDate == DateTime.MinValue ? DateTimeContext.Now : _activeDate; }
            set
            {
                _activeDate = value;
                // Any ArgumentOutOfRangeException raised while notifying listeners is swallowed,
                // so the value stays stored and the dirty check below still runs.
                try
                {
                    RaisePropertyChanged(() => ActiveDate);
                }
                catch (ArgumentOutOfRangeException)
                {
                }
                if (!IsNewOne)
                {
                    // Marks dirty only when the first bound item's ActiveDate differs; MinValue
                    // never matches a real item date, so an unset date counts as a change there.
                    if ((Binding != null && !Binding.Any() && _activeDate != DateTime.MinValue) || (Binding.Any() && Binding.First().ActiveDate != _activeDate))
                    {
                        HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => ActiveDate));
                    }
                }
            }
        }

        /// <summary>
        /// Defaults to an empty array; InitActiveBlackoutDates is a no-op here, so no dates are
        /// blacked out unless a subclass supplies them.
        /// </summary>
        private CalendarDateRange[] _activeBlackoutDates;

        public CalendarDateRange[] ActiveBlackoutDates
        {
            get { return _activeBlackoutDates ?? (_activeBlackoutDates = new CalendarDateRange[0]); }
            set
            {
                if (value != _activeBlackoutDates)
                {
                    _activeBlackoutDates = value;
                    RaisePropertyChanged(() => ActiveBlackoutDates);
                }
            }
        }
        #endregion

        #region IMedicalConditionEditorViewModel, IAllergyEditorViewModel
        private DateTime? _endDate;

        public virtual DateTime? EndDate
        {
            get { return _endDate.HasValue ? _endDate : null; }
            set
            {
                _endDate = value;
                RaisePropertyChanged(() => EndDate);
                if (!IsNewOne)
                {
                    // The condition is negated: the item is marked dirty unless the new end date
                    // equals the first bound item's EndDate, with null-to-null counting as equal.
                    if (!((Binding != null && !Binding.Any() && _endDate == null) || (Binding.Any() && Binding.First().EndDate == _endDate)))
                    {
                        HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => EndDate));
                    }
                }
            }
        }
        #endregion

        #region IMedicalConditionEditorViewModel
        /// <summary>
        /// Not shown in this editor, because IsRefuteVisible returns false.
        /// </summary>
        public bool Refute { get; set; }
        #endregion

        #region IAllergyEditorViewModel
        public object ReactionSearchViewModel
        {
            get { return null; }
        }

        public string ReactionDescription { get; set; }

        public string AdverseReactionName { get; set; }

        public string AdministrationRouteName { get; set; }

        public object AdministrationRouteSearchViewModel
        {
            get { return null; }
        }

        public Guid? ReportedReaction { get; set; }

        public ListItemDataContract[] ReportedReactionList
        {
            get { return null; }
        }
        #endregion

        #region AutoCompleteSearchViewModelBase

        /// <summary>
        /// Dirty flags are cleared first, then the grid cancels, then the tag is emptied; for a new
        /// item, that last step also resets the detail fields through the TagName setter.
        /// </summary>
        public override void DoCancel()
        {
            this.ClearDirtyFlags();
            if (PatientMedicalConditionsGridViewModel != null)
            {
                PatientMedicalConditionsGridViewModel.DoCancel();
            }
            ItemsList.Clear();
            TagName = string.Empty;
        }

        public override bool CanDoSave()
        {
            return IsSaveEnabled;
        }

        /// <summary>
        /// Notes are saved and added first, so the AssignDataContext calls below copy the current
        /// note details.
        /// </summary>
        public override void DoSave()
        {
            NoteGridViewModel.SaveModifiedNote();
            NoteGridViewModel.DoAddNote();

            IsInError = false;

            if (IsNewOne)
            {
                // Each delimited name becomes its own condition; for example, "Asthma" and "Gout"
                // joined by TagDelimiter add two contracts that share the same category, dates and
                // informant.
                foreach (var tag in TagName.Split(new[] { TagDelimiter }, StringSplitOptions.RemoveEmptyEntries))
                {
                    // A tag is matched with its CDM search result by key. If the tag has no
                    // medical-condition result, it is saved as not from CDM with an item code
                    // built from Guid.Empty; a Personal result is also marked as not from CDM.
                    var result = CdmSearchResults.FirstOrDefault(sr => sr.Value is MedicalConditionSearchResultDataContract && sr.Key == tag);
                    var searchResult = result.Value as MedicalConditionSearchResultDataContract;

                    // A reporter of Undefined stores no informant at all on new conditions, unlike
                    // the existing-item branch.
                    var informant = ReportedBy != ReporterType.Undefined
                      ? new InformantDataContract
                      {
                          Type = ReportedBy,
                          ReportedDate = ReportedDate,
                          FirstName = InformantFirstName,
                          LastName = InformantLastName,
                          Identifier = InformantIdentifier,
                          Relation = InformantRelation.HasValue ? new DataContractBase(InformantRelation.Value) : null,
                          ProfessionalType = InformantProfessionalType
                      }
                      : null;

                    NoteDetailDataContract[] noteDetails = new NoteDetailDataContract[0];
                    AssignDataContext(NoteGridViewModel, ref noteDetails);

                    Binding.Add(new MedicalConditionDataContract
                    {
                        Creation = DateTimeContext.UtcNow,
                        Modification = DateTimeContext.UtcNow,
                        CreationUserIdentifier = new UserIdentifierDataContract { UniqueId = ViewModelFactory.UserContextManager.Current.UserUid, UserName = ViewModelFactory.UserContextManager.Current.FullName },
                        ModificationUserIdentifier = new UserIdentifierDataContract { UniqueId = ViewModelFactory.UserContextManager.Current.UserUid, UserName = ViewModelFactory.UserContextManager.Current.FullName },
                        IsFromCdm = searchResult != null && searchResult.Type != EnumMedicalConditionSearchResultType.Personal,
                        ItemCode = RequestHelper.CreateRequest(searchResult != null ? searchResult.UniqueId : Guid.Empty),
                        Name = tag,
                        Note = new NoteDataContract { Subject = new SubjectDataContract { Name = tag }, NoteDetails = noteDetails },
                        Type = Category,
                        Status = (ClinicalInformationItemStatus)_converter.ConvertBack(Inactive, typeof(bool), null, null),
                        ActiveDate = ActiveDate,
                        EndDate = EndDate,
                        Informant = informant,
                        Responsible = Responsible,
                    });
                }

                // This drops the list's first entry, which is the item Load read from when Binding
                // was non-empty, leaving only the newly built conditions.
                if (Binding.Any())
                {
                    Binding.Remove(Binding.First());
                }

            }
            else
            {
                Binding.First().Modification = DateTimeContext.UtcNow;
                Binding.First().ModificationUserIdentifier = new UserIdentifierDataContract { UniqueId = ViewModelFactory.UserContextManager.Current.UserUid, UserName = ViewModelFactory.UserContextManager.Current.FullName };
                if (Binding.First().Note != null)
                {
                    NoteDetailDataContract[] noteDetails = new NoteDetailDataContract[0];
                    AssignDataContext(NoteGridViewModel, ref noteDetails);
                    Binding.First().Note.NoteDetails = noteDetails;
                }
                Binding.First().Type = Category;
                Binding.First().Status = (ClinicalInformationItemStatus)_converter.ConvertBack(Inactive, typeof(bool), null, null);
                Binding.First().ActiveDate = ActiveDate;
                Binding.First().EndDate = EndDate;
                // An existing item always leaves here with an informant object, even when the
                // reporter is Undefined.
                if (Binding.First().Informant == null)
                { Binding.First().Informant = new InformantDataContract(); }
                Binding.First().Informant.Type = ReportedBy;
                Binding.First().Informant.ReportedDate = ReportedDate;
                Binding.First().Informant.FirstName = InformantFirstName;
                Binding.First().Informant.LastName = InformantLastName;
                Binding.First().Informant.Identifier = InformantIdentifier;
                Binding.First().Informant.Relation = InformantRelation.HasValue
                    ? new DataContractBase(InformantRelation.Value) : null;
                Binding.First().Informant.ProfessionalType = InformantProfessionalType;
                Binding.First().Responsible = Responsible;
            }

            // The grid receives the full list together with the new-item flag and decides how to
            // store it.
            if (PatientMedicalConditionsGridViewModel != null)
            {
                PatientMedicalConditionsGridViewModel.DoSave(Binding.ToArray(), IsNewOne);
            }

            // Emptying TagName after saving resets the editor; for a new item, the setter also
            // runs InitValue.
            ItemsList.Clear();
            TagName = "";
        }

        /// <summary>
        /// If history is already loaded, the call only toggles its expansion. Otherwise it clears
        /// the history, stamps the active patient's id onto the first item and sends the query;
        /// with an empty Binding, nothing is requested.
        /// </summary>
        public override void DoHistory()
        {
            var disMedicalConditions = HistoryViewModel.GetDisMedicalConditions();
            if (disMedicalConditions != null && disMedicalConditions.Any())
            {
                IsHistoryExpanded = !IsHistoryExpanded;
                return;
            }

            HistoryViewModel.Clear();

            if (Binding.Any())
            {
                Binding.First().PatientId = new DataContractBase(ViewModelFactory.ApplicationContext.ActivePatient.UniqueId);
                ProcessMedicalConditionHistoryQuery();
            }
        }

        /// <summary>
        /// The request is placed in the workflow data only during a ConsultPatient workflow; in any
        /// other workflow no history is requested, and no event will follow.
        /// </summary>
        private void ProcessMedicalConditionHistoryQuery()
        {
            var request = new DisMedicalConditionHistoryDataContract { MedicalCondition = Binding.First() };
            var workflow = ViewModelFactory.ApplicationContext.ActiveWorkflowContext;
            if (workflow != null && workflow.WorkflowType == WorkflowType.ConsultPatient)
            {
                workflow.SetData("ConsultPatient.DisMedicalConditionHistoryRequest", request);
            }
        }

        /// <summary>
        /// On failure, the visible issue texts are joined, each followed by a newline; for example,
        /// visible issues "A" and "B" give "A", newline, "B", newline. Any conditions returned are
        /// still passed to the history view, and the panel expands only when at least one condition
        /// came back.
        /// </summary>
        private void ProcessMedicalConditionHistoryResponse(DisQueryResponse<DisMedicalConditionHistoryDataContract> response)
        {
            var hasError = false;
            var error = string.Empty;
            var medicalConditions = response.Result != null ? response.Result.MedicalConditionListResponse : null;
            if (response.Status != DisResponseStatus.Success)
            {
                hasError = true;
                error = response.Issues.Where(i => i.Visible).Aggregate(string.Empty, (text, i) => text + i.Text + Environment.NewLine);
            }

            HistoryViewModel.SetCurrentDisMedicalCondition(medicalConditions, hasError, error);

            if (medicalConditions != null && medicalConditions.Any())
            {
                IsHistoryExpanded = true;
            }
        }

        #endregion

        public override bool IsRefuteVisible
        {
            get { return false; }
        }

        /// <summary>
        /// Restores new-item defaults through the property setters so each one raises its
        /// notifications; dirty checks inside them are skipped for new items.
        /// </summary>
        private void InitValue()
        {
            Category = MedicalConditionType.Undefined;
            ActiveDate = DateTimeContext.Now;
            EndDate = null;
            ServiceLocationAddress = null;
            Responsible = null;
            InitActiveBlackoutDates();
            InitReportedBy();
            InformantFirstName = null;
            InformantIdentifier = null;
            InformantLastName = null;
            InformantProfessionalType = null;
            InformantRelation = null;
        }

        /// <summary>
        /// Hooks for subclasses; the base reporter state is Undefined with no reported date, which
        /// IsSaveEnabled accepts.
        /// </summary>
        protected virtual void InitActiveBlackoutDates()
        {
        }
        protected virtual void InitReportedBy()
        {
            ReportedBy = ReporterType.Undefined;
            ReportedDate = null;
        }

        /// <summary>
        /// This view model accepts every navigation request, whatever its type or parameters.
        /// </summary>
        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            return true;
        }

        /// <summary>
        /// This is the entry point for showing conditions. Active is false and Loading is true for
        /// the whole reload, and both are restored at the end. The array is copied into a new list
        /// so that DoSave can add and remove entries without changing the caller's array.
        /// </summary>
        public void SetCurrentMedicalConditions(MedicalConditionDataContract[] medicalConditionsDataContract, bool isNewOne,string[] invalidString)
        {
            Active = false;
            Loading = true;

            this.ClearDirtyFlags();

            IsNewOne = isNewOne;
            ListOfInvalidString = invalidString;
            Binding = medicalConditionsDataContract != null ? medicalConditionsDataContract.ToList() : null;

            NoteGridViewModel.SetCurrentNote(Binding != null && Binding.Any() ? Binding.First().Note : null);
            NoteGridViewModel.IsNewOne = IsNewOne;
            NoteGridViewModel.IsBtnNoteVisible = true;
            // The note grid is cleared when there is no item or the item has no note, so notes
            // from an earlier condition do not carry over.
            if (Binding == null || !Binding.Any() || Binding.First().Note == null)
            {
                NoteGridViewModel.ClearDataModel();
            }

            Load();
            ResetHistory();

            // An empty property name tells WPF bindings that every property changed, refreshing
            // the whole view after the reload.
            RaisePropertyChanged(string.Empty);

            Active = true;
            Loading = false;
        }

        /// <summary>
        /// Navigation into this editor always throws RequestNavigateDeprecatedException; content is
        /// supplied through SetCurrentMedicalConditions instead.
        /// </summary>
        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            throw new Infrastructure.Common.Exception.RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }
    }
}
