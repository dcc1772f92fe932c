/*
 * Drives the prescription save/cancel toolbar from PrescriptionSaveCancelCanExecuteChangedEvent.
 * Each event re-reads whether the composite save and cancel-save commands can execute and takes
 * the confirmation text from the event. It then raises change notifications so the toolbar's
 * active state and cancel button refresh.
 */
using Microsoft.Practices.Prism.Regions;
using Pharmacy.Presentation.Module.Prescription.Commands;

using Pharmacy.Presentation.Module.Prescription.PrismEvents;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    public class PrescriptionSaveCancelButtonsViewModel : ToolBarViewModel
    {
        private bool _isPrescriptionToolBarActive;
        private string _cancelTextConfirmation;

        public PrescriptionSaveCancelButtonsViewModel()
        {
            EventManager.Subscribe<PrescriptionSaveCancelCanExecuteChangedEvent>(PrescriptionSaveCancelCanExecuteChangedEventHandler);
        }
        /// <summary>
        /// Prescriptions the save cancel can execute changed event handler.
        /// </summary>
        /// <param name="e">The e.</param>
        private void PrescriptionSaveCancelCanExecuteChangedEventHandler(PrescriptionSaveCancelCanExecuteChangedEvent e)
        {
            // The toolbar is active when either command can run and goes inactive only when both
            // report false.
            IsPrescriptionToolBarActive = PrescriptionCommands.SavePrescriptionCompositeCommand.CanExecute(null)
                                        || PrescriptionCommands.CancelSavePrescriptionCompositeCommand.CanExecute(null);
            CancelTextConfirmation = e.CancelTextConfirmation;
            // CancelSavePrescriptionCompositeCanExecute has no backing field and is computed on
            // each read, so this explicit notification is what makes bindings re-read it.
            RaisePropertyChanged(() => CancelSavePrescriptionCompositeCanExecute);
        }

        public bool IsPrescriptionToolBarActive
        {
            get { return _isPrescriptionToolBarActive; }
            set
            {
                // PropertyChanged is raised only on an actual change, so repeated events with the
                // same state cause no refresh.
                if (_isPrescriptionToolBarActive != value)
                {
                    _isPrescriptionToolBarActive = value;
                    RaisePropertyChanged(() => IsPrescriptionToolBarActive);
                }
            }
        }

        public bool CancelSavePrescriptionCompositeCanExecute => PrescriptionCommands.CancelSavePrescriptionCompositeCommand.CanExecute(null);

        public string CancelTextConfirmation
        {
            get { return _cancelTextConfirmation; }
            set
            {
                if (_cancelTextConfirmation != value)
                {
                    _cancelTextConfirmation = value;
                    RaisePropertyChanged(() => CancelTextConfirmation);
                }
            }
        }
    }
}
