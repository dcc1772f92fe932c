/*
 * Lets the user pick a patient to merge with the active patient, checks the choice, and starts the
 * merge preview. ExecuteOk runs the checks in order (a patient is selected, the workflow
 * controller accepts it, neither patient has a scheduled transaction), then hides the popup,
 * publishes the preview event and resets. The warning text depends on the active province and is
 * set again on each language change. ValidatePatient sets an error when the two patients' health
 * numbers differ.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Infrastructure.DataContract.Enum;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.Workflow;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Module.Patient.PrismEvents;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;
using PatientMergeParametersViewModelResources = Pharmacy.Presentation.Module.Patient.ViewModels.Resources.PatientMergeParametersViewModel;
using System.Linq;
using System.Windows;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public class PatientMergeParametersViewModel: SearchPatientViewModel, IPatientMergeParametersViewModel
    {
        /// <summary>
        /// Both controllers are created lazily, so each factory runs at most once and only when a
        /// check first needs it, not in the constructor.
        /// </summary>
        private readonly Lazy<IWorkflowClientController> _workflowClientController;
        private readonly Lazy<IPatientController> _patientControllerFactory;

        private IWorkflowClientController WorkflowClientController
        {
            get { return _workflowClientController.Value; }
        }

        private IPatientController PatientController
        {
            get { return _patientControllerFactory.Value; }
        }

        public PatientMergeParametersViewModel(Func<IPatientSearchAutoCompleteBoxViewModel> searchViewModel, Func<IWorkflowClientController> workflowClientController, Func<IPatientController> patientControllerFactory) : base(searchViewModel)
        {
            _workflowClientController = new Lazy<IWorkflowClientController>(workflowClientController);
            _patientControllerFactory = new Lazy<IPatientController>(patientControllerFactory);
            // The Newfoundland and Labrador warning is used only for that province; every other
            // province gets the general text.
            WarningMessage = ViewModelFactory.ApplicationContext.ActiveProvince == EnumCanadaProvince.NewfoundlandAndLabrador ? PatientMergeParametersViewModelResources.WarningMessageNLValue : PatientMergeParametersViewModelResources.WarningMessageValue;
        }

        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);
            // The same province choice is repeated here so the warning is rebuilt after the base
            // class handles the culture change.
            WarningMessage = ViewModelFactory.ApplicationContext.ActiveProvince == EnumCanadaProvince.NewfoundlandAndLabrador ? PatientMergeParametersViewModelResources.WarningMessageNLValue : PatientMergeParametersViewModelResources.WarningMessageValue;
        }
       
        [ValidationErrorHandlingAttribute]
        protected override void ExecuteOk()
        {
            if (PatientSearchResult == null)
            {
                ErrorMessage = PatientMergeParametersViewModelResources.NoPatientSelectedErrorMessage;
                return;
            }

            // A false result for the selected patient's id stops the merge with the not-mergeable
            // message, before any scheduled-transaction check runs.
            if (!WorkflowClientController.CancelConsultationPatient(PatientSearchResult.UniqueId))
            {
                ErrorMessage = PatientMergeParametersViewModelResources.PatientIsNotMergeable;
                return;
            }

            // This check is skipped when there is no active patient or its id is empty. Otherwise
            // both ids are passed in one list, and a true result blocks the merge.
            if (ViewModelFactory.ApplicationContext.ActivePatient != null && ViewModelFactory.ApplicationContext.ActivePatient.UniqueId != Guid.Empty)
            {
                if (PatientController.HasScheduledTransaction(new List<Guid>(){PatientSearchResult.UniqueId, ViewModelFactory.ApplicationContext.ActivePatient.UniqueId}))
                {
                    ErrorMessage = PatientMergeParametersViewModelResources.CannotMergePatientWithScheduledTransaction;
                    return;
                }
            }

            // The preview event reads PatientSearchResult, so ResetViewModel must stay after the
            // event is published.
            RaiseClosingEvent();
            EventManager.Publish<PatientMergePreviewEvent>(new PatientMergePreviewEvent { Step = PatientMergePreviewStep.PreviewDemographic, PatientToMerge = PatientSearchResult.ToDataContractBase(), IsOpen = true });
            ResetViewModel();
        }

        protected override void RaiseClosingEvent()
        {
            // Closing hides the shell ribbon smart popup of the PatientMerge type.
            EventManager.Publish<ShowShellRibbonMenuSmartPopupEvent>(new ShowShellRibbonMenuSmartPopupEvent { Show = false, SmartPopupType = ShellRibbonMenuSmartPopupType.PatientMerge });
        }

        protected override void ValidatePatient()
        {
            if (ViewModelFactory.ApplicationContext.ActivePatient != null)
            {
                // Only the first health number of the active patient is compared. A null
                // collection is treated as having no number.
                var activePatientPhn = ViewModelFactory.ApplicationContext.ActivePatient.PhnCollection != null ? ViewModelFactory.ApplicationContext.ActivePatient.PhnCollection.FirstOrDefault() : null;
                // The error is set only when both numbers are non-empty and differ. For example,
                // "123" against "456" sets it, while an empty number on either side leaves it
                // unset. The comparison uses string Equals, which is exact and case-sensitive.
                if (activePatientPhn != null && !String.IsNullOrEmpty(activePatientPhn.Phn) && !String.IsNullOrEmpty(PatientSearchResult.Phn) && !PatientSearchResult.Phn.Equals(activePatientPhn.Phn))
                    ErrorMessage = PatientMergeParametersViewModelResources.PatientWithDifferentePhnWarning;
            }
        }

        #region Property

       
        #region Button Ok Content
        public override string Title
        {
            get { return PatientMergeParametersViewModelResources.Title; }
        }

        public override string OkButtonContent
        {
            get { return PatientMergeParametersViewModelResources.OkButton_Content; }
        }

        #endregion Button Ok Content
        #endregion Property
    }
}
