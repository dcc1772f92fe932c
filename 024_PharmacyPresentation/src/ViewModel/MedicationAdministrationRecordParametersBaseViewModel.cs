/*
 * Holds the shared state and rules of the screen that sets parameters for printing a medication
 * administration record (MAR) chart, and turns them into a
 * PrintingMedicationAdministrationRecordParamDataContract. Values come from three places:
 * SetDefaultValues, SetValuesFromTemplate (run when SelectedPrintingPreference is set), or the
 * user through bound setters. Most setters end by calling CheckIsAllMandatoryInfoFilledOut and
 * FieldHasChanged, and subclasses override those hooks to react. The page layout list is edited in
 * place by the drag-drop, add, move and delete methods, which raise change notices and dirty flags
 * by hand. IsLoading stops SelectedFormat from swapping the layout or forcing options while a
 * template is applied.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Windows.Input;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.Enum;
using Infrastructure.WPF.ViewModelService.Validation;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Printing;
using Pharmacy.DataContract.Printing.Enum;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewModelService.Navigation;
using System.Globalization;
using Infrastructure.WPF;
using Infrastructure.WPF.ViewModelService.DirtyFlag;
using Infrastructure.WPF.ViewModelService.Event;
using Infrastructure.WPF.ViewModelService;
using Microsoft.Practices.Prism.Regions;
using static Pharmacy.DataContract.Printing.Enum.PrintingMarChartPageLayoutExtensions;
using static Infrastructure.DataContract.Reflect;

namespace Pharmacy.Presentation.ViewModel
{
    /// <summary>
    /// Abstract base for the MAR parameter screens; subclasses override the empty virtual hooks to
    /// add validation, cancel handling and extra contract fields.
    /// </summary>
    public abstract class MedicationAdministrationRecordParametersBaseViewModel : ContainerViewModel, IMedicationAdministrationRecordParametersBaseViewModel
    {
        /// <summary>
        /// Wires the three list-editing commands to their CanExecute checks and subscribes to three
        /// events, so handlers can run as soon as the instance exists.
        /// </summary>
        protected MedicationAdministrationRecordParametersBaseViewModel() : base(nameof(MedicationAdministrationRecordParametersBaseViewModel))
        {
            _addNewPrintingObjectCommand = new DelegateCommand(ExecuteAddNewPrintingObject, AddNewPrintingObjectCanExecute);
            _moveUpCommand = new DelegateCommand(ExecuteMoveUp, MoveUpCanExecute);
            _moveDownCommand = new DelegateCommand(ExecuteMoveDown, MoveDownCanExecute);
            // Takes an untyped parameter because the bound item arrives as object; DeleteItem
            // casts it back to the layout entry type.
            DeleteItemCommand = new DelegateCommand<object>(DeleteItem);

            // Routed to a virtual handler so subclasses can add work when the parameters view is
            // shown.
            EventManager.Subscribe<ShowPrintMedicationAdministrationRecordParametersEvent>(OnShowPrintMedicationAdministrationRecordParameters);
            EventManager.Subscribe<LoadPrintingPreferenceListEvent>(OnLoadPrintingPreferenceListEvent);
            // Going inactive is treated as a cancel by way of ExecuteCancel.
            EventManager.Subscribe<ApplicationInactiveEvent>(OnApplicationInactiveEvent);
        }

        #region Commands

        public ICommand DeleteItemCommand { get; set; }

        private readonly DelegateCommand _addNewPrintingObjectCommand;
        private readonly DelegateCommand _moveUpCommand;
        private readonly DelegateCommand _moveDownCommand;

        #endregion

        #region Constructor

        #endregion

        /// <summary>
        /// True only while SetValuesFromTemplate runs; SelectedFormat reads it to skip the layout
        /// swap and the forced DisplayPrescriber.
        /// </summary>
        protected bool IsLoading { get; set; }

        /// <summary>
        /// UniqueId of the last preference list event applied, so a repeated delivery of the same
        /// event is ignored.
        /// </summary>
        private System.Guid _loadPrintingPreferenceListEventUniqueId = System.Guid.Empty;

        /// <summary>
        /// Manage event to search the templates
        /// </summary>
        private void OnLoadPrintingPreferenceListEvent(LoadPrintingPreferenceListEvent loadPrintingPreferenceListEvent)
        {
            if (loadPrintingPreferenceListEvent != null)
            {
                // Skipping an already applied event avoids rebuilding the list and re-applying the
                // selected template a second time.
                if (_loadPrintingPreferenceListEventUniqueId != loadPrintingPreferenceListEvent.UniqueId)
                {
                    // The previous Loading value is saved and restored, not reset to false, so a
                    // load already running outside this handler stays flagged.
                    var oldLoading = Loading;
                    Loading = true;
                    // The selection is matched by PrintingPreferenceUniqueId in the new list,
                    // because the old object is not part of the rebuilt collection; when no match
                    // exists the result is null.
                    var updatedTemplate = SelectedPrintingPreference?.PrintingPreferenceUniqueId != null
                        ? loadPrintingPreferenceListEvent.PrintingPreferences.FirstOrDefault(i => i.PrintingPreferenceUniqueId == SelectedPrintingPreference.PrintingPreferenceUniqueId.Value)
                        : null;

                    PrintingPreferencesList = new ObservableConcurrentCollection<PrintingMedicationAdministrationRecordParamDataContract>(loadPrintingPreferenceListEvent.PrintingPreferences);
                    _loadPrintingPreferenceListEventUniqueId = loadPrintingPreferenceListEvent.UniqueId;
                    // Setting the property, not the field, re-runs SetValuesFromTemplate with the
                    // fresh copy, so edits saved elsewhere show up; null clears the selection but
                    // leaves the current values in place.
                    SelectedPrintingPreference = updatedTemplate;

                    Loading = oldLoading;
                }
            }
        }

        /// <summary>
        /// The layout used for the Kardex format (LandscapeCondensed). GetDefaultLayout returns the array itself, so callers
        /// must not change it.
        /// </summary>
        private PrintingMarChartPageLayout[] defaultPrintingObjects;
        /// <summary>
        /// Returned by GetDefaultLayout for LandscapeCondensed; the SelectedFormat setter compares
        /// the current list against it to tell whether the user kept the default layout.
        /// </summary>
        private PrintingMarChartPageLayout[] condensedDefaultPrintingObjects;

        /// <summary>
        /// Get default layout
        /// </summary>
        private PrintingMarChartPageLayout[] GetDefaultLayout(MarChartFormat marChartFormat)
        {
            // Picks the condensed array only for LandscapeCondensed; Portrait and Landscape share
            // the other array.
            if (marChartFormat == MarChartFormat.LandscapeCondensed)
            {
                return condensedDefaultPrintingObjects;
            }
            return defaultPrintingObjects;
        }


        /// <summary>
        /// Empty in the base; also called when the application becomes inactive, so an override
        /// there runs on both paths.
        /// </summary>
        [ValidationErrorHandling]
        protected virtual void ExecuteCancel()
        {
        }

        /// <summary>
        /// Event called when field has changed
        /// </summary>
        protected virtual void FieldHasChanged()
        {
        }

        /// <summary>
        /// Runs every time the parameters view is shown and asks for the printing preference list
        /// again.
        /// </summary>
        protected virtual void OnShowPrintMedicationAdministrationRecordParameters(ShowPrintMedicationAdministrationRecordParametersEvent obj)
        {
            EventManager.Publish(new GetPrintingPreferenceListEvent());
        }

        /// <summary>
        /// Called last in BuildMedicationAdministrationRecordDataContract, so a subclass can add or
        /// overwrite any field set there.
        /// </summary>
        protected virtual void InternalBuildExtraMedicationAdministrationRecordFields(PrintingMedicationAdministrationRecordParamDataContract dataContract)
        {
        }

        /// <summary>
        /// Maps the current screen state into a new contract; generateMockDataForPreview is passed
        /// through unchanged so the same method serves preview and real printing.
        /// </summary>
        protected PrintingMedicationAdministrationRecordParamDataContract BuildMedicationAdministrationRecordDataContract(bool generateMockDataForPreview)
        {
            // Fields that only apply to a daily chart are blanked for other periods; for example
            // Weeks with PeriodCount 4 gives NumberOfWeeks 4, NumberOfDays null,
            // NumberOfDaysPerPage null and both day-only flags false.
            var result = new PrintingMedicationAdministrationRecordParamDataContract()
            {
                StartDate = StartDate,
                NumberOfDays = SelectedPeriod == MarChartPeriod.Days ? PeriodCount : null,
                NumberOfWeeks = SelectedPeriod == MarChartPeriod.Weeks ? PeriodCount : null,
                Period = SelectedPeriod,
                NumberOfDaysPerPage = SelectedPeriod == MarChartPeriod.Days ? NbDaysPerPage : null,
                Format = SelectedFormat,
                Note = Note,
                Language = SelectedLanguage,
                PrintInfoPatient = PatientInfoEmptyMarChart, // Info Patient - IsChecked for PrintinEmptyMarChart
                Signature1 = Signature1,
                Signature2 = Signature2,
                Signature3 = Signature3,
                Signature4 = Signature4,
                NumberOfCopies = NumberOfCopies,
                PageLayout = CurrentMarChartPrintingObjectList != null ? (from i in CurrentMarChartPrintingObjectList select i.Value).ToArray() : null,
                AdministrationType = SelectedAdministrationType,
                PrintingPreferenceUniqueId = SelectedPrintingPreference?.PrintingPreferenceUniqueId ?? Guid.Empty,
                TemplateType = MarChartFormatToPrintingTemplateType(),
                GenerateMockDataForPreview = generateMockDataForPreview,
                EnterDosesOfDailyCalendar = SelectedPeriod == MarChartPeriod.Days ? EnterDosesOfDailyCalendar : false,
                RxSorting = SelectedRxSorting,
                ManageSheetHole = ManageSheetHole,
                UseAllSpaceForCalendarBoxes = UseAllSpaceForCalendarBoxes,
                DisplayDosesInHourBox = SelectedPeriod == MarChartPeriod.Days ? DisplayDosesInHourBox : false,
                ExcludeDeactivatedRx = ExcludeDeactivatedRx,
                PrintEmptyBoxesBasedOnAvailableSpace = PrintEmptyBoxesBasedOnAvailableSpace,
                DisplayLastDispenseDate = DisplayLastDispenseDate,
                DisplayPrescriber = DisplayPrescriber,
                DisplayColumnOfInitialsInCalendar = DisplayColumnOfInitialsInCalendar,
                DisplayPatientAddress = DisplayPatientAddress,
                DisplayIndicationAfterSIG = DisplayIndicationAfterSIG,
                PatientMiddleSecondNameFormat = SelectedPatientMiddleSecondNameFormat,
            };
            // The hook runs after every base field is filled, so its values take precedence.
            InternalBuildExtraMedicationAdministrationRecordFields(result);
            return result;
        }

        /// <summary>
        /// Both Landscape and LandscapeCondensed (Kardex) map to MedicationAdministrationRecordLandscape. Any new MarChartFormat
        /// value must be added here, or building the contract throws.
        /// </summary>
        private PrintingTemplateType MarChartFormatToPrintingTemplateType()
        {
            // The two landscape variants share one template type; the format still goes into the
            // contract as Format, so the condensed choice is not lost.
            switch (SelectedFormat)
            {
                case MarChartFormat.Portrait:
                    return PrintingTemplateType.MedicationAdministrationRecord;
                case MarChartFormat.Landscape:
                    return PrintingTemplateType.MedicationAdministrationRecordLandscape;
                case MarChartFormat.LandscapeCondensed:
                    return PrintingTemplateType.MedicationAdministrationRecordLandscape;
                default:
                    // Reached for any MarChartFormat value not listed above, which makes
                    // BuildMedicationAdministrationRecordDataContract fail.
                    throw new Exception("Invalid SelectedFormat item");
            }
        }

        #region Set Values

        /// <summary>
        /// Defines default values before applying the default printing and administration parameters
        /// </summary>
        protected virtual void SetDefaultValues()
        {
            // Period is set before PeriodCount so the clamp in ValidatePerdiodCount uses the Days
            // limit of 90 when the 7 below is applied.
            SelectedPeriod = MarChartPeriod.Days;
            PeriodCount = 7;
            NbDaysPerPage = null;
            StartDate = DateTime.Today;
            Note = string.Empty;
            // Any culture other than "en-CA" falls back to French.
            SelectedLanguage = ViewModelFactory.ApplicationContext.ActiveCultureName == "en-CA" ? SoftwareLanguage.English : SoftwareLanguage.French;
            SelectedFormat = MarChartFormat.Portrait;
            Signature1 = null;
            Signature2 = null;
            Signature3 = null;
            Signature4 = null;
            NumberOfCopies = 1;
            SelectedAdministrationType = AdministrationType.All;
            RxMarChart = true;
            EnterDosesOfDailyCalendar = false;
            SelectedRxSorting = RxSortingOrder.AlphabeticalOrder;
            ManageSheetHole = false;
            UseAllSpaceForCalendarBoxes = false;
            DisplayDosesInHourBox = false;
            PrintEmptyBoxesBasedOnAvailableSpace = false;
            DisplayLastDispenseDate = false;
            DisplayPrescriber = false;
            DisplayColumnOfInitialsInCalendar = false;
            DisplayPatientAddress = false;
            DisplayIndicationAfterSIG = false;
            SelectedPatientMiddleSecondNameFormat = EnumMiddleSecondNameFormat.MiddleName;

            // Raised again because the enabled flags depend on SelectedFormat and SelectedPeriod,
            // and those setters skip notification when the value does not change.
            RaisePropertyChanged(() => DisplayDosesInHourBoxEnabled);
            RaisePropertyChanged(() => DisplayLastDispenseDateEnabled);
            RaisePropertyChanged(() => IsSelectedPeriodDays);

            // Starts from the default layout of the format just set, which for Portrait is the
            // non-condensed array.
            CurrentMarChartPrintingObjectList = EnumViewModel<PrintingMarChartPageLayout>.GetItems(GetDefaultLayout(SelectedFormat));
            // The available items are ordered by the rank in PrintingMarChartPageLayoutOrder
            // rather than by enum order or text.
            AvailableMarChartPrintingObjectList = new ObservableConcurrentCollection<EnumViewModel<PrintingMarChartPageLayout>>(EnumViewModel<PrintingMarChartPageLayout>.GetItems().OrderBy(i => PrintingMarChartPageLayoutOrder[i.Value]).ToList());
            // Both selections are cleared so no stale item stays highlighted and the move and add
            // commands re-evaluate.
            SelectedCurrentMarChartPrintingObject = null;
            SelectedAvailableMarChartPrintingObject = null;
        }

        /// <summary>
        /// Update parameters with the values expressed in the template object
        /// </summary>
        /// <param name="template"></param>
        protected virtual void SetValuesFromTemplate(PrintingMedicationAdministrationRecordParamDataContract template)
        {
            // Raised before any property is set so the SelectedFormat setter does not replace the
            // layout or force DisplayPrescriber while the template's own values are applied.
            IsLoading = true;
            if (template == null)
            {
                // A null template resets to defaults; IsLoading is cleared here because the early
                // return skips the final reset.
                SetDefaultValues();
                IsLoading = false;
                return;
            }

            // Format and period are applied first because later assignments depend on them;
            // PeriodCount is clamped against the template's period, so Weeks with 20 weeks is
            // stored as 13.
            SelectedFormat = template.Format;
            SelectedPeriod = template.Period;
            SelectedLanguage = template.Language;
            PeriodCount = template.Period == MarChartPeriod.Days ? template.NumberOfDays : template.NumberOfWeeks;
            Note = template.Note;

            // NumberOfCopies comes from the template; NumberOfCopies 0 fails
            // IsAllMandatoryInfoFilledOut.
            NumberOfCopies = template.NumberOfCopies;

            // Days per page only matters for a daily chart, so it is dropped for other periods.
            NbDaysPerPage = template.Period == MarChartPeriod.Days ? template.NumberOfDaysPerPage : null;
            PatientInfoEmptyMarChart = template.PrintInfoPatient;

            // RxMarChart is forced on only when the template requests neither an empty chart nor
            // patient info; otherwise its current value is kept.
            if (template.PrintEmptyMarChart == false && template.PrintInfoPatient == false)
            {
                RxMarChart = true;
            }
            // A template without an administration type falls back to All.
            SelectedAdministrationType = template.AdministrationType ?? AdministrationType.All;

            Signature1 = template.Signature1;
            Signature2 = template.Signature2;
            Signature3 = template.Signature3;
            Signature4 = template.Signature4;
            StartDate = template.StartDate;
            EnterDosesOfDailyCalendar = template.EnterDosesOfDailyCalendar;
            SelectedRxSorting = template.RxSorting;
            ManageSheetHole = template.ManageSheetHole;
            // Assigned after SelectedPeriod, so this template value replaces the true that
            // switching to Weeks forces in the SelectedPeriod setter.
            UseAllSpaceForCalendarBoxes = template.UseAllSpaceForCalendarBoxes;
            DisplayDosesInHourBox = template.DisplayDosesInHourBox;
            ExcludeDeactivatedRx = template.ExcludeDeactivatedRx;
            PrintEmptyBoxesBasedOnAvailableSpace = template.PrintEmptyBoxesBasedOnAvailableSpace;
            DisplayLastDispenseDate = template.DisplayLastDispenseDate;
            DisplayPrescriber = template.DisplayPrescriber;
            DisplayColumnOfInitialsInCalendar = template.DisplayColumnOfInitialsInCalendar;
            DisplayPatientAddress = template.DisplayPatientAddress;
            DisplayIndicationAfterSIG = template.DisplayIndicationAfterSIG;
            SelectedPatientMiddleSecondNameFormat = template.PatientMiddleSecondNameFormat;

            // A template without a layout keeps the list already on screen instead of clearing it.
            if (template.PageLayout != null)
            {
                CurrentMarChartPrintingObjectList = EnumViewModel<PrintingMarChartPageLayout>.GetItems(template.PageLayout);
            }

            IsLoading = false;
        }
        #endregion

        /// <summary>
        /// Empty in the base; setters call it after changes that can affect whether printing is
        /// allowed, and subclasses compute the result, for example from
        /// IsAllMandatoryInfoFilledOut.
        /// </summary>
        protected virtual void CheckIsAllMandatoryInfoFilledOut()
        {
        }

        /// <summary>
        /// Off unless a subclass turns it on; while off, HandleDirtyFlag does nothing.
        /// </summary>
        protected bool UseDirtyFlags { get; set; }

        /// <summary>
        /// The list-editing methods call this by hand for CurrentMarChartPrintingObjectList, since
        /// in-place changes do not pass through its setter.
        /// </summary>
        public override void HandleDirtyFlag(string propertyName)
        {
            if (UseDirtyFlags)
            {
                base.HandleDirtyFlag(propertyName);
            }
        }

        /// <summary>
        /// Called after the new preference's values are applied and stored, so overrides see the
        /// updated fields.
        /// </summary>
        protected virtual void OnSelectedPrintingPreferenceChanged(PrintingMedicationAdministrationRecordParamDataContract selectedPrintingPreference)
        {
        }

        /// <summary>
        /// Inserts the dropped entry before dragOnItem, or appends it when dropped on empty space;
        /// dragOnItem must be in the current list, since IndexOf returning -1 would make Insert
        /// fail.
        /// </summary>
        public void DropNewItem(EnumViewModel<PrintingMarChartPageLayout> newItem, EnumViewModel<PrintingMarChartPageLayout> dragOnItem)
        {
            EnumViewModel<PrintingMarChartPageLayout> item;
            if (dragOnItem != null)
            {
                var itemIndex = CurrentMarChartPrintingObjectList.IndexOf(dragOnItem);
                // The entry is looked up by Value in GetItems() instead of inserting newItem
                // itself, which belongs to the available list.
                item = EnumViewModel<PrintingMarChartPageLayout>.GetItems().First(t => t.Value == newItem.Value);
                // Nothing here blocks a value that is already in the list, so the same layout
                // entry can appear twice.
                CurrentMarChartPrintingObjectList.Insert(itemIndex, item);
            }
            else
            {
                item = EnumViewModel<PrintingMarChartPageLayout>.GetItems().First(t => t.Value == newItem.Value);
                CurrentMarChartPrintingObjectList.Add(item);
            }
            SelectedAvailableMarChartPrintingObject = null;
            // Selecting the new entry also refreshes both move commands through the
            // SelectedCurrentMarChartPrintingObject setter.
            SelectedCurrentMarChartPrintingObject = item;
            RaisePropertyChanged(() => CurrentMarChartPrintingObjectList);
            HandleDirtyFlag(ExtractPropertyName(() => CurrentMarChartPrintingObjectList));
            CheckIsAllMandatoryInfoFilledOut();
            FieldHasChanged();
        }

        /// <summary>
        /// Moves an entry within the current list to dragOnItem's index, or to the end when
        /// dragOnItem is null.
        /// </summary>
        public void DropMoveItem(EnumViewModel<PrintingMarChartPageLayout> itemMoved, EnumViewModel<PrintingMarChartPageLayout> dragOnItem)
        {
            // With [A,B,C,D], moving A onto C gives Move(0,2) and [B,C,A,D], so A ends after C;
            // moving D onto B gives Move(3,1) and [A,D,B,C], so D ends before B.
            var finalIndexToBeAt = CurrentMarChartPrintingObjectList.Count - 1;
            if (dragOnItem != null)
            {
                finalIndexToBeAt = CurrentMarChartPrintingObjectList.IndexOf(dragOnItem);
            }

            var actualIndex = CurrentMarChartPrintingObjectList.IndexOf(itemMoved);
            // Dropping an item on itself is a no-op, with no notice and no dirty flag.
            if (actualIndex != finalIndexToBeAt)
            {
                CurrentMarChartPrintingObjectList.Move(actualIndex, finalIndexToBeAt);
                // The equality check avoids setting the selection again, and so avoids extra
                // change notices when the moved item is already selected.
                if (!itemMoved.Equals(SelectedCurrentMarChartPrintingObject))
                {
                    SelectedCurrentMarChartPrintingObject = itemMoved;
                }
                RaisePropertyChanged(() => CurrentMarChartPrintingObjectList);
                MoveDownCommand.RaiseCanExecuteChanged();
                MoveUpCommand.RaiseCanExecuteChanged();
                HandleDirtyFlag(ExtractPropertyName(() => CurrentMarChartPrintingObjectList));
                CheckIsAllMandatoryInfoFilledOut();
                FieldHasChanged();
            }
        }

        #region Bind Commands

        public DelegateCommand AddNewPrintingObjectCommand => _addNewPrintingObjectCommand;

        /// <summary>
        /// Relies on the CanExecute check for a non-null available selection; the command is bound
        /// to that check in the constructor.
        /// </summary>
        public virtual void ExecuteAddNewPrintingObject()
        {
            var item = EnumViewModel<PrintingMarChartPageLayout>.GetItems().First(t => t.Value == SelectedAvailableMarChartPrintingObject.Value);
            CurrentMarChartPrintingObjectList.Add(item);
            // Clearing the available selection disables the add command again through that
            // property's setter.
            SelectedAvailableMarChartPrintingObject = null;
            RaisePropertyChanged(() => CurrentMarChartPrintingObjectList);
            MoveDownCommand.RaiseCanExecuteChanged();
            MoveUpCommand.RaiseCanExecuteChanged();
            HandleDirtyFlag(ExtractPropertyName(() => CurrentMarChartPrintingObjectList));
            CheckIsAllMandatoryInfoFilledOut();
            FieldHasChanged();
        }

        /// <summary>
        /// Requires both an available list and a selection in it, so ExecuteAddNewPrintingObject
        /// always has a Value to look up.
        /// </summary>
        private bool AddNewPrintingObjectCanExecute()
        {
            return AvailableMarChartPrintingObjectList != null && SelectedAvailableMarChartPrintingObject != null;
        }

        public DelegateCommand MoveUpCommand => _moveUpCommand;

        /// <summary>
        /// CanExecute ensures the selected item is not at index 0, so the target index is never
        /// negative; index 2 moves to 1.
        /// </summary>
        protected virtual void ExecuteMoveUp()
        {
            var selectedItem = _selectedCurrentMarChartPrintingObject;
            var selectedIndex = CurrentMarChartPrintingObjectList.IndexOf(selectedItem);
            CurrentMarChartPrintingObjectList.Move(selectedIndex, selectedIndex - 1);
            RaisePropertyChanged(() => CurrentMarChartPrintingObjectList);
            // Both commands are refreshed because moving can change the first and last positions
            // either way.
            MoveDownCommand.RaiseCanExecuteChanged();
            MoveUpCommand.RaiseCanExecuteChanged();
            HandleDirtyFlag(ExtractPropertyName(() => CurrentMarChartPrintingObjectList));
            FieldHasChanged();
        }

        /// <summary>
        /// Reads the backing field directly; IndexOf gives -1 for an item not in the list, which
        /// also disables the command.
        /// </summary>
        private bool MoveUpCanExecute()
        {
            var selectedItem = _selectedCurrentMarChartPrintingObject;
            return selectedItem != null && CurrentMarChartPrintingObjectList.IndexOf(selectedItem) > 0;
        }

        public DelegateCommand MoveDownCommand => _moveDownCommand;

        /// <summary>
        /// CanExecute ensures the item is not last; in a list of 4, index 3 is blocked and index 1
        /// moves to 2.
        /// </summary>
        protected virtual void ExecuteMoveDown()
        {
            var selectedItem = _selectedCurrentMarChartPrintingObject;
            var selectedIndex = CurrentMarChartPrintingObjectList.IndexOf(selectedItem);
            CurrentMarChartPrintingObjectList.Move(selectedIndex, selectedIndex + 1);
            RaisePropertyChanged(() => CurrentMarChartPrintingObjectList);
            MoveDownCommand.RaiseCanExecuteChanged();
            MoveUpCommand.RaiseCanExecuteChanged();
            HandleDirtyFlag(ExtractPropertyName(() => CurrentMarChartPrintingObjectList));
            FieldHasChanged();
        }

        /// <summary>
        /// Also false for an item not in the list, because IndexOf gives -1 and the later check on
        /// Remove no longer applies.
        /// </summary>
        private bool MoveDownCanExecute()
        {
            var selectedItem = _selectedCurrentMarChartPrintingObject;
            return selectedItem != null && CurrentMarChartPrintingObjectList.IndexOf(selectedItem) < CurrentMarChartPrintingObjectList.Count - 1;
        }

        /// <summary>
        /// The parameter must be a layout entry; the cast fails for any other type, and removing an
        /// entry that is not in the list still runs the rest of the method.
        /// </summary>
        private void DeleteItem(object item)
        {
            CurrentMarChartPrintingObjectList.Remove((EnumViewModel<PrintingMarChartPageLayout>)item);
            // The selection is cleared because the removed entry may have been the selected one.
            SelectedCurrentMarChartPrintingObject = null;
            RaisePropertyChanged(() => CurrentMarChartPrintingObjectList);
            RaisePropertyChanged(() => SelectedCurrentMarChartPrintingObject);
            MoveDownCommand.RaiseCanExecuteChanged();
            MoveUpCommand.RaiseCanExecuteChanged();
            HandleDirtyFlag(ExtractPropertyName(() => CurrentMarChartPrintingObjectList));
            CheckIsAllMandatoryInfoFilledOut();
            FieldHasChanged();
        }
        #endregion

        #region Properties

        private PrintingMedicationAdministrationRecordParamDataContract _selectedPrintingPreference;

        /// <summary>
        /// The setter applies the template before storing it, so bound fields already hold the
        /// template values when the SelectedPrintingPreference notice fires.
        /// </summary>
        public PrintingMedicationAdministrationRecordParamDataContract SelectedPrintingPreference
        {
            get
            {
                return _selectedPrintingPreference;
            }
            set
            {
                var oldLoading = Loading;
                // Loading is raised while the template is applied and then put back to its earlier
                // value.
                Loading = true;
                // Null does not reset the fields; the screen keeps its last values and only the
                // selection is cleared.
                if (value != null)
                {
                    SetValuesFromTemplate(value);
                }
                _selectedPrintingPreference = value;
                RaisePropertyChanged(() => SelectedPrintingPreference);
                OnSelectedPrintingPreferenceChanged(value);
                Loading = oldLoading;
            }
        }

        private ObservableConcurrentCollection<PrintingMedicationAdministrationRecordParamDataContract> _printingPreferencesList;

        public ObservableConcurrentCollection<PrintingMedicationAdministrationRecordParamDataContract> PrintingPreferencesList
        {
            get
            {
                return _printingPreferencesList;
            }
            set
            {
                _printingPreferencesList = value;
                RaisePropertyChanged(() => PrintingPreferencesList);
            }
        }

        private ObservableConcurrentCollection<EnumViewModel<SoftwareLanguage>> _languageList;
        public ObservableConcurrentCollection<EnumViewModel<SoftwareLanguage>> LanguageList
        {
            // Built on first read and cached, so RefreshListLocalization updates the same instance
            // the view is bound to.
            get { return _languageList ?? (_languageList = EnumViewModel<SoftwareLanguage>.GetItems()); }
        }

        private ObservableConcurrentCollection<EnumViewModel<MarChartFormat>> _formatList;
        public ObservableConcurrentCollection<EnumViewModel<MarChartFormat>> FormatList
        {
            get { return _formatList ?? (_formatList = EnumViewModel<MarChartFormat>.GetItems()); }
        }

        private ObservableConcurrentCollection<EnumViewModel<PrintingMarChartPageLayout>> _availableMarChartPrintingObjectList;
        public ObservableConcurrentCollection<EnumViewModel<PrintingMarChartPageLayout>> AvailableMarChartPrintingObjectList
        {
            get { return _availableMarChartPrintingObjectList; }
            set
            {
                _availableMarChartPrintingObjectList = value;
                RaisePropertyChanged(() => AvailableMarChartPrintingObjectList);
            }
        }

        /// <summary>
        /// The selection in the available list; changing it re-evaluates the add command.
        /// </summary>
        private EnumViewModel<PrintingMarChartPageLayout> _selectedAvailableMarChartPrintingObject;
        public EnumViewModel<PrintingMarChartPageLayout> SelectedAvailableMarChartPrintingObject
        {
            get { return _selectedAvailableMarChartPrintingObject; }
            set
            {
                _selectedAvailableMarChartPrintingObject = value;
                RaisePropertyChanged(() => SelectedAvailableMarChartPrintingObject);
                AddNewPrintingObjectCommand.RaiseCanExecuteChanged();
            }
        }

        private ObservableConcurrentCollection<EnumViewModel<PrintingMarChartPageLayout>> _currentMarChartPrintingObjectList;
        /// <summary>
        /// Replacing the whole list goes through here, but in-place edits do not, which is why the
        /// edit methods raise notices and dirty flags themselves.
        /// </summary>
        public virtual ObservableConcurrentCollection<EnumViewModel<PrintingMarChartPageLayout>> CurrentMarChartPrintingObjectList
        {
            get { return _currentMarChartPrintingObjectList; }
            [NotifyWhenDirty]
            set
            {
                _currentMarChartPrintingObjectList = value;
                RaisePropertyChanged(() => CurrentMarChartPrintingObjectList);
                // This setter does not refresh the move commands; callers that replace the list
                // while an item is selected rely on later selection changes for that.
                CheckIsAllMandatoryInfoFilledOut();
                FieldHasChanged();
            }
        }

        private EnumViewModel<PrintingMarChartPageLayout> _selectedCurrentMarChartPrintingObject;
        public EnumViewModel<PrintingMarChartPageLayout> SelectedCurrentMarChartPrintingObject
        {
            get { return _selectedCurrentMarChartPrintingObject; }
            set
            {
                _selectedCurrentMarChartPrintingObject = value;
                RaisePropertyChanged(() => SelectedCurrentMarChartPrintingObject);
                MoveUpCommand.RaiseCanExecuteChanged();
                MoveDownCommand.RaiseCanExecuteChanged();
            }
        }


        private DateTime? _startDate;
        public DateTime? StartDate
        {
            get { return _startDate; }
            set
            {
                _startDate = value;
                RaisePropertyChanged(() => StartDate);
                // A null date fails IsAllMandatoryInfoFilledOut, so the mandatory check runs on
                // each change.
                CheckIsAllMandatoryInfoFilledOut();
                FieldHasChanged();
            }
        }

        private MarChartPeriod _selectedPeriod;
        public virtual MarChartPeriod SelectedPeriod
        {
            get { return _selectedPeriod; }
            [NotifyWhenDirty]
            set
            {
                // Changes are ignored when the value does not change, so re-selecting the same
                // period does not force UseAllSpaceForCalendarBoxes or clear the day-only options.
                if (_selectedPeriod != value)
                {
                    _selectedPeriod = value;
                    // The count is clamped against the new period before notices go out; switching
                    // from 30 days to Weeks turns it into 13, so PeriodCount is raised too.
                    ValidatePerdiodCount();
                    RaisePropertyChanged(() => SelectedPeriod);
                    RaisePropertyChanged(() => PeriodCount);

                    // when selected period is weeks, default select 
                    // all available space for calendar boxes
                    if (_selectedPeriod == MarChartPeriod.Weeks)
                    {
                        UseAllSpaceForCalendarBoxes = true;
                    }

                    // Clears the options the new period disables, such as days per page when
                    // leaving Days.
                    UpdateEnabledProperties();
                    CheckIsAllMandatoryInfoFilledOut();
                    FieldHasChanged();
                }
            }
        }

        private ObservableConcurrentCollection<EnumViewModel<MarChartPeriod>> _periodList;
        public ObservableConcurrentCollection<EnumViewModel<MarChartPeriod>> PeriodList
        {
            get { return _periodList ?? (_periodList = EnumViewModel<MarChartPeriod>.GetItems()); }
        }

        /// <summary>
        /// Clamps the count to 1..90 for Days and 1..13 for any other period, writing the field
        /// directly so no setter logic runs again; null is left as is.
        /// </summary>
        private void ValidatePerdiodCount()
        {
            if (_periodCount.HasValue)
            {
                var maximumValue = SelectedPeriod == MarChartPeriod.Days ? 90 : 13;
                if (_periodCount.Value > maximumValue)
                {
                    // For example 120 with Days becomes 90, and 0 becomes 1 under the lower bound
                    // below.
                    _periodCount = (short)maximumValue;
                }
                if (_periodCount.Value < 1)
                {
                    _periodCount = 1;
                }
            }
        }

        private short? _periodCount;

        public virtual short? PeriodCount
        {
            get { return _periodCount; }
            [NotifyWhenDirty]
            set
            {
                // The value is stored first and then clamped, so the notice below always carries
                // the clamped number.
                _periodCount = value;
                ValidatePerdiodCount();
                RaisePropertyChanged(() => PeriodCount);
                CheckIsAllMandatoryInfoFilledOut();
                FieldHasChanged();
            }
        }

        public bool IsSelectedPeriodDays
        {
            // Used by the view and by UpdateEnabledProperties; it has no setter, so SelectedPeriod
            // changes raise its notice by hand.
            get { return SelectedPeriod == MarChartPeriod.Days; }
        }

        private short? _nbDaysPerPage;

        public virtual short? NbDaysPerPage
        {
            get { return _nbDaysPerPage; }
            [NotifyWhenDirty]
            set
            {
                // Zero is stored as null, so 0 and empty both mean no days-per-page value.
                _nbDaysPerPage = value.HasValue && value.Value != 0 ? value : null;
                RaisePropertyChanged(() => NbDaysPerPage);
                FieldHasChanged();
            }
        }

        private bool _useAllSpaceForCalendarBoxes;
        public virtual bool UseAllSpaceForCalendarBoxes
        {
            get { return _useAllSpaceForCalendarBoxes; }
            [NotifyWhenDirty]
            set 
            {
                // Unlike most setters here, an unchanged value raises no notice and does not call
                // FieldHasChanged.
                if (_useAllSpaceForCalendarBoxes != value)
                {
                    _useAllSpaceForCalendarBoxes = value;
                    RaisePropertyChanged(() => UseAllSpaceForCalendarBoxes);
                    FieldHasChanged();
                }
            }
        }

        private bool _displayDosesInHourBox;

        public virtual bool DisplayDosesInHourBox
        {
            get { return _displayDosesInHourBox; }
            [NotifyWhenDirty]
            set
            {
                _displayDosesInHourBox = value;
                RaisePropertyChanged(() => DisplayDosesInHourBox);
                FieldHasChanged();
            }
        }

        /// <summary>
        /// Forces each option that the current format or period disables back to false or null,
        /// then raises the three enabled flags for the view.
        /// </summary>
        private void UpdateEnabledProperties()
        {
            // For example LandscapeCondensed, or any period other than Days, turns
            // DisplayDosesInHourBox off.
            if (!DisplayDosesInHourBoxEnabled)
            {
                DisplayDosesInHourBox = false;
            }

            if (!DisplayLastDispenseDateEnabled)
            {
                DisplayLastDispenseDate = false;
            }

            // Leaving Days clears days per page and daily dose entry, which the contract builder
            // also ignores for other periods.
            if (!IsSelectedPeriodDays)
            {
                NbDaysPerPage = null;
                EnterDosesOfDailyCalendar = false;
            }

            RaisePropertyChanged(() => DisplayDosesInHourBoxEnabled);
            RaisePropertyChanged(() => DisplayLastDispenseDateEnabled);
            RaisePropertyChanged(() => IsSelectedPeriodDays);
        }

        public bool DisplayDosesInHourBoxEnabled
        {
            // Enabled only for a daily chart in a format other than LandscapeCondensed.
            get { return SelectedFormat != MarChartFormat.LandscapeCondensed && IsSelectedPeriodDays; }
        }

        public bool DisplayLastDispenseDateEnabled
        {
            get { return SelectedFormat != MarChartFormat.LandscapeCondensed; }
        }

        private MarChartFormat _selectedFormat;
        public virtual MarChartFormat SelectedFormat
        {
            get { return _selectedFormat; }
            [NotifyWhenDirty]
            set
            {
                // An unchanged value does nothing, so the layout swap below runs only on a real
                // format change.
                if (_selectedFormat != value)
                {
                    // The old format is kept so the current list can be compared with that
                    // format's default.
                    var oldFormat = _selectedFormat;
                    _selectedFormat = value;
                    RaisePropertyChanged(() => SelectedFormat);
                    if (!IsLoading)
                    {
                        // The layout is swapped only when the list still equals the old format's
                        // default exactly, in order; a list the user changed is kept as is.
                        if (CurrentMarChartPrintingObjectList != null && CurrentMarChartPrintingObjectList.Select(i => i.Value).SequenceEqual(GetDefaultLayout(oldFormat)))
                        {
                            CurrentMarChartPrintingObjectList = EnumViewModel<PrintingMarChartPageLayout>.GetItems(GetDefaultLayout(SelectedFormat));
                        }
                        // Moving into LandscapeCondensed from another format turns
                        // DisplayPrescriber on; moving out leaves it as it is.
                        if (_selectedFormat == MarChartFormat.LandscapeCondensed && oldFormat != MarChartFormat.LandscapeCondensed)
                        {
                            DisplayPrescriber = true;
                        }
                    }

                    // These run even while loading, so disabled options are cleared right away for
                    // template formats too.
                    CheckIsAllMandatoryInfoFilledOut();
                    UpdateEnabledProperties();
                    FieldHasChanged();
                }
            }
        }

        private string _note;
        public virtual string Note
        {
            get { return _note; }
            [NotifyWhenDirty]
            set 
            { 
                _note = value;
                RaisePropertyChanged(() => Note);
                FieldHasChanged();
            }
        }

        private bool _enterDosesOfDailyCalendar;
        public virtual bool EnterDosesOfDailyCalendar
        {
            get { return _enterDosesOfDailyCalendar; }
            [NotifyWhenDirty]
            set
            {
                _enterDosesOfDailyCalendar = value;
                RaisePropertyChanged(() => EnterDosesOfDailyCalendar);
                FieldHasChanged();
            }
        }

        private bool _manageSheetHole;
        public virtual bool ManageSheetHole
        {
            get { return _manageSheetHole; }
            [NotifyWhenDirty]
            set 
            {
                // The setter raises its notice and calls FieldHasChanged even when the value is
                // unchanged; the same holds for the boolean setters below that follow this form.
                if (_manageSheetHole != value)
                {
                    _manageSheetHole = value;
                }
                RaisePropertyChanged(() => ManageSheetHole);
                FieldHasChanged();
            }
        }

        private bool _printEmptyBoxesBasedOnAvailableSpace;
        public virtual bool PrintEmptyBoxesBasedOnAvailableSpace
        {
            get { return _printEmptyBoxesBasedOnAvailableSpace; }
            [NotifyWhenDirty]
            set
            {
                if (_printEmptyBoxesBasedOnAvailableSpace != value)
                {
                    _printEmptyBoxesBasedOnAvailableSpace = value;
                }
                RaisePropertyChanged(() => PrintEmptyBoxesBasedOnAvailableSpace);
                FieldHasChanged();
            }
        }

        private bool _displayLastDispenseDate;
        public virtual bool DisplayLastDispenseDate
        {
            get { return _displayLastDispenseDate; }
            [NotifyWhenDirty]
            set
            {
                if (_displayLastDispenseDate != value)
                {
                    _displayLastDispenseDate = value;
                }
                RaisePropertyChanged(() => DisplayLastDispenseDate);
                FieldHasChanged();
            }
        }

        private bool _displayPrescriber;
        public virtual bool DisplayPrescriber
        {
            get { return _displayPrescriber; }
            [NotifyWhenDirty]
            set
            {
                if (_displayPrescriber != value)
                {
                    _displayPrescriber = value;
                }
                RaisePropertyChanged(() => DisplayPrescriber);
                FieldHasChanged();
            }
        }

        private bool _displayColumnOfInitialsInCalendar;

        public virtual bool DisplayColumnOfInitialsInCalendar
        {
            get { return _displayColumnOfInitialsInCalendar; }
            [NotifyWhenDirty]
            set
            {
                if (_displayColumnOfInitialsInCalendar != value)
                {
                    _displayColumnOfInitialsInCalendar = value;
                }
                RaisePropertyChanged(() => DisplayColumnOfInitialsInCalendar);
                FieldHasChanged();
            }
        }

        private bool _displayPatientAddress;

        public virtual bool DisplayPatientAddress
        {
            get { return _displayPatientAddress; }
            [NotifyWhenDirty]
            set
            {
                if (_displayPatientAddress != value)
                {
                    _displayPatientAddress = value;
                }
                RaisePropertyChanged(() => DisplayPatientAddress);
                FieldHasChanged();
            }
        }

        private bool _displayIndicationAfterSIG;

        public virtual bool DisplayIndicationAfterSIG
        {
            get { return _displayIndicationAfterSIG; }
            [NotifyWhenDirty]
            set
            {
                if (_displayIndicationAfterSIG != value)
                {
                    _displayIndicationAfterSIG = value;
                }
                RaisePropertyChanged(() => DisplayIndicationAfterSIG);
                FieldHasChanged();
            }
        }

        private SoftwareLanguage _selectedLanguage;
        public virtual SoftwareLanguage SelectedLanguage
        {
            get { return _selectedLanguage; }
            [NotifyWhenDirty]
            set
            {
                // Only a real change triggers the mandatory check; SoftwareLanguage.None fails it.
                if (_selectedLanguage != value)
                {
                    _selectedLanguage = value;
                    RaisePropertyChanged(() => SelectedLanguage);
                    CheckIsAllMandatoryInfoFilledOut();
                    FieldHasChanged();
                }
            }
        }

        private string _signature1;
        public virtual string Signature1
        {
            get { return _signature1; }
            [NotifyWhenDirty]
            set 
            { 
                _signature1 = value;
                RaisePropertyChanged(() => Signature1);
                FieldHasChanged();
            }
        }

        private string _signature2;
        public virtual string Signature2
        {
            get { return _signature2; }
            [NotifyWhenDirty]
            set 
            { 
                _signature2 = value;
                RaisePropertyChanged(() => Signature2);
                FieldHasChanged();
            }
        }

        private string _signature3;
        public virtual string Signature3
        {
            get { return _signature3; }
            [NotifyWhenDirty]
            set 
            { 
                _signature3 = value;
                RaisePropertyChanged(() => Signature3);
                FieldHasChanged();
            }
        }

        private string _signature4;
        public virtual string Signature4
        {
            get { return _signature4; }
            [NotifyWhenDirty]
            set 
            { 
                _signature4 = value;
                RaisePropertyChanged(() => Signature4);
                FieldHasChanged();
            }
        }

        private int _numberOfCopies;
        public virtual int NumberOfCopies
        {
            get { return _numberOfCopies; }
            [NotifyWhenDirty]
            set
            {
                // Changes here only re-run the mandatory check; FieldHasChanged is not called for
                // this setter.
                _numberOfCopies = value;
                RaisePropertyChanged(() => NumberOfCopies);
                CheckIsAllMandatoryInfoFilledOut();
            }
        }

        /// <summary>
        /// Protected and filled lazily by AdministrationTypeList, so a subclass can preset or reset
        /// it.
        /// </summary>
        protected ObservableConcurrentCollection<EnumViewModel<AdministrationType>> AdministrationTypeCollection = null; 
        public ObservableConcurrentCollection<EnumViewModel<AdministrationType>> AdministrationTypeList
        {
            get
            {
                // Sorted by the localized Text at creation time.
                return AdministrationTypeCollection ?? (AdministrationTypeCollection =
                           new ObservableConcurrentCollection<EnumViewModel<AdministrationType>>(
                               from format in EnumViewModel<AdministrationType>.GetItems()
                               orderby format.Text
                               select format));
            }
        }

        private AdministrationType _selectedAdministrationType;
        public virtual AdministrationType SelectedAdministrationType
        {
            get { return _selectedAdministrationType; }
            [NotifyWhenDirty]
            set
            {
                // Unchanged values raise nothing; SetValuesFromTemplate relies on this when the
                // template repeats the current type.
                if (_selectedAdministrationType != value)
                {
                    _selectedAdministrationType = value;
                    RaisePropertyChanged(() => SelectedAdministrationType);
                    FieldHasChanged();
                }
            }
        }

        private bool _rxMarChart;
        public virtual bool RxMarChart
        {
            get { return _rxMarChart; }
            [NotifyWhenDirty]
            set
            {
                // Also set to true by SetDefaultValues and by SetValuesFromTemplate when the
                // template requests neither an empty chart nor patient info.
                _rxMarChart = value;
                RaisePropertyChanged(() => RxMarChart);
                CheckIsAllMandatoryInfoFilledOut();
                FieldHasChanged();
            }
        }

        private bool _patientInfoEmptyMarChart;
        public virtual bool PatientInfoEmptyMarChart
        {
            get { return _patientInfoEmptyMarChart; }
            [NotifyWhenDirty]
            set
            {
                // Sent as PrintInfoPatient in the built contract.
                _patientInfoEmptyMarChart = value;
                RaisePropertyChanged(() => PatientInfoEmptyMarChart);
                CheckIsAllMandatoryInfoFilledOut();
                FieldHasChanged();
            }
        }

        private ObservableConcurrentCollection<EnumViewModel<RxSortingOrder>> _rxSortingList;
        public ObservableConcurrentCollection<EnumViewModel<RxSortingOrder>> RxSortingList
        {
            get 
            {
                // Cached on first read and ordered by localized Text.
                return _rxSortingList ?? (_rxSortingList =
                    new ObservableConcurrentCollection<EnumViewModel<RxSortingOrder>>(
                        from e in EnumViewModel<RxSortingOrder>.GetItems()
                        orderby e.Text
                        select e));
            }
        }

        /// <summary>
        /// Unlike its neighbours, this setter has no NotifyWhenDirty attribute.
        /// </summary>
        private RxSortingOrder _selectedRxSorting;
        public virtual RxSortingOrder SelectedRxSorting
        {
            get { return _selectedRxSorting; }
            set
            {
                if (_selectedRxSorting != value)
                {
                    _selectedRxSorting = value;
                    RaisePropertyChanged(() => SelectedRxSorting);
                    FieldHasChanged();
                }
            }
        }

        private bool _excludeDeactivatedRx;
        public virtual bool ExcludeDeactivatedRx
        {
            get { return _excludeDeactivatedRx; }
            [NotifyWhenDirty]
            set 
            {
                if (_excludeDeactivatedRx != value)
                {
                    _excludeDeactivatedRx = value;
                    RaisePropertyChanged(() => ExcludeDeactivatedRx);
                    FieldHasChanged();
                }
            }
        }

        public ObservableConcurrentCollection<EnumViewModel<EnumMiddleSecondNameFormat>> PatientMiddleSecondNameFormatList
        {
            get
            {
                // Not cached: every read calls GetItems() again, and this list is not part of
                // RefreshListLocalization.
                return EnumViewModel<EnumMiddleSecondNameFormat>.GetItems();
            }
        }

        private EnumMiddleSecondNameFormat _selectedPatientMiddleSecondNameFormat;
        public EnumMiddleSecondNameFormat SelectedPatientMiddleSecondNameFormat
        {
            get { return _selectedPatientMiddleSecondNameFormat; }
            [NotifyWhenDirty]
            set 
            { 
                _selectedPatientMiddleSecondNameFormat = value;
                RaisePropertyChanged(() => SelectedPatientMiddleSecondNameFormat);
                FieldHasChanged();
            }
        }

        protected virtual bool IsAllMandatoryInfoFilledOut
        {
            get
            {
                // Every listed condition must hold; for example PeriodCount 7, a start date,
                // English, 1 copy and one layout entry passes, while an empty layout list fails.
                return PeriodCount != null &&
                       PeriodCount > 0 &&
                       StartDate != null &&
                       SelectedLanguage != SoftwareLanguage.None &&
                       NumberOfCopies > 0 &&
                       CurrentMarChartPrintingObjectList != null &&
                       CurrentMarChartPrintingObjectList.Any();
            }
        }

        #endregion

        #region Language

        /// <summary>
        /// Only the enum lists are refreshed; selected values stay as they are.
        /// </summary>
        public override void OnLanguageChange(CultureInfo culture)
        {
            RefreshListLocalization();
        }

        /// <summary>
        /// Reading each list property builds it first if the view has not used it yet.
        /// </summary>
        protected void RefreshListLocalization()
        {
            EnumViewModel<AdministrationType>.RefreshLocalization(AdministrationTypeList);
            EnumViewModel<SoftwareLanguage>.RefreshLocalization(LanguageList);
            EnumViewModel<MarChartFormat>.RefreshLocalization(FormatList);
            EnumViewModel<MarChartPeriod>.RefreshLocalization(PeriodList);
            EnumViewModel<RxSortingOrder>.RefreshLocalization(RxSortingList);
        }

        #endregion

        /// <summary>
        /// Delegates to ExecuteCancel, which does nothing unless a subclass overrides it.
        /// </summary>
        private void OnApplicationInactiveEvent(ApplicationInactiveEvent e)
        {
            ExecuteCancel();
        }
    }
}
