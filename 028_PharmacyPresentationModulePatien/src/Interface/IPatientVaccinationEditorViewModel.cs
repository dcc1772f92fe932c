/*
 * Declares the vaccination editor view model and the fields it can focus. It is loaded with the
 * edited vaccine, a nullable new-item flag and a list of recent vaccinations, then refreshed,
 * optionally from the recent vaccine or administration.
 */
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container.Interface;

namespace Pharmacy.Presentation.Module.Patient.Interface
{
    public interface IPatientVaccinationEditorViewModel : IContainerViewModel
    {
        IPatientVaccinationViewModel ParentViewModel { get; set; }
        bool HasValidationError { get; set; }
        void SetPatientVaccinationEditorData(bool? isNewOne, VaccinationDataContract editedVaccine, VaccinationDataContract[] recentVaccinationsList, bool fromVaccinationDashboard = false);
        void PatientVaccinationEditorRefresh(bool useRecentVaccine = false, bool useRecentAdministration = false);
        PatientVaccinationEditorFocus Focus { get; set; }
    }

    /// <summary>
    /// Names the three editor fields that the Focus property can point to.
    /// </summary>
    public enum PatientVaccinationEditorFocus
    {
        AdministrationDate,
        LotNumber,
        AdminSite
    }
}
