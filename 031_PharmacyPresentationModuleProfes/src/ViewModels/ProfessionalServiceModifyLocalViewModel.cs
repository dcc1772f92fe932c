/*
 * Edits the total cost of one professional service in a popup and passes the change on through
 * events. SetProfessionalServiceDataContract must be called first: it stores the contract and
 * seeds TotalCostNullable from its TotalCost, which is the value the Save check compares against.
 * Save writes the edited cost and a customized price code into that same contract object, hides
 * the popup and publishes an update. Cancel and the application going inactive only hide the
 * popup.
 */
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Resources.CDM;
using Microsoft.Practices.Prism.Commands;
using Unity;
using Pharmacy.DataContract.ProfessionalService;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Interface.Professional;
using Pharmacy.Presentation.Module.ProfessionalService.PrismEvents;
using Pharmacy.Presentation.PrismEvent;
using System;
using System.Windows;

namespace Pharmacy.Presentation.Module.ProfessionalService.ViewModels
{
    public class ProfessionalServiceModifyLocalViewModel : ContainerViewModel, IProfessionalServiceModifyLocalViewModel
    {
        bool _saveCommandCanExecute;
        decimal? _totalCostNullable;
        private ProfessionalServiceDataContract _professionalServiceDataContract;
        /// <summary>
        /// Default constructor.
        /// </summary>
        public ProfessionalServiceModifyLocalViewModel() :base(typeof(ProfessionalServiceModifyLocalViewModel).Name)
        {
            SaveCommand = new DelegateCommand(SaveCommandExecute, SaveCommandCanExecute);
            CancelCommand = new DelegateCommand(CancelCommandExecute, CancelCommandCanExecute);
            // When the application becomes inactive the popup closes the same way Cancel closes
            // it, and the edited cost is not saved.
            EventManager.Subscribe<ApplicationInactiveEvent>(e => CancelCommandExecute());
        }
        #region Save command

        /// <summary>
        /// Command that saves the local total cost of the professional service.
        /// </summary>
        public DelegateCommand SaveCommand { get; }

        /// <summary>
        /// Method that applies the local total cost and publishes the professional service update.
        /// </summary>
        [ValidationErrorHandling]
        protected virtual void SaveCommandExecute()
        {
            // For the moment the price code is hardcoded, there is no field for it in the ProfessionalService object
            ProfessionalServiceDataContract.PriceCode = PricingPolicyDataContractRes.CustomizedPricingPolicyPriceCode;
            // The setter uses a null-conditional on the contract, so it is a reference type. These
            // assignments therefore change the object passed to
            // SetProfessionalServiceDataContract, and a contract must be set before Save runs.
            ProfessionalServiceDataContract.TotalCost = _totalCostNullable;
            EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent { Show = false, SmartPopupType = ShellRibbonMenuSmartPopupType.ProfessionalServiceApplyPrice });
            EventManager.Publish(new UpdateProfessionalServiceEvent { ProfessionalService = ProfessionalServiceDataContract, AutoUpdate = true });


        }

        private bool SaveCommandCanExecute()
        {
            // The flag latches: this class never clears it, so Save stays enabled for this
            // instance even if the cost is typed back to its original value.
            if (_saveCommandCanExecute)
            {
                return true;
            }

            // Without a contract there is nothing to compare against, so Save is disabled.
            if (ProfessionalServiceDataContract == null)
            {
                return false;
            }
            // This is a lifted decimal? comparison. A contract cost of 12.50 against an edited
            // 15.00 gives true, two nulls give false, and null against 0 gives true.
            _saveCommandCanExecute = TotalCostNullable != ProfessionalServiceDataContract.TotalCost;
            return _saveCommandCanExecute;
        }

        #endregion

        #region Cancel command

        /// <summary>
        /// Command that closes the local cost editor.
        /// </summary>
        
        public DelegateCommand CancelCommand { get; }

        /// <summary>
        /// Method that hides the local cost editor.
        /// </summary>
        [ValidationErrorHandling]
        protected virtual void CancelCommandExecute()
        {
            EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent { Show = false, SmartPopupType = ShellRibbonMenuSmartPopupType.ProfessionalServiceApplyPrice });
        }

        private bool CancelCommandCanExecute()
        {
            return true;
        }
        #endregion

        /// <summary>
        /// Get/Set total cost.
        /// </summary> 
        public decimal? TotalCostNullable
        {
            get { return _totalCostNullable; }
            set
            {
                // Setting the same value returns early, so neither PropertyChanged nor
                // CanExecuteChanged is raised.
                if (_totalCostNullable == value) { return; }
                _totalCostNullable = value;
                RaisePropertyChanged(() => TotalCostNullable);
                SaveCommand.RaiseCanExecuteChanged();
            }
        }
        /// <summary>
        /// Get/Set ProfessionalServiceDataContract.
        /// </summary>
        ProfessionalServiceDataContract ProfessionalServiceDataContract
        {
            get
            {
                return _professionalServiceDataContract;
            }
            set
            {
                // The field is assigned before TotalCostNullable so that SaveCommandCanExecute
                // compares against the new contract. A null contract resets the edited cost to
                // null.
                _professionalServiceDataContract = value;
                TotalCostNullable = _professionalServiceDataContract?.TotalCost;
                // Raised here as well because the TotalCostNullable setter returns early, without
                // raising it, when the new cost equals the current edited value.
                SaveCommand.RaiseCanExecuteChanged();
            }
        }
        /// <summary>
        /// Method that set a professionalServiceDataContract.
        /// </summary>
        /// <param name="professionalServiceDataContract"></param>
        public void SetProfessionalServiceDataContract(ProfessionalServiceDataContract professionalServiceDataContract)
        {
            ProfessionalServiceDataContract = professionalServiceDataContract;
            
        }
    }
}
