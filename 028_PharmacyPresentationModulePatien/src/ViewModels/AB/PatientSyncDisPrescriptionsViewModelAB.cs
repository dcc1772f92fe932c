/*
 * Adds nothing to the prescriptions DIS sync view model beyond a constructor. The constructor
 * passes the DIS, CDM and patient-module-controller factories straight to the base class.
 */
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.DIS;
using System;

namespace Pharmacy.Presentation.Module.Patient.ViewModels.AB
{
    public class PatientSyncDisPrescriptionsViewModelAB : PatientSyncDisPrescriptionsViewModel
    {
        public PatientSyncDisPrescriptionsViewModelAB(Func<IDisDataHandler> disDataHandler, Func<ICdmDataHandler> cdmDataHandler,
            Func<IPatientModuleController> patientModuleController) :
            base(disDataHandler, cdmDataHandler, patientModuleController)
        {
        }
    }
}
