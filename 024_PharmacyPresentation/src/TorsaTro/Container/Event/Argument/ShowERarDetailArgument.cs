/*
 * Payload for ShowERarDetailEvent: an open flag plus the ERAR response data to display.
 */
using Pharmacy.DataContract.TorsaTro;
using Pharmacy.DataContract.Printing;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.Presentation.TorsaTro.Container.Event.Argument
{
    public class ShowERarDetailArgument
    {
        #region Properties
        public bool IsOpen { get; set; }
        public TorsaTroGetERarResponseDataContract ERarDetail { get; set; }
        #endregion
    }
}
