using Pharmacy.DataContract.DIS;
using Pharmacy.Presentation.ViewModel.Interface;

namespace Pharmacy.Presentation.Container.Interface.Patient
{
    /// <summary>
    /// History row for one DIS clinical problem.
    /// </summary>
    public interface IPatientClinicalProblemsHistoryGridViewItemModel : IHistoryGridViewItemModel<DisClinicalProblemsDataContract>
    {
    }
}
