/*
 * Carries the results of comparing a patient with a DIS profile: the profile itself, two flags,
 * and one list of differences for each kind of record, from patient fields through to
 * prescriptions. As a key-identifier event it can go through EventManager's key-filtered publish
 * and subscribe, so only handlers subscribed with the same key receive it.
 */
using System.Collections.Generic;

using Infrastructure.DataContract.DIS;
using Pharmacy.DataContract.DIS;
using Infrastructure.WPF.PrismEvent;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.Presentation.PrismEvent
{
    public class PatientSyncDisEvent : CompositePresentationKeyIdentifierEvent<PatientSyncDisEvent>
    {
        /// <summary>
        /// The two flags and DISProfile are public fields, not properties; the difference lists
        /// stay null until a publisher assigns them.
        /// </summary>
        public bool IsDisDifferenceVisible;
        public bool StartPatientSynchronize;
        public DisProfileDataContract DISProfile;
        public List<PatientCompare> PatientDifferences { get; set; }
        public List<IDifferenceItemViewModel<ClinicalInformationItemDataContract>> ClinicalProblemDifferences { get; set; }
        public List<IDifferenceItemViewModel<ClinicalInformationItemDataContract>> MedicalConditionDifferences { get; set; }
        public List<IDifferenceItemViewModel<ObservationDataContract>> ObservationDifferences { get; set; }
        public List<IDifferenceItemViewModel<VaccinationDataContract>> VaccinationDifferences { get; set; }
        public List<IDifferenceItemViewModel<PatientProfessionalServiceDataContract>> ProfessionalServiceDifferences { get; set; }
        public List<IDifferenceItemViewModel<PrescriptionServiceSummaryDataContract>> PrescriptionsDifferences { get; set; }
    }
}
