/*
 * Reads and maintains a prescriber's establishments and reads health professional data.
 * Restrictions are delivered through a callback, and the remaining calls are synchronous.
 * UpdatePatient returns a bool for a new care provider assignment, and AddNewEstablishment returns
 * the resulting health professional and establishment link.
 */
using System;
using System.Collections.Generic;
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces
{
    public interface IPrescriptionPrescriberController
    {
        HealthProfessionalEstablishmentDataContract[] ReadAllAssociatedEstablishment(Guid healthProfessionalUniqueId);
        HealthProfessionalEstablishmentDataContract AddNewEstablishment(Guid healthProfessionalUniqueId, EstablishmentDataContract establishment);
        void ReadAllHealthProfessionalRestrictions(Guid healthProfessionalUniqueId, Action<List<HealthProfessionalRestrictionDataContract>> callback);
        bool UpdatePatient(PatientCareProviderDataContract newCareProvider);

        HealthProfessionalDataContract GetHealthProfessional(Guid healthProfessionalUniqueId);
    }
}
