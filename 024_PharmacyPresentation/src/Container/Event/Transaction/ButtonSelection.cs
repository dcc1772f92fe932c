/*
 * Names which button was chosen, with None as the zero default.
 */
namespace Pharmacy.Presentation.Container.Event.Transaction
{
    public enum ButtonSelection
    {
        None = 0,
        Cancel = 1,
        Continue = 2,
    }
}
