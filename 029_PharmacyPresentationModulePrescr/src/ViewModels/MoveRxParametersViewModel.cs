/*
 * A patient search dialog for Move Rx. On OK it hides the Move Rx smart popup, publishes the
 * selected patient as PatientToMove in a MoveRxEvent, and then resets itself; its title and OK
 * label come from resources.
 */
using System;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.DataContract;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel.Interface;
using Infrastructure.WPF.ViewModelService.Validation;
using Pharmacy.Presentation.Module.Prescription.PrismEvents;
using Pharmacy.Presentation.Module.Prescription.Interface;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    public class MoveRxParametersViewModel : SearchPatientViewModel, IMoveRxSearchPatientViewModel
    {
        #region Constructor

        public MoveRxParametersViewModel(Func<IPatientSearchAutoCompleteBoxViewModel> searchViewModel)
            : base(searchViewModel)
        {

        }

        #endregion

        #region ViewModel Properties

        /// <summary>
        /// The event payload is built from PatientSearchResult before ResetViewModel is called, so
        /// the reset stays last.
        /// </summary>
        [ValidationErrorHandling]
        protected override void ExecuteOk()
        {
            // To close the DialogView view model.
            this.RaiseClosingEvent();

            // To let the X view models do their own treatment.
            this.EventManager.Publish<MoveRxEvent>(new MoveRxEvent { PatientToMove = this.PatientSearchResult.ToDataContractBase() }); 

            // Reset the view model.
            this.ResetViewModel();
        }

        protected override void RaiseClosingEvent()
        {
            // Closing here means publishing a request to hide the shell ribbon smart popup of the
            // MoveRxSearchPatient type.
            this.EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent { Show = false, SmartPopupType = Infrastructure.DataContract.Enum.ShellRibbonMenuSmartPopupType.MoveRxSearchPatient });
        }

        protected override void ValidatePatient()
        {
            
        }

       
        public override string Title
        {
            get
            {
                return Resources.MoveRxSearchPatientViewModel.Title;
            }
        }

        public override string OkButtonContent
        {
            get
            {
                return Resources.MoveRxSearchPatientViewModel.OkButton_Content;
            }
        }

        #endregion
    }
}
