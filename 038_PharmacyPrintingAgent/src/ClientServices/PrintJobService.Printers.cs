using System;
using System.Collections.Generic;
using System.Linq;
using System.Printing;
using System.Runtime.CompilerServices;
using Infrastructure.Common;
using Infrastructure.Common.Log;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Message;
using Infrastructure.Interface;
using Unity;

namespace Pharmacy.PrintingAgent.ClientServices
{
    public partial class PrintJobService
    {
        #region Printers

        /// <summary>
        /// Logs each printer device of this workstation whose logical name is no print queue known
        /// here, so that the jobs sent to it are known to fail. A failure of the check is logged
        /// only: it never stops the start.
        /// </summary>
        private void ValidateLogicalPrinterNames()
        {
            try
            {
                var request = new Request<DeviceReadParamDataContract>
                {
                    DataContract = new DeviceReadParamDataContract
                    {
                        WorkstationUniqueId = Credential.WorkstationUid,
                        DeviceTypes = new[] { DeviceType.Printer }
                    }
                };

                var devices = GlobalContainer.Unity.Resolve<IPharmacyCdmService>().ReadDevices(request).DataContract;
                if (devices == null)
                {
                    return;
                }

                var queueNames = ReadPrintQueueNames();
                foreach (var device in devices)
                {
                    var logicalName = device.DeviceConfigurations?
                        .FirstOrDefault(c => c.DeviceParameter != null && c.DeviceParameter.Property == DeviceParameterProperty.LogicalName)?.Value;
                    if (!string.IsNullOrEmpty(logicalName) && !queueNames.Contains(logicalName, StringComparer.OrdinalIgnoreCase))
                    {
                        MessageLogger.Send(string.Format("Printer '{0}' of device '{1}' is not installed on this workstation.", logicalName, device.Name));
                    }
                }
            }
            catch (Exception exception)
            {
                ManageException(exception);
            }
        }

        /// <summary>
        /// Names and full names of the local and connected print queues. A method of its own, so
        /// that a runtime without System.Printing fails here, inside the check, and not the start.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static List<string> ReadPrintQueueNames()
        {
            // A plain loop: a lambda over PrintQueue would put that type into the class's shared
            // closure, which every other lambda of the service loads.
            var names = new List<string>();
            using (var printServer = new LocalPrintServer())
            {
                foreach (var queue in printServer.GetPrintQueues(new[] { EnumeratedPrintQueueTypes.Local, EnumeratedPrintQueueTypes.Connections }))
                {
                    names.Add(queue.Name);
                    names.Add(queue.FullName);
                }
            }

            return names;
        }

        #endregion
    }
}
