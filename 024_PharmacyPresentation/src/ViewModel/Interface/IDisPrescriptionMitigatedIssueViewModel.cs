/*
 * One mitigation of an issue, given as date, original text and provider strings.
 */
namespace Pharmacy.Presentation.ViewModel.Interface
{
    public interface IDisPrescriptionMitigatedIssueViewModel
    {
        string Date { get; }

        string OriginalText { get; }

        string Provider { get; }
    }
}
