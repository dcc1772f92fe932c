/*
 * Names the actions a print preview can take; None means no action.
 */
namespace Pharmacy.Presentation.PrismEvent
{
    public enum PrintPreviewAction
    {
        None,
        Print,
        SendFax,
        SendEMail,
        SaveAsFile,
        Validate
    }
}
