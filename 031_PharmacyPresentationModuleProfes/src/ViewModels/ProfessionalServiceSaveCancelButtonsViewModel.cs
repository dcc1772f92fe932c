/*
 * Drives a Save/Cancel toolbar from ProfessionalServiceSaveCancelCanExecuteChangedEvent. On each
 * event it asks the two static composite commands whether they can execute and marks the toolbar
 * active if either can. It also copies the cancel confirmation text and the administrative flag
 * from the event. The Save button is shown only for administrative services, and cancel
 * availability is read live from its command rather than stored.
 */
using System.Windows;
using Infrastructure.Common.Converter;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.ProfessionalService.Enum;
using Pharmacy.Presentation.Module.ProfessionalService.Commands;
using Pharmacy.Presentation.Module.ProfessionalService.PrismEvents;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Module.ProfessionalService.ViewModels
{
    /// <summary>
    /// This class represents the tool bar for the Save and the cancel
    /// </summary>
    public class ProfessionalServiceSaveCancelButtonsViewModel : ToolBarViewModel
    {

        #region Fields

        /// <summary>
        /// Each of these fields changes only through its property setter, which raises
        /// PropertyChanged only when the value differs.
        /// </summary>
        bool _isProfessionalServiceToolBarActive;
        string _cancelTextConfirmation;
        bool _isProfessionalServiceAdministrativeService;

        #endregion

        #region Constructors


        public ProfessionalServiceSaveCancelButtonsViewModel()
        {
            // The subscription is made in the constructor, so the toolbar stays inactive, with no
            // confirmation text, until the first event arrives.
            EventManager.Subscribe<ProfessionalServiceSaveCancelCanExecuteChangedEvent>(ProfessionalServiceSaveCancelCanExecuteChangedEventHandler);
        }

        #endregion

        #region Methods

        void ProfessionalServiceSaveCancelCanExecuteChangedEventHandler(ProfessionalServiceSaveCancelCanExecuteChangedEvent e)
        {
          
            // One executable command is enough: for example, Save false and Cancel true still
            // activates the toolbar.
            IsProfessionalServiceToolBarActive = ProfessionalServiceCommands.SaveProfessionalServiceCompositeCommand.CanExecute(null) ||
                                                 ProfessionalServiceCommands.CancelSaveProfessionalServiceCompositeCommand.CanExecute(null);
            CancelTextConfirmation = e.CancelTextConfirmation;
            IsProfessionalServiceAdministrativeService = e.IsProfessionalServiceAdministrativeService;
            // CancelSaveProfessionalServiceCompositeCanExecute has no backing field and its getter
            // queries the command each time, so bindings refresh only when this notification is
            // raised by hand.
            RaisePropertyChanged(() => CancelSaveProfessionalServiceCompositeCanExecute);
        }

        #endregion

        #region Override

        /// <summary>
        /// Gets how and when the Save Professional Service will be shown.
        /// </summary>
        public override Visibility ProfessionalServiceSaveVisibility
        {
            // With the flag false the result is Collapsed whatever the base class returns; with it
            // true the base class decides.
            get { return IsProfessionalServiceAdministrativeService ? base.ProfessionalServiceSaveVisibility : Visibility.Collapsed; }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Defines if the toolbar is active.
        /// </summary>
        public bool IsProfessionalServiceToolBarActive
        {
            get { return _isProfessionalServiceToolBarActive; }
            set
            {
                if (_isProfessionalServiceToolBarActive != value)
                {
                    _isProfessionalServiceToolBarActive = value;
                    RaisePropertyChanged(() => IsProfessionalServiceToolBarActive);
                }
            }
        }

        /// <summary>
        /// Gets whether the command for cancel can be execute.
        /// </summary>
        public bool CancelSaveProfessionalServiceCompositeCanExecute
        {
            get
            {
                return ProfessionalServiceCommands.CancelSaveProfessionalServiceCompositeCommand.CanExecute(null);
            }
        }

        /// <summary>
        /// The text on the cancel message box question.
        /// </summary>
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

        /// <summary>
        /// If the professional service is administrative then the save button will be displayed.
        /// </summary>
        public bool IsProfessionalServiceAdministrativeService
        {
            get { return _isProfessionalServiceAdministrativeService; }
            set
            {
                if (_isProfessionalServiceAdministrativeService != value)
                {
                    _isProfessionalServiceAdministrativeService = value;
                    RaisePropertyChanged(() => IsProfessionalServiceAdministrativeService);
                    // Bindings on the toolbar state and on Save visibility are told to re-read
                    // when the administrative flag changes. ProfessionalServiceSaveVisibility has
                    // no setter, so this is its only change notification in this class.
                    RaisePropertyChanged(() => IsProfessionalServiceToolBarActive);
                    RaisePropertyChanged(() => ProfessionalServiceSaveVisibility);
                }
            }
        }

        #endregion
    }
}
