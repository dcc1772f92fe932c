/*
 * Read-only display of one detected issue. It gives error text, priority and severity as strings,
 * plus its mitigated issues and the prescription issues involved. A culture change comes in
 * through OnLanguageChangedEvent.
 */
using System.Globalization;

namespace Pharmacy.Presentation.ViewModel.Interface
{
    public interface IDisPrescriptionDetectedIssueViewModel
    {
        string ErrorText { get; }

        string Priority { get; }

        string Severity { get; }

        IDisPrescriptionMitigatedIssueViewModel[] MitigatedIssues { get; }

        IDisPrescriptionIssueViewModel[] PrescriptionIssues { get; }

        void OnLanguageChangedEvent(
            CultureInfo culture);
    }
}
