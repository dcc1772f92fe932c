using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.DataContract.CDM;
using Infrastructure.Proxy;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.Module.Prescription.Controllers.Helper;
using Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces;

namespace Pharmacy.Presentation.Module.Prescription.Controllers
{
    /// <summary>
    /// Prescriber operations of the prescription screen. Establishments go through the health
    /// specialist controller's cache, the professional through the prescription controller helper.
    /// </summary>
    public class PrescriptionPrescriberController : IPrescriptionPrescriberController
    {
        private static readonly List<QueueableController> QueueableControllers = QueueableController.InitList("PrescriptionPrescriberController.ReadAllHealthProfessionalRestrictions");

        private readonly Lazy<IHealthSpecialistController> _healthSpecialistController;
        private readonly Lazy<IPrescriptionControllerHelper> _prescriptionControllerHelper;
        private readonly Lazy<IPatientDataHandler> _patientDataHandler;
        protected readonly Func<IPharmacyCdmServiceSimpleClient> CdmClient;

        public PrescriptionPrescriberController(Func<IHealthSpecialistController> healthSpecialistControllerFactory, Func<IPrescriptionControllerHelper> prescriptionControllerHelperFactory,
            Func<IPatientDataHandler> patientDataHandlerFactory, Func<IPharmacyCdmServiceSimpleClient> cdmClient)
        {
            _healthSpecialistController = new Lazy<IHealthSpecialistController>(healthSpecialistControllerFactory);
            _prescriptionControllerHelper = new Lazy<IPrescriptionControllerHelper>(prescriptionControllerHelperFactory);
            _patientDataHandler = new Lazy<IPatientDataHandler>(patientDataHandlerFactory);
            CdmClient = cdmClient;
        }

        public HealthProfessionalEstablishmentDataContract[] ReadAllAssociatedEstablishment(Guid healthProfessionalUniqueId)
        {
            return _healthSpecialistController.Value.ReadAllAssociatedEstablishment(healthProfessionalUniqueId);
        }

        public HealthProfessionalEstablishmentDataContract AddNewEstablishment(Guid healthProfessionalUniqueId, EstablishmentDataContract establishment)
        {
            return _healthSpecialistController.Value.AddNewEstablishment(healthProfessionalUniqueId, establishment);
        }

        /// <summary>
        /// Reads the professional's restrictions in the background and hands them to the callback.
        /// </summary>
        public void ReadAllHealthProfessionalRestrictions(Guid healthProfessionalUniqueId, Action<List<HealthProfessionalRestrictionDataContract>> callback)
        {
            QueueableControllers[0].Enqueue(healthProfessionalUniqueId, ReadAllHealthProfessionalRestrictions, callback);
        }

        private List<HealthProfessionalRestrictionDataContract> ReadAllHealthProfessionalRestrictions(Guid healthProfessionalUniqueId)
        {
            return CdmClient().ReadAllHealthProfessionalRestrictions(healthProfessionalUniqueId).ToList();
        }

        /// <summary>
        /// Adds the care provider to its patient's full profile and saves the profile; true when the
        /// save returned the patient.
        /// </summary>
        public bool UpdatePatient(PatientCareProviderDataContract newCareProvider)
        {
            var patient = _patientDataHandler.Value.GetFullProfile(newCareProvider.Patient, true);
            if (patient == null)
            {
                return false;
            }

            patient.PatientCareProviders = (patient.PatientCareProviders ?? new PatientCareProviderDataContract[0]).Concat(new[] { newCareProvider }).ToArray();

            return _patientDataHandler.Value.Save(patient) != null;
        }

        public HealthProfessionalDataContract GetHealthProfessional(Guid healthProfessionalUniqueId)
        {
            return _prescriptionControllerHelper.Value.GetHealthProfessional(healthProfessionalUniqueId);
        }
    }
}
