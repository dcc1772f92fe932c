/*
 * Payload holding a single flag for whether an ERAR was sent.
 */
namespace Pharmacy.Presentation.TorsaTro.Container.Event.Argument
{
    public class SendERarArgument
    {
        #region Properties
        public bool IsSend { get; set; }
        #endregion
    }
}
