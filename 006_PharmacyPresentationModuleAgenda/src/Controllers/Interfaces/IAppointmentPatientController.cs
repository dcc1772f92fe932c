/*
 * Contract for patient operations keyed by unique id or search parameters: reading recent care
 * plan notes and the full profile, updating a vaccination booster status, and searching patients.
 */
using Infrastructure.DataContract.Search;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Search;
using System;
using System.Collections.Generic;

namespace Pharmacy.Presentation.Module.Agenda.Controllers.Interfaces
{
    public interface IAppointmentPatientController
    {


        IEnumerable<CarePlanNoteDataContract> GetPatientLastestCarePlanNotes(Guid patientUniqueId);

        PatientDataContract GetPatientFullProfile(Guid patientUniqueId);

        void UpdateVaccinationBoosterStatus(VaccinationBoosterDataContract vaccinationBooster);

        AggregateSearchResultDataContract<PatientSearchResultDataContract> SearchPatient(PatientSearchParametersDataContract searchParams);

    }
}
