namespace Pharmacy.DispenserAgent
{
    using System;
    using System.Collections.Generic;
    using Unity;
    using Pharmacy.Dispensing;
    using Infrastructure.Common;
    using Infrastructure.DataContract.CDM;
    using Infrastructure.DataContract.CDM.Enum;
    using Infrastructure.DataContract.Message;
    using Infrastructure.Interface;

    public partial class DispenserJobManager
    {
        #region Devices

        /// <summary>
        /// The device types the adapter creates a connected dispenser for; Pacmed and SynMed are
        /// reached by file, through their messengers.
        /// </summary>
        private static readonly DeviceType[] ConnectedDeviceTypes =
        {
            DeviceType.Parata, DeviceType.FastFill, DeviceType.ScriptPro, DeviceType.KirbyLesterKLSR
        };

        /// <summary>
        /// Starts an empty dispenser cache, then connects each dispenser of this workstation. A
        /// failure is logged only: each fill request connects its device again.
        /// </summary>
        protected void ConnectAllDevices()
        {
            Dispensers = new Dictionary<Guid, IDispenser>();
            try
            {
                var request = new Request<DeviceReadParamDataContract>
                {
                    DataContract = new DeviceReadParamDataContract
                    {
                        WorkstationUniqueId = Credential.WorkstationUid,
                        DeviceTypes = ConnectedDeviceTypes
                    }
                };

                var devices = GlobalContainer.Unity.Resolve<IPharmacyCdmService>().ReadDevices(request).DataContract;
                if (devices == null)
                {
                    return;
                }

                foreach (var device in devices)
                {
                    ConnectToDevice(device);
                }
            }
            catch (Exception exception)
            {
                ManageException(exception);
            }
        }

        #endregion
    }
}
