/*
 * Toolbar view model for stopping prescriptions. The constructor registers its StopRxCommand with
 * the shared PrescriptionCommands.StopRxCommand and assigns that shared command to the RxStop
 * hard-coded button. Running the command initialises the status-change view model in
 * ExcludeSuspend mode and opens the reason panel through ShowStopRxRaison. When that view model
 * raises its close event, the panel is hidden, and StartUpdateRxCommand runs only if the argument
 * asks to save the note. The workflow controller and the status-change view model are both created
 * on first access.
 */
using Infrastructure.Common.Enums;
using Infrastructure.DataContract.Common;
using Infrastructure.WPF.ViewModelService.Validation;
using Pharmacy.Presentation.Common;
using Pharmacy.Presentation.Container.Event.Prescription;
using Pharmacy.Presentation.Container.Interface.Prescription;
using Pharmacy.Presentation.Module.Prescription.Commands;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.Workflow;
using Microsoft.Practices.Prism.Commands;
using System;
using Pharmacy.Presentation.Module.Prescription.Interface;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{

    public class PrescriptionButtonsViewModel : ToolBarViewModel, IPrescriptionButtonsViewModel
    {
        #region Private properties

        private readonly Lazy<IWorkflowClientController> _workflowClientControllerFactory;
        private readonly System.Lazy<IPrescriptionStatusChangeViewModel> _prescriptionStatusChangeViewModel;

        private bool _showStopRxRaison;

        #endregion

        #region Ctor
        public IWorkflowClientController WorkflowClientController
        {
            get { return _workflowClientControllerFactory.Value; }
        }
        public IPrescriptionStatusChangeViewModel PrescriptionStatusChangeViewModel
        {
            get
            {
                // The close-event subscription is made only when the lazy view model is first
                // created, so the handler is registered once.
                if (!_prescriptionStatusChangeViewModel.IsValueCreated)
                    Subscribe<PrescriptionStatusChangeViewModelEvent.CloseDiscontinuationEvent>(_prescriptionStatusChangeViewModel.Value
                                                                                                                        , StartUpdateRxWorkflow);
                return _prescriptionStatusChangeViewModel.Value;
            }
        }

        public PrescriptionButtonsViewModel(Func<IWorkflowClientController> workflowClientControllerFactory)
        {
            // Wrapping the factory in Lazy defers creation of the controller until
            // WorkflowClientController is first read.
            _workflowClientControllerFactory = new Lazy<IWorkflowClientController>(workflowClientControllerFactory);
            var hardCodedButtons = ViewModelFactory.ApplicationContext.GetButtonHardCodedCollection();
            StopRxCommand = new DelegateCommand(StopRxCommandExecute);
            PrescriptionCommands.StopRxCommand.RegisterCommand(StopRxCommand);

            hardCodedButtons.GetButton(ButtonCommandEnum.RxStop).Command = PrescriptionCommands.StopRxCommand;

            _prescriptionStatusChangeViewModel = GetViewModelFactory<IPrescriptionStatusChangeViewModel>();
        }
        #endregion

        #region Public properties
        public bool ShowStopRxRaison
        {
            get { return _showStopRxRaison; }
            set
            {
                // Setting the same value again does nothing, so the fields are not cleared a
                // second time.
                if (value == _showStopRxRaison)
                    return;

                if (value)
                {
                    // Opening the panel clears the fields and marks the view model as batch;
                    // closing it only resets the batch mark.
                    PrescriptionStatusChangeViewModel.ClearFields();
                    PrescriptionStatusChangeViewModel.IsBatch = true;
                }
                else
                {
                    PrescriptionStatusChangeViewModel.IsBatch = false;
                }

                _showStopRxRaison = value;
                RaisePropertyChanged(() => ShowStopRxRaison);
            }
        }
        
        #endregion
        #region Commands

        public DelegateCommand StopRxCommand { get; private set; }

        #endregion

        #region Private functions

        public void StopRxCommandExecute()
        {
            // Initialisation runs before the panel opens, and the ShowStopRxRaison setter then
            // clears fields and sets IsBatch.
            PrescriptionStatusChangeViewModel.InitializePrescriptionStatusChangeData(DisplayModeEnum.ExcludeSuspend);
            ShowStopRxRaison = true;
        }

        [ValidationErrorHandling]
        protected virtual void StartUpdateRxWorkflow(PrescriptionStatusChangeViewModelEvent.CloseDiscontinuationEvent e)
        {
            // The panel closes whether or not the note is saved.
            ShowStopRxRaison = false;

            // A null argument or a SaveNote of false ends here without starting the update.
            if (e.Argument == null || !e.Argument.SaveNote)
                return;

            PrescriptionCommands.StartUpdateRxCommand.Execute(e);
        }
        #endregion
    }
}
