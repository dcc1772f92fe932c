using Pharmacy.Presentation.Commands;
using Pharmacy.Presentation.PrismEvent;

namespace Pharmacy.Presentation.ViewModel
{
    /// <summary>
    /// This class contains properties that the main page View can data bind to, perform validation, send commands.
    /// </summary>
    public class PatientCarePlanNoteSaveCancelButtonsViewModel : ToolBarViewModel
    {
        /// <summary>
        /// Backing field for IsPatientCarePlanNoteToolBarActive property.
        /// </summary>
        private bool _isPatientCarePlanNoteToolBarActive;

        /// <summary>
        /// Initializes a new instance of the PatientCarePlanNoteSaveCancelButtonsViewModel class.
        /// </summary>
        public PatientCarePlanNoteSaveCancelButtonsViewModel()
            : base()
        {
            
            // The toolbar state is recomputed whenever the note commands report a change in
            // whether they can run.
            EventManager.Subscribe<PatientCarePlanNoteSaveCancelCanExecuteChangedEvent>(PatientCarePlanNoteSaveCancelCanExecuteChangedEventHandler);
        }

        private void PatientCarePlanNoteSaveCancelCanExecuteChangedEventHandler(PatientCarePlanNoteSaveCancelCanExecuteChangedEvent e)
        {
            // The toolbar is active while either Save or Cancel can run; it is inactive only when
            // both are disabled.
            IsPatientCarePlanNoteToolBarActive = PatientCarePlanNoteCommands.SaveCarePlanNoteCompositeCommand.CanExecute(null) ||
                                                 PatientCarePlanNoteCommands.CancelSaveCarePlanNoteCompositeCommand.CanExecute(null);
        }

        #region IsPatientCarePlanNoteToolBarActive

        /// <summary>
        /// Gets or sets a value indicating whether whether Patient Care Plan Note Toolbar is active.
        /// </summary>
        public bool IsPatientCarePlanNoteToolBarActive
        {
            get { return _isPatientCarePlanNoteToolBarActive; }
            set
            {
                // PropertyChanged is raised only on a real change, so repeated events with the
                // same result do not refresh the view.
                if (_isPatientCarePlanNoteToolBarActive != value)
                {
                    _isPatientCarePlanNoteToolBarActive = value;
                    RaisePropertyChanged(() => this.IsPatientCarePlanNoteToolBarActive);
                }    
            }
        }

        #endregion //IsPatientCarePlanNoteToolBarActive
    }
}
