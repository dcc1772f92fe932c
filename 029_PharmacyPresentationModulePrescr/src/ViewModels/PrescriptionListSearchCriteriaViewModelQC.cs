/*
 * Holds a Quebec date-range filter for the prescription list, with start and end dates bound to
 * the view and Apply and Reset commands that publish CallApplyRegionFilterEvent instead of
 * querying themselves. ApplyDisFilterDisabled tracks whether the shown dates were already applied:
 * loading from context and applying set it, and any date edit clears it. Apply is therefore
 * enabled only after an edit and while a date is set. Event subscriptions are made only in Quebec,
 * and a patient change reloads the dates from the active workflow context.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Prescription.Enum;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Event.Prescription;
using Pharmacy.Presentation.DIS;
using Pharmacy.Presentation.Module.Prescription.Helper;
using Pharmacy.Presentation.Module.Prescription.Interface;
using Pharmacy.Presentation.Module.Prescription.ViewModels.Resources;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.Workflow;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.DIS;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    public class PrescriptionListSearchCriteriaViewModelQC : PrescriptionListSearchCriteriaViewModel
    {
        #region Instance Variables

        private DateTime? _startDate;
        private DateTime? _endDate;

        #endregion

        #region Events

        public DelegateCommand ApplyDisFilterCommand { get; private set; }
        public DelegateCommand ResetDisFilterCommand { get; private set; }

        #endregion

        #region Constructor

        public PrescriptionListSearchCriteriaViewModelQC(Func<IDisPrescriptionHelper> disPrescriptionHelperFactory,Func<IWorkflowClientController> workflowClientController): base (disPrescriptionHelperFactory,workflowClientController)
        {
            if (ViewModelFactory.ApplicationContext.ActiveProvince == EnumCanadaProvince.Quebec)
            {
                RegisterEventsForProvince();
                EventManager.Subscribe<PatientSelectionChangedEvent>(OnPatientChangeEvent);
            }

            // Init
            ApplyDisFilterCommand = new DelegateCommand(ExecuteDisFilterApply, CanExecuteDisFilterApply);
            // Both commands must exist before ResetDefault runs, because the date setters call
            // RaiseAllCanExecute, which uses both commands.
            ResetDisFilterCommand = new DelegateCommand(ExecuteDisFilterReset, CanExecuteDisFilterReset);

            // defaults
            ResetDefault(true);

        }
        #endregion

        #region Properties

        /// <summary>
        /// When true, the dates on screen match the last applied or loaded query, so Apply stays
        /// disabled.
        /// </summary>
        private bool ApplyDisFilterDisabled { get; set; }

        /// <summary>
        /// The constructor passes true. Reset and context loading pass false, and context loading
        /// then sets the option itself. Clearing the dates through the setters revalidates them and
        /// re-enables Apply.
        /// </summary>
        private void ResetDefault(bool resetDisplayOption)
        {
            if (resetDisplayOption) 
                DisDisplayOption = DisDisplayOption.AllPrescriptions;
            StartDate = null;
            EndDate = null;
        }

        /// <summary>
        /// Non-inclusive start date for the prescription search
        /// </summary>
        public DateTime? StartDate
        {
            get
            {
                return _startDate;
            }
            set
            {
                _startDate = value;
                // Any assignment clears the flag, even one that repeats the same value.
                ApplyDisFilterDisabled = false;

                // Validation runs first so the warning visibility is current when the view reacts
                // to the change.
                ValidateRegionFilter();
                RaisePropertyChanged(() => StartDate);
                RaiseAllCanExecute();
            }
        }

        /// <summary>
        /// Non-inclusive end date for the prescription search
        /// </summary>
        public DateTime? EndDate
        {
            get
            {
                return _endDate;
            }
            set
            {
                _endDate = value;
                ApplyDisFilterDisabled = false;

                ValidateRegionFilter();
                RaisePropertyChanged(() => EndDate);
                RaiseAllCanExecute();
            }
        }


        #endregion


        #region PrescriptionChange
        private void OnPatientChangeEvent(PatientSelectionChangedEvent patientChangeEvent)
        {
            // Patient changes reuse the filter-shown path. The new event object carries nothing
            // that the handler reads.
            OnPrescriptionFilterLoaded(new PrescriptionFilterShownEvent());

        }
        #endregion

        #region Methods

        protected override void SetUiParametersFromContext(DisMedicationProfileQueryDataContract queryParameters)
        {
            bool previousLoading = Loading;
            // Loading is restored to its prior value, not to false. Fields are written directly
            // here, so the setters do not revalidate or clear the flag for these values.
            Loading = true;

            if (queryParameters != null)
            {
                _startDate = queryParameters.QueryDateStart;
                _endDate = queryParameters.QueryDateEnd;
            }
            else
            {
                ResetDefault(false);
            }            

            // This has to follow ResetDefault, whose setters clear the flag. The loaded dates are
            // the ones already searched, so Apply waits for an edit.
            ApplyDisFilterDisabled = true;
   
            Loading = previousLoading;
            RaisePropertyChanged(() => StartDate);
            RaisePropertyChanged(() => EndDate);
            RaiseAllCanExecute();

            // The display option is reset after every load; it publishes only if the option was
            // different.
            DisDisplayOption = DisDisplayOption.AllPrescriptions;
        }

        /// <summary>
        /// Only dates and the patient are sent, and either date may be null. A date with
        /// Unspecified kind is relabelled Local with the same clock value; Local and Utc dates pass
        /// through unchanged.
        /// </summary>
        protected override DisMedicationProfileQueryDataContract BuildQueryParameters()
        {
            DisMedicationProfileQueryDataContract queryParameters = new DisMedicationProfileQueryDataContract();


            if (StartDate != null)
            {
                queryParameters.QueryDateStart = (StartDate.Value.Kind == DateTimeKind.Unspecified ? new DateTime?(DateTime.SpecifyKind(StartDate.Value, DateTimeKind.Local)) : StartDate.Value);
            }

            if (EndDate != null)
            {
                queryParameters.QueryDateEnd = (EndDate.Value.Kind == DateTimeKind.Unspecified ? new DateTime?(DateTime.SpecifyKind(EndDate.Value, DateTimeKind.Local)) : EndDate.Value);
            }

            queryParameters.Patient = ViewModelFactory.ApplicationContext.ActivePatient;


            return queryParameters;

        }

        /// <summary>
        /// Ensures that the filter is valid
        /// </summary>
        /// <returns> true if the filter is valid</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Should be refactored")]
        protected override bool ValidateRegionFilter()
        {

            // Only an end date earlier than the start date is invalid. For example, a start on the
            // 10th and an end on the 1st of the same month shows the warning and returns false.
            // One date or no dates is valid.
            if (_startDate.HasValue && _endDate.HasValue)
            {
                WarningMessageVisibility = _endDate.Value  < _startDate.Value;
                RaisePropertyChanged(() => WarningMessageVisibility);
            }
            else
            {
                WarningMessageVisibility = false;
                RaisePropertyChanged(() => WarningMessageVisibility);
            }
            return !WarningMessageVisibility;
        }

        public bool WarningMessageVisibility { get; set; }

        private void ExecuteDisFilterApply()
        {
            // The flag is set before publishing so Apply is disabled for the applied dates.
            // RaiseAllCanExecute afterwards refreshes both buttons.
            ApplyDisFilterDisabled = true;
            CallExecuteDisFilterApply();
            RaiseAllCanExecute();
        }

        private void CallExecuteDisFilterApply()
        {
      
            EventManager.Publish(new CallApplyRegionFilterEvent());
        }

        private bool CanExecuteDisFilterApply()
        {
            // For example, right after Apply this is false whatever the dates are. After the start
            // date is edited, it is true even if the end date is null.
            return !ApplyDisFilterDisabled && (StartDate != null || EndDate != null);
        }

        private void ExecuteDisFilterReset()
        {
            // The dates are cleared and the filter is published, so the list is requested without
            // dates. The display option is kept. After this Apply cannot run, because both dates
            // are null.
            ApplyDisFilterDisabled = false;
            ResetDefault(false);
            CallExecuteDisFilterApply();
        }

        private bool CanExecuteDisFilterReset()
        {
            // Reset ignores ApplyDisFilterDisabled and is available whenever either date is set.
            return (StartDate != null || EndDate != null);
        }

        private void RaiseAllCanExecute()
        {
            ApplyDisFilterCommand.RaiseCanExecuteChanged();
      
            ResetDisFilterCommand.RaiseCanExecuteChanged();
        }

        #endregion
    }
}
