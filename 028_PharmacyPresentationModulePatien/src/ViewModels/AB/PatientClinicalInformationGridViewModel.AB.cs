using System;
using Infrastructure.Client.CDM.UpdateProvider;
using Infrastructure.Common;
using Infrastructure.DataContract;
using Infrastructure.DataContract.DataAccessBase.Exceptions;
using Unity;
using Pharmacy.Common;
using Pharmacy.Common.Exceptions;
using Pharmacy.Common.Manager;
using Pharmacy.Constants.PropertyNames;
using Pharmacy.Constants.PropertyNames.Abstract;
using Pharmacy.DataContract;
using Pharmacy.DataContract.Channel;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Dispensing;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Patient.Enum;
using Pharmacy.DataService;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Controller.Interface.Patient;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.Container.Interface.Exception;
using Pharmacy.Presentation.Container.Interface.Workspace;
using Pharmacy.Presentation.DIS;
using Pharmacy.Presentation.Interface;
using Pharmacy.Presentation.Module.Patient.Properties;
using Pharmacy.Presentation.ViewModel;
using Infrastructure.WPF.ViewModel;
using Pharmacy.Common.Enum;
using Pharmacy.DataContract.Help;
using Pharmacy.Constants.ValidationMessageIds;
using Pharmacy.Presentation.Container.Interface.Common;
using Pharmacy.Presentation.Container.Interface.FileExplorer;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Container.Interface.Prescription;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.Controller.Pharmacist;
using Pharmacy.Presentation.Events;
using Pharmacy.Presentation.Events.FileExplorerViewClosing;
using Pharmacy.Presentation.Events.RequestPatientClinicalInfo;
using Pharmacy.Presentation.Module.Patient.Events;
using Pharmacy.Presentation.View;
using Pharmacy.Presentation.View.DIS;
using Pharmacy.Resources;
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
        /// Only local records never sent to the DIS can be deleted, meaning local system and no DIS
        /// number. With no current item, or an item that cannot be resolved to a contract, delete
        /// is disabled.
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
