/*
 * Holds the patient personalization settings edited on the patient screen: the thermal receipt
 * message and copy count, the MAR chart printing preference, and the Rx label accessibility flag.
 * SetPatientPersonalizationData reads these out of a patient's personalization list by category
 * and type, and AssignDataContext writes them back into a PatientDataContract. The choices for the
 * printing preference arrive separately through LoadPrintingPreferenceListEvent, subscribed in the
 * constructor, so both call orders must work. A selection loaded before the list is kept as an
 * id-only entry and matched by id when the list arrives. SetGroupMarChartPrintingPreference runs
 * after each change to show a group's inherited preference when the patient has none of its own.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using Infrastructure.Common.Extension;
using Pharmacy.Common;
using Pharmacy.DataContract;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Printing;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.Interface;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewModelService.Persistence;
using Pharmacy.Presentation.ViewportManager;
using Infrastructure.WPF;
using Pharmacy.Presentation.Module.Patient.Resources;
using Infrastructure.DataContract;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    [TypeConverter(typeof(ViewModelConverter<PatientPersonalizationViewModel, IPatientPersonalizationViewModel>))]
    public class PatientPersonalizationViewModel : ContainerViewModel, IPatientPersonalizationViewModel
    {
        // Variable To keep trace of Printing preferences list Event Id generated which can change in EvenListener method 
        private Guid _loadPrintingPreferenceListEventUniqueId;

        #region Fields

        /// <summary>
        /// Placeholder meaning no patient preference, with a null id and an empty name. One
        /// instance is made per view model and reused as the first list entry and as the fallback
        /// selection, which lets the == test in SetGroupMarChartPrintingPreference recognize it.
        /// </summary>
        private readonly PrintingMedicationAdministrationRecordParamDataContract
            _emptyMedicationAdministrationRecordParamDataContract;

        private string _thermalReceiptCustomMessage;

        /// <summary>
        /// Kept as text, because it is copied from the personalization value and written back
        /// without parsing.
        /// </summary>
        private string _numberOfReceiptToPrint;

        private string _groupMarChartPrintingPreferenceName;

        private bool _groupMarChartPrintingPreferenceNameVisible;

        /// <summary>
        /// The list last passed to SetPatientPersonalizationData. AssignDataContext builds the
        /// outgoing collection around it, so entries this view does not edit are carried along.
        /// </summary>
        private BindingList<PatientPersonalizationDataContract> _personalizationList;

        private PrintingMedicationAdministrationRecordParamDataContract _selectedPrintingPreference;

        private ObservableConcurrentCollection<PrintingMedicationAdministrationRecordParamDataContract> _printingPreferencesList;

        private bool _useRxLabelAccessibilityFormat;
        #endregion


        #region "Constructor"
        /// <summary>
        /// The subscription is made at construction, so list events are handled from creation on,
        /// whether or not patient data has been loaded yet.
        /// </summary>
        public PatientPersonalizationViewModel()
            : base(typeof(PatientPersonalizationViewModel).Name)
        {
            _emptyMedicationAdministrationRecordParamDataContract = new PrintingMedicationAdministrationRecordParamDataContract
            {
                PrintingPreferenceUniqueId = null,
                PrintingPreferenceName = string.Empty
            };

            // Subscribe to Load Printing preferences list event
            EventManager.Subscribe<LoadPrintingPreferenceListEvent>(OnLoadPrintingPreferenceList);
        }

        #endregion


        #region "Private Method"
        /// <summary>
        /// The inherited-group label starts with a text from the Global resources, so it is rebuilt
        /// when the language changes.
        /// </summary>
        public override void OnLanguageChange(CultureInfo culture)
        {
            SetGroupMarChartPrintingPreference();
        }

        /// <summary>
        /// Method called following when receiving LoadPrintingPreferenceListEvent
        /// </summary>
        /// <param name="loadPrintingPreferenceListEvent"></param>
        private void OnLoadPrintingPreferenceList(LoadPrintingPreferenceListEvent loadPrintingPreferenceListEvent)
        {
            // Skips null events and any event whose UniqueId equals the last handled one, so a
            // repeated broadcast does not rebuild the list. The stored id starts as Guid.Empty, so
            // an event carrying an empty id is ignored.
            if (loadPrintingPreferenceListEvent != null &&
                _loadPrintingPreferenceListEventUniqueId != loadPrintingPreferenceListEvent.UniqueId)
            {
                // The previous value is restored at the end instead of false. A list event
                // arriving in the middle of SetPatientPersonalizationData therefore leaves that
                // load still marked as loading.
                bool previousLoading = Loading;
                // Setting Loading to true to avoid Database query unable to find Printing preferences
                Loading = true;

                PrintingMedicationAdministrationRecordParamDataContract selectedPrintingPreference = null;

                // The current selection is resolved against the new list by id, because the old
                // object, such as the id-only entry from SetPatientPersonalizationData, is not an
                // item of the new list. No selection, the placeholder, or an id the new list lacks
                // all end on the placeholder.
                if (SelectedPrintingPreference == null ||
                    SelectedPrintingPreference.PrintingPreferenceUniqueId.HasValue == false)
                {
                    selectedPrintingPreference = _emptyMedicationAdministrationRecordParamDataContract;
                }
                else
                {
                    Guid uniqueId = SelectedPrintingPreference.PrintingPreferenceUniqueId.Value;
                    selectedPrintingPreference =
                        loadPrintingPreferenceListEvent.PrintingPreferences.FirstOrDefault(
                            i => i.PrintingPreferenceUniqueId == uniqueId) ??
                        _emptyMedicationAdministrationRecordParamDataContract;
                }

                // The placeholder always comes first. Union also drops any incoming item equal to
                // an earlier one under its default equality.
                var updatedList = new[] { _emptyMedicationAdministrationRecordParamDataContract }.Union(loadPrintingPreferenceListEvent.PrintingPreferences);

                PrintingPreferencesList = new ObservableConcurrentCollection<PrintingMedicationAdministrationRecordParamDataContract>(updatedList);

                this._loadPrintingPreferenceListEventUniqueId = loadPrintingPreferenceListEvent.UniqueId;

                SelectedPrintingPreference = selectedPrintingPreference;
                SetGroupMarChartPrintingPreference();
                Loading = previousLoading;
            }
        }

        #endregion

        #region Public Properties

        public virtual string ThermalReceiptCustomMessage
        {
            get { return _thermalReceiptCustomMessage; }
            [NotifyWhenDirty]
            set { _thermalReceiptCustomMessage = value; RaisePropertyChanged(() => ThermalReceiptCustomMessage); }
        }

        public virtual string NumberOfReceiptToPrint
        {
            get { return _numberOfReceiptToPrint; }
            [NotifyWhenDirty]
            set { _numberOfReceiptToPrint = value; RaisePropertyChanged(() => NumberOfReceiptToPrint); }
        }

        public string GroupMarChartPrintingPreferenceName
        {
            get { return _groupMarChartPrintingPreferenceName; }
            set { _groupMarChartPrintingPreferenceName = value; RaisePropertyChanged(() => GroupMarChartPrintingPreferenceName); }
        }

        public bool GroupMarChartPrintingPreferenceNameVisible
        {
            get { return _groupMarChartPrintingPreferenceNameVisible; }
            set { _groupMarChartPrintingPreferenceNameVisible = value; RaisePropertyChanged(() => GroupMarChartPrintingPreferenceNameVisible); }
        }

        /// <summary>
        /// Each assignment also recomputes the group label, since that label depends on whether the
        /// patient has a preference of its own.
        /// </summary>
        public virtual PrintingMedicationAdministrationRecordParamDataContract SelectedPrintingPreference
        {
            get { return _selectedPrintingPreference; }
            [NotifyWhenDirty]
            set
            {
                _selectedPrintingPreference = value;
                RaisePropertyChanged(() => SelectedPrintingPreference);
                SetGroupMarChartPrintingPreference();
            }
        }

        public ObservableConcurrentCollection<PrintingMedicationAdministrationRecordParamDataContract> PrintingPreferencesList
        {
            get { return _printingPreferencesList; }
            set
            {
                _printingPreferencesList = value; RaisePropertyChanged(() => PrintingPreferencesList);
            }
        }

        public virtual bool UseRxLabelAccessibilityFormat
        {
            get { return _useRxLabelAccessibilityFormat; }
            [NotifyWhenDirty]
            set { _useRxLabelAccessibilityFormat = value; RaisePropertyChanged(() => UseRxLabelAccessibilityFormat); }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Active is false and Loading is true while the fields are filled, and both end as Active
        /// true and Loading false. With null input, only the custom message is reset to empty,
        /// while the other settings and the stored list keep their earlier values.
        /// </summary>
        public void SetPatientPersonalizationData(BindingList<PatientPersonalizationDataContract> patientPersonalizationData)
        {
            Active = false;

            Loading = true;

            this.ClearDirtyFlags();

            ThermalReceiptCustomMessage = string.Empty;

            if (patientPersonalizationData != null)
            {
                var currentCollection = _personalizationList = patientPersonalizationData;
                if (currentCollection != null)
                {
                    // Each setting comes from the first item matching its category and type. When
                    // none matches, the property becomes null, not the empty string set above.
                    var thermalReceiptCustomMessage =
                        currentCollection.FirstOrDefault(
                            personalizationItem =>
                            personalizationItem.Category ==
                                PatientPersonalizationCategory.ThermalReceipt &&
                            personalizationItem.Type == PatientPersonalizationType.ThermalReceiptCustomMessage);

                    ThermalReceiptCustomMessage = thermalReceiptCustomMessage != null
                                                      ? thermalReceiptCustomMessage.Value
                                                      : null;

                    var receiptCopyNumber =
                        currentCollection.FirstOrDefault(
                            personalizationItem =>
                            personalizationItem.Category ==
                                PatientPersonalizationCategory.ThermalReceipt &&
                            personalizationItem.Type == PatientPersonalizationType.ThermalReceiptCopyNumber);

                    NumberOfReceiptToPrint = receiptCopyNumber != null ? receiptCopyNumber.Value : null;

                    var printingPreference = currentCollection.FirstOrDefault(
                            i =>
                                i.Category == PatientPersonalizationCategory.MarChart &&
                                i.Type ==
                                    PatientPersonalizationType.
                                        MarChartPrintingPreferenceUniqueId);

                    // A value that does not parse as a Guid selects the placeholder, and so does
                    // having no MarChart entry at all. For example, a stored value of abc gives
                    // the placeholder.
                    if (printingPreference != null)
                    {
                        Guid printingPrefenceUniqueId;
                        if (Guid.TryParse(printingPreference.Value, out printingPrefenceUniqueId))
                        {
                            // If the loaded list has no entry with this id, this sets null rather
                            // than the empty entry; if the list is not loaded yet, an entry holding
                            // only the id is kept so the list event later resolves the selection by id.
                            SelectedPrintingPreference = PrintingPreferencesList != null
                                ? PrintingPreferencesList.FirstOrDefault(
                                    i => i.PrintingPreferenceUniqueId == printingPrefenceUniqueId)
                                : new PrintingMedicationAdministrationRecordParamDataContract
                                {
                                    PrintingPreferenceUniqueId = printingPrefenceUniqueId
                                };
                        }
                        else
                        {
                            SelectedPrintingPreference = _emptyMedicationAdministrationRecordParamDataContract;
                        }
                    }
                    else
                    {
                        SelectedPrintingPreference = _emptyMedicationAdministrationRecordParamDataContract;
                    }

                    var useRxLabelAccessibilityFormatPersonalizationData =
                    currentCollection.FirstOrDefault(
                        personalizationItem =>
                        personalizationItem.Category ==
                            PatientPersonalizationCategory.Printing &&
                        personalizationItem.Type == PatientPersonalizationType.RxLabelAccessibilityFormat);

                    bool useRxLabelAccessibilityFormat;

                    // bool.TryParse accepts True or False in any letter case, with surrounding
                    // spaces allowed. Any other value, such as yes, or a missing entry gives
                    // false.
                    if (useRxLabelAccessibilityFormatPersonalizationData != null &&
                        bool.TryParse(useRxLabelAccessibilityFormatPersonalizationData.Value,
                            out useRxLabelAccessibilityFormat))
                    {
                        UseRxLabelAccessibilityFormat = useRxLabelAccessibilityFormat;
                    }
                    else
                    {
                        UseRxLabelAccessibilityFormat = false;
                    }
                }

                // Recomputed once every setting is in place, which also covers the case where the
                // selection did not change.
                SetGroupMarChartPrintingPreference();
            }

            Active = true;

            Loading = false;
        }

        /// <summary>
        /// Set the GroupMarChartPrintingPreferenceName & GroupMarChartPrintingPreferenceNameVisible
        /// Logic explaination:
        /// 1/Only check if _selectedPrintingPreference == null (`No Group Preference`) or if match
        /// _emptyMedicationAdministrationRecordParamDataContract (no personalization found under the patient itself)
        /// 2/When patient have personalization for GroupMarChartPrintingPreference then line 
        /// _selectedPrintingPreference != null so show nothing!
        /// 3/If Patient have no personalization it's also possible that the patient is a member of a group, so we set the 
        /// GroupMarChartPrintingPreference to the info of the group. We get this GroupMarChartPrintingPreference from the
        /// ActivePatient, if there is no group there, nothing will be set (GroupMarChartPrintingPreferenceNameVisible will be = false)
        /// </summary>
        private void SetGroupMarChartPrintingPreference()
        {
            // Cleared first, so a label from an earlier patient or selection never remains when no
            // group match is found.
            GroupMarChartPrintingPreferenceName = null;
            GroupMarChartPrintingPreferenceNameVisible = false;
            // A label is only considered when the patient has no preference of its own, meaning
            // nothing is selected or the placeholder is selected.
            if (SelectedPrintingPreference == null ||
               SelectedPrintingPreference == _emptyMedicationAdministrationRecordParamDataContract)
            {
                if (ViewModelFactory.ApplicationContext.ActivePatient != null &&
                    ViewModelFactory.ApplicationContext.ActivePatient.PatientGroups != null)
                {
                    // The first group that has a preset configured is used, or null when no group has one.
                    var patientGroup = ViewModelFactory.ApplicationContext.ActivePatient.PatientGroups.FirstOrDefault(g => g != null && g.Group != null && g.Group.MarChartPrintingPreference != null && g.Group.MarChartPrintingPreference.UniqueId != Guid.Empty);
                    // Until the list event has arrived, PrintingPreferencesList is null and no
                    // label is shown. OnLoadPrintingPreferenceList recomputes the label once the
                    // list is set.
                    if (patientGroup != null &&
                        PrintingPreferencesList != null)
                    {
                        // The group's preset is shown only if it is one of the loaded preferences,
                        // so a group id missing from the list shows nothing.
                        var groupMarChartPrintingPreference = PrintingPreferencesList.FirstOrDefault(i =>
                            i.PrintingPreferenceUniqueId == patientGroup.Group.MarChartPrintingPreference.UniqueId);
                        if (groupMarChartPrintingPreference != null)
                        {
                            GroupMarChartPrintingPreferenceName = Global.MarChartGroupHerited + groupMarChartPrintingPreference.PrintingPreferenceName;
                            GroupMarChartPrintingPreferenceNameVisible = true;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Writes the edited settings into the given contract's PersonalizationCollection, starting
        /// from the loaded list or an empty one. Each of the four settings is then passed to
        /// AddOrUpdatePersonalizationCollection under its category and type.
        /// </summary>
        public void AssignDataContext(ref PatientDataContract dataContract)
        {
            if (_personalizationList != null)
            {
                dataContract.PersonalizationCollection = new BindingList<PatientPersonalizationDataContract>(_personalizationList);
            }
            else
            {
                dataContract.PersonalizationCollection = new BindingList<PatientPersonalizationDataContract>();
            }

            dataContract.AddOrUpdatePersonalizationCollection(PatientPersonalizationCategory.ThermalReceipt,
                PatientPersonalizationType.ThermalReceiptCustomMessage,
                ThermalReceiptCustomMessage);

            dataContract.AddOrUpdatePersonalizationCollection(PatientPersonalizationCategory.ThermalReceipt,
               PatientPersonalizationType.ThermalReceiptCopyNumber,
               NumberOfReceiptToPrint);

            // The placeholder has a null id, so clearing the selection and choosing the
            // placeholder both store a null MarChart value.
            if (SelectedPrintingPreference == null ||
                SelectedPrintingPreference.PrintingPreferenceUniqueId.HasValue == false)
            {
                dataContract.AddOrUpdatePersonalizationCollection(PatientPersonalizationCategory.MarChart,
               PatientPersonalizationType.MarChartPrintingPreferenceUniqueId,
               null);
            }
            else
            {
                dataContract.AddOrUpdatePersonalizationCollection(PatientPersonalizationCategory.MarChart,
               PatientPersonalizationType.MarChartPrintingPreferenceUniqueId,
               SelectedPrintingPreference.PrintingPreferenceUniqueId.Value.ToString());
            }

            // bool.ToString writes True or False, which the bool.TryParse in
            // SetPatientPersonalizationData reads back.
            dataContract.AddOrUpdatePersonalizationCollection(PatientPersonalizationCategory.Printing,
               PatientPersonalizationType.RxLabelAccessibilityFormat,
               this.UseRxLabelAccessibilityFormat.ToString());
        }

        #endregion


        #region OnNavigatedTo override
        /// <summary>
        /// Both navigation overrides throw RequestNavigateDeprecatedException with this type and
        /// the request type, so any request routed through them fails. The data reaches this view
        /// model through SetPatientPersonalizationData instead.
        /// </summary>
        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            throw new Infrastructure.Common.Exception.RequestNavigateDeprecatedException(this.GetType(), requestType.ToString());
        }

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            throw new Infrastructure.Common.Exception.RequestNavigateDeprecatedException(this.GetType(), requestType.ToString());
        }
        #endregion
    }
}
