using Pharmacy.DataContract.DIS;
using Pharmacy.Presentation.ViewModel.Interface;

namespace Pharmacy.Presentation.Container.Interface.Patient
{
    /// <summary>
    /// History row for one DIS medical condition.
    /// </summary>
    public interface IPatientMedicalConditionHistoryGridViewItemModel : IHistoryGridViewItemModel<DisMedicalConditionDataContract>
    {
    }
}
