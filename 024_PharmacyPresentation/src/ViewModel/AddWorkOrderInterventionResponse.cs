/*
 * Holds a Blocked flag and a Note string, with no behaviour of its own.
 */
namespace Pharmacy.Presentation.ViewModel;

public class AddWorkOrderInterventionResponse
{
    public bool Blocked { get; set; }
    public string Note { get; set; }
}
