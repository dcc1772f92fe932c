/*
 * Factory contract creating an IDispenser per device type, and messengers of any requested type.
 */
using Infrastructure.DataContract.CDM.Enum;

namespace Pharmacy.Dispensing
{
    /// <summary>
    /// IDispenserAdapter.
    /// </summary>
    public interface IDispenserAdapter
    {
        T CreateMessenger<T>() ;
        IDispenser Create(DeviceType deviceType);
    }
}
