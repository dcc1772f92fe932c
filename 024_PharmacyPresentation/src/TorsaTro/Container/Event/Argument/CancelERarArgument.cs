/*
 * Payload of CancelERarEvent: the dialog's cancel flag and its trimmed comment.
 */
namespace Pharmacy.Presentation.TorsaTro.Container.Event.Argument
{
    public class CancelERarArgument
    {
        #region Properties
        public bool IsCancelled { get; set; }
        public string Comment { get; set; }
        #endregion
    }
}
