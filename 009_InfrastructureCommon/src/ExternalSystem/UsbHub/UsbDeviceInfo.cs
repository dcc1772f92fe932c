#region Namespaces

using System.ComponentModel;
using Infrastructure.Common.Helpers;
using Microsoft.Win32;

#pragma warning disable 1591

#endregion

namespace Infrastructure.Common.ExternalSystem.UsbHub
{
    #region UsbDeviceInfo

    /// <summary>
    /// Immutable holder for one USB device's identifiers and description, set once through the
    /// constructor.
    /// </summary>
    internal class UsbDeviceInfo
    {
        /// <summary>Basic Constructor.</summary>
        /// <param name="deviceId">The device ID.</param>
        /// <param name="pnpDeviceId">The PNP device ID.</param>
        /// <param name="description">The device description.</param>
        public UsbDeviceInfo(string deviceId, string pnpDeviceId, string description)
        {
            this.DeviceId = deviceId;
            this.PnpDeviceId = pnpDeviceId;
            this.Description = description;
        }

        /// <summary>Gets the device ID.</summary>
        public string DeviceId { get; private set; }

        /// <summary> Gets the PNP device ID.</summary>
        public string PnpDeviceId { get; private set; }

        /// <summary>Gets the description of the devices.</summary>
        public string Description { get; private set; }
    }

    #endregion
}
