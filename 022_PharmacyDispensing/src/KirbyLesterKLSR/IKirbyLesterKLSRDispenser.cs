/*
 * Extends IDispenser with the connection URL, the messenger that does the I/O, and a settable
 * device record.
 */
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.Dispenser;

namespace Pharmacy.Dispensing.KirbyLesterKLSR
{
    public interface IKirbyLesterKLSRDispenser : IDispenser
    {
        string Url { get; }

        IKirbyLesterKLSRMessenger Messenger { get; }
        
        DeviceDataContract Device { get; set; }
    }
}
