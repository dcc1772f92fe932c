/*
 * Read-only display of one indication: its type option, code, description, original text and
 * priority.
 */
using Infrastructure.DataContract.Enum;

namespace Pharmacy.Presentation.ViewModel.Interface
{
    public interface IDisPrescriptionIndicationViewModel
    {
        IndicationTypeOption Type { get; }

        string Code { get; }

        string Description { get; }

        string OriginalText { get; }

        string Priority { get; }
    }
}
