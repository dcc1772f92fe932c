/*
 * One prescription tied to an issue, shown as Rx number, status, period and medication.
 */
namespace Pharmacy.Presentation.ViewModel.Interface
{
    public interface IDisPrescriptionIssueViewModel
    {
        string RxNumber { get; }

        string Status { get; }

        string Period { get; }

        string Medication { get; }
    }
}
