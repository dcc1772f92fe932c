/*
 * Non-generic autocomplete search contract that exposes only the workflow-context-sensitivity
 * flag.
 */
namespace Pharmacy.Presentation.ViewModel.Interface
{
    public interface IAutoCompleteSearchViewModel
    {
        bool IsWorkflowContextSensitive
        {
            get;
            set;
        }
    }
}
