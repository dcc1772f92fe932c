using System;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Pharmacy.DataContract.Agenda;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.Presentation.Module.Patient.Controllers.Interfaces
{
    /// <summary>
    /// Service calls for vaccinations, sigs and relationships.
    /// </summary>
    public interface IPatientVaccinationController
    {
        void ReadAllProductSigs(Guid productPackUniqueId, Action<ProductSigDataContract[]> callback);
        void ReadDecodedSig(ReadDecodedSigDataContract dataContract, Action<DecodedSigDataContract[]> callback);
        /// <summary>
        /// Takes a callback and also returns an array, so the result may come back by either path.
        /// </summary>
        PersonalRelationshipDataContract[] ReadAllPersonalRelationships(Action<PersonalRelationshipDataContract[]> personalRelationshipsAvailableCallback);
        ApplicationUserDataContract[] ReadListOfApplicationUsersIncludingDeleted(GuidListDataContract guidListDataContract);

        /// <summary>
        /// Gets the patient vaccination summary for the given date
        /// </summary>
        /// <param name="date">The date for which this call will return the patients vaccination summary.</param>
        /// <param name="callback">After the invocation to the Workflow service, the callback function will be invoked passing the retorned vaccination summary.</param>
        void GetPatientVaccinationsSummary(DateTime date, Action<PatientAppointmentSummaryDataContract[]> callback);
        
        /// <summary>
        /// Gets the patient vaccinations list filtered by the given parameters. 
        /// Only pending vaccinations will be filtered.
        /// </summary>
        /// <param name="request">The 'GetPendingVaccinationsRequestDataContract' instance.</param>
        /// <param name="callback">After the invocation to the Workflow service, the callback function will be invoked passing the returned patient vaccination list.</param>
        void GetPendingVaccinations(GetPendingVaccinationsRequestDataContract request, Action<VaccinationDataContract[]> callback);

        /// <summary>
        /// Gets the patient vaccinations list filtered by the given parameters.
        /// </summary>
        /// <param name="request">The 'ListVaccinationsRequestDataContract' instance.</param>
        /// <param name="callback">After the invocation to the Workflow service, the callback function will be invoked passing the returned patient vaccinations list.</param>
        void ListVaccinations(ListVaccinationsRequestDataContract request, Action<VaccinationDataContract[]> callback);

        /// <summary>
        /// Lists the vaccination boosters that match the request.
        /// </summary>
        void ListVaccinationBoosters(ListVaccinationBoostersRequestDataContract request, Action<VaccinationBoosterDataContract[]> callback);

        /// <summary>
        /// Returns the full patient profile synchronously.
        /// </summary>
        PatientDataContract GetPatientFullProfile(Guid patientUniqueId);
    }
}
