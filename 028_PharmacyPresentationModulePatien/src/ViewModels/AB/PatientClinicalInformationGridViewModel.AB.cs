/*
 * Decides when a clinical-information grid row may be deleted. The selected row is turned into its
 * clinical problem data contract, and deletion is offered only for entries kept in the local
 * system that have no DIS number. The constructor passes its data handler factories and parent
 * view model unchanged to the base grid view model, which provides all other behaviour.
 */
using System;
using Infrastructure.Common;
using Infrastructure.DataContract;
using Unity;
using Pharmacy.Common;
using Pharmacy.DataContract;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Patient.Enum;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.DIS;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.DataContract.Help;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Container.Interface.Prescription;
using Pharmacy.Presentation.Context;
using InformationSystem = Pharmacy.DataContract.Patient.Enum.InformationSystem;

namespace Pharmacy.Presentation.Module.Patient.ViewModels.AB
{
    /// <summary>
    ///     View model for a grid of a patient's clinical information
    /// </summary>
    public class PatientClinicalInformationGridViewModelAB : PatientClinicalInformationGridViewModel
    {
        #region Constructors and Destructor

        public PatientClinicalInformationGridViewModelAB(Func<ICdmDataHandler> cdmDataHandler, Func<IDisDataHandler> disDataHandler, IPatientClinicalInformationViewModel patientClinicalInformationViewModel)
            : base(cdmDataHandler, disDataHandler, patientClinicalInformationViewModel)
        {
        }

        #endregion

        #region Override Methods
        /// <summary>
        /// Returns false when no row is selected, when the row yields no data contract, when the
        /// entry's system is not Local, or when a DisNumber is present. For example, a Local entry
        /// with a null DisNumber can be deleted, but the same entry with any DisNumber text cannot.
        /// </summary>
        public override Boolean CanExecuteDelete
        {
            get
            {
                if (CurrentItem == null)
                {
                    return false;
                }

                ClinicalProblemsDataContract dataContract = GetDataContract(CurrentItem);

                return (dataContract != null) && (dataContract.System == InformationSystem.Local) && string.IsNullOrEmpty(dataContract.DisNumber);
            }
        }
        #endregion
    }
}
