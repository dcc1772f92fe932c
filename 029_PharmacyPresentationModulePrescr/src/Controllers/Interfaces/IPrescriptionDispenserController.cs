/*
 * Reads an array of devices that match the given parameters.
 */
using Infrastructure.DataContract.CDM;

namespace Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces
{
    public interface IPrescriptionDispenserController
    {
        DeviceDataContract[] ReadDevices(DeviceReadParamDataContract param);
    }
}
